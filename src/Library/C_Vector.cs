/*
 * Keeps a growable list of reals behind the AL4 object pattern. Methods_C_Vector reads and writes
 * the list through THIS, while M_New_vector and M_Vector_3 build filled vectors.
 * init_class_C_Vector must run first. It makes the NONE and dummy vectors with New_nofields, which
 * leaves F_Items null, so their method set Noneclass_C_Vector overrides every item method instead
 * of touching the list.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods of C_Vector, a row of reals kept in F_Items. A read outside the row gives 0.
   /// </summary>
   public class Methods_C_Vector : AL4.Methods_AL4_object
   {
      public Methods_C_Vector(C_Vector obj_this) { This_obj = obj_this; }
      public Methods_C_Vector() : base() { }
      public C_Vector THIS { get { if (This_obj == null) { return C_Vector.NoneObj_C_Vector; } else return (C_Vector)This_obj; } }

      /// <summary>The entry at X_I.</summary>
      public virtual double M_(long X_I)
      {
         // Reads F_Items directly; Noneclass_C_Vector overrides this, so the NONE vector, whose
         // list was never created, never reaches this line.
         return THIS.F_Items.get_real(X_I);
      }

      /// <summary>Sets the entry at X_I; the write goes to the write target.</summary>
      public virtual void M_set_item(long X_I, double X_Value)
      {
         // Writes through THIS.Write, which New sets to the vector itself, so an ordinary vector
         // changes in place.
         THIS.Write.F_Items.set_real(X_I, X_Value);
      }

      public virtual long M_Count()
      {
         // The count of F_Items, fixed at X_N by M_New_vector unless the list is grown later.
         return THIS.F_Items.Count;
      }
   }

   public partial class C_Vector : AL4.AL4_object
   {
      public DynAReal F_Items;
      public static int First_localize_item_C_Vector = (0);
      public static C_Vector NoneObj_C_Vector;
      public static C_Vector DummyObj_C_Vector;

      public static AL4.Ref_obj New()
      {
         C_Vector Result = new C_Vector();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Vector Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Vector Result)
      {
         // Only New runs this; New_nofields skips it, so F_Items exists only on vectors made by
         // New.
         Result.F_Items = new DynAReal();
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Vector Result = new C_Vector();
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
      public static void init_class_C_Vector()
      {
         NoneObj_C_Vector = (C_Vector)New_nofields().Obj; NoneObj_C_Vector.hard_link.Count = -1;
         NoneObj_C_Vector.Is_NONE_object = true;
         DummyObj_C_Vector = (C_Vector)New_nofields().Obj;
         NoneObj_C_Vector.write = DummyObj_C_Vector;
         NoneObj_C_Vector.DO = new Noneclass_C_Vector(NoneObj_C_Vector);
         DummyObj_C_Vector.DO = new Noneclass_C_Vector(DummyObj_C_Vector);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Vector.hard_link; }
      public new Methods_C_Vector Do { get { return (Methods_C_Vector)DO; } }
      public C_Vector Write { get { return (C_Vector)write; } set { write = value; } }
      public C_Vector() : base()
      {
         DO = new Methods_C_Vector(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>A vector of X_N zeros, holding one reference.</summary>
      public static AL4.Ref_obj M_New_vector(long X_N)
      {
         // Result starts as the NONE vector's link and is then given the new object through
         // Object_assign_hard, the library's hard reference assignment.
         AL4.Ref_obj Result = NoneObj_C_Vector.hard_link;
         AL4_object.Object_assign_hard(ref Result, New().Obj);
         ((C_Vector)Result.Obj).F_Items.Allocate(X_N);
         return Result;
      }

      /// <summary>The vector (X, Y, Z), holding one reference.</summary>
      public static AL4.Ref_obj M_Vector_3(double X_X, double X_Y, double X_Z)
      {
         // Example: M_Vector_3(1, 2, 3) allocates three zeros and then sets entries 0, 1 and 2,
         // giving M_Count() = 3 and M_(2) = 3; the writes go through Do, so an overriding
         // M_set_item is the one used.
         AL4.Ref_obj Result = M_New_vector(3);
         ((C_Vector)Result.Obj).Do.M_set_item(0, X_X);
         ((C_Vector)Result.Obj).Do.M_set_item(1, X_Y);
         ((C_Vector)Result.Obj).Do.M_set_item(2, X_Z);
         return Result;
      }
   }

   /// <summary>
   /// The method set for the NONE and dummy vectors: reads give 0 and writes are ignored.
   /// </summary>
   public class Noneclass_C_Vector : Methods_C_Vector
   {
      public Noneclass_C_Vector(EvviTor.C_Vector obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      /// <summary>
      /// These overrides keep the NONE and dummy vectors away from F_Items, which New_nofields
      /// never creates.
      /// </summary>
      public override double M_(long X_I) { return 0; }
      public override void M_set_item(long X_I, double X_Value) { }
      public override long M_Count() { return 0; }
   }
}
