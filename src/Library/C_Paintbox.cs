using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods of C_Paintbox.
   /// </summary>
   public class Methods_C_Paintbox : Methods_C_Control
   {
      public Methods_C_Paintbox(C_Paintbox obj_this) { This_obj = obj_this; }
      public Methods_C_Paintbox() : base() { }
      public C_Paintbox THIS { get { if (This_obj == null) { return C_Paintbox.NoneObj_C_Paintbox; } else return (C_Paintbox)This_obj; } }
      /// <summary>The part of the control to paint again, in points: empty outside a paint.</summary>
      public virtual AL4.Ref_obj M_Invalid_rect()
      {
         return C_Geometry.St_rect.New();
      }
   }

   /// <summary>
   /// A control painted by its form's M_paint through a canvas.
   /// </summary>
   public partial class C_Paintbox : C_Control
   {
      public static int First_localize_item_C_Paintbox = (0);
      public static C_Paintbox NoneObj_C_Paintbox;
      public static C_Paintbox DummyObj_C_Paintbox;

      public static AL4.Ref_obj New()
      {
         C_Paintbox Result = new C_Paintbox();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Paintbox Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Paintbox Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Paintbox Result = new C_Paintbox();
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
      public static void init_class_C_Paintbox()
      {
         NoneObj_C_Paintbox = (C_Paintbox)New_nofields().Obj; NoneObj_C_Paintbox.hard_link.Count = -1;
         NoneObj_C_Paintbox.Is_NONE_object = true;
         DummyObj_C_Paintbox = (C_Paintbox)New_nofields().Obj;
         NoneObj_C_Paintbox.write = DummyObj_C_Paintbox;
         NoneObj_C_Paintbox.DO = new Noneclass_C_Paintbox(NoneObj_C_Paintbox);
         DummyObj_C_Paintbox.DO = new Noneclass_C_Paintbox(DummyObj_C_Paintbox);
      }
      public override AL4.AL4_object NONE_base_obj() { return C_Control.NoneObj_C_Control; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Paintbox.hard_link; }
      public new Methods_C_Paintbox Do { get { return (Methods_C_Paintbox)DO; } }
      public new C_Paintbox Write { get { return (C_Paintbox)write; } set { write = value; } }
      public C_Paintbox() : base()
      {
         DO = new Methods_C_Paintbox(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Paintbox objects.
   /// </summary>
   public class Noneclass_C_Paintbox : Methods_C_Paintbox
   {
      public Noneclass_C_Paintbox(EvviTor.C_Paintbox obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      public override AL4.Ref_obj M_Invalid_rect() { return C_Geometry.St_rect.NoneObj_St_rect.hard_link; }
   }
}
