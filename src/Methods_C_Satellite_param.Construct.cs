/*
 * Builds and localizes the satellite-parameter form. M_after_CONSTRUCT colours the buttons and
 * restores the window bounds. It records a first satellite from the edit fields and lists the
 * language files. It then reads the saved configuration to pick a language and restore settings,
 * and calls M_fill_combos to relabel the controls. M_fill_combos refills every combo, label and
 * edit from the localized string table at the class offset, raising F_in_construct while it does
 * so. Both methods handle only OutOfMemoryException, and both free their temporary lists and
 * references in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AL4;
namespace EvviTor
{
 public partial class Methods_C_Satellite_param: Methods_C_Form_common
 {
  /// <summary>
  /// Typed view of hard_this as the form this method class serves.
  /// </summary>
  //public C_Satellite_param THIS { get { return ((C_Satellite_param)hard_this); }}
  /// <summary>Установка цветов кнопок</summary>
  public virtual void M_button_colors()
  {
   // Local shorthand for the typed form; the statements below reach controls through
   // THIS.hard_link.Obj. M_after_CONSTRUCT sets the same three button colours inline rather than
   // calling this method.
   C_Satellite_param THIS = this.THIS;
   ((C_Button)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Load_under_image.Obj).Do.M_Set_background(0xFF00FFFF);
   ((C_Button)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Load_under_image.Obj).Do.M_Set_foreground(0xFF008000);
   ((C_Button)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Make_screenshot.Obj).Do.M_Set_background(0xFF00FF00);
  }//M_button_colors
  /// <summary>Соберём данные формы в структуру</summary>
  public virtual void M_after_CONSTRUCT()
  {
   // Every local is initialised before the try, so the finally block can release sp, files,
   // lang_names and cfg whatever step throws.
   C_Satellite_param THIS = this.THIS;
   Ref_obj sp = C_Satellite_param.St_satellite_param.New();
   string cur_dir = "";
   DynAStr files = new DynAStr();
   string fe = "";
   DynAStr lang_names = new DynAStr();
   // cfg starts as the hard_link of C_Config.NoneObj_C_Config. The finally block therefore has a
   // link to pass to Ref_dec_hard even if the configuration is never read.
   Ref_obj cfg = C_Config.NoneObj_C_Config.hard_link;
   long num = 0;
   string s = "";
   try
   {
    // The colour settings, bounds restore and satellite setup that follow all run before the
    // language list and config are read.
    THIS.Do.M_Show_application_button( true );
    ((C_Button)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Load_under_image.Obj).Do.M_Set_background(0xFF00FFFF);
    ((C_Button)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Load_under_image.Obj).Do.M_Set_foreground(0xFF008000);
    ((C_Button)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Make_screenshot.Obj).Do.M_Set_background(0xFF00FF00);
    ((C_Memo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_LabelHint1.Obj).Do.M_Set_background(AL4_system.ShiftRight(16776700, 1) | (AL4_system.ShiftRight(0xFF00FFFF, 24) + AL4_system.ShiftRight(0xFFFFFFFF, 24) << 23 & -16777216));
    // Bounds are restored under a key built from the main form's F_App_name and the section
    // "Param". The last argument is passed through as given.
    THIS.Do.M_Restore_bounds(((C_Main_plasma_tides)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Main_.Obj).F_App_name, "Param", "whlt");
    ((C_Satellite_param)(object)THIS.hard_link.Obj).F_All_satellites.Clear();// 0 is reserved
    // sp is replaced with a fresh St_satellite_param before any field is written. Every parameter
    // except eccentricity is then parsed with C_Mathematics.M_Real from the matching edit's
    // current text. These edits are read before M_fill_combos writes its default texts further
    // down, so the record holds whatever the edits contain at this moment. Eccentricity is fixed
    // at 0.5 here instead of being read from its edit.
    AL4_object.Object_assign_hard(ref sp, C_Satellite_param.St_satellite_param.New().Obj);
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_Period = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Period_rot.Obj).Do.M_Text());
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_Eccentricity = 0.5;
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_Cone_a = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Cone_angle.Obj).Do.M_Text());
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_Rotate = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Rotate_proj.Obj).Do.M_Text());
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_Inclin = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Inclination.Obj).Do.M_Text());
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_StartA = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Starting_angle.Obj).Do.M_Text());
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_SpeedK = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Plasma_speed.Obj).Do.M_Text());
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_FinalK = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Final_plasma_speed.Obj).Do.M_Text());
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_Deviation = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Deviation_angle.Obj).Do.M_Text());
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_Deviation_final = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Final_deviation.Obj).Do.M_Text());
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_Activity = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Activity_time.Obj).Do.M_Text());
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_Last_act = C_Mathematics.M_Real(((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Last_activity.Obj).Do.M_Text());
    // The galaxy centre is set to the point (0.5, 0.5). Ref_dec_hard is then called on the same
    // field, as it is for cfg after the config is read.
    AL4_object.Object_assign_hard(ref ((C_Satellite_param.St_satellite_param)(object)sp.Obj.write).f_Center_gal, C_Geometry.M_Pt(0.5, 0.5).Obj);
    ((C_Satellite_param.St_satellite_param)(object)sp.Obj).f_Center_gal.Ref_dec_hard();
    ((C_Satellite_param)(object)THIS.hard_link.Obj.write).F_All_satellites.Add(((Structure_any)(object)sp.Obj).Clone());
    // Languages
    cur_dir = C_Localize_str.M_Get_directory_lang();
    // Empties files from index 0 onward, so M_Get_cat starts filling an empty list.
    files.Delete_range( 0, Int32.MaxValue );
    // Fills files with the entries of the language directory. Each entry is later joined directly
    // onto cur_dir to form a path.
    C_File_path.M_Get_cat(files, cur_dir);
    // Index-based walk over the listing. count is read once before the loop, so the bound does not
    // change while it runs.
    for( long count = files.Count, k =  0; k < count; k++ ) { fe = files.get_str((int)k);
    {
     // Only entries whose extension matches ".lng" under like_str are kept. Every other file in
     // the directory is ignored.
     if (AL4_system.like_str(C_File_path.M_Ext(fe), ".lng"))
     {
      ((C_Satellite_param)(object)THIS.hard_link.Obj.write).F_all_languages.Add(cur_dir + fe);
      // The display name is the file name with its extension replaced by "". Items are added in
      // the same order as the paths in F_all_languages, so index k in the combo, lang_names and
      // F_all_languages all refer to the same file.
      lang_names.Add(C_File_path.M_Change_ext(fe, ""));
     }
    }//foreach
    }
    ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_List_lang.Obj).Do.M_Set_array(lang_names);
    // Opens the "Multi-spiral-model" configuration. The result replaces the placeholder link held
    // in cfg.
    AL4_object.Object_assign_hard(ref cfg, C_Config.M_New_read_config("Multi-spiral-model", 0, "").Obj);
    // Ref_dec_hard is called on cfg here, and again in the finally block.
    cfg.Ref_dec_hard();
    // Without a saved "current_lang" entry, no language is selected and no localization call is
    // made here.
    if (((C_Config)(object)cfg.Obj).Do.M_Present("current_lang"))
    {
     // Looks up the saved name among the display names. The result doubles as a combo index,
     // because the combo was filled from lang_names.
     num = lang_names.IndexOf(((C_Config)(object)cfg.Obj).Do.M_Str("current_lang"));
     // A saved language whose file is no longer in the directory gives a negative index. That case
     // is skipped, leaving the combo unselected.
     if (num >= 0)
     {
      ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_List_lang.Obj).Do.M_Select(num);
      // The combo text, not the config string, is what gets localized. It is cut at "_" by
      // M_After, so a language name needs that underscore to supply a useful argument to
      // M_Localize.
      s = ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_List_lang.Obj).Do.M_Text();
      C_Localize_str.M_Localize(C_String_functions.M_After(s, "_"), "", false);
     }
    }
    // Called after the localization step so that every combo, label and default text is drawn from
    // the newly selected language. It also resets the edits to their default values.
    THIS.Do.M_fill_combos();
    ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Screenshot_type.Obj).Do.M_Select(0);
    ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Grid_options.Obj).Do.M_Select(0);
    ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Transparency_sel.Obj).Do.M_Select(1);
    ((C_Satellite_param)(object)THIS.hard_link.Obj.write).F_Screenshot_scale = C_Sorting.M_Max1(((C_Config)(object)cfg.Obj).Do.M_Int("SCREENSHOT_SCALE"), 100);
    ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Transparency_sel.Obj).Do.M_Select(((C_Config)(object)cfg.Obj).Do.M_Int("TRANSPARENCY"));
    // The selection handler skips changes made while the form is built, so the painted value
    // follows the restored choice here (as M_selection_change does for TRANSPARENCY_SEL).
    ((C_Satellite_param)(object)THIS.hard_link.Obj.write).F_Transp = AL4_system.Int(((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Transparency_sel.Obj).Do.M_Text());
    // LINE_WIDTH is optional in the config. When it is absent, the line-width edit keeps whatever
    // text it already has.
    if (((C_Config)(object)cfg.Obj).Do.M_Present("LINE_WIDTH"))
    ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Edit_line_w.Obj).Do.M_Set_text(AL4_system.Str(((C_Config)(object)cfg.Obj).Do.M_Real("LINE_WIDTH")));
   }
   catch (OutOfMemoryException T_E1)
   {
    // Only OutOfMemoryException is handled. It is reported through Any_exception and then rethrown
    // when Recursion_counter is above 1; otherwise the method returns early. Either way, the
    // finally block still releases the locals.
    AL4_system.Any_exception(T_E1);
    // When Recursion_counter is above 1, the exception is rethrown after being reported instead of
    // being absorbed here.
    if (AL4_system.Recursion_counter > 1) throw;
    return;
   }
   finally
   {
    // Runs on normal exit, on early return and on rethrow. The list keeps only its clone, so
    // discarding sp does not remove the recorded satellite.
    sp.Discard_struct();
    files.Clear();
    lang_names.Clear();
    // Second Ref_dec_hard on cfg, reached on every exit path.
    cfg.Ref_dec_hard();
   }
  }//M_after_CONSTRUCT
  /// <summary>Заполнить комбобоксы</summary>
  public virtual void M_fill_combos()
  {
   // Each control is reached through THIS.hard_link.Obj.
   C_Satellite_param THIS = this.THIS;
   // Temporary arrays, such as the FixAStr slices below, are registered in temp_lists. They are
   // handed back together by release_temp_lists in the outer finally block.
   List<ArrayAny> temp_lists = ArrayAny.allocate_list_temps();
   DynAStr tmp_str = new DynAStr();
   // sa holds a combo's current index while that combo's item list is rebuilt, so the selection
   // can be put back afterwards.
   long sa = 0;
   long sel_screenshot = 0;
   try
   {
    // The previous F_in_construct value is saved and restored in finally rather than being reset
    // to false. A call made while the form is already being built, such as the one from
    // M_after_CONSTRUCT, therefore leaves the flag raised on return.
    Boolean T_Save_f_in_construct = ((C_Satellite_param)(object)THIS.hard_link.Obj).F_in_construct;
    try
    {
     ((C_Satellite_param)(object)THIS.hard_link.Obj.write).F_in_construct = true;
     // Localized strings are read at fixed offsets from First_localize_item_C_Satellite_param.
     // This method uses offsets 1 to 78, so the string table must extend at least that far past
     // the class offset.
     tmp_str.Add(AL4_system.Localize_str[1+C_Satellite_param.First_localize_item_C_Satellite_param]);// One spiral
     tmp_str.Add(AL4_system.Localize_str[2+C_Satellite_param.First_localize_item_C_Satellite_param]);// Logarithmic spiral
     tmp_str.Add(AL4_system.Localize_str[3+C_Satellite_param.First_localize_item_C_Satellite_param]);// Cycloid
     tmp_str.Add(AL4_system.Localize_str[4+C_Satellite_param.First_localize_item_C_Satellite_param]);// Trochoid
     tmp_str.Add(AL4_system.Localize_str[5+C_Satellite_param.First_localize_item_C_Satellite_param]);// Exponential spiral
     tmp_str.Add(AL4_system.Localize_str[6+C_Satellite_param.First_localize_item_C_Satellite_param]);// Quadratic Spiral
     tmp_str.Add(AL4_system.Localize_str[7+C_Satellite_param.First_localize_item_C_Satellite_param]);// Spira Mirabilis
     tmp_str.Add(AL4_system.Localize_str[8+C_Satellite_param.First_localize_item_C_Satellite_param]);// Archimedean
     tmp_str.Add(AL4_system.Localize_str[9+C_Satellite_param.First_localize_item_C_Satellite_param]);// Hyperbolic
     // The current index is read before the items are replaced, then selected again. Rebuilding
     // the list for a new language therefore keeps the same position, for example index 2 stays 2.
     sa = ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Show_spirals.Obj).Do.M_Current();
     ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Show_spirals.Obj).Do.M_Set_array(FixAStr.new_FixAStr( temp_lists, tmp_str, 0, tmp_str.Count-1));
     ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Show_spirals.Obj).Do.M_Select(sa);
     // Same save-rebuild-reselect pattern for the colour combo. The shared list is cleared first,
     // so the spiral names do not carry over into it.
     sa = ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Arm_colors.Obj).Do.M_Current();
     tmp_str.Clear();
     tmp_str.Add(AL4_system.Localize_str[10+C_Satellite_param.First_localize_item_C_Satellite_param]);// Variegated
     tmp_str.Add(AL4_system.Localize_str[11+C_Satellite_param.First_localize_item_C_Satellite_param]);// Red
     tmp_str.Add(AL4_system.Localize_str[12+C_Satellite_param.First_localize_item_C_Satellite_param]);// Orange
     tmp_str.Add(AL4_system.Localize_str[13+C_Satellite_param.First_localize_item_C_Satellite_param]);// Yellow
     tmp_str.Add(AL4_system.Localize_str[14+C_Satellite_param.First_localize_item_C_Satellite_param]);// Green
     tmp_str.Add(AL4_system.Localize_str[15+C_Satellite_param.First_localize_item_C_Satellite_param]);// Blue
     tmp_str.Add(AL4_system.Localize_str[16+C_Satellite_param.First_localize_item_C_Satellite_param]);// Purple
     tmp_str.Add(AL4_system.Localize_str[17+C_Satellite_param.First_localize_item_C_Satellite_param]);// Violet
     ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Arm_colors.Obj).Do.M_Set_array(FixAStr.new_FixAStr( temp_lists, tmp_str, 0, tmp_str.Count-1));
     ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Arm_colors.Obj).Do.M_Select(sa);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_LabelXLang.Obj).Do.M_Set_text(AL4_system.Localize_str[18+C_Satellite_param.First_localize_item_C_Satellite_param]+" (Language):");
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_LabelShow.Obj).Do.M_Set_text(AL4_system.Localize_str[19+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_line_w.Obj).Do.M_Set_text(AL4_system.Localize_str[20+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_LabelSelectSpiral.Obj).Do.M_Set_text(AL4_system.Localize_str[21+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_box_width.Obj).Do.M_Set_text(AL4_system.Localize_str[22+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_period.Obj).Do.M_Set_text(AL4_system.Localize_str[23+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_LabelName.Obj).Do.M_Set_text("Name:");
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_cone_angle.Obj).Do.M_Set_text(AL4_system.Localize_str[24+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_rotate_proj.Obj).Do.M_Set_text(AL4_system.Localize_str[25+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_inclination.Obj).Do.M_Set_text(AL4_system.Localize_str[26+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_starting_a.Obj).Do.M_Set_text(AL4_system.Localize_str[27+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_Eccentricity.Obj).Do.M_Set_text(AL4_system.Localize_str[28+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_Mass.Obj).Do.M_Set_text(AL4_system.Localize_str[29+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_plasma_speed.Obj).Do.M_Set_text(AL4_system.Localize_str[30+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_final_k.Obj).Do.M_Set_text(AL4_system.Localize_str[31+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_deviation_angle.Obj).Do.M_Set_text(AL4_system.Localize_str[32+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_final_deviation.Obj).Do.M_Set_text(AL4_system.Localize_str[33+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_LabelArmColors.Obj).Do.M_Set_text(AL4_system.Localize_str[34+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_activity_time.Obj).Do.M_Set_text(AL4_system.Localize_str[35+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_last_activity.Obj).Do.M_Set_text(AL4_system.Localize_str[36+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_max_dist.Obj).Do.M_Set_text(AL4_system.Localize_str[37+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Memo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_LabelHint1.Obj).Do.M_Set_text(AL4_system.Localize_str[38+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_Filter.Obj).Do.M_Set_text(AL4_system.Localize_str[39+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_speed_filter.Obj).Do.M_Set_text(AL4_system.Localize_str[40+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_first_activity.Obj).Do.M_Set_text(AL4_system.Localize_str[41+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Checkbox)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Time_distortion.Obj).Do.M_Set_text(AL4_system.Localize_str[42+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Button)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Load_under_image.Obj).Do.M_Set_text(AL4_system.Localize_str[43+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Checkbox)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Draw_background.Obj).Do.M_Set_text(AL4_system.Localize_str[44+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Select(0);
     ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Show_spirals.Obj).Do.M_Select(0);
     ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Arm_colors.Obj).Do.M_Select(0);
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Edit_name.Obj).Do.M_Set_text("");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Box_width.Obj).Do.M_Set_text("100000");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Period_rot.Obj).Do.M_Set_text("100000");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Eccentricity.Obj).Do.M_Set_text("0.5");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Mass_BH.Obj).Do.M_Set_text("1000000");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Plasma_speed.Obj).Do.M_Set_text("1");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Final_plasma_speed.Obj).Do.M_Set_text("0.2");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Deviation_angle.Obj).Do.M_Set_text("90");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Final_deviation.Obj).Do.M_Set_text("");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Cone_angle.Obj).Do.M_Set_text("90");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Filter_speed.Obj).Do.M_Set_text("");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Edit_tilt.Obj).Do.M_Set_text("0");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Rotate_proj.Obj).Do.M_Set_text("0");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Inclination.Obj).Do.M_Set_text("0");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Starting_angle.Obj).Do.M_Set_text("0");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Activity_time.Obj).Do.M_Set_text("120000");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_First_activity.Obj).Do.M_Set_text("0");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Last_activity.Obj).Do.M_Set_text("0");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Rotate_image.Obj).Do.M_Set_text("0");
     ((C_Edit)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Scale_image.Obj).Do.M_Set_text("100");
     ((C_Button)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Make_screenshot.Obj).Do.M_Set_text(AL4_system.Localize_str[45+C_Satellite_param.First_localize_item_C_Satellite_param]);
     // The screenshot combo gets its 16 items, offsets 46 to 61, as one string with CR LF between
     // entries. The earlier index is then selected again.
     sel_screenshot = ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Screenshot_type.Obj).Do.M_Current();
     ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Screenshot_type.Obj).Do.M_Set_items(AL4_system.Localize_str[46+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[47+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[48+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[49+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[50+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[51+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[52+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[53+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[54+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[55+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[56+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[57+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[58+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[59+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[60+C_Satellite_param.First_localize_item_C_Satellite_param]+'\r'+'\n'+AL4_system.Localize_str[61+C_Satellite_param.First_localize_item_C_Satellite_param]);
     ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Screenshot_type.Obj).Do.M_Select(sel_screenshot);
     ((C_Combo)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Grid_options.Obj).Do.M_Set_text(AL4_system.Localize_str[62+C_Satellite_param.First_localize_item_C_Satellite_param]+AL4_system.Localize_str[63+C_Satellite_param.First_localize_item_C_Satellite_param]+AL4_system.Localize_str[64+C_Satellite_param.First_localize_item_C_Satellite_param]+AL4_system.Localize_str[65+C_Satellite_param.First_localize_item_C_Satellite_param]+AL4_system.Localize_str[66+C_Satellite_param.First_localize_item_C_Satellite_param]+AL4_system.Localize_str[67+C_Satellite_param.First_localize_item_C_Satellite_param]+AL4_system.Localize_str[68+C_Satellite_param.First_localize_item_C_Satellite_param]+AL4_system.Localize_str[69+C_Satellite_param.First_localize_item_C_Satellite_param]+AL4_system.Localize_str[70+C_Satellite_param.First_localize_item_C_Satellite_param]+AL4_system.Localize_str[71+C_Satellite_param.First_localize_item_C_Satellite_param]+AL4_system.Localize_str[72+C_Satellite_param.First_localize_item_C_Satellite_param]);
    }
    finally
    {
     ((C_Satellite_param)(object)THIS.hard_link.Obj.write).F_in_construct = T_Save_f_in_construct;
    }
    // A second save and restore of F_in_construct guards the image label updates below in the same
    // way.
    Boolean T_Save_f_in_construct1 = ((C_Satellite_param)(object)THIS.hard_link.Obj).F_in_construct;
    try
    {
     ((C_Satellite_param)(object)THIS.hard_link.Obj.write).F_in_construct = true;
     // F_Scale_rotate_spirals is checked before F_Scale_up_shift, so when both are set the rotate
     // labels win. When neither is set, the plain rotate and resize labels are used.
     if (((C_Satellite_param)(object)THIS.hard_link.Obj).F_Scale_rotate_spirals)
     {
      ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_RotateImage.Obj).Do.M_Set_text(AL4_system.Localize_str[73+C_Satellite_param.First_localize_item_C_Satellite_param]);// Rotate:
      ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_ScaleImage.Obj).Do.M_Set_text(AL4_system.Localize_str[74+C_Satellite_param.First_localize_item_C_Satellite_param]);// Rotate, grow:  
     }
     else
     if (((C_Satellite_param)(object)THIS.hard_link.Obj).F_Scale_up_shift)
     {
      ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_RotateImage.Obj).Do.M_Set_text(AL4_system.Localize_str[75+C_Satellite_param.First_localize_item_C_Satellite_param]);// Increase:
      ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_ScaleImage.Obj).Do.M_Set_text(AL4_system.Localize_str[76+C_Satellite_param.First_localize_item_C_Satellite_param]);// Increase & shift:   
     }
     else
     {
      ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_RotateImage.Obj).Do.M_Set_text(AL4_system.Localize_str[77+C_Satellite_param.First_localize_item_C_Satellite_param]);// Rotate:
      ((C_Label)(object)((C_Satellite_param)(object)THIS.hard_link.Obj).F_Label_ScaleImage.Obj).Do.M_Set_text(AL4_system.Localize_str[78+C_Satellite_param.First_localize_item_C_Satellite_param]);// Resize:
     }
    }
    finally
    {
     ((C_Satellite_param)(object)THIS.hard_link.Obj.write).F_in_construct = T_Save_f_in_construct1;
    }
   }
   catch (OutOfMemoryException T_E2)
   {
    // Same OutOfMemoryException handling as in M_after_CONSTRUCT: the exception is reported, then
    // rethrown when Recursion_counter is above 1, or the method returns.
    AL4_system.Any_exception(T_E2);
    if (AL4_system.Recursion_counter > 1) throw;
    return;
   }
   finally
   {
    // Runs on every exit. The reused string list is emptied and all temporary arrays created
    // through temp_lists are released in one call.
    tmp_str.Clear();
    ArrayAny.release_temp_lists( temp_lists );
   }
  }//M_fill_combos
 }//end of Methods_C_Satellite_param
}//end of namespace EvviTor
