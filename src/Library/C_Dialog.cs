/*
 * Declares four AL4 object classes with no fields and no methods of their own, each built the same
 * way. Each has a Methods_ class whose THIS falls back to the class's NONE object, the object
 * class with its New, New_nofields and New_owned factories, and a Noneclass_ whose Erase does
 * nothing. For each class, init_class_ must run before THIS, NONE_obj_instance or the NONE object
 * is used, because it fills the static NONE and dummy fields that those read. The four classes do
 * not refer to one another.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Dialog.
   /// </summary>
   public class Methods_C_Dialog : AL4.Methods_AL4_object
   {
      public Methods_C_Dialog(C_Dialog obj_this) { This_obj = obj_this; }
      public Methods_C_Dialog() : base() { }
      /// <summary>
      /// Returns the static NONE object when This_obj is null; before init_class_C_Dialog runs,
      /// that field is itself null.
      /// </summary>
      public C_Dialog THIS { get { if (This_obj == null) { return C_Dialog.NoneObj_C_Dialog; } else return (C_Dialog)This_obj; } }
   }

   /// <summary>
   /// Dialogs; only Main's initialisation names it.
   /// </summary>
   public partial class C_Dialog : AL4.AL4_object
   {
      public static int First_localize_item_C_Dialog = (0);
      public static C_Dialog NoneObj_C_Dialog;
      public static C_Dialog DummyObj_C_Dialog;

      public static AL4.Ref_obj New()
      {
         C_Dialog Result = new C_Dialog();
         // The caller gets the hard link back; the weak link stays on the object, and its Obj
         // becomes the methods object's target a few lines down.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Replaces the this bound in the constructor with the weak link's Obj.
         Result.Do.This_obj = Result.weak_link.Obj;
         // Both init steps are empty, so New differs from New_nofields only in the argument given
         // to the hard link.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Dialog Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Dialog Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Dialog Result = new C_Dialog();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         // Owned_by runs only after New has built and initialised the object.
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Dialog()
      {
         // Order matters here. NONE is made and marked with Count -1 and Is_NONE_object, then the
         // dummy is made so that NONE's write can point at it. After that, reads through
         // NoneObj_C_Dialog.Write reach the dummy.
         NoneObj_C_Dialog = (C_Dialog)New_nofields().Obj; NoneObj_C_Dialog.hard_link.Count = -1;
         NoneObj_C_Dialog.Is_NONE_object = true;
         DummyObj_C_Dialog = (C_Dialog)New_nofields().Obj;
         NoneObj_C_Dialog.write = DummyObj_C_Dialog;
         // Both special objects share the Noneclass method set, so Erase on either of them does
         // nothing.
         NoneObj_C_Dialog.DO = new Noneclass_C_Dialog(NoneObj_C_Dialog);
         DummyObj_C_Dialog.DO = new Noneclass_C_Dialog(DummyObj_C_Dialog);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException if called before init_class_C_Dialog.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Dialog.hard_link; }
      /// <summary>
      /// Hides the base Do with a typed view of DO; the cast throws if DO holds a methods object of
      /// another type.
      /// </summary>
      public new Methods_C_Dialog Do { get { return (Methods_C_Dialog)DO; } }
      /// <summary>
      /// Write reads the write field, which is the object itself after New and the dummy for NONE.
      /// </summary>
      public new C_Dialog Write { get { return (C_Dialog)write; } set { write = value; } }
      public C_Dialog() : base()
      {
         DO = new Methods_C_Dialog(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Dialog objects.
   /// </summary>
   public class Noneclass_C_Dialog : Methods_C_Dialog
   {
      public Noneclass_C_Dialog(EvviTor.C_Dialog obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_Dialog_common.
   /// </summary>
   public class Methods_C_Dialog_common : AL4.Methods_AL4_object
   {
      public Methods_C_Dialog_common(C_Dialog_common obj_this) { This_obj = obj_this; }
      public Methods_C_Dialog_common() : base() { }
      /// <summary>
      /// The same fallback as the other THIS getters: a null This_obj yields
      /// NoneObj_C_Dialog_common.
      /// </summary>
      public C_Dialog_common THIS { get { if (This_obj == null) { return C_Dialog_common.NoneObj_C_Dialog_common; } else return (C_Dialog_common)This_obj; } }
   }

   /// <summary>
   /// The common part of dialogs; only Main's initialisation names it.
   /// </summary>
   public partial class C_Dialog_common : AL4.AL4_object
   {
      public static int First_localize_item_C_Dialog_common = (0);
      public static C_Dialog_common NoneObj_C_Dialog_common;
      public static C_Dialog_common DummyObj_C_Dialog_common;

      public static AL4.Ref_obj New()
      {
         C_Dialog_common Result = new C_Dialog_common();
         // New passes 0 to the hard link and 1 to the weak link. New_nofields below passes 2 to
         // the hard link, and init_class uses New_nofields for both NONE and dummy.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Dialog_common Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Dialog_common Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Dialog_common Result = new C_Dialog_common();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         // The object is owned only after New has initialised its fields.
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Dialog_common()
      {
         // Only NONE gets Count -1 and the Is_NONE_object flag; the dummy gets neither.
         NoneObj_C_Dialog_common = (C_Dialog_common)New_nofields().Obj; NoneObj_C_Dialog_common.hard_link.Count = -1;
         NoneObj_C_Dialog_common.Is_NONE_object = true;
         DummyObj_C_Dialog_common = (C_Dialog_common)New_nofields().Obj;
         // Redirects NONE's write to the dummy, so Write on NONE returns the dummy, not NONE.
         NoneObj_C_Dialog_common.write = DummyObj_C_Dialog_common;
         NoneObj_C_Dialog_common.DO = new Noneclass_C_Dialog_common(NoneObj_C_Dialog_common);
         DummyObj_C_Dialog_common.DO = new Noneclass_C_Dialog_common(DummyObj_C_Dialog_common);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Hands out the NONE object's hard link; this is valid only once init_class_C_Dialog_common
      /// has run.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Dialog_common.hard_link; }
      public new Methods_C_Dialog_common Do { get { return (Methods_C_Dialog_common)DO; } }
      public new C_Dialog_common Write { get { return (C_Dialog_common)write; } set { write = value; } }
      public C_Dialog_common() : base()
      {
         // The constructor binds DO to this; New and New_nofields then rebind its This_obj to the
         // weak link's Obj.
         DO = new Methods_C_Dialog_common(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Dialog_common objects.
   /// </summary>
   public class Noneclass_C_Dialog_common : Methods_C_Dialog_common
   {
      public Noneclass_C_Dialog_common(EvviTor.C_Dialog_common obj_this) : base(obj_this) {; }
      /// <summary>
      /// Overrides Erase with an empty body, so erasing the NONE or dummy object has no effect.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_Dialog_dir.
   /// </summary>
   public class Methods_C_Dialog_dir : AL4.Methods_AL4_object
   {
      public Methods_C_Dialog_dir(C_Dialog_dir obj_this) { This_obj = obj_this; }
      public Methods_C_Dialog_dir() : base() { }
      /// <summary>
      /// Returns the NONE object instead of null, so calls made through Do never see a null THIS.
      /// </summary>
      public C_Dialog_dir THIS { get { if (This_obj == null) { return C_Dialog_dir.NoneObj_C_Dialog_dir; } else return (C_Dialog_dir)This_obj; } }
   }

   /// <summary>
   /// Folder dialogs; only Main's initialisation names it.
   /// </summary>
   public partial class C_Dialog_dir : AL4.AL4_object
   {
      public static int First_localize_item_C_Dialog_dir = (0);
      public static C_Dialog_dir NoneObj_C_Dialog_dir;
      public static C_Dialog_dir DummyObj_C_Dialog_dir;

      public static AL4.Ref_obj New()
      {
         C_Dialog_dir Result = new C_Dialog_dir();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Do is read after Write is set, and Do casts DO, which the constructor has already
         // filled.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Dialog_dir Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Dialog_dir Result)
      {
      }
      /// <summary>
      /// Builds the object without running the field init steps; init_class_C_Dialog_dir uses it
      /// for NONE and dummy.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Dialog_dir Result = new C_Dialog_dir();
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
      public static void init_class_C_Dialog_dir()
      {
         // This must run before any code asks for NONE_obj_instance or a THIS fallback of
         // C_Dialog_dir. The dummy is created second because NONE's write needs it.
         NoneObj_C_Dialog_dir = (C_Dialog_dir)New_nofields().Obj; NoneObj_C_Dialog_dir.hard_link.Count = -1;
         NoneObj_C_Dialog_dir.Is_NONE_object = true;
         DummyObj_C_Dialog_dir = (C_Dialog_dir)New_nofields().Obj;
         NoneObj_C_Dialog_dir.write = DummyObj_C_Dialog_dir;
         // NONE and dummy each get their own Noneclass instance, bound to themselves.
         NoneObj_C_Dialog_dir.DO = new Noneclass_C_Dialog_dir(NoneObj_C_Dialog_dir);
         DummyObj_C_Dialog_dir.DO = new Noneclass_C_Dialog_dir(DummyObj_C_Dialog_dir);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Dialog_dir.hard_link; }
      public new Methods_C_Dialog_dir Do { get { return (Methods_C_Dialog_dir)DO; } }
      /// <summary>
      /// The setter lets New point write at the object itself; for NONE, init_class sets write
      /// directly to the dummy.
      /// </summary>
      public new C_Dialog_dir Write { get { return (C_Dialog_dir)write; } set { write = value; } }
      public C_Dialog_dir() : base()
      {
         DO = new Methods_C_Dialog_dir(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Dialog_dir objects.
   /// </summary>
   public class Noneclass_C_Dialog_dir : Methods_C_Dialog_dir
   {
      public Noneclass_C_Dialog_dir(EvviTor.C_Dialog_dir obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_AL4_dir_dialog.
   /// </summary>
   public class Methods_C_AL4_dir_dialog : AL4.Methods_AL4_object
   {
      public Methods_C_AL4_dir_dialog(C_AL4_dir_dialog obj_this) { This_obj = obj_this; }
      public Methods_C_AL4_dir_dialog() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_AL4_dir_dialog when no object is bound.
      /// </summary>
      public C_AL4_dir_dialog THIS { get { if (This_obj == null) { return C_AL4_dir_dialog.NoneObj_C_AL4_dir_dialog; } else return (C_AL4_dir_dialog)This_obj; } }
   }

   /// <summary>
   /// Runtime side of folder dialogs; only Main's initialisation names it.
   /// </summary>
   public partial class C_AL4_dir_dialog : AL4.AL4_object
   {
      public static int First_localize_item_C_AL4_dir_dialog = (0);
      public static C_AL4_dir_dialog NoneObj_C_AL4_dir_dialog;
      public static C_AL4_dir_dialog DummyObj_C_AL4_dir_dialog;

      public static AL4.Ref_obj New()
      {
         // Builds the object, then fills its two links, its write target and its methods object's
         // target, in that order, before the empty init steps run.
         C_AL4_dir_dialog Result = new C_AL4_dir_dialog();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_AL4_dir_dialog Result)
      {
      }
      public static void Do_init_fields_not_simple(C_AL4_dir_dialog Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_AL4_dir_dialog Result = new C_AL4_dir_dialog();
         // The same link setup as New, except for the hard link's second argument and the missing
         // init steps.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         // New_owned returns the same hard link that New gave, after tying the object to owner.
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_AL4_dir_dialog()
      {
         // NONE is the object whose Count is forced to -1. It keeps its own Noneclass methods,
         // while its write leads to the dummy.
         NoneObj_C_AL4_dir_dialog = (C_AL4_dir_dialog)New_nofields().Obj; NoneObj_C_AL4_dir_dialog.hard_link.Count = -1;
         NoneObj_C_AL4_dir_dialog.Is_NONE_object = true;
         DummyObj_C_AL4_dir_dialog = (C_AL4_dir_dialog)New_nofields().Obj;
         NoneObj_C_AL4_dir_dialog.write = DummyObj_C_AL4_dir_dialog;
         NoneObj_C_AL4_dir_dialog.DO = new Noneclass_C_AL4_dir_dialog(NoneObj_C_AL4_dir_dialog);
         DummyObj_C_AL4_dir_dialog.DO = new Noneclass_C_AL4_dir_dialog(DummyObj_C_AL4_dir_dialog);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Returns NONE's hard link rather than a new object, so every caller shares that one NONE.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_AL4_dir_dialog.hard_link; }
      public new Methods_C_AL4_dir_dialog Do { get { return (Methods_C_AL4_dir_dialog)DO; } }
      public new C_AL4_dir_dialog Write { get { return (C_AL4_dir_dialog)write; } set { write = value; } }
      public C_AL4_dir_dialog() : base()
      {
         // Sets DO before New runs, so that Do in New can cast it.
         DO = new Methods_C_AL4_dir_dialog(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_AL4_dir_dialog objects.
   /// </summary>
   public class Noneclass_C_AL4_dir_dialog : Methods_C_AL4_dir_dialog
   {
      public Noneclass_C_AL4_dir_dialog(EvviTor.C_AL4_dir_dialog obj_this) : base(obj_this) {; }
      /// <summary>
      /// An empty Erase for both special objects.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
