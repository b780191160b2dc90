/*
 * Wraps Windows Forms controls (label, button, check box, drop-down list, read-only multi-line
 * text box, progress bar) and a Windows Forms timer as objects of the AL4 runtime. Each kind has
 * three classes: a data class that builds instances through New or New_nofields and keeps shared
 * NONE and dummy instances, a methods class reached through Do whose M_create_control makes the
 * native object and stores its handle in F_Handle, and a placeholder methods class whose Erase and
 * CONSTRUCT do nothing. The M_New_* factories call Make with a fresh object, the form and the
 * alias, then CONSTRUCT, then set a caption or items where they take one. The memo and timer
 * factories store Lines or Interval before CONSTRUCT, and M_create_control reads those fields.
 * Native events are passed on through Raise to M_click, M_value_change, M_selection_change or
 * M_timer.
 */
using System.Windows.Forms;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Label.
   /// </summary>
   public class Methods_C_Label : Methods_C_Control
   {
      /// <summary>
      /// Binds this methods object to its label, so THIS casts This_obj back to C_Label.
      /// </summary>
      public Methods_C_Label(C_Label obj_this) { This_obj = obj_this; }
      /// <summary>
      /// While This_obj stays null, THIS yields NoneObj_C_Label rather than a null reference.
      /// </summary>
      public Methods_C_Label() : base() { }
      /// <summary>
      /// An unbound methods object falls back to the shared NONE label, which is null until
      /// init_class_C_Label has run.
      /// </summary>
      public new C_Label THIS { get { if (This_obj == null) { return C_Label.NoneObj_C_Label; } else return (C_Label)This_obj; } }
      public override void M_create_control()
      {
         // AutoSize is off, so the size comes from the layout and not from the text, and
         // AutoEllipsis cuts text that does not fit with an ellipsis. The handle is stored through
         // Write, which is the object itself for a label made by New; for the NONE label Write is
         // the dummy.
         THIS.Write.F_Handle = C_AL4_form.Add_control(THIS, new System.Windows.Forms.Label { AutoSize = false, AutoEllipsis = true });
         // Default height in pixels for a one-line label; the button uses 26, the check box 22 and
         // the progress bar 16.
         THIS.Default_height = 20;
      }
   }


   /// <summary>
   /// A text label; the program makes it with New, sets F_Form_ and F_Alias and calls CONSTRUCT.
   /// </summary>
   public partial class C_Label : C_Control
   {
      public new static int First_localize_item_C_Label = (0);
      /// <summary>
      /// Shared placeholder for no label; built by init_class_C_Label, which must run before any
      /// code relies on it.
      /// </summary>
      public static C_Label NoneObj_C_Label;
      /// <summary>
      /// Receives the writes made through NoneObj_C_Label.Write, so the NONE label itself keeps its
      /// state.
      /// </summary>
      public static C_Label DummyObj_C_Label;

      /// <summary>
      /// Builds a fully initialized label and returns its hard link. Write and Do.This_obj are
      /// wired before the field initializers run, so the object can already be reached through
      /// them. New passes 0 for the hard link where New_nofields passes 2; both pass 1 for the weak
      /// link.
      /// </summary>
      public new static AL4.Ref_obj New()
      {
         C_Label Result = new C_Label();
         // The methods object gets the object from the weak link, while callers get the hard link.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         // Simple fields first, then the others; a label adds no fields, so both steps only
         // delegate to C_Control.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Label Result)
      {
         C_Control.Do_init_fields_simple(Result);
      }
      public static void Do_init_fields_not_simple(C_Label Result)
      {
         C_Control.Do_init_fields_not_simple(Result);
      }
      /// <summary>
      /// Same wiring as New but no field initialization; init_class_C_Label uses it for the NONE
      /// and dummy labels.
      /// </summary>
      public new static AL4.Ref_obj New_nofields()
      {
         C_Label Result = new C_Label();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      /// <summary>
      /// Builds a normal label with New and records owner through Owned_by; the result is the new
      /// label's hard link, not the owner's.
      /// </summary>
      public new static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      /// <summary>
      /// Must run once before NoneObj_C_Label or DummyObj_C_Label is used; until then both are
      /// null.
      /// </summary>
      public static void init_class_C_Label()
      {
         // The NONE label's hard-link count is set to -1 right after creation, before it is
         // flagged as NONE.
         NoneObj_C_Label = (C_Label)New_nofields().Obj; NoneObj_C_Label.hard_link.Count = -1;
         NoneObj_C_Label.Is_NONE_object = true;
         DummyObj_C_Label = (C_Label)New_nofields().Obj;
         // The NONE label writes to the dummy, so a write through NoneObj_C_Label.Write changes
         // the dummy and leaves NONE as built.
         NoneObj_C_Label.write = DummyObj_C_Label;
         // Both placeholders swap the Methods_C_Label set by the constructor for Noneclass
         // methods, so Erase and CONSTRUCT on them do nothing.
         NoneObj_C_Label.DO = new Noneclass_C_Label(NoneObj_C_Label);
         DummyObj_C_Label.DO = new Noneclass_C_Label(DummyObj_C_Label);
      }
      /// <summary>
      /// Returns C_Control's NONE object, while NONE_obj_instance returns this class's own.
      /// </summary>
      public override AL4.AL4_object NONE_base_obj() { return C_Control.NoneObj_C_Control; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Label.hard_link; }
      /// <summary>
      /// The cast holds because DO only ever gets a Methods_C_Label or its Noneclass subclass, from
      /// the constructor or init_class_C_Label.
      /// </summary>
      public new Methods_C_Label Do { get { return (Methods_C_Label)DO; } }
      /// <summary>
      /// Typed view of the base field write; for NONE it holds the dummy, otherwise the object
      /// itself.
      /// </summary>
      public new C_Label Write { get { return (C_Label)write; } set { write = value; } }
      /// <summary>
      /// DO is set here; New and New_nofields then rebind its This_obj to the object from the weak
      /// link.
      /// </summary>
      public C_Label() : base()
      {
         DO = new Methods_C_Label(this);
      }
      public new static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Label objects.
   /// </summary>
   public class Noneclass_C_Label : Methods_C_Label
   {
      /// <summary>
      /// THIS inside these methods returns the given NONE or dummy label.
      /// </summary>
      public Noneclass_C_Label(EvviTor.C_Label obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erasing a placeholder does nothing, so the shared NONE and dummy labels stay usable.
      /// </summary>
      public override void Erase()
      {
      }
      /// <summary>
      /// No native control is made for a placeholder.
      /// </summary>
      public override void CONSTRUCT() { }
   }


   /// <summary>
   /// Methods object for C_Button.
   /// </summary>
   public class Methods_C_Button : Methods_C_Control
   {
      public Methods_C_Button(C_Button obj_this) { This_obj = obj_this; }
      public Methods_C_Button() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_Button when no button is bound.
      /// </summary>
      public new C_Button THIS { get { if (This_obj == null) { return C_Button.NoneObj_C_Button; } else return (C_Button)This_obj; } }
      public override void M_create_control()
      {
         System.Windows.Forms.Button b = new System.Windows.Forms.Button();
         // The handler reads THIS when the click happens, not when it is attached, and passes the
         // click on through Raise to M_click.
         b.Click += (s, e) => THIS.Raise(d => d.M_click());
         // The native button is registered with the form through Add_control, and the returned
         // handle goes in F_Handle.
         THIS.Write.F_Handle = C_AL4_form.Add_control(THIS, b);
         THIS.Default_height = 26;
      }
      /// <summary>Enter presses this button.</summary>
      public virtual void M_Make_default()
      {
         // The as cast gives null when F_Form_ holds something other than a C_Form.
         C_Form form = THIS.F_Form_.Obj as C_Form;
         // AcceptButton is set only when the form already has a native window; the cast expects
         // Native to be the Button from M_create_control.
         if (form != null && form.Window != null) form.Window.AcceptButton = (System.Windows.Forms.Button)THIS.Native;
         // The form's F_Default_button is set through Object_assign_weak whether or not the window
         // step ran.
         AL4_object.Object_assign_weak(ref form.Write.F_Default_button, THIS);
      }
   }


   /// <summary>
   /// A push button; a click runs the form's M_click.
   /// </summary>
   public partial class C_Button : C_Control
   {
      public new static int First_localize_item_C_Button = (0);
      public static C_Button NoneObj_C_Button;
      public static C_Button DummyObj_C_Button;
      /// <summary>
      /// Make ties the new button to X_Form and X_Alias, CONSTRUCT runs next, and the caption is
      /// set last. Example: M_New_button(form, "ok", "OK") returns the hard link of a button with
      /// the alias ok and the text OK.
      /// </summary>
      public static Ref_obj M_New_button(Ref_obj X_Form, string X_Alias, string X_Caption)
      {
         Ref_obj Result = Make(New(), X_Form, X_Alias);
         ((C_Control)Result.Obj).Do.CONSTRUCT();
         ((C_Control)Result.Obj).Do.M_Set_text(X_Caption);
         return Result;
      }

      /// <summary>
      /// Same steps as C_Label.New, for a button.
      /// </summary>
      public new static AL4.Ref_obj New()
      {
         C_Button Result = new C_Button();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Button Result)
      {
         C_Control.Do_init_fields_simple(Result);
      }
      public static void Do_init_fields_not_simple(C_Button Result)
      {
         C_Control.Do_init_fields_not_simple(Result);
      }
      /// <summary>
      /// Same as C_Label.New_nofields; used only by init_class_C_Button here.
      /// </summary>
      public new static AL4.Ref_obj New_nofields()
      {
         C_Button Result = new C_Button();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      /// <summary>
      /// Builds with New, then records owner through Owned_by.
      /// </summary>
      public new static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      /// <summary>
      /// Must run before NoneObj_C_Button or DummyObj_C_Button is used; same steps as
      /// init_class_C_Label.
      /// </summary>
      public static void init_class_C_Button()
      {
         NoneObj_C_Button = (C_Button)New_nofields().Obj; NoneObj_C_Button.hard_link.Count = -1;
         NoneObj_C_Button.Is_NONE_object = true;
         DummyObj_C_Button = (C_Button)New_nofields().Obj;
         // Writes through NONE's Write land on the dummy.
         NoneObj_C_Button.write = DummyObj_C_Button;
         // Placeholders get Noneclass_C_Button, whose Erase and CONSTRUCT do nothing.
         NoneObj_C_Button.DO = new Noneclass_C_Button(NoneObj_C_Button);
         DummyObj_C_Button.DO = new Noneclass_C_Button(DummyObj_C_Button);
      }
      public override AL4.AL4_object NONE_base_obj() { return C_Control.NoneObj_C_Control; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Button.hard_link; }
      /// <summary>
      /// The cast holds because DO only ever gets a Methods_C_Button or its Noneclass subclass.
      /// </summary>
      public new Methods_C_Button Do { get { return (Methods_C_Button)DO; } }
      public new C_Button Write { get { return (C_Button)write; } set { write = value; } }
      public C_Button() : base()
      {
         DO = new Methods_C_Button(this);
      }
      public new static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Button objects.
   /// </summary>
   public class Noneclass_C_Button : Methods_C_Button
   {
      /// <summary>
      /// THIS inside these methods returns the given NONE or dummy button.
      /// </summary>
      public Noneclass_C_Button(EvviTor.C_Button obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erasing a placeholder does nothing.
      /// </summary>
      public override void Erase()
      {
      }
      /// <summary>
      /// No native button is made for a placeholder.
      /// </summary>
      public override void CONSTRUCT() { }
   }


   /// <summary>
   /// Methods object for C_Checkbox.
   /// </summary>
   public class Methods_C_Checkbox : Methods_C_Control
   {
      public Methods_C_Checkbox(C_Checkbox obj_this) { This_obj = obj_this; }
      public Methods_C_Checkbox() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_Checkbox when no check box is bound.
      /// </summary>
      public new C_Checkbox THIS { get { if (This_obj == null) { return C_Checkbox.NoneObj_C_Checkbox; } else return (C_Checkbox)This_obj; } }
      public override void M_create_control()
      {
         System.Windows.Forms.CheckBox b = new System.Windows.Forms.CheckBox();
         // CheckedChanged fires on each change of Checked, whether from the user or from
         // M_Set_check.
         b.CheckedChanged += (s, e) => THIS.Raise(d => d.M_value_change());
         // The handle from Add_control goes in F_Handle.
         THIS.Write.F_Handle = C_AL4_form.Add_control(THIS, b);
         THIS.Default_height = 22;
      }
      /// <summary>
      /// Gives false while there is no native control, so an unbuilt check box reads as unchecked.
      /// </summary>
      public virtual bool M_Checked() { return THIS.Native != null && ((System.Windows.Forms.CheckBox)THIS.Native).Checked; }
      /// <summary>A change runs M_value_change as a click does.</summary>
      public virtual void M_Set_check(bool X_Check) { if (THIS.Native != null) ((System.Windows.Forms.CheckBox)THIS.Native).Checked = X_Check; }
   }


   /// <summary>
   /// A check box; a change runs the form's M_value_change.
   /// </summary>
   public partial class C_Checkbox : C_Control
   {
      public new static int First_localize_item_C_Checkbox = (0);
      public static C_Checkbox NoneObj_C_Checkbox;
      public static C_Checkbox DummyObj_C_Checkbox;
      /// <summary>
      /// Same order as M_New_button: Make, CONSTRUCT, then the caption through M_Set_text.
      /// </summary>
      public static Ref_obj M_New_checkbox(Ref_obj X_Form, string X_Alias, string X_Caption)
      {
         Ref_obj Result = Make(New(), X_Form, X_Alias);
         ((C_Control)Result.Obj).Do.CONSTRUCT();
         ((C_Control)Result.Obj).Do.M_Set_text(X_Caption);
         return Result;
      }

      /// <summary>
      /// Same steps as C_Label.New, for a check box.
      /// </summary>
      public new static AL4.Ref_obj New()
      {
         C_Checkbox Result = new C_Checkbox();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Checkbox Result)
      {
         C_Control.Do_init_fields_simple(Result);
      }
      public static void Do_init_fields_not_simple(C_Checkbox Result)
      {
         C_Control.Do_init_fields_not_simple(Result);
      }
      public new static AL4.Ref_obj New_nofields()
      {
         C_Checkbox Result = new C_Checkbox();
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
      /// <summary>
      /// Must run before NoneObj_C_Checkbox or DummyObj_C_Checkbox is used; same steps as
      /// init_class_C_Label.
      /// </summary>
      public static void init_class_C_Checkbox()
      {
         NoneObj_C_Checkbox = (C_Checkbox)New_nofields().Obj; NoneObj_C_Checkbox.hard_link.Count = -1;
         NoneObj_C_Checkbox.Is_NONE_object = true;
         DummyObj_C_Checkbox = (C_Checkbox)New_nofields().Obj;
         NoneObj_C_Checkbox.write = DummyObj_C_Checkbox;
         // Placeholders get Noneclass_C_Checkbox, whose Erase and CONSTRUCT do nothing.
         NoneObj_C_Checkbox.DO = new Noneclass_C_Checkbox(NoneObj_C_Checkbox);
         DummyObj_C_Checkbox.DO = new Noneclass_C_Checkbox(DummyObj_C_Checkbox);
      }
      public override AL4.AL4_object NONE_base_obj() { return C_Control.NoneObj_C_Control; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Checkbox.hard_link; }
      public new Methods_C_Checkbox Do { get { return (Methods_C_Checkbox)DO; } }
      public new C_Checkbox Write { get { return (C_Checkbox)write; } set { write = value; } }
      public C_Checkbox() : base()
      {
         DO = new Methods_C_Checkbox(this);
      }
      public new static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Checkbox objects.
   /// </summary>
   public class Noneclass_C_Checkbox : Methods_C_Checkbox
   {
      /// <summary>
      /// THIS inside these methods returns the given NONE or dummy check box.
      /// </summary>
      public Noneclass_C_Checkbox(EvviTor.C_Checkbox obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erasing a placeholder does nothing.
      /// </summary>
      public override void Erase()
      {
      }
      public override void CONSTRUCT() { }
   }


   /// <summary>
   /// Methods object for C_Combo.
   /// </summary>
   public class Methods_C_Combo : Methods_C_Control
   {
      public Methods_C_Combo(C_Combo obj_this) { This_obj = obj_this; }
      public Methods_C_Combo() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_Combo when no list is bound.
      /// </summary>
      public new C_Combo THIS { get { if (This_obj == null) { return C_Combo.NoneObj_C_Combo; } else return (C_Combo)This_obj; } }
      /// <summary>
      /// Null when there is no native control or it is not a ComboBox; each method below checks it
      /// before use.
      /// </summary>
      System.Windows.Forms.ComboBox Box { get { return THIS.Native as System.Windows.Forms.ComboBox; } }
      public override void M_create_control()
      {
         // DropDownList lets the user only pick listed items, not type text.
         System.Windows.Forms.ComboBox b = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList };
         // Each change of SelectedIndex, from the user or from M_Select or M_Set_text, is passed
         // on through Raise to M_selection_change.
         b.SelectedIndexChanged += (s, e) => THIS.Raise(d => d.M_selection_change());
         THIS.Write.F_Handle = C_AL4_form.Add_control(THIS, b);
      }
      /// <summary>The selected item, -1 when none.</summary>
      public virtual long M_Current() { return Box == null ? -1 : Box.SelectedIndex; }
      /// <summary>Selects item X_Index (out of range: none); a change runs M_selection_change.</summary>
      public virtual void M_Select(long X_Index) { if (Box != null) Box.SelectedIndex = X_Index >= 0 && X_Index < Box.Items.Count ? (int)X_Index : -1; }
      /// <summary>
      /// Gives 0 without a native list, as M_Current gives -1.
      /// </summary>
      public virtual long M_Count() { return Box == null ? 0 : Box.Items.Count; }
      /// <summary>The items: lines separated by CR LF (a last CR LF ends the last line).</summary>
      public virtual void M_Set_items(string X_Items)
      {
         // Drops one trailing CR LF so it does not make an empty last item. Example: "a\r\nb\r\n"
         // becomes "a\r\nb" and splits into a and b; "a\r\n\r\n" becomes "a\r\n" and still gives a
         // and an empty item.
         if (X_Items.EndsWith("\r\n")) X_Items = X_Items.Substring(0, X_Items.Length - 2);
         // Old items are cleared through THIS.Do, so an override of M_Clear runs, even when
         // X_Items is empty.
         THIS.Do.M_Clear();
         // An empty string adds nothing, where Split would give one empty item;
         // StringSplitOptions.None keeps empty lines between separators as empty items.
         if (X_Items != "" && Box != null) Box.Items.AddRange(X_Items.Split(new[] { "\r\n" }, System.StringSplitOptions.None));
      }
      public virtual void M_Set_array(ArrayStr X_Items)
      {
         // Clears, then adds each string in index order through THIS.Do.M_Add_item, so overrides
         // of either method are used.
         THIS.Do.M_Clear();
         for (int i = 0; i < X_Items.Count; i++) THIS.Do.M_Add_item(X_Items.get_str(i));
      }
      /// <summary>
      /// Appends at the end; the selection does not change.
      /// </summary>
      public virtual void M_Add_item(string X_Item) { if (Box != null) Box.Items.Add(X_Item); }
      public virtual void M_Clear() { if (Box != null) Box.Items.Clear(); }
      /// <summary>The text of the selected item.</summary>
      public override string M_Text() { return Box == null || Box.SelectedIndex < 0 ? "" : Box.Items[Box.SelectedIndex].ToString(); }
      /// <summary>Selects the item with the text X_Text, if there is one.</summary>
      public override void M_Set_text(string X_Text)
      {
         // The text is kept in F_local_caption even when no item matches or there is no native
         // list.
         THIS.Write.F_local_caption = X_Text;
         // Selects the first item equal to X_Text; when none matches, the current selection stays.
         if (Box != null && Box.Items.IndexOf(X_Text) >= 0) Box.SelectedIndex = Box.Items.IndexOf(X_Text);
      }
   }


   /// <summary>
   /// A drop-down list; a new selection runs the form's M_selection_change.
   /// </summary>
   public partial class C_Combo : C_Control
   {
      public new static int First_localize_item_C_Combo = (0);
      public static C_Combo NoneObj_C_Combo;
      public static C_Combo DummyObj_C_Combo;
      /// <summary>A list with the items X_Items (lines separated by CR LF).</summary>
      public static Ref_obj M_New_combo(Ref_obj X_Form, string X_Alias, string X_Items)
      {
         // Items are set after CONSTRUCT; M_Set_items adds them only when Box finds a native
         // ComboBox.
         Ref_obj Result = Make(New(), X_Form, X_Alias);
         ((C_Combo)Result.Obj).Do.CONSTRUCT();
         ((C_Combo)Result.Obj).Do.M_Set_items(X_Items);
         return Result;
      }

      /// <summary>
      /// Same steps as C_Label.New, for a list.
      /// </summary>
      public new static AL4.Ref_obj New()
      {
         C_Combo Result = new C_Combo();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Combo Result)
      {
         C_Control.Do_init_fields_simple(Result);
      }
      public static void Do_init_fields_not_simple(C_Combo Result)
      {
         C_Control.Do_init_fields_not_simple(Result);
      }
      public new static AL4.Ref_obj New_nofields()
      {
         C_Combo Result = new C_Combo();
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
      /// <summary>
      /// Must run before NoneObj_C_Combo or DummyObj_C_Combo is used; same steps as
      /// init_class_C_Label.
      /// </summary>
      public static void init_class_C_Combo()
      {
         NoneObj_C_Combo = (C_Combo)New_nofields().Obj; NoneObj_C_Combo.hard_link.Count = -1;
         NoneObj_C_Combo.Is_NONE_object = true;
         DummyObj_C_Combo = (C_Combo)New_nofields().Obj;
         NoneObj_C_Combo.write = DummyObj_C_Combo;
         // Placeholders get Noneclass_C_Combo, whose Erase and CONSTRUCT do nothing.
         NoneObj_C_Combo.DO = new Noneclass_C_Combo(NoneObj_C_Combo);
         DummyObj_C_Combo.DO = new Noneclass_C_Combo(DummyObj_C_Combo);
      }
      public override AL4.AL4_object NONE_base_obj() { return C_Control.NoneObj_C_Control; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Combo.hard_link; }
      /// <summary>
      /// The cast holds because DO only ever gets a Methods_C_Combo or its Noneclass subclass.
      /// </summary>
      public new Methods_C_Combo Do { get { return (Methods_C_Combo)DO; } }
      public new C_Combo Write { get { return (C_Combo)write; } set { write = value; } }
      public C_Combo() : base()
      {
         DO = new Methods_C_Combo(this);
      }
      public new static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Combo objects.
   /// </summary>
   public class Noneclass_C_Combo : Methods_C_Combo
   {
      /// <summary>
      /// THIS inside these methods returns the given NONE or dummy list.
      /// </summary>
      public Noneclass_C_Combo(EvviTor.C_Combo obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erasing a placeholder does nothing.
      /// </summary>
      public override void Erase()
      {
      }
      public override void CONSTRUCT() { }
   }


   /// <summary>
   /// Methods object for C_Memo.
   /// </summary>
   public class Methods_C_Memo : Methods_C_Control
   {
      public Methods_C_Memo(C_Memo obj_this) { This_obj = obj_this; }
      public Methods_C_Memo() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_Memo when no memo is bound.
      /// </summary>
      public new C_Memo THIS { get { if (This_obj == null) { return C_Memo.NoneObj_C_Memo; } else return (C_Memo)This_obj; } }
      public override void M_create_control()
      {
         // ReadOnly stops the user from editing; WordWrap breaks long lines at the box width.
         System.Windows.Forms.TextBox b = new System.Windows.Forms.TextBox { Multiline = true, ReadOnly = true, WordWrap = true };
         THIS.Write.F_Handle = C_AL4_form.Add_control(THIS, b);
         THIS.Default_height = (int)System.Math.Max(1, THIS.Lines) * b.Font.Height + 8;
      }
      /// <summary>Lines end in CR LF on the screen.</summary>
      public override void M_Set_text(string X_Text) { base.M_Set_text(X_Text.Replace("\r\n", "\n").Replace("\n", "\r\n")); }
   }


   /// <summary>
   /// A multi-line read-only text.
   /// </summary>
   public partial class C_Memo : C_Control
   {
      public new static int First_localize_item_C_Memo = (0);
      public static C_Memo NoneObj_C_Memo;
      public static C_Memo DummyObj_C_Memo;
      /// <summary>Lines of text the memo shows.</summary>
      internal long Lines;
      /// <summary>
      /// Lines is stored before CONSTRUCT, and M_create_control reads it for the default height;
      /// the memo starts without text.
      /// </summary>
      public static Ref_obj M_New_memo(Ref_obj X_Form, string X_Alias, long X_Lines)
      {
         Ref_obj Result = Make(New(), X_Form, X_Alias);
         ((C_Memo)Result.Obj).Lines = X_Lines;
         ((C_Control)Result.Obj).Do.CONSTRUCT();
         return Result;
      }

      /// <summary>
      /// Same steps as C_Label.New, for a memo.
      /// </summary>
      public new static AL4.Ref_obj New()
      {
         C_Memo Result = new C_Memo();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Memo Result)
      {
         C_Control.Do_init_fields_simple(Result);
      }
      public static void Do_init_fields_not_simple(C_Memo Result)
      {
         C_Control.Do_init_fields_not_simple(Result);
      }
      public new static AL4.Ref_obj New_nofields()
      {
         C_Memo Result = new C_Memo();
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
      /// <summary>
      /// Must run before NoneObj_C_Memo or DummyObj_C_Memo is used; same steps as
      /// init_class_C_Label.
      /// </summary>
      public static void init_class_C_Memo()
      {
         NoneObj_C_Memo = (C_Memo)New_nofields().Obj; NoneObj_C_Memo.hard_link.Count = -1;
         NoneObj_C_Memo.Is_NONE_object = true;
         DummyObj_C_Memo = (C_Memo)New_nofields().Obj;
         NoneObj_C_Memo.write = DummyObj_C_Memo;
         // Placeholders get Noneclass_C_Memo, whose Erase and CONSTRUCT do nothing.
         NoneObj_C_Memo.DO = new Noneclass_C_Memo(NoneObj_C_Memo);
         DummyObj_C_Memo.DO = new Noneclass_C_Memo(DummyObj_C_Memo);
      }
      public override AL4.AL4_object NONE_base_obj() { return C_Control.NoneObj_C_Control; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Memo.hard_link; }
      public new Methods_C_Memo Do { get { return (Methods_C_Memo)DO; } }
      public new C_Memo Write { get { return (C_Memo)write; } set { write = value; } }
      public C_Memo() : base()
      {
         DO = new Methods_C_Memo(this);
      }
      public new static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Memo objects.
   /// </summary>
   public class Noneclass_C_Memo : Methods_C_Memo
   {
      /// <summary>
      /// THIS inside these methods returns the given NONE or dummy memo.
      /// </summary>
      public Noneclass_C_Memo(EvviTor.C_Memo obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erasing a placeholder does nothing.
      /// </summary>
      public override void Erase()
      {
      }
      public override void CONSTRUCT() { }
   }


   /// <summary>
   /// Methods object for C_Progress.
   /// </summary>
   public class Methods_C_Progress : Methods_C_Control
   {
      public Methods_C_Progress(C_Progress obj_this) { This_obj = obj_this; }
      public Methods_C_Progress() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_Progress when no bar is bound.
      /// </summary>
      public new C_Progress THIS { get { if (This_obj == null) { return C_Progress.NoneObj_C_Progress; } else return (C_Progress)This_obj; } }
      public override void M_create_control()
      {
         // The range is 0 to 100, so values from M_Set_progress map straight to percent.
         THIS.Write.F_Handle = C_AL4_form.Add_control(THIS, new System.Windows.Forms.ProgressBar { Minimum = 0, Maximum = 100 });
         THIS.Default_height = 16;
      }
      /// <summary>X_Percent of 100, kept in 0..100.</summary>
      public virtual void M_Set_progress(double X_Percent)
      {
         // Clamps before the cast, and the cast drops any fraction. Example: 150 gives 100, -5
         // gives 0, 42.9 gives 42. Nothing happens without a native bar.
         if (THIS.Native != null) ((System.Windows.Forms.ProgressBar)THIS.Native).Value = (int)System.Math.Max(0, System.Math.Min(100, X_Percent));
      }
   }


   /// <summary>
   /// A progress bar.
   /// </summary>
   public partial class C_Progress : C_Control
   {
      public new static int First_localize_item_C_Progress = (0);
      public static C_Progress NoneObj_C_Progress;
      public static C_Progress DummyObj_C_Progress;
      public static Ref_obj M_New_progress(Ref_obj X_Form, string X_Alias)
      {
         // Only Make and CONSTRUCT; the bar starts at the ProgressBar's default value of 0.
         Ref_obj Result = Make(New(), X_Form, X_Alias);
         ((C_Control)Result.Obj).Do.CONSTRUCT();
         return Result;
      }

      /// <summary>
      /// Same steps as C_Label.New, for a progress bar.
      /// </summary>
      public new static AL4.Ref_obj New()
      {
         C_Progress Result = new C_Progress();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Progress Result)
      {
         C_Control.Do_init_fields_simple(Result);
      }
      public static void Do_init_fields_not_simple(C_Progress Result)
      {
         C_Control.Do_init_fields_not_simple(Result);
      }
      public new static AL4.Ref_obj New_nofields()
      {
         C_Progress Result = new C_Progress();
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
      /// <summary>
      /// Must run before NoneObj_C_Progress or DummyObj_C_Progress is used; same steps as
      /// init_class_C_Label.
      /// </summary>
      public static void init_class_C_Progress()
      {
         NoneObj_C_Progress = (C_Progress)New_nofields().Obj; NoneObj_C_Progress.hard_link.Count = -1;
         NoneObj_C_Progress.Is_NONE_object = true;
         DummyObj_C_Progress = (C_Progress)New_nofields().Obj;
         NoneObj_C_Progress.write = DummyObj_C_Progress;
         // Placeholders get Noneclass_C_Progress, whose Erase and CONSTRUCT do nothing.
         NoneObj_C_Progress.DO = new Noneclass_C_Progress(NoneObj_C_Progress);
         DummyObj_C_Progress.DO = new Noneclass_C_Progress(DummyObj_C_Progress);
      }
      public override AL4.AL4_object NONE_base_obj() { return C_Control.NoneObj_C_Control; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Progress.hard_link; }
      public new Methods_C_Progress Do { get { return (Methods_C_Progress)DO; } }
      public new C_Progress Write { get { return (C_Progress)write; } set { write = value; } }
      public C_Progress() : base()
      {
         DO = new Methods_C_Progress(this);
      }
      public new static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Progress objects.
   /// </summary>
   public class Noneclass_C_Progress : Methods_C_Progress
   {
      /// <summary>
      /// THIS inside these methods returns the given NONE or dummy bar.
      /// </summary>
      public Noneclass_C_Progress(EvviTor.C_Progress obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erasing a placeholder does nothing.
      /// </summary>
      public override void Erase()
      {
      }
      public override void CONSTRUCT() { }
   }


   /// <summary>
   /// Methods object for C_Timer.
   /// </summary>
   public class Methods_C_Timer : Methods_C_Control
   {
      public Methods_C_Timer(C_Timer obj_this) { This_obj = obj_this; }
      public Methods_C_Timer() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_Timer when no timer is bound.
      /// </summary>
      public new C_Timer THIS { get { if (This_obj == null) { return C_Timer.NoneObj_C_Timer; } else return (C_Timer)This_obj; } }
      /// <summary>
      /// Looks up the Timer stored under F_Handle through Handle_of; M_Set_active does nothing
      /// while this is null.
      /// </summary>
      System.Windows.Forms.Timer Clock { get { return C_AL4_drawing.Handle_of<System.Windows.Forms.Timer>(THIS.F_Handle); } }
      /// <summary>
      /// Reports the timer as not visual, as the one control here that overrides M_visual.
      /// </summary>
      public override bool M_visual() { return false; }
      public override void M_create_control()
      {
         // An Interval below 1 is raised to 1, since a Windows Forms Timer rejects 0 or less.
         // Example: X_Interval 0 gives 1 ms, 250 gives 250 ms.
         System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = (int)System.Math.Max(1, THIS.Interval) };
         // Each tick is passed on through Raise to M_timer.
         t.Tick += (s, e) => THIS.Raise(d => d.M_timer());
         // A Timer is not a Control, so it is registered through Add_handle instead of
         // Add_control.
         THIS.Write.F_Handle = C_AL4_drawing.Add_handle(t);
         // The timer starts once its handle is stored; M_Set_active(false) stops it.
         t.Enabled = true;
      }
      /// <summary>
      /// Enables or disables the same Timer without making a new one, so the interval stays as
      /// created.
      /// </summary>
      public virtual void M_Set_active(bool X_Active) { if (Clock != null) Clock.Enabled = X_Active; }
   }


   /// <summary>
   /// A timer of a form: each tick runs the form's M_timer with the timer as the sender.
   /// </summary>
   public partial class C_Timer : C_Control
   {
      public new static int First_localize_item_C_Timer = (0);
      public static C_Timer NoneObj_C_Timer;
      public static C_Timer DummyObj_C_Timer;
      /// <summary>Milliseconds between ticks.</summary>
      internal long Interval;
      /// <summary>A running timer of X_Form ticking every X_Interval milliseconds.</summary>
      public static Ref_obj M_New_timer(Ref_obj X_Form, string X_Alias, long X_Interval)
      {
         // Interval is stored before CONSTRUCT, and M_create_control reads it; the timer runs from
         // creation on.
         Ref_obj Result = Make(New(), X_Form, X_Alias);
         ((C_Timer)Result.Obj).Interval = X_Interval;
         ((C_Control)Result.Obj).Do.CONSTRUCT();
         return Result;
      }

      /// <summary>
      /// Same steps as C_Label.New, for a timer.
      /// </summary>
      public new static AL4.Ref_obj New()
      {
         C_Timer Result = new C_Timer();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Timer Result)
      {
         C_Control.Do_init_fields_simple(Result);
      }
      public static void Do_init_fields_not_simple(C_Timer Result)
      {
         C_Control.Do_init_fields_not_simple(Result);
      }
      public new static AL4.Ref_obj New_nofields()
      {
         C_Timer Result = new C_Timer();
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
      /// <summary>
      /// Must run before NoneObj_C_Timer or DummyObj_C_Timer is used; same steps as
      /// init_class_C_Label.
      /// </summary>
      public static void init_class_C_Timer()
      {
         NoneObj_C_Timer = (C_Timer)New_nofields().Obj; NoneObj_C_Timer.hard_link.Count = -1;
         NoneObj_C_Timer.Is_NONE_object = true;
         DummyObj_C_Timer = (C_Timer)New_nofields().Obj;
         NoneObj_C_Timer.write = DummyObj_C_Timer;
         // Placeholders get Noneclass_C_Timer, whose Erase and CONSTRUCT do nothing, so no Timer
         // is made for them.
         NoneObj_C_Timer.DO = new Noneclass_C_Timer(NoneObj_C_Timer);
         DummyObj_C_Timer.DO = new Noneclass_C_Timer(DummyObj_C_Timer);
      }
      public override AL4.AL4_object NONE_base_obj() { return C_Control.NoneObj_C_Control; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Timer.hard_link; }
      public new Methods_C_Timer Do { get { return (Methods_C_Timer)DO; } }
      public new C_Timer Write { get { return (C_Timer)write; } set { write = value; } }
      public C_Timer() : base()
      {
         DO = new Methods_C_Timer(this);
      }
      public new static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Timer objects.
   /// </summary>
   public class Noneclass_C_Timer : Methods_C_Timer
   {
      /// <summary>
      /// THIS inside these methods returns the given NONE or dummy timer.
      /// </summary>
      public Noneclass_C_Timer(EvviTor.C_Timer obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erasing a placeholder does nothing.
      /// </summary>
      public override void Erase()
      {
      }
      /// <summary>
      /// No native Timer is made for a placeholder.
      /// </summary>
      public override void CONSTRUCT() { }
   }
}
