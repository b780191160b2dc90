/*
 * Holds the drawing state of one canvas: colours, pen width, units, quality, fill and outline
 * switches, font, clip, and the bitmap or control it draws on. It also offers static helpers that
 * work on packed colours one 8-bit channel at a time. New wires the hard and weak links and the
 * methods object before filling in defaults. init_class_C_Canvas makes the NONE and dummy
 * canvases, whose Noneclass_C_Canvas method set turns every drawing method it overrides into a
 * no-op. Fields are written through Write, so on the NONE canvas the stores land on the dummy.
 */
using System;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// A surface to draw on: a bitmap's image or a paintbox control. Its methods, Methods_C_Canvas,
   /// are in Methods_C_Canvas.cs and draw through C_AL4_drawing.
   /// </summary>
   public partial class C_Canvas : AL4.AL4_object
   {
      /// <summary>Pen and text colour, 0xAABBGGRR.</summary>
      public long F_Foreground;
      /// <summary>Fill and erase colour.</summary>
      public long F_Background;
      public double F_Pen_width;
      /// <summary>0: points, 1: pixels (one point is one pixel).</summary>
      public byte F_Units;
      /// <summary>0 fast, 1 smooth, 2 best.</summary>
      public byte F_Quality;
      /// <summary>0: shapes are filled with F_Background, 1: not filled.</summary>
      public byte F_Brush;
      /// <summary>0: shapes are outlined with the pen, 1: not outlined.</summary>
      public byte F_Pen_style;
      public AL4.Ref_obj F_Font;
      /// <summary>The back end's canvas (C_AL4_drawing); 0 for none.</summary>
      public long F_Handle;
      public long F_Printer_handle;
      /// <summary>What the canvas draws on: a bitmap, or a paintbox control (weak links).</summary>
      public AL4.Ref_obj F_Bitmap_;
      public AL4.Ref_obj F_Control_;
      public AL4.Ref_obj F_Clip;
      public static int First_localize_item_C_Canvas = (0);
      public static C_Canvas NoneObj_C_Canvas;
      public static C_Canvas DummyObj_C_Canvas;

      public static AL4.Ref_obj New()
      {
         C_Canvas Result = new C_Canvas();
         // New returns the hard link; This_obj of the methods object is then set through the weak
         // link's object, so Do works on this canvas.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         // Simple fields come first, then the links to other classes. The second step reads the
         // NONE objects of C_Font, C_Bitmap, C_Control and St_rect, so their init_class methods
         // must have run before the first New; otherwise .hard_link is read from null.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Canvas Result)
      {
         // These give an opaque black pen and an opaque white background in the 0xAABBGGRR layout,
         // with an alpha byte of 0xff and every colour byte 0 or 0xff.
         Result.F_Foreground = 0xff000000;
         Result.F_Background = 0xffffffff;
         Result.F_Pen_width = 1.0;
      }
      public static void Do_init_fields_not_simple(C_Canvas Result)
      {
         // Unset links point at NONE objects rather than null, so each of them holds an object
         // from the start.
         Result.F_Font = C_Font.NoneObj_C_Font.hard_link;
         Result.F_Bitmap_ = C_Bitmap.NoneObj_C_Bitmap.hard_link;
         Result.F_Control_ = C_Control.NoneObj_C_Control.hard_link;
         Result.F_Clip = C_Geometry.St_rect.NoneObj_St_rect.hard_link;
      }
      /// <summary>
      /// Both field initialisers are skipped, so fields keep their declared defaults (0, null) and
      /// reference fields such as F_Font stay null.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Canvas Result = new C_Canvas();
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
      public static void init_class_C_Canvas()
      {
         // Builds the NONE canvas, then a dummy to take its writes through the write link, then
         // gives both the do-nothing method set.
         NoneObj_C_Canvas = (C_Canvas)New_nofields().Obj; NoneObj_C_Canvas.hard_link.Count = -1;
         NoneObj_C_Canvas.Is_NONE_object = true;
         DummyObj_C_Canvas = (C_Canvas)New_nofields().Obj;
         NoneObj_C_Canvas.write = DummyObj_C_Canvas;
         NoneObj_C_Canvas.DO = new Noneclass_C_Canvas(NoneObj_C_Canvas);
         DummyObj_C_Canvas.DO = new Noneclass_C_Canvas(DummyObj_C_Canvas);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Canvas.hard_link; }
      /// <summary>
      /// Do and Write hide the base members with typed casts; Write returns whatever write holds,
      /// which for the NONE canvas is the dummy.
      /// </summary>
      public new Methods_C_Canvas Do { get { return (Methods_C_Canvas)DO; } }
      public new C_Canvas Write { get { return (C_Canvas)write; } set { write = value; } }
      public C_Canvas() : base()
      {
         DO = new Methods_C_Canvas(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// An arc; no member of it is used.
      /// </summary>
      public class St_arc : Structure_any
      {
         public static St_arc NoneObj_St_arc;
         public static St_arc DummyObj_St_arc;
         public St_arc Write { get { return (St_arc)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_arc Result = new St_arc();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_arc Result)
         {
         }
         public static void Do_init_fields_not_simple(St_arc Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_arc Result = new St_arc();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_arc()
         {
            NoneObj_St_arc = (St_arc)New_nofields().Obj;
            NoneObj_St_arc.hard_link.Count = -1; NoneObj_St_arc.Is_NONE_object = true;
            DummyObj_St_arc = (St_arc)New_nofields().Obj;
            NoneObj_St_arc.write = DummyObj_St_arc;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_arc.hard_link; }
      }


      /// <summary>One point is one pixel (the screen's 96 DPI).</summary>
      public static double M_Pixels_to_points(double X_Pixels) { return X_Pixels; }
      /// <summary>
      /// Rounds with Math.Round's default round-to-even rule: 2.5 gives 2, 3.5 gives 4 and 2.6
      /// gives 3.
      /// </summary>
      public static long M_Points_to_pixels(double X_Points) { return (long)Math.Round(X_Points); }

      /// <summary>Each channel, alpha included, halfway between the two colours (rounded down).</summary>
      public static long M_Mix(long X_C1, long X_C2)
      {
         long Result = 0;
         // For each channel the shift picks the byte, the two bytes are summed, the sum is halved
         // with integer division and shifted back. Mixing 0xff000000 and 0xffffffff gives
         // (255+255)/2 = 255 for alpha and (0+255)/2 = 127 for each colour, so 0xff7f7f7f.
         for (int shift = 0; shift < 32; shift += 8) Result |= ((X_C1 >> shift & 255) + (X_C2 >> shift & 255)) / 2 << shift;
         return Result;
      }

      /// <summary>Each channel of X_C1 moved X_Percents % of the way to X_C2.</summary>
      public static long M_Mix_percents(long X_C1, long X_C2, long X_Percents)
      {
         long Result = 0;
         for (int shift = 0; shift < 32; shift += 8)
         {
            long from = X_C1 >> shift & 255;
            // Integer arithmetic truncates toward zero. Moving from 0 to 255 at 25 % gives 0 +
            // 255*25/100 = 63 (0x3f), so 0xff000000 towards 0xffffffff at 25 gives 0xff3f3f3f. At
            // 0 the result is X_C1's low four bytes, at 100 X_C2's.
            Result |= from + ((X_C2 >> shift & 255) - from) * X_Percents / 100 << shift;
         }
         return Result;
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy canvases: nothing is drawn.
   /// </summary>
   public class Noneclass_C_Canvas : Methods_C_Canvas
   {
      public Noneclass_C_Canvas(EvviTor.C_Canvas obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      public override void M_Set_font(AL4.Ref_obj X_F) { }
      /// <summary>
      /// Measuring on a NONE or dummy canvas gives the shared NONE rectangle instead of a new one.
      /// </summary>
      public override AL4.Ref_obj M_Measure(string X_S) { return C_Geometry.St_rect.NoneObj_St_rect.hard_link; }
      public override void M_Clear() { }
      public override void M_Erase() { }
      public override void M_Rect(AL4.Ref_obj X_R) { }
      public override void M_Line(AL4.Ref_obj X_P1, AL4.Ref_obj X_P2) { }
      public override void M_Dashed_line(double X_Dash_w, double X_Gape_w, AL4.Ref_obj X_P1, AL4.Ref_obj X_P2) { }
      public override void M_Ellipse(AL4.Ref_obj X_R) { }
      public override void M_Poly(AL4.ArrayObjHard X_P, bool X_Closed) { }
      public override void M_Text(AL4.Ref_obj X_Point, string X_Text) { }
      public override void M_Reset_transform() { }
      public override void M_Offset(double X_Dx, double X_Dy) { }
      public override void M_Rotate(double X_Angle) { }
      public override void M_Scale(double X_X_scale, double X_Y_scale) { }
      public override void M_Copy_rect(AL4.Ref_obj X_Dest, AL4.Ref_obj X_From, AL4.Ref_obj X_Source) { }
   }
}
