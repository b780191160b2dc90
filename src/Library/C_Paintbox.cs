/*
 * A paintbox control is drawn through a canvas, and a subclass draws a button from a turtle
 * string, cut into parts named by a comma list. Each class pairs a data object, holding the fields
 * and the factories, with a methods object reached through Do, whose THIS points back to the data
 * object. New builds the links, points Write at the object itself and fills base fields before its
 * own. M_New_ factories then attach the object to a form with Make and call CONSTRUCT, which
 * creates the native control. The init_class_ methods must run before any fallback to a NONE
 * object, and C_Canvas's NONE object must exist before New runs.
 */
using System.Drawing;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Paintbox.
   /// </summary>
   public class Methods_C_Paintbox : Methods_C_Control
   {
      public Methods_C_Paintbox(C_Paintbox obj_this) { This_obj = obj_this; }
      public Methods_C_Paintbox() : base() { }
      /// <summary>
      /// An unbound methods object acts on the NONE object, whose Write leads to the dummy, so
      /// writes through THIS.Write never change the NONE object's fields.
      /// </summary>
      public new C_Paintbox THIS { get { if (This_obj == null) { return C_Paintbox.NoneObj_C_Paintbox; } else return (C_Paintbox)This_obj; } }
      public override void M_create_control()
      {
         // The native paint box gets this object as Owner, and the handle from the form is stored
         // through Write.
         THIS.Write.F_Handle = C_AL4_form.Add_control(THIS, new C_AL4_form.Paint_box { Owner = THIS });
         THIS.Default_height = 60;
      }
      /// <summary>The whole control is painted again.</summary>
      public virtual void M_Invalidate_all() { if (THIS.Native != null) THIS.Native.Invalidate(); }
      /// <summary>The control is painted again now.</summary>
      public virtual void M_Update() { if (THIS.Native != null) THIS.Native.Refresh(); }
      /// <summary>The part of the control being painted; empty outside a paint.</summary>
      public virtual Ref_obj M_Invalid_rect() { return C_AL4_form.Rect(THIS.Invalid); }
   }


   /// <summary>
   /// A control painted by its form's M_paint through a canvas (F_Canvas, valid during the paint).
   /// </summary>
   public partial class C_Paintbox : C_Control
   {
      public new static int First_localize_item_C_Paintbox = (0);
      public static C_Paintbox NoneObj_C_Paintbox;
      public static C_Paintbox DummyObj_C_Paintbox;
      /// <summary>
      /// Set to the NONE canvas in Do_init_fields_not_simple, so Paint_picture's cast never meets
      /// null.
      /// </summary>
      public Ref_obj F_Canvas;
      /// <summary>The part being painted.</summary>
      internal System.Drawing.Rectangle Invalid;
      /// <summary>A paintbox of X_Form; X_Options is not used.</summary>
      public static Ref_obj M_New_paintbox(Ref_obj X_Form, string X_Alias, string X_Options)
      {
         // CONSTRUCT is called through the C_Control view, and virtual dispatch still reaches this
         // class's methods object, which creates the native control.
         Ref_obj Result = Make(New(), X_Form, X_Alias);
         ((C_Control)Result.Obj).Do.CONSTRUCT();
         return Result;
      }

      public new static AL4.Ref_obj New()
      {
         C_Paintbox Result = new C_Paintbox();
         // The hard link starts at 0 here and at 2 in New_nofields; the weak link starts at 1 in
         // both.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // The methods object made in the constructor is pointed at this same object through the
         // weak link.
         Result.Do.This_obj = Result.weak_link.Obj;
         // Simple fields go first, then fields that refer to other objects, each starting with the
         // base class's fields.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Paintbox Result)
      {
         C_Control.Do_init_fields_simple(Result);
      }
      public static void Do_init_fields_not_simple(C_Paintbox Result)
      {
         C_Control.Do_init_fields_not_simple(Result);
         Result.F_Canvas = C_Canvas.NoneObj_C_Canvas.hard_link;
      }
      /// <summary>
      /// This skips all field initialisation, and in this file it is used only for the NONE and
      /// dummy objects.
      /// </summary>
      public new static AL4.Ref_obj New_nofields()
      {
         C_Paintbox Result = new C_Paintbox();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public new static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Paintbox()
      {
         // The NONE object gets count -1 and the NONE flag, and its writes go to the dummy. Both
         // get Noneclass methods, whose CONSTRUCT and Erase do nothing.
         NoneObj_C_Paintbox = (C_Paintbox)New_nofields().Obj; NoneObj_C_Paintbox.hard_link.Count = -1;
         NoneObj_C_Paintbox.Is_NONE_object = true;
         DummyObj_C_Paintbox = (C_Paintbox)New_nofields().Obj;
         NoneObj_C_Paintbox.write = DummyObj_C_Paintbox;
         NoneObj_C_Paintbox.DO = new Noneclass_C_Paintbox(NoneObj_C_Paintbox);
         DummyObj_C_Paintbox.DO = new Noneclass_C_Paintbox(DummyObj_C_Paintbox);
      }
      /// <summary>
      /// Each NONE object names its base class's NONE object, so C_Paint_turtle leads on to
      /// C_Paintbox, then to C_Control.
      /// </summary>
      public override AL4.AL4_object NONE_base_obj() { return C_Control.NoneObj_C_Control; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Paintbox.hard_link; }
      public new Methods_C_Paintbox Do { get { return (Methods_C_Paintbox)DO; } }
      public new C_Paintbox Write { get { return (C_Paintbox)write; } set { write = value; } }
      public C_Paintbox() : base()
      {
         // The methods object is made before New sets the links, and New then points it at this
         // object again.
         DO = new Methods_C_Paintbox(this);
      }
      public new static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Paintbox objects.
   /// </summary>
   public class Noneclass_C_Paintbox : Methods_C_Paintbox
   {
      public Noneclass_C_Paintbox(EvviTor.C_Paintbox obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      public override void CONSTRUCT() { }
      /// <summary>
      /// On NONE and dummy objects a new empty St_rect is returned instead of reading Invalid.
      /// </summary>
      public override AL4.Ref_obj M_Invalid_rect() { return C_Geometry.St_rect.New(); }
   }


   /// <summary>
   /// Methods object for C_Paint_turtle.
   /// </summary>
   public class Methods_C_Paint_turtle : Methods_C_Paintbox
   {
      public Methods_C_Paint_turtle(C_Paint_turtle obj_this) { This_obj = obj_this; }
      public Methods_C_Paint_turtle() : base() { }
      public new C_Paint_turtle THIS { get { if (This_obj == null) { return C_Paint_turtle.NoneObj_C_Paint_turtle; } else return (C_Paint_turtle)This_obj; } }
      public override void M_create_control()
      {
         // The base call must come first, because the Click handler needs Native to exist; clicks
         // then raise M_click on the handlers.
         base.M_create_control();
         THIS.Native.Click += (s, e) => THIS.Raise(d => d.M_click());
         THIS.Default_height = 18;
      }
      /// <summary>The button is cut into equal parts named by the comma list X_Parts.</summary>
      public virtual void M_Set_multi_button(string X_Parts) { THIS.Write.F_Parts = X_Parts; THIS.Do.M_Invalidate_all(); }
      /// <summary>The button's background colour.</summary>
      public virtual void M_Set_fill(long X_Color) { THIS.Write.F_Fill = X_Color; THIS.Do.M_Invalidate_all(); }
   }


   /// <summary>
   /// A button drawn from a turtle string (C_Turtle_drawing), cut into parts: the part pressed last is F_Current.
   /// </summary>
   public partial class C_Paint_turtle : C_Paintbox
   {
      public new static int First_localize_item_C_Paint_turtle = (0);
      public static C_Paint_turtle NoneObj_C_Paint_turtle;
      public static C_Paint_turtle DummyObj_C_Paint_turtle;
      /// <summary>
      /// Empty until the first mouse down, then the name of the pressed part.
      /// </summary>
      public string F_Current;
      public string F_Turtle;
      public string F_Parts;
      /// <summary>
      /// Zero means the system's default control back colour is used instead of a colour value.
      /// </summary>
      public long F_Fill;
      /// <summary>A button of X_Form drawn from the turtle string X_Turtle.</summary>
      public static Ref_obj M_New_paint_turtle_button(Ref_obj X_Form, string X_Alias, string X_Turtle)
      {
         // F_Turtle is set before CONSTRUCT, so it is already in place when the native control is
         // made.
         Ref_obj Result = Make(New(), X_Form, X_Alias);
         ((C_Paint_turtle)Result.Obj).F_Turtle = X_Turtle;
         ((C_Control)Result.Obj).Do.CONSTRUCT();
         return Result;
      }
      /// <summary>
      /// Empty F_Parts gives one unnamed part, "a,b,c" gives three, and "a,,b" gives three with an
      /// empty middle name.
      /// </summary>
      string[] Parts { get { return F_Parts == "" ? new[] { "" } : F_Parts.Split(','); } }
      /// <summary>The part under X_X becomes F_Current.</summary>
      internal override void Do_mouse_down(int X_X)
      {
         string[] parts = Parts;
         // Example: width 90, parts a,b,c and X_X 45 give 45*3/90 = 1, so "b". X_X 90 gives 3 and
         // a negative X_X gives a negative index, and the clamp below turns these into 2 and 0.
         // Without Native, or with width 0, index 0 is used.
         int i = Native == null || Native.Width <= 0 ? 0 : X_X * parts.Length / Native.Width;
         Write.F_Current = parts[System.Math.Max(0, System.Math.Min(parts.Length - 1, i))];
      }
      /// <summary>Draws the button on its canvas: background, frame, picture (white on a dark fill), a line between parts.</summary>
      internal void Paint_picture()
      {
         // Nothing is drawn when the canvas has no drawing handle or the native control does not
         // exist.
         C_AL4_drawing.Drawing d = C_AL4_drawing.Handle_of<C_AL4_drawing.Drawing>(((C_Canvas)F_Canvas.Obj).F_Handle);
         if (d == null || Native == null) return;
         Graphics g = d.G;
         // Width and height less one keep the frame's right and bottom lines inside the control.
         Rectangle box = new Rectangle(0, 0, Native.Width - 1, Native.Height - 1);
         Color back = F_Fill != 0 ? C_AL4_drawing.Color_of(F_Fill) : System.Windows.Forms.Control.DefaultBackColor;
         // A disabled button gets a lightened fill.
         using (Brush b = new SolidBrush(Native.Enabled ? back : System.Windows.Forms.ControlPaint.Light(back))) g.FillRectangle(b, box);
         // The ink is white on a fill darker than brightness 0.5 and black otherwise; a disabled
         // button uses gray.
         Color ink = Native.Enabled ? (back.GetBrightness() < 0.5f ? Color.White : Color.Black) : Color.Gray;
         C_Turtle_drawing.Draw(g, F_Turtle, box, ink, 1);
         string[] parts = Parts;
         using (Pen p = new Pen(Color.Gray))
         {
            g.DrawRectangle(p, box);
            // Separators fall at Width*i/n: a box 89 wide with three parts gets lines at x 29 and
            // 59, and one part gets none.
            for (int i = 1; i < parts.Length; i++) g.DrawLine(p, box.Width * i / parts.Length, 0, box.Width * i / parts.Length, box.Height);
         }
      }
      /// <summary>
      /// Turtle data; only Main's initialisation names it.
      /// </summary>
      public class St_turtle_data : Structure_any
      {
         public static St_turtle_data NoneObj_St_turtle_data;
         public static St_turtle_data DummyObj_St_turtle_data;
         public St_turtle_data Write { get { return (St_turtle_data)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_turtle_data Result = new St_turtle_data();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_turtle_data Result)
         {
         }
         public static void Do_init_fields_not_simple(St_turtle_data Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_turtle_data Result = new St_turtle_data();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_turtle_data()
         {
            // Unlike the control classes, no methods object is set, and the structure's NONE has
            // no base NONE object.
            NoneObj_St_turtle_data = (St_turtle_data)New_nofields().Obj;
            NoneObj_St_turtle_data.hard_link.Count = -1; NoneObj_St_turtle_data.Is_NONE_object = true;
            DummyObj_St_turtle_data = (St_turtle_data)New_nofields().Obj;
            NoneObj_St_turtle_data.write = DummyObj_St_turtle_data;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_turtle_data.hard_link; }
      }

      public new static AL4.Ref_obj New()
      {
         C_Paint_turtle Result = new C_Paint_turtle();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Paint_turtle Result)
      {
         C_Paintbox.Do_init_fields_simple(Result);
         // All simple fields start empty: a blank current part, no turtle picture, a single part
         // and the default fill.
         Result.F_Current = "";
         Result.F_Turtle = "";
         Result.F_Parts = "";
         Result.F_Fill = 0;
      }
      public static void Do_init_fields_not_simple(C_Paint_turtle Result)
      {
         C_Paintbox.Do_init_fields_not_simple(Result);
      }
      public new static AL4.Ref_obj New_nofields()
      {
         C_Paint_turtle Result = new C_Paint_turtle();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public new static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Paint_turtle()
      {
         // Same NONE and dummy setup as for C_Paintbox, with the turtle Noneclass as methods.
         NoneObj_C_Paint_turtle = (C_Paint_turtle)New_nofields().Obj; NoneObj_C_Paint_turtle.hard_link.Count = -1;
         NoneObj_C_Paint_turtle.Is_NONE_object = true;
         DummyObj_C_Paint_turtle = (C_Paint_turtle)New_nofields().Obj;
         NoneObj_C_Paint_turtle.write = DummyObj_C_Paint_turtle;
         NoneObj_C_Paint_turtle.DO = new Noneclass_C_Paint_turtle(NoneObj_C_Paint_turtle);
         DummyObj_C_Paint_turtle.DO = new Noneclass_C_Paint_turtle(DummyObj_C_Paint_turtle);
      }
      public override AL4.AL4_object NONE_base_obj() { return C_Paintbox.NoneObj_C_Paintbox; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Paint_turtle.hard_link; }
      public new Methods_C_Paint_turtle Do { get { return (Methods_C_Paint_turtle)DO; } }
      public new C_Paint_turtle Write { get { return (C_Paint_turtle)write; } set { write = value; } }
      public C_Paint_turtle() : base()
      {
         DO = new Methods_C_Paint_turtle(this);
      }
      public new static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Paint_turtle objects.
   /// </summary>
   public class Noneclass_C_Paint_turtle : Methods_C_Paint_turtle
   {
      public Noneclass_C_Paint_turtle(EvviTor.C_Paint_turtle obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      /// <summary>
      /// An empty CONSTRUCT means a NONE or dummy button never creates a native control or
      /// subscribes to Click.
      /// </summary>
      public override void CONSTRUCT() { }
   }
}
