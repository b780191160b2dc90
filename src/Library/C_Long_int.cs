/*
 * Wraps a 64-bit value for the AL4 runtime: the C_Long_int object type is set up in the usual AL4
 * way, and the nested St_long structure carries one long in f_Value behind a Ref_obj.
 * M_To_long_from_int packs a long into a new St_long and M_To_int reads it back, so a value
 * round-trips unchanged, for example 5000000000 in and 5000000000 out with no narrowing to int.
 * St_long keeps its own NONE and dummy objects, built by init_class_St_long, which
 * init_class_C_Long_int does not call.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Long_int. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_Long_int : AL4.Methods_AL4_object
   {
      public Methods_C_Long_int(C_Long_int obj_this) { This_obj = obj_this; }
      public Methods_C_Long_int() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_Long_int, which is null until init_class_C_Long_int runs.
      /// </summary>
      public C_Long_int THIS { get { if (This_obj == null) { return C_Long_int.NoneObj_C_Long_int; } else return (C_Long_int)This_obj; } }
   }

   /// <summary>
   /// 64-bit integers as records (St_long), as stream sizes and positions come.
   /// </summary>
   public partial class C_Long_int : AL4.AL4_object
   {
      public static int First_localize_item_C_Long_int = (0);
      public static C_Long_int NoneObj_C_Long_int;
      public static C_Long_int DummyObj_C_Long_int;

      public static AL4.Ref_obj New()
      {
         C_Long_int Result = new C_Long_int();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Long_int Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Long_int Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Long_int Result = new C_Long_int();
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
      public static void init_class_C_Long_int()
      {
         // NONE is made without init hooks, then its hard link Count is set to -1 and it is
         // flagged.
         NoneObj_C_Long_int = (C_Long_int)New_nofields().Obj; NoneObj_C_Long_int.hard_link.Count = -1;
         NoneObj_C_Long_int.Is_NONE_object = true;
         DummyObj_C_Long_int = (C_Long_int)New_nofields().Obj;
         NoneObj_C_Long_int.write = DummyObj_C_Long_int;
         NoneObj_C_Long_int.DO = new Noneclass_C_Long_int(NoneObj_C_Long_int);
         DummyObj_C_Long_int.DO = new Noneclass_C_Long_int(DummyObj_C_Long_int);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Long_int.hard_link; }
      public new Methods_C_Long_int Do { get { return (Methods_C_Long_int)DO; } }
      public new C_Long_int Write { get { return (C_Long_int)write; } set { write = value; } }
      public C_Long_int() : base()
      {
         DO = new Methods_C_Long_int(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// A 64-bit integer.
      /// </summary>
      public class St_long : Structure_any
      {
         /// <summary>
         /// A fresh St_long holds 0, as neither init hook assigns it.
         /// </summary>
         public long f_Value;
         public static St_long NoneObj_St_long;
         public static St_long DummyObj_St_long;
         public St_long Write { get { return (St_long)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_long Result = new St_long();
            // Unlike the object types, both links get 1 here and no methods object is bound.
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_long Result)
         {
         }
         public static void Do_init_fields_not_simple(St_long Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_long Result = new St_long();
            // Same as New minus the empty init hooks.
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_long()
         {
            // St_long has no methods object, so only the count, the NONE flag and the write
            // redirect to the dummy are set.
            NoneObj_St_long = (St_long)New_nofields().Obj;
            NoneObj_St_long.hard_link.Count = -1; NoneObj_St_long.Is_NONE_object = true;
            DummyObj_St_long = (St_long)New_nofields().Obj;
            // NONE's Write now returns the dummy, so writes through NONE's Write reach the dummy's
            // f_Value.
            NoneObj_St_long.write = DummyObj_St_long;
         }
         public override AL4_object NONE_base_obj() { return null; }
         /// <summary>
         /// Each St_long reports the one NONE link, which throws NullReferenceException until
         /// init_class_St_long has run.
         /// </summary>
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_long.hard_link; }
      }

      /// <summary>
      /// Returns f_Value unchanged as a long despite the name. X_Long must hold a St_long: another
      /// type throws InvalidCastException, and a null X_Long or null Obj throws
      /// NullReferenceException.
      /// </summary>
      public static long M_To_int(Ref_obj X_Long)
      {
         return ((St_long)X_Long.Obj).f_Value;
      }

      /// <summary>X_Value as a new St_long holding one reference.</summary>
      public static Ref_obj M_To_long_from_int(long X_Value)
      {
         // St_long.New runs the init hooks first, then the value is stored, so passing -7 yields a
         // structure whose f_Value is -7.
         Ref_obj Result = St_long.New();
         ((St_long)Result.Obj).f_Value = X_Value;
         return Result;
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Long_int objects.
   /// </summary>
   public class Noneclass_C_Long_int : Methods_C_Long_int
   {
      public Noneclass_C_Long_int(EvviTor.C_Long_int obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty, so Erase has no effect on the NONE or dummy object.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
