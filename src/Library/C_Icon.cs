/*
 * Defines the C_Icon object type in the AL4 pattern. New builds an instance with a hard and a weak
 * Ref_obj plus a methods object, and returns the hard link. init_class_C_Icon builds the shared
 * NONE and dummy instances that THIS and NONE_obj_instance hand out, so it has to run first, since
 * both read NoneObj_C_Icon.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Icon.
   /// </summary>
   public class Methods_C_Icon : AL4.Methods_AL4_object
   {
      public Methods_C_Icon(C_Icon obj_this) { This_obj = obj_this; }
      public Methods_C_Icon() : base() { }
      /// <summary>
      /// With no target bound this yields the NONE object, which stays null until init_class_C_Icon
      /// runs.
      /// </summary>
      public C_Icon THIS { get { if (This_obj == null) { return C_Icon.NoneObj_C_Icon; } else return (C_Icon)This_obj; } }
   }

   /// <summary>
   /// Icons; no member is used.
   /// </summary>
   public partial class C_Icon : AL4.AL4_object
   {
      public static int First_localize_item_C_Icon = (0);
      public static C_Icon NoneObj_C_Icon;
      public static C_Icon DummyObj_C_Icon;

      public static AL4.Ref_obj New()
      {
         C_Icon Result = new C_Icon();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Replaces the direct reference the constructor gave the methods object with the one held
         // by the weak link.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Icon Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Icon Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Icon Result = new C_Icon();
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
      public static void init_class_C_Icon()
      {
         // NONE's hard link Count is forced to -1 at once, a value neither New nor New_nofields
         // passes.
         NoneObj_C_Icon = (C_Icon)New_nofields().Obj; NoneObj_C_Icon.hard_link.Count = -1;
         NoneObj_C_Icon.Is_NONE_object = true;
         DummyObj_C_Icon = (C_Icon)New_nofields().Obj;
         // Anything written through NONE's Write lands on the dummy, so NONE itself stays
         // unchanged.
         NoneObj_C_Icon.write = DummyObj_C_Icon;
         NoneObj_C_Icon.DO = new Noneclass_C_Icon(NoneObj_C_Icon);
         DummyObj_C_Icon.DO = new Noneclass_C_Icon(DummyObj_C_Icon);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Icon.hard_link; }
      public new Methods_C_Icon Do { get { return (Methods_C_Icon)DO; } }
      public new C_Icon Write { get { return (C_Icon)write; } set { write = value; } }
      public C_Icon() : base()
      {
         DO = new Methods_C_Icon(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Icon objects.
   /// </summary>
   public class Noneclass_C_Icon : Methods_C_Icon
   {
      public Noneclass_C_Icon(EvviTor.C_Icon obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty, so erasing the NONE or dummy icon does nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
