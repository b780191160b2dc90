/*
 * Gives WebP files an AL4 object class whose one real operation, M_From_file, hands the path to
 * C_Bmp.M_From_file. The rest is object plumbing: factories build the hard and weak links and
 * point the methods object (Do) back at the object. init_class_C_WebP sets up the shared NONE and
 * dummy objects. It must run before THIS or NONE_obj_instance is used, since both read
 * NoneObj_C_WebP.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_WebP.
   /// </summary>
   public class Methods_C_WebP : AL4.Methods_AL4_object
   {
      public Methods_C_WebP(C_WebP obj_this) { This_obj = obj_this; }
      public Methods_C_WebP() : base() { }
      /// <summary>
      /// An unbound methods object yields the NONE object rather than null, but only after
      /// init_class_C_WebP has run.
      /// </summary>
      public C_WebP THIS { get { if (This_obj == null) { return C_WebP.NoneObj_C_WebP; } else return (C_WebP)This_obj; } }
   }

   /// <summary>
   /// WebP files.
   /// </summary>
   public partial class C_WebP : AL4.AL4_object
   {
      public static int First_localize_item_C_WebP = (0);
      public static C_WebP NoneObj_C_WebP;
      public static C_WebP DummyObj_C_WebP;

      public static AL4.Ref_obj New()
      {
         C_WebP Result = new C_WebP();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Do reaches its object through the weak link, so the methods object holds no hard
         // reference of its own.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_WebP Result)
      {
      }
      public static void Do_init_fields_not_simple(C_WebP Result)
      {
      }
      /// <summary>
      /// Same as New but skips both field-initialisation steps, so it suits the NONE and dummy
      /// objects built below.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_WebP Result = new C_WebP();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // The object is fully initialised before ownership is handed to owner.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_WebP()
      {
         NoneObj_C_WebP = (C_WebP)New_nofields().Obj; NoneObj_C_WebP.hard_link.Count = -1;
         NoneObj_C_WebP.Is_NONE_object = true;
         DummyObj_C_WebP = (C_WebP)New_nofields().Obj;
         // Writes made through the NONE object go to the dummy, so the NONE object itself stays
         // unchanged.
         NoneObj_C_WebP.write = DummyObj_C_WebP;
         // Both special objects get Noneclass_C_WebP, whose Erase does nothing.
         NoneObj_C_WebP.DO = new Noneclass_C_WebP(NoneObj_C_WebP);
         DummyObj_C_WebP.DO = new Noneclass_C_WebP(DummyObj_C_WebP);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_WebP.hard_link; }
      public new Methods_C_WebP Do { get { return (Methods_C_WebP)DO; } }
      public new C_WebP Write { get { return (C_WebP)write; } set { write = value; } }
      public C_WebP() : base()
      {
         DO = new Methods_C_WebP(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>The WebP file as a new bitmap; the NONE bitmap when it cannot be read. GDI+ does not read WebP, so
      /// this gives the NONE bitmap, whose F_Width is 0, where the platform has no WebP codec.</summary>
      public static AL4.Ref_obj M_From_file(string X_Path)
      {
         return C_Bmp.M_From_file(X_Path);
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_WebP objects.
   /// </summary>
   public class Noneclass_C_WebP : Methods_C_WebP
   {
      public Noneclass_C_WebP(EvviTor.C_WebP obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erasing a NONE or dummy object is a no-op.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
