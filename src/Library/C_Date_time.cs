/*
 * Stores points in time as St_date_time objects that hold a day count as a double, and measures
 * the seconds between two of them. C_Date_time holds no fields of its own and mainly carries the
 * static helpers. Objects are built by New, New_nofields or New_owned, and each returns the
 * hard_link. init_class_C_Date_time and init_class_St_date_time must run first, because THIS and
 * NONE_obj_instance read the static NONE fields, and those stay null until the init methods run.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Date_time. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_Date_time : AL4.Methods_AL4_object
   {
      public Methods_C_Date_time(C_Date_time obj_this) { This_obj = obj_this; }
      public Methods_C_Date_time() : base() { }
      /// <summary>
      /// When no object is bound, THIS gives the shared NONE object instead of null, so calls made
      /// through it reach Noneclass_C_Date_time.
      /// </summary>
      public C_Date_time THIS { get { if (This_obj == null) { return C_Date_time.NoneObj_C_Date_time; } else return (C_Date_time)This_obj; } }
   }

   /// <summary>
   /// Points in time. St_date_time.f_dt counts days since 1899-12-30 (an OLE automation date), so
   /// a second is 1/86400.
   /// </summary>
   public partial class C_Date_time : AL4.AL4_object
   {
      public static int First_localize_item_C_Date_time = (0);
      public static C_Date_time NoneObj_C_Date_time;
      public static C_Date_time DummyObj_C_Date_time;

      public static AL4.Ref_obj New()
      {
         C_Date_time Result = new C_Date_time();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Rebinds the methods object to the object seen through the weak link; the constructor
         // had bound it to this.
         Result.Do.This_obj = Result.weak_link.Obj;
         // Both init steps are empty here, so New and New_nofields differ only in the second
         // argument given to the hard link.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Date_time Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Date_time Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Date_time Result = new C_Date_time();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         // Owned_by is called only after construction and field init have finished.
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Date_time()
      {
         // NONE is built without field init and gets Count -1 and the NONE flag. Its write goes to
         // a separate dummy, so writing through NoneObj_C_Date_time.Write touches the dummy, not
         // NONE. The dummy must exist before that assignment.
         NoneObj_C_Date_time = (C_Date_time)New_nofields().Obj; NoneObj_C_Date_time.hard_link.Count = -1;
         NoneObj_C_Date_time.Is_NONE_object = true;
         DummyObj_C_Date_time = (C_Date_time)New_nofields().Obj;
         NoneObj_C_Date_time.write = DummyObj_C_Date_time;
         NoneObj_C_Date_time.DO = new Noneclass_C_Date_time(NoneObj_C_Date_time);
         DummyObj_C_Date_time.DO = new Noneclass_C_Date_time(DummyObj_C_Date_time);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Reads the static NONE object, so calling this before init_class_C_Date_time throws
      /// NullReferenceException.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Date_time.hard_link; }
      public new Methods_C_Date_time Do { get { return (Methods_C_Date_time)DO; } }
      public new C_Date_time Write { get { return (C_Date_time)write; } set { write = value; } }
      public C_Date_time() : base()
      {
         DO = new Methods_C_Date_time(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// A point in time in days since 1899-12-30.
      /// </summary>
      public class St_date_time : Structure_any
      {
         /// <summary>
         /// The time of day is the fraction: 2.5 is 1900-01-01 at noon.
         /// </summary>
         public double f_dt;
         public static St_date_time NoneObj_St_date_time;
         public static St_date_time DummyObj_St_date_time;
         public St_date_time Write { get { return (St_date_time)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_date_time Result = new St_date_time();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_date_time Result)
         {
            // A new value therefore starts at 0.0, which is midnight at the start of 1899-12-30.
            Result.f_dt = 0.0;
         }
         public static void Do_init_fields_not_simple(St_date_time Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_date_time Result = new St_date_time();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_date_time()
         {
            NoneObj_St_date_time = (St_date_time)New_nofields().Obj;
            NoneObj_St_date_time.hard_link.Count = -1; NoneObj_St_date_time.Is_NONE_object = true;
            DummyObj_St_date_time = (St_date_time)New_nofields().Obj;
            // Unlike C_Date_time, init_class_St_date_time sets no DO here; only write is
            // redirected to the dummy.
            NoneObj_St_date_time.write = DummyObj_St_date_time;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_date_time.hard_link; }
      }

      /// <summary>The current local time as a new St_date_time holding one reference.</summary>
      public static Ref_obj M_Now()
      {
         // Creates the structure, then ToOADate turns the local DateTime into the same day count
         // that f_dt uses.
         Ref_obj Result = St_date_time.New();
         ((St_date_time)Result.Obj).f_dt = System.DateTime.Now.ToOADate();
         return Result;
      }

      /// <summary>Seconds from X_D2 to X_D1 (positive when X_D1 is later).</summary>
      public static double M_Seconds_diff(Ref_obj X_D1, Ref_obj X_D2)
      {
         // Casts both objects to St_date_time, so any other object kind throws
         // InvalidCastException. Example: 2.5 minus 2.25 is 0.25 days, and 0.25 times 86400 gives
         // 21600 seconds.
         return (((St_date_time)X_D1.Obj).f_dt - ((St_date_time)X_D2.Obj).f_dt) * 86400.0;
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Date_time objects.
   /// </summary>
   public class Noneclass_C_Date_time : Methods_C_Date_time
   {
      public Noneclass_C_Date_time(EvviTor.C_Date_time obj_this) : base(obj_this) {; }
      /// <summary>
      /// Calling Erase on the NONE or dummy object does nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
