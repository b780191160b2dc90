/*
 * Wraps a .NET Stream in an AL4 object. Methods_C_Stream does all reading and writing on the
 * stream held in C_Stream.F_Stream, and C_File_stream opens files and hands them over as such
 * objects. Three things are shared between calls: the stream position, the text encoding number in
 * F_Encoding (which Encoding_of turns into an Encoding), and the line buffer F_Line_buf.
 * M_Get_line drains that buffer before it reads the stream, and M_Rewind clears it. A closed
 * stream has F_Stream null. Some methods check for that, while others need an open stream. NONE
 * and dummy objects get Noneclass_C_Stream, whose overrides do nothing and return 0, false, empty
 * text or the NONE long.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods of C_Stream: bytes, numbers and text read from and written to the stream F_Stream.
   /// </summary>
   public class Methods_C_Stream : AL4.Methods_AL4_object
   {
      public Methods_C_Stream(C_Stream obj_this) { This_obj = obj_this; }
      public Methods_C_Stream() : base() { }
      public C_Stream THIS { get { if (This_obj == null) { return C_Stream.NoneObj_C_Stream; } else return (C_Stream)This_obj; } }

      /// <summary>
      /// S reads the owner's stream on each call, so after M_Close it is null. A method object
      /// without an owner reads the NONE object's stream.
      /// </summary>
      Stream S { get { return THIS.F_Stream; } }

      /// <summary>
      /// Wraps a length or position through C_Long_int.M_To_long_from_int; M_Size and M_Position
      /// use this form.
      /// </summary>
      static Ref_obj Long_of(long X_Value) { return C_Long_int.M_To_long_from_int(X_Value); }

      /// <summary>The length of the stream as a new St_long (0 when closed).</summary>
      public virtual Ref_obj M_Size() { return Long_of(S == null ? 0 : S.Length); }

      /// <summary>
      /// The current position as a long object; 0 when closed.
      /// </summary>
      public virtual Ref_obj M_Position() { return Long_of(S == null ? 0 : S.Position); }

      /// <summary>Moves to X_New bytes from the start (X_Disp 0), from here (1) or from the end (2).</summary>
      public virtual void M_Set_pos(Ref_obj X_New, byte X_Disp)
      {
         // X_Disp 2 seeks from the end, 1 from the current position, and any other value from the
         // start. The offset goes through C_Long_int.M_To_int. A closed stream makes the call
         // throw, and the line buffer is left untouched, unlike in M_Rewind.
         S.Seek(C_Long_int.M_To_int(X_New), X_Disp == 2 ? SeekOrigin.End : X_Disp == 1 ? SeekOrigin.Current : SeekOrigin.Begin);
      }

      public virtual void M_Rewind()
      {
         // F_Line_buf is cleared as well, so text buffered before the rewind cannot come out ahead
         // of the stream's first line.
         S.Position = 0;
         THIS.F_Line_buf = "";
      }

      /// <summary>True when nothing is left to read, neither in the stream nor in the line buffer.</summary>
      public virtual bool M_Ended() { return M_ended_wo_line_buf() && THIS.F_Line_buf.Length == 0; }

      /// <summary>
      /// True when closed, or when the position has reached or passed the length, e.g. after a seek
      /// beyond the end.
      /// </summary>
      public virtual bool M_ended_wo_line_buf() { return S == null || S.Position >= S.Length; }

      public virtual void M_Close()
      {
         // The null check makes a second M_Close harmless. F_Stream becomes null, so M_Closed and
         // S both see the stream as gone.
         if (S != null) S.Dispose();
         THIS.F_Stream = null;
      }

      public virtual bool M_Closed() { return S == null; }

      /// <summary>Appends up to X_Count bytes to X_Dest; true when all of them were read.</summary>
      public virtual bool M_Load_bytes(ArrayByte X_Dest, long X_Count)
      {
         // Example: X_Dest holds 10 bytes, X_Count is 4 and the stream has 3 bytes left. The array
         // is allocated to 14, Read_into fills from index 10 and reads 3, the second Allocate
         // takes it to 13, and false comes back.
         int start = X_Dest.Count;
         X_Dest.Allocate(start + X_Count);
         int read = Read_into(X_Dest, start);
         X_Dest.Allocate(start + read);
         return read == X_Count;
      }

      /// <summary>Fills X_Dest from its first byte on; gives the number of bytes read.</summary>
      public virtual long M_Read_bytes(ArrayByte X_Dest) { return Read_into(X_Dest, 0); }

      int Read_into(ArrayByte X_Dest, int X_From)
      {
         int done = 0, n;
         // Stream.Read may return fewer bytes than asked, so this loop runs until one of three
         // things happens: the span from X_From to Count is full, Read returns 0 at the end, or
         // the stream is closed. F_offset shifts every index into F_data.
         while (S != null && X_From + done < X_Dest.Count
            && (n = S.Read(X_Dest.F_data, X_Dest.F_offset + X_From + done, X_Dest.Count - X_From - done)) > 0) done += n;
         return done;
      }

      /// <summary>
      /// ReadByte gives -1 at the end, which becomes 0 here, so past the end a read looks like a
      /// zero byte. M_Read_word and M_Read_dword build on this and read the low byte first, because
      /// C# evaluates the left operand of | first. Bytes 34 12 give 0x1234, and 01 00 02 00 give
      /// 0x00020001 as a dword, never negative.
      /// </summary>
      public virtual byte M_Read_byte() { int b = S.ReadByte(); return (byte)(b < 0 ? 0 : b); }

      /// <summary>Two bytes, low byte first.</summary>
      public virtual long M_Read_word() { return M_Read_byte() | (long)M_Read_byte() << 8; }

      /// <summary>Four bytes, low byte first.</summary>
      public virtual long M_Read_dword() { return M_Read_word() | M_Read_word() << 16; }

      /// <summary>
      /// Writes all Count bytes in one call and returns Count as given.
      /// </summary>
      public virtual long M_Save_bytes(ArrayByte X_Source)
      {
         S.Write(X_Source.F_data, X_Source.F_offset, X_Source.Count);
         return X_Source.Count;
      }

      /// <summary>
      /// The M_Write_int below keeps only the low 32 bits of X_Value, in BitConverter's machine
      /// byte order. On a little-endian machine, a value written as -1 reads back through
      /// M_Read_dword as 4294967295.
      /// </summary>
      public virtual void M_Write_byte(byte X_B) { S.WriteByte(X_B); }

      /// <summary>Four bytes, low byte first, as M_Read_dword reads them.</summary>
      public virtual void M_Write_int(long X_Value) { S.Write(System.BitConverter.GetBytes((int)X_Value), 0, 4); }

      public virtual void M_Write_double(double X_D) { S.Write(System.BitConverter.GetBytes(X_D), 0, 8); }

      /// <summary>Copies the rest of stream X_Source here.</summary>
      public virtual void M_Copy_stream(Ref_obj X_Source) { ((C_Stream)X_Source.Obj).F_Stream.CopyTo(S); }

      /// <summary>Copies the next X_Len (a St_long) bytes of stream X_Source here.</summary>
      public virtual void M_Copy_part_of_stream(Ref_obj X_Source, Ref_obj X_Len)
      {
         // The length goes through C_Long_int.M_To_int. A single Read on the source may return
         // fewer than X_Len bytes, for instance at its end. Only the bytes it returned are
         // written.
         byte[] part = new byte[C_Long_int.M_To_int(X_Len)];
         S.Write(part, 0, ((C_Stream)X_Source.Obj).F_Stream.Read(part, 0, part.Length));
      }

      /// <summary>The text encoding: 0 the system's code page, 1 UTF-16, 2 UTF-8.</summary>
      public virtual void M_Set_encoding(byte X_Value) { THIS.F_Encoding = X_Value; }

      /// <summary>Takes the encoding from a byte order mark here and skips it; without one nothing changes.</summary>
      public virtual void M_Detect_encoding()
      {
         // Example: FF FE sets UTF-16 and leaves the position after the mark, and EF BB BF sets
         // UTF-8. EF BB followed by anything else, any other pair, or the end of the stream
         // restores the position saved here. The third byte is read only after EF BB, because of
         // the short-circuit &&.
         long start = S.Position;
         int b0 = S.ReadByte(), b1 = S.ReadByte();
         if (b0 == 0xFF && b1 == 0xFE) { THIS.F_Encoding = 1; return; }
         if (b0 == 0xEF && b1 == 0xBB && S.ReadByte() == 0xBF) { THIS.F_Encoding = 2; return; }
         S.Position = start;
      }

      /// <summary>M_Detect_encoding at the start of the stream.</summary>
      public virtual void M_auto_detect_encoding() { if (S.Position == 0) M_Detect_encoding(); }

      /// <summary>
      /// X_Len counts bytes, not characters: in UTF-16 the text "ab" takes 4. Near the end of the
      /// stream, fewer bytes are decoded.
      /// </summary>
      public virtual string M_Get_string(long X_Len) { return C_Stream.Encoding_of(THIS.F_Encoding).GetString(Read_bytes(X_Len)); }

      /// <summary>
      /// Uses Encoding.Default whatever F_Encoding holds.
      /// </summary>
      public virtual string M_get_string_LOCAL(long X_Len) { return Encoding.Default.GetString(Read_bytes(X_Len)); }

      byte[] Read_bytes(long X_Len)
      {
         // A single Read, after which the array is cut to the count it returned. At the end of the
         // stream this gives an empty array, and both callers then give "".
         byte[] bytes = new byte[X_Len];
         System.Array.Resize(ref bytes, S.Read(bytes, 0, bytes.Length));
         return bytes;
      }

      /// <summary>Adds UTF-8 text to the line buffer, which M_Get_line reads first.</summary>
      public virtual void M_append_buffer_utf8(ArrayByte X_Buffer)
      {
         // Always decodes UTF-8, whatever F_Encoding says. The text joins the end of the buffer,
         // behind any lines not yet read.
         THIS.F_Line_buf += Encoding.UTF8.GetString(X_Buffer.F_data, X_Buffer.F_offset, X_Buffer.Count);
      }

      /// <summary>The next line without its line end: from the line buffer, then from the stream.</summary>
      public virtual string M_Get_line()
      {
         // Example: the buffer "ab\r\ncd" gives "ab" and keeps "cd". The next call finds no line
         // feed, so it returns "cd" joined to the rest of the stream's current line and empties
         // the buffer. TrimEnd drops every trailing carriage return.
         int end = THIS.F_Line_buf.IndexOf('\n');
         string Result = end >= 0 ? THIS.F_Line_buf.Substring(0, end) : THIS.F_Line_buf + M_do_get_line();
         THIS.F_Line_buf = end >= 0 ? THIS.F_Line_buf.Substring(end + 1) : "";
         return Result.TrimEnd('\r');
      }

      /// <summary>Reads the stream up to the next line feed, in the stream's encoding.</summary>
      public virtual string M_do_get_line()
      {
         // In UTF-16 two bytes make one unit and the line ends at 0A 00; otherwise a single 0A
         // byte ends it. Reading also stops at the end of the stream or on a partial unit. The
         // line feed is consumed but not returned. Example: UTF-16 bytes 41 00 0A 00 give "A".
         int unit = THIS.F_Encoding == 1 ? 2 : 1;
         List<byte> bytes = new List<byte>();
         byte[] ch = new byte[unit];
         while (S != null && S.Read(ch, 0, unit) == unit && !(ch[0] == 10 && (unit == 1 || ch[1] == 0))) bytes.AddRange(ch);
         return C_Stream.Encoding_of(THIS.F_Encoding).GetString(bytes.ToArray()).TrimEnd('\r');
      }

      public virtual void M_Write(string X_S)
      {
         // Encoding_of makes encodings without a byte order mark, so a mark is written only by
         // M_Write_bom. A closed stream makes this throw.
         byte[] bytes = C_Stream.Encoding_of(THIS.F_Encoding).GetBytes(X_S);
         S.Write(bytes, 0, bytes.Length);
      }

      /// <summary>M_Write; false when the stream is closed.</summary>
      public virtual bool M_Write_string(string X_S)
      {
         // The null check is what lets M_Write_string and M_Write_line report a closed stream
         // instead of throwing.
         if (S == null) return false;
         M_Write(X_S);
         return true;
      }

      /// <summary>
      /// The line end is always CR LF, which M_Get_line strips again when reading.
      /// </summary>
      public virtual bool M_Write_line(string X_S) { return M_Write_string(X_S + "\r\n"); }

      /// <summary>The byte order mark of the encoding (none for the system's code page).</summary>
      public virtual void M_Write_bom()
      {
         // FF FE for UTF-16 and EF BB BF for UTF-8, the two marks M_Detect_encoding recognises.
         byte[] bom = THIS.F_Encoding == 1 ? Encoding.Unicode.GetPreamble() : THIS.F_Encoding == 2 ? Encoding.UTF8.GetPreamble() : new byte[0];
         S.Write(bom, 0, bom.Length);
      }

      /// <summary>The stream is closed when its last link goes.</summary>
      public override void DESTRUCT()
      {
         // The stream is closed before the base destructor runs.
         M_Close();
         base.DESTRUCT();
      }
   }

   /// <summary>
   /// A stream of bytes. C_File_stream opens files as streams.
   /// </summary>
   public partial class C_Stream : AL4.AL4_object
   {
      /// <summary>The open stream, or null once closed.</summary>
      public Stream F_Stream;
      /// <summary>
      /// Starts at 0, the code page. Any value other than 1 or 2 behaves like 0 in Encoding_of.
      /// </summary>
      public byte F_Encoding;
      /// <summary>
      /// Starts empty and is never set to null by the code shown; M_Ended and M_Get_line read its
      /// Length and IndexOf without a check.
      /// </summary>
      public string F_Line_buf = "";
      public static int First_localize_item_C_Stream = (0);
      public static C_Stream NoneObj_C_Stream;
      public static C_Stream DummyObj_C_Stream;

      public static AL4.Ref_obj New()
      {
         C_Stream Result = new C_Stream();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Stream Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Stream Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Stream Result = new C_Stream();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Stream()
      {
         // The NONE object is marked and writes to the dummy, which is made first. Both get
         // Noneclass_C_Stream, so every stream method on them does nothing.
         NoneObj_C_Stream = (C_Stream)New_nofields().Obj; NoneObj_C_Stream.hard_link.Count = -1;
         NoneObj_C_Stream.Is_NONE_object = true;
         DummyObj_C_Stream = (C_Stream)New_nofields().Obj;
         NoneObj_C_Stream.write = DummyObj_C_Stream;
         NoneObj_C_Stream.DO = new Noneclass_C_Stream(NoneObj_C_Stream);
         DummyObj_C_Stream.DO = new Noneclass_C_Stream(DummyObj_C_Stream);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Stream.hard_link; }
      public new Methods_C_Stream Do { get { return (Methods_C_Stream)DO; } }
      public new C_Stream Write { get { return (C_Stream)write; } set { write = value; } }
      public C_Stream() : base()
      {
         DO = new Methods_C_Stream(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>Encoding 0 is the system's code page, 1 UTF-16 (little-endian), 2 UTF-8.</summary>
      internal static Encoding Encoding_of(long X_Encoding)
      {
         // A new encoding object is made on every call. UTF-8 and UTF-16 come without byte order
         // marks, and the UTF-16 encoding is little-endian.
         return X_Encoding == 2 ? new UTF8Encoding(false) : X_Encoding == 1 ? (Encoding)new UnicodeEncoding(false, false) : Encoding.Default;
      }
   }

   public class Noneclass_C_Stream : Methods_C_Stream
   {
      public Noneclass_C_Stream (
         C_Stream obj_this   ) :                  base(obj_this)
      {
      }
      
      public override void Erase (  )
      {
      }
      
      public override Ref_obj M_Size (  )
      {
         // The NONE St_long, where a closed real stream would give 0.
         return (C_Long_int.St_long.NoneObj_St_long).hard_link;
      }
      
      public override Ref_obj M_Position (  )
      {
         return (C_Long_int.St_long.NoneObj_St_long).hard_link;
      }
      
      public override void M_Set_pos ( Ref_obj X_New, Byte X_Disp )
      {
      }
      
      public override void M_Rewind (  )
      {
      }
      
      public override Boolean M_Ended (  )
      {
         // Both ended checks and M_Closed answer false here, so a NONE stream never reports itself
         // ended or closed.
         return false;
      }
      
      public override Boolean M_ended_wo_line_buf (  )
      {
         return false;
      }
      
      public override void M_Close (  )
      {
      }
      
      public override Boolean M_Closed (  )
      {
         return false;
      }
      
      public override Boolean M_Load_bytes ( ArrayByte X_Dest, Int64 X_Count )
      {
         // Reads give false, 0 or empty text and leave X_Dest as it is.
         return false;
      }
      
      public override Int64 M_Read_bytes ( ArrayByte X_Dest )
      {
         return 0;
      }
      
      public override Byte M_Read_byte (  )
      {
         return 0;
      }
      
      public override Int64 M_Read_word (  )
      {
         return 0;
      }
      
      public override Int64 M_Read_dword (  )
      {
         return 0;
      }
      
      public override Int64 M_Save_bytes ( ArrayByte X_Source )
      {
         return 0;
      }
      
      public override void M_Write_byte ( Byte X_B )
      {
      }
      
      public override void M_Write_int ( Int64 X_Value )
      {
      }
      
      public override void M_Write_double ( Double X_D )
      {
      }
      
      public override void M_Copy_stream ( Ref_obj X_Source )
      {
      }
      
      public override void M_Copy_part_of_stream ( Ref_obj X_Source, Ref_obj X_Len )
      {
      }
      
      public override void M_Set_encoding ( Byte X_Value )
      {
      }
      
      public override void M_Detect_encoding (  )
      {
      }
      
      public override void M_auto_detect_encoding (  )
      {
      }
      
      public override String M_Get_string ( Int64 X_Len )
      {
         return "";
      }
      
      public override String M_get_string_LOCAL ( Int64 X_Len )
      {
         return "";
      }
      
      public override void M_append_buffer_utf8 ( ArrayByte X_Buffer )
      {
      }
      
      public override String M_Get_line (  )
      {
         return "";
      }
      
      public override String M_do_get_line (  )
      {
         return "";
      }
      
      public override void M_Write ( String X_S )
      {
      }
      
      public override Boolean M_Write_string ( String X_S )
      {
         // Writes do nothing and report false, as a closed stream does in M_Write_string.
         return false;
      }
      
      public override Boolean M_Write_line ( String X_S )
      {
         return false;
      }
      
      public override void M_Write_bom (  )
      {
      }
      
   }

   /// <summary>
   /// A file opened as a stream. Its methods are those of C_Stream.
   /// </summary>
   public partial class C_File_stream : C_Stream
   {
      public static int First_localize_item_C_File_stream = (0);
      public static C_File_stream NoneObj_C_File_stream;
      public static C_File_stream DummyObj_C_File_stream;

      public static AL4.Ref_obj New()
      {
         C_File_stream Result = new C_File_stream();
         // Same construction as C_Stream.New; the C_Stream field initialisers, F_Line_buf among
         // them, run through the base constructor.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_File_stream Result)
      {
      }
      public static void Do_init_fields_not_simple(C_File_stream Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_File_stream Result = new C_File_stream();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_File_stream()
      {
         NoneObj_C_File_stream = (C_File_stream)New_nofields().Obj; NoneObj_C_File_stream.hard_link.Count = -1;
         NoneObj_C_File_stream.Is_NONE_object = true;
         DummyObj_C_File_stream = (C_File_stream)New_nofields().Obj;
         NoneObj_C_File_stream.write = DummyObj_C_File_stream;
         // File streams share Noneclass_C_Stream with C_Stream for their NONE and dummy objects.
         NoneObj_C_File_stream.DO = new Noneclass_C_Stream(NoneObj_C_File_stream);
         DummyObj_C_File_stream.DO = new Noneclass_C_Stream(DummyObj_C_File_stream);
      }
      /// <summary>
      /// NONE_base_obj names C_Stream's NONE object here, where the other classes shown return
      /// null.
      /// </summary>
      public override AL4.AL4_object NONE_base_obj() { return C_Stream.NoneObj_C_Stream; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_File_stream.hard_link; }
      public new Methods_C_Stream Do { get { return (Methods_C_Stream)DO; } }
      public new C_File_stream Write { get { return (C_File_stream)write; } set { write = value; } }
      public C_File_stream() : base()
      {
         // The base constructor already made a Methods_C_Stream, and this replaces it with one
         // bound to the same object.
         DO = new Methods_C_Stream(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>The file opened for reading, holding one reference; the NONE stream when it cannot be opened.</summary>
      public static AL4.Ref_obj M_Read_file_stream(string X_Path)
      {
         // Fails, giving NONE, when the file does not exist, because FileMode.Open never creates
         // one.
         return Open(X_Path, FileMode.Open, FileAccess.Read);
      }

      /// <summary>
      /// The file opened for writing and reading, holding one reference: made anew when
      /// X_Rewrite is true, else kept and written at its end. The NONE stream on failure.
      /// </summary>
      public static AL4.Ref_obj M_Write_file_stream(string X_Path, bool X_Rewrite)
      {
         // Create empties an existing file and OpenOrCreate keeps its contents. The seek to the
         // end runs only on a real stream, since the NONE stream's F_Stream is null.
         AL4.Ref_obj Result = Open(X_Path, X_Rewrite ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.ReadWrite);
         if (!X_Rewrite && !AL4_system.Is_none(Result)) ((C_File_stream)Result.Obj).F_Stream.Seek(0, SeekOrigin.End);
         return Result;
      }

      static AL4.Ref_obj Open(string X_Path, FileMode X_Mode, FileAccess X_Access)
      {
         FileStream file;
         try
         {
            // FileShare.ReadWrite lets other handles read and write the same file while this one
            // is open.
            file = new FileStream(X_Path, X_Mode, X_Access, FileShare.ReadWrite);
         }
         catch (System.Exception)
         {
            // Any exception, such as a missing file, a bad path or denied access, gives the NONE
            // link, and no object is made.
            return NoneObj_C_File_stream.hard_link;
         }
         // Result starts as the NONE link, and Object_assign_hard sets it to a new object. The
         // file is attached only after this, once opening has already succeeded.
         AL4.Ref_obj Result = NoneObj_C_File_stream.hard_link; AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
         ((C_File_stream)Result.Obj).F_Stream = file;
         return Result;
      }
   }
}
