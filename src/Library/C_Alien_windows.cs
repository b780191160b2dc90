/*
 * Defines the C_Basic_types object type, the method object for it, and a method set with an empty
 * Erase that its NONE and dummy instances use. New builds an instance, wires its hard and weak
 * links, its write target and its method object, runs the field hooks and returns the hard link.
 * init_class_C_Alien_windows must run once before THIS or NONE_obj_instance is used, because it
 * creates the shared NONE and dummy instances they rely on.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Alien_windows.
   /// </summary>
   public class Methods_C_Alien_windows : AL4.Methods_AL4_object
   {
      public Methods_C_Alien_windows(C_Alien_windows obj_this) { This_obj = obj_this; }
      public Methods_C_Alien_windows() : base() { }
      /// <summary>
      /// Falls back to the shared NONE instance when no object is attached, so callers get an
      /// object instead of null; before init_class_C_Alien_windows has run, that fallback is still
      /// null too.
      /// </summary>
      public C_Alien_windows THIS { get { if (This_obj == null) { return C_Alien_windows.NoneObj_C_Alien_windows; } else return (C_Alien_windows)This_obj; } }
   }

   /// <summary>
   /// Windows of other programs; only Main's initialisation names it.
   /// </summary>
   public partial class C_Alien_windows : AL4.AL4_object
   {
      public static int First_localize_item_C_Alien_windows = (0);
      public static C_Alien_windows NoneObj_C_Alien_windows;
      public static C_Alien_windows DummyObj_C_Alien_windows;

      public static AL4.Ref_obj New()
      {
         C_Alien_windows Result = new C_Alien_windows();
         // The caller receives this hard link rather than the bare object; the weak link built
         // next is the one the method object is pointed at.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Replaces the This_obj the constructor already set, so the methods reach the object
         // through the weak link.
         Result.Do.This_obj = Result.weak_link.Obj;
         // Both field hooks are empty for this class, so New and New_nofields differ here only in
         // the value passed to the hard link.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Alien_windows Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Alien_windows Result)
      {
      }
      /// <summary>
      /// In this file only init_class_C_Alien_windows calls this, to build the NONE and dummy
      /// instances without running the field hooks.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Alien_windows Result = new C_Alien_windows();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         // Ownership is recorded only after full construction, so the owner is handed an
         // initialised object.
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Alien_windows()
      {
         // The NONE object's hard link count is set to -1 right after creation, which no instance
         // made by New gets.
         NoneObj_C_Alien_windows = (C_Alien_windows)New_nofields().Obj; NoneObj_C_Alien_windows.hard_link.Count = -1;
         NoneObj_C_Alien_windows.Is_NONE_object = true;
         DummyObj_C_Alien_windows = (C_Alien_windows)New_nofields().Obj;
         // Redirects NONE's write target to the dummy, so Write on the NONE object yields the
         // dummy rather than NONE itself.
         NoneObj_C_Alien_windows.write = DummyObj_C_Alien_windows;
         NoneObj_C_Alien_windows.DO = new Noneclass_C_Alien_windows(NoneObj_C_Alien_windows);
         DummyObj_C_Alien_windows.DO = new Noneclass_C_Alien_windows(DummyObj_C_Alien_windows);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException if called before init_class_C_Alien_windows has created the
      /// NONE instance.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Alien_windows.hard_link; }
      public new Methods_C_Alien_windows Do { get { return (Methods_C_Alien_windows)DO; } }
      public new C_Alien_windows Write { get { return (C_Alien_windows)write; } set { write = value; } }
      public C_Alien_windows() : base()
      {
         // Set here so DO is not null once construction ends; New later repoints its This_obj.
         DO = new Methods_C_Alien_windows(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Alien_windows objects.
   /// </summary>
   public class Noneclass_C_Alien_windows : Methods_C_Alien_windows
   {
      public Noneclass_C_Alien_windows(EvviTor.C_Alien_windows obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty, so erasing the NONE or dummy object has no effect.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
