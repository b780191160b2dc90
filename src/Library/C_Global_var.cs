/*
 * Builds C_Global_var objects, which carry no fields of their own, and the shared NONE and dummy
 * instances of the class. New makes the object with its hard and weak links, points its method set
 * at it and returns the hard link; New_owned also hands the new object to an owner.
 * init_class_C_Global_var must run before THIS or NONE_obj_instance is used, since both read
 * NoneObj_C_Global_var, which is null until then.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Global_var.
   /// </summary>
   public class Methods_C_Global_var : AL4.Methods_AL4_object
   {
      public Methods_C_Global_var(C_Global_var obj_this) { This_obj = obj_this; }
      public Methods_C_Global_var() : base() { }
      /// <summary>
      /// When no object is bound, this falls back to the NONE object, so callers get an object
      /// rather than null once the class is initialised.
      /// </summary>
      public C_Global_var THIS { get { if (This_obj == null) { return C_Global_var.NoneObj_C_Global_var; } else return (C_Global_var)This_obj; } }
   }

   /// <summary>
   /// Global variables; only Main's initialisation names it.
   /// </summary>
   public partial class C_Global_var : AL4.AL4_object
   {
      public static int First_localize_item_C_Global_var = (0);
      public static C_Global_var NoneObj_C_Global_var;
      public static C_Global_var DummyObj_C_Global_var;

      public static AL4.Ref_obj New()
      {
         C_Global_var Result = new C_Global_var();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Global_var Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Global_var Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Global_var Result = new C_Global_var();
         // Differs from New only in skipping field initialisation and in the hard link's second
         // argument, 2 instead of 0.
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
      public static void init_class_C_Global_var()
      {
         // Only the NONE object gets hard-link Count -1 and Is_NONE_object. Its write points at
         // the dummy, so Write on NONE yields the dummy. Both objects get the Noneclass method
         // set, whose Erase does nothing.
         NoneObj_C_Global_var = (C_Global_var)New_nofields().Obj; NoneObj_C_Global_var.hard_link.Count = -1;
         NoneObj_C_Global_var.Is_NONE_object = true;
         DummyObj_C_Global_var = (C_Global_var)New_nofields().Obj;
         NoneObj_C_Global_var.write = DummyObj_C_Global_var;
         NoneObj_C_Global_var.DO = new Noneclass_C_Global_var(NoneObj_C_Global_var);
         DummyObj_C_Global_var.DO = new Noneclass_C_Global_var(DummyObj_C_Global_var);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Global_var.hard_link; }
      /// <summary>
      /// Hides the base Do with a typed view. The cast holds because this file assigns DO only a
      /// Methods_C_Global_var or its Noneclass subclass.
      /// </summary>
      public new Methods_C_Global_var Do { get { return (Methods_C_Global_var)DO; } }
      public new C_Global_var Write { get { return (C_Global_var)write; } set { write = value; } }
      public C_Global_var() : base()
      {
         DO = new Methods_C_Global_var(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Global_var objects.
   /// </summary>
   public class Noneclass_C_Global_var : Methods_C_Global_var
   {
      public Noneclass_C_Global_var(EvviTor.C_Global_var obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
