/*
 * Declares the software random number class and its nested seed structure St_seed, both as AL4
 * objects, with only construction and NONE handling shown; their field initialisers are empty.
 * C_Random_soft gets a method object that points back at it, plus a NONE object and a dummy made
 * by init_class_C_Random_soft. St_seed is built the same way but has no method object wired up.
 * Its NONE and dummy seeds come from init_class_St_seed, which must run before NONE_obj_instance
 * is called on a seed. Until each init runs, its NoneObj field is null.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Random_soft.
   /// </summary>
   public class Methods_C_Random_soft : AL4.Methods_AL4_object
   {
      public Methods_C_Random_soft(C_Random_soft obj_this) { This_obj = obj_this; }
      public Methods_C_Random_soft() : base() { }
      /// <summary>
      /// Without an owner, THIS gives NoneObj_C_Random_soft, which is null until
      /// init_class_C_Random_soft has run.
      /// </summary>
      public C_Random_soft THIS { get { if (This_obj == null) { return C_Random_soft.NoneObj_C_Random_soft; } else return (C_Random_soft)This_obj; } }
   }

   /// <summary>
   /// Software random numbers; only Main's initialisation names it.
   /// </summary>
   public partial class C_Random_soft : AL4.AL4_object
   {
      public static int First_localize_item_C_Random_soft = (0);
      public static C_Random_soft NoneObj_C_Random_soft;
      public static C_Random_soft DummyObj_C_Random_soft;

      public static AL4.Ref_obj New()
      {
         C_Random_soft Result = new C_Random_soft();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // The method object reaches the new object through its weak link. After that, the two
         // empty initialisers run, which New_nofields skips.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Random_soft Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Random_soft Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Random_soft Result = new C_Random_soft();
         // Apart from skipping the initialisers, the only difference from New is the argument 2
         // given to the hard link.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // A full object from New, handed to owner through Owned_by; the same hard link comes
         // back.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Random_soft()
      {
         // The NONE object is marked and its write target set to the dummy, so the dummy must
         // exist first. Both then get the inert Noneclass_C_Random_soft method set.
         NoneObj_C_Random_soft = (C_Random_soft)New_nofields().Obj; NoneObj_C_Random_soft.hard_link.Count = -1;
         NoneObj_C_Random_soft.Is_NONE_object = true;
         DummyObj_C_Random_soft = (C_Random_soft)New_nofields().Obj;
         NoneObj_C_Random_soft.write = DummyObj_C_Random_soft;
         NoneObj_C_Random_soft.DO = new Noneclass_C_Random_soft(NoneObj_C_Random_soft);
         DummyObj_C_Random_soft.DO = new Noneclass_C_Random_soft(DummyObj_C_Random_soft);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Random_soft.hard_link; }
      public new Methods_C_Random_soft Do { get { return (Methods_C_Random_soft)DO; } }
      public new C_Random_soft Write { get { return (C_Random_soft)write; } set { write = value; } }
      public C_Random_soft() : base()
      {
         DO = new Methods_C_Random_soft(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// A random seed; only Main's initialisation names it.
      /// </summary>
      public class St_seed : Structure_any
      {
         public static St_seed NoneObj_St_seed;
         public static St_seed DummyObj_St_seed;
         public St_seed Write { get { return (St_seed)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_seed Result = new St_seed();
            // Both links of a seed are made with Ref_obj(Result, 1). Unlike the class, a seed has
            // no method object to point at it.
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_seed Result)
         {
         }
         public static void Do_init_fields_not_simple(St_seed Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_seed Result = new St_seed();
            // New_nofields makes the links exactly as New does and differs only in skipping the
            // two initialisers.
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            // A full seed from New, registered with owner through Owned_by before its hard link is
            // returned.
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_seed()
         {
            // Unlike the class's init, the NONE seed gets no Noneclass method set. It is marked
            // NONE, then its write target is set to the dummy seed made just before.
            NoneObj_St_seed = (St_seed)New_nofields().Obj;
            NoneObj_St_seed.hard_link.Count = -1; NoneObj_St_seed.Is_NONE_object = true;
            DummyObj_St_seed = (St_seed)New_nofields().Obj;
            NoneObj_St_seed.write = DummyObj_St_seed;
         }
         public override AL4_object NONE_base_obj() { return null; }
         /// <summary>
         /// Gives the NONE seed's hard link. This is null until init_class_St_seed has run.
         /// </summary>
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_seed.hard_link; }
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Random_soft objects.
   /// </summary>
   public class Noneclass_C_Random_soft : Methods_C_Random_soft
   {
      public Noneclass_C_Random_soft(EvviTor.C_Random_soft obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
