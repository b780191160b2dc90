using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Control.
   /// </summary>
   public class Methods_C_Control : AL4.Methods_AL4_object
   {
      public Methods_C_Control(C_Control obj_this) { This_obj = obj_this; }
      public Methods_C_Control() : base() { }
      public C_Control THIS { get { if (This_obj == null) { return C_Control.NoneObj_C_Control; } else return (C_Control)This_obj; } }
   }

   /// <summary>
   /// Base of every control of a form.
   /// </summary>
   public partial class C_Control : AL4.AL4_object
   {
      public static int First_localize_item_C_Control = (0);
      public static C_Control NoneObj_C_Control;
      public static C_Control DummyObj_C_Control;

      public static AL4.Ref_obj New()
      {
         C_Control Result = new C_Control();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Control Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Control Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Control Result = new C_Control();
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
      public static void init_class_C_Control()
      {
         NoneObj_C_Control = (C_Control)New_nofields().Obj; NoneObj_C_Control.hard_link.Count = -1;
         NoneObj_C_Control.Is_NONE_object = true;
         DummyObj_C_Control = (C_Control)New_nofields().Obj;
         NoneObj_C_Control.write = DummyObj_C_Control;
         NoneObj_C_Control.DO = new Noneclass_C_Control(NoneObj_C_Control);
         DummyObj_C_Control.DO = new Noneclass_C_Control(DummyObj_C_Control);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Control.hard_link; }
      public new Methods_C_Control Do { get { return (Methods_C_Control)DO; } }
      public new C_Control Write { get { return (C_Control)write; } set { write = value; } }
      public C_Control() : base()
      {
         DO = new Methods_C_Control(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Control objects.
   /// </summary>
   public class Noneclass_C_Control : Methods_C_Control
   {
      public Noneclass_C_Control(EvviTor.C_Control obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
