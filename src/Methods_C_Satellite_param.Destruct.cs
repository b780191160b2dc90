/*
 * Tears down the satellite-parameter form's method object. It resets the references that the
 * form's THIS instance holds, then hands off to the base teardown. DESTRUCT does all its work
 * inside a finally block and walks the form's fields in a fixed order. The child controls,
 * dialogs, timers and paint objects come first, then the link to the main window, then the lists,
 * the drag and edit state, two structs and the model objects. Each object field is given the
 * NoneObj_ static of its own declared type through AL4_object, collections are emptied in place,
 * and base.DESTRUCT runs last.
 */
using AL4;
//using AL4_Controls;
//using AL4_Win32Api;

namespace EvviTor
{
   public partial class Methods_C_Satellite_param : Methods_C_Form_common
   {
      #region Interface
      //public C_Satellite_param THIS { get; }
      #endregion
      #region Destructor
      public override void DESTRUCT()
      {
         // The try block is empty, so the finally body runs on every call. Its steps are still
         // sequential, so an exception from any one of them skips all later resets and
         // base.DESTRUCT.
         try
         {
         }
         finally
         {
            // Each control field is passed by ref, so AL4_object overwrites the field itself on
            // THIS rather than a copy. The value it receives is the NoneObj_ static of that
            // field's own type (C_Edit, C_Combo, C_Label and so on). A control field not listed in
            // this block keeps its reference after DESTRUCT.
            AL4_object.Object_assign_hard(ref this.THIS.F_Box_width, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Satellite_num, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref this.THIS.F_Period_rot, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Cone_angle, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Rotate_proj, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Inclination, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Starting_angle, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Arm_colors, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref this.THIS.F_Activity_time, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_last_activity, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Last_activity, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_box_width, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_period, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_cone_angle, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_rotate_proj, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_inclination, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_starting_a, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_LabelArmColors, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_activity_time, C_Label.NoneObj_C_Label);
            // The four file dialogs (save, load, image, and the screenshot save further down) are
            // reset with the C_Dialog_file value rather than a control type's.
            AL4_object.Object_assign_hard(ref this.THIS.F_Dialog_file_save, C_Dialog_file.NoneObj_C_Dialog_file);
            AL4_object.Object_assign_hard(ref this.THIS.F_Dialog_load, C_Dialog_file.NoneObj_C_Dialog_file);
            AL4_object.Object_assign_hard(ref this.THIS.F_Dialog_image, C_Dialog_file.NoneObj_C_Dialog_file);
            AL4_object.Object_assign_hard(ref this.THIS.F_Load_under_image, C_Button.NoneObj_C_Button);
            AL4_object.Object_assign_hard(ref this.THIS.F_Show_spirals, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref this.THIS.F_Save_load, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref this.THIS.F_Add_spiral, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref this.THIS.F_List_lang, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref this.THIS.F_LabelXLang, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_LabelShow, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_LabelSelectSpiral, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_RotateImage, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Rotate_image, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_ScaleImage, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Scale_image, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_plasma_speed, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Plasma_speed, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_final_k, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Final_plasma_speed, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_Eccentricity, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Eccentricity, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_Mass, C_Label.NoneObj_C_Label);
            // Both timers, this one and F_Timer_activate_filter below, go through the same hard
            // assignment as the controls, using C_Timer's NoneObj value.
            AL4_object.Object_assign_hard(ref this.THIS.F_Timer_invalidate, C_Timer.NoneObj_C_Timer);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_deviation_angle, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Deviation_angle, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_first_activity, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_First_activity, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_final_deviation, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Final_deviation, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Mass_BH, C_Edit.NoneObj_C_Edit);
            // F_Make_screenshot and F_Load_under_image are C_Button fields, while
            // F_Time_distortion and F_Draw_background are C_Checkbox fields. Each gets the value
            // of its own type.
            AL4_object.Object_assign_hard(ref this.THIS.F_Make_screenshot, C_Button.NoneObj_C_Button);
            AL4_object.Object_assign_hard(ref this.THIS.F_Time_distortion, C_Checkbox.NoneObj_C_Checkbox);
            AL4_object.Object_assign_hard(ref this.THIS.F_Add_to_activity, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref this.THIS.F_Timer_activate_filter, C_Timer.NoneObj_C_Timer);
            AL4_object.Object_assign_hard(ref this.THIS.F_LabelName, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Edit_name, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Dialog_save_scr, C_Dialog_file.NoneObj_C_Dialog_file);
            AL4_object.Object_assign_hard(ref this.THIS.F_Back_direction, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_speed_filter, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Filter_speed, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_BH_mass_change, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_max_dist, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Max_dist, C_Edit.NoneObj_C_Edit);
            // F_LabelHint1 is declared as a C_Memo despite its name, so its reset value is
            // C_Memo's, not C_Label's.
            AL4_object.Object_assign_hard(ref this.THIS.F_LabelHint1, C_Memo.NoneObj_C_Memo);
            AL4_object.Object_assign_hard(ref this.THIS.F_Thumbnails, C_Paintbox.NoneObj_C_Paintbox);
            AL4_object.Object_assign_hard(ref this.THIS.F_Draw_background, C_Checkbox.NoneObj_C_Checkbox);
            AL4_object.Object_assign_hard(ref this.THIS.F_Screenshot_type, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref this.THIS.F_Grid_options, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref this.THIS.F_Transparency_sel, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref this.THIS.F_LabelTransp, C_Label.NoneObj_C_Label);
            // F_Progress_long is the only C_Progress field in the list.
            AL4_object.Object_assign_hard(ref this.THIS.F_Progress_long, C_Progress.NoneObj_C_Progress);
            AL4_object.Object_assign_hard(ref this.THIS.F_Op_image, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref this.THIS.F_Paintbox_1, C_Paintbox.NoneObj_C_Paintbox);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_file, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_line_w, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Edit_line_w, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Line_width_1, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref this.THIS.F_Speed_switch, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref this.THIS.F_Speed_switch_2, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref this.THIS.F_Change_scale, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref this.THIS.F_Edit_tilt, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_tilt, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Label_Filter, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_Filter_sat, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref this.THIS.F_Star_filter, C_Paint_turtle.NoneObj_C_Paint_turtle);
            // Only this field, the link to the main C_Main_plasma_tides object, uses
            // Object_assign_weak instead of the hard variant. It comes after all the controls are
            // reset, and the difference between the two calls lies inside AL4_object.
            AL4_object.Object_assign_weak(ref this.THIS.F_Main_, C_Main_plasma_tides.NoneObj_C_Main_plasma_tides);
            // The three collections are emptied with Clear rather than replaced. The collection
            // objects stay on THIS and only their contents are dropped.
            this.THIS.F_all_languages.Clear();
            this.THIS.F_All_satellites.Clear();
            this.THIS.F_Commands_s.Clear();
            // F_dragging and F_editing hold a C_Label and a C_Edit, the same types as the controls
            // above. They are reset the same way, after the controls themselves.
            AL4_object.Object_assign_hard(ref this.THIS.F_dragging, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref this.THIS.F_editing, C_Edit.NoneObj_C_Edit);
            // These two struct fields are not assigned through AL4_object; Discard_struct is
            // called on each of them directly.
            this.THIS.F_mouse_pos0.Discard_struct();
            this.THIS.F_Center_copied.Discard_struct();
            // The transform model and the stamp parameters are the last objects reset hard, after
            // the controls, the lists and the struct fields.
            AL4_object.Object_assign_hard(ref this.THIS.F_Transform_model, C_Transform_model.NoneObj_C_Transform_model);
            AL4_object.Object_assign_hard(ref this.THIS.F_Stamp_param, C_Stamp_parameters.NoneObj_C_Stamp_parameters);
            // F_Y_starting_thumb is cleared like the other collections, but only after the model
            // objects, just before the base call.
            this.THIS.F_Y_starting_thumb.Clear();
            // base.DESTRUCT comes last, inside the same finally. The base class's teardown
            // therefore runs only after every field listed above has been reset or cleared, and
            // only if none of those steps threw.
            base.DESTRUCT();
         }
      }
      #endregion
   }//Methods_C_Satellite_param
}
