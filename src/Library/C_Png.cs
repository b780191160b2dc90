/*
 * Gives PNG files a class of their own as an AL4_object, with two static methods that move bitmaps
 * between files and the bitmap classes. Reading goes through C_Bmp and writing through
 * C_AL4_drawing with the PNG image format. The rest is object scaffolding. New builds a live
 * object whose method object points back at it, and New_nofields builds one without running the
 * field initialisers. init_class_C_Png must run once before any NONE fallback is used, because
 * THIS and NONE_obj_instance read the static NoneObj_C_Png.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Png.
   /// </summary>
   public class Methods_C_Png : AL4.Methods_AL4_object
   {
      public Methods_C_Png(C_Png obj_this) { This_obj = obj_this; }
      public Methods_C_Png() : base() { }
      /// <summary>
      /// THIS falls back to the NONE object when no owner is set. Before init_class_C_Png has run,
      /// that fallback is still null.
      /// </summary>
      public C_Png THIS { get { if (This_obj == null) { return C_Png.NoneObj_C_Png; } else return (C_Png)This_obj; } }
   }

   /// <summary>
   /// PNG files.
   /// </summary>
   public partial class C_Png : AL4.AL4_object
   {
      public static int First_localize_item_C_Png = (0);
      public static C_Png NoneObj_C_Png;
      public static C_Png DummyObj_C_Png;

      public static AL4.Ref_obj New()
      {
         C_Png Result = new C_Png();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // The method object is pointed at the new object through the weak link's Obj before the
         // field initialisers run.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Png Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Png Result)
      {
      }
      /// <summary>
      /// New_nofields skips the field initialisers and passes 2 instead of 0 when making the hard
      /// link. init_class_C_Png uses it for the NONE and dummy objects.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Png Result = new C_Png();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         // Builds a full object with New, registers owner through Owned_by and returns the same
         // hard link.
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Png()
      {
         // The dummy is made before NoneObj's write target is set to it. Both objects then get the
         // inert Noneclass_C_Png method set in place of the one their constructor made.
         NoneObj_C_Png = (C_Png)New_nofields().Obj; NoneObj_C_Png.hard_link.Count = -1;
         NoneObj_C_Png.Is_NONE_object = true;
         DummyObj_C_Png = (C_Png)New_nofields().Obj;
         NoneObj_C_Png.write = DummyObj_C_Png;
         NoneObj_C_Png.DO = new Noneclass_C_Png(NoneObj_C_Png);
         DummyObj_C_Png.DO = new Noneclass_C_Png(DummyObj_C_Png);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Png.hard_link; }
      public new Methods_C_Png Do { get { return (Methods_C_Png)DO; } }
      public new C_Png Write { get { return (C_Png)write; } set { write = value; } }
      public C_Png() : base()
      {
         DO = new Methods_C_Png(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>The PNG file as a new bitmap; the NONE bitmap when it cannot be read. X_Option is not used.</summary>
      public static AL4.Ref_obj M_From_file(string X_Path, long X_Option)
      {
         return C_Bmp.M_From_file(X_Path);
      }
      /// <summary>Saves a bitmap as PNG (lossless: X_Quality is not used); false when it cannot be written.</summary>
      public static bool M_To_file(AL4.Ref_obj X_Bmp, string X_Path, long X_Quality)
      {
         // X_Bmp must hold a C_Bitmap. Any other object type makes the cast throw
         // InvalidCastException instead of returning false.
         return C_AL4_drawing.Save(((C_Bitmap)X_Bmp.Obj).F_Handle, X_Path, System.Drawing.Imaging.ImageFormat.Png);
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Png objects.
   /// </summary>
   public class Noneclass_C_Png : Methods_C_Png
   {
      public Noneclass_C_Png(EvviTor.C_Png obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
