/*
 * Defines three AL4 object types, C_Listbox, C_Date and C_Separator, each built the same way: a
 * methods class whose THIS falls back to the type's NONE object, the object class with New,
 * New_nofields and New_owned factories, and a Noneclass method set whose Erase does nothing. A
 * caller gets a fresh object from New or New_owned as its hard Ref_obj, with the methods object
 * bound through the weak link. Each type keeps its own static NONE and dummy objects, and its
 * init_class method must run once before they are read.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Listbox.
   /// </summary>
   public class Methods_C_Listbox : AL4.Methods_AL4_object
   {
      public Methods_C_Listbox(C_Listbox obj_this) { This_obj = obj_this; }
      public Methods_C_Listbox() : base() { }
      /// <summary>
      /// Yields NoneObj_C_Listbox rather than null when no target is bound, so reads through THIS
      /// need no null check once init_class_C_Listbox has run.
      /// </summary>
      public C_Listbox THIS { get { if (This_obj == null) { return C_Listbox.NoneObj_C_Listbox; } else return (C_Listbox)This_obj; } }
   }

   /// <summary>
   /// List boxes; only Main's initialisation names it.
   /// </summary>
   public partial class C_Listbox : AL4.AL4_object
   {
      public static int First_localize_item_C_Listbox = (0);
      public static C_Listbox NoneObj_C_Listbox;
      public static C_Listbox DummyObj_C_Listbox;

      /// <summary>
      /// Returns the hard link; both init hooks run, though they are empty for this type.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_Listbox Result = new C_Listbox();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Listbox Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Listbox Result)
      {
      }
      /// <summary>
      /// Differs from New only in passing 2 instead of 0 for the hard link and in skipping the init
      /// hooks; init_class_C_Listbox makes its NONE and dummy objects with it.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Listbox Result = new C_Listbox();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Goes through New, so the init hooks run before Owned_by ties the object to owner; the
         // link New made is the one returned.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Listbox()
      {
         NoneObj_C_Listbox = (C_Listbox)New_nofields().Obj; NoneObj_C_Listbox.hard_link.Count = -1;
         NoneObj_C_Listbox.Is_NONE_object = true;
         DummyObj_C_Listbox = (C_Listbox)New_nofields().Obj;
         NoneObj_C_Listbox.write = DummyObj_C_Listbox;
         // Swaps the Methods_C_Listbox the constructor made for a Noneclass set, so Erase on NONE
         // or the dummy is a no-op.
         NoneObj_C_Listbox.DO = new Noneclass_C_Listbox(NoneObj_C_Listbox);
         DummyObj_C_Listbox.DO = new Noneclass_C_Listbox(DummyObj_C_Listbox);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Gives the one shared NONE link for every listbox; throws NullReferenceException if
      /// init_class_C_Listbox has not yet run.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Listbox.hard_link; }
      public new Methods_C_Listbox Do { get { return (Methods_C_Listbox)DO; } }
      public new C_Listbox Write { get { return (C_Listbox)write; } set { write = value; } }
      public C_Listbox() : base()
      {
         // The constructor alone binds DO to the new object; New and New_nofields then rebind its
         // target through the weak link.
         DO = new Methods_C_Listbox(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Listbox objects.
   /// </summary>
   public class Noneclass_C_Listbox : Methods_C_Listbox
   {
      public Noneclass_C_Listbox(EvviTor.C_Listbox obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_Date.
   /// </summary>
   public class Methods_C_Date : AL4.Methods_AL4_object
   {
      public Methods_C_Date(C_Date obj_this) { This_obj = obj_this; }
      public Methods_C_Date() : base() { }
      /// <summary>
      /// Before init_class_C_Date runs, NoneObj_C_Date is null, so THIS on an unbound methods
      /// object returns null too.
      /// </summary>
      public C_Date THIS { get { if (This_obj == null) { return C_Date.NoneObj_C_Date; } else return (C_Date)This_obj; } }
   }

   /// <summary>
   /// Date controls; only Main's initialisation names it.
   /// </summary>
   public partial class C_Date : AL4.AL4_object
   {
      public static int First_localize_item_C_Date = (0);
      public static C_Date NoneObj_C_Date;
      public static C_Date DummyObj_C_Date;

      public static AL4.Ref_obj New()
      {
         C_Date Result = new C_Date();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // This_obj is re-pointed through weak_link after the constructor bound it to the object
         // directly.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Date Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Date Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Date Result = new C_Date();
         // New_nofields keeps the constructor's Methods_C_Date; only init_class_C_Date later swaps
         // in Noneclass_C_Date.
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
      public static void init_class_C_Date()
      {
         // The order is required: NONE is made and marked first, then the dummy, and only then can
         // NONE.write point at the dummy.
         NoneObj_C_Date = (C_Date)New_nofields().Obj; NoneObj_C_Date.hard_link.Count = -1;
         NoneObj_C_Date.Is_NONE_object = true;
         DummyObj_C_Date = (C_Date)New_nofields().Obj;
         // After this, NONE's Write property returns the dummy, so writes meant for NONE are
         // absorbed there.
         NoneObj_C_Date.write = DummyObj_C_Date;
         NoneObj_C_Date.DO = new Noneclass_C_Date(NoneObj_C_Date);
         DummyObj_C_Date.DO = new Noneclass_C_Date(DummyObj_C_Date);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Date.hard_link; }
      /// <summary>
      /// The cast holds for NONE and the dummy too, since Noneclass_C_Date derives from
      /// Methods_C_Date.
      /// </summary>
      public new Methods_C_Date Do { get { return (Methods_C_Date)DO; } }
      public new C_Date Write { get { return (C_Date)write; } set { write = value; } }
      public C_Date() : base()
      {
         DO = new Methods_C_Date(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Date objects.
   /// </summary>
   public class Noneclass_C_Date : Methods_C_Date
   {
      public Noneclass_C_Date(EvviTor.C_Date obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_Separator.
   /// </summary>
   public class Methods_C_Separator : AL4.Methods_AL4_object
   {
      public Methods_C_Separator(C_Separator obj_this) { This_obj = obj_this; }
      public Methods_C_Separator() : base() { }
      /// <summary>
      /// The cast throws InvalidCastException if This_obj holds anything other than a C_Separator.
      /// </summary>
      public C_Separator THIS { get { if (This_obj == null) { return C_Separator.NoneObj_C_Separator; } else return (C_Separator)This_obj; } }
   }

   /// <summary>
   /// Separators; only Main's initialisation names it.
   /// </summary>
   public partial class C_Separator : AL4.AL4_object
   {
      public static int First_localize_item_C_Separator = (0);
      public static C_Separator NoneObj_C_Separator;
      public static C_Separator DummyObj_C_Separator;

      public static AL4.Ref_obj New()
      {
         C_Separator Result = new C_Separator();
         // New passes 0 here while New_nofields passes 2; the weak link gets 1 in both.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Separator Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Separator Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Separator Result = new C_Separator();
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
      public static void init_class_C_Separator()
      {
         // NONE alone has its hard link Count set to -1; Is_NONE_object then flags it.
         NoneObj_C_Separator = (C_Separator)New_nofields().Obj; NoneObj_C_Separator.hard_link.Count = -1;
         NoneObj_C_Separator.Is_NONE_object = true;
         DummyObj_C_Separator = (C_Separator)New_nofields().Obj;
         NoneObj_C_Separator.write = DummyObj_C_Separator;
         NoneObj_C_Separator.DO = new Noneclass_C_Separator(NoneObj_C_Separator);
         // The dummy gets the same empty-Erase method set as NONE.
         DummyObj_C_Separator.DO = new Noneclass_C_Separator(DummyObj_C_Separator);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Every separator reports the same NONE link, read from the static field that
      /// init_class_C_Separator fills.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Separator.hard_link; }
      public new Methods_C_Separator Do { get { return (Methods_C_Separator)DO; } }
      public new C_Separator Write { get { return (C_Separator)write; } set { write = value; } }
      public C_Separator() : base()
      {
         DO = new Methods_C_Separator(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Separator objects.
   /// </summary>
   public class Noneclass_C_Separator : Methods_C_Separator
   {
      public Noneclass_C_Separator(EvviTor.C_Separator obj_this) : base(obj_this) {; }
      /// <summary>
      /// Does nothing, so a NONE or dummy separator is left as it is by Erase.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
