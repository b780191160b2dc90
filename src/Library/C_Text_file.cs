using System.IO;
using System.Text;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Text_file. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_Text_file : AL4.Methods_AL4_object
   {
      public Methods_C_Text_file(C_Text_file obj_this) { This_obj = obj_this; }
      public Methods_C_Text_file() : base() { }
      public C_Text_file THIS { get { if (This_obj == null) { return C_Text_file.NoneObj_C_Text_file; } else return (C_Text_file)This_obj; } }
   }

   /// <summary>
   /// Whole text files as lists of lines. Encoding 0 is the system's code page, 1 UTF-16 and 2
   /// UTF-8; a byte order mark in a file read takes precedence. Lines are written ending in CR LF.
   /// </summary>
   public partial class C_Text_file : AL4.AL4_object
   {
      public static int First_localize_item_C_Text_file = (0);
      public static C_Text_file NoneObj_C_Text_file;
      public static C_Text_file DummyObj_C_Text_file;

      public static AL4.Ref_obj New()
      {
         C_Text_file Result = new C_Text_file();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Text_file Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Text_file Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Text_file Result = new C_Text_file();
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
      public static void init_class_C_Text_file()
      {
         NoneObj_C_Text_file = (C_Text_file)New_nofields().Obj; NoneObj_C_Text_file.hard_link.Count = -1;
         NoneObj_C_Text_file.Is_NONE_object = true;
         DummyObj_C_Text_file = (C_Text_file)New_nofields().Obj;
         NoneObj_C_Text_file.write = DummyObj_C_Text_file;
         NoneObj_C_Text_file.DO = new Noneclass_C_Text_file(NoneObj_C_Text_file);
         DummyObj_C_Text_file.DO = new Noneclass_C_Text_file(DummyObj_C_Text_file);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Text_file.hard_link; }
      public new Methods_C_Text_file Do { get { return (Methods_C_Text_file)DO; } }
      public new C_Text_file Write { get { return (C_Text_file)write; } set { write = value; } }
      public C_Text_file() : base()
      {
         DO = new Methods_C_Text_file(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>Replaces the lines of X_Lines with those of the file; a missing file gives no lines.</summary>
      public static void M_From_text_file(DynAStr X_Lines, string X_Path, long X_Encoding)
      {
         X_Lines.Clear();
         if (!File.Exists(X_Path)) return;
         foreach (string line in File.ReadAllLines(X_Path, C_Stream.Encoding_of(X_Encoding))) X_Lines.Add(line);
      }

      /// <summary>Writes the lines of X_Lines to the file, replacing it.</summary>
      public static void M_To_text_file(DynAStr X_Lines, string X_Path, long X_Encoding)
      {
         StringBuilder text = new StringBuilder();
         for (int i = 0; i < X_Lines.Count; i++) text.Append(X_Lines.get_str(i)).Append("\r\n");
         File.WriteAllText(X_Path, text.ToString(), C_Stream.Encoding_of(X_Encoding));
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Text_file objects.
   /// </summary>
   public class Noneclass_C_Text_file : Methods_C_Text_file
   {
      public Noneclass_C_Text_file(EvviTor.C_Text_file obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
