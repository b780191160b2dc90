/*
 * Declares a field-less AL4 object class with factory methods. It also declares a Methods_ class
 * whose THIS falls back to the NONE object, and a Noneclass_ whose Erase does nothing for the NONE
 * and dummy objects. init_class_C_Fake_parameters must run before THIS or NONE_obj_instance is
 * used, because it fills the static fields they read.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Fake_parameters.
   /// </summary>
   public class Methods_C_Fake_parameters : AL4.Methods_AL4_object
   {
      public Methods_C_Fake_parameters(C_Fake_parameters obj_this) { This_obj = obj_this; }
      public Methods_C_Fake_parameters() : base() { }
      /// <summary>
      /// Returns NoneObj_C_Fake_parameters for an unbound methods object; that field is still null
      /// until init_class_C_Fake_parameters runs.
      /// </summary>
      public C_Fake_parameters THIS { get { if (This_obj == null) { return C_Fake_parameters.NoneObj_C_Fake_parameters; } else return (C_Fake_parameters)This_obj; } }
   }

   /// <summary>
   /// Fake parameters; only Main's initialisation names it.
   /// </summary>
   public partial class C_Fake_parameters : AL4.AL4_object
   {
      public static int First_localize_item_C_Fake_parameters = (0);
      public static C_Fake_parameters NoneObj_C_Fake_parameters;
      public static C_Fake_parameters DummyObj_C_Fake_parameters;

      public static AL4.Ref_obj New()
      {
         C_Fake_parameters Result = new C_Fake_parameters();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Points the methods object at the weak link's Obj, replacing the this set by the
         // constructor.
         Result.Do.This_obj = Result.weak_link.Obj;
         // Both init steps are empty, so New and New_nofields build the same object apart from the
         // hard link's argument.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Fake_parameters Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Fake_parameters Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Fake_parameters Result = new C_Fake_parameters();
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
      public static void init_class_C_Fake_parameters()
      {
         // NONE is built without field init, then marked by Count -1 and the NONE flag. The dummy
         // follows so that NONE's write can target it, which sends writes through
         // NoneObj_C_Fake_parameters.Write to the dummy.
         NoneObj_C_Fake_parameters = (C_Fake_parameters)New_nofields().Obj; NoneObj_C_Fake_parameters.hard_link.Count = -1;
         NoneObj_C_Fake_parameters.Is_NONE_object = true;
         DummyObj_C_Fake_parameters = (C_Fake_parameters)New_nofields().Obj;
         NoneObj_C_Fake_parameters.write = DummyObj_C_Fake_parameters;
         NoneObj_C_Fake_parameters.DO = new Noneclass_C_Fake_parameters(NoneObj_C_Fake_parameters);
         DummyObj_C_Fake_parameters.DO = new Noneclass_C_Fake_parameters(DummyObj_C_Fake_parameters);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException before init_class_C_Fake_parameters has run.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Fake_parameters.hard_link; }
      public new Methods_C_Fake_parameters Do { get { return (Methods_C_Fake_parameters)DO; } }
      public new C_Fake_parameters Write { get { return (C_Fake_parameters)write; } set { write = value; } }
      public C_Fake_parameters() : base()
      {
         DO = new Methods_C_Fake_parameters(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Fake_parameters objects.
   /// </summary>
   public class Noneclass_C_Fake_parameters : Methods_C_Fake_parameters
   {
      public Noneclass_C_Fake_parameters(EvviTor.C_Fake_parameters obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erasing the NONE or dummy object does nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
