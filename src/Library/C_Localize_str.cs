using System.Collections.Generic;
using System.IO;
using System.Text;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Localize_str. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_Localize_str : AL4.Methods_AL4_object
   {
      public Methods_C_Localize_str(C_Localize_str obj_this) { This_obj = obj_this; }
      public Methods_C_Localize_str() : base() { }
      public C_Localize_str THIS { get { if (This_obj == null) { return C_Localize_str.NoneObj_C_Localize_str; } else return (C_Localize_str)This_obj; } }
   }

   /// <summary>
   /// The interface strings AL4_system.Localize_str. A language file "<Name>_<CODE>.lng" in the
   /// language folder holds lines "<index>=<text>"; M_Localize puts each text at its index over the
   /// program's own strings, which M_Save_untranslated keeps as the base language.
   /// </summary>
   public partial class C_Localize_str : AL4.AL4_object
   {
      public static int First_localize_item_C_Localize_str = (0);
      public static C_Localize_str NoneObj_C_Localize_str;
      public static C_Localize_str DummyObj_C_Localize_str;

      public static AL4.Ref_obj New()
      {
         C_Localize_str Result = new C_Localize_str();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Localize_str Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Localize_str Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Localize_str Result = new C_Localize_str();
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
      public static void init_class_C_Localize_str()
      {
         NoneObj_C_Localize_str = (C_Localize_str)New_nofields().Obj; NoneObj_C_Localize_str.hard_link.Count = -1;
         NoneObj_C_Localize_str.Is_NONE_object = true;
         DummyObj_C_Localize_str = (C_Localize_str)New_nofields().Obj;
         NoneObj_C_Localize_str.write = DummyObj_C_Localize_str;
         NoneObj_C_Localize_str.DO = new Noneclass_C_Localize_str(NoneObj_C_Localize_str);
         DummyObj_C_Localize_str.DO = new Noneclass_C_Localize_str(DummyObj_C_Localize_str);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Localize_str.hard_link; }
      public new Methods_C_Localize_str Do { get { return (Methods_C_Localize_str)DO; } }
      public new C_Localize_str Write { get { return (C_Localize_str)write; } set { write = value; } }
      public C_Localize_str() : base()
      {
         DO = new Methods_C_Localize_str(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      static string F_Directory_lang = "";
      static string F_Base_code = "";
      static string[] F_Untranslated = new string[0];

      /// <summary>The folder of the language files.</summary>
      public static void M_Set_directory_lang(string X_Dir)
      {
         F_Directory_lang = C_String_functions.M_Trailing_slash(X_Dir);
      }

      /// <summary>The folder of the language files, with a trailing separator.</summary>
      public static string M_Get_directory_lang()
      {
         return F_Directory_lang;
      }

      /// <summary>Keeps the current strings as those of language X_Code (X_Name), the base that M_Localize starts from.</summary>
      public static void M_Save_untranslated(string X_Code, string X_Name)
      {
         F_Base_code = X_Code;
         F_Untranslated = (string[])AL4_system.Localize_str.Clone();
      }

      /// <summary>
      /// Switches the strings to language X_Code: the base strings, then the texts of the file
      /// X_File, or of the first "*_X_Code.lng" in the language folder when X_File is "". False
      /// when no such file exists and X_Code is not the base language.
      /// </summary>
      public static bool M_Localize(string X_Code, string X_File, bool X_Save)
      {
         if (X_File == "")
         {
            List<string> found = new List<string>();
            if (Directory.Exists(F_Directory_lang)) found.AddRange(Directory.GetFiles(F_Directory_lang, "*_" + X_Code + ".lng"));
            found.Sort(System.StringComparer.Ordinal);
            if (found.Count > 0) X_File = found[0];
         }
         bool base_lang = AL4_system.like_str(X_Code, F_Base_code) && F_Base_code != "";
         if (!File.Exists(X_File) && !base_lang) return false;
         if (F_Untranslated.Length == AL4_system.Localize_str.Length)
            System.Array.Copy(F_Untranslated, AL4_system.Localize_str, F_Untranslated.Length);
         if (!File.Exists(X_File)) return true;
         foreach (string line in File.ReadAllLines(X_File, Encoding.UTF8))
         {
            int eq = line.IndexOf('=');
            if (eq <= 0 || !int.TryParse(line.Substring(0, eq).Trim(), out int index)) continue;
            if (index >= 0 && index < AL4_system.Localize_str.Length) AL4_system.Localize_str[index] = line.Substring(eq + 1);
         }
         return true;
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Localize_str objects.
   /// </summary>
   public class Noneclass_C_Localize_str : Methods_C_Localize_str
   {
      public Noneclass_C_Localize_str(EvviTor.C_Localize_str obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
