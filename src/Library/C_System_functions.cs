/*
 * Gives the program static helpers for the platform name, the program and temporary folders, one
 * system folder, and starting another process. These sit inside the AL4 object pattern that the
 * library's classes share. The static helpers need no instance. On the instance side, New builds a
 * live object, and init_class_C_System_functions must run once beforehand so that the NONE object
 * exists for the THIS fallback.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_System_functions. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_System_functions : AL4.Methods_AL4_object
   {
      public Methods_C_System_functions(C_System_functions obj_this) { This_obj = obj_this; }
      public Methods_C_System_functions() : base() { }
      /// <summary>
      /// Returns the shared NONE object when no object is bound, so callers never get null; this
      /// needs init_class_C_System_functions to have run, since until then
      /// NoneObj_C_System_functions is itself null.
      /// </summary>
      public C_System_functions THIS { get { if (This_obj == null) { return C_System_functions.NoneObj_C_System_functions; } else return (C_System_functions)This_obj; } }
   }

   /// <summary>
   /// Folders of the program and the system, the platform, and starting another program.
   /// </summary>
   public partial class C_System_functions : AL4.AL4_object
   {
      public static int First_localize_item_C_System_functions = (0);
      public static C_System_functions NoneObj_C_System_functions;
      public static C_System_functions DummyObj_C_System_functions;

      /// <summary>
      /// Builds a live object in a fixed order: both links first, then Write pointing at the object
      /// itself and the method object bound, and only then the field initialisers, which are empty
      /// for this class.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_System_functions Result = new C_System_functions();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_System_functions Result)
      {
      }
      public static void Do_init_fields_not_simple(C_System_functions Result)
      {
      }
      /// <summary>
      /// Same as New but skips the field initialisers; init_class_C_System_functions uses it for
      /// the NONE and dummy objects.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_System_functions Result = new C_System_functions();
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
      /// <summary>
      /// Run once at start-up, before THIS or NONE_obj_instance is used. The NONE object's write
      /// target is redirected to the dummy, so writes meant for NONE land on a throwaway object.
      /// Both objects get the Noneclass method set.
      /// </summary>
      public static void init_class_C_System_functions()
      {
         NoneObj_C_System_functions = (C_System_functions)New_nofields().Obj; NoneObj_C_System_functions.hard_link.Count = -1;
         NoneObj_C_System_functions.Is_NONE_object = true;
         DummyObj_C_System_functions = (C_System_functions)New_nofields().Obj;
         NoneObj_C_System_functions.write = DummyObj_C_System_functions;
         NoneObj_C_System_functions.DO = new Noneclass_C_System_functions(NoneObj_C_System_functions);
         DummyObj_C_System_functions.DO = new Noneclass_C_System_functions(DummyObj_C_System_functions);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_System_functions.hard_link; }
      public new Methods_C_System_functions Do { get { return (Methods_C_System_functions)DO; } }
      public new C_System_functions Write { get { return (C_System_functions)write; } set { write = value; } }
      public C_System_functions() : base()
      {
         DO = new Methods_C_System_functions(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>The platform in lower case: "linux", "macos" or "windows".</summary>
      public static string M_platform_info_lowered()
      {
         // Linux is tested first, then macOS; every other platform, FreeBSD included, reports
         // "windows".
         return RuntimeInformation.IsOSPlatform(OSPlatform.Linux) ? "linux"
            : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "macos" : "windows";
      }

      /// <summary>The folder of the program, with a trailing separator.</summary>
      public static string M_Start_dir()
      {
         // Uses the base directory of the current AppDomain, passed through M_Trailing_slash so
         // callers can append a file name directly.
         return C_String_functions.M_Trailing_slash(System.AppDomain.CurrentDomain.BaseDirectory);
      }

      /// <summary>The folder for temporary files, with a trailing separator.</summary>
      public static string M_Get_temp_dir()
      {
         return C_String_functions.M_Trailing_slash(Path.GetTempPath());
      }

      /// <summary>A system folder by its CSIDL number: 26 is the user's application data.</summary>
      public static string M_Get_special_dir(long X_Csidl)
      {
         // Only the number 26 is mapped; any other number returns an empty string rather than
         // failing, so callers must check the result before building a path from it.
         switch (X_Csidl)
         {
            case 26: return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            default: return "";
         }
      }

      /// <summary>Starts X_Program with X_Params; false when it cannot be started.</summary>
      public static bool M_Start_program(string X_Program, string X_Params)
      {
         try
         {
            // The returned Process is discarded and not waited on, so true only means the start
            // call did not throw, not that the program ran to completion.
            Process.Start(X_Program, X_Params);
            return true;
         }
         catch (System.Exception)
         {
            // Any failure to start, such as a missing program, becomes false and the exception
            // itself is dropped.
            return false;
         }
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_System_functions objects.
   /// </summary>
   public class Noneclass_C_System_functions : Methods_C_System_functions
   {
      public Noneclass_C_System_functions(EvviTor.C_System_functions obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erase does nothing for the NONE and dummy objects.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
