/*
 * Reacts to edits on the satellite parameter form. M_value_change loads a copy of the satellite
 * chosen in the combo box, writes the edited control's value into one field of that copy (the
 * field is picked by the sender alias), and stores a fresh clone back into F_All_satellites. While
 * it works it raises F_setting_spiral. Any call that arrives while that flag or F_in_construct is
 * set only records the box width text and returns, so control updates made during an edit do not
 * re-enter the switch. M_auto_final_speed derives the final plasma speed from plasma speed and
 * eccentricity and shows it in its edit box, and M_After_satellite lists the satellites as
 * numbered text lines.
 */
using System;
using System.IO.Compression;
using System.Windows.Forms;
using AL4;
using static AL4.AL4_system;
using static AL4.AL4_progress_system;
using static AL4.AL4_singletons;
using static AL4.AL4_operators;
using static AL4.AL4_async;
using static AL4.AL4_timer_system;
using static AL4.AL4_test_routines;
using static AL4.AL4_array_functions;
using static AL4.AL4_string_functions;
using static AL4.AL4_file_system;
using static AL4.AL4_directory_functions;
using static AL4.AL4_path_functions;
using static AL4.AL4_image_file_system;
using static AL4.AL4_message_routines;
using static AL4.AL4_box_message_routines;
using static AL4.AL4_string_util;
using static AL4.AL4_parse;
using static AL4.AL4_form_system;
using static AL4.AL4_self_build_system;
using static AL4.AL4_reports;
using static AL4.AL4_user_requests;
using static AL4.AL4_object;
using static AL4.AL4_embedded_resources;
using static AL4.AL4_decompress;
using static AL4.AL4_environment;
using static AL4.AL4_commands_process;

//using static EvviTor.MD_integers_c_file;
//using static EvviTor.MD_C_File_functions;
//using static EvviTor.MD_C_Openfile_dialog;
//using static EvviTor.MD_C_Save_file_dialog;
//using static EvviTor.MD_C_Borders;
//using static EvviTor.MD_C_Point;
//using static EvviTor.MD_C_Size_f;
//using static EvviTor.MD_C_Icon;
//using static EvviTor.MD_Structure_c_spiral_data;
//using static EvviTor.MD_Structure_struct_C_Section;
//using static EvviTor.MD_Class_c_spiral_data;
//using static EvviTor.MD_Points_c_for_c_spiral_data;
//using static EvviTor.MD_C_Data_source;
//using static EvviTor.MD_C_Plasma_settings_spiral_data;
//using static EvviTor.MD_C_Spiral_create;
//using static EvviTor.MD_C_Szudzik_tes_hole_vs_box;
//using static EvviTor.MD_C_Private_profile;
//using static EvviTor.MD_C_Print_document;
//using static EvviTor.MD_Print_schematic_display;
//using static EvviTor.MD_C_Zlib;
//using static EvviTor.MD_C_GZip;
//using static EvviTor.MD_C_Mathematics;
//using static EvviTor.MD_C_Absolute_timer;
//using static EvviTor.MD_C_Tune_timer;
//using static EvviTor.MD_C_Randomize_module;
//using static EvviTor.MD_C_Pseudo_random;
//using static EvviTor.MD_C_Path_functions;
//using static EvviTor.MD_Structure_st_Selected_points;
//using static EvviTor.MD_C_Str;
//using static EvviTor.MD_C_String_functions;
//using static EvviTor.MD_C_Sorting;
//using static EvviTor.MD_C_List_of_integer;
//using static EvviTor.MD_C_List_of_double;
//using static EvviTor.MD_C_List_of_program_arguments;
//using static EvviTor.MD_C_F_Diagram;
//using static EvviTor.MD_C_Marker_settings;
//using static EvviTor.MD_Structure_Text_matrix_parameters;
//using static EvviTor.MD_C_Datetime;
//using static EvviTor.MD_C_Edit_datetime;
//using static EvviTor.MD_C_File_as_cont;
//using static EvviTor.MD_C_File_as_lines;
//using static EvviTor.MD_C_File_as_text;
//using static EvviTor.MD_C_Main_plasma_tides;
//using static EvviTor.MD_C_Main_schematic_display;
//using static EvviTor.MD_C_Satellite_schematic;
//using static EvviTor.MD_C_Side_bar;
//using static EvviTor.MD_Structure_st_Plot_title;
//using static EvviTor.MD_Structure_st_Division_X_scale;
//using static EvviTor.MD_C_Scale_x;
//using static EvviTor.MD_C_Border_settings_scale_y;
//using static EvviTor.MD_C_Caption_scale_options_scale_y_1;
//using static EvviTor.MD_C_Marker_settings_point_1;
//using static EvviTor.MD_C_Selecting_options_point_1;
//using static EvviTor.MD_C_Adding_mode_point_1;
//using static EvviTor.MD_C_Last_data_point_1;
//using static EvviTor.MD_C_Start_number_point_1;
//using static EvviTor.MD_Structure_st_Y_scale;
//using static EvviTor.MD_C_Y_scale;
//using static EvviTor.MD_C_Curve_points;
//using static EvviTor.MD_C_Spiral;
//using static EvviTor.MD_C_Period;
//using static EvviTor.MD_L_timer;
//using static EvviTor.MD_L_timer_system;
//using static EvviTor.MD_C_Font_settings_point_1;
//using static EvviTor.MD_C_Tend_line_param;
//using static EvviTor.MD_C_Line_param;
//using static EvviTor.MD_C_Line_settings;
//using static EvviTor.MD_C_Curve_options_point_1;
//using static EvviTor.MD_C_Color_settings_point_1;
//using static EvviTor.MD_C_Varhole_functions;
//using static EvviTor.MD_C_Constants;
//using static EvviTor.MD_C_Rectsize;
//using static EvviTor.MD_C_Screen;
//using static EvviTor.MD_C_Fonts;
//using static EvviTor.MD_C_Screen_description;
//using static EvviTor.MD_C_Screen_constants;
//using static EvviTor.MD_C_Shift_pressed;
//using static EvviTor.MD_C_Privates;
//using static EvviTor.MD_C_Alter_ego;
//using static EvviTor.MD_Check_and_clear;
//using static EvviTor.MD_C_Check_and_clear_2;
//using static EvviTor.MD_C_Cursor_position;
//using static EvviTor.MD_C_Form_common;
//using static EvviTor.MD_C_Open_project_form;
//using static EvviTor.MD_C_Save_as_project_form;
//using static EvviTor.MD_C_Format_c;
//using static EvviTor.MD_C_Label;
//using static EvviTor.MD_C_Edit;
//using static EvviTor.MD_C_Checkbox;
//using static EvviTor.MD_C_Pushbox;
//using static EvviTor.MD_C_Combo;
//using static EvviTor.MD_C_File_to_edit_button;
//using static EvviTor.MD_C_File_edit_button;
//using static EvviTor.MD_C_Satellite_param;
//using static EvviTor.MD_C_Form_main_menu;
//using static EvviTor.MD_C_Form_measure_menu;
//using static EvviTor.MD_C_Form_options_menu;
//using static EvviTor.MD_C_Save_picture;
//using static EvviTor.MD_Main_options;
//using static EvviTor.MD_Document;
using static EvviTor.C_Satellite_param;


namespace EvviTor
 {
  public partial class Methods_C_Satellite_param: Methods_C_Form_common
   {//public C_Satellite_param THIS { get; }
    /// <summary>
    /// A box width edit rescales period and activity of every satellite and redraws the main view,
    /// and image rotate or scale edits only redraw. Any other alias changes at most one field of
    /// the selected record. The record is then written back, M_Copy_params_same_spiral runs unless
    /// the name was edited, and F_need_invalidate is raised.
    /// </summary>
    public override void M_value_change()
     {if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
       throw new TooDeepRecursionException();
      // The depth check sits before this increment and outside the try, so a refused call leaves
      // the counter untouched. From here on the outer finally undoes the increment on every path,
      // including the early returns.
      AL4_system.Recursion_counter += 1;
      // Working copy of the selected satellite; it is discarded in the outer finally whichever way
      // the method exits.
      AL4.Ref_obj O_sat_par = St_satellite_param.New();
      // Set only by a name edit, and it stops the copy step after the switch.
      bool F_name = false;
      double F_famil_factor = 0.0;
      try
       {try
         {if(((C_Satellite_param)THIS.hard_link.Obj).F_setting_spiral | ((C_Satellite_param)THIS.hard_link.Obj).F_in_construct)
           {((C_Satellite_param)THIS.hard_link.Obj.write).F_Last_box_width = ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Box_width.Obj).Do.M_Text();
            // Exits before any record is loaded or stored, so updates made by the form's own code
            // during construction or an edit leave F_All_satellites as it is. Only the box width
            // text is noted, as the base for the next BOX_WIDTH rescale.
            return;
           }
          Object_assign_hard(ref O_sat_par,St_satellite_param.New().Obj);
          // Loads a clone of the record at the combo box's current index, so the field edits below
          // touch only the copy until the write-back after the switch.
          Object_assign_hard(ref O_sat_par,((Structure_any)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current()).Obj).Clone().Obj);
          O_sat_par.Ref_dec_hard();
          // The prior flag value is restored in the finally, so a nested call that already had the
          // flag set does not clear it on the way out.
          bool F_temp_setting_spiral = ((C_Satellite_param)THIS.hard_link.Obj).F_setting_spiral;
          try
           {((C_Satellite_param)THIS.hard_link.Obj.write).F_setting_spiral = true;
            // Each alias names the control that changed. Aliases with no case, and the empty
            // cases, still reach the write-back (which stores the record unchanged), the copy step
            // and the invalidate flag.
            switch(THIS.Do.M_sender_alias())
             {
              // Sets a form-level flag, not a satellite field; the record is still written back
              // unchanged.
              case "DRAW_BACKGROUND":
                ((C_Satellite_param)THIS.hard_link.Obj.write).F_Draw_background_image = ((C_Checkbox)((C_Satellite_param)THIS.hard_link.Obj).F_Draw_background.Obj).Do.M_Checked();
              break;
              
              // The name is stored as raw text, with none of the M_Real parsing used by the
              // numeric cases.
              case "EDIT_NAME":
                ((St_satellite_param)O_sat_par.Obj.write).f_Name = ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Edit_name.Obj).Do.M_Text();
                F_name = true;
              break;
              
              case "FILTER_SAT":
              break;
              
              case "TIME_DISTORTION":
              break;
              
              case "LABELHINT1":
              break;
              
              case "MASS_BH":
                // Only refreshes the hint for the selected satellite; the record itself is stored
                // unchanged.
                THIS.Do.M_hint_a((int)((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current(),true);
              break;
              
              case "BOX_WIDTH":
                // Rescaling needs a width recorded before this edit. While the box width text is
                // empty no factor is applied and the recorded width is kept, so the next edit
                // has a base.
                if(((C_Satellite_param)THIS.hard_link.Obj).F_Compensate_periods & !"".Equals(((C_Satellite_param)THIS.hard_link.Obj).F_Last_box_width) & !"".Equals(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Box_width.Obj).Do.M_Text()))
                 {F_famil_factor = Safe_div(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Box_width.Obj).Do.M_Text()),C_Mathematics.M_Real(((C_Satellite_param)THIS.hard_link.Obj).F_Last_box_width));
                  // Worked example: the width text changes from 100 to 200, so the ratio is 2.0
                  // and the factor is 2^(2/3) ≈ 1.587. A period of 10 becomes about 15.87 and an
                  // activity of 4 about 6.35. Going back from 200 to 100 gives 0.5^(2/3) ≈ 0.630,
                  // the inverse factor, so a round trip restores the values up to rounding.
                  F_famil_factor = C_Mathematics.M_Pow(F_famil_factor,Safe_div(2.0,3.0));
                  // Scales every satellite, not only the selected one, and stores a fresh clone at
                  // each index after both fields are written.
                  for(int X_num = 0, X_step = 1, X_end = ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1;X_step > 0 ? X_num <= X_end : X_num >= X_end;X_num += X_step)
                   {((St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(X_num).Obj.write).f_Period = ((St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(X_num).Obj).f_Period * F_famil_factor;
                    ((St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(X_num).Obj.write).f_Activity = ((St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(X_num).Obj).f_Activity * F_famil_factor;
                    ((C_Satellite_param)THIS.hard_link.Obj.write).F_All_satellites.set_obj(X_num,((Structure_any)((Structure_any)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(X_num).Obj).Clone().Obj).Clone());
                   }
                  // The break makes the body run at most once. It refreshes the activity and
                  // period edit boxes from the selected record only when the current index is not
                  // past the last one. F_setting_spiral is true here, so if setting the text
                  // raises this method again, that call takes the early exit.
                  for(int X_num = (int)((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current(), X_step = 1, X_end = ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1;X_step > 0 ? X_num <= X_end : X_num >= X_end;X_num += X_step)
                   {((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Activity_time.Obj).Do.M_Set_text(Str(((St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(X_num).Obj).f_Activity));
                    ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Period_rot.Obj).Do.M_Set_text(Str(((St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(X_num).Obj).f_Period));
                    break;
                   }
                 }
                if(!"".Equals(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Box_width.Obj).Do.M_Text()))
                 ((C_Satellite_param)THIS.hard_link.Obj.write).F_Last_box_width = ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Box_width.Obj).Do.M_Text();
                ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Rescale();
                ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Invalidate();
                // Returns before the write-back, so the working copy (which this case never
                // changes) is not stored, M_Copy_params_same_spiral is skipped and
                // F_need_invalidate is not set. Both finally blocks still restore the flag and the
                // counter.
                return;
                
              // Both image aliases only rescale and redraw the main view and, like BOX_WIDTH,
              // return before any record is stored or copied.
              case "ROTATE_IMAGE":
              case "SCALE_IMAGE":
                ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Rescale();
                ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Invalidate();
                return;
                
              // Numeric cases parse the edit text with M_Real into one field of the working copy;
              // whatever M_Real yields for the text is stored as is.
              case "EDIT_TILT":
                ((St_satellite_param)O_sat_par.Obj.write).f_Tilt = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Edit_tilt.Obj).Do.M_Text());
              break;
              
              case "PERIOD_ROT":
                ((St_satellite_param)O_sat_par.Obj.write).f_Period = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Period_rot.Obj).Do.M_Text());
                // A period change also refreshes the hint for the selected satellite.
                THIS.Do.M_hint_a((int)((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current(),true);
              break;
              
              case "ECCENTRICITY":
                ((St_satellite_param)O_sat_par.Obj.write).f_Eccentricity = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Eccentricity.Obj).Do.M_Text());
                // Replaces the working copy with the record from M_auto_final_speed. That record
                // carries the new eccentricity and, when auto final speed is on, a recomputed
                // f_FinalK.
                Object_assign_hard(ref O_sat_par,THIS.Do.M_auto_final_speed(O_sat_par).Obj);
                O_sat_par.Ref_dec_hard();
                THIS.Do.M_hint_a((int)((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current(),true);
              break;
              
              case "CONE_ANGLE":
                ((St_satellite_param)O_sat_par.Obj.write).f_Cone_a = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Cone_angle.Obj).Do.M_Text());
              break;
              
              case "ROTATE_PROJ":
                ((St_satellite_param)O_sat_par.Obj.write).f_Rotate = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Rotate_proj.Obj).Do.M_Text());
              break;
              
              case "INCLINATION":
                ((St_satellite_param)O_sat_par.Obj.write).f_Inclin = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Inclination.Obj).Do.M_Text());
              break;
              
              case "STARTING_ANGLE":
                ((St_satellite_param)O_sat_par.Obj.write).f_StartA = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Starting_angle.Obj).Do.M_Text());
              break;
              
              case "PLASMA_SPEED":
                ((St_satellite_param)O_sat_par.Obj.write).f_SpeedK = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Plasma_speed.Obj).Do.M_Text());
                // Same recomputation as for eccentricity, here driven by the new f_SpeedK; unlike
                // that case, the hint is not refreshed.
                Object_assign_hard(ref O_sat_par,THIS.Do.M_auto_final_speed(O_sat_par).Obj);
                O_sat_par.Ref_dec_hard();
              break;
              
              // A final speed typed directly is stored as typed. It is overwritten the next time
              // eccentricity or plasma speed changes while auto final speed is on.
              case "FINAL_PLASMA_SPEED":
                ((St_satellite_param)O_sat_par.Obj.write).f_FinalK = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Final_plasma_speed.Obj).Do.M_Text());
              break;
              
              case "DEVIATION_ANGLE":
                ((St_satellite_param)O_sat_par.Obj.write).f_Deviation = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Deviation_angle.Obj).Do.M_Text());
              break;
              
              case "FINAL_DEVIATION":
                ((St_satellite_param)O_sat_par.Obj.write).f_Deviation_final = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Final_deviation.Obj).Do.M_Text());
              break;
              
              case "ACTIVITY_TIME":
                ((St_satellite_param)O_sat_par.Obj.write).f_Activity = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Activity_time.Obj).Do.M_Text());
              break;
              
              case "FIRST_ACTIVITY":
                ((St_satellite_param)O_sat_par.Obj.write).f_First_ac = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_First_activity.Obj).Do.M_Text());
              break;
              
              case "LAST_ACTIVITY":
                ((St_satellite_param)O_sat_par.Obj.write).f_Last_act = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Last_activity.Obj).Do.M_Text());
              break;
              
              case "MAX_DIST":
                ((St_satellite_param)O_sat_par.Obj.write).f_Max_dist = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Max_dist.Obj).Do.M_Text());
              break;
              
              case "FILTER_SPEED":
                ((St_satellite_param)O_sat_par.Obj.write).f_Filter_speed = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Filter_speed.Obj).Do.M_Text());
              break;
              
              // These aliases leave the record unchanged but still go through the write-back and
              // the copy step.
              case "EDIT_LINE_W":
              case "LABEL_FILE":
              break;
             }
            ((C_Satellite_param)THIS.hard_link.Obj.write).F_All_satellites.set_obj((int)((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current(),((Structure_any)((Structure_any)O_sat_par.Obj).Clone().Obj).Clone());
           }
          finally
           {((C_Satellite_param)THIS.hard_link.Obj.write).F_setting_spiral = F_temp_setting_spiral;
           }
          // A name edit skips the copy, so the new name stays on the selected satellite. The copy
          // runs after F_setting_spiral has been restored.
          if(!F_name)
           THIS.Do.M_Copy_params_same_spiral();
          ((C_Satellite_param)THIS.hard_link.Obj.write).F_need_invalidate = true;
         }
        catch(TooDeepRecursionException X_ex)
         {AL4_system.Any_exception(X_ex);
          // Only the outermost call swallows the exception: there the counter is still 1 from its
          // own increment. A nested call sees 2 or more and rethrows, so each level reports and
          // unwinds.
          if(AL4_system.Recursion_counter > 1)
           throw;
         }
       }
      finally
       {AL4_system.Recursion_counter -= 1;
        // Discards the working copy. The write-back stored a clone, not this object, so the list
        // keeps its entry.
        O_sat_par.Discard_struct();
       }
     }

    /// <summary>
    /// Returns a new record cloned from X_s; X_s itself is not written. Worked example with auto
    /// final speed on: f_SpeedK 0.6 and f_Eccentricity 0.5 give 0.6 × 1.5 = 0.9, while f_SpeedK 0.8
    /// gives 1.2, which the minimum caps at 1.0.
    /// </summary>
    public virtual AL4.Ref_obj M_auto_final_speed(AL4.Ref_obj X_s)
     {AL4.Ref_obj O_sat_par = St_satellite_param.New();
      double F_shift = 0.0;
      Object_assign_hard(ref O_sat_par,((Structure_any)X_s.Obj).Clone().Obj);
      O_sat_par.Ref_dec_hard();
      // With auto final speed off, the clone is returned unchanged and neither the edit box nor
      // F_need_invalidate is touched.
      if(!((C_Satellite_param)THIS.hard_link.Obj).F_Auto_final_speed)
       return O_sat_par;
      F_shift = ((St_satellite_param)X_s.Obj).f_Eccentricity + 1.0;
      ((St_satellite_param)O_sat_par.Obj.write).f_FinalK = C_Sorting.M_Minimum_of_two_values(((St_satellite_param)X_s.Obj).f_SpeedK * F_shift,1.0);
      // Unless F_down_with_shift is set, the value is passed through M_S_float with 3 and back
      // through M_Real, so the stored f_FinalK matches that text form rather than the full
      // product.
      if(!((C_Satellite_param)THIS.hard_link.Obj).F_down_with_shift)
       ((St_satellite_param)O_sat_par.Obj.write).f_FinalK = C_Mathematics.M_Real(C_Mathematics.M_S_float(((St_satellite_param)O_sat_par.Obj).f_FinalK,3));
      // The edit box is set with F_setting_spiral raised. If that raises M_value_change, the call
      // takes the early exit instead of parsing the displayed text back into the record.
      bool F_temp_setting_spiral = ((C_Satellite_param)THIS.hard_link.Obj).F_setting_spiral;
      try
       {((C_Satellite_param)THIS.hard_link.Obj.write).F_setting_spiral = true;
        ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Final_plasma_speed.Obj).Do.M_Set_text(C_Mathematics.M_S_float(((St_satellite_param)O_sat_par.Obj).f_FinalK,2));
       }
      finally
       {((C_Satellite_param)THIS.hard_link.Obj.write).F_setting_spiral = F_temp_setting_spiral;
       }
      ((C_Satellite_param)THIS.hard_link.Obj.write).F_need_invalidate = true;
      return O_sat_par;
     }

    /// <summary>
    /// Builds one CRLF-terminated line per satellite: AFTER_ plus the zero-based index, then the
    /// one-based number, then ': ' and the name when the name is not empty. For two satellites
    /// where only the second is named Alpha, the lines are 'AFTER_0: 1' and 'AFTER_1: 2: Alpha'. An
    /// empty list leaves X_end at -1, so the loop body never runs and the result is an empty
    /// string.
    /// </summary>
    public virtual string M_After_satellite()
     {string F_Result = "";
      try
       {for(int X_num = 0, X_step = 1, X_end = ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1;X_step > 0 ? X_num <= X_end : X_num >= X_end;X_num += X_step)
         F_Result += "AFTER_" + Str(X_num) + ": " + Str(X_num + 1) + C_String_functions.M_if(!"".Equals(((St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(X_num).Obj).f_Name),": " + ((St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(X_num).Obj).f_Name) + "\r\n";
        return F_Result;
       }
      catch(OutOfMemoryException X_ex)
       {AL4_system.Any_exception(X_ex);
        // Running out of memory while concatenating is reported. A nested call rethrows, while the
        // outermost call returns an empty string.
        if(AL4_system.Recursion_counter > 1)
         throw;
        return "";
       }
     }
   }
 }
