/*
 * Makes and measures points and rectangles that sit behind Ref_obj references. M_Pt builds a
 * point, the offset and inflate statics build new records from existing ones, and the edge,
 * containment and distance statics read them. A rectangle's edges all come from its f_Loc point
 * plus f_Width and f_Height, so Loc_of is the path every edge query takes. No static here changes
 * its inputs: M_Offset_rect and M_Inflate write only to the clone they return. Each class and
 * nested record keeps a NONE and a dummy instance in statics that its init_class_ method fills,
 * and that method must run before anything reads them.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Geometry. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_Geometry : AL4.Methods_AL4_object
   {
      /// <summary>
      /// THIS reads This_obj through a cast, so whatever is stored here must be a C_Geometry.
      /// </summary>
      public Methods_C_Geometry(C_Geometry obj_this) { This_obj = obj_this; }
      public Methods_C_Geometry() : base() { }
      /// <summary>
      /// When no owner is set, THIS gives the shared NONE object instead of null; before
      /// init_class_C_Geometry has run, that static is itself null.
      /// </summary>
      public C_Geometry THIS { get { if (This_obj == null) { return C_Geometry.NoneObj_C_Geometry; } else return (C_Geometry)This_obj; } }
   }

   /// <summary>
   /// Points and rectangles (St_point, St_rect) and the statics that make and measure them. Every
   /// static that returns a record returns a new one holding one reference.
   /// </summary>
   public partial class C_Geometry : AL4.AL4_object
   {
      public static int First_localize_item_C_Geometry = (0);
      public static C_Geometry NoneObj_C_Geometry;
      public static C_Geometry DummyObj_C_Geometry;

      /// <summary>
      /// The hard link is what callers get back. The weak link's Obj becomes the methods object's
      /// This_obj, replacing the one the constructor set, and then both field initializers run,
      /// though both are empty for this class.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_Geometry Result = new C_Geometry();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Geometry Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Geometry Result)
      {
      }
      /// <summary>
      /// Like New, but the hard link is made with 2 instead of 0 and neither field initializer
      /// runs; init_class_C_Geometry uses it for the NONE and dummy objects.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Geometry Result = new C_Geometry();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      /// <summary>
      /// The new object is passed to Owned_by with owner before the link is returned, so the caller
      /// gets an object already tied to that owner.
      /// </summary>
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Geometry()
      {
         // The NONE object's hard link count is set to -1 right after creation, which sets it
         // apart from the objects New makes.
         NoneObj_C_Geometry = (C_Geometry)New_nofields().Obj; NoneObj_C_Geometry.hard_link.Count = -1;
         NoneObj_C_Geometry.Is_NONE_object = true;
         DummyObj_C_Geometry = (C_Geometry)New_nofields().Obj;
         // Anything written through NONE's Write lands on the dummy, so writes made that way do
         // not alter the shared NONE object.
         NoneObj_C_Geometry.write = DummyObj_C_Geometry;
         // Both special objects get the Noneclass method set, whose Erase does nothing.
         NoneObj_C_Geometry.DO = new Noneclass_C_Geometry(NoneObj_C_Geometry);
         DummyObj_C_Geometry.DO = new Noneclass_C_Geometry(DummyObj_C_Geometry);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Reads the static NONE object, so this throws NullReferenceException until
      /// init_class_C_Geometry has run.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Geometry.hard_link; }
      public new Methods_C_Geometry Do { get { return (Methods_C_Geometry)DO; } }
      public new C_Geometry Write { get { return (C_Geometry)write; } set { write = value; } }
      public C_Geometry() : base()
      {
         DO = new Methods_C_Geometry(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// A point (f_X, f_Y).
      /// </summary>
      public class St_point : Structure_any
      {
         public double f_X;
         public double f_Y;
         public static St_point NoneObj_St_point;
         public static St_point DummyObj_St_point;
         public St_point Write { get { return (St_point)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_point Result = new St_point();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_point Result)
         {
            // A point from New starts at (0, 0); New_nofields leaves the same values through the
            // double defaults.
            Result.f_X = 0.0;
            Result.f_Y = 0.0;
         }
         public static void Do_init_fields_not_simple(St_point Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_point Result = new St_point();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_point()
         {
            NoneObj_St_point = (St_point)New_nofields().Obj;
            NoneObj_St_point.hard_link.Count = -1; NoneObj_St_point.Is_NONE_object = true;
            DummyObj_St_point = (St_point)New_nofields().Obj;
            NoneObj_St_point.write = DummyObj_St_point;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_point.hard_link; }
      }

      /// <summary>
      /// A rectangle: its top-left point f_Loc (a St_point), f_Width and f_Height. A clone holds a
      /// clone of f_Loc.
      /// </summary>
      public class St_rect : Structure_any
      {
         public Ref_obj f_Loc;
         public double f_Width;
         public double f_Height;
         public static St_rect NoneObj_St_rect;
         public static St_rect DummyObj_St_rect;
         public St_rect Write { get { return (St_rect)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_rect Result = new St_rect();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_rect Result)
         {
            Result.f_Width = 0.0;
            Result.f_Height = 0.0;
         }
         public static void Do_init_fields_not_simple(St_rect Result)
         {
            // Each rectangle from New gets its own fresh point at (0, 0). New_nofields skips this
            // step, so the NONE and dummy rectangles have a null f_Loc, and any edge query on them
            // throws NullReferenceException.
            Result.f_Loc = St_point.New();
         }
         public static Ref_obj New_nofields()
         {
            St_rect Result = new St_rect();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_rect()
         {
            NoneObj_St_rect = (St_rect)New_nofields().Obj;
            NoneObj_St_rect.hard_link.Count = -1; NoneObj_St_rect.Is_NONE_object = true;
            DummyObj_St_rect = (St_rect)New_nofields().Obj;
            NoneObj_St_rect.write = DummyObj_St_rect;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_rect.hard_link; }
      }

      /// <summary>
      /// Both helpers use direct casts: a link to anything but an St_point (or an St_rect for
      /// Loc_of) throws InvalidCastException.
      /// </summary>
      static St_point Pt_of(Ref_obj X_Pt) { return (St_point)X_Pt.Obj; }
      static St_point Loc_of(Ref_obj X_Rect) { return Pt_of(((St_rect)X_Rect.Obj).f_Loc); }

      /// <summary>The point (X_X, X_Y), holding one reference.</summary>
      public static Ref_obj M_Pt(double X_X, double X_Y)
      {
         Ref_obj Result = St_point.New();
         ((St_point)Result.Obj).f_X = X_X;
         ((St_point)Result.Obj).f_Y = X_Y;
         return Result;
      }

      /// <summary>A new point X_Pt moved by (X_Dx, X_Dy).</summary>
      public static Ref_obj M_Offset(Ref_obj X_Pt, double X_Dx, double X_Dy)
      {
         // Builds a new point from the input's coordinates. For example, (10, 20) offset by (5,
         // -5) gives a new (15, 15), while the input stays at (10, 20).
         return M_Pt(Pt_of(X_Pt).f_X + X_Dx, Pt_of(X_Pt).f_Y + X_Dy);
      }

      public static Ref_obj M_Offset_pt(Ref_obj X_Pt, double X_Dx, double X_Dy)
      {
         return M_Offset(X_Pt, X_Dx, X_Dy);
      }

      /// <summary>A new rectangle of the same size as X_Rect, moved by (X_Dx, X_Dy).</summary>
      public static Ref_obj M_Offset_rect(Ref_obj X_Rect, double X_Dx, double X_Dy)
      {
         // The clone's f_Loc is passed to Discard_struct before the field is overwritten with a
         // moved point built from X_Rect's own f_Loc. Width and height come from the clone
         // unchanged, so (10, 20) sized 30 by 40 moved by (5, -5) becomes (15, 15) sized 30 by 40.
         Ref_obj Result = ((Structure_any)X_Rect.Obj).Clone();
         ((St_rect)Result.Obj).f_Loc.Discard_struct();
         ((St_rect)Result.Obj).f_Loc = M_Offset(((St_rect)X_Rect.Obj).f_Loc, X_Dx, X_Dy);
         return Result;
      }

      /// <summary>M_Offset_rect for a rectangle, M_Offset for a point.</summary>
      public static Ref_obj M_Offset_rectangle_or_point(Ref_obj X_Item, double X_Dx, double X_Dy)
      {
         // Any object that is not an St_rect goes to M_Offset, which casts it to St_point; any
         // other type throws InvalidCastException there.
         if (X_Item.Obj is St_rect) return M_Offset_rect(X_Item, X_Dx, X_Dy);
         return M_Offset(X_Item, X_Dx, X_Dy);
      }

      public static double M_Left(Ref_obj X_Rect) { return Loc_of(X_Rect).f_X; }
      public static double M_Top(Ref_obj X_Rect) { return Loc_of(X_Rect).f_Y; }
      /// <summary>
      /// Right and bottom are derived, not stored: a location of (10, 20) with size 30 by 40 gives
      /// right 40 and bottom 60.
      /// </summary>
      public static double M_Right(Ref_obj X_Rect) { return M_Left(X_Rect) + ((St_rect)X_Rect.Obj).f_Width; }
      public static double M_Bottom(Ref_obj X_Rect) { return M_Top(X_Rect) + ((St_rect)X_Rect.Obj).f_Height; }

      /// <summary>True when X_Pt lies in X_Rect; the left and top edges are inside, the right and bottom ones outside.</summary>
      public static bool M_Contains(Ref_obj X_Rect, Ref_obj X_Pt)
      {
         // The test is half-open. For (10, 20) sized 30 by 40, the point (10, 20) is inside but
         // (40, 30) and (10, 60) are not. With a zero or negative width or height, no point is
         // inside.
         double x = Pt_of(X_Pt).f_X, y = Pt_of(X_Pt).f_Y;
         return x >= M_Left(X_Rect) && x < M_Right(X_Rect) && y >= M_Top(X_Rect) && y < M_Bottom(X_Rect);
      }

      public static double M_Distance(Ref_obj X_P1, Ref_obj X_P2)
      {
         // For (0, 0) and (3, 4), dx is -3 and dy is -4, and the square root of 25 gives 5;
         // swapping the arguments gives the same result.
         double dx = Pt_of(X_P1).f_X - Pt_of(X_P2).f_X, dy = Pt_of(X_P1).f_Y - Pt_of(X_P2).f_Y;
         return System.Math.Sqrt(dx * dx + dy * dy);
      }

      /// <summary>A new rectangle grown by X_Dx on the left and right and X_Dy on the top and bottom; a negative value shrinks it.</summary>
      public static Ref_obj M_Inflate(Ref_obj X_Rect, double X_Dx, double X_Dy)
      {
         // Moving the corner by minus the growth and then adding twice the growth keeps the centre
         // fixed: (10, 20) sized 30 by 40, inflated by (2, 3), becomes (8, 17) sized 34 by 46.
         // Nothing clamps the size, so shrinking that 30-wide rectangle by 20 on each side gives a
         // width of -10.
         Ref_obj Result = M_Offset_rect(X_Rect, -X_Dx, -X_Dy);
         ((St_rect)Result.Obj).f_Width += 2 * X_Dx;
         ((St_rect)Result.Obj).f_Height += 2 * X_Dy;
         return Result;
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy geometry objects.
   /// </summary>
   public class Noneclass_C_Geometry : Methods_C_Geometry
   {
      public Noneclass_C_Geometry(EvviTor.C_Geometry obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erase on the NONE or dummy geometry object does nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
