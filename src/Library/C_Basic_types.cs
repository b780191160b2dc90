/*
 * Defines the C_Basic_types object type, its method object and the method set with an empty Erase
 * used by its NONE and dummy instances. A full instance comes from New, which links the object,
 * points its method object at the weak link, runs the empty field hooks and returns the hard link.
 * init_class_C_Basic_types has to run before THIS or NONE_obj_instance is used, since both read
 * the NONE instance it creates.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Basic_types.
   /// </summary>
   public class Methods_C_Basic_types : AL4.Methods_AL4_object
   {
      public Methods_C_Basic_types(C_Basic_types obj_this) { This_obj = obj_this; }
      public Methods_C_Basic_types() : base() { }
      /// <summary>
      /// Returns NoneObj_C_Basic_types when no object is attached, which is itself null until
      /// init_class_C_Basic_types runs.
      /// </summary>
      public C_Basic_types THIS { get { if (This_obj == null) { return C_Basic_types.NoneObj_C_Basic_types; } else return (C_Basic_types)This_obj; } }
   }

   /// <summary>
   /// Basic types; only Main's initialisation names it.
   /// </summary>
   public partial class C_Basic_types : AL4.AL4_object
   {
      public static int First_localize_item_C_Basic_types = (0);
      public static C_Basic_types NoneObj_C_Basic_types;
      public static C_Basic_types DummyObj_C_Basic_types;

      public static AL4.Ref_obj New()
      {
         C_Basic_types Result = new C_Basic_types();
         // Callers hold this hard link, not the object; New_nofields builds the same link with a
         // different value.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Overrides the This_obj set in the constructor so methods go through the weak link.
         Result.Do.This_obj = Result.weak_link.Obj;
         // Both hooks are empty here, so calling them has no effect for this class.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Basic_types Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Basic_types Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Basic_types Result = new C_Basic_types();
         // Differs from New only in this link value and in skipping the field hooks.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         // Ownership is set after the field hooks run, so the owner gets a finished object.
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Basic_types()
      {
         // The NONE instance is the only one given a hard link count of -1.
         NoneObj_C_Basic_types = (C_Basic_types)New_nofields().Obj; NoneObj_C_Basic_types.hard_link.Count = -1;
         NoneObj_C_Basic_types.Is_NONE_object = true;
         DummyObj_C_Basic_types = (C_Basic_types)New_nofields().Obj;
         // With write aimed at the dummy, Write on the NONE object returns the dummy.
         NoneObj_C_Basic_types.write = DummyObj_C_Basic_types;
         // Both shared instances swap in the Noneclass method set, so Erase on them does nothing.
         NoneObj_C_Basic_types.DO = new Noneclass_C_Basic_types(NoneObj_C_Basic_types);
         DummyObj_C_Basic_types.DO = new Noneclass_C_Basic_types(DummyObj_C_Basic_types);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Dereferences NoneObj_C_Basic_types, so it throws if the class has not been initialised.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Basic_types.hard_link; }
      public new Methods_C_Basic_types Do { get { return (Methods_C_Basic_types)DO; } }
      public new C_Basic_types Write { get { return (C_Basic_types)write; } set { write = value; } }
      public C_Basic_types() : base()
      {
         DO = new Methods_C_Basic_types(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Basic_types objects.
   /// </summary>
   public class Noneclass_C_Basic_types : Methods_C_Basic_types
   {
      public Noneclass_C_Basic_types(EvviTor.C_Basic_types obj_this) : base(obj_this) {; }
      /// <summary>
      /// Left empty so the shared NONE and dummy objects survive an erase.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
