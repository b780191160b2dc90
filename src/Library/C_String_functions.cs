/*
 * Static text helpers for splitting, joining, searching, trimming, changing case, characters,
 * paths and hexadecimal, placed in an AL4_object class with the usual New, NONE and dummy
 * scaffold. None of the helpers touches instance state or the NONE objects, so they work before
 * init_class_C_String_functions runs. Searches and prefix or ending checks use ordinal comparison,
 * and case changes use the invariant culture, so results do not depend on the user's locale. An
 * empty search text in M_Replace, M_Replace_all or M_Remove_ending leaves the text unchanged
 * rather than throwing.
 */
using System;
using System.IO;
using System.Text;
using AL4;

namespace EvviTor
{
   public partial class C_String_functions : AL4.AL4_object
   {
      public static int First_localize_item_C_String_functions = (0);
      public static C_String_functions NoneObj_C_String_functions;
      public static C_String_functions DummyObj_C_String_functions;

      public static AL4.Ref_obj New()
      {
         C_String_functions Result = new C_String_functions();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_String_functions Result)
      {
      }
      public static void Do_init_fields_not_simple(C_String_functions Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_String_functions Result = new C_String_functions();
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
      public static void init_class_C_String_functions()
      {
         NoneObj_C_String_functions = (C_String_functions)New_nofields().Obj; NoneObj_C_String_functions.hard_link.Count = -1;
         NoneObj_C_String_functions.Is_NONE_object = true;
         DummyObj_C_String_functions = (C_String_functions)New_nofields().Obj;
         NoneObj_C_String_functions.write = DummyObj_C_String_functions;
         NoneObj_C_String_functions.DO = new Noneclass_C_String_functions(NoneObj_C_String_functions);
         DummyObj_C_String_functions.DO = new Noneclass_C_String_functions(DummyObj_C_String_functions);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_String_functions.hard_link; }
      public new Methods_C_String_functions Do { get { return (Methods_C_String_functions)DO; } }
      public C_String_functions Write { get { return (C_String_functions)write; } set { write = value; } }
      public C_String_functions() : base()
      {
         DO = new Methods_C_String_functions(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>Appends to X_Dest the parts of X_S between the separators (an empty X_S gives one empty part).</summary>
      public static void M_Split(ArrayStr X_Dest, string X_S, string X_Sep)
      {
         // Empty parts are kept, and X_Dest is appended to, not cleared: "a,,b" with "," adds "a",
         // "" and "b".
         foreach (string part in X_S.Split(new[] { X_Sep }, StringSplitOptions.None)) X_Dest.Add(part);
      }

      /// <summary>The parts joined with X_Sep between them.</summary>
      public static string M_Merge1(ArrayStr X_Parts, string X_Sep)
      {
         StringBuilder Result = new StringBuilder();
         // No separator comes before the first part: "a", "b", "c" with "-" give "a-b-c", and no
         // parts give "".
         for (long i = 0; i < X_Parts.Count; i++) Result.Append(i == 0 ? "" : X_Sep).Append(X_Parts.get_str(i));
         return Result.ToString();
      }

      /// <summary>
      /// Ordinal and case-sensitive; an empty prefix always matches.
      /// </summary>
      public static bool M_Starting(string X_S, string X_Prefix) { return X_S.StartsWith(X_Prefix, StringComparison.Ordinal); }
      public static string M_Trim(string X_S) { return X_S.Trim(); }
      /// <summary>
      /// Invariant culture, so the result is the same on every system locale.
      /// </summary>
      public static string M_Lower(string X_S) { return X_S.ToLowerInvariant(); }
      public static string M_Upper(string X_S) { return X_S.ToUpperInvariant(); }
      /// <summary>
      /// The first UTF-16 code unit: "A" gives 65, "" gives 0.
      /// </summary>
      public static long M_Ord(string X_Ch) { return X_Ch.Length > 0 ? X_Ch[0] : 0; }
      /// <summary>
      /// Only the low 16 bits survive the cast, so 65 and 65601 both give "A".
      /// </summary>
      public static string M_Char(long X_Code) { return ((char)X_Code).ToString(); }
      public static string M_if(bool X_Cond, string X_S) { return X_Cond ? X_S : ""; }
      public static string M_if_else(bool X_Cond, string X_Then, string X_Else) { return X_Cond ? X_Then : X_Else; }

      /// <summary>The text after the first X_Sep; "" when there is none.</summary>
      public static string M_After(string X_S, string X_Sep)
      {
         // Example: "key=val=x" with "=" gives "val=x". An empty X_Sep is found at index 0, so all
         // of X_S comes back.
         int p = X_S.IndexOf(X_Sep, StringComparison.Ordinal);
         return p < 0 ? "" : X_S.Substring(p + X_Sep.Length);
      }

      /// <summary>The text before the first X_Sep; all of X_S when there is none.</summary>
      public static string M_Before(string X_S, string X_Sep)
      {
         // Example: "key=val" with "=" gives "key"; an empty X_Sep gives "".
         int p = X_S.IndexOf(X_Sep, StringComparison.Ordinal);
         return p < 0 ? X_S : X_S.Substring(0, p);
      }

      /// <summary>X_S without the ending X_End, when it ends so.</summary>
      public static string M_Remove_ending(string X_S, string X_End)
      {
         // Example: "file.txt" with ".txt" gives "file"; an empty X_End leaves X_S unchanged.
         return X_End.Length > 0 && X_S.EndsWith(X_End, StringComparison.Ordinal) ? X_S.Substring(0, X_S.Length - X_End.Length) : X_S;
      }

      /// <summary>Replaces the first occurrence of X_From.</summary>
      public static string M_Replace(string X_S, string X_From, string X_To)
      {
         // Example: "aXbXc" with X to Y gives "aYbXc". An empty X_From is never searched for, so
         // X_S comes back as it is.
         int p = X_From.Length > 0 ? X_S.IndexOf(X_From, StringComparison.Ordinal) : -1;
         return p < 0 ? X_S : X_S.Substring(0, p) + X_To + X_S.Substring(p + X_From.Length);
      }

      public static string M_Replace_all(string X_S, string X_From, string X_To)
      {
         // The length check is needed because String.Replace throws on an empty old value.
         return X_From.Length > 0 ? X_S.Replace(X_From, X_To) : X_S;
      }

      /// <summary>
      /// The platform's separator: a backslash on Windows, a slash on Unix-like systems.
      /// </summary>
      public static string M_Path_sep() { return Path.DirectorySeparatorChar.ToString(); }

      /// <summary>X_Path with the path separator at its end.</summary>
      public static string M_Trailing_slash(string X_Path)
      {
         // Only the platform's separator is checked: "dir" gets the separator appended, and an
         // empty path gives the separator alone.
         return X_Path.EndsWith(M_Path_sep(), StringComparison.Ordinal) ? X_Path : X_Path + M_Path_sep();
      }

      /// <summary>X_V in upper-case hexadecimal, zero-padded to X_Digits digits.</summary>
      public static string M_Hex(long X_V, long X_Digits) { return X_V.ToString("X" + X_Digits); }

      /// <summary>The value of a hexadecimal text; 0 when it is not one.</summary>
      public static long M_From_hex(string X_S)
      {
         // AllowHexSpecifier accepts hex digits only, so the text is trimmed first. "ff" gives 255
         // and "FFFFFFFFFFFFFFFF" gives -1. "0xff", a sign, or more than 16 digits give 0.
         long Result;
         return long.TryParse(X_S.Trim(), System.Globalization.NumberStyles.AllowHexSpecifier, null, out Result) ? Result : 0;
      }

      /// <summary>The bytes as Latin-1 text; control characters are kept.</summary>
      public static string M_Bytes_to_ascii(ArrayByte X_Bytes)
      {
         // Each byte becomes the char of the same value, which is the Latin-1 mapping: 0x41 gives
         // "A" and 0xE9 gives "é".
         StringBuilder Result = new StringBuilder(X_Bytes.Count);
         for (long i = 0; i < X_Bytes.Count; i++) Result.Append((char)X_Bytes.get_byte(i));
         return Result.ToString();
      }
   }

   /// <summary>
   /// The method set for the NONE and dummy objects. Erase does nothing here.
   /// </summary>
   public class Noneclass_C_String_functions : Methods_C_String_functions
   {
      public Noneclass_C_String_functions(EvviTor.C_String_functions obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
