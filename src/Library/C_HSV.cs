/*
 * Converts colours between packed 0xAABBGGRR values and hue, saturation and value, and declares
 * the St_hsv and St_hsl structures that hold such triples. M_RGB_to_HSV unpacks the low three
 * bytes and returns a new St_hsv through its hard link. M_HSV_to_RGB reads a St_hsv and packs the
 * channels back in the same byte order, so red sits in the low byte both ways. The class and each
 * structure build their NONE and dummy objects in their own init_class method, which must run
 * before THIS or NONE_obj_instance is used.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_HSV. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_HSV : AL4.Methods_AL4_object
   {
      public Methods_C_HSV(C_HSV obj_this) { This_obj = obj_this; }
      public Methods_C_HSV() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_HSV when no object is bound; that field is null until
      /// init_class_C_HSV has run.
      /// </summary>
      public C_HSV THIS { get { if (This_obj == null) { return C_HSV.NoneObj_C_HSV; } else return (C_HSV)This_obj; } }
   }

   /// <summary>
   /// Colour conversion between a colour 0xAABBGGRR (red in the low byte) and hue, saturation and
   /// value (St_hsv: f_H 0-360, f_S and f_V 0-100).
   /// </summary>
   public partial class C_HSV : AL4.AL4_object
   {
      public static int First_localize_item_C_HSV = (0);
      public static C_HSV NoneObj_C_HSV;
      public static C_HSV DummyObj_C_HSV;

      public static AL4.Ref_obj New()
      {
         C_HSV Result = new C_HSV();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_HSV Result)
      {
      }
      public static void Do_init_fields_not_simple(C_HSV Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_HSV Result = new C_HSV();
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
      public static void init_class_C_HSV()
      {
         // Only the NONE object gets hard-link Count -1 and Is_NONE_object, and its writes go to
         // the dummy; both use Noneclass_C_HSV, whose Erase does nothing.
         NoneObj_C_HSV = (C_HSV)New_nofields().Obj; NoneObj_C_HSV.hard_link.Count = -1;
         NoneObj_C_HSV.Is_NONE_object = true;
         DummyObj_C_HSV = (C_HSV)New_nofields().Obj;
         NoneObj_C_HSV.write = DummyObj_C_HSV;
         NoneObj_C_HSV.DO = new Noneclass_C_HSV(NoneObj_C_HSV);
         DummyObj_C_HSV.DO = new Noneclass_C_HSV(DummyObj_C_HSV);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_HSV.hard_link; }
      public new Methods_C_HSV Do { get { return (Methods_C_HSV)DO; } }
      public new C_HSV Write { get { return (C_HSV)write; } set { write = value; } }
      public C_HSV() : base()
      {
         DO = new Methods_C_HSV(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// Hue 0-360, saturation and value 0-100.
      /// </summary>
      public class St_hsv : Structure_any
      {
         public double f_H;
         public double f_S;
         public double f_V;
         public static St_hsv NoneObj_St_hsv;
         public static St_hsv DummyObj_St_hsv;
         public St_hsv Write { get { return (St_hsv)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_hsv Result = new St_hsv();
            // Structures create both links with second argument 1, where the class uses 0 and 2,
            // and they get no method set.
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_hsv Result)
         {
         }
         public static void Do_init_fields_not_simple(St_hsv Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_hsv Result = new St_hsv();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_hsv()
         {
            NoneObj_St_hsv = (St_hsv)New_nofields().Obj;
            // As for the class, the NONE structure is marked and writes through to the dummy, but
            // no method set is attached.
            NoneObj_St_hsv.hard_link.Count = -1; NoneObj_St_hsv.Is_NONE_object = true;
            DummyObj_St_hsv = (St_hsv)New_nofields().Obj;
            NoneObj_St_hsv.write = DummyObj_St_hsv;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_hsv.hard_link; }
      }

      /// <summary>
      /// Hue 0-360, saturation and lightness 0-100.
      /// </summary>
      public class St_hsl : Structure_any
      {
         public double f_H;
         public double f_S;
         public double f_L;
         public static St_hsl NoneObj_St_hsl;
         public static St_hsl DummyObj_St_hsl;
         public St_hsl Write { get { return (St_hsl)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_hsl Result = new St_hsl();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_hsl Result)
         {
         }
         public static void Do_init_fields_not_simple(St_hsl Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_hsl Result = new St_hsl();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_hsl()
         {
            NoneObj_St_hsl = (St_hsl)New_nofields().Obj;
            NoneObj_St_hsl.hard_link.Count = -1; NoneObj_St_hsl.Is_NONE_object = true;
            DummyObj_St_hsl = (St_hsl)New_nofields().Obj;
            NoneObj_St_hsl.write = DummyObj_St_hsl;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_hsl.hard_link; }
      }

      /// <summary>The hue, saturation and value of X_Color (its alpha is ignored), as a new St_hsv.</summary>
      public static Ref_obj M_RGB_to_HSV(long X_Color)
      {
         // Each byte is masked and scaled to 0-1, and bits above the third byte (the alpha) are
         // dropped. For 0x8000FF: r = 1, g = 0, b = 128/255 ≈ 0.502.
         double r = (X_Color & 255) / 255.0, g = ((X_Color >> 8) & 255) / 255.0, b = ((X_Color >> 16) & 255) / 255.0;
         // d is the chroma. d = 0 means a grey, whose hue stays 0.
         double max = System.Math.Max(r, System.Math.Max(g, b)), min = System.Math.Min(r, System.Math.Min(g, b)), d = max - min;
         double h = 0;
         if (d > 0)
         {
            // max is one of r, g and b, so the exact comparisons pick the largest channel, and on
            // a tie red wins over green and green over blue. For the example, h = 60 × (0 − 0.502)
            // / 1 ≈ −30.1.
            if (max == r) h = 60 * ((g - b) / d);
            else if (max == g) h = 60 * ((b - r) / d + 2);
            else h = 60 * ((r - g) / d + 4);
            // Only the red branch can give a negative hue (−60 to 60); the green branch gives
            // 60-180 and the blue one 180-300. −30.1 becomes 329.9.
            if (h < 0) h += 360;
         }
         Ref_obj Result = St_hsv.New();
         ((St_hsv)Result.Obj).f_H = h;
         ((St_hsv)Result.Obj).f_S = max > 0 ? d / max * 100 : 0;
         ((St_hsv)Result.Obj).f_V = max * 100;
         return Result;
      }

      /// <summary>The colour of X_Hsv as 0x00BBGGRR, with no alpha.</summary>
      public static long M_HSV_to_RGB(Ref_obj X_Hsv)
      {
         St_hsv hsv = (St_hsv)X_Hsv.Obj;
         // The double modulo brings any hue, negative or above 360, into 0-360 before splitting it
         // into six 60-degree sectors. −30 gives 330, then h = 5.5.
         double h = ((hsv.f_H % 360) + 360) % 360 / 60, s = hsv.f_S / 100, v = hsv.f_V / 100;
         // c is the chroma, x the middle component and m the amount added to every channel to
         // reach v. For H 330, S 100, V 100: c = 1, x = 1 × (1 − |1.5 − 1|) = 0.5, m = 0.
         double c = v * s, x = c * (1 - System.Math.Abs(h % 2 - 1)), m = v - c;
         // The sector picks the red, green and blue order. h = 5.5 falls in the last sector,
         // giving {1, 0, 0.5}.
         double[] rgb = h < 1 ? new[] { c, x, 0 } : h < 2 ? new[] { x, c, 0 } : h < 3 ? new[] { 0, c, x }
            : h < 4 ? new[] { 0, x, c } : h < 5 ? new[] { x, 0, c } : new[] { c, 0, x };
         long Result = 0;
         // Index i goes to byte i, so red ends in the low byte as M_RGB_to_HSV expects. Math.Round
         // rounds halves to even, so 127.5 becomes 128 and the example yields 0x8000FF. Values are
         // neither clamped nor masked, so each component stays inside its byte only while f_S and
         // f_V are within 0-100.
         for (int i = 0; i < 3; i++) Result |= (long)System.Math.Round((rgb[i] + m) * 255) << (8 * i);
         return Result;
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_HSV objects.
   /// </summary>
   public class Noneclass_C_HSV : Methods_C_HSV
   {
      public Noneclass_C_HSV(EvviTor.C_HSV obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
