using System.IO;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_File_path. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_File_path : AL4.Methods_AL4_object
   {
      public Methods_C_File_path(C_File_path obj_this) { This_obj = obj_this; }
      public Methods_C_File_path() : base() { }
      public C_File_path THIS { get { if (This_obj == null) { return C_File_path.NoneObj_C_File_path; } else return (C_File_path)This_obj; } }
   }

   /// <summary>
   /// Files and folders by path: tests, deletion, names and extensions, folder listings.
   /// </summary>
   public partial class C_File_path : AL4.AL4_object
   {
      public static int First_localize_item_C_File_path = (0);
      public static C_File_path NoneObj_C_File_path;
      public static C_File_path DummyObj_C_File_path;

      public static AL4.Ref_obj New()
      {
         C_File_path Result = new C_File_path();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_File_path Result)
      {
      }
      public static void Do_init_fields_not_simple(C_File_path Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_File_path Result = new C_File_path();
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
      public static void init_class_C_File_path()
      {
         NoneObj_C_File_path = (C_File_path)New_nofields().Obj; NoneObj_C_File_path.hard_link.Count = -1;
         NoneObj_C_File_path.Is_NONE_object = true;
         DummyObj_C_File_path = (C_File_path)New_nofields().Obj;
         NoneObj_C_File_path.write = DummyObj_C_File_path;
         NoneObj_C_File_path.DO = new Noneclass_C_File_path(NoneObj_C_File_path);
         DummyObj_C_File_path.DO = new Noneclass_C_File_path(DummyObj_C_File_path);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_File_path.hard_link; }
      public new Methods_C_File_path Do { get { return (Methods_C_File_path)DO; } }
      public new C_File_path Write { get { return (C_File_path)write; } set { write = value; } }
      public C_File_path() : base()
      {
         DO = new Methods_C_File_path(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// Details of a file; no field is read.
      /// </summary>
      public class St_file_detail : Structure_any
      {
         public static St_file_detail NoneObj_St_file_detail;
         public static St_file_detail DummyObj_St_file_detail;
         public St_file_detail Write { get { return (St_file_detail)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_file_detail Result = new St_file_detail();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_file_detail Result)
         {
         }
         public static void Do_init_fields_not_simple(St_file_detail Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_file_detail Result = new St_file_detail();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_file_detail()
         {
            NoneObj_St_file_detail = (St_file_detail)New_nofields().Obj;
            NoneObj_St_file_detail.hard_link.Count = -1; NoneObj_St_file_detail.Is_NONE_object = true;
            DummyObj_St_file_detail = (St_file_detail)New_nofields().Obj;
            NoneObj_St_file_detail.write = DummyObj_St_file_detail;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_file_detail.hard_link; }
      }

      public static bool M_Exists(string X_Path) { return File.Exists(X_Path); }

      public static bool M_Directory_exists(string X_Path) { return Directory.Exists(X_Path); }

      /// <summary>Creates the folder and the folders above it that are missing; false on failure.</summary>
      public static bool M_Create_dir(string X_Path)
      {
         try
         {
            Directory.CreateDirectory(X_Path);
            return true;
         }
         catch (System.Exception)
         {
            return false;
         }
      }

      /// <summary>Deletes the file; false when it is missing or cannot be deleted.</summary>
      public static bool M_Delete_file(string X_Path)
      {
         try
         {
            if (!File.Exists(X_Path)) return false;
            File.Delete(X_Path);
            return true;
         }
         catch (System.Exception)
         {
            return false;
         }
      }

      /// <summary>The extension with its dot (".png"), or "".</summary>
      public static string M_Ext(string X_Path) { return Path.GetExtension(X_Path); }

      /// <summary>The path with its extension replaced by X_Ext (with its dot); "" removes it.</summary>
      public static string M_Change_ext(string X_Path, string X_Ext)
      {
         return X_Path.Substring(0, X_Path.Length - Path.GetExtension(X_Path).Length) + X_Ext;
      }

      public static string M_Extract_file_name(string X_Path) { return Path.GetFileName(X_Path); }

      /// <summary>The folder part of the path with a trailing separator, or "" for a bare name.</summary>
      public static string M_Extract_path(string X_Path)
      {
         return X_Path.Substring(0, X_Path.Length - Path.GetFileName(X_Path).Length);
      }

      /// <summary>
      /// Adds the names (without folder) of the files in a folder to X_Files. X_Dir is the folder,
      /// or a folder followed by a name pattern such as "*.lng".
      /// </summary>
      public static void M_Get_cat(ArrayStr X_Files, string X_Dir)
      {
         string dir = M_Extract_path(X_Dir), pattern = Path.GetFileName(X_Dir);
         if (pattern.IndexOfAny(new[] { '*', '?' }) < 0) { dir = X_Dir; pattern = "*"; }
         if (dir == "") dir = ".";
         if (!Directory.Exists(dir)) return;
         string[] names = Directory.GetFiles(dir, pattern);
         System.Array.Sort(names, System.StringComparer.Ordinal);
         foreach (string name in names) X_Files.Add(Path.GetFileName(name));
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_File_path objects.
   /// </summary>
   public class Noneclass_C_File_path : Methods_C_File_path
   {
      public Noneclass_C_File_path(EvviTor.C_File_path obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
