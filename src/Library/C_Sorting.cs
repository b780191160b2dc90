/*
 * Four static helpers pick the larger or smaller of two numbers: two for long and two for double.
 * They sit in an AL4_object class with the usual New, New_nofields, New_owned and
 * init_class_C_Sorting scaffold. The helpers need no instance and no init call. The NONE object
 * and the THIS fallback exist only once init_class_C_Sorting has run.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Sorting. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_Sorting : AL4.Methods_AL4_object
   {
      public Methods_C_Sorting(C_Sorting obj_this) { This_obj = obj_this; }
      public Methods_C_Sorting() : base() { }
      /// <summary>
      /// The NONE fallback is null until init_class_C_Sorting has run.
      /// </summary>
      public C_Sorting THIS { get { if (This_obj == null) { return C_Sorting.NoneObj_C_Sorting; } else return (C_Sorting)This_obj; } }
   }

   public partial class C_Sorting : AL4.AL4_object
   {
      public static int First_localize_item_C_Sorting = (0);
      public static C_Sorting NoneObj_C_Sorting;
      public static C_Sorting DummyObj_C_Sorting;

      public static AL4.Ref_obj New()
      {
         C_Sorting Result = new C_Sorting();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // The method object is pointed at the new object through its weak link. The two empty
         // initialisers run next, and New_nofields leaves them out.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Sorting Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Sorting Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Sorting Result = new C_Sorting();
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
      public static void init_class_C_Sorting()
      {
         // The NONE object is marked and writes to the dummy, which is made before that
         // assignment. Both get the inert Noneclass_C_Sorting method set.
         NoneObj_C_Sorting = (C_Sorting)New_nofields().Obj; NoneObj_C_Sorting.hard_link.Count = -1;
         NoneObj_C_Sorting.Is_NONE_object = true;
         DummyObj_C_Sorting = (C_Sorting)New_nofields().Obj;
         NoneObj_C_Sorting.write = DummyObj_C_Sorting;
         NoneObj_C_Sorting.DO = new Noneclass_C_Sorting(NoneObj_C_Sorting);
         DummyObj_C_Sorting.DO = new Noneclass_C_Sorting(DummyObj_C_Sorting);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Sorting.hard_link; }
      public new Methods_C_Sorting Do { get { return (Methods_C_Sorting)DO; } }
      public C_Sorting Write { get { return (C_Sorting)write; } set { write = value; } }
      public C_Sorting() : base()
      {
         DO = new Methods_C_Sorting(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>
      /// On a tie both helpers return X_B, which for longs is the same value: M_Max1(3, 3) is 3.
      /// </summary>
      public static long M_Max1(long X_A, long X_B) { return X_A > X_B ? X_A : X_B; }
      public static long M_Min1(long X_A, long X_B) { return X_A < X_B ? X_A : X_B; }
      /// <summary>
      /// The comparison is false whenever a NaN is involved, so X_B comes back.
      /// Maximum_of_two_values(NaN, 1) is 1 but (1, NaN) is NaN. (0.0, -0.0) gives -0.0, since the
      /// two compare equal.
      /// </summary>
      public static double M_Maximum_of_two_values(double X_A, double X_B) { return X_A > X_B ? X_A : X_B; }
      /// <summary>
      /// The same NaN rule holds here: X_B is returned whenever X_A &lt; X_B is false.
      /// </summary>
      public static double M_Minimum_of_two_values(double X_A, double X_B) { return X_A < X_B ? X_A : X_B; }
   }

   /// <summary>
   /// The method set for the NONE and dummy objects. Erase does nothing here.
   /// </summary>
   public class Noneclass_C_Sorting : Methods_C_Sorting
   {
      public Noneclass_C_Sorting(EvviTor.C_Sorting obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
