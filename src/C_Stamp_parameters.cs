/*
 * Defines a form object whose fields hold references to its labels, edit boxes, checkboxes, combo
 * boxes, paint turtles, paintboxes, a progress bar, a save-file dialog, five file streams and a
 * bitmap holder, plus scalar editing and working state. New builds an instance by creating its
 * hard and weak links, pointing its method object at it, and then running the scalar initialiser
 * followed by the reference initialiser. init_class_C_Stamp_parameters builds the shared NONE and
 * Dummy instances with New_nofields and gives both a Noneclass method object, whose overrides do
 * nothing or return neutral values. Every reference field starts out pointing at the NONE instance
 * of its own type, so those NONE instances must already exist before New runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;

using AL4;

namespace EvviTor
{
   /// <summary>
   /// Carries the data and construction of the form, while its behaviour is reached through Do,
   /// which yields a Methods_C_Stamp_parameters or, on the NONE and Dummy instances, a
   /// Noneclass_C_Stamp_parameters.
   /// </summary>
   public class C_Stamp_parameters : C_Form_common
   {
      public static Int32 First_localize_item_C_Stamp_parameters = 215;
      /// <summary>
      /// Shared NONE instance returned by NONE_obj_instance; init_class_C_Stamp_parameters builds
      /// it with a hard link count of -1 and with Is_NONE_object set.
      /// </summary>
      public static C_Stamp_parameters NoneObj_C_Stamp_parameters;
      /// <summary>
      /// Second instance that receives field assignments made through the NONE instance's write
      /// target, because init_class_C_Stamp_parameters redirects that target here.
      /// </summary>
      public static C_Stamp_parameters DummyObj_C_Stamp_parameters;
      /// <summary>
      /// After New, each control reference from here through F_Label_1 holds the NONE link of its
      /// declared control type, and DESTRUCT resets each one to that NONE object again.
      /// </summary>
      public Ref_obj F_Label_x_offset;
      public Ref_obj F_Label_y_offset;
      public Ref_obj F_X_offset;
      public Ref_obj F_Y_offset;
      public Ref_obj F_Label_value;
      public Ref_obj F_Value;
      public Ref_obj F_Label_shift;
      public Ref_obj F_Shift_final;
      public Ref_obj F_Use_file;
      public Ref_obj F_Button_stamp;
      public Ref_obj F_Remove_old_stamp;
      public Ref_obj F_Progress_1;
      public Ref_obj F_Copy_bitmap;
      public Ref_obj F_Inc_dec_shift;
      public Ref_obj F_Convert_colors;
      public Ref_obj F_Dialog_file_save;
      public Ref_obj F_P_Hints;
      public Ref_obj F_LabelPostProcess;
      public Ref_obj F_Post_processing_3;
      public Ref_obj F_Run_post_process_3;
      public Ref_obj F_Label_View_transparent;
      public Ref_obj F_Transparency_percents;
      public Ref_obj F_Scale_transparent;
      public Ref_obj F_Transparency_on_off;
      public Ref_obj F_Label_iterations;
      public Ref_obj F_Iterations_count1;
      public Ref_obj F_Paintbox_1;
      public Ref_obj F_Paintbox_2;
      public Ref_obj F_Label_multiplier;
      public Ref_obj F_Edit_multiplier;
      public Ref_obj F_Label_stamp_type;
      public Ref_obj F_Stamp_type;
      public Ref_obj F_Recenter;
      public Ref_obj F_Shift_commands;
      public Ref_obj F_Post_processing_1;
      public Ref_obj F_Run_post_process_1;
      public Ref_obj F_Post_processing_2;
      public Ref_obj F_Run_post_process_2;
      public Ref_obj F_Downscale_first;
      public Ref_obj F_Label_1;
      /// <summary>
      /// F_Main_ starts as a hard NONE link like the others, but it is the one Ref_obj field that
      /// DESTRUCT reassigns with Object_assign_weak instead of Object_assign_hard.
      /// </summary>
      public Ref_obj F_Main_;
      /// <summary>
      /// String and boolean lists are created empty by Do_init_fields_not_simple, and DESTRUCT
      /// clears them in place rather than replacing them.
      /// </summary>
      public DynAStr  F_Back_file;
      public DynABool  F_Back_24;
      /// <summary>
      /// F_editing starts as the NONE edit link and is reset to it in DESTRUCT; the three Int64
      /// fields after it start at zero.
      /// </summary>
      public Ref_obj F_editing;
      public Int64 F_edit_fr;
      public Int64 F_edit_to;
      public Int64 F_edit_base;
      /// <summary>
      /// Point struct created fresh by New; DESTRUCT discards it with Discard_struct instead of
      /// reassigning it.
      /// </summary>
      public Ref_obj F_mouse_down;
      public Boolean F_Working_a_serie;
      public Boolean F_Cancelling;
      /// <summary>
      /// The bitmap holder and the five file stream references each start as, and are reset to, the
      /// NONE object of their type.
      /// </summary>
      public Ref_obj F_Holder;
      public Ref_obj F_File_stream;
      public Ref_obj F_Sfile_stream;
      public Ref_obj F_Rfile_stream;
      public Ref_obj F_Tfile_stream;
      public Ref_obj F_Cfile_stream;
      public Int64 F_Executing;
      public string F_hint_cur = "";
      public string F_s_alias = "";
      public string F_r_current = "";
      public string F_File_src = "";
      public string F_Sfile_src = "";
      public string F_Rfile_src = "";
      public string F_Tfile_src = "";
      public string F_Cfile_src = "";
      /// <summary>
      /// Hides the base property and casts the untyped write target to this class; on an instance
      /// from New it returns the object itself, while on the NONE instance it returns the Dummy
      /// instance.
      /// </summary>
      public new C_Stamp_parameters Write { get { return (C_Stamp_parameters) write; } set { write = value; } }

      /// <summary>
      /// Builds a fully initialised instance and returns its hard link. The hard link is made with
      /// 0 here, whereas New_nofields uses 2; both use 1 for the weak link.
      /// </summary>
      public static Ref_obj New(  )
      {
         C_Stamp_parameters Result = new C_Stamp_parameters();
         Result.hard_link = new Ref_obj( Result, 0 );
         Result.weak_link = new Ref_obj( Result, 1 );
         // Pointing write at the object itself means writes on an ordinary instance go straight to
         // it; only the NONE instance is redirected elsewhere.
         Result.Write = Result;
         // The method object reaches this instance through This_obj, which is taken from the weak
         // link rather than from Result directly.
         Result.Do.This_obj = Result.weak_link.Obj;
         // Scalars are set first, then references. The second step reads other classes' NONE
         // instances and would throw a NullReferenceException if any of them were still null.
         Do_init_fields_simple( Result );
         Do_init_fields_not_simple( Result );        
         return Result.hard_link;
      }
      
      /// <summary>
      /// Resets inherited form state and this class's scalars. Flags become false except
      /// F_Can_stop_long_operation and F_Ask_app_name, which start true; numbers become zero;
      /// strings become empty, except F_how_to_handle, which is given a fixed character string.
      /// </summary>
      public static void Do_init_fields_simple( C_Stamp_parameters Result )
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
         Result.F_Ask_app_name = true;
         Result.F_Ask_caption = "";
         Result.F_Hint = "";
         Result.F_edit_fr = 0;
         Result.F_edit_to = 0;
         Result.F_edit_base = 0;
         Result.F_hint_cur = "";
         Result.F_Working_a_serie = false;
         Result.F_Cancelling = false;
         Result.F_s_alias = "";
         Result.F_r_current = "";
         Result.F_File_src = "";
         Result.F_Sfile_src = "";
         Result.F_Rfile_src = "";
         Result.F_Tfile_src = "";
         Result.F_Cfile_src = "";
         Result.F_Executing = 0;
      }
      
      /// <summary>
      /// Gives each reference field its starting value: either the NONE link of its declared type,
      /// a new geometry struct from New, or a new empty list. Object lists are constructed with the
      /// NONE link of their element type.
      /// </summary>
      public static void Do_init_fields_not_simple( C_Stamp_parameters Result )
      {
         Result.F_Child = (new   DynAObjHard(C_Control.NoneObj_C_Control.hard_link));
         Result.F_Screen_ = C_Screen.NoneObj_C_Screen.hard_link;
         Result.F_local_form_bounds = (C_Geometry.St_rect.New());
         Result.F_local_monitors = (new   DynAObjHard(C_Geometry.St_rect.NoneObj_St_rect.hard_link));
         Result.F_sender_ = C_Control.NoneObj_C_Control.hard_link;
         Result.F_current_modal_dialog_ = C_Form.NoneObj_C_Form.hard_link;
         Result.F_columns = (new  DynAInt());
         Result.F_aliases = (new  DynAStr());
         Result.F_aligns = (new  DynABool());
         Result.F_Default_button = C_Button.NoneObj_C_Button.hard_link;
         Result.F_Cancel_button = C_Button.NoneObj_C_Button.hard_link;
         Result.F_Key = (C_Form.St_key_info.New());
         Result.F_grayable = (new   DynAObjHard(C_Control.NoneObj_C_Control.hard_link));
         Result.F_can_hide = (new   DynAObjHard(C_Control.NoneObj_C_Control.hard_link));
         Result.F_stack_senders = (new   DynAObjHard(C_Control.NoneObj_C_Control.hard_link));
         Result.F_stack_kinds = (new  DynAByte());
         Result.F_queue_events = (new   DynAObjHard(C_Form.St_event_q.NoneObj_St_event_q.hard_link));
         Result.F_handling_events = (new   DynAObjHard(C_Form.St_event_q.NoneObj_St_event_q.hard_link));
         Result.F_parent_form_ = C_Form.NoneObj_C_Form.hard_link;
         Result.F_last_c = C_Control.NoneObj_C_Control.hard_link;
         Result.F_Ask_size = (C_Geometry.St_point.New());
         Result.F_on_wh = C_Control.NoneObj_C_Control.hard_link;
         Result.F_reactivate = C_Control.NoneObj_C_Control.hard_link;
         Result.F_timer_reactivate = C_Timer.NoneObj_C_Timer.hard_link;
         Result.F_Label_x_offset = C_Label.NoneObj_C_Label.hard_link;
         Result.F_Label_y_offset = C_Label.NoneObj_C_Label.hard_link;
         Result.F_X_offset = C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Y_offset = C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_value = C_Label.NoneObj_C_Label.hard_link;
         Result.F_Value = C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_shift = C_Label.NoneObj_C_Label.hard_link;
         Result.F_Shift_final = C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Use_file = C_Checkbox.NoneObj_C_Checkbox.hard_link;
         Result.F_Button_stamp = C_Button.NoneObj_C_Button.hard_link;
         Result.F_Remove_old_stamp = C_Checkbox.NoneObj_C_Checkbox.hard_link;
         Result.F_Progress_1 = C_Progress.NoneObj_C_Progress.hard_link;
         Result.F_Copy_bitmap = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
         Result.F_Inc_dec_shift = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
         Result.F_Convert_colors = C_Combo.NoneObj_C_Combo.hard_link;
         Result.F_Dialog_file_save = C_Dialog_file.NoneObj_C_Dialog_file.hard_link;
         Result.F_P_Hints = C_Paintbox.NoneObj_C_Paintbox.hard_link;
         Result.F_LabelPostProcess = C_Label.NoneObj_C_Label.hard_link;
         Result.F_Post_processing_3 = C_Combo.NoneObj_C_Combo.hard_link;
         Result.F_Run_post_process_3 = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
         Result.F_Label_View_transparent = C_Label.NoneObj_C_Label.hard_link;
         Result.F_Transparency_percents = C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Scale_transparent = C_Checkbox.NoneObj_C_Checkbox.hard_link;
         Result.F_Transparency_on_off = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
         Result.F_Label_iterations = C_Label.NoneObj_C_Label.hard_link;
         Result.F_Iterations_count1 = C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Paintbox_1 = C_Paintbox.NoneObj_C_Paintbox.hard_link;
         Result.F_Paintbox_2 = C_Paintbox.NoneObj_C_Paintbox.hard_link;
         Result.F_Label_multiplier = C_Label.NoneObj_C_Label.hard_link;
         Result.F_Edit_multiplier = C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_Label_stamp_type = C_Label.NoneObj_C_Label.hard_link;
         Result.F_Stamp_type = C_Combo.NoneObj_C_Combo.hard_link;
         Result.F_Recenter = C_Checkbox.NoneObj_C_Checkbox.hard_link;
         Result.F_Shift_commands = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
         Result.F_Post_processing_1 = C_Combo.NoneObj_C_Combo.hard_link;
         Result.F_Run_post_process_1 = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
         Result.F_Post_processing_2 = C_Combo.NoneObj_C_Combo.hard_link;
         Result.F_Run_post_process_2 = C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link;
         Result.F_Downscale_first = C_Combo.NoneObj_C_Combo.hard_link;
         Result.F_Label_1 = C_Label.NoneObj_C_Label.hard_link;
         Result.F_Main_ = C_Main_plasma_tides.NoneObj_C_Main_plasma_tides.hard_link;
         Result.F_Back_file = (new  DynAStr());
         Result.F_Back_24 = (new  DynABool());
         Result.F_editing = C_Edit.NoneObj_C_Edit.hard_link;
         Result.F_mouse_down = (C_Geometry.St_point.New());
         Result.F_Holder = C_Holder_bitmaps.NoneObj_C_Holder_bitmaps.hard_link;
         Result.F_File_stream = C_File_stream.NoneObj_C_File_stream.hard_link;
         Result.F_Sfile_stream = C_File_stream.NoneObj_C_File_stream.hard_link;
         Result.F_Rfile_stream = C_File_stream.NoneObj_C_File_stream.hard_link;
         Result.F_Tfile_stream = C_File_stream.NoneObj_C_File_stream.hard_link;
         Result.F_Cfile_stream = C_File_stream.NoneObj_C_File_stream.hard_link;
      }
      
      /// <summary>
      /// Builds an instance without running either initialiser. This class's Ref_obj and list
      /// fields therefore stay null, the Int64 and Boolean fields stay at their defaults, and the
      /// string fields keep their declared empty initial values. init_class_C_Stamp_parameters uses
      /// it to build the NONE and Dummy instances.
      /// </summary>
      public static Ref_obj New_nofields(  )
      {
         C_Stamp_parameters Result = new C_Stamp_parameters();
         Result.hard_link = new Ref_obj( Result, 2 );
         Result.weak_link = new Ref_obj( Result, 1 );
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      
      /// <summary>
      /// Does the same as New, then registers owner through Owned_by before handing back the hard
      /// link.
      /// </summary>
      public static Ref_obj New_owned( Ref_obj owner )
      {
         Ref_obj result = New();
         result.Obj.Owned_by(owner);   
         return result;
      }
      
      /// <summary>
      /// Must run before NoneObj_C_Stamp_parameters or DummyObj_C_Stamp_parameters is read, since
      /// both stay null until this method assigns them.
      /// </summary>
      public static void init_class_C_Stamp_parameters (  )
      {
         C_Stamp_parameters.NoneObj_C_Stamp_parameters = (C_Stamp_parameters) New_nofields().Obj;
         // The count of -1 and the Is_NONE_object flag set the NONE instance apart from instances
         // built by New; the Dummy instance gets neither.
         C_Stamp_parameters.NoneObj_C_Stamp_parameters.hard_link.Count = -1;
         C_Stamp_parameters.NoneObj_C_Stamp_parameters.Is_NONE_object = true;
         C_Stamp_parameters.DummyObj_C_Stamp_parameters = (C_Stamp_parameters) New_nofields().Obj;
         // After this step, Write read on the NONE instance returns the Dummy instance instead of
         // the NONE instance itself.
         C_Stamp_parameters.NoneObj_C_Stamp_parameters.write = C_Stamp_parameters.DummyObj_C_Stamp_parameters;
         // Both instances replace the Methods_C_Stamp_parameters that the constructor set with a
         // Noneclass one, so calls through Do on them reach the empty overrides below.
         C_Stamp_parameters.NoneObj_C_Stamp_parameters.DO = new Noneclass_C_Stamp_parameters(C_Stamp_parameters.NoneObj_C_Stamp_parameters);
         C_Stamp_parameters.DummyObj_C_Stamp_parameters.DO = new Noneclass_C_Stamp_parameters(C_Stamp_parameters.DummyObj_C_Stamp_parameters);
      }
      
      public static FixAStr DATA = new FixAStr(new string[] { 
         "" });
      /// <summary>
      /// Returns the base class's NONE object, whereas NONE_obj_instance below returns this class's
      /// own NONE hard link.
      /// </summary>
      public override AL4_object NONE_base_obj (  )
      {
         return C_Form_common.NoneObj_C_Form_common;
      }
      
      public override Ref_obj NONE_obj_instance (  )
      {
         return C_Stamp_parameters.NoneObj_C_Stamp_parameters.hard_link;
      }
      
      /// <summary>
      /// Casts DO on each read, so the type it returns follows whichever method object was last
      /// stored in DO.
      /// </summary>
      public new Methods_C_Stamp_parameters Do { get { return (Methods_C_Stamp_parameters) DO; } }
      /// <summary>
      /// Every instance starts with a method object bound to itself; New additionally sets that
      /// object's This_obj from the weak link.
      /// </summary>
      public C_Stamp_parameters()
      {
         this.DO = new Methods_C_Stamp_parameters(this);
      }
   }
   
   /// <summary>
   /// Method set given to the NONE and Dummy instances. Each override here has an empty body or
   /// returns a neutral value, so calls through Do on those instances change nothing that is shown
   /// here.
   /// </summary>
   public class Noneclass_C_Stamp_parameters : Methods_C_Stamp_parameters
   {
      public Noneclass_C_Stamp_parameters (
         C_Stamp_parameters obj_this   ) :                  base(obj_this)
      {
      }
      
      public override void Erase (  )
      {
      }
      
      public override void M_before_CONSTRUCT (  )
      {
      }
      
      public override void M_after_CONSTRUCT (  )
      {
      }
      
      public override void M_moved (  )
      {
      }
      
      public override void M_resize (  )
      {
      }
      
      public override void M_click (  )
      {
      }
      
      public override void M_hint_from_commands (  )
      {
      }
      
      /// <summary>
      /// Each bitmap-returning override here hands back the NONE C_Bitmap_direct link, so callers
      /// receive a link rather than null.
      /// </summary>
      public override Ref_obj M_Make_scaled_prev2 (  )
      {
         return (C_Bitmap_direct.NoneObj_C_Bitmap_direct).hard_link;
      }
      
      /// <summary>
      /// Returns 0 without doing any other work.
      /// </summary>
      public override Byte M_closing (  )
      {
         return 0;
      }
      
      public override void M_mouse_down (  )
      {
      }
      
      public override void M_mouse_move (  )
      {
      }
      
      public override void M_mouse_up (  )
      {
      }
      
      /// <summary>
      /// Reports the instance as not disabled.
      /// </summary>
      public override Boolean M_disabled (  )
      {
         return false;
      }
      
      public override void M_Hint_set ( String X_new_h )
      {
      }
      
      /// <summary>
      /// Returns an empty prefix, whatever control is passed in.
      /// </summary>
      public override String M_prefix_text_hint ( Ref_obj X_c )
      {
         return "";
      }
      
      public override void M_value_change (  )
      {
      }
      
      public override void M_apply_single ( Int64 X_x_off, Int64 X_y_off, Int64 X_shift, Boolean X_create_new )
      {
      }
      
      public override void M_union_2_images ( Double X_v )
      {
      }
      
      public override void M_Run_button ( Int64 X_Operation )
      {
      }
      
      public override void M_curves_rgb ( Ref_obj X_b, Int64 X_rang )
      {
      }
      
      public override Ref_obj M_grayscale ( Ref_obj X_b )
      {
         return (C_Bitmap_direct.NoneObj_C_Bitmap_direct).hard_link;
      }
      
      public override void M_Erase_frac ( Ref_obj X_b )
      {
      }
      
      public override void M_shift_color ( Ref_obj X_b )
      {
      }
      
      public override void M_lighten_darken ( Ref_obj X_r, Int64 X_percents )
      {
      }
      
      public override void M_contrast_up_down ( Ref_obj X_r, Int64 X_percents )
      {
      }
      
      public override Ref_obj M_blur ( Ref_obj X_b, Boolean X_dark_n )
      {
         return (C_Bitmap_direct.NoneObj_C_Bitmap_direct).hard_link;
      }
      
      public override Ref_obj M_dynamic_contrast ( Ref_obj X_b )
      {
         return (C_Bitmap_direct.NoneObj_C_Bitmap_direct).hard_link;
      }
      
      /// <summary>
      /// Unlike the other bitmap overrides, this one returns the NONE link of C_Bitmap_24.
      /// </summary>
      public override Ref_obj M_need_bitmap_24 ( Ref_obj X_in_b )
      {
         return (C_Bitmap_24.NoneObj_C_Bitmap_24).hard_link;
      }
      
      public override Ref_obj M_Downscale ( Ref_obj X_B, Int64 X_N )
      {
         return (C_Bitmap_direct.NoneObj_C_Bitmap_direct).hard_link;
      }
      
      public override Ref_obj M_retouch ( Ref_obj X_b )
      {
         return (C_Bitmap_direct.NoneObj_C_Bitmap_direct).hard_link;
      }
      
      public override void M_shift_horizontal ( Ref_obj X_b, Int64 X_delta )
      {
      }
      
      public override void M_shift_vertical ( Ref_obj X_b, Int64 X_delta )
      {
      }
      
      public override Ref_obj M_avg_of_next_stamps ( Ref_obj X_in_b )
      {
         return (C_Bitmap_direct.NoneObj_C_Bitmap_direct).hard_link;
      }
      
      public override void M_Execute_commands ( ArrayStr X_Commands_s )
      {
      }
      
      /// <summary>
      /// Painting does nothing on the NONE and Dummy instances.
      /// </summary>
      public override void M_paint (  )
      {
      }
      
   }
}
