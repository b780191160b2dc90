/*
 * Builds the satellite-parameters form. CONSTRUCT runs the base construction, then creates labels,
 * edits, combos, checkboxes, buttons, turtle-drawn buttons, file dialogs, timers, a memo,
 * paintboxes and a progress bar. Each control is stored in a field reached through THIS.Write and
 * given its starting text, size or item list. Control creation is interleaved with M_new_column
 * calls, which take St_sizes_col objects held in five local Ref_obj variables that the outer
 * finally discards. While it builds, the form's F_in_construct flag is forced true and later
 * restored, and AL4_system.Recursion_counter is raised on entry and lowered on exit. Out-of-memory
 * and too-deep-recursion failures are reported through AL4_system.Any_exception and rethrown only
 * when this call is nested inside another counted call.
 */
using System;
using AL4;


namespace EvviTor {
  public partial class Methods_C_Satellite_param: Methods_C_Form_common
  {
    /// <summary>
    /// THIS gives the typed view of the form these methods act on. When This_obj is null it returns
    /// C_Satellite_param.NoneObj_C_Satellite_param instead of null. Otherwise it casts This_obj,
    /// which throws InvalidCastException if This_obj holds an object of another type. Every
    /// THIS.Write, THIS.Do and THIS.hard_link access in CONSTRUCT goes through this property.
    /// </summary>
    public C_Satellite_param THIS { get { return This_obj == null ? C_Satellite_param.NoneObj_C_Satellite_param : (C_Satellite_param)This_obj; } }
    /// <summary>
    /// Binds these methods to a given form by storing it in This_obj; THIS casts it back on each
    /// access.
    /// </summary>
    public Methods_C_Satellite_param(C_Satellite_param obj_this) { This_obj = obj_this; }
    /// <summary>
    /// Leaves This_obj unset, so THIS yields the NoneObj instance until This_obj is assigned
    /// elsewhere.
    /// </summary>
    public Methods_C_Satellite_param() { }
    /// <summary>
    /// Empty virtual hook; a derived class can override it to add its own steps.
    /// </summary>
    public virtual void M_before_CONSTRUCT() { }

    /// <summary>
    /// Builds every control of the form in one fixed sequence. The M_new_column and column-layout
    /// calls sit between control creations, so where a new control is inserted decides which column
    /// call it follows.
    /// </summary>
    public override void CONSTRUCT()
    {

      // The base construction runs first, before the recursion check and before F_in_construct is
      // forced true. Its work is therefore not counted by this method's recursion counter and is
      // not covered by the catch blocks below.
      base.CONSTRUCT();

      // The check is a strict greater-than done before the increment. With Max_recursion_deep at
      // 10, a call that finds the counter at 10 passes and raises it to 11, and the next nested
      // call throws. This throw sits before the try, so it escapes this method's handlers, and the
      // counter is not decremented here because it was never incremented.
      if(AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
      // Past this point every exit goes through the outer finally, which decrements the counter
      // again. Increments and decrements stay paired even when construction throws.
      AL4_system.Recursion_counter++;
      // Five St_sizes_col holders are created up front so the outer finally can call
      // Discard_struct on each one, whatever point construction fails at. Several of them are
      // later re-pointed with Object_assign_hard before being passed to M_new_column.
      Ref_obj st_sizes_col=C_Form.St_sizes_col.New(), sw=C_Form.St_sizes_col.New(), sl=C_Form.St_sizes_col.New(), strout=C_Form.St_sizes_col.New(), m=C_Form.St_sizes_col.New();
      // The outer handlers catch OutOfMemoryException and TooDeepRecursionException and pass them
      // to AL4_system.Any_exception. They rethrow only when Recursion_counter is above 1, which
      // means this call is nested inside another counted call. At top level the counter reads 1 in
      // the handler, so the error is swallowed and the method returns with the form partly built.
      // Any other exception type propagates after the finally has run.
      try {
        // The previous F_in_construct value is captured before the flag is forced true, and the
        // inner finally writes this saved value back. Restoring the saved value rather than false
        // keeps the flag true for an outer construction that had already set it.
        bool F_in_construct_t=THIS.hard_link.Obj.F_in_construct;
        // F_in_construct stays true for all control creation below and for M_after_CONSTRUCT, and
        // it is restored even if one of those calls throws.
        try { THIS.hard_link.Obj.write.F_in_construct=true;
          // First column: st_sizes_col is re-pointed at a fresh St_sizes_col with f_Label set to
          // -95 and right alignment on, then passed with an empty name and 0 to M_new_column.
          AL4_object.Object_assign_hard(ref st_sizes_col,C_Form.St_sizes_col.New().Obj); st_sizes_col.Obj.write.f_Label=-95; st_sizes_col.Obj.write.f_Align_right=true;
          THIS.Do.M_new_column("",0,st_sizes_col);
          // Factory-made controls receive THIS.hard_link and an alias string. The result is stored
          // into its field with a hard assignment, and the next step calls Ref_dec_hard on that
          // field. This create, assign, Ref_dec_hard sequence repeats for every M_New_* control
          // below, so a new control built the same way should keep all three steps.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Dialog_save_scr,C_Dialog_file.M_New_dialog_save(THIS.hard_link,"DIALOG_SAVE_SCR").Obj);
          // Dialog filters use the "description|pattern" format of standard file dialogs, and
          // F_Default_ext is given without a leading dot.
          THIS.hard_link.Obj.F_Dialog_save_scr.Ref_dec_hard(); THIS.hard_link.Obj.F_Dialog_save_scr.Obj.write.F_Filter="Png file|*.png"; THIS.hard_link.Obj.F_Dialog_save_scr.Obj.write.F_Default_ext="png";
          // This timer is created with interval argument 50 and left in its default state.
          // TIMER_ACTIVATE_FILTER further down is switched off right after creation.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Timer_invalidate,C_Timer.M_New_timer(THIS.hard_link,"TIMER_INVALIDATE",50).Obj);
          THIS.hard_link.Obj.F_Timer_invalidate.Ref_dec_hard();
          // Labels follow a different pattern from factory controls. Each one is made with
          // C_Label.New() and stored with a hard assignment. The form is weak-assigned into the
          // label's F_Form_ through a cast to C_Control, then the alias is set, the label's own
          // CONSTRUCT is called, and the text is applied. Ref_dec_hard is not called for labels.
          // Every label here sets F_Form_ and F_Alias before its CONSTRUCT, so keep that order
          // when adding one.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_line_w,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_line_w.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_line_w.Obj.write.F_Alias="LABEL_LINE_W"; THIS.hard_link.Obj.F_Label_line_w.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_line_w.Obj.Do.M_Set_text("Line width:");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Edit_line_w,C_Edit.M_New_edit(THIS.hard_link,"EDIT_LINE_W").Obj);
          // Edit defaults are set as text through M_Set_text; this one starts as "1".
          THIS.hard_link.Obj.F_Edit_line_w.Ref_dec_hard(); THIS.hard_link.Obj.F_Edit_line_w.Obj.Do.M_Set_text("1");
          // Turtle buttons take a drawing script as their third argument, passed through
          // unchanged. Single-action buttons in this form, like this one, are sized 18 by 18.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Line_width_1,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"LINE_WIDTH_1","10D80").Obj);
          THIS.hard_link.Obj.F_Line_width_1.Ref_dec_hard(); THIS.hard_link.Obj.F_Line_width_1.Obj.Do.M_Set_width(18f); THIS.hard_link.Obj.F_Line_width_1.Obj.Do.M_Set_height(18f);
          AL4_object.Object_assign_hard(ref THIS.Write.F_LabelSelectSpiral,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_LabelSelectSpiral.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_LabelSelectSpiral.Obj.write.F_Alias="LABELSELECTSPIRAL"; THIS.hard_link.Obj.F_LabelSelectSpiral.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_LabelSelectSpiral.Obj.Do.M_Set_text("Select  satellite:");
          // Combo items come as one string, with entries separated by "\r\n" elsewhere in this
          // method. Here the list is the single item "1".
          AL4_object.Object_assign_hard(ref THIS.Write.F_Satellite_num,C_Combo.M_New_combo(THIS.hard_link,"SATELLITE_NUM","1").Obj);
          THIS.hard_link.Obj.F_Satellite_num.Ref_dec_hard();
          // The multi-button width in this form is 18 per comma-separated caption. "Add,Also" has
          // two captions and width 36, "Dec,Inc,1/0.2" gets 54, and "Prev,Next,Delete,Dup,Stamp"
          // gets 90. Changing a caption list without changing the width breaks this pattern.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Add_spiral,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"ADD_SPIRAL","20R30DLL60B30RR30B60 B30RR30 U45 (D5LL5LL5LL5LLU25)3").Obj);
          THIS.hard_link.Obj.F_Add_spiral.Ref_dec_hard(); THIS.hard_link.Obj.F_Add_spiral.Obj.Do.M_Set_width(36f); THIS.hard_link.Obj.F_Add_spiral.Obj.Do.M_Set_height(18f); THIS.hard_link.Obj.F_Add_spiral.Obj.Do.M_Set_multi_button("Add,Also");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_Filter,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_Filter.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_Filter.Obj.write.F_Alias="LABEL_FILTER"; THIS.hard_link.Obj.F_Label_Filter.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_Filter.Obj.Do.M_Set_text("Filter satellites:");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Filter_sat,C_Edit.M_New_edit(THIS.hard_link,"FILTER_SAT").Obj);
          // FILTER_SAT is one of five controls added to F_grayable, along with LOAD_UNDER_IMAGE,
          // MAKE_SCREENSHOT, FILTER_SPEED and OP_IMAGE. Each is added right after its field is
          // assigned.
          THIS.hard_link.Obj.F_grayable.Add(THIS.hard_link.Obj.F_Filter_sat);
          // The satellite filter starts as "*".
          THIS.hard_link.Obj.F_Filter_sat.Ref_dec_hard(); THIS.hard_link.Obj.F_Filter_sat.Obj.Do.M_Set_text("*");
          // Another single-action turtle button, sized 18 by 18 on the next line.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Star_filter,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"STAR_FILTER","20R30LLD(30BL30B)8").Obj);
          THIS.hard_link.Obj.F_Star_filter.Ref_dec_hard(); THIS.hard_link.Obj.F_Star_filter.Obj.Do.M_Set_width(18f); THIS.hard_link.Obj.F_Star_filter.Obj.Do.M_Set_height(18f);
          // This is the only caption in the method taken from AL4_system.Localize_str, at index
          // C_Satellite_param.First_localize_item_C_Satellite_param. Every other caption here is a
          // literal string.
          AL4_object.Object_assign_hard(ref THIS.Write.F_LabelName,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_LabelName.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_LabelName.Obj.write.F_Alias="LABELNAME"; THIS.hard_link.Obj.F_LabelName.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_LabelName.Obj.Do.M_Set_text(AL4_system.Localize_str[C_Satellite_param.First_localize_item_C_Satellite_param]);
          AL4_object.Object_assign_hard(ref THIS.Write.F_Edit_name,C_Edit.M_New_edit(THIS.hard_link,"EDIT_NAME").Obj);
          THIS.hard_link.Obj.F_Edit_name.Ref_dec_hard();
          // The load dialog and the save dialog two lines down use the same filter and extension,
          // so files written through DIALOG_FILE_SAVE match the filter of DIALOG_LOAD.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Dialog_load,C_Dialog_file.M_New_dialog_open(THIS.hard_link,"DIALOG_LOAD").Obj);
          THIS.hard_link.Obj.F_Dialog_load.Ref_dec_hard(); THIS.hard_link.Obj.F_Dialog_load.Obj.write.F_Filter="Galaxy settings (*.gal)|*.gal"; THIS.hard_link.Obj.F_Dialog_load.Obj.write.F_Default_ext="gal";
          AL4_object.Object_assign_hard(ref THIS.Write.F_Dialog_file_save,C_Dialog_file.M_New_dialog_save(THIS.hard_link,"DIALOG_FILE_SAVE").Obj);
          THIS.hard_link.Obj.F_Dialog_file_save.Ref_dec_hard(); THIS.hard_link.Obj.F_Dialog_file_save.Obj.write.F_Filter="Galaxy settings (*.gal)|*.gal"; THIS.hard_link.Obj.F_Dialog_file_save.Obj.write.F_Default_ext="gal";
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_box_width,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_box_width.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_box_width.Obj.write.F_Alias="LABEL_BOX_WIDTH"; THIS.hard_link.Obj.F_Label_box_width.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_box_width.Obj.Do.M_Set_text("Box width, light-years:");
          // M_New_text_edit takes a third argument ("N" here) that M_New_edit does not. The box
          // width starts at "100000".
          AL4_object.Object_assign_hard(ref THIS.Write.F_Box_width,C_Edit.M_New_text_edit(THIS.hard_link,"BOX_WIDTH","N").Obj);
          THIS.hard_link.Obj.F_Box_width.Ref_dec_hard(); THIS.hard_link.Obj.F_Box_width.Obj.Do.M_Set_text("100000");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_period,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_period.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_period.Obj.write.F_Alias="LABEL_PERIOD"; THIS.hard_link.Obj.F_Label_period.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_period.Obj.Do.M_Set_text("Period, years:");
          // The rotation period edit uses the same "N" argument and also starts at "100000".
          AL4_object.Object_assign_hard(ref THIS.Write.F_Period_rot,C_Edit.M_New_text_edit(THIS.hard_link,"PERIOD_ROT","N").Obj);
          THIS.hard_link.Obj.F_Period_rot.Ref_dec_hard(); THIS.hard_link.Obj.F_Period_rot.Obj.Do.M_Set_text("100000");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Back_direction,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"BACK_DIRECTION","20R30DLL60").Obj);
          THIS.hard_link.Obj.F_Back_direction.Ref_dec_hard(); THIS.hard_link.Obj.F_Back_direction.Obj.Do.M_Set_width(18f); THIS.hard_link.Obj.F_Back_direction.Obj.Do.M_Set_height(18f);
          // The label states a range of 0...0.99999, but nothing in this method enforces it.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_Eccentricity,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_Eccentricity.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_Eccentricity.Obj.write.F_Alias="LABEL_ECCENTRICITY"; THIS.hard_link.Obj.F_Label_Eccentricity.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_Eccentricity.Obj.Do.M_Set_text("e, Eccentricity (0...0.99999):");
          // The eccentricity edit is created with an empty third argument, unlike the "N" used by
          // the other text edits, and starts at "0.5".
          AL4_object.Object_assign_hard(ref THIS.Write.F_Eccentricity,C_Edit.M_New_text_edit(THIS.hard_link,"ECCENTRICITY","").Obj);
          THIS.hard_link.Obj.F_Eccentricity.Ref_dec_hard(); THIS.hard_link.Obj.F_Eccentricity.Obj.Do.M_Set_text("0.5");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_Mass,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_Mass.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_Mass.Obj.write.F_Alias="LABEL_MASS"; THIS.hard_link.Obj.F_Label_Mass.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_Mass.Obj.Do.M_Set_text("Central Black Hole Mass (of Sun):");
          // The black-hole mass edit is a plain M_New_edit with starting text "1000000".
          AL4_object.Object_assign_hard(ref THIS.Write.F_Mass_BH,C_Edit.M_New_edit(THIS.hard_link,"MASS_BH").Obj);
          THIS.hard_link.Obj.F_Mass_BH.Ref_dec_hard(); THIS.hard_link.Obj.F_Mass_BH.Obj.Do.M_Set_text("1000000");
          AL4_object.Object_assign_hard(ref THIS.Write.F_BH_mass_change,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"BH_MASS_CHANGE","10R70DB60BL15LL15BL60LLU25D(15L)8U13L5L15 D(6L)8").Obj);
          THIS.hard_link.Obj.F_BH_mass_change.Ref_dec_hard(); THIS.hard_link.Obj.F_BH_mass_change.Obj.Do.M_Set_width(18f); THIS.hard_link.Obj.F_BH_mass_change.Obj.Do.M_Set_height(18f);
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_plasma_speed,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_plasma_speed.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_plasma_speed.Obj.write.F_Alias="LABEL_PLASMA_SPEED"; THIS.hard_link.Obj.F_Label_plasma_speed.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_plasma_speed.Obj.Do.M_Set_text("Plasma speed kc (k=0...1):");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Plasma_speed,C_Edit.M_New_edit(THIS.hard_link,"PLASMA_SPEED").Obj);
          THIS.hard_link.Obj.F_Plasma_speed.Ref_dec_hard(); THIS.hard_link.Obj.F_Plasma_speed.Obj.Do.M_Set_text("1");
          // The speed switch has three captions and width 54, following the 18-per-caption
          // pattern.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Speed_switch,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"SPEED_SWITCH","20R30DFL40BR80BR40UNBR160DFBR40BR80BR30NUL27R30RR20RD30U 30BRD70B70BUR30D(5LL)4LU30LL10RRDR20RR20RR20LL20LL20").Obj); THIS.hard_link.Obj.F_Speed_switch.Ref_dec_hard();
          THIS.hard_link.Obj.F_Speed_switch.Obj.Do.M_Set_width(54f); THIS.hard_link.Obj.F_Speed_switch.Obj.Do.M_Set_height(18f); THIS.hard_link.Obj.F_Speed_switch.Obj.Do.M_Set_multi_button("Dec,Inc,1/0.2");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_final_k,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_final_k.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_final_k.Obj.write.F_Alias="LABEL_FINAL_K"; THIS.hard_link.Obj.F_Label_final_k.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_final_k.Obj.Do.M_Set_text("Final plasma speed:");
          // This text edit's third argument is a multi-line string passed through unchanged. The
          // edit starts at "0.2".
          AL4_object.Object_assign_hard(ref THIS.Write.F_Final_plasma_speed,C_Edit.M_New_text_edit(THIS.hard_link,"FINAL_PLASMA_SPEED","\n#LF#LF#LF#LF#LF\n#LF#LF#LF#LF#LF#LF#LF#LF#LF#LF\nN").Obj); THIS.hard_link.Obj.F_Final_plasma_speed.Ref_dec_hard();
          THIS.hard_link.Obj.F_Final_plasma_speed.Obj.Do.M_Set_text("0.2");
          // The second speed switch has two captions, so its width is 36.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Speed_switch_2,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"SPEED_SWITCH_2","20R30DFL40BR80BR40UNBR160DFBR40BR80BR30").Obj); THIS.hard_link.Obj.F_Speed_switch_2.Ref_dec_hard();
          THIS.hard_link.Obj.F_Speed_switch_2.Obj.Do.M_Set_width(36f); THIS.hard_link.Obj.F_Speed_switch_2.Obj.Do.M_Set_height(18f); THIS.hard_link.Obj.F_Speed_switch_2.Obj.Do.M_Set_multi_button("Dec,Inc");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_deviation_angle,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_deviation_angle.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_deviation_angle.Obj.write.F_Alias="LABEL_DEVIATION_ANGLE"; THIS.hard_link.Obj.F_Label_deviation_angle.Obj.Do.CONSTRUCT();
          // Six controls go into F_can_hide: the label and edit for deviation angle, for final
          // deviation and for cone angle. Each label is added right after its own CONSTRUCT and
          // before its text is set.
          THIS.hard_link.Obj.F_can_hide.Add(THIS.hard_link.Obj.F_Label_deviation_angle); THIS.hard_link.Obj.F_Label_deviation_angle.Obj.Do.M_Set_text("Deviation angle (-90...90)");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Deviation_angle,C_Edit.M_New_text_edit(THIS.hard_link,"DEVIATION_ANGLE","N").Obj);
          // The deviation edit joins F_can_hide before its Ref_dec_hard call and starts at "60".
          THIS.hard_link.Obj.F_can_hide.Add(THIS.hard_link.Obj.F_Deviation_angle); THIS.hard_link.Obj.F_Deviation_angle.Ref_dec_hard(); THIS.hard_link.Obj.F_Deviation_angle.Obj.Do.M_Set_text("60");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_final_deviation,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_final_deviation.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_final_deviation.Obj.write.F_Alias="LABEL_FINAL_DEVIATION"; THIS.hard_link.Obj.F_Label_final_deviation.Obj.Do.CONSTRUCT();
          THIS.hard_link.Obj.F_can_hide.Add(THIS.hard_link.Obj.F_Label_final_deviation); THIS.hard_link.Obj.F_Label_final_deviation.Obj.Do.M_Set_text("Final deviation angle (in perihole)");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Final_deviation,C_Edit.M_New_text_edit(THIS.hard_link,"FINAL_DEVIATION","N").Obj);
          // The final deviation edit starts at "60", the same value as the deviation angle.
          THIS.hard_link.Obj.F_can_hide.Add(THIS.hard_link.Obj.F_Final_deviation); THIS.hard_link.Obj.F_Final_deviation.Ref_dec_hard(); THIS.hard_link.Obj.F_Final_deviation.Obj.Do.M_Set_text("60");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_cone_angle,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_cone_angle.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_cone_angle.Obj.write.F_Alias="LABEL_CONE_ANGLE"; THIS.hard_link.Obj.F_Label_cone_angle.Obj.Do.CONSTRUCT();
          THIS.hard_link.Obj.F_can_hide.Add(THIS.hard_link.Obj.F_Label_cone_angle); THIS.hard_link.Obj.F_Label_cone_angle.Obj.Do.M_Set_text("Cone angle (0...90):");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Cone_angle,C_Edit.M_New_text_edit(THIS.hard_link,"CONE_ANGLE","N").Obj);
          // The cone angle edit starts at "90", the top of the range its label states.
          THIS.hard_link.Obj.F_can_hide.Add(THIS.hard_link.Obj.F_Cone_angle); THIS.hard_link.Obj.F_Cone_angle.Ref_dec_hard(); THIS.hard_link.Obj.F_Cone_angle.Obj.Do.M_Set_text("90");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_tilt,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_tilt.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_tilt.Obj.write.F_Alias="LABEL_TILT"; THIS.hard_link.Obj.F_Label_tilt.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_tilt.Obj.Do.M_Set_text("Tilt");
          // The tilt, rotate-projection and inclination edits are plain M_New_edit controls, and
          // each starts at "0".
          AL4_object.Object_assign_hard(ref THIS.Write.F_Edit_tilt,C_Edit.M_New_edit(THIS.hard_link,"EDIT_TILT").Obj);
          THIS.hard_link.Obj.F_Edit_tilt.Ref_dec_hard(); THIS.hard_link.Obj.F_Edit_tilt.Obj.Do.M_Set_text("0");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_rotate_proj,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_rotate_proj.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_rotate_proj.Obj.write.F_Alias="LABEL_ROTATE_PROJ"; THIS.hard_link.Obj.F_Label_rotate_proj.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_rotate_proj.Obj.Do.M_Set_text("Rotate projection (0...360):");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Rotate_proj,C_Edit.M_New_edit(THIS.hard_link,"ROTATE_PROJ").Obj);
          THIS.hard_link.Obj.F_Rotate_proj.Ref_dec_hard(); THIS.hard_link.Obj.F_Rotate_proj.Obj.Do.M_Set_text("0");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_inclination,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_inclination.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_inclination.Obj.write.F_Alias="LABEL_INCLINATION"; THIS.hard_link.Obj.F_Label_inclination.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_inclination.Obj.Do.M_Set_text("Inclination (-180...180):");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Inclination,C_Edit.M_New_edit(THIS.hard_link,"INCLINATION").Obj);
          THIS.hard_link.Obj.F_Inclination.Ref_dec_hard(); THIS.hard_link.Obj.F_Inclination.Obj.Do.M_Set_text("0");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_starting_a,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_starting_a.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_starting_a.Obj.write.F_Alias="LABEL_STARTING_A"; THIS.hard_link.Obj.F_Label_starting_a.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_starting_a.Obj.Do.M_Set_text("Starting angle (0...360):");
          // The starting angle is a text edit with "N" and starts at "0".
          AL4_object.Object_assign_hard(ref THIS.Write.F_Starting_angle,C_Edit.M_New_text_edit(THIS.hard_link,"STARTING_ANGLE","N").Obj);
          THIS.hard_link.Obj.F_Starting_angle.Ref_dec_hard(); THIS.hard_link.Obj.F_Starting_angle.Obj.Do.M_Set_text("0");
          AL4_object.Object_assign_hard(ref THIS.Write.F_LabelArmColors,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_LabelArmColors.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_LabelArmColors.Obj.write.F_Alias="LABELARMCOLORS"; THIS.hard_link.Obj.F_LabelArmColors.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_LabelArmColors.Obj.Do.M_Set_text("Spiral arms colors:");
          // ARM_COLORS gets eight "\r\n"-separated entries, and no selection is set here.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Arm_colors,C_Combo.M_New_combo(THIS.hard_link,"ARM_COLORS","White-white\r\nYellow-yellow\r\nRed-red\r\nBlue-Blue\r\nGreen-green\r\nSkyblue-Fukshia\r\nGreen-magenta\r\nCyan-lime").Obj);
          THIS.hard_link.Obj.F_Arm_colors.Ref_dec_hard();
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_activity_time,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_activity_time.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_activity_time.Obj.write.F_Alias="LABEL_ACTIVITY_TIME"; THIS.hard_link.Obj.F_Label_activity_time.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_activity_time.Obj.Do.M_Set_text("Activity time, years:");
          // The activity time starts at "120000". Its Dec/Inc button is two captions wide, so
          // width 36.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Activity_time,C_Edit.M_New_edit(THIS.hard_link,"ACTIVITY_TIME").Obj);
          THIS.hard_link.Obj.F_Activity_time.Ref_dec_hard(); THIS.hard_link.Obj.F_Activity_time.Obj.Do.M_Set_text("120000");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Add_to_activity,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"ADD_TO_ACTIVITY","20R30DFL40BR80BR40UNBR160DFBR40BR80BR40").Obj); THIS.hard_link.Obj.F_Add_to_activity.Ref_dec_hard();
          THIS.hard_link.Obj.F_Add_to_activity.Obj.Do.M_Set_width(36f); THIS.hard_link.Obj.F_Add_to_activity.Obj.Do.M_Set_height(18f); THIS.hard_link.Obj.F_Add_to_activity.Obj.Do.M_Set_multi_button("Dec,Inc");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_first_activity,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_first_activity.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_first_activity.Obj.write.F_Alias="LABEL_FIRST_ACTIVITY"; THIS.hard_link.Obj.F_Label_first_activity.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_first_activity.Obj.Do.M_Set_text("Skip first activity");
          // FIRST_ACTIVITY is a text edit with "N", while LAST_ACTIVITY below is a plain edit;
          // both start at "0".
          AL4_object.Object_assign_hard(ref THIS.Write.F_First_activity,C_Edit.M_New_text_edit(THIS.hard_link,"FIRST_ACTIVITY","N").Obj);
          THIS.hard_link.Obj.F_First_activity.Ref_dec_hard(); THIS.hard_link.Obj.F_First_activity.Obj.Do.M_Set_text("0");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_last_activity,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_last_activity.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_last_activity.Obj.write.F_Alias="LABEL_LAST_ACTIVITY"; THIS.hard_link.Obj.F_Label_last_activity.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_last_activity.Obj.Do.M_Set_text("Skip last activity, years:");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Last_activity,C_Edit.M_New_edit(THIS.hard_link,"LAST_ACTIVITY").Obj);
          THIS.hard_link.Obj.F_Last_activity.Ref_dec_hard(); THIS.hard_link.Obj.F_Last_activity.Obj.Do.M_Set_text("0");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_max_dist,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_max_dist.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_max_dist.Obj.write.F_Alias="LABEL_MAX_DIST"; THIS.hard_link.Obj.F_Label_max_dist.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_max_dist.Obj.Do.M_Set_text("Maximal distance, light-years:");
          // The maximal distance edit starts at "0".
          AL4_object.Object_assign_hard(ref THIS.Write.F_Max_dist,C_Edit.M_New_edit(THIS.hard_link,"MAX_DIST").Obj);
          THIS.hard_link.Obj.F_Max_dist.Ref_dec_hard(); THIS.hard_link.Obj.F_Max_dist.Obj.Do.M_Set_text("0");
          // The checkbox is created with its caption and switched on with M_Set_check(true).
          // DRAW_BACKGROUND below starts the same way.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Time_distortion,C_Checkbox.M_New_checkbox(THIS.hard_link,"TIME_DISTORTION","Time distortion").Obj);
          THIS.hard_link.Obj.F_Time_distortion.Ref_dec_hard(); THIS.hard_link.Obj.F_Time_distortion.Obj.Do.M_Set_check(true);
          AL4_object.Object_assign_hard(ref THIS.Write.F_Load_under_image,C_Button.M_New_button(THIS.hard_link,"LOAD_UNDER_IMAGE","Load under image").Obj);
          // LOAD_UNDER_IMAGE joins F_grayable before its Ref_dec_hard call.
          THIS.hard_link.Obj.F_grayable.Add(THIS.hard_link.Obj.F_Load_under_image);
          THIS.hard_link.Obj.F_Load_under_image.Ref_dec_hard();
          AL4_object.Object_assign_hard(ref THIS.Write.F_Draw_background,C_Checkbox.M_New_checkbox(THIS.hard_link,"DRAW_BACKGROUND","Draw background image").Obj);
          THIS.hard_link.Obj.F_Draw_background.Ref_dec_hard(); THIS.hard_link.Obj.F_Draw_background.Obj.Do.M_Set_check(true);
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_RotateImage,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_RotateImage.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_RotateImage.Obj.write.F_Alias="LABEL_ROTATEIMAGE"; THIS.hard_link.Obj.F_Label_RotateImage.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_RotateImage.Obj.Do.M_Set_text("Rotate image (0...360):");
          // The image rotation edit starts at "0" and the scale edit at "100". The scale Dec/Inc
          // button is two captions wide.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Rotate_image,C_Edit.M_New_text_edit(THIS.hard_link,"ROTATE_IMAGE","N").Obj);
          THIS.hard_link.Obj.F_Rotate_image.Ref_dec_hard(); THIS.hard_link.Obj.F_Rotate_image.Obj.Do.M_Set_text("0");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_ScaleImage,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_ScaleImage.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_ScaleImage.Obj.write.F_Alias="LABEL_SCALEIMAGE"; THIS.hard_link.Obj.F_Label_ScaleImage.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_ScaleImage.Obj.Do.M_Set_text("Scale image, %");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Scale_image,C_Edit.M_New_edit(THIS.hard_link,"SCALE_IMAGE").Obj);
          THIS.hard_link.Obj.F_Scale_image.Ref_dec_hard(); THIS.hard_link.Obj.F_Scale_image.Obj.Do.M_Set_text("100");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Change_scale,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"CHANGE_SCALE","20R30DFL40BR80BR40UNBR160DFBR40BR80BR40").Obj); THIS.hard_link.Obj.F_Change_scale.Ref_dec_hard();
          THIS.hard_link.Obj.F_Change_scale.Obj.Do.M_Set_width(36f); THIS.hard_link.Obj.F_Change_scale.Obj.Do.M_Set_height(18f); THIS.hard_link.Obj.F_Change_scale.Obj.Do.M_Set_multi_button("Dec,Inc");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Make_screenshot,C_Button.M_New_button(THIS.hard_link,"MAKE_SCREENSHOT","Screenshot !").Obj);
          // MAKE_SCREENSHOT is added to F_grayable like the load button.
          THIS.hard_link.Obj.F_grayable.Add(THIS.hard_link.Obj.F_Make_screenshot);
          THIS.hard_link.Obj.F_Make_screenshot.Ref_dec_hard();
          // GRID_OPTIONS has 11 entries and SCREENSHOT_TYPE below has 16. Any code that reads a
          // selected index of these combos depends on this order, so appending entries keeps
          // existing indices stable.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Grid_options,C_Combo.M_New_combo(THIS.hard_link,"GRID_OPTIONS","No grid\r\nGrid 100x100, no notes\r\nGrid 200x200, no notes\r\nGrid 100x100, notes on top and left\r\nGrid 200x200, notes on top and left\r\nGrid 100x100, notes each 10 cells\r\nGrid 200x200, notes each 10 cells\r\nGrid in source, 100x100\r\nGrid in source, 200x200\r\nGrid in source, 300x300\r\nGrid in source, 400x400").Obj);
          THIS.hard_link.Obj.F_Grid_options.Ref_dec_hard();
          AL4_object.Object_assign_hard(ref THIS.Write.F_Screenshot_type,C_Combo.M_New_combo(THIS.hard_link,"SCREENSHOT_TYPE","Usual, as is\r\nNo lines in odd rows (row is 100 pixels height)\r\nNo lines in even rows\r\nNo lines in odd columns (column is 100 pixels width)\r\nNo lines in even columns\r\nDouble all rows with no lines version\r\nGradient visible lines (in)\r\nGradient visible lines (out)\r\nGradient visible lines (in+out)\r\nAnti-gradient visible lines (in)\r\nAnti-gradient visible lines (out)\r\nAnti-gradient visible lines (in+out)\r\nLine around of the spiral, 100 pt wide, no lines\r\nLine around of the spiral, 100 pt wide, with lines\r\nLine around of the spiral, 200 pt wide, no lines\r\nLine around of the spiral, 200 pt wide, with lines").Obj);
          THIS.hard_link.Obj.F_Screenshot_type.Ref_dec_hard();
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_speed_filter,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_speed_filter.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_Label_speed_filter.Obj.write.F_Alias="LABEL_SPEED_FILTER"; THIS.hard_link.Obj.F_Label_speed_filter.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_Label_speed_filter.Obj.Do.M_Set_text("Filter plasma speed");
          AL4_object.Object_assign_hard(ref THIS.Write.F_Filter_speed,C_Edit.M_New_edit(THIS.hard_link,"FILTER_SPEED").Obj);
          // FILTER_SPEED is grayable and gets no starting text.
          THIS.hard_link.Obj.F_grayable.Add(THIS.hard_link.Obj.F_Filter_speed);
          THIS.hard_link.Obj.F_Filter_speed.Ref_dec_hard();
          // This timer is created with argument 300 and immediately deactivated with
          // M_Set_active(false), so it stays idle until something switches it on.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Timer_activate_filter,C_Timer.M_New_timer(THIS.hard_link,"TIMER_ACTIVATE_FILTER",300).Obj);
          THIS.hard_link.Obj.F_Timer_activate_filter.Ref_dec_hard(); THIS.hard_link.Obj.F_Timer_activate_filter.Obj.Do.M_Set_active(false);
          // The alias is spelled "LABELxLANG", unlike the uppercase aliases elsewhere; any lookup
          // by alias has to use this exact spelling.
          AL4_object.Object_assign_hard(ref THIS.Write.F_LabelXLang,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_LabelXLang.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_LabelXLang.Obj.write.F_Alias="LABELxLANG"; THIS.hard_link.Obj.F_LabelXLang.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_LabelXLang.Obj.Do.M_Set_text("Language:");
          // The language combo starts with no items because its item string is empty.
          AL4_object.Object_assign_hard(ref THIS.Write.F_List_lang,C_Combo.M_New_combo(THIS.hard_link,"LIST_LANG","").Obj);
          THIS.hard_link.Obj.F_List_lang.Ref_dec_hard();
          AL4_object.Object_assign_hard(ref THIS.Write.F_Dialog_image,C_Dialog_file.M_New_dialog_open(THIS.hard_link,"DIALOG_IMAGE").Obj);
          // The image dialog filter lists several patterns under one description, separated by
          // semicolons.
          THIS.hard_link.Obj.F_Dialog_image.Ref_dec_hard(); THIS.hard_link.Obj.F_Dialog_image.Obj.write.F_Filter="All supported images|*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.bmp;*.gif;*webp";
          // LABEL_FILE is a read-only edit rather than a label, created with the factory pattern
          // and Ref_dec_hard.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Label_file,C_Edit.M_New_read_only_edit(THIS.hard_link,"LABEL_FILE").Obj);
          THIS.hard_link.Obj.F_Label_file.Ref_dec_hard();
          // The next column, COL_3 with argument 4, gets the shared NoneObj_St_sizes_col instance
          // through sl instead of a fresh object. M_Set_column_height(40f) follows it immediately.
          AL4_object.Object_assign_hard(ref sl,C_Form.St_sizes_col.NoneObj_St_sizes_col.hard_link.Obj); THIS.Do.M_new_column("COL_3",4,sl);
          THIS.Do.M_Set_column_height(40f);
          // The memo is created with argument 7, anchored to the bottom and set to height 30. Its
          // foreground is given as a numeric value.
          AL4_object.Object_assign_hard(ref THIS.Write.F_LabelHint1,C_Memo.M_New_memo(THIS.hard_link,"LABELHINT1",7).Obj);
          THIS.hard_link.Obj.F_LabelHint1.Ref_dec_hard(); THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_anchor_bottom(true); THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_height(30f); THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_foreground(4286578688);
          // COL_2 gets a fresh sizes object with f_Label set to -90 and argument 0. COL_1 on the
          // next line gets the shared NoneObj instance with argument 3.
          AL4_object.Object_assign_hard(ref strout,C_Form.St_sizes_col.New().Obj); strout.Obj.write.f_Label=-90; THIS.Do.M_new_column("COL_2",0,strout);
          AL4_object.Object_assign_hard(ref m,C_Form.St_sizes_col.NoneObj_St_sizes_col.hard_link.Obj); THIS.Do.M_new_column("COL_1",3,m);
          // M_Set_column_controls_layout(4) is called after COL_1 is created and before any
          // control that follows it.
          THIS.Do.M_Set_column_controls_layout(4);
          AL4_object.Object_assign_hard(ref THIS.Write.F_LabelShow,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_LabelShow.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_LabelShow.Obj.write.F_Alias="LABELSHOW"; THIS.hard_link.Obj.F_LabelShow.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_LabelShow.Obj.Do.M_Set_text("Show:");
          // SHOW_SPIRALS has nine entries. It is anchored to the bottom and set to width 150.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Show_spirals,C_Combo.M_New_combo(THIS.hard_link,"SHOW_SPIRALS","All spirals\r\nAll, bold current\r\nAll, bold all\r\nAll bolder\r\nAll bolder, white glove\r\nSingle spiral (current only)\r\nSingle spiral, bold\r\nSingle spiral, bolder\r\nNone (hide all spirals)").Obj); THIS.hard_link.Obj.F_Show_spirals.Ref_dec_hard();
          THIS.hard_link.Obj.F_Show_spirals.Obj.Do.M_Set_anchor_bottom(true); THIS.hard_link.Obj.F_Show_spirals.Obj.Do.M_Set_width(150f);
          AL4_object.Object_assign_hard(ref THIS.Write.F_LabelTransp,C_Label.New().Obj); AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_LabelTransp.Obj.write).F_Form_,THIS.hard_link.Obj); THIS.hard_link.Obj.F_LabelTransp.Obj.write.F_Alias="LABELTRANSP"; THIS.hard_link.Obj.F_LabelTransp.Obj.Do.CONSTRUCT(); THIS.hard_link.Obj.F_LabelTransp.Obj.Do.M_Set_text("Transparency:");
          // The transparency combo has ten entries, starting with "No", and width 50.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Transparency_sel,C_Combo.M_New_combo(THIS.hard_link,"TRANSPARENCY_SEL","No\r\n75%\r\n60%\r\n50%\r\n40%\r\n30%\r\n25%\r\n20%\r\n15%\r\n10%").Obj);
          THIS.hard_link.Obj.F_Transparency_sel.Ref_dec_hard(); THIS.hard_link.Obj.F_Transparency_sel.Obj.Do.M_Set_width(50f);
          // SAVE_LOAD has three captions, so it is sized 54 by 18 on the next line.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Save_load,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"SAVE_LOAD","5R25DL40LL40UR25RR40DBR40RR40 UL40 (D50ULL17LL50B)3").Obj); THIS.hard_link.Obj.F_Save_load.Ref_dec_hard();
          THIS.hard_link.Obj.F_Save_load.Obj.Do.M_Set_width(54f); THIS.hard_link.Obj.F_Save_load.Obj.Do.M_Set_height(18f); THIS.hard_link.Obj.F_Save_load.Obj.Do.M_Set_multi_button("Save,Load,Additionally");
          // COL_4 gets a fresh sizes object with f_Width set to 110, f_Label set to -92, and
          // argument 1.
          AL4_object.Object_assign_hard(ref sw,C_Form.St_sizes_col.New().Obj); sw.Obj.write.f_Width=110; sw.Obj.write.f_Label=-92; THIS.Do.M_new_column("COL_4",1,sw);
          // The thumbnails paintbox is created with an empty third argument and anchored to the
          // bottom.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Thumbnails,C_Paintbox.M_New_paintbox(THIS.hard_link,"THUMBNAILS","").Obj);
          THIS.hard_link.Obj.F_Thumbnails.Ref_dec_hard(); THIS.hard_link.Obj.F_Thumbnails.Obj.Do.M_Set_anchor_bottom(true);
          // PAINTBOX_1 is sized 5 by 5.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Paintbox_1,C_Paintbox.M_New_paintbox(THIS.hard_link,"PAINTBOX_1","").Obj);
          THIS.hard_link.Obj.F_Paintbox_1.Ref_dec_hard(); THIS.hard_link.Obj.F_Paintbox_1.Obj.Do.M_Set_width(5f); THIS.hard_link.Obj.F_Paintbox_1.Obj.Do.M_Set_height(5f);
          // OP_IMAGE has five captions and width 90, and it is grayable.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Op_image,C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link,"OP_IMAGE","20L40BLD30LL30UL80DL30LL30UBL83RD60BRU60BRD60 UBR95RR3LL3LL23RRD S(20LL)4+20R15R (20LL)4 GLU20D 15R (20LL)4R U20+40L3 D(64LL)4 U12LL12 D(39RR)4U12RR12 D(15LL)4").Obj);
          THIS.hard_link.Obj.F_grayable.Add(THIS.hard_link.Obj.F_Op_image);
          THIS.hard_link.Obj.F_Op_image.Ref_dec_hard(); THIS.hard_link.Obj.F_Op_image.Obj.Do.M_Set_width(90f); THIS.hard_link.Obj.F_Op_image.Obj.Do.M_Set_height(18f); THIS.hard_link.Obj.F_Op_image.Obj.Do.M_Set_multi_button("Prev,Next,Delete,Dup,Stamp");
          // The progress bar is the last control created.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Progress_long,C_Progress.M_New_progress(THIS.hard_link,"PROGRESS_LONG").Obj);
          THIS.hard_link.Obj.F_Progress_long.Ref_dec_hard();
          // The form's size and caption are set only after all controls exist.
          THIS.Do.M_Set_size(400,0,0); THIS.Do.M_Set_caption("Satellite parameters");
          // M_after_CONSTRUCT runs last, while F_in_construct is still true and the recursion
          // counter is still raised. An exception from it reaches the same handlers and finally
          // blocks.
          THIS.Do.M_after_CONSTRUCT();
        } finally { THIS.hard_link.Obj.write.F_in_construct=F_in_construct_t; }
      } catch(OutOfMemoryException e) { AL4_system.Any_exception(e); if(AL4_system.Recursion_counter>1) throw; return; }
        catch(TooDeepRecursionException e) { AL4_system.Any_exception(e); if(AL4_system.Recursion_counter>1) throw; return; }
        finally { AL4_system.Recursion_counter--; st_sizes_col.Discard_struct(); sw.Discard_struct(); sl.Discard_struct(); strout.Discard_struct(); m.Discard_struct(); }
    }

    // End of public methods
  }
}
