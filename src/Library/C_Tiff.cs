/*
 * Exposes reading a TIFF image as a bitmap on top of the AL4 object pattern. New and New_nofields
 * build objects, and init_class_C_Tiff creates the NONE and dummy objects that THIS falls back on.
 * The reading itself is handed to the BMP reader, so the class keeps no state of its own.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Tiff.
   /// </summary>
   public class Methods_C_Tiff : AL4.Methods_AL4_object
   {
      public Methods_C_Tiff(C_Tiff obj_this) { This_obj = obj_this; }
      public Methods_C_Tiff() : base() { }
      /// <summary>
      /// Falls back to the NONE object when nothing is bound; that object exists only after
      /// init_class_C_Tiff has run.
      /// </summary>
      public C_Tiff THIS { get { if (This_obj == null) { return C_Tiff.NoneObj_C_Tiff; } else return (C_Tiff)This_obj; } }
   }

   /// <summary>
   /// TIFF files.
   /// </summary>
   public partial class C_Tiff : AL4.AL4_object
   {
      public static int First_localize_item_C_Tiff = (0);
      public static C_Tiff NoneObj_C_Tiff;
      public static C_Tiff DummyObj_C_Tiff;

      public static AL4.Ref_obj New()
      {
         C_Tiff Result = new C_Tiff();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Tiff Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Tiff Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Tiff Result = new C_Tiff();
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
      /// <summary>
      /// NONE is made first, then the dummy, because NONE's write target must point at the dummy;
      /// both then get Noneclass_C_Tiff.
      /// </summary>
      public static void init_class_C_Tiff()
      {
         NoneObj_C_Tiff = (C_Tiff)New_nofields().Obj; NoneObj_C_Tiff.hard_link.Count = -1;
         NoneObj_C_Tiff.Is_NONE_object = true;
         DummyObj_C_Tiff = (C_Tiff)New_nofields().Obj;
         NoneObj_C_Tiff.write = DummyObj_C_Tiff;
         NoneObj_C_Tiff.DO = new Noneclass_C_Tiff(NoneObj_C_Tiff);
         DummyObj_C_Tiff.DO = new Noneclass_C_Tiff(DummyObj_C_Tiff);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Tiff.hard_link; }
      public new Methods_C_Tiff Do { get { return (Methods_C_Tiff)DO; } }
      public new C_Tiff Write { get { return (C_Tiff)write; } set { write = value; } }
      public C_Tiff() : base()
      {
         DO = new Methods_C_Tiff(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>The TIFF file as a new bitmap; the NONE bitmap when it cannot be read.</summary>
      public static AL4.Ref_obj M_From_file(string X_Path)
      {
         // Nothing here checks that the file really is TIFF. The path goes straight to
         // C_Bmp.M_From_file, and its result, including the NONE bitmap on failure, is returned
         // unchanged.
         return C_Bmp.M_From_file(X_Path);
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Tiff objects.
   /// </summary>
   public class Noneclass_C_Tiff : Methods_C_Tiff
   {
      public Noneclass_C_Tiff(EvviTor.C_Tiff obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erase does nothing for the NONE and dummy objects.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
