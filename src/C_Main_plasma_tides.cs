/*
 * Declares the main form's state and the program entry point. Each object comes from New, which
 * links the instance to a hard and a weak reference, points writes at itself, then runs
 * Do_init_fields_simple for scalar defaults and Do_init_fields_not_simple for reference fields;
 * New_nofields skips both steps. init_class_C_Main_plasma_tides builds the shared none object,
 * whose writes are redirected to a dummy. Main initialises every library class, then fills the
 * none and dummy objects' reference fields, because those fields point at other classes' none
 * objects that must exist first. Finally it runs M_Main and reports Stop exceptions.
 */
using AL4;
using System;

namespace EvviTor {
public
partial class C_Main_plasma_tides : C_Form_common {
/// <summary>
/// Given the value 1 by the static constructor, which runs before Main because Main is a static
/// member of this class.
/// </summary>
public static int First_localize_item_C_Main_plasma_tides;
/// <summary>
/// Shared placeholder created in init_class_C_Main_plasma_tides with New_nofields: its hard link
/// count is -1, Is_NONE_object is true, and writes through write land on DummyObj. Its reference
/// fields stay null until Main calls Do_init_fields_not_simple on it after every class is
/// initialised.
/// </summary>
public static C_Main_plasma_tides NoneObj_C_Main_plasma_tides;
/// <summary>
/// Receives the writes aimed at the none object, so assignments made through
/// NoneObj_C_Main_plasma_tides.write change this dummy and leave the placeholder's own fields as
/// they were.
/// </summary>
public static C_Main_plasma_tides DummyObj_C_Main_plasma_tides;
/// <summary>
/// Typed view of write. New sets write to the instance itself, so for a normal object Write and
/// this are the same object, while on the none object Write yields the dummy.
/// </summary>
public  new C_Main_plasma_tides Write {
get {
return (C_Main_plasma_tides)write;
} //__write
set { //__write
write = value;
} //__write
} //__write
/// <summary>
/// Reference fields such as this one are given another class's none hard link in
/// Do_init_fields_not_simple, so after New they are not null; an object made with New_nofields
/// leaves them null.
/// </summary>
public  Ref_obj F_PBox /*= C_Paintbox.NoneObj_C_Paintbox.hard_link*/;
public  Ref_obj F_Timer_clear; // = C_Timer.NoneObj_C_Timer
public  Ref_obj F_Satellite_param; // = C_Satellite_param.NoneObj_C_Satellite_param
/// <summary>
/// Gets its own St_date_time record from New in Do_init_fields_not_simple rather than a shared
/// placeholder, as does F_last_camera_rot below.
/// </summary>
public  Ref_obj F_resize_time /*= C_Date_time.St_date_time.New()*/;
/// <summary>
/// Image lists are created empty in Do_init_fields_not_simple; the object lists receive the bitmap
/// none link as their constructor argument, and the checksum, name, URL, scale and rotation arrays
/// are plain empty arrays.
/// </summary>
public  DynAObjHard F_All_images /*= new DynAObjHard(C_Bitmap.NoneObj_C_Bitmap.hard_link)*/;
public  DynAInt F_Checksums_of_images /*= new DynAInt()*/;
public  DynAInt F_Checksums2_of_images /*= new DynAInt()*/;
public  DynAObjHard F_All_scaled /*= new DynAObjHard(C_Bitmap.NoneObj_C_Bitmap.hard_link)*/;
public  DynAStr F_All_img_names /*= new DynAStr()*/;
public  DynAStr F_All_img_URLs /*= new DynAStr()*/;
public  long F_Current_image;//= 0
public  DynAReal F_All_scales /*= new DynAReal()*/;
public  DynAReal F_All_rotations /*= new DynAReal()*/;
/// <summary>
/// Defaults written in trailing comments on this and similar fields are applied by
/// Do_init_fields_simple, not by the declaration, so an object made with New_nofields keeps the C#
/// default of 0 here instead of the commented value.
/// </summary>
public  double F_Offset_x;//= 0.5
public  double F_Offset_y;//= 0.5
public  Ref_obj F_Image /*= C_Bitmap.NoneObj_C_Bitmap.hard_link*/;
public  Ref_obj F_Scaled_image /*= C_Bitmap.NoneObj_C_Bitmap.hard_link*/;
/// <summary>
/// Static, so one array is shared by every instance; the static constructor fills it with a fixed
/// array whose single element is an empty string.
/// </summary>
static public FixAStr DATA;
public  double F_Rotation_image;//= 0
public  double F_Scaling_image;//= 100
public  double F_ShiftX;//= 0
public  double F_ShiftY;//= 0
public  Ref_obj F_Cache_image /*= C_Bitmap.NoneObj_C_Bitmap.hard_link*/;
/// <summary>
/// The cached rectangle and shift each get their own record from New, while F_Cache_image starts as
/// the bitmap none link, so the cache holds real geometry records but no image after construction.
/// </summary>
public  Ref_obj F_Cache_im_d_o /*= C_Geometry.St_rect.New()*/;
public  double F_Cache_sc;//= 0
public  double F_Cache_ro;//= 0
public  Ref_obj F_Cache_shift /*= C_Geometry.St_point.New()*/;
public  long F_Cache_cur;//= 0
public  string F_Cache_name = "";
/// <summary>
/// Both rectangles receive their own St_rect record in Do_init_fields_not_simple.
/// </summary>
public  Ref_obj F_d_o /*= C_Geometry.St_rect.New()*/;
public  Ref_obj F_dwo /*= C_Geometry.St_rect.New()*/;
/// <summary>
/// Starts as the C_Bitmap_direct none link, like F_Last_pixel and F_temp_bmp.
/// </summary>
public  Ref_obj F_Scaled_prev /*= C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link*/;
public  long F_Alpha_scaled_prev;//= 0
public  long F_Index_scaled_prev;//= 0
/// <summary>
/// Do_init_fields_simple sets this to -1; every other long field of this class starts at 0, and a
/// New_nofields object has 0 here as well.
/// </summary>
public  long F_Protected_img;//= -1
public  Ref_obj F_center_pt /*= C_Geometry.St_point.New()*/;
public  Ref_obj F_center_pt0 /*= C_Geometry.St_point.New()*/;
public  long F_Paint_squares_NxN;//= 0
public  Ref_obj F_View_size /*= C_Geometry.St_point.New()*/;
public  bool F_No_lines;//= false
public  bool F_Only_cur;//= false
public  bool F_Skip_all_sat;//= false
public  bool F_time_distortion;//= false
public  bool F_do_calc;//= false
public  double F_end_year;//= 0
public  double F_per_scale;//= 0
/// <summary>
/// Holds its own St_satellite_param record from New, unlike F_Satellite_param, which starts as the
/// C_Satellite_param none link and is replaced with a real object by M_Main after the form's
/// CONSTRUCT.
/// </summary>
public  Ref_obj F_sat /*= C_Satellite_param.St_satellite_param.New()*/;
public  long F_sat_index;//= 0
public  double F_from_year;//= 0
public  double F_skip_years;//= 0
public  bool F_show_spiral;//= false
public  double F_ww;//= 0
public  double F_ww1;//= 0
public  double F_h;//= 0
public  double F_h_box;//= 0
public  double F_xx;//= 0
public  double F_yy;//= 0
public  double F_zz;//= 0
public  double F_xy_mul;//= 0
public  double F_z_mul;//= 0
/// <summary>
/// Starts as the C_Vector none link rather than a new vector.
/// </summary>
public  Ref_obj F_v /*= C_Vector.NoneObj_C_Vector.hard_link*/;
public  Ref_obj F_sun /*= C_Geometry.St_point.New()*/;
public  double F_scale_ly_per_pt;//= 0
public  double F_box_size;//= 0
public  double F_scale_size;//= 0
public  double F_max_dist;//= 0
public  double F_xx0;//= 0
public  double F_yy0;//= 0
public  double F_dist;//= 0
public  double F_min_speed;//= 0
public  Ref_obj F_prev /*= C_Geometry.St_point.New()*/;
public  long F_each_10_000;//= 0
public  long F_draw_dots;//= 0
public  long F_fore1;//= 0
public  long F_fore2;//= 0
public  bool F_bright_by_k;//= false
public  double F_speed_max;//= 0
public  long F_glove;//= 0
/// <summary>
/// Both round lists start empty, created with the St_point none link as their constructor argument,
/// the same as F_All_dots.
/// </summary>
public  DynAObjHard F_prev_round /*= new DynAObjHard(C_Geometry.St_point.NoneObj_St_point.hard_link)*/;
public  DynAObjHard F_curr_round /*= new DynAObjHard(C_Geometry.St_point.NoneObj_St_point.hard_link)*/;
public  long F_round;//= 0
public  long F_transp_mask;//= 0
public  DynAObjHard F_All_dots /*= new DynAObjHard(C_Geometry.St_point.NoneObj_St_point.hard_link)*/;
public  bool F_Store_dots;//= false
public  bool F_crossing;//= false
public  Ref_obj F_Last_pt_change /*= C_Geometry.St_point.New()*/;
public  long F_is_dark;//= 0
public  long F_last_offset_p;//= 0
public  double F_last_step_off;//= 0
public  double F_rotate_p;//= 0
public  double F_rotate_s;//= 0
public  Ref_obj F_last_camera_rot /*= C_Date_time.St_date_time.New()*/;
/// <summary>
/// Every matrix field from here to F_mat_rotate_p, and the two brightness matrices further down,
/// start as the C_Matrix none link, so until one is assigned it refers to the shared placeholder,
/// not to a matrix of its own.
/// </summary>
public  Ref_obj F_M_rot_proj /*= C_Matrix.NoneObj_C_Matrix.hard_link*/;
public  Ref_obj F_M_incl /*= C_Matrix.NoneObj_C_Matrix.hard_link*/;
public  Ref_obj F_M_tilt /*= C_Matrix.NoneObj_C_Matrix.hard_link*/;
public  Ref_obj F_M_start /*= C_Matrix.NoneObj_C_Matrix.hard_link*/;
public  Ref_obj F_M_transform /*= C_Matrix.NoneObj_C_Matrix.hard_link*/;
public  Ref_obj F_mat_rotate_s /*= C_Matrix.NoneObj_C_Matrix.hard_link*/;
public  Ref_obj F_mat_rotate_p /*= C_Matrix.NoneObj_C_Matrix.hard_link*/;
public  bool F_lmb_down;//= false
public  bool F_rmb_down;//= false
public  bool F_drag_center;//= false
/// <summary>
/// The mouse-tracking points here and down to F_Last_mouse_pt each get a separate St_point record
/// in Do_init_fields_not_simple, so writing one does not affect another.
/// </summary>
public  Ref_obj F_mouse_down0 /*= C_Geometry.St_point.New()*/;
public  Ref_obj F_mouse_down_rmb /*= C_Geometry.St_point.New()*/;
public  Ref_obj F_offset0 /*= C_Geometry.St_point.New()*/;
public  Ref_obj F_shift0 /*= C_Geometry.St_point.New()*/;
public  bool F_rotate_proj;//= false
public  double F_proj0;//= 0
public  bool F_change_incl;//= false
public  double F_incl0;//= 0
public  bool F_change_tilt;//= false
public  double F_tilt_0;//= 0
public  double F_rotate_p0;//= 0
public  double F_rotate_s0;//= 0
public  bool F_change_excen;//= false
public  double F_excen0;//= 0
public  Ref_obj F_last_mouse_shift /*= C_Geometry.St_point.New()*/;
public  long F_is_linux;//= 0
public  Ref_obj F_Last_mouse_pt /*= C_Geometry.St_point.New()*/;
public  Ref_obj F_Last_pixel /*= C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link*/;
public  long F_Last_RGB;//= 0
public  bool F_processing_mouse;//= false
public  bool F_drawn_dist;//= false
/// <summary>
/// Orbit list starts empty, built with the C_Elliptic_orbit none link as its constructor argument.
/// </summary>
public  DynAObjHard F_orbits /*= new DynAObjHard(C_Elliptic_orbit.NoneObj_C_Elliptic_orbit.hard_link)*/;
/// <summary>
/// Undo and redo lists start empty and are built with the St_satellite_param none link as their
/// constructor argument.
/// </summary>
public  DynAObjHard F_Stack_undo /*= new DynAObjHard(C_Satellite_param.St_satellite_param.NoneObj_St_satellite_param.hard_link)*/;
public  DynAObjHard F_Stack_redo /*= new DynAObjHard(C_Satellite_param.St_satellite_param.NoneObj_St_satellite_param.hard_link)*/;
public  Ref_obj F_Brightness_min /*= C_Matrix.NoneObj_C_Matrix.hard_link*/;
public  Ref_obj F_Brightness_max /*= C_Matrix.NoneObj_C_Matrix.hard_link*/;
public  long F_Count_p;//= 0
public  double F_Sum_bright_diff;//= 0
public  double F_Avg_bright_diff;//= 0
/// <summary>
/// Given a non-zero start by Do_init_fields_simple; apart from this, F_Step_points, F_Scaling_image
/// and the two offsets, every double field of the class starts at 0.
/// </summary>
public  double F_Diff_threshold;//= 15
public  long F_Count_diff_passed;//= 0
public  double F_Sum_threshold_passed;//= 0
public  double F_Avg_threshold_passed;//= 0
public  long F_Count_check_passed;//= 0
public  double F_Sum_check_passed;//= 0
public  double F_Avg_check_passed;//= 0
public  double F_Step_points;//= 2
public  long F_draw_additionally;//= 0
/// <summary>
/// Starts as the C_Calculations_diff none link.
/// </summary>
public  Ref_obj F_Calculations_diff /*= C_Calculations_diff.NoneObj_C_Calculations_diff.hard_link*/;
public  Ref_obj F_temp_bmp /*= C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link*/;
/// <summary>
/// The four min and max arrays start empty; the two points that follow each get their own St_point
/// record.
/// </summary>
public  DynAReal F_diff_last_min /*= new DynAReal()*/;
public  DynAReal F_diff_last_max /*= new DynAReal()*/;
public  DynAReal F_check_last_min /*= new DynAReal()*/;
public  DynAReal F_check_last_max /*= new DynAReal()*/;
public  Ref_obj F_prev_out /*= C_Geometry.St_point.New()*/;
public  Ref_obj F_prev_inn /*= C_Geometry.St_point.New()*/;
public  bool F_has_prev_in_out;//= false
public  bool F_debug_diff_at_mice;//= false
/// <summary>
/// Declared empty, but Do_init_fields_simple overwrites it, so objects from New carry the
/// application name while New_nofields objects, including the none and dummy objects, keep the
/// empty string.
/// </summary>
public  string F_App_name = "";

/// <summary>
/// Runs once, before Main or init_class_C_Main_plasma_tides touch the class, so DATA is filled
/// before any instance exists.
/// </summary>
static C_Main_plasma_tides() {
First_localize_item_C_Main_plasma_tides = 1;
DATA = new FixAStr(new string[] { "" });
}

///<summary>Simple initialization of the all fields - can be used as a part of an allocation, since a constructor cannot be used for ALLOCATION</summary>
static public void Do_init_fields_simple(C_Main_plasma_tides Result) { //HA
// The first block sets fields inherited through C_Form_common, which this file does not declare;
// the class's own fields follow from F_App_name on. Only scalars and strings are set here, so
// nothing in this method depends on other classes being initialised.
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
Result.F_want_width = 0;
Result.F_want_height = 0;
Result.F_min_w = 0;
Result.F_min_h = 0;
Result.F_local_form_visible = false;
Result.F_reason_closing = 0;
Result.F_Do_not_close = false;
Result.F_is_closed = false;
Result.F_Closed = false;
Result.F_menu_alias = "";
Result.F_tracking_menu_sel = false;
Result.F_Current_column = "";
Result.F_r_vertical_wheel = 0;
Result.F_count_sel_change = 0;
Result.F_any_change_handling = false;
Result.F_level_event = 0;
Result.F_level_inc_on_event_kind = 0;
Result.F_need_any_change = false;
Result.F_suspended_count = 0;
Result.F_any_change_while_suspended = false;
Result.F_adjust_horizontal_controls = false;
// This and F_Ask_app_name are the only inherited flags that start true; the other inherited fields
// in this block start at zero, false or an empty string, except F_how_to_handle.
Result.F_Can_stop_long_operation = true;
Result.F_In_long_operation = 0;
// Stored as a literal; this file does not read its characters.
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
Result.F_Ask_app_name = true;
Result.F_Ask_caption = "";
Result.F_Hint = "";
// Overrides the empty value from the declaration; the class's own fields set from here on keep the
// values noted in their declaration comments.
Result.F_App_name = "Galaxy-Model";
Result.F_Current_image = 0;
Result.F_Offset_x = 0.5;
Result.F_Offset_y = 0.5;
Result.F_Rotation_image = 0;
Result.F_Scaling_image = 100;
Result.F_ShiftX = 0;
Result.F_ShiftY = 0;
Result.F_Cache_sc = 0;
Result.F_Cache_ro = 0;
Result.F_Cache_cur = 0;
Result.F_Cache_name = "";
Result.F_Alpha_scaled_prev = 0;
Result.F_Index_scaled_prev = 0;
Result.F_Protected_img = -1;
Result.F_Paint_squares_NxN = 0;
Result.F_No_lines = false;
Result.F_Only_cur = false;
Result.F_Skip_all_sat = false;
Result.F_time_distortion = false;
Result.F_do_calc = false;
Result.F_end_year = 0;
Result.F_per_scale = 0;
Result.F_sat_index = 0;
Result.F_from_year = 0;
Result.F_skip_years = 0;
Result.F_show_spiral = false;
Result.F_ww = 0;
Result.F_ww1 = 0;
Result.F_h = 0;
Result.F_h_box = 0;
Result.F_xx = 0;
Result.F_yy = 0;
Result.F_zz = 0;
Result.F_xy_mul = 0;
Result.F_z_mul = 0;
Result.F_scale_ly_per_pt = 0;
Result.F_box_size = 0;
Result.F_scale_size = 0;
Result.F_max_dist = 0;
Result.F_xx0 = 0;
Result.F_yy0 = 0;
Result.F_dist = 0;
Result.F_min_speed = 0;
Result.F_each_10_000 = 0;
Result.F_draw_dots = 0;
Result.F_fore1 = 0;
Result.F_fore2 = 0;
Result.F_bright_by_k = false;
Result.F_speed_max = 0;
Result.F_glove = 0;
Result.F_round = 0;
Result.F_transp_mask = 0;
Result.F_Store_dots = false;
Result.F_crossing = false;
Result.F_is_dark = 0;
Result.F_last_offset_p = 0;
Result.F_last_step_off = 0;
Result.F_rotate_p = 0;
Result.F_rotate_s = 0;
Result.F_lmb_down = false;
Result.F_rmb_down = false;
Result.F_drag_center = false;
Result.F_rotate_proj = false;
Result.F_proj0 = 0;
Result.F_change_incl = false;
Result.F_incl0 = 0;
Result.F_change_tilt = false;
Result.F_tilt_0 = 0;
Result.F_rotate_p0 = 0;
Result.F_rotate_s0 = 0;
Result.F_change_excen = false;
Result.F_excen0 = 0;
Result.F_is_linux = 0;
Result.F_Last_RGB = 0;
Result.F_processing_mouse = false;
Result.F_drawn_dist = false;
Result.F_Count_p = 0;
Result.F_Sum_bright_diff = 0;
Result.F_Avg_bright_diff = 0;
Result.F_Diff_threshold = 15;
Result.F_Count_diff_passed = 0;
Result.F_Sum_threshold_passed = 0;
Result.F_Avg_threshold_passed = 0;
Result.F_Count_check_passed = 0;
Result.F_Sum_check_passed = 0;
Result.F_Avg_check_passed = 0;
Result.F_Step_points = 2;
Result.F_draw_additionally = 0;
Result.F_has_prev_in_out = false;
Result.F_debug_diff_at_mice = false;
} //#

///<summary>Initialization of the all fileds</summary>
static public void Do_init_fields_not_simple(C_Main_plasma_tides Result) { //HA
// Every reference field gets a non-null value here: lists and dynamic arrays are created empty,
// St_ records get their own instance from New, and links to other objects get that class's none
// hard link. Because it reads other classes' none objects, it can only run after their init_class
// methods, which is why Main runs it on the none and dummy objects in a second pass.
Result.F_Child = new DynAObjHard(C_Control.NoneObj_C_Control.hard_link);
// Placeholder only; M_Main replaces it with a weak link to the real screen before the form's
// CONSTRUCT runs.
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
// Gets its own key-info record rather than a none link.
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
// From here the class's own reference fields follow, in the order they are declared.
Result.F_PBox = C_Paintbox.NoneObj_C_Paintbox.hard_link;
Result.F_Timer_clear = C_Timer.NoneObj_C_Timer.hard_link;
// Replaced in M_Main by a hard link to a new C_Satellite_param after the form is constructed.
Result.F_Satellite_param = C_Satellite_param.NoneObj_C_Satellite_param.hard_link;
Result.F_resize_time = C_Date_time.St_date_time.New();
Result.F_All_images = new DynAObjHard(C_Bitmap.NoneObj_C_Bitmap.hard_link);
Result.F_Checksums_of_images = new DynAInt();
Result.F_Checksums2_of_images = new DynAInt();
Result.F_All_scaled = new DynAObjHard(C_Bitmap.NoneObj_C_Bitmap.hard_link);
Result.F_All_img_names = new DynAStr();
Result.F_All_img_URLs = new DynAStr();
Result.F_All_scales = new DynAReal();
Result.F_All_rotations = new DynAReal();
Result.F_Image = C_Bitmap.NoneObj_C_Bitmap.hard_link;
Result.F_Scaled_image = C_Bitmap.NoneObj_C_Bitmap.hard_link;
Result.F_Cache_image = C_Bitmap.NoneObj_C_Bitmap.hard_link;
Result.F_Cache_im_d_o = C_Geometry.St_rect.New();
Result.F_Cache_shift = C_Geometry.St_point.New();
Result.F_d_o = C_Geometry.St_rect.New();
Result.F_dwo = C_Geometry.St_rect.New();
Result.F_Scaled_prev = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
Result.F_center_pt = C_Geometry.St_point.New();
Result.F_center_pt0 = C_Geometry.St_point.New();
Result.F_View_size = C_Geometry.St_point.New();
Result.F_sat = C_Satellite_param.St_satellite_param.New();
Result.F_v = C_Vector.NoneObj_C_Vector.hard_link;
Result.F_sun = C_Geometry.St_point.New();
Result.F_prev = C_Geometry.St_point.New();
Result.F_prev_round = new DynAObjHard(C_Geometry.St_point.NoneObj_St_point.hard_link);
Result.F_curr_round = new DynAObjHard(C_Geometry.St_point.NoneObj_St_point.hard_link);
Result.F_All_dots = new DynAObjHard(C_Geometry.St_point.NoneObj_St_point.hard_link);
Result.F_Last_pt_change = C_Geometry.St_point.New();
Result.F_last_camera_rot = C_Date_time.St_date_time.New();
// All seven matrices share the same none link, so they point at one placeholder object until
// assigned.
Result.F_M_rot_proj = C_Matrix.NoneObj_C_Matrix.hard_link;
Result.F_M_incl = C_Matrix.NoneObj_C_Matrix.hard_link;
Result.F_M_tilt = C_Matrix.NoneObj_C_Matrix.hard_link;
Result.F_M_start = C_Matrix.NoneObj_C_Matrix.hard_link;
Result.F_M_transform = C_Matrix.NoneObj_C_Matrix.hard_link;
Result.F_mat_rotate_s = C_Matrix.NoneObj_C_Matrix.hard_link;
Result.F_mat_rotate_p = C_Matrix.NoneObj_C_Matrix.hard_link;
Result.F_mouse_down0 = C_Geometry.St_point.New();
Result.F_mouse_down_rmb = C_Geometry.St_point.New();
Result.F_offset0 = C_Geometry.St_point.New();
Result.F_shift0 = C_Geometry.St_point.New();
Result.F_last_mouse_shift = C_Geometry.St_point.New();
Result.F_Last_mouse_pt = C_Geometry.St_point.New();
Result.F_Last_pixel = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
Result.F_orbits = new DynAObjHard(C_Elliptic_orbit.NoneObj_C_Elliptic_orbit.hard_link);
Result.F_Stack_undo = new DynAObjHard(C_Satellite_param.St_satellite_param.NoneObj_St_satellite_param.hard_link);
Result.F_Stack_redo = new DynAObjHard(C_Satellite_param.St_satellite_param.NoneObj_St_satellite_param.hard_link);
Result.F_Brightness_min = C_Matrix.NoneObj_C_Matrix.hard_link;
Result.F_Brightness_max = C_Matrix.NoneObj_C_Matrix.hard_link;
Result.F_Calculations_diff = C_Calculations_diff.NoneObj_C_Calculations_diff.hard_link;
Result.F_temp_bmp = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
Result.F_diff_last_min = new DynAReal();
Result.F_diff_last_max = new DynAReal();
Result.F_check_last_min = new DynAReal();
Result.F_check_last_max = new DynAReal();
Result.F_prev_out = C_Geometry.St_point.New();
Result.F_prev_inn = C_Geometry.St_point.New();
} //#

///<summary>Create object C_Main_plasma_tides, return (embedded) reference. Since 0.6.1, a slightly modified algorithm is used: DO.CONSTRUCT is not called; field Ref_obj "write" is taken as a parameter; and the object is created with 0 references.</summary>
static public Ref_obj New() { //HA
// The C# constructor runs first and creates the Methods object as DO, which the This_obj
// assignment below depends on.
C_Main_plasma_tides Result = new C_Main_plasma_tides();
// Hard link starts at count 0, matching the summary above: the object has no owner until a caller
// stores the link, as M_Main does with Object_assign_hard.
Result.hard_link = new Ref_obj(Result, 0);
Result.weak_link = new Ref_obj(Result, 1);
// Writes through write or Write land on the object itself; only the none object is redirected, in
// init_class_C_Main_plasma_tides.
Result.Write = Result;
// Points the methods object at this instance through the weak link created just above.
Result.Do.This_obj = Result.weak_link.Obj;
// Scalars first, then reference fields; neither method reads fields the other sets, so these two
// calls do not depend on each other's order.
Do_init_fields_simple(Result); // it's useful to save a memory allocation
Do_init_fields_not_simple(Result);
// Returned with count 0; the caller takes ownership by assigning it.
return Result.hard_link;
} //#

///<summary>Initialization of the all fields - can be used as a part of an allocation, since a constructor cannot be used for ALLOCATION.
///It's mainly for temporary objects that don't need ref.counting, but need only some fields, not a whole variable.
///Such an object has ref.counting set to 2.</summary>
static public Ref_obj New_nofields() { //HA
// Same links as New but with no field initialisation: scalars keep C# defaults, reference fields
// stay null, and the hard link starts at 2 as the summary states.
C_Main_plasma_tides Result = new C_Main_plasma_tides();
Result.hard_link = new Ref_obj(Result, 2);
Result.weak_link = new Ref_obj(Result, 1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
return Result.hard_link;
} //#

///<summary>Initialization of the class info which has to be called for the class. It can be also leaf object: used in an expression(init_class_C_Main_plasma_tides()=X)</summary>
static public void init_class_C_Main_plasma_tides() { //HA
// Built with New_nofields, so its reference fields are null here and are filled in by Main after
// every class has its none object.
NoneObj_C_Main_plasma_tides = (C_Main_plasma_tides)New_nofields().Obj;
// -1 is a count that neither New (0) nor New_nofields (2) produces; together with Is_NONE_object
// it marks the shared placeholder.
NoneObj_C_Main_plasma_tides.hard_link.Count = -1;
NoneObj_C_Main_plasma_tides.Is_NONE_object = true;
DummyObj_C_Main_plasma_tides = (C_Main_plasma_tides)New_nofields().Obj;
// Redirects writes on the none object into the dummy, also made with New_nofields, so writes made
// through write do not alter the placeholder's own fields.
NoneObj_C_Main_plasma_tides.write = DummyObj_C_Main_plasma_tides;
// Both objects get a Noneclass methods object in place of the Methods object their constructor
// made, so calls through Do on them reach that class instead.
NoneObj_C_Main_plasma_tides.DO = new Noneclass_C_Main_plasma_tides(NoneObj_C_Main_plasma_tides);
DummyObj_C_Main_plasma_tides.DO = new Noneclass_C_Main_plasma_tides(DummyObj_C_Main_plasma_tides);
} //#

///<summary>On each memory allocation the object is allocated once, then all fields are allocated using an optimized scheme, and then all containing dynamic subobjects are allocated. Fast and economical.
///Since the version 0.6.1, the method is not used, since slow New does the very same now. The method is to be deleted eventually. The alternative is proposed meanwhile not to change all generated code.</summary>
static public AL4.Ref_obj New_owned(AL4.Ref_obj owner) { //RR
// Creates the object exactly as New does, with count 0, then records the owner through Owned_by.
AL4.Ref_obj Result = New();
Result.Obj.Owned_by(owner);
return Result;
} //#

///<summary>In case of NONE_object, returns the reference to the class static object's variable</summary>
public override AL4_object NONE_base_obj() { //HA
// Returns the base class's none object, not this class's own.
return C_Form_common.NoneObj_C_Form_common;
} //NONE_base_obj

///<summary>In case of NONE_object, returns the instance's reference to the class static object</summary>
public override Ref_obj NONE_obj_instance() { //HA
// Ignores the instance it is called on and always returns the hard link of this class's shared
// none object.
return NoneObj_C_Main_plasma_tides.hard_link; //__NONE_obj_instance
} //NONE_instance_special
/// <summary>
/// Single-threaded apartment, which COM-based Windows services such as the clipboard and common
/// dialogs require on the calling thread.
/// </summary>
[STAThread]
static void Main(string [] args) {
// Copies the command-line arguments into the shared parameter list in their original order, before
// any class is initialised.
for (int ia = 0; ia < args.Length; ia++) AL4_system.System_parameters.Add(args[ia]);
// The base object class is initialised first and this class second; each init_class call below
// creates that class's none and dummy objects, and every call must come before the second pass
// that starts after the nested record classes.
AL4_object.init_class_AL4_object();
init_class_C_Main_plasma_tides();
C_Basic_types.init_class_C_Basic_types();
C_Form_common.init_class_C_Form_common();
C_Satellite_param.init_class_C_Satellite_param();
C_Elliptic_orbit.init_class_C_Elliptic_orbit();
C_Localize_str.init_class_C_Localize_str();
C_HSV.init_class_C_HSV();
C_Vector.init_class_C_Vector();
C_Matrix.init_class_C_Matrix();
C_Calculations_diff.init_class_C_Calculations_diff();
C_Bitmap_direct.init_class_C_Bitmap_direct();
C_Transform_model.init_class_C_Transform_model();
C_Bmp.init_class_C_Bmp();
// M_Main reads C_Screen's none hard link for its Screen local, so this call must run before M_Main
// does.
C_Screen.init_class_C_Screen();
C_Long_operation.init_class_C_Long_operation();
C_Form.init_class_C_Form();
C_Dialog.init_class_C_Dialog();
C_Dialog_common.init_class_C_Dialog_common();
C_Menu.init_class_C_Menu();
C_Control.init_class_C_Control();
C_Label.init_class_C_Label();
C_Button.init_class_C_Button();
C_Checkbox.init_class_C_Checkbox();
C_Edit.init_class_C_Edit();
C_Date.init_class_C_Date();
C_Memo.init_class_C_Memo();
C_Combo.init_class_C_Combo();
C_Listbox.init_class_C_Listbox();
C_Progress.init_class_C_Progress();
C_Paintbox.init_class_C_Paintbox();
C_Paint_turtle.init_class_C_Paint_turtle();
C_Paint_lines.init_class_C_Paint_lines();
C_Paint_table.init_class_C_Paint_table();
C_Paint_tabs.init_class_C_Paint_tabs();
C_Paint_tree.init_class_C_Paint_tree();
C_Dialog_file.init_class_C_Dialog_file();
C_Dialog_dir.init_class_C_Dialog_dir();
C_Timer.init_class_C_Timer();
C_Separator.init_class_C_Separator();
C_Canvas.init_class_C_Canvas();
C_Colors.init_class_C_Colors();
C_Geometry.init_class_C_Geometry();
C_Font.init_class_C_Font();
C_Bitmap.init_class_C_Bitmap();
C_String_functions.init_class_C_String_functions();
C_System_functions.init_class_C_System_functions();
C_Date_time.init_class_C_Date_time();
C_Mathematics.init_class_C_Mathematics();
C_Sorting.init_class_C_Sorting();
C_Keyboard.init_class_C_Keyboard();
C_Console.init_class_C_Console();
C_Random_soft.init_class_C_Random_soft();
C_Config.init_class_C_Config();
C_In_file_config.init_class_C_In_file_config();
C_Clipboard.init_class_C_Clipboard();
C_Long_int.init_class_C_Long_int();
C_File_path.init_class_C_File_path();
C_Text_file.init_class_C_Text_file();
C_Stream.init_class_C_Stream();
C_File_stream.init_class_C_File_stream();
C_Memory_stream.init_class_C_Memory_stream();
C_Memory_stream_contig.init_class_C_Memory_stream_contig();
C_AL4_form.init_class_C_AL4_form();
C_Global_var.init_class_C_Global_var();
C_Alien_windows.init_class_C_Alien_windows();
C_Gif.init_class_C_Gif();
C_Jpeg.init_class_C_Jpeg();
C_Png.init_class_C_Png();
C_Tiff.init_class_C_Tiff();
C_WebP.init_class_C_WebP();
C_Stamp_parameters.init_class_C_Stamp_parameters();
C_Holder_bitmaps.init_class_C_Holder_bitmaps();
C_NATIVE_Localize_str.init_class_C_NATIVE_Localize_str();
C_AL4_drawing.init_class_C_AL4_drawing();
C_AL4_file_dialog.init_class_C_AL4_file_dialog();
C_AL4_dir_dialog.init_class_C_AL4_dir_dialog();
C_AL4_font.init_class_C_AL4_font();
C_NATIVE_String_functions.init_class_C_NATIVE_String_functions();
C_NATIVE_Date_time.init_class_C_NATIVE_Date_time();
C_NATIVE_Mathematics.init_class_C_NATIVE_Mathematics();
C_NATIVE_Console.init_class_C_NATIVE_Console();
C_NATIVE_Random_soft.init_class_C_NATIVE_Random_soft();
C_NATIVE_Configuration.init_class_C_NATIVE_Configuration();
C_NATIVE_Clipboard.init_class_C_NATIVE_Clipboard();
C_NATIVE_Errors.init_class_C_NATIVE_Errors();
C_NATIVE_Long_int.init_class_C_NATIVE_Long_int();
C_Hardware.init_class_C_Hardware();
C_NATIVE_File_stream.init_class_C_NATIVE_File_stream();
C_Fake_parameters.init_class_C_Fake_parameters();
C_NATIVE_Alien_windows.init_class_C_NATIVE_Alien_windows();
C_Lzw.init_class_C_Lzw();
C_Stamp3D.init_class_C_Stamp3D();
C_Bitmap_24.init_class_C_Bitmap_24();
C_Icon.init_class_C_Icon();
C_NATIVE_Stream_on_C_Stream.init_class_C_NATIVE_Stream_on_C_Stream();
C_NATIVE_Hardware.init_class_C_NATIVE_Hardware();
// Nested record classes are initialised after their enclosing classes, each of which appears
// earlier in the list.
C_Geometry.St_point.init_class_St_point();
C_Satellite_param.St_satellite_param.init_class_St_satellite_param();
C_Elliptic_orbit.St_e_point.init_class_St_e_point();
C_HSV.St_hsv.init_class_St_hsv();
C_HSV.St_hsl.init_class_St_hsl();
C_Form.St_sizes_col.init_class_St_sizes_col();
C_Form.St_key_info.init_class_St_key_info();
C_Form.St_event_q.init_class_St_event_q();
C_Form.St_i_rect.init_class_St_i_rect();
C_Form.St_c_rep.init_class_St_c_rep();
C_Control.St_from_to.init_class_St_from_to();
C_Geometry.St_rect.init_class_St_rect();
C_Paint_turtle.St_turtle_data.init_class_St_turtle_data();
C_Paint_table.St_table_row.init_class_St_table_row();
C_Paint_table.St_column.init_class_St_column();
C_Paint_table.St_drawing_item.init_class_St_drawing_item();
C_Paint_tree.St_tree_node.init_class_St_tree_node();
C_Canvas.St_arc.init_class_St_arc();
C_Date_time.St_date_time.init_class_St_date_time();
C_Random_soft.St_seed.init_class_St_seed();
C_Long_int.St_long.init_class_St_long();
C_File_path.St_file_detail.init_class_St_file_detail();
C_Gif.St_extension.init_class_St_extension();
C_Gif.St_extensions.init_class_St_extensions();
C_Gif.St_color_item.init_class_St_color_item();
C_Gif.St_gif_frame.init_class_St_gif_frame();
C_Gif.St_screen_descriptor.init_class_St_screen_descriptor();
C_Hardware.St_memory.init_class_St_memory();
C_Hardware.St_power_status.init_class_St_power_status();
// Second pass: now that every none object exists, the reference fields of each none and dummy
// object can be pointed at other classes' none links. This class goes first and the rest follow in
// pairs, none object then dummy.
Do_init_fields_not_simple(NoneObj_C_Main_plasma_tides);
Do_init_fields_not_simple(DummyObj_C_Main_plasma_tides);
C_Basic_types.Do_init_fields_not_simple(C_Basic_types.NoneObj_C_Basic_types);
C_Basic_types.Do_init_fields_not_simple(C_Basic_types.DummyObj_C_Basic_types);
C_Form_common.Do_init_fields_not_simple(C_Form_common.NoneObj_C_Form_common);
C_Form_common.Do_init_fields_not_simple(C_Form_common.DummyObj_C_Form_common);
C_Satellite_param.Do_init_fields_not_simple(C_Satellite_param.NoneObj_C_Satellite_param);
C_Satellite_param.Do_init_fields_not_simple(C_Satellite_param.DummyObj_C_Satellite_param);
C_Satellite_param.St_satellite_param.Do_init_fields_not_simple(C_Satellite_param.St_satellite_param.NoneObj_St_satellite_param);
C_Satellite_param.St_satellite_param.Do_init_fields_not_simple(C_Satellite_param.St_satellite_param.DummyObj_St_satellite_param);
C_Elliptic_orbit.Do_init_fields_not_simple(C_Elliptic_orbit.NoneObj_C_Elliptic_orbit);
C_Elliptic_orbit.Do_init_fields_not_simple(C_Elliptic_orbit.DummyObj_C_Elliptic_orbit);
C_Elliptic_orbit.St_e_point.Do_init_fields_not_simple(C_Elliptic_orbit.St_e_point.NoneObj_St_e_point);
C_Elliptic_orbit.St_e_point.Do_init_fields_not_simple(C_Elliptic_orbit.St_e_point.DummyObj_St_e_point);
C_Localize_str.Do_init_fields_not_simple(C_Localize_str.NoneObj_C_Localize_str);
C_Localize_str.Do_init_fields_not_simple(C_Localize_str.DummyObj_C_Localize_str);
C_HSV.Do_init_fields_not_simple(C_HSV.NoneObj_C_HSV);
C_HSV.Do_init_fields_not_simple(C_HSV.DummyObj_C_HSV);
C_HSV.St_hsv.Do_init_fields_not_simple(C_HSV.St_hsv.NoneObj_St_hsv);
C_HSV.St_hsv.Do_init_fields_not_simple(C_HSV.St_hsv.DummyObj_St_hsv);
C_HSV.St_hsl.Do_init_fields_not_simple(C_HSV.St_hsl.NoneObj_St_hsl);
C_HSV.St_hsl.Do_init_fields_not_simple(C_HSV.St_hsl.DummyObj_St_hsl);
C_Vector.Do_init_fields_not_simple(C_Vector.NoneObj_C_Vector);
C_Vector.Do_init_fields_not_simple(C_Vector.DummyObj_C_Vector);
C_Matrix.Do_init_fields_not_simple(C_Matrix.NoneObj_C_Matrix);
C_Matrix.Do_init_fields_not_simple(C_Matrix.DummyObj_C_Matrix);
C_Calculations_diff.Do_init_fields_not_simple(C_Calculations_diff.NoneObj_C_Calculations_diff);
C_Calculations_diff.Do_init_fields_not_simple(C_Calculations_diff.DummyObj_C_Calculations_diff);
C_Bitmap_direct.Do_init_fields_not_simple(C_Bitmap_direct.NoneObj_C_Bitmap_direct);
C_Bitmap_direct.Do_init_fields_not_simple(C_Bitmap_direct.DummyObj_C_Bitmap_direct);
C_Transform_model.Do_init_fields_not_simple(C_Transform_model.NoneObj_C_Transform_model);
C_Transform_model.Do_init_fields_not_simple(C_Transform_model.DummyObj_C_Transform_model);
C_Bmp.Do_init_fields_not_simple(C_Bmp.NoneObj_C_Bmp);
C_Bmp.Do_init_fields_not_simple(C_Bmp.DummyObj_C_Bmp);
// Gives the screen's none object its reference fields before M_Main copies its hard link into the
// Screen local.
C_Screen.Do_init_fields_not_simple(C_Screen.NoneObj_C_Screen);
C_Screen.Do_init_fields_not_simple(C_Screen.DummyObj_C_Screen);
C_Long_operation.Do_init_fields_not_simple(C_Long_operation.NoneObj_C_Long_operation);
C_Long_operation.Do_init_fields_not_simple(C_Long_operation.DummyObj_C_Long_operation);
C_Form.Do_init_fields_not_simple(C_Form.NoneObj_C_Form);
C_Form.Do_init_fields_not_simple(C_Form.DummyObj_C_Form);
C_Form.St_sizes_col.Do_init_fields_not_simple(C_Form.St_sizes_col.NoneObj_St_sizes_col);
C_Form.St_sizes_col.Do_init_fields_not_simple(C_Form.St_sizes_col.DummyObj_St_sizes_col);
C_Form.St_key_info.Do_init_fields_not_simple(C_Form.St_key_info.NoneObj_St_key_info);
C_Form.St_key_info.Do_init_fields_not_simple(C_Form.St_key_info.DummyObj_St_key_info);
C_Form.St_event_q.Do_init_fields_not_simple(C_Form.St_event_q.NoneObj_St_event_q);
C_Form.St_event_q.Do_init_fields_not_simple(C_Form.St_event_q.DummyObj_St_event_q);
C_Form.St_i_rect.Do_init_fields_not_simple(C_Form.St_i_rect.NoneObj_St_i_rect);
C_Form.St_i_rect.Do_init_fields_not_simple(C_Form.St_i_rect.DummyObj_St_i_rect);
C_Form.St_c_rep.Do_init_fields_not_simple(C_Form.St_c_rep.NoneObj_St_c_rep);
C_Form.St_c_rep.Do_init_fields_not_simple(C_Form.St_c_rep.DummyObj_St_c_rep);
C_Dialog.Do_init_fields_not_simple(C_Dialog.NoneObj_C_Dialog);
C_Dialog.Do_init_fields_not_simple(C_Dialog.DummyObj_C_Dialog);
C_Dialog_common.Do_init_fields_not_simple(C_Dialog_common.NoneObj_C_Dialog_common);
C_Dialog_common.Do_init_fields_not_simple(C_Dialog_common.DummyObj_C_Dialog_common);
C_Menu.Do_init_fields_not_simple(C_Menu.NoneObj_C_Menu);
C_Menu.Do_init_fields_not_simple(C_Menu.DummyObj_C_Menu);
C_Control.Do_init_fields_not_simple(C_Control.NoneObj_C_Control);
C_Control.Do_init_fields_not_simple(C_Control.DummyObj_C_Control);
C_Control.St_from_to.Do_init_fields_not_simple(C_Control.St_from_to.NoneObj_St_from_to);
C_Control.St_from_to.Do_init_fields_not_simple(C_Control.St_from_to.DummyObj_St_from_to);
C_Label.Do_init_fields_not_simple(C_Label.NoneObj_C_Label);
C_Label.Do_init_fields_not_simple(C_Label.DummyObj_C_Label);
C_Button.Do_init_fields_not_simple(C_Button.NoneObj_C_Button);
C_Button.Do_init_fields_not_simple(C_Button.DummyObj_C_Button);
C_Checkbox.Do_init_fields_not_simple(C_Checkbox.NoneObj_C_Checkbox);
C_Checkbox.Do_init_fields_not_simple(C_Checkbox.DummyObj_C_Checkbox);
C_Edit.Do_init_fields_not_simple(C_Edit.NoneObj_C_Edit);
C_Edit.Do_init_fields_not_simple(C_Edit.DummyObj_C_Edit);
C_Date.Do_init_fields_not_simple(C_Date.NoneObj_C_Date);
C_Date.Do_init_fields_not_simple(C_Date.DummyObj_C_Date);
C_Memo.Do_init_fields_not_simple(C_Memo.NoneObj_C_Memo);
C_Memo.Do_init_fields_not_simple(C_Memo.DummyObj_C_Memo);
C_Combo.Do_init_fields_not_simple(C_Combo.NoneObj_C_Combo);
C_Combo.Do_init_fields_not_simple(C_Combo.DummyObj_C_Combo);
C_Listbox.Do_init_fields_not_simple(C_Listbox.NoneObj_C_Listbox);
C_Listbox.Do_init_fields_not_simple(C_Listbox.DummyObj_C_Listbox);
C_Progress.Do_init_fields_not_simple(C_Progress.NoneObj_C_Progress);
C_Progress.Do_init_fields_not_simple(C_Progress.DummyObj_C_Progress);
C_Paintbox.Do_init_fields_not_simple(C_Paintbox.NoneObj_C_Paintbox);
C_Paintbox.Do_init_fields_not_simple(C_Paintbox.DummyObj_C_Paintbox);
C_Paint_turtle.Do_init_fields_not_simple(C_Paint_turtle.NoneObj_C_Paint_turtle);
C_Paint_turtle.Do_init_fields_not_simple(C_Paint_turtle.DummyObj_C_Paint_turtle);
C_Paint_turtle.St_turtle_data.Do_init_fields_not_simple(C_Paint_turtle.St_turtle_data.NoneObj_St_turtle_data);
C_Paint_turtle.St_turtle_data.Do_init_fields_not_simple(C_Paint_turtle.St_turtle_data.DummyObj_St_turtle_data);
C_Paint_lines.Do_init_fields_not_simple(C_Paint_lines.NoneObj_C_Paint_lines);
C_Paint_lines.Do_init_fields_not_simple(C_Paint_lines.DummyObj_C_Paint_lines);
C_Paint_table.Do_init_fields_not_simple(C_Paint_table.NoneObj_C_Paint_table);
C_Paint_table.Do_init_fields_not_simple(C_Paint_table.DummyObj_C_Paint_table);
C_Paint_table.St_table_row.Do_init_fields_not_simple(C_Paint_table.St_table_row.NoneObj_St_table_row);
C_Paint_table.St_table_row.Do_init_fields_not_simple(C_Paint_table.St_table_row.DummyObj_St_table_row);
C_Paint_table.St_column.Do_init_fields_not_simple(C_Paint_table.St_column.NoneObj_St_column);
C_Paint_table.St_column.Do_init_fields_not_simple(C_Paint_table.St_column.DummyObj_St_column);
C_Paint_table.St_drawing_item.Do_init_fields_not_simple(C_Paint_table.St_drawing_item.NoneObj_St_drawing_item);
C_Paint_table.St_drawing_item.Do_init_fields_not_simple(C_Paint_table.St_drawing_item.DummyObj_St_drawing_item);
C_Paint_tabs.Do_init_fields_not_simple(C_Paint_tabs.NoneObj_C_Paint_tabs);
C_Paint_tabs.Do_init_fields_not_simple(C_Paint_tabs.DummyObj_C_Paint_tabs);
C_Paint_tree.Do_init_fields_not_simple(C_Paint_tree.NoneObj_C_Paint_tree);
C_Paint_tree.Do_init_fields_not_simple(C_Paint_tree.DummyObj_C_Paint_tree);
C_Paint_tree.St_tree_node.Do_init_fields_not_simple(C_Paint_tree.St_tree_node.NoneObj_St_tree_node);
C_Paint_tree.St_tree_node.Do_init_fields_not_simple(C_Paint_tree.St_tree_node.DummyObj_St_tree_node);
C_Dialog_file.Do_init_fields_not_simple(C_Dialog_file.NoneObj_C_Dialog_file);
C_Dialog_file.Do_init_fields_not_simple(C_Dialog_file.DummyObj_C_Dialog_file);
C_Dialog_dir.Do_init_fields_not_simple(C_Dialog_dir.NoneObj_C_Dialog_dir);
C_Dialog_dir.Do_init_fields_not_simple(C_Dialog_dir.DummyObj_C_Dialog_dir);
C_Timer.Do_init_fields_not_simple(C_Timer.NoneObj_C_Timer);
C_Timer.Do_init_fields_not_simple(C_Timer.DummyObj_C_Timer);
C_Separator.Do_init_fields_not_simple(C_Separator.NoneObj_C_Separator);
C_Separator.Do_init_fields_not_simple(C_Separator.DummyObj_C_Separator);
C_Canvas.Do_init_fields_not_simple(C_Canvas.NoneObj_C_Canvas);
C_Canvas.Do_init_fields_not_simple(C_Canvas.DummyObj_C_Canvas);
C_Canvas.St_arc.Do_init_fields_not_simple(C_Canvas.St_arc.NoneObj_St_arc);
C_Canvas.St_arc.Do_init_fields_not_simple(C_Canvas.St_arc.DummyObj_St_arc);
C_Colors.Do_init_fields_not_simple(C_Colors.NoneObj_C_Colors);
C_Colors.Do_init_fields_not_simple(C_Colors.DummyObj_C_Colors);
C_Geometry.Do_init_fields_not_simple(C_Geometry.NoneObj_C_Geometry);
C_Geometry.Do_init_fields_not_simple(C_Geometry.DummyObj_C_Geometry);
C_Geometry.St_point.Do_init_fields_not_simple(C_Geometry.St_point.NoneObj_St_point);
C_Geometry.St_point.Do_init_fields_not_simple(C_Geometry.St_point.DummyObj_St_point);
C_Geometry.St_rect.Do_init_fields_not_simple(C_Geometry.St_rect.NoneObj_St_rect);
C_Geometry.St_rect.Do_init_fields_not_simple(C_Geometry.St_rect.DummyObj_St_rect);
C_Font.Do_init_fields_not_simple(C_Font.NoneObj_C_Font);
C_Font.Do_init_fields_not_simple(C_Font.DummyObj_C_Font);
C_Bitmap.Do_init_fields_not_simple(C_Bitmap.NoneObj_C_Bitmap);
C_Bitmap.Do_init_fields_not_simple(C_Bitmap.DummyObj_C_Bitmap);
C_String_functions.Do_init_fields_not_simple(C_String_functions.NoneObj_C_String_functions);
C_String_functions.Do_init_fields_not_simple(C_String_functions.DummyObj_C_String_functions);
C_System_functions.Do_init_fields_not_simple(C_System_functions.NoneObj_C_System_functions);
C_System_functions.Do_init_fields_not_simple(C_System_functions.DummyObj_C_System_functions);
C_Date_time.Do_init_fields_not_simple(C_Date_time.NoneObj_C_Date_time);
C_Date_time.Do_init_fields_not_simple(C_Date_time.DummyObj_C_Date_time);
C_Date_time.St_date_time.Do_init_fields_not_simple(C_Date_time.St_date_time.NoneObj_St_date_time);
C_Date_time.St_date_time.Do_init_fields_not_simple(C_Date_time.St_date_time.DummyObj_St_date_time);
C_Mathematics.Do_init_fields_not_simple(C_Mathematics.NoneObj_C_Mathematics);
C_Mathematics.Do_init_fields_not_simple(C_Mathematics.DummyObj_C_Mathematics);
C_Sorting.Do_init_fields_not_simple(C_Sorting.NoneObj_C_Sorting);
C_Sorting.Do_init_fields_not_simple(C_Sorting.DummyObj_C_Sorting);
C_Keyboard.Do_init_fields_not_simple(C_Keyboard.NoneObj_C_Keyboard);
C_Keyboard.Do_init_fields_not_simple(C_Keyboard.DummyObj_C_Keyboard);
C_Console.Do_init_fields_not_simple(C_Console.NoneObj_C_Console);
C_Console.Do_init_fields_not_simple(C_Console.DummyObj_C_Console);
C_Random_soft.Do_init_fields_not_simple(C_Random_soft.NoneObj_C_Random_soft);
C_Random_soft.Do_init_fields_not_simple(C_Random_soft.DummyObj_C_Random_soft);
C_Random_soft.St_seed.Do_init_fields_not_simple(C_Random_soft.St_seed.NoneObj_St_seed);
C_Random_soft.St_seed.Do_init_fields_not_simple(C_Random_soft.St_seed.DummyObj_St_seed);
C_Config.Do_init_fields_not_simple(C_Config.NoneObj_C_Config);
C_Config.Do_init_fields_not_simple(C_Config.DummyObj_C_Config);
C_In_file_config.Do_init_fields_not_simple(C_In_file_config.NoneObj_C_In_file_config);
C_In_file_config.Do_init_fields_not_simple(C_In_file_config.DummyObj_C_In_file_config);
C_Clipboard.Do_init_fields_not_simple(C_Clipboard.NoneObj_C_Clipboard);
C_Clipboard.Do_init_fields_not_simple(C_Clipboard.DummyObj_C_Clipboard);
C_Long_int.Do_init_fields_not_simple(C_Long_int.NoneObj_C_Long_int);
C_Long_int.Do_init_fields_not_simple(C_Long_int.DummyObj_C_Long_int);
C_Long_int.St_long.Do_init_fields_not_simple(C_Long_int.St_long.NoneObj_St_long);
C_Long_int.St_long.Do_init_fields_not_simple(C_Long_int.St_long.DummyObj_St_long);
C_File_path.Do_init_fields_not_simple(C_File_path.NoneObj_C_File_path);
C_File_path.Do_init_fields_not_simple(C_File_path.DummyObj_C_File_path);
C_File_path.St_file_detail.Do_init_fields_not_simple(C_File_path.St_file_detail.NoneObj_St_file_detail);
C_File_path.St_file_detail.Do_init_fields_not_simple(C_File_path.St_file_detail.DummyObj_St_file_detail);
C_Text_file.Do_init_fields_not_simple(C_Text_file.NoneObj_C_Text_file);
C_Text_file.Do_init_fields_not_simple(C_Text_file.DummyObj_C_Text_file);
C_Stream.Do_init_fields_not_simple(C_Stream.NoneObj_C_Stream);
C_Stream.Do_init_fields_not_simple(C_Stream.DummyObj_C_Stream);
C_File_stream.Do_init_fields_not_simple(C_File_stream.NoneObj_C_File_stream);
C_File_stream.Do_init_fields_not_simple(C_File_stream.DummyObj_C_File_stream);
C_Memory_stream.Do_init_fields_not_simple(C_Memory_stream.NoneObj_C_Memory_stream);
C_Memory_stream.Do_init_fields_not_simple(C_Memory_stream.DummyObj_C_Memory_stream);
C_Memory_stream_contig.Do_init_fields_not_simple(C_Memory_stream_contig.NoneObj_C_Memory_stream_contig);
C_Memory_stream_contig.Do_init_fields_not_simple(C_Memory_stream_contig.DummyObj_C_Memory_stream_contig);
C_AL4_form.Do_init_fields_not_simple(C_AL4_form.NoneObj_C_AL4_form);
C_AL4_form.Do_init_fields_not_simple(C_AL4_form.DummyObj_C_AL4_form);
C_Global_var.Do_init_fields_not_simple(C_Global_var.NoneObj_C_Global_var);
C_Global_var.Do_init_fields_not_simple(C_Global_var.DummyObj_C_Global_var);
C_Alien_windows.Do_init_fields_not_simple(C_Alien_windows.NoneObj_C_Alien_windows);
C_Alien_windows.Do_init_fields_not_simple(C_Alien_windows.DummyObj_C_Alien_windows);
C_Gif.Do_init_fields_not_simple(C_Gif.NoneObj_C_Gif);
C_Gif.Do_init_fields_not_simple(C_Gif.DummyObj_C_Gif);
C_Gif.St_gif_frame.Do_init_fields_not_simple(C_Gif.St_gif_frame.NoneObj_St_gif_frame);
C_Gif.St_gif_frame.Do_init_fields_not_simple(C_Gif.St_gif_frame.DummyObj_St_gif_frame);
C_Gif.St_screen_descriptor.Do_init_fields_not_simple(C_Gif.St_screen_descriptor.NoneObj_St_screen_descriptor);
C_Gif.St_screen_descriptor.Do_init_fields_not_simple(C_Gif.St_screen_descriptor.DummyObj_St_screen_descriptor);
C_Gif.St_color_item.Do_init_fields_not_simple(C_Gif.St_color_item.NoneObj_St_color_item);
C_Gif.St_color_item.Do_init_fields_not_simple(C_Gif.St_color_item.DummyObj_St_color_item);
C_Gif.St_extensions.Do_init_fields_not_simple(C_Gif.St_extensions.NoneObj_St_extensions);
C_Gif.St_extensions.Do_init_fields_not_simple(C_Gif.St_extensions.DummyObj_St_extensions);
C_Gif.St_extension.Do_init_fields_not_simple(C_Gif.St_extension.NoneObj_St_extension);
C_Gif.St_extension.Do_init_fields_not_simple(C_Gif.St_extension.DummyObj_St_extension);
C_Jpeg.Do_init_fields_not_simple(C_Jpeg.NoneObj_C_Jpeg);
C_Jpeg.Do_init_fields_not_simple(C_Jpeg.DummyObj_C_Jpeg);
C_Png.Do_init_fields_not_simple(C_Png.NoneObj_C_Png);
C_Png.Do_init_fields_not_simple(C_Png.DummyObj_C_Png);
C_Tiff.Do_init_fields_not_simple(C_Tiff.NoneObj_C_Tiff);
C_Tiff.Do_init_fields_not_simple(C_Tiff.DummyObj_C_Tiff);
C_WebP.Do_init_fields_not_simple(C_WebP.NoneObj_C_WebP);
C_WebP.Do_init_fields_not_simple(C_WebP.DummyObj_C_WebP);
C_Stamp_parameters.Do_init_fields_not_simple(C_Stamp_parameters.NoneObj_C_Stamp_parameters);
C_Stamp_parameters.Do_init_fields_not_simple(C_Stamp_parameters.DummyObj_C_Stamp_parameters);
C_Holder_bitmaps.Do_init_fields_not_simple(C_Holder_bitmaps.NoneObj_C_Holder_bitmaps);
C_Holder_bitmaps.Do_init_fields_not_simple(C_Holder_bitmaps.DummyObj_C_Holder_bitmaps);
C_NATIVE_Localize_str.Do_init_fields_not_simple(C_NATIVE_Localize_str.NoneObj_C_NATIVE_Localize_str);
C_NATIVE_Localize_str.Do_init_fields_not_simple(C_NATIVE_Localize_str.DummyObj_C_NATIVE_Localize_str);
C_AL4_drawing.Do_init_fields_not_simple(C_AL4_drawing.NoneObj_C_AL4_drawing);
C_AL4_drawing.Do_init_fields_not_simple(C_AL4_drawing.DummyObj_C_AL4_drawing);
C_AL4_file_dialog.Do_init_fields_not_simple(C_AL4_file_dialog.NoneObj_C_AL4_file_dialog);
C_AL4_file_dialog.Do_init_fields_not_simple(C_AL4_file_dialog.DummyObj_C_AL4_file_dialog);
C_AL4_dir_dialog.Do_init_fields_not_simple(C_AL4_dir_dialog.NoneObj_C_AL4_dir_dialog);
C_AL4_dir_dialog.Do_init_fields_not_simple(C_AL4_dir_dialog.DummyObj_C_AL4_dir_dialog);
C_AL4_font.Do_init_fields_not_simple(C_AL4_font.NoneObj_C_AL4_font);
C_AL4_font.Do_init_fields_not_simple(C_AL4_font.DummyObj_C_AL4_font);
C_NATIVE_String_functions.Do_init_fields_not_simple(C_NATIVE_String_functions.NoneObj_C_NATIVE_String_functions);
C_NATIVE_String_functions.Do_init_fields_not_simple(C_NATIVE_String_functions.DummyObj_C_NATIVE_String_functions);
C_NATIVE_Date_time.Do_init_fields_not_simple(C_NATIVE_Date_time.NoneObj_C_NATIVE_Date_time);
C_NATIVE_Date_time.Do_init_fields_not_simple(C_NATIVE_Date_time.DummyObj_C_NATIVE_Date_time);
C_NATIVE_Mathematics.Do_init_fields_not_simple(C_NATIVE_Mathematics.NoneObj_C_NATIVE_Mathematics);
C_NATIVE_Mathematics.Do_init_fields_not_simple(C_NATIVE_Mathematics.DummyObj_C_NATIVE_Mathematics);
C_NATIVE_Console.Do_init_fields_not_simple(C_NATIVE_Console.NoneObj_C_NATIVE_Console);
C_NATIVE_Console.Do_init_fields_not_simple(C_NATIVE_Console.DummyObj_C_NATIVE_Console);
C_NATIVE_Random_soft.Do_init_fields_not_simple(C_NATIVE_Random_soft.NoneObj_C_NATIVE_Random_soft);
C_NATIVE_Random_soft.Do_init_fields_not_simple(C_NATIVE_Random_soft.DummyObj_C_NATIVE_Random_soft);
C_NATIVE_Configuration.Do_init_fields_not_simple(C_NATIVE_Configuration.NoneObj_C_NATIVE_Configuration);
C_NATIVE_Configuration.Do_init_fields_not_simple(C_NATIVE_Configuration.DummyObj_C_NATIVE_Configuration);
C_NATIVE_Clipboard.Do_init_fields_not_simple(C_NATIVE_Clipboard.NoneObj_C_NATIVE_Clipboard);
C_NATIVE_Clipboard.Do_init_fields_not_simple(C_NATIVE_Clipboard.DummyObj_C_NATIVE_Clipboard);
C_NATIVE_Errors.Do_init_fields_not_simple(C_NATIVE_Errors.NoneObj_C_NATIVE_Errors);
C_NATIVE_Errors.Do_init_fields_not_simple(C_NATIVE_Errors.DummyObj_C_NATIVE_Errors);
C_NATIVE_Long_int.Do_init_fields_not_simple(C_NATIVE_Long_int.NoneObj_C_NATIVE_Long_int);
C_NATIVE_Long_int.Do_init_fields_not_simple(C_NATIVE_Long_int.DummyObj_C_NATIVE_Long_int);
C_Hardware.Do_init_fields_not_simple(C_Hardware.NoneObj_C_Hardware);
C_Hardware.Do_init_fields_not_simple(C_Hardware.DummyObj_C_Hardware);
C_Hardware.St_memory.Do_init_fields_not_simple(C_Hardware.St_memory.NoneObj_St_memory);
C_Hardware.St_memory.Do_init_fields_not_simple(C_Hardware.St_memory.DummyObj_St_memory);
C_Hardware.St_power_status.Do_init_fields_not_simple(C_Hardware.St_power_status.NoneObj_St_power_status);
C_Hardware.St_power_status.Do_init_fields_not_simple(C_Hardware.St_power_status.DummyObj_St_power_status);
C_NATIVE_File_stream.Do_init_fields_not_simple(C_NATIVE_File_stream.NoneObj_C_NATIVE_File_stream);
C_NATIVE_File_stream.Do_init_fields_not_simple(C_NATIVE_File_stream.DummyObj_C_NATIVE_File_stream);
C_Fake_parameters.Do_init_fields_not_simple(C_Fake_parameters.NoneObj_C_Fake_parameters);
C_Fake_parameters.Do_init_fields_not_simple(C_Fake_parameters.DummyObj_C_Fake_parameters);
C_NATIVE_Alien_windows.Do_init_fields_not_simple(C_NATIVE_Alien_windows.NoneObj_C_NATIVE_Alien_windows);
C_NATIVE_Alien_windows.Do_init_fields_not_simple(C_NATIVE_Alien_windows.DummyObj_C_NATIVE_Alien_windows);
C_Lzw.Do_init_fields_not_simple(C_Lzw.NoneObj_C_Lzw);
C_Lzw.Do_init_fields_not_simple(C_Lzw.DummyObj_C_Lzw);
C_Stamp3D.Do_init_fields_not_simple(C_Stamp3D.NoneObj_C_Stamp3D);
C_Stamp3D.Do_init_fields_not_simple(C_Stamp3D.DummyObj_C_Stamp3D);
C_Bitmap_24.Do_init_fields_not_simple(C_Bitmap_24.NoneObj_C_Bitmap_24);
C_Bitmap_24.Do_init_fields_not_simple(C_Bitmap_24.DummyObj_C_Bitmap_24);
C_Icon.Do_init_fields_not_simple(C_Icon.NoneObj_C_Icon);
C_Icon.Do_init_fields_not_simple(C_Icon.DummyObj_C_Icon);
C_NATIVE_Stream_on_C_Stream.Do_init_fields_not_simple(C_NATIVE_Stream_on_C_Stream.NoneObj_C_NATIVE_Stream_on_C_Stream);
C_NATIVE_Stream_on_C_Stream.Do_init_fields_not_simple(C_NATIVE_Stream_on_C_Stream.DummyObj_C_NATIVE_Stream_on_C_Stream);
C_NATIVE_Hardware.Do_init_fields_not_simple(C_NATIVE_Hardware.NoneObj_C_NATIVE_Hardware);
C_NATIVE_Hardware.Do_init_fields_not_simple(C_NATIVE_Hardware.DummyObj_C_NATIVE_Hardware);
try {
AL4_system.Need_console/*LXCS.15.4135*/ = true;
// Only Stop exceptions are caught below; any other exception passes out of Main.
M_Main();
}
catch (Stop /*t*/ Exception) {
// Called for every Stop, including one with an empty message, which is then not printed.
AL4_system.Any_exception(Exception);
if (Exception.Stop_message/*LXCS.92.24949*/!= "") {
AL4_system.WriteLine( "STOP: " + Exception.Stop_message);
// Waits for a line of input, so the STOP message stays on screen until the user presses Enter.
Console.ReadLine();
}
}
} //#

///<summary>Single base method for all activations of class_C_Main_plasma_tides (functions, procedures, events).</summary>
new public Methods_C_Main_plasma_tides Do {
// Returns DO cast to this class's methods type: for a normal object, the instance made by the
// constructor; for the none and dummy objects, the Noneclass object installed by
// init_class_C_Main_plasma_tides.
get { return (Methods_C_Main_plasma_tides)DO; }
} //#

/// <summary>Constructor simple members</summary>
public C_Main_plasma_tides() {
// Runs on every creation path, New and New_nofields alike, before the links, write and This_obj
// are set.
DO = new Methods_C_Main_plasma_tides(this);
}
} //$C_Main_plasma_tides
} // namespace EvviTor
