/*
 * Defines a parameters form that holds references to its edit boxes, labels, combos, timers,
 * dialogs and paint controls, together with a list of satellite parameter records and many display
 * and option flags. It also provides static helpers for numbered file names, file checksums, image
 * downscaling and image format detection. The form and its nested record are each built through
 * New, which creates the hard and weak links and then runs the simple field initializer before the
 * not-simple one. The init_class methods must run before New, because the not-simple initializers
 * read the shared NONE objects that those methods create. The checksum, downscale and format
 * helpers share no state with the form and release their locals in finally blocks.
 */
using System;
using System.Collections.Generic;
using AL4;
using static AL4.AL4_system;

namespace EvviTor{
/// <summary>
/// Form class; on top of the C_Form_common fields it adds one Ref_obj per control, plus option
/// flags and drag state that start at the values set in Do_init_fields_simple.
/// </summary>
public class C_Satellite_param : C_Form_common{ 
public static int First_localize_item_C_Satellite_param = 7;
/// <summary>
/// Value record for one satellite, held in F_All_satellites; every field is a scalar or string
/// except f_Center_gal, which is a reference to a C_Geometry.St_point.
/// </summary>
public class St_satellite_param : Structure_any{
  public string f_Name; public double f_Period; public double f_Eccentricity; public double f_Cone_a; 
  public double f_Tilt; public double f_Rotate; public double f_Inclin; public double f_StartA; 
  public double f_Deviation; public double f_Deviation_final; public double f_SpeedK; public double f_FinalK; 
  public double f_Filter_speed; public long f_ArmsColors; public double f_Activity; public double f_First_ac;
  public double f_Last_act; public double f_Max_dist; public Ref_obj f_Center_gal;public long f_Last_i_pos;
  public static St_satellite_param NoneObj_St_satellite_param; public static St_satellite_param DummyObj_St_satellite_param;
  public St_satellite_param() : base(){ f_Name = "" ;  } 
  /// <summary>
  /// Builds a copy whose hard and weak links start at count 1 and whose Write points at itself,
  /// then copies each field; it returns the copy's hard link, not the object.
  /// </summary>
  public override Ref_obj Clone(){
  St_satellite_param Result = new St_satellite_param();Result.hard_link = new Ref_obj(Result, 1);Result.weak_link = new Ref_obj(Result, 1);Result.Write = Result;
  Result.f_Name = f_Name; Result.f_Period = f_Period; Result.f_Eccentricity = f_Eccentricity; Result.f_Cone_a = f_Cone_a; 
  Result.f_Tilt = f_Tilt; Result.f_Rotate = f_Rotate; Result.f_Inclin = f_Inclin; Result.f_StartA = f_StartA; 
  Result.f_Deviation = f_Deviation; Result.f_Deviation_final = f_Deviation_final; Result.f_SpeedK = f_SpeedK; Result.f_FinalK = f_FinalK; 
  Result.f_Filter_speed = f_Filter_speed; Result.f_ArmsColors = f_ArmsColors; Result.f_Activity = f_Activity; Result.f_First_ac = f_First_ac;
  // f_Center_gal is cloned instead of having its reference copied, so moving the copy's center
  // leaves the source's center unchanged.
  Result.f_Last_act = f_Last_act; Result.f_Max_dist = f_Max_dist; Result.f_Center_gal = ((Structure_any)(f_Center_gal.Obj)).Clone();Result.f_Last_i_pos = f_Last_i_pos;
  return Result.hard_link;}
  public St_satellite_param Write { get { return (St_satellite_param)write; } set { write = value; } }
  /// <summary>
  /// Standard constructor path: create the links, set Write to the object itself, then run both
  /// initializers.
  /// </summary>
  public static Ref_obj New(){
  St_satellite_param Result = new St_satellite_param();
  Result.hard_link = new Ref_obj(Result, 1);Result.weak_link = new Ref_obj(Result, 1);Result.Write = Result;
  // The simple initializer runs first and the not-simple one second; only the second allocates the
  // St_point for f_Center_gal.
  Do_init_fields_simple(Result);
  Do_init_fields_not_simple(Result);
  return Result.hard_link;
  }
  public static void Do_init_fields_simple(St_satellite_param Result){
  Result.f_Name = "" ;  Result.f_Period = 0.0 ; 
  Result.f_Eccentricity = 0.0 ; 
  Result.f_Cone_a = 0.0 ; 
  Result.f_Tilt = 0.0 ; 
  Result.f_Rotate = 0.0 ; 
  Result.f_Inclin = 0.0 ; 
  Result.f_StartA = 0.0 ; 
  Result.f_Deviation = 0.0 ; 
  Result.f_Deviation_final = 0.0 ; 
  Result.f_SpeedK = 0.0 ; 
  Result.f_FinalK = 0.0 ; 
  Result.f_Filter_speed = 0.0 ; 
  Result.f_ArmsColors = 0 ; 
  Result.f_Activity = 0.0 ; 
  Result.f_First_ac = 0.0 ; 
  Result.f_Last_act = 0.0 ; 
  Result.f_Max_dist = 0.0 ; 
  Result.f_Last_i_pos = 0 ;
  }
  public static void Do_init_fields_not_simple(St_satellite_param Result){
  Result.f_Center_gal = C_Geometry.St_point.New();
  }
  /// <summary>
  /// Skips both initializers, so f_Center_gal stays unset and f_Name keeps the empty value from the
  /// constructor; here it is used only to build the NONE and dummy records.
  /// </summary>
  public static Ref_obj New_nofields(){
  St_satellite_param Result = new St_satellite_param();
  Result.hard_link = new Ref_obj(Result, 1);Result.weak_link = new Ref_obj(Result, 1);Result.Write = Result;
  return Result.hard_link;
  }
  /// <summary>
  /// Same as New, but the new record is then attached to owner through Owned_by.
  /// </summary>
  public static Ref_obj New_owned(Ref_obj owner){
  Ref_obj Result = St_satellite_param.New();
  Result.Obj.Owned_by(owner);
  return Result;
  }
  /// <summary>
  /// Creates the shared NONE record, whose hard link count is set to -1 and which is flagged
  /// Is_NONE_object, and a separate dummy record.
  /// </summary>
  public static void init_class_St_satellite_param(){
  NoneObj_St_satellite_param = (St_satellite_param)New_nofields().Obj;
  NoneObj_St_satellite_param.hard_link.Count = -1;NoneObj_St_satellite_param.Is_NONE_object = true;
  DummyObj_St_satellite_param = (St_satellite_param)New_nofields().Obj;
  // NONE's write is pointed at the dummy, so anything written through NONE.Write lands on the
  // dummy rather than on the shared NONE record.
  NoneObj_St_satellite_param.write = DummyObj_St_satellite_param;
  }
  /// <summary>
  /// A plain record has no NONE base object, so null is returned here, while the form returns the
  /// C_Form_common NONE.
  /// </summary>
  public override AL4_object NONE_base_obj(){ return null; }
  public override Ref_obj NONE_obj_instance(){ return St_satellite_param.NoneObj_St_satellite_param.hard_link; }
  }
public static C_Satellite_param NoneObj_C_Satellite_param; public static C_Satellite_param DummyObj_C_Satellite_param;
public Ref_obj F_Box_width;public Ref_obj F_Satellite_num;public Ref_obj F_Period_rot;
public Ref_obj F_Cone_angle;public Ref_obj F_Rotate_proj;public Ref_obj F_Inclination;
public Ref_obj F_Starting_angle;public Ref_obj F_Arm_colors;public Ref_obj F_Activity_time;
public Ref_obj F_Label_last_activity;public Ref_obj F_Last_activity;public Ref_obj F_Label_box_width;
public Ref_obj F_Label_period;public Ref_obj F_Label_cone_angle;public Ref_obj F_Label_rotate_proj;
public Ref_obj F_Label_inclination;public Ref_obj F_Label_starting_a;public Ref_obj F_LabelArmColors;
public Ref_obj F_Label_activity_time;public Ref_obj F_Dialog_file_save;public Ref_obj F_Dialog_load;
public Ref_obj F_Dialog_image;public Ref_obj F_Load_under_image;
public Ref_obj F_Show_spirals;public Ref_obj F_Save_load;public Ref_obj F_Add_spiral;
public Ref_obj F_List_lang;public Ref_obj F_LabelXLang;public Ref_obj F_LabelShow;
public Ref_obj F_LabelSelectSpiral;public Ref_obj F_Label_RotateImage;public Ref_obj F_Rotate_image;
public Ref_obj F_Label_ScaleImage;public Ref_obj F_Scale_image;public Ref_obj F_Label_plasma_speed;
public Ref_obj F_Plasma_speed;public Ref_obj F_Label_final_k;public Ref_obj F_Final_plasma_speed;
public Ref_obj F_Label_Eccentricity;public Ref_obj F_Eccentricity;public Ref_obj F_Label_Mass;
public Ref_obj F_Timer_invalidate;public Ref_obj F_Label_deviation_angle;public Ref_obj F_Deviation_angle;
public Ref_obj F_Label_first_activity;public Ref_obj F_First_activity;public Ref_obj F_Label_final_deviation;
public Ref_obj F_Final_deviation;public Ref_obj F_Mass_BH;public Ref_obj F_Make_screenshot;
public Ref_obj F_Time_distortion;public Ref_obj F_Add_to_activity;public Ref_obj F_Timer_activate_filter;
public Ref_obj F_LabelName;public Ref_obj F_Edit_name;public Ref_obj F_Dialog_save_scr;
public Ref_obj F_Back_direction;public Ref_obj F_Label_speed_filter;public Ref_obj F_Filter_speed;
public Ref_obj F_BH_mass_change;public Ref_obj F_Label_max_dist;public Ref_obj F_Max_dist;
public Ref_obj F_LabelHint1;public Ref_obj F_Thumbnails;public Ref_obj F_Draw_background;public Ref_obj F_Screenshot_type;
public Ref_obj F_Grid_options;public Ref_obj F_Transparency_sel;public Ref_obj F_LabelTransp;
public Ref_obj F_Progress_long;public Ref_obj F_Op_image;public Ref_obj F_Paintbox_1;
public Ref_obj F_Label_file;public Ref_obj F_Label_line_w;public Ref_obj F_Edit_line_w;
public Ref_obj F_Line_width_1;public Ref_obj F_Speed_switch;public Ref_obj F_Speed_switch_2;
public Ref_obj F_Change_scale;public Ref_obj F_Edit_tilt;public Ref_obj F_Label_tilt;
public Ref_obj F_Label_Filter;public Ref_obj F_Filter_sat;public Ref_obj F_Star_filter;
public Ref_obj F_Main_; 
/// <summary>
/// F_All_satellites holds hard references to St_satellite_param records; its default element is the
/// NONE record, which init_class_St_satellite_param must have created first.
/// </summary>
public DynAStr F_all_languages;public DynAObjHard F_All_satellites;
public string F_Url_loaded = "";public string F_Images_path = "";public bool F_setting_spiral;
public bool F_Draw_background_image;public string F_current_lang = "";public string F_Last_box_width = "";
public bool F_need_invalidate;public string F_save_scr = "";public bool F_Bright_by_plasma_speed;
public long F_Each_10000_years;public bool F_Dont_draw_dark;public bool F_Grab_markers;
public long F_Draw_orbits;public bool F_Start_proj_together;public bool F_Compensate_speed;
public bool F_Compensate_box;public bool F_Compensate_periods;public bool F_Alter_plasma_speed;
public long F_Glove;public long F_Grab_to_grid;public bool F_NxN_in_source;
public long F_Grid_letters;public bool F_Grab_rotated;public long F_Cell_lines;
public bool F_Scale_rotate_spirals;public bool F_Scale_up_shift;public bool F_Control_drag_center;
public bool F_Show_cone;public bool F_Show_deviations;public double F_Show_crossing;
public long F_Screenshot_scale;public long F_Draw_as;public long F_Which_spirals;
public bool F_Retrospective;public bool F_Once_Retrospective;public bool F_Calc_bright_diff;
public bool F_Rmb_3D_fly;public long F_Transp;public bool F_Rotate_together;
public bool F_Control_to_change;public bool F_Auto_final_speed;public bool F_Same_max_dist;
public long F_Show_speed;public long F_Checksum_img_loaded;public long F_Checksum2_img_loaded;
public DynAStr F_Commands_s;public bool F_Enable_filtering;public bool F_Filtering_by_speed;
/// <summary>
/// F_dragging and F_editing begin as the NONE label and NONE edit, not null.
/// </summary>
public Ref_obj F_dragging;public Ref_obj F_editing;
public double F_value_start;public double F_range_fr;public double F_range_to;

public bool F_is_0_360;
public Ref_obj F_mouse_pos0;public double F_start_value_plasma_speed;public double F_start_value_period;
public double F_start_value_activity;public double F_start_value_box_width;public bool F_down_with_shift;
public bool F_processing_mouse;public long F_hint_n;
public bool F_Use_bitmaps_24;
public Ref_obj F_Center_copied;public Ref_obj F_Transform_model;public bool F_Image_mirrored;
public bool F_last_hidden_dev;public bool F_last_hidden_cone;
public Ref_obj F_Stamp_param;public bool F_Locked_images;
public DynAReal F_Y_starting_thumb;public double F_font_size;
/// <summary>
/// Write gives typed access to the object stored in write; for the NONE form that object is the
/// dummy form.
/// </summary>
public C_Satellite_param Write { get { return (C_Satellite_param)write; } set { write = value; } }
/// <summary>
/// Builds a form whose hard link starts at count 0 and whose weak link starts at 1; Do.This_obj is
/// tied to the weak link's object so the methods object refers back to this form.
/// </summary>
public static Ref_obj New(){
C_Satellite_param Result = new C_Satellite_param();
Result.hard_link = new Ref_obj(Result, 0);Result.weak_link = new Ref_obj(Result, 1);Result.Write = Result;Result.Do.This_obj = Result.weak_link.Obj;
Do_init_fields_simple(Result);
Do_init_fields_not_simple(Result);
return Result.hard_link;
}
/// <summary>
/// Resets the inherited C_Form_common fields as well as this form's own fields, so each new form
/// starts from the same state whatever the field declarations say.
/// </summary>
public static void Do_init_fields_simple(C_Satellite_param Result){
Result.F_Alias = ""; Result.F_Handle = 0; Result.F_in_construct = false; Result.F_local_window_handle = 0; Result.F_local_caption = ""; 
Result.F_No_frame = false; Result.F_No_borders = false; Result.F_Custom_colors = false; Result.F_Custom_foreground = 0; 
Result.F_Custom_background = 0; Result.F_want_width = 0.0; Result.F_want_height = 0.0; Result.F_min_w = 0.0; 
Result.F_min_h = 0.0; Result.F_local_form_visible = false; Result.F_reason_closing = 0; Result.F_Do_not_close = false; 
Result.F_is_closed = false; Result.F_Closed = false; Result.F_menu_alias = ""; Result.F_tracking_menu_sel = false; 
Result.F_Current_column = ""; Result.F_r_vertical_wheel = 0.0; Result.F_count_sel_change = 0; Result.F_any_change_handling = false; 
Result.F_level_event = 0; Result.F_level_inc_on_event_kind = 0; Result.F_need_any_change = false; Result.F_suspended_count = 0; 
Result.F_any_change_while_suspended = false; Result.F_adjust_horizontal_controls = false; Result.F_Can_stop_long_operation = true; 
Result.F_In_long_operation = 0; Result.F_how_to_handle = "kiiqiqqqqqssssskkkqkkiiiqqk"; Result.F_Current_event = 0; Result.F_Alias_current_event = ""; 
Result.F_loaded_bounds = false; Result.F_local_form_state = 0; Result.F_in_process_count = 0; Result.F_Ready = false; Result.F_Answer = ""; 
Result.F_total_adj = 0; Result.F_anchoring = 0; Result.F_Ask_app_name = true; Result.F_Ask_caption = ""; Result.F_Hint = "" ; Result.F_Url_loaded = "" ; 
// From here on, any non-zero or true value is a form default, for example F_Draw_background_image
// true, F_Grid_letters 2, F_Screenshot_scale 100, F_Transp 75 and F_font_size 12.0.
Result.F_Images_path = "" ; Result.F_current_lang = "" ; Result.F_setting_spiral = false; Result.F_Draw_background_image = true; Result.F_Last_box_width = "" ; 
Result.F_need_invalidate = false; Result.F_save_scr = "" ; Result.F_Bright_by_plasma_speed = false; Result.F_Each_10000_years = 0; Result.F_Dont_draw_dark = true; 
Result.F_Grab_markers = true; Result.F_Draw_orbits = 0; Result.F_Start_proj_together = false; Result.F_Compensate_speed = false; Result.F_Compensate_box = false; 
Result.F_Compensate_periods = false; Result.F_Alter_plasma_speed = false; Result.F_Glove = 0; Result.F_Grab_to_grid = 0; Result.F_NxN_in_source = false; 
Result.F_Grid_letters = 2; Result.F_Grab_rotated = false; Result.F_Cell_lines = 0; Result.F_Scale_rotate_spirals = false; Result.F_Scale_up_shift = true; 
Result.F_Control_drag_center = true; Result.F_Show_cone = false; Result.F_Show_deviations = false; Result.F_Show_crossing = 1.0; Result.F_Screenshot_scale = 100; 
Result.F_Draw_as = 0; Result.F_Which_spirals = 0; Result.F_Retrospective = false; Result.F_Once_Retrospective = false; Result.F_Calc_bright_diff = false; 
Result.F_Rmb_3D_fly = false; Result.F_Transp = 75; Result.F_Rotate_together = false; Result.F_Control_to_change = true; Result.F_Auto_final_speed = false; 
Result.F_Same_max_dist = false; Result.F_Show_speed = 0; Result.F_Checksum_img_loaded = 0; Result.F_Checksum2_img_loaded = 0; Result.F_Enable_filtering = true; 
Result.F_Filtering_by_speed = true; Result.F_value_start = 0.0; Result.F_range_fr = 0.0; Result.F_range_to = 0.0; Result.F_is_0_360 = false; Result.F_start_value_plasma_speed = 0.0; 
Result.F_start_value_period = 0.0; Result.F_start_value_activity = 0.0; Result.F_start_value_box_width = 0.0; Result.F_down_with_shift = false; Result.F_processing_mouse = false; 
Result.F_hint_n = 0; Result.F_Use_bitmaps_24 = true; Result.F_Image_mirrored = false; Result.F_last_hidden_dev = false; Result.F_last_hidden_cone = false; 
Result.F_Locked_images = false; Result.F_font_size = 12.0;
}
/// <summary>
/// Each control reference starts at the NONE instance of its own type, and each dynamic array
/// starts with a NONE default element, so these fields hold objects rather than null until the real
/// controls are assigned.
/// </summary>
public static void Do_init_fields_not_simple(C_Satellite_param Result){
Result.F_Child = new DynAObjHard(C_Control.NoneObj_C_Control.hard_link);
Result.F_Screen_ = C_Screen.NoneObj_C_Screen.hard_link;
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
Result.F_Ask_size = C_Geometry.St_point.New();
Result.F_on_wh = C_Control.NoneObj_C_Control.hard_link;
Result.F_reactivate = C_Control.NoneObj_C_Control.hard_link;
Result.F_timer_reactivate = C_Timer.NoneObj_C_Timer.hard_link;
Result.F_Box_width = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Satellite_num = C_Combo.NoneObj_C_Combo.hard_link;
Result.F_Period_rot = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Cone_angle = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Rotate_proj = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Inclination = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Starting_angle = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Arm_colors = C_Combo.NoneObj_C_Combo.hard_link;
Result.F_Activity_time = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_last_activity = C_Label.NoneObj_C_Label.hard_link;
Result.F_Last_activity = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_box_width = C_Label.NoneObj_C_Label.hard_link;
Result.F_Label_period = C_Label.NoneObj_C_Label.hard_link;
Result.F_Label_cone_angle = C_Label.NoneObj_C_Label.hard_link;
Result.F_Label_rotate_proj = C_Label.NoneObj_C_Label.hard_link;
Result.F_Label_inclination = C_Label.NoneObj_C_Label.hard_link;
Result.F_Label_starting_a = C_Label.NoneObj_C_Label.hard_link;
Result.F_LabelArmColors = C_Label.NoneObj_C_Label.hard_link;
Result.F_Label_activity_time = C_Label.NoneObj_C_Label.hard_link;
Result.F_Dialog_file_save = C_Dialog_file.NoneObj_C_Dialog_file.hard_link;
Result.F_Dialog_load = C_Dialog_file.NoneObj_C_Dialog_file.hard_link;
Result.F_Dialog_image = C_Dialog_file.NoneObj_C_Dialog_file.hard_link;
Result.F_Load_under_image = C_Button.NoneObj_C_Button.hard_link;
Result.F_Show_spirals = C_Combo.NoneObj_C_Combo.hard_link;
Result.F_Save_load = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_Add_spiral = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_List_lang = C_Combo.NoneObj_C_Combo.hard_link;
Result.F_LabelXLang = C_Label.NoneObj_C_Label.hard_link;
Result.F_LabelShow = C_Label.NoneObj_C_Label.hard_link;
Result.F_LabelSelectSpiral = C_Label.NoneObj_C_Label.hard_link;
Result.F_Label_RotateImage = C_Label.NoneObj_C_Label.hard_link;
Result.F_Rotate_image = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_ScaleImage = C_Label.NoneObj_C_Label.hard_link;
Result.F_Scale_image = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_plasma_speed = C_Label.NoneObj_C_Label.hard_link;
Result.F_Plasma_speed = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_final_k = C_Label.NoneObj_C_Label.hard_link;
Result.F_Final_plasma_speed = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_Eccentricity = C_Label.NoneObj_C_Label.hard_link;
Result.F_Eccentricity = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_Mass = C_Label.NoneObj_C_Label.hard_link;
Result.F_Timer_invalidate = C_Timer.NoneObj_C_Timer.hard_link;
Result.F_Label_deviation_angle = C_Label.NoneObj_C_Label.hard_link;
Result.F_Deviation_angle = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_first_activity = C_Label.NoneObj_C_Label.hard_link;
Result.F_First_activity = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_final_deviation = C_Label.NoneObj_C_Label.hard_link;
Result.F_Final_deviation = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Mass_BH = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Make_screenshot = C_Button.NoneObj_C_Button.hard_link;
Result.F_Time_distortion = C_Checkbox.NoneObj_C_Checkbox.hard_link;
Result.F_Add_to_activity = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_Timer_activate_filter = C_Timer.NoneObj_C_Timer.hard_link;
Result.F_LabelName = C_Label.NoneObj_C_Label.hard_link;
Result.F_Edit_name = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Dialog_save_scr = C_Dialog_file.NoneObj_C_Dialog_file.hard_link;
Result.F_Back_direction = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_Label_speed_filter = C_Label.NoneObj_C_Label.hard_link;
Result.F_Filter_speed = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_BH_mass_change = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_Label_max_dist = C_Label.NoneObj_C_Label.hard_link;
Result.F_Max_dist = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_LabelHint1 = C_Memo.NoneObj_C_Memo.hard_link;
Result.F_Thumbnails = C_Paintbox.NoneObj_C_Paintbox.hard_link;
Result.F_Draw_background = C_Checkbox.NoneObj_C_Checkbox.hard_link;
Result.F_Screenshot_type = C_Combo.NoneObj_C_Combo.hard_link;
Result.F_Grid_options = C_Combo.NoneObj_C_Combo.hard_link;
Result.F_Transparency_sel = C_Combo.NoneObj_C_Combo.hard_link;
Result.F_LabelTransp = C_Label.NoneObj_C_Label.hard_link;
Result.F_Progress_long = C_Progress.NoneObj_C_Progress.hard_link;
Result.F_Op_image = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_Paintbox_1 = C_Paintbox.NoneObj_C_Paintbox.hard_link;
Result.F_Label_file = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_line_w = C_Label.NoneObj_C_Label.hard_link;
Result.F_Edit_line_w = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Line_width_1 = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_Speed_switch = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_Speed_switch_2 = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_Change_scale = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_Edit_tilt = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Label_tilt = C_Label.NoneObj_C_Label.hard_link;
Result.F_Label_Filter = C_Label.NoneObj_C_Label.hard_link;
Result.F_Filter_sat = C_Edit.NoneObj_C_Edit.hard_link;
Result.F_Star_filter = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
Result.F_Main_ = C_Main_plasma_tides.NoneObj_C_Main_plasma_tides.hard_link;
Result.F_all_languages = new DynAStr();
// The satellite list needs St_satellite_param.NoneObj_St_satellite_param to exist already; without
// it this line would read a null field.
Result.F_All_satellites = new DynAObjHard(St_satellite_param.NoneObj_St_satellite_param.hard_link);
Result.F_Commands_s = new DynAStr();
Result.F_dragging = C_Label.NoneObj_C_Label.hard_link;
Result.F_editing = C_Edit.NoneObj_C_Edit.hard_link;
// F_mouse_pos0 and F_Center_copied get their own fresh points, unlike the control fields, which
// share NONE objects.
Result.F_mouse_pos0 = C_Geometry.St_point.New();
Result.F_Center_copied = C_Geometry.St_point.New();
Result.F_Transform_model = C_Transform_model.NoneObj_C_Transform_model.hard_link;
Result.F_Stamp_param = C_Stamp_parameters.NoneObj_C_Stamp_parameters.hard_link;
Result.F_Y_starting_thumb = new DynAReal();
}
/// <summary>
/// Used only by init_class_C_Satellite_param; it gives a hard link count of 2 and runs no
/// initializer, so every field keeps its C# default.
/// </summary>
public static Ref_obj New_nofields(){
C_Satellite_param Result = new C_Satellite_param();
Result.hard_link = new Ref_obj(Result, 2);Result.weak_link = new Ref_obj(Result, 1);Result.Write = Result;Result.Do.This_obj = Result.weak_link.Obj;
return Result.hard_link;
}
public static Ref_obj New_owned(Ref_obj owner){
Ref_obj Result = C_Satellite_param.New();
Result.Obj.Owned_by(owner);
return Result;
}
/// <summary>
/// Creates the NONE form, with its hard link count at -1 and flagged Is_NONE_object, and the dummy
/// form that receives NONE's writes.
/// </summary>
public static void init_class_C_Satellite_param(){
NoneObj_C_Satellite_param = (C_Satellite_param)New_nofields().Obj;
NoneObj_C_Satellite_param.hard_link.Count = -1;NoneObj_C_Satellite_param.Is_NONE_object = true;
DummyObj_C_Satellite_param = (C_Satellite_param)New_nofields().Obj;
NoneObj_C_Satellite_param.write = DummyObj_C_Satellite_param;
// NONE and the dummy swap their methods object for Noneclass_C_Satellite_param, so calls through
// their DO reach that class instead of the Methods_C_Satellite_param set by the constructor.
NoneObj_C_Satellite_param.DO = new Noneclass_C_Satellite_param(NoneObj_C_Satellite_param);
    DummyObj_C_Satellite_param.DO = new Noneclass_C_Satellite_param(DummyObj_C_Satellite_param);
    }
public override AL4_object NONE_base_obj(){ return C_Form_common.NoneObj_C_Form_common; }
public override Ref_obj NONE_obj_instance(){ return NoneObj_C_Satellite_param.hard_link; }
public Methods_C_Satellite_param Do { get { return (Methods_C_Satellite_param)DO; } }
/// <summary>
/// The constructor installs the methods object; New later links it back through Do.This_obj.
/// </summary>
public C_Satellite_param(){ DO = new Methods_C_Satellite_param(this); }
public static FixAStr DATA = new FixAStr(new string[]{""});
/// <summary>
/// Returns the next numbered file name: it strips the extension, scans back over trailing digits,
/// raises that number by one and puts the extension back.
/// </summary>
public static string M_next_name(string X_name){
string Result = "";
string L_ext = "";string L_name = "";long L_i = 0;long L_n = 0;
L_ext=C_File_path.M_Ext(X_name);
L_name=C_File_path.M_Change_ext(X_name,"");
long stop_1=L_name.Length-1;
// Walks from the last character toward the first and stops at the first character that is not a
// digit.
for(L_i=stop_1;L_i>=0;L_i--){
// The check is a string comparison on a single symbol, so anything sorting below "0" or above "9"
// ends the trailing digit run.
if ("0".CompareTo(Single_symbol(L_name,(int)(L_i)))>0 || Single_symbol(L_name,(int)(L_i)).CompareTo("9")>0){
// For a stripped name "shot12", the scan stops at "t" (L_i = 3), the text after it gives 12, and
// the name is rebuilt as "shot" followed by 13 and the extension.
L_n=Int(Substring(L_name,(int)(L_i+1),L_name.Length-1));
L_name=Substring(L_name,0,(int)(L_i))+Str((double)(L_n+1))+L_ext;
    Result=L_name;
    return Result;
}
}
// Reached only when every character is a digit or the name is empty, so "123" becomes "1232" plus
// the extension, and an empty name becomes "2" plus the extension.
L_name=L_name+"2"+L_ext;
Result=L_name;
return Result; }
/// <summary>
/// Checksum of a whole file: it reads the file in 65536-byte chunks and folds each byte in with a
/// shift left followed by XOR, then keeps the low 31 bits.
/// </summary>
public static long M_Calculate_checksum(string X_Path){
List<ArrayAny> temps=ArrayAny.allocate_list_temps();
long Result = 0;
Ref_obj L_strm = C_File_stream.NoneObj_C_File_stream.hard_link;
DynAByte L_dAB = new DynAByte();
long L_dbyte = 0;
Ref_obj L_siz = C_Long_int.St_long.New();
long L_i_loaded = 0;
long L_loop_end_250 = 0;long L_i = 0;
try{
AL4_object.Object_assign_hard(ref L_strm,C_File_stream.M_Read_file_stream(X_Path).Obj);
L_strm.Ref_dec_hard();
    // Clears the buffer before sizing it, so each read fills at most 65536 bytes.
    L_dAB.Delete_range(0,int.MaxValue);
    L_dAB.Allocate((int)(65536));
    Result=0;
    AL4_object.Object_assign_hard(ref L_siz,((C_File_stream)(L_strm.Obj)).Do.M_Size().Obj);
    L_siz.Ref_dec_hard();
    // The chunk count is the size divided by 65536, plus one for the partial tail; a 100000-byte
    // file gives 1 + 1 = 2 reads, and an empty file gives one read.
    L_loop_end_250=Safe_div_int(C_Long_int.M_To_int(L_siz),65536);
    L_loop_end_250=L_loop_end_250+1;
    long stop_5=L_loop_end_250-1;long step_5=1;
    L_dbyte=step_5>0?0:stop_5;
    for(;(step_5>0)?(L_dbyte<=stop_5):(L_dbyte>=stop_5);L_dbyte+=step_5){
    ArrayAny.clear_list_temps(temps);
    // L_i_loaded is the number of bytes this read actually filled; the inner loop uses only that
    // many, so a short or empty last read adds only what it got.
    L_i_loaded=((C_File_stream)(L_strm.Obj)).Do.M_Read_bytes(FixAByte.new_FixAByte(temps,(ArrayByte)L_dAB,0,L_dAB.Count-1));
    long stop_7=L_i_loaded-1;long step_7=1;
    L_i=step_7>0?0:stop_7;
    for(;(step_7>0)?(L_i<=stop_7):(L_i>=stop_7);L_i+=step_7){
    // Each step doubles the value and XORs in the byte; the bytes 1 then 2 give (0<<1)^1 = 1 and
    // then (1<<1)^2 = 0.
    Result=(((Result<<1))^(L_dAB.get_byte((int)(L_i))));
    }
    }
    // Only bits 0 to 30 are kept, so the result is non-negative. A byte read d steps before the
    // end lands at bit d or higher, so bytes more than 30 steps back no longer reach these bits.
    Result=Result&2147483647;
    return Result;
    }
finally{
    // Releases the stream, the buffer and the size record whether the read loop finishes or
    // throws.
    L_strm.Ref_dec_hard();
    L_dAB.Clear();
    L_siz.Discard_struct();
    ArrayAny.release_temp_lists(temps);}}
/// <summary>
/// Same chunked read as M_Calculate_checksum, but each step also feeds bit 31 of the previous value
/// back into bit 0.
/// </summary>
public static long M_Calculate_checksum2(string X_Path){
List<ArrayAny> temps=ArrayAny.allocate_list_temps();
long Result = 0;
Ref_obj L_strm = C_File_stream.NoneObj_C_File_stream.hard_link;
DynAByte L_dAB = new DynAByte();
long L_dbyte = 0;
Ref_obj L_siz = C_Long_int.St_long.New();
long L_i_loaded = 0;
long L_loop_end_250 = 0;long L_i = 0;
try{
AL4_object.Object_assign_hard(ref L_strm,C_File_stream.M_Read_file_stream(X_Path).Obj);
L_strm.Ref_dec_hard();
    L_dAB.Delete_range(0,int.MaxValue);
    L_dAB.Allocate((int)(65536));
    Result=0;
    AL4_object.Object_assign_hard(ref L_siz,((C_File_stream)(L_strm.Obj)).Do.M_Size().Obj);
    L_siz.Ref_dec_hard();
    L_loop_end_250=Safe_div_int(C_Long_int.M_To_int(L_siz),65536);
    L_loop_end_250=L_loop_end_250+1;
    long stop_5=L_loop_end_250-1;long step_5=1;
    L_dbyte=step_5>0?0:stop_5;
    for(;(step_5>0)?(L_dbyte<=stop_5):(L_dbyte>=stop_5);L_dbyte+=step_5){
    ArrayAny.clear_list_temps(temps);
    L_i_loaded=((C_File_stream)(L_strm.Obj)).Do.M_Read_bytes(FixAByte.new_FixAByte(temps,(ArrayByte)L_dAB,0,L_dAB.Count-1));
    long stop_7=L_i_loaded-1;long step_7=1;
    L_i=step_7>0?0:stop_7;
    for(;(step_7>0)?(L_i<=stop_7):(L_i>=stop_7);L_i+=step_7){
    // ShiftRight(Result,31)&1 isolates the old bit 31, so bits leaving the 31-bit window after the
    // final mask still change the low bits and earlier bytes keep affecting the result.
    Result=(((Result<<1))^(L_dAB.get_byte((int)(L_i)))^(ShiftRight(Result,31)&1));
    }
    }
    Result=Result&2147483647;
    return Result;
    }
finally{
    L_strm.Ref_dec_hard();
    L_dAB.Clear();
    L_siz.Discard_struct();
    ArrayAny.release_temp_lists(temps);}}

/// <summary>
/// Returns a copy of X_B reduced by the factor X_K. For a .jpg with a file name it may load the
/// file through C_Jpeg instead; otherwise, or when that load gives NONE, it stretch-draws X_B onto
/// a smaller bitmap.
/// </summary>
public static Ref_obj M_Downscale(Ref_obj X_B	,	double X_K	,	string X_Filename	, string X_Format){
Ref_obj Result = C_Bitmap.NoneObj_C_Bitmap.hard_link;
Ref_obj L_tmp = C_Bitmap.NoneObj_C_Bitmap.hard_link;
Ref_obj L_r = C_Geometry.St_rect.New();
try{
// The JPEG branch runs only when X_Filename is non-empty and X_Format is exactly ".jpg"; X_B is
// not read unless the stretch path below runs.
if(!("".Equals(X_Filename)) && (".jpg").Equals(X_Format)){
long L_K = 0;

	// L_K is twice the factor, truncated; X_K = 3.2 gives L_K = 6.
	L_K=(long)(Math.Truncate(X_K*2));
	
	// L_K 1 to 4 (X_K from 0.5 up to but not including 2.5) loads nothing; 5 to 8 passes 1 to
	// M_From_file; 9 to 16 (X_K up to but not including 8.5) passes 2.
	if(L_K<=16 && L_K>=1){switch((int)(L_K-1)){
	// Leaving L_tmp as NONE here sends small factors, for example X_K = 2 with L_K = 4, to the
	// stretch path.
	case 0: case 1: case 2: case 3: {
	} break;
	case 4: case 5: case 6: case 7: {

	AL4_object.Object_assign_hard(ref L_tmp,C_Jpeg.M_From_file(X_Filename,1).Obj);
	L_tmp.Ref_dec_hard();

	} break;
	case 8: case 9: case 10: case 11: case 12: case 13: case 14: case 15: {

	AL4_object.Object_assign_hard(ref L_tmp,C_Jpeg.M_From_file(X_Filename,2).Obj);
	L_tmp.Ref_dec_hard();
	} break;
	}}
	else {

	// Factors below 0.5 or from 8.5 upward pass 3 to the loader.
	AL4_object.Object_assign_hard(ref L_tmp,C_Jpeg.M_From_file(X_Filename,3).Obj);
	L_tmp.Ref_dec_hard();
	};
}
// Reached for every non-JPEG request, for small JPEG factors and when the JPEG load returns NONE;
// a loaded JPEG is returned at whatever size the loader produced.
if (Is_none(L_tmp)){

	// The target is the source size divided by X_K and truncated, with 24 passed as the last
	// argument; 1000 x 800 at X_K = 2 gives 500 x 400.
	AL4_object.Object_assign_hard(ref L_tmp,C_Bitmap.M_New_bitmap((long)(Math.Truncate(Safe_div(((C_Bitmap)(X_B.Obj)).F_Width, X_K))), 
		(long)(Math.Truncate(Safe_div(((C_Bitmap)(X_B.Obj)).F_Height,X_K))), 24).Obj);
	L_tmp.Ref_dec_hard();
	AL4_object.Object_assign_hard(ref L_r,C_Geometry.St_rect.New().Obj);
	((C_Geometry.St_rect)(L_r.Obj.write)).f_Width=C_Canvas.M_Pixels_to_points(((C_Bitmap)(L_tmp.Obj)).F_Width);
	((C_Geometry.St_rect)(L_r.Obj.write)).f_Height=C_Canvas.M_Pixels_to_points(((C_Bitmap)(L_tmp.Obj)).F_Height);
	((C_Bitmap)(X_B.Obj)).Do.M_Stretch_draw(((C_Bitmap)(L_tmp.Obj)).Do.M_Canvas()	,	
		L_r);
}
// Result takes its own hard reference before the finally block drops L_tmp's reference.
AL4_object.Object_assign_hard(ref Result,L_tmp.Obj);

	return Result;}
finally{
L_tmp.Ref_dec_hard();
L_r.Discard_struct();}}

/// <summary>
/// Identifies an image file by markers in its first 20 bytes instead of trusting its extension, and
/// falls back to the extension when no marker matches.
/// </summary>
public static string M_Actual_format(string X_Path){
List<ArrayAny> temps=ArrayAny.allocate_list_temps();
string Result = "";
Ref_obj L_strm = C_File_stream.NoneObj_C_File_stream.hard_link;
DynAByte L_buffer = new DynAByte();
string L_upper = "";
try{
AL4_object.Object_assign_hard(ref L_strm,C_File_stream.M_Read_file_stream(X_Path).Obj);
L_strm.Ref_dec_hard();
    // Clears the buffer so it holds only the bytes loaded from this file; the stream is closed
    // right after the load.
    L_buffer.Delete_range(0,int.MaxValue);
    ((C_File_stream)(L_strm.Obj)).Do.M_Load_bytes(L_buffer,20);
    ((C_File_stream)(L_strm.Obj)).Do.M_Close();
    // The bytes are converted to ASCII and upper-cased, so the marker checks below ignore case.
    L_upper=C_String_functions.M_Upper(C_String_functions.M_Bytes_to_ascii(FixAByte.new_FixAByte(temps,(ArrayByte)L_buffer,0,L_buffer.Count-1)));
    // The checks run in a fixed order and the first match wins; PNG, JFIF, TIF, GIF and WEBP may
    // appear anywhere in the 20 bytes.
    if("PNG".Length>0 && L_upper.IndexOf("PNG")>=0){Result=".png";
    return Result;}
    if("JFIF".Length>0 && L_upper.IndexOf("JFIF")>=0){Result=".jpg";
    return Result;}
    if("TIF".Length>0 && L_upper.IndexOf("TIF")>=0){Result=".tif";
    return Result;}
    if("GIF".Length>0 && L_upper.IndexOf("GIF")>=0){Result=".gif";
    return Result;}
    if("WEBP".Length>0 && L_upper.IndexOf("WEBP")>=0){Result=".webp";
    return Result;}
    // BM counts only at the very start of the header, since those two letters are too short to
    // search for anywhere.
    if(C_String_functions.M_Starting(L_upper,"BM")){Result=".bmp";
    return Result;}
    // Any header without these markers returns the extension of the lower-cased X_Path.
    Result=C_File_path.M_Ext(C_String_functions.M_Lower(X_Path));
    return Result;
    }
finally{
    L_strm.Ref_dec_hard();
    L_buffer.Clear();
    ArrayAny.release_temp_lists(temps);}}
/// <summary>
/// Returns X_x squared.
/// </summary>
public static double M_q2(double X_x){
double Result = 0;

	Result=X_x*X_x;
	return Result;}
}
}
