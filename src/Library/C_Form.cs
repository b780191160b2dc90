/*
 * Keeps the state of a program window and the default handlers its forms override, and passes
 * window work to the static helpers of C_AL4_form and prompts to the form's C_Screen. CONSTRUCT
 * makes the window and may register the form with its screen. M_new_column and the size calls then
 * shape the layout, and M_Show lays the controls out before the window appears. Getters such as
 * M_sender and M_mouse read back the event state that is stored before a handler runs. The nested
 * structures, C_Form_common and the NONE and dummy objects share one construction pattern: New
 * initialises fields, New_nofields does not.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Form: the handlers a form overrides (the framework calls them after it set
   /// F_sender_, F_Key, the mouse state and F_menu_alias) and the calls on a form.
   /// </summary>
   public class Methods_C_Form : AL4.Methods_AL4_object
   {
      public Methods_C_Form(C_Form obj_this) { This_obj = obj_this; }
      public Methods_C_Form() : base() { }
      /// <summary>
      /// Falls back to the NONE form when unbound, so a stray call lands on the Noneclass method
      /// set.
      /// </summary>
      public C_Form THIS { get { if (This_obj == null) { return C_Form.NoneObj_C_Form; } else return (C_Form)This_obj; } }

      /// <summary>Makes the window. A form made before its screen runs is registered with the screen, which shows and holds it; a later one is held by the program alone, so its release closes it.</summary>
      public override void CONSTRUCT()
      {
         // The base runs first, then the window is made; registration needs a screen that is not
         // NONE and has no main form yet.
         base.CONSTRUCT();
         C_AL4_form.Create_window(THIS);
         // The IndexOf test means a form already in F_All_forms is not added again.
         if (!AL4_system.Is_none(THIS.F_Screen_) && AL4_system.Is_none(((C_Screen)THIS.F_Screen_.Obj).F_Main_form_) && ((C_Screen)THIS.F_Screen_.Obj).F_All_forms.IndexOf(THIS.hard_link) < 0)
            ((C_Screen)THIS.F_Screen_.Obj).F_All_forms.Add(THIS.hard_link);
      }
      public override void DESTRUCT()
      {
         // M_Close returns at once for a form that is already closed or has no window, so DESTRUCT
         // after a user close only clears the children and tears down the base.
         THIS.Do.M_Close();
         THIS.F_Child.Clear();
         base.DESTRUCT();
      }

      // Handlers: the program's forms override those they handle.
      /// <summary>Paints what the form does not: a turtle button draws its picture.</summary>
      public virtual void M_paint()
      {
         // F_sender_ is taken as a turtle, with the NONE turtle as fallback; painting happens only
         // when the result is a real C_Paint_turtle, neither null nor NONE.
         C_Paint_turtle turtle = AL4_system.As_obj(THIS.F_sender_, C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link).Obj as C_Paint_turtle;
         if (turtle != null && !turtle.Is_NONE_object) turtle.Paint_picture();
      }
      /// <summary>
      /// Default handlers do nothing; those returning a value default to false or 0, and
      /// M_prefix_text_hint defaults to an empty string.
      /// </summary>
      public virtual void M_click() { }
      public virtual void M_mouse_down() { }
      public virtual void M_mouse_move() { }
      public virtual void M_mouse_up() { }
      public virtual void M_mouse_double_click() { }
      public virtual bool M_mouse_wheel() { return false; }
      public virtual byte M_key_down() { return 0; }
      public virtual void M_timer() { }
      public virtual void M_menu_item() { }
      public virtual void M_value_change() { }
      public virtual void M_selection_change() { }
      public virtual void M_resize() { }
      public virtual void M_moved() { }
      /// <summary>Nonzero keeps the form open.</summary>
      public virtual byte M_closing() { return 0; }
      /// <summary>Asked for each control in F_grayable with that control as the sender.</summary>
      public virtual bool M_disabled() { return false; }
      /// <summary>Asked for each control in F_can_hide with that control as the sender.</summary>
      public virtual bool M_hidden_control() { return false; }
      public virtual string M_prefix_text_hint(Ref_obj X_c) { return ""; }
      /// <summary>Paints the whole form again.</summary>
      public virtual void M_Invalidate()
      {
         // Invalidate(true) also repaints the child controls; without a window nothing happens.
         if (THIS.Window != null) THIS.Window.Invalidate(true);
      }

      // The current event.
      public virtual string M_sender_alias() { return ((C_Control)THIS.F_sender_.Obj).F_Alias; }
      /// <summary>The control of the current event, with one reference for the caller.</summary>
      public virtual Ref_obj M_sender()
      {
         // Starts at the NONE control and takes a hard reference to the sender, so the caller
         // holds its own reference separate from F_sender_.
         Ref_obj Result = C_Control.NoneObj_C_Control.hard_link;
         AL4_object.Object_assign_hard(ref Result, THIS.F_sender_.Obj);
         return Result;
      }
      /// <summary>The mouse in the form's client area.</summary>
      public virtual Ref_obj M_mouse()
      {
         // A new St_point on each call, filled from Mouse_x and Mouse_y as they are now; later
         // events do not change a point already returned.
         Ref_obj Result = C_Geometry.St_point.New();
         ((C_Geometry.St_point)Result.Obj).f_X = THIS.Mouse_x;
         ((C_Geometry.St_point)Result.Obj).f_Y = THIS.Mouse_y;
         return Result;
      }
      /// <summary>1 left, 2 right, 3 middle.</summary>
      public virtual long M_mouse_button() { return THIS.Mouse_button; }
      /// <summary>Wheel turns of the current event: positive away from the user.</summary>
      public virtual double M_vertical_wheel() { return THIS.F_r_vertical_wheel; }

      // Layout.
      /// <summary>Controls made after this go into a new column: X_Position 0 to the right of the last, 1 at the right edge, 4 along the bottom, 3 along the bottom above those.</summary>
      public virtual void M_new_column(string X_Alias, long X_Position, Ref_obj X_Sizes)
      {
         // X_Sizes must hold an St_sizes_col, or the cast throws; the label width is taken as an
         // absolute value, so an f_Label of -80 gives 80.
         C_Form.St_sizes_col s = (C_Form.St_sizes_col)X_Sizes.Obj;
         // The column is appended to Columns; the alias is not checked, so two columns may share
         // one.
         THIS.Columns.Add(new C_AL4_form.Column { Alias = X_Alias, Position = X_Position, Label_width = System.Math.Abs(s.f_Label), Align_right = s.f_Align_right, Width = s.f_Width });
         THIS.Write.F_Current_column = X_Alias;
         // F_columns gets the new column's index and F_aliases its alias, in step with Columns;
         // the third column made gives index 2.
         THIS.F_columns.Add(THIS.Columns.Count - 1);
         THIS.F_aliases.Add(X_Alias);
      }
      /// <summary>
      /// This and the layout setter change only the last column made; before any M_new_column they
      /// do nothing.
      /// </summary>
      public virtual void M_Set_column_height(double X_Height) { if (THIS.Columns.Count > 0) THIS.Columns[THIS.Columns.Count - 1].Height = X_Height; }
      /// <summary>4: the controls of the column stand side by side.</summary>
      public virtual void M_Set_column_controls_layout(long X_Layout) { if (THIS.Columns.Count > 0) THIS.Columns[THIS.Columns.Count - 1].Layout = X_Layout; }
      /// <summary>Client width and height in points; a height of 0 fits the controls.</summary>
      public virtual void M_Set_size(double X_Width, double X_Height, long X_Mode = 0)
      {
         // The wanted width and height are kept so that M_Auto_height can reuse the width later;
         // only X_Mode 2 passes true to Set_size, and any other mode passes false.
         THIS.Write.F_want_width = X_Width;
         THIS.Write.F_want_height = X_Height;
         C_AL4_form.Set_size(THIS, X_Width, X_Height, X_Mode == 2);
      }
      public virtual void M_Set_position(double X_Left, double X_Top, long X_Mode)
      {
         // Coordinates are truncated to whole pixels, so 10.7 becomes 10; X_Mode is not read, and
         // without a window nothing moves.
         if (THIS.Window != null) THIS.Window.Location = new System.Drawing.Point((int)X_Left, (int)X_Top);
      }
      /// <summary>
      /// Reuses the width last given to M_Set_size, with a height of 0 and false as the last
      /// argument.
      /// </summary>
      public virtual void M_Auto_height() { C_AL4_form.Set_size(THIS, THIS.F_want_width, 0, false); }
      public virtual void M_Set_caption(string X_Caption)
      {
         // The caption is kept even before a window exists; the window title changes only if there
         // is one.
         THIS.Write.F_local_caption = X_Caption;
         if (THIS.Window != null) THIS.Window.Text = X_Caption;
      }
      /// <summary>Places the window where M_Save_bounds left it (X_What: letters w, h, l, t), on a monitor.</summary>
      public virtual void M_Restore_bounds(string X_App, string X_Key, string X_What)
      {
         // Whatever Restore_bounds returns is kept in F_loaded_bounds.
         THIS.Write.F_loaded_bounds = C_AL4_form.Restore_bounds(THIS, X_App, X_Key, X_What);
      }
      public virtual void M_Save_bounds(string X_App, string X_Key, string X_What) { C_AL4_form.Save_bounds(THIS, X_App, X_Key, X_What); }
      /// <summary>
      /// The size and position getters give 0 when the form has no window, which is always the case
      /// for the NONE form.
      /// </summary>
      public virtual double M_Width() { return THIS.Window == null ? 0 : THIS.Window.Width; }
      public virtual double M_Height() { return THIS.Window == null ? 0 : THIS.Window.Height; }
      public virtual double M_Left() { return THIS.Window == null ? 0 : THIS.Window.Left; }
      public virtual double M_Top() { return THIS.Window == null ? 0 : THIS.Window.Top; }
      /// <summary>The window on the screen.</summary>
      public virtual Ref_obj M_Bounds() { return C_AL4_form.Rect(THIS.Window == null ? System.Drawing.Rectangle.Empty : THIS.Window.Bounds); }
      /// <summary>The client area's top left on the screen.</summary>
      public virtual Ref_obj M_Client_pos()
      {
         Ref_obj Result = C_Geometry.St_point.New();
         // Without a window the point is returned as New made it.
         if (THIS.Window == null) return Result;
         // Point.Empty in client coordinates maps to the client area's top left on the screen.
         System.Drawing.Point p = THIS.Window.PointToScreen(System.Drawing.Point.Empty);
         ((C_Geometry.St_point)Result.Obj).f_X = p.X;
         ((C_Geometry.St_point)Result.Obj).f_Y = p.Y;
         return Result;
      }
      /// <summary>
      /// ClientSize excludes the frame and caption, so this is at most M_Width.
      /// </summary>
      public virtual double M_Client_width() { return THIS.Window == null ? 0 : THIS.Window.ClientSize.Width; }

      // Showing and closing.
      public virtual void M_Show()
      {
         // A closed form or one without a window is not shown. Layout runs before Show, so the
         // controls are placed before the window first appears, and Update_states runs after the
         // visible flag is set.
         if (THIS.Window == null || THIS.F_Closed) return;
         C_AL4_form.Layout(THIS);
         THIS.Window.Show();
         THIS.Write.F_local_form_visible = true;
         C_AL4_form.Update_states(THIS);
      }
      /// <summary>
      /// Only calls M_Show, so it behaves exactly as M_Show does.
      /// </summary>
      public virtual void M_Show_no_activate() { THIS.Do.M_Show(); }
      public virtual void M_Show_application_button(bool X_Show) { if (THIS.Window != null) THIS.Window.ShowInTaskbar = X_Show; }
      public virtual void M_Hide()
      {
         // The visible flag is cleared even when there is no window.
         if (THIS.Window != null) THIS.Window.Hide();
         THIS.Write.F_local_form_visible = false;
      }
      /// <summary>Closes the window for good, without asking M_closing; the screen forgets the form. Inside M_closing the close is under way already.</summary>
      public virtual void M_Close()
      {
         // Returns at once when the form is closed, has no window or is already closing, so
         // repeated calls close the window once.
         if (THIS.F_Closed || THIS.Window == null || THIS.Window.In_closing) return;
         // Closing_asked is set before Close is called, so it is already true while the window
         // handles the close.
         THIS.Window.Closing_asked = true;
         THIS.Window.Close();
      }
      /// <summary>
      /// False both without a window and while the window is hidden.
      /// </summary>
      public virtual bool M_Visible() { return THIS.Window != null && THIS.Window.Visible; }
      /// <summary>A form hidden on purpose is not shown by the screen's run.</summary>
      public virtual bool M_Hidden() { return false; }
      /// <summary>Lets the events that are waiting run.</summary>
      public virtual void M_Process()
      {
         // The counter rises while DoEvents runs, and the finally block lowers it even if a
         // handler throws; a nested M_Process started inside an event holds it at 2 until the
         // inner call returns.
         THIS.Write.F_in_process_count++;
         try { System.Windows.Forms.Application.DoEvents(); }
         finally { THIS.Write.F_in_process_count--; }
      }
      /// <summary>The form's long-operation indicator.</summary>
      public virtual Ref_obj M_Long_operation()
      {
         // Made on first use, and again after the reference was cleared or became NONE; the
         // indicator gets a weak link back to this form, and later calls return the same object.
         if (THIS.Long_operation == null || AL4_system.Is_none(THIS.Long_operation))
         {
            AL4_object.Object_assign_hard(ref THIS.Long_operation, C_Long_operation.New().Obj);
            AL4_object.Object_assign_weak(ref ((C_Long_operation)THIS.Long_operation.Obj).F_Form_, THIS);
         }
         return THIS.Long_operation;
      }
      public virtual void M_Set_active(Ref_obj X_Control)
      {
         // X_Control must hold a C_Control; if its native control is null the call does nothing.
         System.Windows.Forms.Control n = ((C_Control)X_Control.Obj).Native;
         if (n != null) n.Focus();
      }

      // Prompts and menus go through the screen, which answers them itself in automated runs.
      public virtual bool M_ask(string X_Question) { return ((C_Screen)THIS.F_Screen_.Obj).Do.M_Ask(THIS.hard_link, X_Question); }
      /// <summary>
      /// M_ask, M_message and M_popup_menu all pass this form's hard link to the screen held in
      /// F_Screen_, so they need that field to hold the form's screen.
      /// </summary>
      public virtual void M_message(string X_Text) { ((C_Screen)THIS.F_Screen_.Obj).Do.M_Message(THIS.hard_link, X_Text); }
      /// <summary>A popup menu from a C_Menu definition; the chosen item's alias reaches M_menu_item in F_menu_alias.</summary>
      public virtual void M_popup_menu(string X_Menu_def) { ((C_Screen)THIS.F_Screen_.Obj).Do.M_Menu_popup(THIS.hard_link, X_Menu_def); }
   }


   /// <summary>
   /// A window of the program: its controls in columns, the state of the current event and the handlers its Methods class overrides.
   /// </summary>
   public partial class C_Form : AL4.AL4_object
   {
      public static int First_localize_item_C_Form = (0);
      public static C_Form NoneObj_C_Form;
      public static C_Form DummyObj_C_Form;
      public string F_Alias;
      /// <summary>
      /// Passed as the owner handle to the dialogs in M_do_ask.
      /// </summary>
      public long F_Handle;
      public bool F_in_construct;
      public long F_local_window_handle;
      public string F_local_caption;
      public bool F_No_frame;
      public bool F_No_borders;
      public bool F_Custom_colors;
      public long F_Custom_foreground;
      public long F_Custom_background;
      /// <summary>
      /// The last values given to M_Set_size; M_Auto_height reads F_want_width.
      /// </summary>
      public double F_want_width;
      public double F_want_height;
      public double F_min_w;
      public double F_min_h;
      /// <summary>
      /// Set by M_Show and cleared by M_Hide.
      /// </summary>
      public bool F_local_form_visible;
      public long F_reason_closing;
      public bool F_Do_not_close;
      public bool F_is_closed;
      /// <summary>
      /// M_Show and M_Close do nothing once this is true.
      /// </summary>
      public bool F_Closed;
      public string F_menu_alias;
      public bool F_tracking_menu_sel;
      /// <summary>
      /// Alias of the column last started by M_new_column.
      /// </summary>
      public string F_Current_column;
      /// <summary>
      /// Read back by M_vertical_wheel.
      /// </summary>
      public double F_r_vertical_wheel;
      public long F_count_sel_change;
      public bool F_any_change_handling;
      public long F_level_event;
      public long F_level_inc_on_event_kind;
      public bool F_need_any_change;
      public long F_suspended_count;
      public bool F_any_change_while_suspended;
      public bool F_adjust_horizontal_controls;
      public bool F_Can_stop_long_operation;
      public long F_In_long_operation;
      public string F_how_to_handle;
      public long F_Current_event;
      public string F_Alias_current_event;
      public bool F_loaded_bounds;
      public long F_local_form_state;
      /// <summary>
      /// Depth of the M_Process calls now running.
      /// </summary>
      public long F_in_process_count;
      public bool F_Ready;
      public string F_Answer;
      public long F_total_adj;
      public long F_anchoring;
      /// <summary>
      /// Cleared in DESTRUCT after the window has been asked to close.
      /// </summary>
      public DynAObjHard F_Child;
      /// <summary>
      /// The screen the form belongs to; CONSTRUCT and the prompt methods read it.
      /// </summary>
      public Ref_obj F_Screen_;
      public Ref_obj F_local_form_bounds;
      public DynAObjHard F_local_monitors;
      /// <summary>
      /// Control of the current event; M_sender, M_sender_alias and M_paint read it.
      /// </summary>
      public Ref_obj F_sender_;
      public Ref_obj F_current_modal_dialog_;
      /// <summary>
      /// Index into Columns for each column made, kept in step with F_aliases.
      /// </summary>
      public DynAInt F_columns;
      public DynAStr F_aliases;
      public DynABool F_aligns;
      public Ref_obj F_Default_button;
      public Ref_obj F_Cancel_button;
      public Ref_obj F_Key;
      public DynAObjHard F_grayable;
      public DynAObjHard F_can_hide;
      public DynAObjHard F_stack_senders;
      public DynAByte F_stack_kinds;
      public DynAObjHard F_queue_events;
      public DynAObjHard F_handling_events;
      public Ref_obj F_parent_form_;
      public Ref_obj F_last_c;
      /// <summary>
      /// Starts null; each method here that uses it directly tests it for null first.
      /// </summary>
      internal C_AL4_form.Window Window;
      /// <summary>
      /// Column layout data, one entry per M_new_column; the last entry is the target of the column
      /// height and layout setters.
      /// </summary>
      internal System.Collections.Generic.List<C_AL4_form.Column> Columns = new System.Collections.Generic.List<C_AL4_form.Column>();
      /// <summary>
      /// Mouse state of the current event, read by M_mouse and M_mouse_button.
      /// </summary>
      internal double Mouse_x, Mouse_y;
      internal long Mouse_button;
      /// <summary>
      /// Made on demand by M_Long_operation.
      /// </summary>
      internal Ref_obj Long_operation;

      /// <summary>A question (X_Yes_no) or a message in the program's own dialog.</summary>
      public static bool M_do_ask(Ref_obj X_Form, string X_Text, bool X_Yes_no)
      {
         // X_Form must hold a C_Form; a plain message always returns true, while a yes-no question
         // returns the box's answer.
         C_Form f = (C_Form)X_Form.Obj;
         if (!X_Yes_no) { C_AL4_form.M_Show_message(f.F_Handle, X_Text); return true; }
         return C_AL4_form.M_Message_box_yes_no(f.F_Handle, X_Text);
      }
      /// <summary>Whether the key or mouse button X_Key (1 left button, 2 right, 4 middle) is down now.</summary>
      public static bool M_Global_key(long X_Key)
      {
         // Buttons are read from the live state at call time, not from the current event. The
         // codes here are 1, 2 and 4 for left, right and middle, unlike M_mouse_button's 3 for
         // middle, and any other code gives false.
         System.Windows.Forms.MouseButtons b = System.Windows.Forms.Control.MouseButtons;
         if (X_Key == 1) return (b & System.Windows.Forms.MouseButtons.Left) != 0;
         if (X_Key == 2) return (b & System.Windows.Forms.MouseButtons.Right) != 0;
         if (X_Key == 4) return (b & System.Windows.Forms.MouseButtons.Middle) != 0;
         return false;
      }
      /// <summary>The mouse cursor on the screen.</summary>
      public static Ref_obj M_Mouse_cur()
      {
         // The position is read from the cursor at call time, in screen coordinates.
         Ref_obj Result = C_Geometry.St_point.New();
         ((C_Geometry.St_point)Result.Obj).f_X = System.Windows.Forms.Cursor.Position.X;
         ((C_Geometry.St_point)Result.Obj).f_Y = System.Windows.Forms.Cursor.Position.Y;
         return Result;
      }
      /// <summary>Lays the form's controls out again, after their sizes changed.</summary>
      public static void M_Do_adjust_controls(Ref_obj X_Form, long X_Column) { C_AL4_form.Layout((C_Form)X_Form.Obj); }
      /// <summary>
      /// Keyboard state of the current event: modifiers and the key code (f_Special) of a key press.
      /// </summary>
      public class St_key_info : Structure_any
      {
         public bool f_Ctrl;
         public bool f_Shift;
         public bool f_Alt;
         public long f_Special;
         public static St_key_info NoneObj_St_key_info;
         public static St_key_info DummyObj_St_key_info;
         public St_key_info Write { get { return (St_key_info)write; } set { write = value; } }
         /// <summary>
         /// Unlike C_Form.New, structures make both links with 1 and have no method set to bind.
         /// </summary>
         public static Ref_obj New()
         {
            St_key_info Result = new St_key_info();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         /// <summary>
         /// All four are cleared explicitly; New_nofields leaves them at the C# defaults, which are
         /// the same values.
         /// </summary>
         public static void Do_init_fields_simple(St_key_info Result)
         {
            Result.f_Ctrl = false;
            Result.f_Shift = false;
            Result.f_Alt = false;
            Result.f_Special = 0;
         }
         public static void Do_init_fields_not_simple(St_key_info Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_key_info Result = new St_key_info();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_key_info()
         {
            // The NONE key info is marked like the NONE form but gets no method set, since
            // structures have none.
            NoneObj_St_key_info = (St_key_info)New_nofields().Obj;
            NoneObj_St_key_info.hard_link.Count = -1; NoneObj_St_key_info.Is_NONE_object = true;
            DummyObj_St_key_info = (St_key_info)New_nofields().Obj;
            NoneObj_St_key_info.write = DummyObj_St_key_info;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_key_info.hard_link; }
      }
      /// <summary>
      /// Sizes of a new column: width of the label cell before each control, right-aligned label text, a fixed column width.
      /// </summary>
      public class St_sizes_col : Structure_any
      {
         /// <summary>
         /// Its absolute value becomes the column's label width in M_new_column.
         /// </summary>
         public double f_Label;
         public bool f_Align_right;
         /// <summary>
         /// Copied into the column's Width by M_new_column.
         /// </summary>
         public double f_Width;
         public static St_sizes_col NoneObj_St_sizes_col;
         public static St_sizes_col DummyObj_St_sizes_col;
         public St_sizes_col Write { get { return (St_sizes_col)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_sizes_col Result = new St_sizes_col();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_sizes_col Result)
         {
            Result.f_Label = 0.0;
            Result.f_Align_right = false;
            Result.f_Width = 0.0;
         }
         public static void Do_init_fields_not_simple(St_sizes_col Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_sizes_col Result = new St_sizes_col();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_sizes_col()
         {
            NoneObj_St_sizes_col = (St_sizes_col)New_nofields().Obj;
            NoneObj_St_sizes_col.hard_link.Count = -1; NoneObj_St_sizes_col.Is_NONE_object = true;
            DummyObj_St_sizes_col = (St_sizes_col)New_nofields().Obj;
            NoneObj_St_sizes_col.write = DummyObj_St_sizes_col;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_sizes_col.hard_link; }
      }
      /// <summary>
      /// A queued event; Main's initialisation and the event lists name it.
      /// </summary>
      public class St_event_q : Structure_any
      {
         /// <summary>
         /// Has no fields of its own; F_queue_events and F_handling_events are built with its NONE
         /// object.
         /// </summary>
         public static St_event_q NoneObj_St_event_q;
         public static St_event_q DummyObj_St_event_q;
         public St_event_q Write { get { return (St_event_q)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_event_q Result = new St_event_q();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_event_q Result)
         {
         }
         public static void Do_init_fields_not_simple(St_event_q Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_event_q Result = new St_event_q();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_event_q()
         {
            NoneObj_St_event_q = (St_event_q)New_nofields().Obj;
            NoneObj_St_event_q.hard_link.Count = -1; NoneObj_St_event_q.Is_NONE_object = true;
            DummyObj_St_event_q = (St_event_q)New_nofields().Obj;
            NoneObj_St_event_q.write = DummyObj_St_event_q;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_event_q.hard_link; }
      }
      /// <summary>
      /// An integer rectangle; only Main's initialisation names it.
      /// </summary>
      public class St_i_rect : Structure_any
      {
         public static St_i_rect NoneObj_St_i_rect;
         public static St_i_rect DummyObj_St_i_rect;
         public St_i_rect Write { get { return (St_i_rect)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_i_rect Result = new St_i_rect();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_i_rect Result)
         {
         }
         public static void Do_init_fields_not_simple(St_i_rect Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_i_rect Result = new St_i_rect();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_i_rect()
         {
            NoneObj_St_i_rect = (St_i_rect)New_nofields().Obj;
            NoneObj_St_i_rect.hard_link.Count = -1; NoneObj_St_i_rect.Is_NONE_object = true;
            DummyObj_St_i_rect = (St_i_rect)New_nofields().Obj;
            NoneObj_St_i_rect.write = DummyObj_St_i_rect;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_i_rect.hard_link; }
      }
      /// <summary>
      /// Only Main's initialisation names it.
      /// </summary>
      public class St_c_rep : Structure_any
      {
         public static St_c_rep NoneObj_St_c_rep;
         public static St_c_rep DummyObj_St_c_rep;
         public St_c_rep Write { get { return (St_c_rep)write; } set { write = value; } }
         public static Ref_obj New()
         {
            St_c_rep Result = new St_c_rep();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_c_rep Result)
         {
         }
         public static void Do_init_fields_not_simple(St_c_rep Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_c_rep Result = new St_c_rep();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_c_rep()
         {
            NoneObj_St_c_rep = (St_c_rep)New_nofields().Obj;
            NoneObj_St_c_rep.hard_link.Count = -1; NoneObj_St_c_rep.Is_NONE_object = true;
            DummyObj_St_c_rep = (St_c_rep)New_nofields().Obj;
            NoneObj_St_c_rep.write = DummyObj_St_c_rep;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_c_rep.hard_link; }
      }

      /// <summary>
      /// New itself makes no window; it only builds the object and sets its fields.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_Form Result = new C_Form();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Form Result)
      {
         Result.F_Alias = "";
         Result.F_Handle = 0;
         Result.F_in_construct = false;
         Result.F_local_window_handle = 0;
         Result.F_local_caption = "";
         Result.F_No_frame = false;
         Result.F_No_borders = false;
         Result.F_Custom_colors = false;
         Result.F_Custom_foreground = 0;
         Result.F_Custom_background = 0;
         Result.F_want_width = 0.0;
         Result.F_want_height = 0.0;
         Result.F_min_w = 0.0;
         Result.F_min_h = 0.0;
         Result.F_local_form_visible = false;
         Result.F_reason_closing = 0;
         Result.F_Do_not_close = false;
         Result.F_is_closed = false;
         Result.F_Closed = false;
         Result.F_menu_alias = "";
         Result.F_tracking_menu_sel = false;
         Result.F_Current_column = "";
         Result.F_r_vertical_wheel = 0.0;
         Result.F_count_sel_change = 0;
         Result.F_any_change_handling = false;
         Result.F_level_event = 0;
         Result.F_level_inc_on_event_kind = 0;
         Result.F_need_any_change = false;
         Result.F_suspended_count = 0;
         Result.F_any_change_while_suspended = false;
         Result.F_adjust_horizontal_controls = false;
         // Starts true, unlike every other flag set here.
         Result.F_Can_stop_long_operation = true;
         Result.F_In_long_operation = 0;
         Result.F_how_to_handle = "kiiqiqqqqqssssskkkqkkiiiqqk";
         Result.F_Current_event = 0;
         Result.F_Alias_current_event = "";
         Result.F_loaded_bounds = false;
         Result.F_local_form_state = 0;
         Result.F_in_process_count = 0;
         Result.F_Ready = false;
         Result.F_Answer = "";
         Result.F_total_adj = 0;
         Result.F_anchoring = 0;
      }
      public static void Do_init_fields_not_simple(C_Form Result)
      {
         // Reads the NONE objects of C_Control, C_Screen, C_Geometry.St_rect, C_Button,
         // C_Form.St_event_q and C_Form, and calls St_rect.New and St_key_info.New, so those
         // classes must be set up before any C_Form.New; init_class_C_Form does not need them
         // because New_nofields skips this step.
         Result.F_Child = new DynAObjHard(C_Control.NoneObj_C_Control.hard_link);
         Result.F_Screen_ = C_Screen.NoneObj_C_Screen.hard_link;
         // Each form gets its own bounds rectangle and key info instead of sharing the NONE ones.
         Result.F_local_form_bounds = C_Geometry.St_rect.New();
         Result.F_local_monitors = new DynAObjHard(C_Geometry.St_rect.NoneObj_St_rect.hard_link);
         Result.F_sender_ = C_Control.NoneObj_C_Control.hard_link;
         Result.F_current_modal_dialog_ = C_Form.NoneObj_C_Form.hard_link;
         Result.F_columns = new DynAInt();
         Result.F_aliases = new DynAStr();
         Result.F_aligns = new DynABool();
         Result.F_Default_button = C_Button.NoneObj_C_Button.hard_link;
         Result.F_Cancel_button = C_Button.NoneObj_C_Button.hard_link;
         Result.F_Key = C_Form.St_key_info.New();
         Result.F_grayable = new DynAObjHard(C_Control.NoneObj_C_Control.hard_link);
         Result.F_can_hide = new DynAObjHard(C_Control.NoneObj_C_Control.hard_link);
         Result.F_stack_senders = new DynAObjHard(C_Control.NoneObj_C_Control.hard_link);
         Result.F_stack_kinds = new DynAByte();
         Result.F_queue_events = new DynAObjHard(C_Form.St_event_q.NoneObj_St_event_q.hard_link);
         Result.F_handling_events = new DynAObjHard(C_Form.St_event_q.NoneObj_St_event_q.hard_link);
         Result.F_parent_form_ = C_Form.NoneObj_C_Form.hard_link;
         Result.F_last_c = C_Control.NoneObj_C_Control.hard_link;
      }
      /// <summary>
      /// Fields stay at the C# defaults here, so references such as F_Screen_ and F_sender_ are
      /// null on the NONE and dummy forms.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Form Result = new C_Form();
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
      public static void init_class_C_Form()
      {
         // The NONE form is flagged, and its writes go to the dummy form.
         NoneObj_C_Form = (C_Form)New_nofields().Obj; NoneObj_C_Form.hard_link.Count = -1;
         NoneObj_C_Form.Is_NONE_object = true;
         DummyObj_C_Form = (C_Form)New_nofields().Obj;
         NoneObj_C_Form.write = DummyObj_C_Form;
         NoneObj_C_Form.DO = new Noneclass_C_Form(NoneObj_C_Form);
         DummyObj_C_Form.DO = new Noneclass_C_Form(DummyObj_C_Form);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Form.hard_link; }
      /// <summary>
      /// Do casts DO, which the constructor sets to a Methods_C_Form; a subclass constructor
      /// replaces it with its own method set.
      /// </summary>
      public new Methods_C_Form Do { get { return (Methods_C_Form)DO; } }
      public new C_Form Write { get { return (C_Form)write; } set { write = value; } }
      public C_Form() : base()
      {
         DO = new Methods_C_Form(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Form objects.
   /// </summary>
   public class Noneclass_C_Form : Methods_C_Form
   {
      public Noneclass_C_Form(EvviTor.C_Form obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      /// <summary>
      /// These overrides make CONSTRUCT, DESTRUCT, painting, showing, hiding, closing, sizing,
      /// bounds and the prompts do nothing; getters such as M_Width still run but find no window
      /// and give 0.
      /// </summary>
      public override void CONSTRUCT() { }
      public override void DESTRUCT() { }
      public override void M_paint() { }
      public override void M_Invalidate() { }
      public override void M_Show() { }
      public override void M_Hide() { }
      public override void M_Close() { }
      public override void M_Set_caption(string X_Caption) { }
      public override void M_Set_size(double X_Width, double X_Height, long X_Mode = 0) { }
      public override void M_Restore_bounds(string X_App, string X_Key, string X_What) { }
      public override void M_Save_bounds(string X_App, string X_Key, string X_What) { }
      /// <summary>
      /// A NONE or dummy form answers every question with no.
      /// </summary>
      public override bool M_ask(string X_Question) { return false; }
      public override void M_message(string X_Text) { }
      public override void M_popup_menu(string X_Menu_def) { }
   }


   /// <summary>
   /// Methods object for C_Form_common.
   /// </summary>
   public class Methods_C_Form_common : Methods_C_Form
   {
      public Methods_C_Form_common(C_Form_common obj_this) { This_obj = obj_this; }
      public Methods_C_Form_common() : base() { }
      /// <summary>
      /// Hides THIS with the narrower type, falling back to the NONE common form.
      /// </summary>
      public new C_Form_common THIS { get { if (This_obj == null) { return C_Form_common.NoneObj_C_Form_common; } else return (C_Form_common)This_obj; } }
   }


   /// <summary>
   /// The base of the program's forms: a form with a hint text.
   /// </summary>
   public partial class C_Form_common : C_Form
   {
      public new static int First_localize_item_C_Form_common = (0);
      public static C_Form_common NoneObj_C_Form_common;
      public static C_Form_common DummyObj_C_Form_common;
      public bool F_Ask_app_name;
      public string F_Ask_caption;
      public string F_Hint;
      public Ref_obj F_Ask_size;
      public Ref_obj F_on_wh;
      public Ref_obj F_reactivate;
      public Ref_obj F_timer_reactivate;

      /// <summary>
      /// Builds a C_Form_common through the same steps as C_Form.New, whose field setup it extends.
      /// </summary>
      public new static AL4.Ref_obj New()
      {
         C_Form_common Result = new C_Form_common();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Form_common Result)
      {
         // The C_Form defaults are set first, then the common ones; F_Ask_app_name starts true.
         C_Form.Do_init_fields_simple(Result);
         Result.F_Ask_app_name = true;
         Result.F_Ask_caption = "";
         Result.F_Hint = "";
      }
      public static void Do_init_fields_not_simple(C_Form_common Result)
      {
         // Runs C_Form's setup first, so C_Timer's NONE object is needed in addition to those that
         // C_Form.New reads.
         C_Form.Do_init_fields_not_simple(Result);
         Result.F_Ask_size = C_Geometry.St_point.New();
         Result.F_on_wh = C_Control.NoneObj_C_Control.hard_link;
         Result.F_reactivate = C_Control.NoneObj_C_Control.hard_link;
         Result.F_timer_reactivate = C_Timer.NoneObj_C_Timer.hard_link;
      }
      public new static AL4.Ref_obj New_nofields()
      {
         C_Form_common Result = new C_Form_common();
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
      public static void init_class_C_Form_common()
      {
         NoneObj_C_Form_common = (C_Form_common)New_nofields().Obj; NoneObj_C_Form_common.hard_link.Count = -1;
         NoneObj_C_Form_common.Is_NONE_object = true;
         DummyObj_C_Form_common = (C_Form_common)New_nofields().Obj;
         NoneObj_C_Form_common.write = DummyObj_C_Form_common;
         NoneObj_C_Form_common.DO = new Noneclass_C_Form_common(NoneObj_C_Form_common);
         DummyObj_C_Form_common.DO = new Noneclass_C_Form_common(DummyObj_C_Form_common);
      }
      /// <summary>
      /// Names C_Form's NONE object as this class's base NONE object, where C_Form itself returns
      /// null.
      /// </summary>
      public override AL4.AL4_object NONE_base_obj() { return C_Form.NoneObj_C_Form; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Form_common.hard_link; }
      public new Methods_C_Form_common Do { get { return (Methods_C_Form_common)DO; } }
      public new C_Form_common Write { get { return (C_Form_common)write; } set { write = value; } }
      public C_Form_common() : base()
      {
         // C_Form's constructor has already set DO to a Methods_C_Form; replacing it here keeps
         // the Do getter's cast to Methods_C_Form_common valid.
         DO = new Methods_C_Form_common(this);
      }
      public new static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Form_common objects.
   /// </summary>
   public class Noneclass_C_Form_common : Methods_C_Form_common
   {
      /// <summary>
      /// Derives from Methods_C_Form_common rather than Noneclass_C_Form, so only Erase is emptied;
      /// the other calls keep their normal bodies, most of which return early while Window is null.
      /// </summary>
      public Noneclass_C_Form_common(EvviTor.C_Form_common obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
