/*
 * Holds the state of the transform form: links to its checkbox, labels, edits, paintbox and
 * buttons, a centre offset, a base scale and rotation, and flags for pending changes and pressed
 * mouse buttons. New makes the object with a hard count of 0 and sets every inherited form field
 * and its own plain fields. It then gives each link field the NONE link of its class and each
 * record field a fresh record. init_class_C_Transform_model must run once, after the init_class
 * calls of the classes whose NONE links it reads. It creates the NONE and Dummy forms with a table
 * whose handlers do nothing.
 */
using AL4;

namespace EvviTor {
/// <summary>The Transform model form: rotates, scales and moves the centre of all satellites of the main form.</summary>
public class C_Transform_model:C_Form_common {
public static int First_localize_item_C_Transform_model = 0;
public static C_Transform_model NoneObj_C_Transform_model = null;
public static C_Transform_model DummyObj_C_Transform_model = null;
/// <summary>
/// F_Main_ starts as the NONE main form, so Is_none on it stays true until the form is given its
/// main form.
/// </summary>
public Ref_obj F_Main_;
public Ref_obj F_Active;
public Ref_obj F_Label_rotate;
public Ref_obj F_Rotation;
public Ref_obj F_Label_scale;
public Ref_obj F_Scaleing;
public Ref_obj F_Label_3;
public Ref_obj F_Bar;
public Ref_obj F_Apply;
public Ref_obj F_Reset_offsets;
public Ref_obj F_Label_4;
public Ref_obj F_Down_pos;
public Ref_obj F_XY;
public double F_X_offset;
public double F_Y_offset;
public double F_scale_0;
public double F_rotate_0;
public bool F_Applying;
public bool F_change_rotate;
public bool F_change_scale;
public bool F_L_down;
public bool F_R_down;
/// <summary>
/// Hides the inherited Write with one typed as this form. For the NONE form it returns the Dummy,
/// so writes through it never touch the NONE object.
/// </summary>
public new C_Transform_model Write {
     get {
          return (C_Transform_model) write;
     }
     set {
     write = value;
 }

}

/// <summary>
/// Hides the base New, so calling it on this class yields a C_Transform_model. The hard count
/// starts at 0, and the first hard assignment takes the reference.
/// </summary>
public new static Ref_obj  New() {
     C_Transform_model Result = new C_Transform_model ();
     Result.hard_link = new Ref_obj (Result, 0);
     Result.weak_link = new Ref_obj (Result, 1);
     Result.Write = Result;
     Result.Do.This_obj =Result.weak_link.Obj;
     Do_init_fields_simple (Result); 
     Do_init_fields_not_simple (Result); 
     return Result.hard_link; 
}
/// <summary>
/// Sets the inherited C_Form_common fields as well as this form's own, because New calls no base
/// initialiser. Of the booleans, only F_Can_stop_long_operation and F_Ask_app_name start true.
/// </summary>
public static void Do_init_fields_simple (C_Transform_model Result) { 
         Result.F_Alias="";
         Result.F_Handle=0;
         Result.F_in_construct=false;
         Result.F_local_window_handle=0;
         Result.F_local_caption="";
         Result.F_No_frame=false;
         Result.F_No_borders=false;
         Result.F_Custom_colors=false;
         Result.F_Custom_foreground=0;
         Result.F_Custom_background=0;
         Result.F_want_width=0.0;
         Result.F_want_height=0.0;
         Result.F_min_w=0.0;
         Result.F_min_h=0.0;
         Result.F_local_form_visible=false;
         Result.F_reason_closing=0;
         Result.F_Do_not_close=false;
         Result.F_is_closed=false;
         Result.F_Closed=false;
         Result.F_menu_alias="";
         Result.F_tracking_menu_sel=false;
         Result.F_Current_column="";
         Result.F_r_vertical_wheel=0.0;
         Result.F_count_sel_change=0;
         Result.F_any_change_handling=false;
         Result.F_level_event=0;
         Result.F_level_inc_on_event_kind=0;
         Result.F_need_any_change=false;
         Result.F_suspended_count=0;
         Result.F_any_change_while_suspended=false;
         Result.F_adjust_horizontal_controls=false;
         Result.F_Can_stop_long_operation=true;
         Result.F_In_long_operation=0;
         Result.F_how_to_handle="kiiqiqqqqqssssskkkqkkiiiqqk";
         Result.F_Current_event=0;
         Result.F_Alias_current_event="";
         Result.F_loaded_bounds=false;
         Result.F_local_form_state=0;
         Result.F_in_process_count=0;
         Result.F_Ready=false;
         Result.F_Answer="";
         Result.F_total_adj=0;
         Result.F_anchoring=0;
         Result.F_Ask_app_name=true;
         Result.F_Ask_caption="";
         Result.F_Hint="";
         // The centre offsets both start at 0.5; together with F_scale_0 at 100.0 and F_rotate_0
         // at 0.0, they form the values the form starts from.
         Result.F_X_offset=0.5;
         Result.F_Y_offset=0.5;
         Result.F_scale_0=100.0;
         Result.F_rotate_0=0.0;
         Result.F_Applying=false;
         Result.F_change_rotate=false;
         Result.F_change_scale=false;
         Result.F_L_down=false;
         Result.F_R_down=false;
}
/// <summary>
/// Reads the NONE link of every class it names, so each of those classes must have had its
/// init_class call run first, or this throws NullReferenceException.
/// </summary>
public static void Do_init_fields_not_simple (C_Transform_model Result) { 
         // Each object array is created empty and reads out-of-range elements as the NONE link of
         // its element class.
         Result.F_Child=new DynAObjHard (C_Control.NoneObj_C_Control.hard_link);
         Result.F_Screen_=C_Screen.NoneObj_C_Screen.hard_link;
         Result.F_local_form_bounds=C_Geometry.St_rect.New();
         Result.F_local_monitors=new DynAObjHard (C_Geometry.St_rect.NoneObj_St_rect.hard_link);
         Result.F_sender_=C_Control.NoneObj_C_Control.hard_link;
         Result.F_current_modal_dialog_=C_Form.NoneObj_C_Form.hard_link;
         Result.F_columns=new DynAInt ();
         Result.F_aliases=new DynAStr ();
         Result.F_aligns=new DynABool ();
         Result.F_Default_button=C_Button.NoneObj_C_Button.hard_link;
         Result.F_Cancel_button=C_Button.NoneObj_C_Button.hard_link;
         Result.F_Key=C_Form.St_key_info.New();
         Result.F_grayable=new DynAObjHard (C_Control.NoneObj_C_Control.hard_link);
         Result.F_can_hide=new DynAObjHard (C_Control.NoneObj_C_Control.hard_link);
         Result.F_stack_senders=new DynAObjHard (C_Control.NoneObj_C_Control.hard_link);
         Result.F_stack_kinds=new DynAByte ();
         Result.F_queue_events=new DynAObjHard (C_Form.St_event_q.NoneObj_St_event_q.hard_link);
         Result.F_handling_events=new DynAObjHard (C_Form.St_event_q.NoneObj_St_event_q.hard_link);
         Result.F_parent_form_=C_Form.NoneObj_C_Form.hard_link;
         Result.F_last_c=C_Control.NoneObj_C_Control.hard_link;
         // Record fields such as F_Ask_size, F_Down_pos and F_XY get fresh records that hold one
         // reference each.
         Result.F_Ask_size=C_Geometry.St_point.New();
         Result.F_on_wh=C_Control.NoneObj_C_Control.hard_link;
         Result.F_reactivate=C_Control.NoneObj_C_Control.hard_link;
         Result.F_timer_reactivate=C_Timer.NoneObj_C_Timer.hard_link;
         Result.F_Main_=C_Main_plasma_tides.NoneObj_C_Main_plasma_tides.hard_link;
         Result.F_Active=C_Checkbox.NoneObj_C_Checkbox.hard_link;
         Result.F_Label_rotate=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Rotation=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_scale=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Scaleing=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_3=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Bar=C_Paintbox.NoneObj_C_Paintbox.hard_link;
         Result.F_Apply=C_Button.NoneObj_C_Button.hard_link;
         Result.F_Reset_offsets=C_Button.NoneObj_C_Button.hard_link;
         Result.F_Label_4=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Down_pos=C_Geometry.St_point.New();
         Result.F_XY=C_Geometry.St_point.New();
}
/// <summary>
/// Leaves every field at its CLR default, so link fields are null rather than NONE. The count of 2
/// means one release cannot destruct the object.
/// </summary>
public new static Ref_obj New_nofields() {
     C_Transform_model Result = new C_Transform_model ();
     Result.hard_link = new Ref_obj (Result, 2);
     Result.weak_link = new Ref_obj (Result, 1);
     Result.Write = Result;
     Result.Do.This_obj =Result.weak_link.Obj;
     return Result.hard_link; 
}

public new static Ref_obj  New_owned(Ref_obj owner) {
Ref_obj hr=New ();
hr.Obj.Owned_by (owner);
return hr;
}
public new static void init_class_C_Transform_model() {
NoneObj_C_Transform_model=(C_Transform_model)New_nofields().Obj;
// A count of -1 takes the NONE form out of reference counting, so it is never destructed.
NoneObj_C_Transform_model.hard_link.Count=-1; NoneObj_C_Transform_model.Is_NONE_object=true;
DummyObj_C_Transform_model=(C_Transform_model)New_nofields().Obj;
NoneObj_C_Transform_model.write=DummyObj_C_Transform_model;
// Both objects get the no-op table, which replaces the one their constructor made.
NoneObj_C_Transform_model.DO=new Noneclass_C_Transform_model(NoneObj_C_Transform_model);
DummyObj_C_Transform_model.DO=new Noneclass_C_Transform_model(DummyObj_C_Transform_model);
}
/// <summary>
/// Returns the NONE object of C_Form_common, the class this form derives from.
/// </summary>
public override AL4_object NONE_base_obj() { 
     return C_Form_common.NoneObj_C_Form_common; 
}
public override Ref_obj NONE_obj_instance() { 
     return NoneObj_C_Transform_model.hard_link; 
}
public Methods_C_Transform_model Do {
     get {
          return (Methods_C_Transform_model)DO;
     }

}
/// <summary>
/// The base constructor runs first, and assigning DO afterwards makes the table always a
/// Methods_C_Transform_model, whatever the base set.
/// </summary>
public C_Transform_model():base () {DO = new Methods_C_Transform_model (this);}
public static AL4.FixAStr DATA;
/// <summary>
/// The static constructor fills DATA with a one-element fixed string array before the class is
/// first used.
/// </summary>
static C_Transform_model(){
string[] DATA_str=new string[1];
DATA_str[0]="";
DATA=new FixAStr (DATA_str);
 }

}

/// <summary>Method table for the NONE and Dummy Transform model forms: every handler does nothing.</summary>
public class Noneclass_C_Transform_model:Methods_C_Transform_model {
public Noneclass_C_Transform_model(C_Transform_model obj_this):base(obj_this) {}
public override void Erase () {
}
public override void M_before_CONSTRUCT () {
}
public override void M_after_CONSTRUCT () {
}
public override void M_moved () {
}
public override void M_resize () {
}
/// <summary>
/// For the NONE and Dummy forms, closing yields 0 and the mouse wheel yields false, without
/// touching any state.
/// </summary>
public override byte M_closing () {
       byte Result= 0;
return Result;
}
public override void M_value_change () {
}
public override void M_paint () {
}
public override void M_click () {
}
public override void M_mouse_down () {
}
public override void M_mouse_move () {
}
public override void M_mouse_up () {
}
public override bool M_mouse_wheel () {
       bool Result= false;
return Result;
}
}
}
