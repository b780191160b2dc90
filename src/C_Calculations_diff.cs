/*
 * Builds and initializes form objects of type C_Calculations_diff, which extend C_Form_common with
 * references to labels, edit boxes, checkboxes, a combo and a paintbox. New creates an instance,
 * wires its hard and weak links and its methods object, then fills every inherited field and every
 * control field with defaults. init_class_C_Calculations_diff must run before the shared None and
 * Dummy instances are used, because those two statics stay null until then. Control fields start
 * as the None hard link of their own control type, so no reference field is left null after New.
 */
using AL4;

namespace EvviTor {
public class C_Calculations_diff:C_Form_common {
public static int First_localize_item_C_Calculations_diff = 0;
/// <summary>
/// Shared instance built by init_class_C_Calculations_diff, flagged with Is_NONE_object and a hard
/// link Count of -1, and returned by NONE_obj_instance; null until init_class runs.
/// </summary>
public static C_Calculations_diff NoneObj_C_Calculations_diff = null;
/// <summary>
/// Second instance built by init_class; the None object's write field points here, so anything
/// written through Write on the None object lands on this instance instead.
/// </summary>
public static C_Calculations_diff DummyObj_C_Calculations_diff = null;
public Ref_obj F_Main_;
public Ref_obj F_Label_count_p;
public Ref_obj F_Count_p;
public Ref_obj F_Label_sum_bright_diff;
public Ref_obj F_Sum_bright_diff;
public Ref_obj F_Label_avg_bright_diff;
public Ref_obj F_Avg_bright_diff;
public Ref_obj F_Label_diff_threshold;
public Ref_obj F_Diff_threshold;
public Ref_obj F_Label_count_diff_passed;
public Ref_obj F_Count_diff_passed;
public Ref_obj F_Label_avg_threshold_percents;
public Ref_obj F_Avg_threshold_passed;
public Ref_obj F_Label_step_points;
public Ref_obj F_Step_points;
public Ref_obj F_Draw_additionally;
public Ref_obj F_Combo_draw_additionally;
public Ref_obj F_Label_count_passed_2;
public Ref_obj F_Count_check_passed;
public Ref_obj F_Label_Avg_check_passed;
public Ref_obj F_Avg_check_passed;
public Ref_obj F_Pbox_info;
public Ref_obj F_Do_calculations;
/// <summary>
/// Casts the inherited write field; New points it at the object itself, so writes normally modify
/// the same instance, while the None object's writes are redirected to
/// DummyObj_C_Calculations_diff.
/// </summary>
public new C_Calculations_diff Write {
     get {
          return (C_Calculations_diff) write;
     }
     set {
     write = value;
 }

}

/// <summary>
/// The links are created before anything else because Do.This_obj is taken from weak_link.Obj;
/// scalar defaults are set before object fields, and the caller receives the hard link, not the
/// object.
/// </summary>
public new static Ref_obj  New() {
     C_Calculations_diff Result = new C_Calculations_diff ();
     Result.hard_link = new Ref_obj (Result, 0);
     Result.weak_link = new Ref_obj (Result, 1);
     Result.Write = Result;
     // The methods object was created by the constructor without a target, so it is bound here;
     // until then its THIS would not reach this instance.
     Result.Do.This_obj =Result.weak_link.Obj;
     Do_init_fields_simple (Result); 
     Do_init_fields_not_simple (Result); 
     return Result.hard_link; 
}
/// <summary>
/// Resets each inherited scalar field to a fixed default; only F_Can_stop_long_operation and
/// F_Ask_app_name start as true, and every other value starts false, zero or empty.
/// </summary>
public static void Do_init_fields_simple (C_Calculations_diff Result) { 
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
}
/// <summary>
/// Gives dynamic array fields new empty arrays, gives point and rectangle fields fresh structures,
/// and points every single-object reference at the None hard link of its declared type.
/// </summary>
public static void Do_init_fields_not_simple (C_Calculations_diff Result) { 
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
         Result.F_Ask_size=C_Geometry.St_point.New(); 
         Result.F_on_wh=C_Control.NoneObj_C_Control.hard_link;
         Result.F_reactivate=C_Control.NoneObj_C_Control.hard_link;
         Result.F_timer_reactivate=C_Timer.NoneObj_C_Timer.hard_link;
         // Each control of this form starts at the None hard link of its own type: labels, edits,
         // checkboxes, the combo and the paintbox each use their class's None object.
         Result.F_Main_=C_Main_plasma_tides.NoneObj_C_Main_plasma_tides.hard_link;
         Result.F_Label_count_p=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Count_p=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_sum_bright_diff=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Sum_bright_diff=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_avg_bright_diff=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Avg_bright_diff=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_diff_threshold=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Diff_threshold=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_count_diff_passed=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Count_diff_passed=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_avg_threshold_percents=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Avg_threshold_passed=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_step_points=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Step_points=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Draw_additionally=C_Checkbox.NoneObj_C_Checkbox.hard_link;
         Result.F_Combo_draw_additionally=C_Combo.NoneObj_C_Combo.hard_link;
         Result.F_Label_count_passed_2=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Count_check_passed=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_Avg_check_passed=C_Label.NoneObj_C_Label.hard_link;
         Result.F_Avg_check_passed=C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Pbox_info=C_Paintbox.NoneObj_C_Paintbox.hard_link;
         Result.F_Do_calculations=C_Checkbox.NoneObj_C_Checkbox.hard_link;
}
/// <summary>
/// Same link and methods wiring as New, but with 2 as the hard link argument and with no field
/// initialization; init_class uses it for the None and Dummy instances.
/// </summary>
public new static Ref_obj New_nofields() {
     C_Calculations_diff Result = new C_Calculations_diff ();
     Result.hard_link = new Ref_obj (Result, 2);
     Result.weak_link = new Ref_obj (Result, 1);
     Result.Write = Result;
     Result.Do.This_obj =Result.weak_link.Obj;
     return Result.hard_link; 
}

/// <summary>
/// Delegates to New and then registers the result as owned by the given owner; the returned hard
/// link is the one New produced.
/// </summary>
public new static Ref_obj  New_owned(Ref_obj owner) {
Ref_obj hr=New ();
hr.Obj.Owned_by (owner);
return hr;
}
/// <summary>
/// The order matters: the None object is created and flagged first, Dummy is created second, and
/// only then is None's write pointed at Dummy; both then get a Noneclass methods object in place of
/// the one made by the constructor.
/// </summary>
public new static void init_class_C_Calculations_diff() {
NoneObj_C_Calculations_diff=(C_Calculations_diff)New_nofields().Obj;
NoneObj_C_Calculations_diff.hard_link.Count=-1; NoneObj_C_Calculations_diff.Is_NONE_object=true;
DummyObj_C_Calculations_diff=(C_Calculations_diff)New_nofields().Obj;
NoneObj_C_Calculations_diff.write=DummyObj_C_Calculations_diff;
// Replacing DO means calls made through Do on these two instances reach the empty overrides in
// Noneclass_C_Calculations_diff.
NoneObj_C_Calculations_diff.DO=new Noneclass_C_Calculations_diff(NoneObj_C_Calculations_diff);
DummyObj_C_Calculations_diff.DO=new Noneclass_C_Calculations_diff(DummyObj_C_Calculations_diff);
}
/// <summary>
/// Returns the None object of the base form class, not this class's own None object.
/// </summary>
public override AL4_object NONE_base_obj() { 
     return C_Form_common.NoneObj_C_Form_common; 
}
public override Ref_obj NONE_obj_instance() { 
     return NoneObj_C_Calculations_diff.hard_link; 
}
public Methods_C_Calculations_diff Do {
     get {
          return (Methods_C_Calculations_diff)DO;
     }

}
/// <summary>
/// Each instance gets its own methods object here; its This_obj is assigned later by New or
/// New_nofields.
/// </summary>
public C_Calculations_diff():base () {DO = new Methods_C_Calculations_diff (this);}
public static AL4.FixAStr DATA;
/// <summary>
/// The static constructor fills DATA from a one-element string array before any instance is
/// created.
/// </summary>
static C_Calculations_diff(){
string[] DATA_str=new string[1];
DATA_str[0]="";
DATA=new FixAStr (DATA_str);
 }

}
}
