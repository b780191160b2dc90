/*
 * Gives each form control a common base. It holds the alias, a weak link to the form, cached
 * settings (caption, size, colours, font size) and a handle that Native resolves to a Windows
 * Forms control. CONSTRUCT makes the native control through the overridable M_create_control and
 * registers the control in its form's F_Child. Visual controls that have a native are also put in
 * the form's last column. Setters write the cached field first and the native only if it exists;
 * size and anchor setters trigger a form layout, which is skipped while the form is still being
 * constructed.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Control.
   /// </summary>
   public class Methods_C_Control : AL4.Methods_AL4_object
   {
      public Methods_C_Control(C_Control obj_this) { This_obj = obj_this; }
      public Methods_C_Control() : base() { }
      public C_Control THIS { get { if (This_obj == null) { return C_Control.NoneObj_C_Control; } else return (C_Control)This_obj; } }
      /// <summary>Makes the native control, adds the control to its form and to the form's current column.</summary>
      public override void CONSTRUCT()
      {
         // Native is read only after M_create_control, so a subclass that sets no F_Handle there
         // is kept out of the columns.
         base.CONSTRUCT();
         THIS.Do.M_create_control();
         C_Form form = THIS.F_Form_.Obj as C_Form;
         // Without a real form the control is constructed but not registered anywhere.
         if (form == null || form.Is_NONE_object) return;
         // Every control with a form, visual or not, goes into F_Child by its hard link, while the
         // control's own F_Form_ link is weak (see Make).
         form.F_Child.Add(THIS.hard_link);
         if (!THIS.Do.M_visual() || THIS.Native == null) return;
         // A form with no columns gets an unnamed one on demand, so the first visual control
         // always has a column. Controls are appended to the last column in construction order.
         if (form.Columns.Count == 0) form.Columns.Add(new C_AL4_form.Column { Alias = "" });
         form.Columns[form.Columns.Count - 1].Controls.Add(THIS);
         THIS.Write.F_Parent_column = form.F_Current_column;
      }
      /// <summary>Makes the native control and sets F_Handle.</summary>
      public virtual void M_create_control() { }
      /// <summary>Whether the control stands in the form (a dialog or a timer does not).</summary>
      public virtual bool M_visual() { return true; }
      public virtual string M_Get_selection() { return ""; }
      public virtual void M_Replace_selection(string X_Text) { }
      public virtual void M_Set_text(string X_Text)
      {
         // The caption is cached even without a native control, and M_Text falls back to that
         // cache. Once the native exists, M_Text reads the native's text instead, so changes made
         // in the native control are what it returns.
         THIS.Write.F_local_caption = X_Text;
         if (THIS.Native != null) THIS.Native.Text = X_Text;
      }
      public virtual string M_Text() { return THIS.Native != null ? THIS.Native.Text : THIS.F_local_caption; }
      /// <summary>The control in its form's client area.</summary>
      public virtual Ref_obj M_Bounds() { return C_AL4_form.Rect(THIS.Native == null ? System.Drawing.Rectangle.Empty : THIS.Native.Bounds); }
      public virtual double M_Width() { return THIS.Native == null ? 0 : THIS.Native.Width; }
      public virtual double M_Height() { return THIS.Native == null ? 0 : THIS.Native.Height; }
      public virtual double M_Left() { return THIS.Native == null ? 0 : THIS.Native.Left; }
      public virtual double M_Top() { return THIS.Native == null ? 0 : THIS.Native.Top; }
      /// <summary>
      /// Width and height are stored as the last requested size and applied by the form layout, not
      /// set on the native directly.
      /// </summary>
      public virtual void M_Set_width(double X_Width) { THIS.Write.F_last_set_w = X_Width; THIS.Relayout(); }
      public virtual void M_Set_height(double X_Height) { THIS.Write.F_last_set_h = X_Height; THIS.Relayout(); }
      /// <summary>The control grows with its form down to the bottom edge.</summary>
      public virtual void M_Set_anchor_bottom(bool X_Anchor) { THIS.Write.F_Anchor_bottom = X_Anchor; THIS.Relayout(); }
      public virtual void M_Set_background(long X_Color)
      {
         THIS.Write.F_Background = X_Color;
         // F_Custom_background records that a colour was chosen explicitly; the foreground has no
         // such flag.
         THIS.Write.F_Custom_background = true;
         if (THIS.Native != null) THIS.Native.BackColor = C_AL4_drawing.Color_of(X_Color);
      }
      public virtual void M_Set_foreground(long X_Color)
      {
         THIS.Write.F_Foreground = X_Color;
         if (THIS.Native != null) THIS.Native.ForeColor = C_AL4_drawing.Color_of(X_Color);
      }
      public virtual void M_Set_font_size(double X_Size)
      {
         THIS.Write.F_local_font_size = X_Size;
         // Builds a new font in the same family with the size in pixels rather than points, so 12
         // gives 12-pixel text. The new font uses the regular style.
         if (THIS.Native != null) THIS.Native.Font = new System.Drawing.Font(THIS.Native.Font.FontFamily, (float)X_Size, System.Drawing.GraphicsUnit.Pixel);
      }
   }


   /// <summary>
   /// Base of every control of a form: its alias, its form (F_Form_) and its native control (F_Handle).
   /// </summary>
   public partial class C_Control : AL4.AL4_object
   {
      public static int First_localize_item_C_Control = (0);
      public static C_Control NoneObj_C_Control;
      public static C_Control DummyObj_C_Control;
      public string F_Alias;
      public long F_Handle;
      public string F_Parent_column;
      public string F_local_caption = "";
      public bool F_local_hidden;
      public bool F_local_disabled;
      public long F_local_foreground;
      public long F_local_background;
      public string F_local_font_face;
      public double F_local_font_size;
      public string F_local_font_styles;
      public double F_last_set_w;
      public double F_last_set_h;
      public bool F_Can_anchor_bottom;
      public bool F_Anchor_bottom;
      public bool F_Wrap;
      public long F_Foreground;
      public long F_Background;
      public bool F_Custom_background;
      public bool F_stop_handling;
      public long F_debug_suspend;
      public Ref_obj F_Form_;
      public Ref_obj F_local_bounds;
      /// <summary>The native control (null for the NONE objects, dialogs and timers).</summary>
      internal System.Windows.Forms.Control Native { get { return C_AL4_drawing.Handle_of<System.Windows.Forms.Control>(F_Handle); } }
      /// <summary>The height the layout gives the control when none was set (0: the native's own).</summary>
      internal int Default_height;
      /// <summary>A mouse press at X_X in the control, before the form's handler runs.</summary>
      internal virtual void Do_mouse_down(int X_X) { }
      /// <summary>
      /// Layout runs only for a real C_Form whose F_in_construct is false, so size changes made
      /// during form construction do not each trigger a layout.
      /// </summary>
      internal void Relayout() { C_Form f = F_Form_.Obj as C_Form; if (f != null && !f.F_in_construct) C_AL4_form.Layout(f); }
      /// <summary>Makes a control of this class for the form X_Form with the alias X_Alias (not yet constructed).</summary>
      internal static Ref_obj Make(Ref_obj X_New, Ref_obj X_Form, string X_Alias)
      {
         // Starts from the NONE control link and assigns X_New's object as a hard reference, so
         // X_New must already be built by the subclass's New. The form is stored through a weak
         // link. Neither step runs CONSTRUCT, so the caller must construct the control afterwards
         // to create the native and register it with the form.
         Ref_obj Result = NoneObj_C_Control.hard_link;
         AL4.AL4_object.Object_assign_hard(ref Result, X_New.Obj);
         AL4.AL4_object.Object_assign_weak(ref ((C_Control)Result.Obj.write).F_Form_, X_Form.Obj);
         ((C_Control)Result.Obj.write).F_Alias = X_Alias;
         return Result;
      }
      /// <summary>
      /// Passes the form, or null when F_Form_ is not a C_Form, together with this control to
      /// C_AL4_form.Raise.
      /// </summary>
      internal void Raise(System.Action<Methods_C_Form> X_Handler) { C_AL4_form.Raise(F_Form_.Obj as C_Form, this, X_Handler); }
      /// <summary>
      /// A range; only Main's initialisation names it.
      /// </summary>
      public class St_from_to : Structure_any
      {
         public static St_from_to NoneObj_St_from_to;
         public static St_from_to DummyObj_St_from_to;
         public St_from_to Write { get { return (St_from_to)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_from_to Result = new St_from_to();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_from_to Result)
         {
         }
         public static void Do_init_fields_not_simple(St_from_to Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_from_to Result = new St_from_to();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_from_to()
         {
            NoneObj_St_from_to = (St_from_to)New_nofields().Obj;
            NoneObj_St_from_to.hard_link.Count = -1; NoneObj_St_from_to.Is_NONE_object = true;
            DummyObj_St_from_to = (St_from_to)New_nofields().Obj;
            NoneObj_St_from_to.write = DummyObj_St_from_to;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_from_to.hard_link; }
      }

      public static AL4.Ref_obj New()
      {
         C_Control Result = new C_Control();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Control Result)
      {
         Result.F_Alias = "";
         Result.F_Handle = 0;
         Result.F_Parent_column = "";
         Result.F_local_caption = "";
         Result.F_local_hidden = false;
         Result.F_local_disabled = false;
         Result.F_local_foreground = 0L;
         Result.F_local_background = 0L;
         Result.F_local_font_face = "";
         Result.F_local_font_size = 0D;
         Result.F_local_font_styles = "";
         Result.F_last_set_w = 0D;
         Result.F_last_set_h = 0D;
         Result.F_Can_anchor_bottom = false;
         Result.F_Anchor_bottom = false;
         Result.F_Wrap = false;
         // The colours start at -1 and -2 rather than at real colour values; M_Set_foreground and
         // M_Set_background replace them.
         Result.F_Foreground = -1;
         Result.F_Background = -2;
         Result.F_Custom_background = false;
         Result.F_stop_handling = false;
         Result.F_debug_suspend = 0;
      }
      public static void Do_init_fields_not_simple(C_Control Result)
      {
         // The form link starts at the NONE form, so CONSTRUCT on a control without a form stops
         // at its NONE check. Each control gets its own new bounds rectangle.
         Result.F_Form_ = C_Form.NoneObj_C_Form.hard_link;
         Result.F_local_bounds = C_Geometry.St_rect.New();
      }
      public static AL4.Ref_obj New_nofields()
      {
         // Field initialisers are skipped, so F_Form_ and F_local_bounds stay null while
         // F_local_caption keeps its declared "".
         C_Control Result = new C_Control();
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
      public static void init_class_C_Control()
      {
         NoneObj_C_Control = (C_Control)New_nofields().Obj; NoneObj_C_Control.hard_link.Count = -1;
         NoneObj_C_Control.Is_NONE_object = true;
         DummyObj_C_Control = (C_Control)New_nofields().Obj;
         // Writes through the NONE control go to the dummy.
         NoneObj_C_Control.write = DummyObj_C_Control;
         NoneObj_C_Control.DO = new Noneclass_C_Control(NoneObj_C_Control);
         DummyObj_C_Control.DO = new Noneclass_C_Control(DummyObj_C_Control);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Control.hard_link; }
      public new Methods_C_Control Do { get { return (Methods_C_Control)DO; } }
      public new C_Control Write { get { return (C_Control)write; } set { write = value; } }
      public C_Control() : base()
      {
         DO = new Methods_C_Control(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Control objects.
   /// </summary>
   public class Noneclass_C_Control : Methods_C_Control
   {
      public Noneclass_C_Control(EvviTor.C_Control obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      /// <summary>
      /// CONSTRUCT is empty here, so the NONE and dummy controls never make a native control or
      /// join a form.
      /// </summary>
      public override void CONSTRUCT() { }
   }
}
