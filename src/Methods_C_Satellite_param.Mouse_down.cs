using System;
using AL4;

namespace EvviTor
{
public partial class Methods_C_Satellite_param : Methods_C_Form_common
{// C_Satellite_param
#if PIECE_COPY_OF_THIS
 public C_Satellite_param THIS
 {get {return (C_Satellite_param)(hard_link.Obj);}}
#endif

 public override void M_mouse_down()
 {
  // Guards against runaway re-entry. The counter is decremented in the outer finally, so every
  // exit path, including the early returns, keeps it balanced.
  if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep){throw new TooDeepRecursionException();}
  AL4_system.Recursion_counter ++;
  long i = 0;
  Ref_obj mp = C_Geometry.St_point.New();
  Ref_obj lb_r = C_Geometry.St_rect.New();
  string hint = "";
  Ref_obj ml = C_Geometry.St_point.New();
  
  try
  {
  // Re-entrancy guard: a mouse-down that arrives while one is already being handled is dropped.
  if (THIS.F_processing_mouse) {
   return;
  }
  // The previous flag value is kept and restored in the inner finally, so an early return or an
  // exception never leaves the panel locked.
  var pro_stor = THIS.F_processing_mouse;
  try
  {
  THIS.write.F_processing_mouse = true;
  ((C_Main_plasma_tides)THIS.F_Main_.Obj.write).F_lmb_down = THIS.Do.M_mouse_button()==1;
  
  // Left click on the thumbnail strip selects an image, and right click opens its menu instead.
  if ("THUMBNAILS".Equals(THIS.Do.M_sender_alias())) {
   
   if (THIS.Do.M_mouse_button() == 2) {
    THIS.Do.M_popup_menu(
      C_Menu.M_Item("SET_URL", "Set URL (from clipboard)") +
      C_Menu.M_Checked(C_Menu.M_Item("MIRROR_IMG", "Mirror image"), THIS.F_Image_mirrored)
    );
    return;
   }
   
   ((C_Main_plasma_tides)THIS.F_Main_.Obj).Do.M_Save_current_image(false);
   
   // Thumbnail i starts at F_Y_starting_thumb[i]. The first start lying at or below the click
   // selects image i-1. A click past every start falls through to the last image, Count-1. The
   // current image is saved before switching so its edits survive the change.
   for (i = 1; 
    i <= ((C_Main_plasma_tides)THIS.F_Main_.Obj).F_All_images.Count - 1; 
    i++) {
    // Each hard assignment is followed by Ref_dec_hard to balance the count taken by the returned
    // object, leaving the local as its holder until Discard_struct in the outer finally.
    AL4_object.Object_assign_hard(ref mp, THIS.Do.M_mouse().Obj);
    mp.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref lb_r, ((C_Paintbox)THIS.F_Thumbnails.Obj).Do.M_Bounds().Obj);
    lb_r.Ref_dec_hard();
    if (!(((C_Geometry.St_point)(mp.Obj)).f_Y - C_Geometry.M_Top(lb_r) > THIS.F_Y_starting_thumb.get_real((int)i))) {
     ((C_Main_plasma_tides)THIS.F_Main_.Obj.write).F_Current_image = i-1;
     THIS.Do.M_Go_to_another_image();
     ((C_Main_plasma_tides)THIS.F_Main_.Obj).Do.M_Show();
     return;
    }
   }
   
   ((C_Main_plasma_tides)THIS.F_Main_.Obj.write).F_Current_image = ((C_Main_plasma_tides)THIS.F_Main_.Obj).F_All_images.Count - 1;
   THIS.Do.M_Go_to_another_image();
   ((C_Main_plasma_tides)THIS.F_Main_.Obj).Do.M_Show();
   return;
  }
  
  // Any click on the hint label clears the edit target, so no drag follows from it.
  if ("LABELHINT1".Equals(THIS.Do.M_sender_alias())) {
   AL4_object.Object_assign_hard(ref THIS.Write.F_editing, C_Edit.NoneObj_C_Edit.hard_link.Obj);
   
   hint = THIS.Do.M_hint_a(((C_Combo)THIS.F_Satellite_num.Obj).Do.M_Current(), true);
   AL4_object.Object_assign_hard(ref ml, THIS.Do.M_mouse().Obj);
   ml.Ref_dec_hard();
   // A click on the left half copies the hint text before "q", minus the character just before it.
   // A click on the right half copies what follows "L.Y. ". For example, with a width of 200, x <
   // 100 takes the left part.
   if (((C_Geometry.St_point)(ml.Obj)).f_X < AL4_system.Safe_div(((C_Memo)THIS.F_LabelHint1.Obj).Do.M_Width(), 2.0)) {
    hint = AL4_system.Substring(hint, 0, hint.IndexOf("q") - 1);
   }
   else {
    hint = C_String_functions.M_After(hint, "L.Y. ");
   }
   C_Clipboard.M_Text_to_clipboard(hint);
   return;
  }
  
  if ("MAKE_SCREENSHOT".Equals(THIS.Do.M_sender_alias()) && (THIS.Do.M_mouse_button() == 2)) {
   C_System_functions.M_Start_program("explorer.exe", "/e,/n,/select, "+'"'+THIS.F_save_scr+'"');
   return;
  }
  
  if ("LOAD_UNDER_IMAGE".Equals(THIS.Do.M_sender_alias()) && (THIS.Do.M_mouse_button() == 2)) {
   C_System_functions.M_Start_program("explorer.exe", "/e,/n,/select, "+'"'+C_String_functions.M_Trailing_slash(THIS.F_Images_path)+
     ((C_Main_plasma_tides)THIS.F_Main_.Obj).F_All_img_names.get_str((int)((C_Main_plasma_tides)THIS.F_Main_.Obj).F_Current_image)+'"');
   return;
  }
  
  // Handles any sender whose alias starts with "LABEL_". The alias picks the edit box to drag and
  // its allowed range.
  if ("".Equals("LABEL_") || AL4_system.Single_symbol("LABEL_", 0).Equals(AL4_system.Single_symbol(THIS.Do.M_sender_alias(), 0)) && AL4_system.CompareSubstrWithStr(THIS.Do.M_sender_alias(), 0, ("LABEL_").Length - 1, "LABEL_") == 0) {
   // The drag label and the starting mouse position are the reference for every later mouse move.
   AL4_object.Object_assign_hard(ref THIS.Write.F_dragging, THIS.Do.M_sender().Obj);
   THIS.F_dragging.Ref_dec_hard();
   AL4_object.Object_assign_hard(ref THIS.Write.F_mouse_pos0, THIS.Do.M_mouse().Obj);
   THIS.F_mouse_pos0.Ref_dec_hard();
   
   // Reset first; only the angle cases below set it again.
   THIS.write.F_is_0_360 = false;
   int sel_ord_c = -1;
   string pro_str = THIS.Do.M_sender_alias();
   switch (pro_str) {
   case "LABEL_LINE_W":
    sel_ord_c = 0;
    break;
   case "LABEL_BOX_WIDTH":
    sel_ord_c = 1;
    break;
   case "LABEL_MAX_DIST":
    sel_ord_c = 2;
    break;
   case "LABEL_PERIOD":
    sel_ord_c = 3;
    break;
   case "LABEL_ECCENTRICITY":
    sel_ord_c = 4;
    break;
   case "LABEL_MASS":
    sel_ord_c = 5;
    break;
   case "LABEL_CONE_ANGLE":
    sel_ord_c = 6;
    break;
   case "LABEL_ROTATE_PROJ":
    sel_ord_c = 7;
    break;
   case "LABEL_INCLINATION":
    sel_ord_c = 8;
    break;
   case "LABEL_TILT":
    sel_ord_c = 9;
    break;
   case "LABEL_STARTING_A":
    sel_ord_c = 10;
    break;
   case "LABEL_PLASMA_SPEED":
    sel_ord_c = 11;
    break;
   case "LABEL_FINAL_K":
    sel_ord_c = 12;
    break;
   case "LABEL_DEVIATION_ANGLE":
    sel_ord_c = 13;
    break;
   case "LABEL_FINAL_DEVIATION":
    sel_ord_c = 14;
    break;
   case "LABEL_ACTIVITY_TIME":
    sel_ord_c = 15;
    break;
   case "LABEL_FIRST_ACTIVITY":
    sel_ord_c = 16;
    break;
   case "LABEL_LAST_ACTIVITY":
    sel_ord_c = 17;
    break;
   case "LABEL_ROTATEIMAGE":
    sel_ord_c = 18;
    break;
   case "LABEL_SCALEIMAGE":
    sel_ord_c = 19;
    break;
   case "LABEL_SPEED_FILTER":
    sel_ord_c = 20;
    break;
   case "LABEL_FILTER":
    sel_ord_c = 21;
    break;
   }
   switch (sel_ord_c) {
    case 0:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Edit_line_w.Obj);
     THIS.write.F_range_fr = 0.5;
     THIS.write.F_range_to = 10;
    break;
    case 1:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Box_width.Obj);
     // Relative range of half to double the current value. For example, 10 gives 5..20.
     THIS.write.F_range_fr = AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()), 2.0);
     THIS.write.F_range_to = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) * 2;
    break;
    case 2:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Max_dist.Obj);
     THIS.write.F_range_fr = AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()), 2.0);
     THIS.write.F_range_to = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) * 2;
     // The upper bound is never below 1e4, even for small distances.
     THIS.write.F_range_to = C_Sorting.M_Maximum_of_two_values(THIS.F_range_to, 1e4);
    break;
    case 3:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Period_rot.Obj);
     THIS.write.F_range_fr = AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()), 2.0);
     THIS.write.F_range_to = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) * 2;
    break;
    case 4:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Eccentricity.Obj);
     THIS.write.F_range_fr = 0;
     THIS.write.F_range_to = 0.99999;
    break;
    case 5:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Mass_BH.Obj);
     THIS.write.F_range_fr = AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()), 2.0);
     THIS.write.F_range_to = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) * 2;
    break;
    case 6:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Cone_angle.Obj);
     THIS.write.F_range_fr = 0;
     THIS.write.F_range_to = 90;
    break;
    case 7:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Rotate_proj.Obj);
     // Angles are marked with F_is_0_360 and bounded to -180..180.
     THIS.write.F_is_0_360 = true;
     THIS.write.F_range_fr = -180.0;
     THIS.write.F_range_to = 180.0;
    break;
    case 8:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Inclination.Obj);
     THIS.write.F_is_0_360 = true;
     THIS.write.F_range_fr = -180.0;
     THIS.write.F_range_to = 180.0;
    break;
    case 9:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Edit_tilt.Obj);
     THIS.write.F_is_0_360 = true;
     THIS.write.F_range_fr = -180.0;
     THIS.write.F_range_to = 180.0;
    break;
    case 10:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Starting_angle.Obj);
     THIS.write.F_is_0_360 = true;
     THIS.write.F_range_fr = -180.0;
     THIS.write.F_range_to = 180.0;
    break;
    case 11:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Plasma_speed.Obj);
     THIS.write.F_range_fr = 0.001;
     THIS.write.F_range_to = 1.0;
    break;
    case 12:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Final_plasma_speed.Obj);
     THIS.write.F_range_fr = 0;
     THIS.write.F_range_to = 1.0;
    break;
    case 13:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Deviation_angle.Obj);
     THIS.write.F_range_fr = -(180);
     THIS.write.F_range_to = 180;
    break;
    case 14:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Final_deviation.Obj);
     THIS.write.F_range_fr = -(180);
     THIS.write.F_range_to = 180;
    break;
    case 15:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Activity_time.Obj);
     // Current value plus or minus |period|, floored at 0. For example, 30 with period -12 gives
     // 18..42.
     THIS.write.F_range_fr = C_Sorting.M_Maximum_of_two_values(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) - C_Mathematics.M_abs(C_Mathematics.M_Real(((C_Edit)THIS.F_Period_rot.Obj).Do.M_Text())), 0);
     THIS.write.F_range_to = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) + C_Mathematics.M_abs(C_Mathematics.M_Real(((C_Edit)THIS.F_Period_rot.Obj).Do.M_Text()));
    break;
    case 16:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_First_activity.Obj);
     // From value/5 to value+1e4, raised to min(activity time, 2*value) when that is larger. For
     // example, 100 with activity 50 gives 20..10100.
     THIS.write.F_range_fr = AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()), 5.0);
     THIS.write.F_range_to = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) + 1e4;
     THIS.write.F_range_to = C_Sorting.M_Maximum_of_two_values(THIS.F_range_to, C_Sorting.M_Minimum_of_two_values(C_Mathematics.M_Real(((C_Edit)THIS.F_Activity_time.Obj).Do.M_Text()), C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) * 2));
    break;
    case 17:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Last_activity.Obj);
     THIS.write.F_range_fr = AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()), 5.0);
     THIS.write.F_range_to = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) + 1e4;
     THIS.write.F_range_to = C_Sorting.M_Maximum_of_two_values(THIS.F_range_to, C_Sorting.M_Minimum_of_two_values(C_Mathematics.M_Real(((C_Edit)THIS.F_Activity_time.Obj).Do.M_Text()), C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) * 2));
    break;
    case 18:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Rotate_image.Obj);
     THIS.write.F_is_0_360 = true;
     THIS.write.F_range_fr = -180.0;
     THIS.write.F_range_to = 180.0;
    break;
    case 19:
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Scale_image.Obj);
     THIS.write.F_range_fr = AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()), 2.0);
     THIS.write.F_range_to = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) * 2;
    break;
    case 20:
     // Right click only toggles speed filtering. The break still goes on to record start values
     // and an undo snapshot below.
     if (THIS.Do.M_mouse_button() == 2) {
      THIS.write.F_Filtering_by_speed = !THIS.F_Filtering_by_speed;
      break;
     }
     AL4_object.Object_assign_hard(ref THIS.Write.F_editing, THIS.F_Filter_speed.Obj);
     // A band of ±0.2 around the current speed, kept inside 0..1.
     THIS.write.F_range_fr = C_Sorting.M_Maximum_of_two_values(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) - 0.2, 0);
     THIS.write.F_range_to = C_Sorting.M_Minimum_of_two_values(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) + 0.2, 1);
    break;
    case 21:
     // Toggles filtering and arms the timer that applies it. No drag starts, so the method returns
     // here.
     THIS.write.F_Enable_filtering = !THIS.F_Enable_filtering;
     ((C_Timer)THIS.F_Timer_activate_filter.Obj).Do.M_Set_active(true);
     THIS.write.F_need_invalidate = true;
     return;
    default:
     // An unlisted "LABEL_" alias clears the drag target and starts nothing.
     AL4_object.Object_assign_hard(ref THIS.Write.F_dragging, C_Label.NoneObj_C_Label.hard_link.Obj);
     return;
   }
   
   // Drag updates are computed from these start values, so they must be read before any value
   // changes.
   THIS.write.F_value_start = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text());
   THIS.write.F_start_value_period = C_Mathematics.M_Real(((C_Edit)THIS.F_Period_rot.Obj).Do.M_Text());
   THIS.write.F_start_value_plasma_speed = C_Mathematics.M_Real(((C_Edit)THIS.F_Plasma_speed.Obj).Do.M_Text());
   THIS.write.F_start_value_activity = C_Mathematics.M_Real(((C_Edit)THIS.F_Activity_time.Obj).Do.M_Text());
   THIS.write.F_start_value_box_width = C_Mathematics.M_Real(((C_Edit)THIS.F_Box_width.Obj).Do.M_Text());
   ((C_Main_plasma_tides)THIS.F_Main_.Obj.write).F_Stack_undo.Add(((AL4.Structure_any)((AL4.Structure_any)THIS.F_All_satellites.get_obj((int)((C_Combo)THIS.F_Satellite_num.Obj).Do.M_Current()).Obj).Clone().Obj).Clone());

  }
  
  // This step runs for every sender that reaches this point, not only parameter labels. With Shift
  // held, the range shrinks to one fifth on each side of the current value for finer control. For
  // example, value 10 with range 5..20 gives 9..12.
  THIS.write.F_down_with_shift = ((C_Form.St_key_info)THIS.F_Key.Obj).f_Shift;
  if (((C_Form.St_key_info)THIS.F_Key.Obj).f_Shift) {
   THIS.write.F_range_fr = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) - AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) - THIS.F_range_fr, 5.0);
   THIS.write.F_range_to = C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()) + AL4_system.Safe_div(THIS.F_range_to - C_Mathematics.M_Real(((C_Edit)THIS.F_editing.Obj).Do.M_Text()), 5.0);
  }
  
  }
  finally
  {
   THIS.write.F_processing_mouse = pro_stor;
  }
  }
  catch(System.OutOfMemoryException exc_a3)
  {
   AL4_system.Any_exception(exc_a3);
   // The exception is only rethrown when this call is nested, so the outermost handler absorbs it
   // after reporting.
   if (AL4_system.Recursion_counter > 1) throw;
  }
  catch(TooDeepRecursionException exc_a4)
  {
   AL4_system.Any_exception(exc_a4);
   if (AL4_system.Recursion_counter > 1) throw;
  }
  finally
  {
   AL4_system.Recursion_counter --;
   // Releases the temporary point and rect structures on every exit path.
   mp.Discard_struct();
   lb_r.Discard_struct();
   ml.Discard_struct();
  }
 }// # mouse_down

}//Methods_C_Satellite_param
}
