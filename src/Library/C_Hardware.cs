/*
 * Defines C_Hardware and its nested St_memory and St_power_status, none of which declares a field
 * or a method beyond the shared object lifecycle. Each type is made by New, which runs its field
 * initialisers and returns the hard link, by New_nofields, which skips them, or by New_owned,
 * which also hands the object to an owner. Each type keeps a NONE object and a dummy object built
 * by its init_class method, and these must exist before THIS or NONE_obj_instance is used, since
 * both read the NONE field.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Hardware.
   /// </summary>
   public class Methods_C_Hardware : AL4.Methods_AL4_object
   {
      public Methods_C_Hardware(C_Hardware obj_this) { This_obj = obj_this; }
      public Methods_C_Hardware() : base() { }
      /// <summary>
      /// With no bound object this yields NoneObj_C_Hardware, which stays null until
      /// init_class_C_Hardware has run.
      /// </summary>
      public C_Hardware THIS { get { if (This_obj == null) { return C_Hardware.NoneObj_C_Hardware; } else return (C_Hardware)This_obj; } }
   }

   /// <summary>
   /// Hardware information; only Main's initialisation names it.
   /// </summary>
   public partial class C_Hardware : AL4.AL4_object
   {
      public static int First_localize_item_C_Hardware = (0);
      public static C_Hardware NoneObj_C_Hardware;
      public static C_Hardware DummyObj_C_Hardware;

      public static AL4.Ref_obj New()
      {
         C_Hardware Result = new C_Hardware();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // The method set is bound after the links are made, because it is pointed at
         // weak_link.Obj.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         // The caller receives the hard link, while the weak link stays on the object.
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Hardware Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Hardware Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Hardware Result = new C_Hardware();
         // Apart from skipping field initialisation, this differs from New only in the hard link's
         // second argument, 2 instead of 0.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Owned_by runs on a fully initialised object, since New has already run both field
         // initialisers.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Hardware()
      {
         // Only the NONE object gets hard-link Count -1 and Is_NONE_object. Its write points at
         // the dummy, so Write on NONE returns the dummy.
         NoneObj_C_Hardware = (C_Hardware)New_nofields().Obj; NoneObj_C_Hardware.hard_link.Count = -1;
         NoneObj_C_Hardware.Is_NONE_object = true;
         DummyObj_C_Hardware = (C_Hardware)New_nofields().Obj;
         NoneObj_C_Hardware.write = DummyObj_C_Hardware;
         // Both shared objects use Noneclass_C_Hardware, so Erase on them has no effect.
         NoneObj_C_Hardware.DO = new Noneclass_C_Hardware(NoneObj_C_Hardware);
         DummyObj_C_Hardware.DO = new Noneclass_C_Hardware(DummyObj_C_Hardware);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Hardware.hard_link; }
      /// <summary>
      /// Hides the base Do with a typed view. The cast holds because this file assigns DO only a
      /// Methods_C_Hardware or its Noneclass subclass.
      /// </summary>
      public new Methods_C_Hardware Do { get { return (Methods_C_Hardware)DO; } }
      public new C_Hardware Write { get { return (C_Hardware)write; } set { write = value; } }
      public C_Hardware() : base()
      {
         DO = new Methods_C_Hardware(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// Memory figures; only Main's initialisation names it.
      /// </summary>
      public class St_memory : Structure_any
      {
         public static St_memory NoneObj_St_memory;
         public static St_memory DummyObj_St_memory;
         public St_memory Write { get { return (St_memory)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_memory Result = new St_memory();
            // Structures create both links with second argument 1, unlike the class, and get no
            // method set.
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_memory Result)
         {
         }
         public static void Do_init_fields_not_simple(St_memory Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_memory Result = new St_memory();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_memory()
         {
            NoneObj_St_memory = (St_memory)New_nofields().Obj;
            // As with the class, the NONE structure is marked with Count -1 and writes through to
            // its dummy, but it gets no Noneclass method set.
            NoneObj_St_memory.hard_link.Count = -1; NoneObj_St_memory.Is_NONE_object = true;
            DummyObj_St_memory = (St_memory)New_nofields().Obj;
            NoneObj_St_memory.write = DummyObj_St_memory;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_memory.hard_link; }
      }

      /// <summary>
      /// Power status; only Main's initialisation names it.
      /// </summary>
      public class St_power_status : Structure_any
      {
         public static St_power_status NoneObj_St_power_status;
         public static St_power_status DummyObj_St_power_status;
         public St_power_status Write { get { return (St_power_status)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_power_status Result = new St_power_status();
            // Same link setup as St_memory; the two initialisers are called for symmetry even
            // though both are empty.
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_power_status Result)
         {
         }
         public static void Do_init_fields_not_simple(St_power_status Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_power_status Result = new St_power_status();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_power_status()
         {
            NoneObj_St_power_status = (St_power_status)New_nofields().Obj;
            // The NONE structure is marked and redirected to the dummy exactly as for St_memory.
            NoneObj_St_power_status.hard_link.Count = -1; NoneObj_St_power_status.Is_NONE_object = true;
            DummyObj_St_power_status = (St_power_status)New_nofields().Obj;
            NoneObj_St_power_status.write = DummyObj_St_power_status;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_power_status.hard_link; }
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Hardware objects.
   /// </summary>
   public class Noneclass_C_Hardware : Methods_C_Hardware
   {
      public Noneclass_C_Hardware(EvviTor.C_Hardware obj_this) : base(obj_this) {; }
      /// <summary>
      /// The empty override leaves the shared NONE and dummy objects untouched when Erase is called
      /// on them.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
