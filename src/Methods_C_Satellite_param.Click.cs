/*
 * Handles every click routed to the satellite parameter form. The action is chosen from the
 * sender's alias and, for turtle-style buttons, from the turtle's F_Current position. Most
 * branches read or rewrite the form's edit fields, its F_All_satellites list and the main form
 * reached through F_Main_. The screenshot branch renders that main form into bitmaps, processes
 * them, can lay them out as a labelled grid, and sends the result to the clipboard or a PNG file.
 * The save and load branches map the satellite list to and from a sectioned config file, and every
 * temporarily changed field is put back in a finally block.
 */
namespace EvviTor {
    using System;
    using System.Collections.Generic;
    using AL4;

public partial class Methods_C_Satellite_param: Methods_C_Form_common
{public override void M_click() {
    // Temporary list pool for this call. The FixAStr built in the Load branch draws from it, and
    // it is handed back at the very end of the outer finally.
    List<ArrayAny> l_temps = ArrayAny.allocate_list_temps();
    // The depth check comes before the increment and outside the try. A refused call therefore
    // throws without reaching the finally that decrements the counter, so the counter stays
    // balanced.
    if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
      throw new TooDeepRecursionException();
    }
    // Counted from here on. The outer finally undoes this on every exit, including the early
    // returns scattered through the switch.
    AL4_system.Recursion_counter++;
    long l_NxN = 0;
    double l_k = 0;
    double l_ratio = 0;
    // l_bmp_b4 carries the screenshot through every stage. Each processing step assigns its result
    // back to it, and whatever it holds at the end is what gets copied or saved.
    Ref_obj l_bmp_b4 = C_Bitmap.NoneObj_C_Bitmap.hard_link;
    Ref_obj l_bmp_b2 = C_Bitmap.NoneObj_C_Bitmap.hard_link;
    // Band count handed to M_gradient_lines_shot. Screenshot types 6 to 8 pass it negated and
    // types 9 to 11 pass it as it is.
    long l_parts = 0;
    // Each of these six locals receives the result of one gradient screenshot type. That result is
    // also assigned to l_bmp_b4, and the local's own link is released in the outer finally.
    Ref_obj l_bmp_b2_left = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
    Ref_obj l_bmp_b2_right = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
    Ref_obj l_b0_b1_flip = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
    Ref_obj l_b1_l_b1_r = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
    Ref_obj l_b1_r_b0_r = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
    Ref_obj l_bmp_l_b2_l_b1_l = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
    // l_bmp5 keeps the processed shot as the copy source once l_bmp_b4 is replaced by the larger
    // grid bitmap.
    Ref_obj l_bmp5 = C_Bitmap.NoneObj_C_Bitmap.hard_link;
    // Grid cell size, followed by the source cursors (l_yy, l_jj) and the destination cursors
    // (l_ii, l_xx) of the cell copy loop.
    long l_ww = 0;
    long l_ii = 0;
    long l_yy = 0;
    long l_xx = 0;
    long l_jj = 0;
    Ref_obj l_canvas = C_Canvas.NoneObj_C_Canvas.hard_link;
    // Point and rectangle locals start as fresh structures. They are released with Discard_struct
    // rather than Ref_dec_hard in the outer finally.
    Ref_obj l_r1 = C_Geometry.St_rect.New();
    Ref_obj l_r2 = C_Geometry.St_rect.New();
    Ref_obj l_pt1 = C_Geometry.St_point.New();
    Ref_obj l_pt2 = C_Geometry.St_point.New();
    double l_hh = 0;
    long l_oo = 0;
    Ref_obj l_pt1a = C_Geometry.St_point.New();
    Ref_obj l_pt2a = C_Geometry.St_point.New();
    Ref_obj l_p3 = C_Geometry.St_point.New();
    double l_qq = 0;
    string l_s = "";
    Ref_obj l_pp = C_Geometry.St_point.New();
    Ref_obj l_pt3 = C_Geometry.St_point.New();
    Ref_obj l_pt3a = C_Geometry.St_point.New();
    Ref_obj l_pt4 = C_Geometry.St_point.New();
    Ref_obj l_pt4a = C_Geometry.St_point.New();
    Ref_obj l_r = C_Geometry.St_rect.New();
    Ref_obj l_pr = C_Geometry.St_point.New();
    Ref_obj l_r2x = C_Geometry.St_rect.New();
    Ref_obj l_r4a = C_Geometry.St_rect.New();
    Ref_obj l_r4b = C_Geometry.St_rect.New();
    string l_filenm = "";
    // Checksum pair. It is taken from the chosen file when an image is loaded, and from the image
    // lists when a model is saved.
    long l_chkssm = 0;
    long l_chkssm2 = 0;
    string l_ext = "";
    long l_i = 0;
    // Loop index shared by the save and load loops over satellites, images and commands.
    long l_ix_nxn = 0;
    // Working satellite parameter structure. The spiral and save branches fill it from Clone of a
    // list entry.
    Ref_obj l_stamp = C_Satellite_param.St_satellite_param.New();
    double l_t = 0;
    double l_z = 0;
    long l_sat_i = 0;
    Ref_obj l_cfg = C_In_file_config.NoneObj_C_In_file_config.hard_link;
    // l_sc carries the URL being saved or loaded, and l_sold holds the image URL under inspection.
    string l_sc = "";
    string l_sold = "";
    // Set when a URL went into the saved file, so a notice is shown after saving.
    bool l_with_url = false;
    // Satellite index that was selected before a load, re-selected afterwards when it still
    // exists.
    long l_curr = 0;
    // String list used by the Load branch for the file's subkey names, which are then overwritten
    // with 1, 2, 3 and so on.
    DynAStr l_lst = new DynAStr();
    double l_d = 0;
    Ref_obj l_spar = C_Satellite_param.St_satellite_param.New();
    string l_command = "";
    double l_tx6 = 0;
    double l_ty6 = 0;
    double l_tx5 = 0;
    double l_ty5 = 0;
    double l_tx4 = 0;
    double l_ty4 = 0;
    double l_tx3 = 0;
    double l_ty3 = 0;
    double l_tx2 = 0;
    double l_ty2 = 0;
    double l_cx2 = 0;
    double l_cy2 = 0;
    double l_cx = 0;
    double l_tx1 = 0;
    double l_ty1 = 0;
    double l_lx2 = 0;
    double l_ly2 = 0;
    double l_ly = 0;
    // Screenshot bitmap size in points. It is written into the main form's F_View_size before the
    // main form paints.
    double l_view_w = 0;
    double l_view_h = 0;

    // The inner try catches only out-of-memory and recursion-depth exceptions. The outer finally
    // runs after those handlers and after every return inside the switch.
    try {try {
      // Dispatch on the sender's alias. An alias that matches no case does nothing and goes
      // straight to the cleanup.
      switch(THIS.Do.M_sender_alias()) {
    case "CHANGE_SCALE":
       // The image scale field is stepped by 50 through the F_Change_scale turtle. Integer
       // division followed by multiplying by 50 snaps the result to a multiple of 50: 130 on Inc
       // gives (130 + 50) / 50 = 3, and 3 * 50 = 150. Any other turtle position just rewrites the
       // parsed integer.
       l_NxN = AL4_system.Int(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Scale_image.Obj).Do.M_Text());
      switch(((C_Paint_turtle)((C_Satellite_param)THIS.hard_link.Obj).F_Change_scale.Obj).F_Current) {
    case "Dec":
       // Dec lowers the value by 50 and passes the result and 50 to C_Sorting.M_Max1 before the
       // same snapping to a multiple of 50.
       l_NxN = AL4_system.Safe_div_int(C_Sorting.M_Max1(l_NxN - 50, 50), 50) * 50;
      break;
    case "Inc":
       l_NxN = AL4_system.Safe_div_int(l_NxN + 50, 50) * 50;
      break;
    }
    ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Scale_image.Obj).Do.M_Set_text(AL4_system.Str((double)l_NxN));
      break;
    case "SPEED_SWITCH":
       // Plasma speed stays within 0.001 to 1. Dec and Inc step it by 0.001 and clamp it with the
       // maximum or minimum helper, so 0.5 becomes 0.501 on Inc and 1 stays 1. Unlike
       // CHANGE_SCALE, the turtle is taken from the sender itself.
       l_k = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Plasma_speed.Obj).Do.M_Text());
      switch(((C_Paint_turtle)AL4_system.As_obj(THIS.Do.M_sender(), C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link).Obj).F_Current) {
    case "Dec":
    ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Plasma_speed.Obj).Do.M_Set_text(AL4_system.Str(C_Sorting.M_Maximum_of_two_values(l_k - 0.001, 0.001)));
      break;
    case "Inc":
    ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Plasma_speed.Obj).Do.M_Set_text(AL4_system.Str(C_Sorting.M_Minimum_of_two_values(l_k + 0.001, 1)));
      break;
    default:
    // Any other turtle position toggles between two presets: a value of 1 or more becomes 0.2, and
    // anything lower becomes 1.
    if(l_k >= 1 ) {
        ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Plasma_speed.Obj).Do.M_Set_text("0.2" );
        } else {
        ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Plasma_speed.Obj).Do.M_Set_text("1" );
        }break;
    }
      break;
    case "SPEED_SWITCH_2":
       // Same stepping, clamping and toggling as SPEED_SWITCH, applied to the final plasma speed
       // field.
       l_k = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Final_plasma_speed.Obj).Do.M_Text());
      switch(((C_Paint_turtle)AL4_system.As_obj(THIS.Do.M_sender(), C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link).Obj).F_Current) {
    case "Dec":
    ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Final_plasma_speed.Obj).Do.M_Set_text(AL4_system.Str(C_Sorting.M_Maximum_of_two_values(l_k - 0.001, 0.001)));
      break;
    case "Inc":
    ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Final_plasma_speed.Obj).Do.M_Set_text(AL4_system.Str(C_Sorting.M_Minimum_of_two_values(l_k + 0.001, 1)));
      break;
    default:
    if(l_k >= 1 ) {
        ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Final_plasma_speed.Obj).Do.M_Set_text("0.2" );
        } else {
        ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Final_plasma_speed.Obj).Do.M_Set_text("1" );
        }break;
    }
      break;
    // Resets the line width field to 1.
    case "LINE_WIDTH_1":
    ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Edit_line_w.Obj).Do.M_Set_text("1" );
      break;
    case "BH_MASS_CHANGE":
      // Toggles the black hole mass between two presets. The text is compared with Str of 1000000,
      // so it matches only when formatted exactly that way. A match becomes 4270000, and any other
      // text, 4270000 and typed values included, becomes 1000000.
      if (AL4_system.Str(1000000).Equals(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Mass_BH.Obj).Do.M_Text())) {
      ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Mass_BH.Obj).Do.M_Set_text(AL4_system.Str(4270000));
      } else {
      ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Mass_BH.Obj).Do.M_Set_text(AL4_system.Str(1000000));
      }
      break;
    case "STAR_FILTER":
      // When filtering is already on, the filter text alternates between * and #. When it is off,
      // the text becomes * whatever it was. Filtering is switched on in every case.
      if (((C_Satellite_param)THIS.hard_link.Obj).F_Enable_filtering && "*".Equals(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Filter_sat.Obj).Do.M_Text())) {
      ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Filter_sat.Obj).Do.M_Set_text("#");
      } else {
       ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Filter_sat.Obj).Do.M_Set_text("*");
       }
     ((C_Satellite_param)THIS.hard_link.Obj.write).F_Enable_filtering = true;
      break;
    case "MAKE_SCREENSHOT":
      // F_Screenshot_scale up to 200 is a percentage; above 200 it is a target width in pixels. A
      // value of 150 gives a ratio of 1.5. A value of 1024 gives that width in points divided by
      // the paint box width, which is 2 for a 512-point box when points and pixels coincide.
      if (((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale > 200 ) {
        l_ratio = AL4_system.Safe_div(C_Canvas.M_Pixels_to_points(((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale), ((C_Paintbox)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Width());
      } else {
      l_ratio = AL4_system.Safe_div(((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale, 100.0);
      }
      // Without f_Ctrl the main form's view is rendered. With f_Ctrl, the else branch captures
      // this form's own satellite area instead.
      if(!((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Ctrl ) {
        // The capture bitmap is the paint box size scaled by l_ratio and converted to pixels.
        AL4_object.Object_assign_hard(ref l_bmp_b4, C_Bitmap.M_New_bitmap(C_Canvas.M_Points_to_pixels(((C_Paintbox)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Width() * l_ratio), C_Canvas.M_Points_to_pixels(((C_Paintbox)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Height() * l_ratio), 32).Obj);
      // Every Object_assign_hard of a freshly created object in this method is paired with a
      // Ref_dec_hard on its target, as here.
      l_bmp_b4.Ref_dec_hard();
      // The main form's F_View_size gets a new point holding the bitmap size in points before
      // painting. This assignment is not undone after painting.
      l_view_w = C_Canvas.M_Pixels_to_points(((C_Bitmap)l_bmp_b4.Obj).F_Width);
      l_view_h = C_Canvas.M_Pixels_to_points(((C_Bitmap)l_bmp_b4.Obj).F_Height);
      AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_View_size, C_Geometry.St_point.New().Obj);
      ((C_Geometry.St_point)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_View_size.Obj.write).f_X = l_view_w;
      ((C_Geometry.St_point)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_View_size.Obj.write).f_Y = l_view_h;
      // F_Paint_squares_NxN is swapped for F_Grab_to_grid only while painting, and only when
      // F_NxN_in_source is set. The finally restores the saved value even if M_Paint_to throws.
      long l_NxN_saved = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Paint_squares_NxN;
      try {
       if (((C_Satellite_param)THIS.hard_link.Obj).F_NxN_in_source) {
         ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Paint_squares_NxN = ((C_Satellite_param)THIS.hard_link.Obj).F_Grab_to_grid;
       }
       ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Paint_to(((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas(), true);
     } finally {
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Paint_squares_NxN = l_NxN_saved;
     }
    // With cell lines on, a second shot is painted at the unscaled paint box size with
    // F_Skip_all_sat forced on, and the grid loop later takes alternate cells from it. Both
    // overridden main form fields are restored by their own finally blocks, innermost first.
    if(((C_Satellite_param)THIS.hard_link.Obj).F_Cell_lines > 0 ) {
        AL4_object.Object_assign_hard(ref l_bmp_b2, C_Bitmap.M_New_bitmap(C_Canvas.M_Points_to_pixels(((C_Paintbox)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Width()), C_Canvas.M_Points_to_pixels(((C_Paintbox)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Height()), 32).Obj);
      l_bmp_b2.Ref_dec_hard();
      bool l_skip_saved = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Skip_all_sat;
      try {
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Skip_all_sat = true;
        long l_NxN_saved2 = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Paint_squares_NxN;
        try {
          if (((C_Satellite_param)THIS.hard_link.Obj).F_NxN_in_source) {
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Paint_squares_NxN = ((C_Satellite_param)THIS.hard_link.Obj).F_Grab_to_grid;
          }
         ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Paint_to(((C_Bitmap)l_bmp_b2.Obj).Do.M_Canvas(), true);
        } finally {
         ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Paint_squares_NxN = l_NxN_saved2;
        }
      } finally {
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Skip_all_sat = l_skip_saved;
      }
      }
      // Processing and grid layout run only when the grid size was not handed to M_Paint_to. With
      // F_NxN_in_source set, the rendered bitmap is used as it is.
      if(!((C_Satellite_param)THIS.hard_link.Obj).F_NxN_in_source ) {
        // Rotation comes first, so every processing type and the grid work on the rotated image.
        if(((C_Satellite_param)THIS.hard_link.Obj).F_Grab_rotated ) {
        AL4_object.Object_assign_hard(ref l_bmp_b4, ((C_Bitmap)l_bmp_b4.Obj).Do.M_Rotate_flip(90, false, false).Obj);
      l_bmp_b4.Ref_dec_hard();
        }
        // A zero F_Transp is replaced by 98 only for the processing below, and the finally
        // restores the user's value.
        long l_transp_saved = ((C_Satellite_param)THIS.hard_link.Obj).F_Transp;
        try {
          if (((C_Satellite_param)THIS.hard_link.Obj).F_Transp == 0) {
            ((C_Satellite_param)THIS.hard_link.Obj.write).F_Transp = 98;
          }
          // Types 6 to 8 pass F_Transp with -17 bands, and types 9 to 11 pass 100 - F_Transp with
          // +17. With F_Transp at 0, that is 98 for the first group and 2 for the second. Within
          // each group the direction argument is -1, 1 or 0.
          l_parts = 17;
          // The combo index picks the processing. Index 0 keeps the shot, and 1 to 4 call row and
          // column methods that return nothing. Indexes 5 to 11 assign a new bitmap built from the
          // shot. Indexes 12 to 15 replace the shot with M_line_around_of_spiral output, which is
          // not given the shot. An index outside 0 to 15 leaves the shot unchanged.
          switch (((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_type.Obj).Do.M_Current()) {
            case 0: break;
            case 1:
                THIS.Do.M_no_lines_in_odd_rows(l_bmp_b4);break;
            case 2:
                THIS.Do.M_no_lines_in_even_rows(l_bmp_b4);break;
            case 3:
                THIS.Do.M_no_lines_in_odd_cols(l_bmp_b4);break;
            case 4:
                THIS.Do.M_no_lines_in_even_cols(l_bmp_b4);break;
            case 5:
             AL4_object.Object_assign_hard(ref l_bmp_b4, THIS.Do.M_double_all_rows_with_no_lines_rows(l_bmp_b4).Obj);
        l_bmp_b4.Ref_dec_hard();break;
            case 6:
             // Each gradient result is held in its own local and also assigned to l_bmp_b4. The
             // local's link is dropped only in the outer finally.
             AL4_object.Object_assign_hard(ref l_bmp_b2_left, THIS.Do.M_gradient_lines_shot(l_bmp_b4, -1, ((C_Satellite_param)THIS.hard_link.Obj).F_Transp, -l_parts).Obj);
        l_bmp_b2_left.Ref_dec_hard();
             AL4_object.Object_assign_hard(ref l_bmp_b4, l_bmp_b2_left.Obj);break;
            case 7:
             AL4_object.Object_assign_hard(ref l_bmp_b2_right, THIS.Do.M_gradient_lines_shot(l_bmp_b4, 1, ((C_Satellite_param)THIS.hard_link.Obj).F_Transp, -l_parts).Obj);
        l_bmp_b2_right.Ref_dec_hard();
             AL4_object.Object_assign_hard(ref l_bmp_b4, l_bmp_b2_right.Obj);break;
            case 8:
             AL4_object.Object_assign_hard(ref l_b0_b1_flip, THIS.Do.M_gradient_lines_shot(l_bmp_b4, 0, ((C_Satellite_param)THIS.hard_link.Obj).F_Transp, -l_parts).Obj);
        l_b0_b1_flip.Ref_dec_hard();
             AL4_object.Object_assign_hard(ref l_bmp_b4, l_b0_b1_flip.Obj);break;
            case 9:
             AL4_object.Object_assign_hard(ref l_b1_l_b1_r, THIS.Do.M_gradient_lines_shot(l_bmp_b4, -1, 100 - ((C_Satellite_param)THIS.hard_link.Obj).F_Transp, l_parts).Obj);
        l_b1_l_b1_r.Ref_dec_hard();
             AL4_object.Object_assign_hard(ref l_bmp_b4, l_b1_l_b1_r.Obj);break;
            case 10:
             AL4_object.Object_assign_hard(ref l_b1_r_b0_r, THIS.Do.M_gradient_lines_shot(l_bmp_b4, 1, 100 - ((C_Satellite_param)THIS.hard_link.Obj).F_Transp, l_parts).Obj);
        l_b1_r_b0_r.Ref_dec_hard();
             AL4_object.Object_assign_hard(ref l_bmp_b4, l_b1_r_b0_r.Obj);break;
            case 11:
             AL4_object.Object_assign_hard(ref l_bmp_l_b2_l_b1_l, THIS.Do.M_gradient_lines_shot(l_bmp_b4, 0, 100 - ((C_Satellite_param)THIS.hard_link.Obj).F_Transp, l_parts).Obj);
        l_bmp_l_b2_l_b1_l.Ref_dec_hard();
             AL4_object.Object_assign_hard(ref l_bmp_b4, l_bmp_l_b2_l_b1_l.Obj);break;
            case 12:
             // Cases 12 and 14 pass false and cases 13 and 15 pass true, with 100 for the first
             // pair and 200 for the second.
             AL4_object.Object_assign_hard(ref l_bmp_b4, THIS.Do.M_line_around_of_spiral(100, false).Obj);
        l_bmp_b4.Ref_dec_hard();break;
            case 13:
             AL4_object.Object_assign_hard(ref l_bmp_b4, THIS.Do.M_line_around_of_spiral(100, true).Obj);
        l_bmp_b4.Ref_dec_hard();break;
            case 14:
             AL4_object.Object_assign_hard(ref l_bmp_b4, THIS.Do.M_line_around_of_spiral(200, false).Obj);
        l_bmp_b4.Ref_dec_hard();break;
            case 15:
             AL4_object.Object_assign_hard(ref l_bmp_b4, THIS.Do.M_line_around_of_spiral(200, true).Obj);
        l_bmp_b4.Ref_dec_hard();break;
          }
        } finally {
        ((C_Satellite_param)THIS.hard_link.Obj.write).F_Transp = l_transp_saved;
        }
        // Grid layout: the processed shot moves to l_bmp5, and l_bmp_b4 becomes a bitmap larger by
        // one pixel per cell in each direction. With a width of 500 and cells of 50, the new width
        // is 500 * 51 / 50 = 510, room for ten 50-pixel cells and ten separators.
        if(((C_Satellite_param)THIS.hard_link.Obj).F_Grab_to_grid > 0 ) {
          AL4_object.Object_assign_hard(ref l_bmp5, l_bmp_b4.Obj);
          ((C_Canvas)((C_Bitmap)l_bmp5.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
          ((C_Canvas)((C_Bitmap)l_bmp_b2.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
         l_ww = ((C_Satellite_param)THIS.hard_link.Obj).F_Grab_to_grid;
         AL4_object.Object_assign_hard(ref l_bmp_b4, C_Bitmap.M_New_bitmap(AL4_system.Safe_div_int(((C_Bitmap)l_bmp5.Obj).F_Width * (l_ww + 1), l_ww), AL4_system.Safe_div_int(((C_Bitmap)l_bmp5.Obj).F_Height * (l_ww + 1), l_ww), 32).Obj);
         // The new canvas is set to unit 1 like the two source canvases. M_Erase fills it with its
         // background colour so the one-pixel gaps keep that colour. Its font is sized at 20
         // pixels per 50 pixels of cell, for example 40 for cells of 100.
         l_bmp_b4.Ref_dec_hard();
         ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
         ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Background = 4294967295L;
         ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).Do.M_Erase();
         ((C_Font)((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).F_Font.Obj.write).F_Size = C_Canvas.M_Pixels_to_points(AL4_system.Safe_div_int(20 * l_ww, 50));
         ((C_Font)((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).F_Font.Obj.write).F_Face = "Times New Roman" ;
         l_ii = 0;
        // Source rows advance by l_ww per pass (the loop's own +1 plus l_ww - 1 added at the end),
        // and destination rows advance by l_ww + 1. With cells of 50, source cells start at 0, 50
        // and 100 and land at 0, 51 and 102.
        for(l_yy = 0; l_yy < ((C_Bitmap)l_bmp5.Obj).F_Height; l_yy += 1)
        {
         l_xx = 0;
          for(l_jj = 0; l_jj < ((C_Bitmap)l_bmp5.Obj).F_Width; l_jj += 1)
          {
            // With F_Cell_lines at 0, every cell is copied from the processed shot. Values 1 and 2
            // form a checkerboard on the parity of cell column plus cell row, taking one parity
            // from the shot and the other from l_bmp_b2. With cells of 50, the source cell at x
            // 50, y 0 is column 1, row 0, sum 1, so case 1 takes it from the shot and case 2 from
            // l_bmp_b2.
            switch (((C_Satellite_param)THIS.hard_link.Obj).F_Cell_lines) {
              case 0 :
             AL4_object.Object_assign_hard(ref l_canvas, ((C_Bitmap)l_bmp5.Obj).Do.M_Canvas().Obj);
        l_canvas.Ref_dec_hard(); break;
              case 1 :
              if(AL4_system.Safe_rest(AL4_system.Safe_div_int(l_jj, l_ww) + AL4_system.Safe_div_int(l_yy, l_ww), 2) == 1)
                {
                    AL4_object.Object_assign_hard(ref l_canvas, ((C_Bitmap)l_bmp5.Obj).Do.M_Canvas().Obj);
        l_canvas.Ref_dec_hard();
                  } else {
                   AL4_object.Object_assign_hard(ref l_canvas, ((C_Bitmap)l_bmp_b2.Obj).Do.M_Canvas().Obj);
        l_canvas.Ref_dec_hard();
              }break;
              case 2 :
              if(AL4_system.Safe_rest(AL4_system.Safe_div_int(l_jj, l_ww) + AL4_system.Safe_div_int(l_yy, l_ww), 2) != 1)
                {
                    AL4_object.Object_assign_hard(ref l_canvas, ((C_Bitmap)l_bmp5.Obj).Do.M_Canvas().Obj);
        l_canvas.Ref_dec_hard();
                  } else {
                   AL4_object.Object_assign_hard(ref l_canvas, ((C_Bitmap)l_bmp_b2.Obj).Do.M_Canvas().Obj);
        l_canvas.Ref_dec_hard();
              }break;
            }
           // r1 is the destination cell in l_bmp_b4 at the gapped position, and r2 is the
           // same-sized source cell. M_Copy_rect is given the destination rectangle, then the
           // source canvas, then the source rectangle.
           AL4_object.Object_assign_hard(ref l_r1, C_Geometry.St_rect.New().Obj);
        AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)l_r1.Obj.write).f_Loc, C_Geometry.M_Pt(l_xx, l_ii).Obj);
        ((C_Geometry.St_rect)l_r1.Obj).f_Loc.Ref_dec_hard();
        ((C_Geometry.St_rect)l_r1.Obj.write).f_Width = l_ww;
        ((C_Geometry.St_rect)l_r1.Obj.write).f_Height = l_ww;
         AL4_object.Object_assign_hard(ref l_r2, C_Geometry.St_rect.New().Obj);
        AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)l_r2.Obj.write).f_Loc, C_Geometry.M_Pt(l_jj, l_yy).Obj);
        ((C_Geometry.St_rect)l_r2.Obj).f_Loc.Ref_dec_hard();
        ((C_Geometry.St_rect)l_r2.Obj.write).f_Width = l_ww;
        ((C_Geometry.St_rect)l_r2.Obj.write).f_Height = l_ww;
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).Do.M_Copy_rect(l_r1, l_canvas, l_r2);
        // Destination x advances by a cell plus one gap pixel. Source x advances by one cell: this
        // line's l_ww - 1 plus the loop's +1.
        l_xx = l_xx + l_ww + 1;
         l_jj = l_jj + Math.Max(0L, l_ww - 1);
      }
   // The row step mirrors the column step: l_ww + 1 down in the destination and l_ww in the
   // source.
   l_ii = l_ii + l_ww + 1;
   l_yy = l_yy + Math.Max(0L, l_ww - 1);
}
       // The canvas foreground is switched for the separators and labels, and the finally around
       // the whole overlay puts the previous value back.
       long l_fg_old = ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).F_Foreground;
          try {
           ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4294967295L;
          // Horizontal separators start at y = -1 and step by l_ww + 1, which lands exactly on the
          // gap rows. With cells of 50, the lines fall on -1, 50, 101 and 152. Each line spans the
          // full width of l_bmp_b4.
          for(l_yy = -1; l_yy < ((C_Bitmap)l_bmp5.Obj).F_Height; l_yy += 1)
          {
            l_ly = l_yy;
             AL4_object.Object_assign_hard(ref l_pt1, C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)l_pt1.Obj.write).f_X = 0;
            ((C_Geometry.St_point)l_pt1.Obj.write).f_Y = l_ly;
            l_lx2 = ((C_Bitmap)l_bmp_b4.Obj).F_Width;
            l_ly2 = l_yy;
             AL4_object.Object_assign_hard(ref l_pt2, C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)l_pt2.Obj.write).f_X = l_lx2;
            ((C_Geometry.St_point)l_pt2.Obj.write).f_Y = l_ly2;
            ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).Do.M_Line(l_pt1, l_pt2);
            // Row numbers go in the left column. The number is (y + 1) / (l_ww + 1) + 1, so with
            // cells of 50 the line at -1 labels row 1 and the line at 50 labels row 2.
            if(((C_Satellite_param)THIS.hard_link.Obj).F_Grid_letters > 0 )
            {
             l_hh = 0;
               long l_fg = ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).F_Foreground;
                try {
                 ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4278190080L;
               // Each label is drawn twice, the second time one unit further up and left, with the
               // foreground switched after the first pass. The inner finally restores the
               // foreground that was active before the label.
               for(l_oo = 0; l_oo < 2; l_oo += 1)
               {
                l_tx1 = l_hh + 2 - l_oo;
               // The label's vertical position is half a cell below the line, minus 10 pixels
               // converted to points.
               l_ty1 = l_yy + AL4_system.Safe_div_int(l_ww, 2) - C_Canvas.M_Pixels_to_points(10d) - l_oo;
                 AL4_object.Object_assign_hard(ref l_pt1a, C_Geometry.St_point.New().Obj);
        ((C_Geometry.St_point)l_pt1a.Obj.write).f_X = l_tx1;
        ((C_Geometry.St_point)l_pt1a.Obj.write).f_Y = l_ty1;
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).Do.M_Text(l_pt1a, AL4_system.Str((double)(AL4_system.Safe_div_int(l_yy + 1, l_ww + 1) + 1)));
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4294967295L;
              }
                } finally {
               ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = l_fg;
               }
           }
              // Together with the loop's +1, this steps l_yy by l_ww + 1 to the next gap row.
              l_yy = l_yy + Math.Max(0L, l_ww + 1 - 1);
      }
          // Vertical separators and column letters mirror the rows: lines at x = -1, l_ww, 2 *
          // l_ww + 1 and so on, with letters along the top edge.
          for(l_jj = -1; l_jj < ((C_Bitmap)l_bmp5.Obj).F_Width; l_jj += 1)
          {
            l_cx = l_jj;
             AL4_object.Object_assign_hard(ref l_pt2a, C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)l_pt2a.Obj.write).f_X = l_cx;
            ((C_Geometry.St_point)l_pt2a.Obj.write).f_Y = 0;
            l_cx2 = l_jj;
            l_cy2 = ((C_Bitmap)l_bmp_b4.Obj).F_Height;
             AL4_object.Object_assign_hard(ref l_p3, C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)l_p3.Obj.write).f_X = l_cx2;
            ((C_Geometry.St_point)l_p3.Obj.write).f_Y = l_cy2;
            ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).Do.M_Line(l_pt2a, l_p3);
            if(((C_Satellite_param)THIS.hard_link.Obj).F_Grid_letters > 0 )
            {
             l_qq = 0;
               long l_fg = ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).F_Foreground;
                try {
                 ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4278190080L;
               for(l_oo = 0; l_oo < 2; l_oo += 1)
               {
                // The letter is the column index mod 26, counted from A. From column 26 on, the
                // index divided by 26 is appended, so column 0 is A, column 26 is A1 and column 27
                // is B1.
                l_s = C_String_functions.M_Char(AL4_system.Safe_rest(AL4_system.Safe_div_int(l_jj + 1, l_ww + 1), 26) + C_String_functions.M_Ord("A"));
                  if(AL4_system.Safe_div_int(l_jj + 1, l_ww + 1) >= 26 )
                  {
                  l_s = l_s + AL4_system.Str((double)AL4_system.Safe_div_int(AL4_system.Safe_div_int(l_jj + 1, l_ww + 1), 26));
                       }
                  l_tx2 = l_jj + AL4_system.Safe_div_int(l_ww, 2) - C_Canvas.M_Pixels_to_points(10d) - l_oo;
                 l_ty2 = l_qq + 2 - l_oo;
                 AL4_object.Object_assign_hard(ref l_pp, C_Geometry.St_point.New().Obj);
        ((C_Geometry.St_point)l_pp.Obj.write).f_X = l_tx2;
        ((C_Geometry.St_point)l_pp.Obj.write).f_Y = l_ty2;
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).Do.M_Text(l_pp, l_s);
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4294967295L;
              }
                } finally {
               ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = l_fg;
               }
           }
              l_jj = l_jj + Math.Max(0L, l_ww + 1 - 1);
      }
       // With F_Grid_letters at 2 and more than ten cells across, row numbers are repeated every
       // ten cells and once more near the right edge. With cells of 50 and a 1000-pixel source,
       // the repeat sits at x = 510. The next candidate, 1020, fails the bound of 1000 - 50.
       if (((C_Satellite_param)THIS.hard_link.Obj).F_Grid_letters == 2 && AL4_system.Safe_div_int(((C_Bitmap)l_bmp5.Obj).F_Width, l_ww) > 10 ) {
         for(l_jj = (l_ww + 1) * 10; l_jj < ((C_Bitmap)l_bmp5.Obj).F_Width - l_ww; l_jj += 1)
          {
           l_hh = l_jj;
            for(l_yy = -1; l_yy < ((C_Bitmap)l_bmp5.Obj).F_Height; l_yy += 1)
            {
               long l_fg = ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).F_Foreground;
                try {
                 ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4278190080L;
               for(l_oo = 0; l_oo < 2; l_oo += 1)
               {
                l_tx3 = l_hh + 2 - l_oo;
               l_ty3 = l_yy + AL4_system.Safe_div_int(l_ww, 2) - C_Canvas.M_Pixels_to_points(10d) - l_oo;
                 AL4_object.Object_assign_hard(ref l_pt3, C_Geometry.St_point.New().Obj);
        ((C_Geometry.St_point)l_pt3.Obj.write).f_X = l_tx3;
        ((C_Geometry.St_point)l_pt3.Obj.write).f_Y = l_ty3;
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).Do.M_Text(l_pt3, AL4_system.Str((double)(AL4_system.Safe_div_int(l_yy + 1, l_ww + 1) + 1)));
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4294967295L;
              }
                } finally {
               ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = l_fg;
               }
               // Within each repeated column, rows step by l_ww + 1 as in the left column.
               l_yy = l_yy + Math.Max(0L, l_ww + 1 - 1);
      }
            // The loop's own +1 plus (l_ww + 1) * 10 - 1 moves ten cells right per pass.
            l_jj = l_jj + Math.Max(0L, (l_ww + 1) * 10 - 1);
          }
               // The last column of row numbers sits at 0.8 of the final cell. For a 1000-pixel
               // source and cells of 50, that is (20 - 1) * 51 + 40 = 1009.
               l_hh = ((long)Math.Truncate(AL4_system.Safe_div(((C_Bitmap)l_bmp5.Obj).F_Width * 1d, l_ww)) - 1) * (l_ww + 1) + l_ww * 0.8;
            for(l_yy = -1; l_yy < ((C_Bitmap)l_bmp5.Obj).F_Height; l_yy += 1)
            {
               long l_fg = ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).F_Foreground;
                try {
                 ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4278190080L;
               for(l_oo = 0; l_oo < 2; l_oo += 1)
               {
                l_tx4 = l_hh + 2 - l_oo;
               l_ty4 = l_yy + AL4_system.Safe_div_int(l_ww, 2) - C_Canvas.M_Pixels_to_points(10d) - l_oo;
                 AL4_object.Object_assign_hard(ref l_pt3a, C_Geometry.St_point.New().Obj);
        ((C_Geometry.St_point)l_pt3a.Obj.write).f_X = l_tx4;
        ((C_Geometry.St_point)l_pt3a.Obj.write).f_Y = l_ty4;
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).Do.M_Text(l_pt3a, AL4_system.Str((double)(AL4_system.Safe_div_int(l_yy + 1, l_ww + 1) + 1)));
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4294967295L;
              }
                } finally {
               ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = l_fg;
               }
               l_yy = l_yy + Math.Max(0L, l_ww + 1 - 1);
      }
        }
          // The same applies to column letters, repeated every ten cells downward when there are
          // more than ten cells vertically, then once more near the bottom.
          if (((C_Satellite_param)THIS.hard_link.Obj).F_Grid_letters == 2 && AL4_system.Safe_div_int(((C_Bitmap)l_bmp5.Obj).F_Height, l_ww) > 10 ) {
         for(l_yy = (l_ww + 1) * 10; l_yy < ((C_Bitmap)l_bmp5.Obj).F_Height - l_ww; l_yy += 1)
          {
           l_qq = l_yy;
            for(l_jj = -1; l_jj < ((C_Bitmap)l_bmp5.Obj).F_Width; l_jj += 1)
            {
               long l_fg = ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).F_Foreground;
                try {
                 ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4278190080L;
               for(l_oo = 0; l_oo < 2; l_oo += 1)
               {
                l_s = C_String_functions.M_Char(AL4_system.Safe_rest(AL4_system.Safe_div_int(l_jj + 1, l_ww + 1), 26) + C_String_functions.M_Ord("A"));
                  if(AL4_system.Safe_div_int(l_jj + 1, l_ww + 1) >= 26 )
                  {
                  l_s = l_s + AL4_system.Str((double)AL4_system.Safe_div_int(AL4_system.Safe_div_int(l_jj + 1, l_ww + 1), 26));
                       }
                  l_tx5 = l_jj + AL4_system.Safe_div_int(l_ww, 2) - C_Canvas.M_Pixels_to_points(10d) - l_oo;
                 l_ty5 = l_qq + 2 - l_oo;
                 AL4_object.Object_assign_hard(ref l_pt4, C_Geometry.St_point.New().Obj);
        ((C_Geometry.St_point)l_pt4.Obj.write).f_X = l_tx5;
        ((C_Geometry.St_point)l_pt4.Obj.write).f_Y = l_ty5;
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).Do.M_Text(l_pt4, l_s);
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4294967295L;
              }
                } finally {
               ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = l_fg;
               }
               l_jj = l_jj + Math.Max(0L, l_ww + 1 - 1);
      }
            // The loop's own +1 plus (l_ww + 1) * 10 - 1 moves ten cells down per pass.
            l_yy = l_yy + Math.Max(0L, (l_ww + 1) * 10 - 1);
           }
             // The bottom row of letters sits at 0.7 of the final cell. A 1000-pixel source with
             // cells of 50 gives (20 - 1) * 51 + 35 = 1004.
             l_qq = ((long)Math.Truncate(AL4_system.Safe_div(((C_Bitmap)l_bmp5.Obj).F_Height * 1d, l_ww)) - 1) * (l_ww + 1) + l_ww * 0.7;
            for(l_jj = -1; l_jj < ((C_Bitmap)l_bmp5.Obj).F_Width; l_jj += 1)
            {
               long l_fg = ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).F_Foreground;
                try {
                 ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4278190080L;
               for(l_oo = 0; l_oo < 2; l_oo += 1)
               {
                l_s = C_String_functions.M_Char(AL4_system.Safe_rest(AL4_system.Safe_div_int(l_jj + 1, l_ww + 1), 26) + C_String_functions.M_Ord("A"));
                  if(AL4_system.Safe_div_int(l_jj + 1, l_ww + 1) >= 26 )
                  {
                  l_s = l_s + AL4_system.Str((double)AL4_system.Safe_div_int(AL4_system.Safe_div_int(l_jj + 1, l_ww + 1), 26));
                       }
                  l_tx6 = l_jj + AL4_system.Safe_div_int(l_ww, 2) - C_Canvas.M_Pixels_to_points(10d) - l_oo;
                 l_ty6 = l_qq + 2 - l_oo;
                 AL4_object.Object_assign_hard(ref l_pt4a, C_Geometry.St_point.New().Obj);
        ((C_Geometry.St_point)l_pt4a.Obj.write).f_X = l_tx6;
        ((C_Geometry.St_point)l_pt4a.Obj.write).f_Y = l_ty6;
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj).Do.M_Text(l_pt4a, l_s);
        ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4294967295L;
              }
                } finally {
               ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = l_fg;
               }
               l_jj = l_jj + Math.Max(0L, l_ww + 1 - 1);
      }
          }
        } finally {
          ((C_Canvas)((C_Bitmap)l_bmp_b4.Obj).Do.M_Canvas().Obj.write).F_Foreground = l_fg_old;
          }
           }
      }
      } else {
      // With f_Ctrl set, M_hint_a runs for the current satellite. The bitmap is then the form's
      // client width wide, and reaches from the top of the satellite combo to the bottom of the
      // hint memo.
      THIS.Do.M_hint_a(((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current(), true);
       AL4_object.Object_assign_hard(ref l_r, C_Geometry.St_rect.New().Obj);
       AL4_object.Object_assign_hard(ref l_pr, THIS.Do.M_Client_pos().Obj);
        l_pr.Ref_dec_hard();
       AL4_object.Object_assign_hard(ref l_r2x, ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Bounds().Obj);
        l_r2x.Ref_dec_hard();
       AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)l_r.Obj.write).f_Loc, C_Geometry.M_Offset(l_pr, 0, C_Geometry.M_Top(l_r2x)).Obj);
        ((C_Geometry.St_rect)l_r.Obj).f_Loc.Ref_dec_hard();
       AL4_object.Object_assign_hard(ref l_r4a, ((C_Memo)((C_Satellite_param)THIS.hard_link.Obj).F_LabelHint1.Obj).Do.M_Bounds().Obj);
        l_r4a.Ref_dec_hard();
       AL4_object.Object_assign_hard(ref l_r4b, ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Bounds().Obj);
        l_r4b.Ref_dec_hard();
       // Height example: a combo top of 40 and a hint memo bottom of 340 give 300 points,
       // converted to pixels.
       AL4_object.Object_assign_hard(ref l_bmp_b4, C_Bitmap.M_New_bitmap(C_Canvas.M_Points_to_pixels(THIS.Do.M_Client_width()), C_Canvas.M_Points_to_pixels(C_Geometry.M_Bottom(l_r4a) - C_Geometry.M_Top(l_r4b)), 32).Obj);
      l_bmp_b4.Ref_dec_hard();
       // M_draw_to paints into the bitmap and returns the bitmap that l_bmp_b4 keeps.
       AL4_object.Object_assign_hard(ref l_bmp_b4, THIS.Do.M_draw_to(l_bmp_b4).Obj);
      l_bmp_b4.Ref_dec_hard();
    }
    // With f_Shift the shot goes to a PNG file; otherwise it goes to the clipboard. The first
    // f_Shift save asks for a name, and later ones take M_next_name of the previous name without a
    // dialog. A clipboard copy clears F_save_scr, so the next f_Shift save asks again.
    if(((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Shift ) {
      if ("".Equals(((C_Satellite_param)THIS.hard_link.Obj).F_save_scr)) {
       // Cancelling the dialog returns without saving, and the outer finally still releases the
       // bitmaps.
       if (!((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_save_scr.Obj).Do.M_Select_file()) { return; }
        ((C_Satellite_param)THIS.hard_link.Obj.write).F_save_scr = ((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_save_scr.Obj).F_Filename ;
      } else {
        ((C_Satellite_param)THIS.hard_link.Obj.write).F_save_scr = C_Satellite_param.M_next_name(((C_Satellite_param)THIS.hard_link.Obj).F_save_scr) ;
      }
      C_Png.M_To_file(l_bmp_b4, ((C_Satellite_param)THIS.hard_link.Obj).F_save_scr, 100);
      } else {
      ((C_Bitmap)l_bmp_b4.Obj).Do.M_To_clipboard();
      ((C_Satellite_param)THIS.hard_link.Obj.write).F_save_scr = "" ;
      }
      break;
    // Flips the sign of the rotation period, so 12.5 becomes -12.5 and back again.
    case "BACK_DIRECTION":
    ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Period_rot.Obj).Do.M_Set_text(AL4_system.Str(-C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Period_rot.Obj).Do.M_Text())));
      break;
    case "LOAD_UNDER_IMAGE":
      // Nothing happens while images are locked.
      if (((C_Satellite_param)THIS.hard_link.Obj).F_Locked_images) { return; }
    // The main form's scaled image is dropped before the dialog opens, so it is gone even when
    // loading is cancelled.
    AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
      if (!"".Equals(((C_Satellite_param)THIS.hard_link.Obj).F_Images_path)) {
      ((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_image.Obj.write).F_Initial_path = ((C_Satellite_param)THIS.hard_link.Obj).F_Images_path;
        }
      // With images present, cancelling the dialog doubles as a request to clear all images, after
      // a confirmation. With no images, it simply returns.
      if (!((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_image.Obj).Do.M_Select_file()) {
    if(((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.Count == 0)
    { return; }
       if (!THIS.Do.M_ask(AL4_system.Localize_str[79 + C_Satellite_param.First_localize_item_C_Satellite_param])) { return; }
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Clear_images();
      ((C_Paintbox)((C_Satellite_param)THIS.hard_link.Obj).F_Thumbnails.Obj).Do.M_Invalidate_all();
     ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Invalidate();
     return;
        }
     ((C_Satellite_param)THIS.hard_link.Obj.write).F_Images_path = C_File_path.M_Extract_path(((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_image.Obj).F_Filename);
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Save_current_image(true ) ;
      // Just above, the chosen file's folder was remembered for the next dialog, and
      // M_Save_current_image was called before F_Image is replaced below.
      l_filenm = ((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_image.Obj).F_Filename;
      // Both checksums and the format come from the file, and the switch runs on the returned
      // extension string. An extension missing from the cases leaves F_Image as it was, while the
      // caption and checksums are still updated.
      l_chkssm = C_Satellite_param.M_Calculate_checksum(l_filenm);
      l_chkssm2 = C_Satellite_param.M_Calculate_checksum2(l_filenm);
      l_ext = C_Satellite_param.M_Actual_format(l_filenm);
      switch(l_ext ) {
      case ".png":
       AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Image, C_Png.M_From_file(l_filenm, 0).Obj);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Ref_dec_hard();
        break;
      case ".bmp":
       AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Image, C_Bmp.M_From_file(l_filenm).Obj);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Ref_dec_hard();
        break;
      case ".gif":
       AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Image, ((C_Gif)C_Gif.M_Load(l_filenm).Obj).Do.M_Bitmap().Obj);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Ref_dec_hard();
        break;
      case ".jpg":
      case ".jpeg":
      case ".jpe":
       AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Image, C_Jpeg.M_From_file(l_filenm, 0).Obj);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Ref_dec_hard();
        break;
      case ".tif":
      case ".tiff":
       AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Image, C_Tiff.M_From_file(l_filenm).Obj);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Ref_dec_hard();
        break;
      case ".webp":
       AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Image, C_WebP.M_From_file(l_filenm).Obj);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Ref_dec_hard();
        // A zero width after the WebP load is treated as a failed load. It only produces a
        // message, and the rest of the branch continues.
        if(((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).F_Width == 0 )
        {
        THIS.Do.M_message("To open WEBP images format properly the libwebp64.dll should be available either via the system Path environment variable or placed in the same directpry where the GalaxyModel.exe is located. You can freely obtain it with some 3rd party applications or seoarately. PLEASE DON'T DOWNLOAD this file from arbitrary and unverified sources, malware is often distributed under the guise of this dll. " );
         }
        break;
      }
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Update_caption(C_File_path.M_Extract_file_name(l_filenm));
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Checksums_of_images.set_int((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image, l_chkssm);
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Checksums2_of_images.set_int((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image, l_chkssm2);
      // Images over 13,000,000 pixels can be downscaled on request.
      if(((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).F_Width * ((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).F_Height > 13000000)
      {
       if(THIS.Do.M_ask("Image size (" + AL4_system.Str((double)((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).F_Width) + " x " + AL4_system.Str((double)((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).F_Height) + ") is very big. Downscale it to fit 10M pixels ?" ))
        {
          long l_last_step = ((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).F_Width;
          // Factors run 1.0, 1.5, 2.0 and so on (l_i * 0.5). The first factor that brings width *
          // height / factor squared to 10,000,000 or less is applied. For 5000 x 4000 = 20,000,000
          // pixels, 1.0 leaves 20M and 1.5 gives about 8.9M, so the image is downscaled by 1.5.
          for(l_i = 2; l_i <= l_last_step; l_i++){
       if(AL4_system.Safe_div(((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).F_Width * ((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).F_Height, l_i * 0.5 * (l_i * 0.5)) <= 10000000) {
           AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Image, C_Satellite_param.M_Downscale(((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image, l_i * 0.5, l_filenm, l_ext).Obj);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Ref_dec_hard();
        break;
     }}
        }
      }
     ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Invalidate();
     ((C_Button)((C_Satellite_param)THIS.hard_link.Obj).F_Load_under_image.Obj).Do.M_Set_background(4278255615L);
    ((C_Button)((C_Satellite_param)THIS.hard_link.Obj).F_Load_under_image.Obj).Do.M_Set_foreground(4278222848L);
     ((C_Button)((C_Satellite_param)THIS.hard_link.Obj).F_Make_screenshot.Obj).Do.M_Set_background(4278255360L);
    ((C_Paintbox)((C_Satellite_param)THIS.hard_link.Obj).F_Thumbnails.Obj).Do.M_Invalidate_all();
    // A URL kept from a loaded model is offered for the new image. Declining clears it and returns
    // before M_Auto_stamp. Accepting stores it at the current image index and then clears it.
    if(!"".Equals(((C_Satellite_param)THIS.hard_link.Obj).F_Url_loaded)) {
     if (!THIS.Do.M_ask("Assign the URL stored with the model to the image just loaded?" + "\r\n" + ((C_Satellite_param)THIS.hard_link.Obj).F_Url_loaded)) {
       ((C_Satellite_param)THIS.hard_link.Obj.write).F_Url_loaded = "" ; return;
      }
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_img_URLs.set_str((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image, ((C_Satellite_param)THIS.hard_link.Obj).F_Url_loaded) ;
      ((C_Satellite_param)THIS.hard_link.Obj.write).F_Url_loaded = "" ;
    }
    // Reached once an image was chosen and no stored URL was declined.
    THIS.Do.M_Auto_stamp();
      break;
    case "OP_IMAGE":
      // Locked images ignore all image operations. Prev, Next, Delete, Dup and Stamp return
      // directly; only the default position reaches the break.
      if (((C_Satellite_param)THIS.hard_link.Obj).F_Locked_images) { return; }
    ((C_Paintbox)((C_Satellite_param)THIS.hard_link.Obj).F_Thumbnails.Obj).Do.M_Invalidate_all();
      switch(((C_Paint_turtle)((C_Satellite_param)THIS.hard_link.Obj).F_Op_image.Obj).F_Current) {
    case "Prev":
      // Prev passes current - 1 and Next passes current to M_Exchange_img, so both hand over the
      // lower index of the adjacent pair. Each first checks that it is not at the end of the list.
      if (((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image > 0) {
    THIS.Do.M_Exchange_img(((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image - 1);
     THIS.Do.M_Go_to_prev_image();
     }
     return;
    case "Next":
      if (((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image < ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.Count - 1) {
    THIS.Do.M_Exchange_img(((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image);
     THIS.Do.M_Go_to_next_image();
     }
     return;
    case "Delete":
 // f_Ctrl marks the current image as protected instead of deleting it. Deleting any image at or
 // after the protected index asks first and, if confirmed, lifts the protection. With index 3
 // protected, deleting 2 goes ahead, while deleting 3 or 5 asks.
 if(((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Ctrl ) {
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Protected_img = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image;
      THIS.Do.M_message(AL4_system.Localize_str[80 + C_Satellite_param.First_localize_item_C_Satellite_param]);
     return; }
      if (((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image >= ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Protected_img && ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Protected_img >= 0) {
       if (!THIS.Do.M_ask(AL4_system.Localize_str[81 + C_Satellite_param.First_localize_item_C_Satellite_param])) { return; }
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Protected_img = -1;
      }
    // Runs whether or not protection was involved.
    THIS.Do.M_Delete_current_image();
    return;
    case "Dup":
      // Dup needs at least one image. M_Save_current_image is called first, and the caption gets
      // the image name plus its URL when one is stored.
      if (((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.Count == 0) { return; }
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Save_current_image(true ) ;
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Update_caption(((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_names.get_str((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image) + C_String_functions.M_if(!"".Equals(((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_URLs.get_str((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image)), " URL: " + ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_URLs.get_str((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image)));
      // Ctrl+Dup stores a colour-inverted copy in the slot and clears that slot's scaled cache so
      // it is rebuilt. A protected index at or after the copy is moved by one.
      if(((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Ctrl ) {
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_images.set_obj((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image, ((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).Do.M_Inverse_colors());
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.get_obj((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image).Ref_dec_hard();
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_scaled.set_obj((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image, C_Bitmap.NoneObj_C_Bitmap.hard_link);
       THIS.Do.M_Go_to_another_image();
      if(((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Protected_img >= 0 && ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Protected_img >= ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image ) {
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Protected_img = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Protected_img + 1 ;
        }
      }
      return;
    case "Stamp":
    // Stamp parameters are prepared before the stamp form is shown.
    THIS.Do.M_Provide_stamp_param();
    ((C_Stamp_parameters)((C_Satellite_param)THIS.hard_link.Obj).F_Stamp_param.Obj).Do.M_Show();
    return;
    default:
    // Any other turtle position switches images through M_Go_to_another_image.
    THIS.Do.M_Go_to_another_image();
    break;
    }
    break;
    case "ADD_SPIRAL":
      switch(((C_Paint_turtle)((C_Satellite_param)THIS.hard_link.Obj).F_Add_spiral.Obj).F_Current) {
    case "Add":
      // Add copies the selected satellite. The combo gets its new entry, labelled with the list
      // size plus one, before the list grows. F_setting_spiral is held true while the copy is made
      // and restored by the finally.
      AL4_object.Object_assign_hard(ref l_stamp, C_Satellite_param.St_satellite_param.New().Obj);
      ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Add_item(AL4_system.Str(((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count + 1));
      bool l_spiral_setting = ((C_Satellite_param)THIS.hard_link.Obj).F_setting_spiral;
      try {
        ((C_Satellite_param)THIS.hard_link.Obj.write).F_setting_spiral = true;
      AL4_object.Object_assign_hard(ref l_stamp, ((Structure_any)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current()).Obj).Clone().Obj);
        l_stamp.Ref_dec_hard();
       // With f_Shift the copy is inserted right after the selected satellite; otherwise it is
       // appended.
       if(((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Shift ) {
       ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Insert((int)(((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current() + 1), ((Structure_any)l_stamp.Obj).Clone());
       } else {
         ((C_Satellite_param)THIS.hard_link.Obj.write).F_All_satellites.Add(((Structure_any)((Structure_any)l_stamp.Obj).Clone().Obj).Clone());
          }
        } finally
         {
          ((C_Satellite_param)THIS.hard_link.Obj.write).F_setting_spiral = l_spiral_setting;
        }
      // With f_Shift the inserted copy is selected and keeps its name. Otherwise the last entry is
      // selected and replaced by a Clone of the stamp with its name emptied, and the name field is
      // cleared to match.
      if(((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Shift ) {
          ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Select(((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current() + 1);
      } else {
          ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Select(((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Count() - 1);
         ((C_Satellite_param.St_satellite_param)l_stamp.Obj.write).f_Name = "" ;
        ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Edit_name.Obj).Do.M_Set_text("");
        ((C_Satellite_param)THIS.hard_link.Obj.write).F_All_satellites.set_obj(((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1, ((Structure_any)((Structure_any)l_stamp.Obj).Clone().Obj).Clone());
      }
    ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Rescale();
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Invalidate();
    break;
    default:
      // This is the context menu for other turtle positions. Deletion is disabled when only one
      // satellite is left, deletion to the end at the first satellite (it would leave none), and
      // moving is disabled at the ends of the list.
      THIS.Do.M_popup_menu(C_Menu.M_Disabled(C_Menu.M_Item("DEL_SPIRAL", AL4_system.Localize_str[82 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Count() <= 1)
        + C_Menu.M_Disabled(C_Menu.M_Item("DEL_RIGHT", "Delete from this satellite to the end"), ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current() <= 0)
        + C_Menu.M_Disabled(C_Menu.M_Item("MOVE_UP", AL4_system.Localize_str[83 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current() <= 0)
        + C_Menu.M_Disabled(C_Menu.M_Item("MOVE_DOWN", AL4_system.Localize_str[84 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current() >= ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Count() - 1)
        + C_Menu.M_Item("", "Move after...") + "(" + "\r\n"
        + C_Menu.M_Custom(THIS.Do.M_After_satellite())
        + ")" + "\r\n"
        + "-" + "\r\n"
        + C_Menu.M_Item("ALL_CENTERS_HERE", "Move all centers of spiral after current satellite here")
        + C_Menu.M_Item("COPY_CENTER", "Copy current satellite center")
        + C_Menu.M_Item("PASTE_CENTER", "Use copied center as the spiral center")
      );
      break;
      }
      break;
    case "ADD_TO_ACTIVITY":
       // The step is the absolute rotation period, scaled by 0.05 with f_Shift. Inc adds it. Dec
       // subtracts it only when the activity time exceeds the signed period, using 0.1 with
       // f_Shift. With a period of 200 and an activity of 500, Inc gives 700, or 510 with f_Shift,
       // and Dec gives 300, or 480 with f_Shift.
       l_t = C_Mathematics.M_abs(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Period_rot.Obj).Do.M_Text()));
       l_z = 1;
      if(((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Shift ) {
       l_z = 0.05;
        }
      switch(((C_Paint_turtle)((C_Satellite_param)THIS.hard_link.Obj).F_Add_to_activity.Obj).F_Current) {
    case "Inc":
    ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Activity_time.Obj).Do.M_Set_text(AL4_system.Str(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Activity_time.Obj).Do.M_Text()) + l_t * l_z));
      break;
    case "Dec":
    // The comparison uses the signed period while the step uses its absolute value. With a period
    // of -200, an activity of 100 passes the check and drops to -100.
    if(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Activity_time.Obj).Do.M_Text()) > C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Period_rot.Obj).Do.M_Text()) ) {
      l_z = 1;
        if(((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Shift ) {
         l_z = 0.1;
          }
        ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Activity_time.Obj).Do.M_Set_text(AL4_system.Str(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Activity_time.Obj).Do.M_Text()) - l_t * l_z));
      }
      break;
    }
    // With f_Ctrl, the same step is applied to f_Activity of every other satellite in the list. It
    // uses whichever l_z the switch left and skips the Dec check against the period. The selected
    // satellite is not changed here.
    if(((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Ctrl ) {
        for(l_sat_i = 0; l_sat_i < ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count; l_sat_i += 1) {
         if(l_sat_i != ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current()) {
         switch(((C_Paint_turtle)((C_Satellite_param)THIS.hard_link.Obj).F_Add_to_activity.Obj).F_Current) {
            case "Inc":
            ((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj.write).f_Activity = ((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj).f_Activity + l_t * l_z ;
              break;
            case "Dec":
            ((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj.write).f_Activity = ((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj).f_Activity - l_t * l_z ;
              break;
            }
          }
      }
       }
      break;
    case "SAVE_LOAD":
      switch(((C_Paint_turtle)((C_Satellite_param)THIS.hard_link.Obj).F_Save_load.Obj).F_Current) {
    case "Save":
      // With the transform model window visible, saving is refused unless three conditions all
      // hold. Rotation must be empty, scaling must be empty or 100, and (X offset - 0.5) * (Y
      // offset - 0.5) must be near zero, which holds when either offset is 0.5.
      if(((C_Transform_model)((C_Satellite_param)THIS.hard_link.Obj).F_Transform_model.Obj).Do.M_Visible() ) {
        if (!("".Equals(((C_Edit)((C_Transform_model)((C_Satellite_param)THIS.hard_link.Obj).F_Transform_model.Obj).F_Rotation.Obj).Do.M_Text())
          && AL4_system.ArrayContains(new string[]{"", "100"}, ((C_Edit)((C_Transform_model)((C_Satellite_param)THIS.hard_link.Obj).F_Transform_model.Obj).F_Scaleing.Obj).Do.M_Text())
          && C_Mathematics.M_Near((((C_Transform_model)((C_Satellite_param)THIS.hard_link.Obj).F_Transform_model.Obj).F_X_offset - 0.5) * (((C_Transform_model)((C_Satellite_param)THIS.hard_link.Obj).F_Transform_model.Obj).F_Y_offset - 0.5), 0))) {
          THIS.Do.M_message("Transformations did not applied. Either apply them first or close Trasform model window.");
          return;
        }
      }
       // l_cfg is reset before the dialog, so a cancelled save leaves nothing assigned.
       AL4_object.Object_assign_hard(ref l_cfg, C_In_file_config.NoneObj_C_In_file_config.hard_link.Obj);
      if (!((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_file_save.Obj).Do.M_Select_file()) {
      return; }
       AL4_object.Object_assign_hard(ref l_cfg, C_In_file_config.M_New_write_in_file_config(((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_file_save.Obj).F_Filename, "").Obj);
      l_cfg.Ref_dec_hard();
      // F_No_write is held true while all keys are set, and restored before the single M_Update
      // call that follows.
      bool l_no_write = ((C_In_file_config)l_cfg.Obj).F_No_write;
      try {
        ((C_In_file_config)l_cfg.Obj.write).F_No_write = true;
        ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Box_width", C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Box_width.Obj).Do.M_Text())) ;
        ((C_In_file_config)l_cfg.Obj).Do.M_Set_i("Count_spirals", ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Count()) ;
        ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Mass_BH", C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Mass_BH.Obj).Do.M_Text())) ;
        ((C_In_file_config)l_cfg.Obj).Do.M_Set_b("Scale_rotate_spirals", ((C_Satellite_param)THIS.hard_link.Obj).F_Scale_rotate_spirals) ;
        ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Offset_x", ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Offset_x) ;
        ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Offset_y", ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Offset_y) ;
        ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Image_rotate", C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Rotate_image.Obj).Do.M_Text())) ;
        ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Image_scale", C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Scale_image.Obj).Do.M_Text())) ;
        ((C_In_file_config)l_cfg.Obj).Do.M_Set_b("Mirrored", ((C_Satellite_param)THIS.hard_link.Obj).F_Image_mirrored) ;
        // Each satellite goes into a section named by its 1-based index, and LAST marks the final
        // one, which Load uses to stop reading. The section in force before each pass is restored
        // after it.
        for(l_ix_nxn = 0; l_ix_nxn < ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Count(); l_ix_nxn += 1) {
         string l_section_saved = ((C_In_file_config)l_cfg.Obj).F_Section;
          try {
          ((C_In_file_config)l_cfg.Obj.write).F_Section = AL4_system.Str((double)(l_ix_nxn + 1));
           AL4_object.Object_assign_hard(ref l_stamp, ((Structure_any)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)l_ix_nxn).Obj).Clone().Obj);
        l_stamp.Ref_dec_hard();
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_s("Name", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Name) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Period", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Period) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Eccentricity", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Eccentricity) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Deviation", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Deviation) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Deviation_final", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Deviation_final) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Cone_a", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Cone_a) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Tilt", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Tilt) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Rotate", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Rotate) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Inclin", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Inclin) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("StartA", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_StartA) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("SpeedK", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_SpeedK) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("FinalK", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_FinalK) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Filter_speed", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Filter_speed) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Activity", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Activity) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("First_ac", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_First_ac) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Last_act", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Last_act) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("Max_dist", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Max_dist) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_i("Arms_colors", ((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_ArmsColors) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("CenterX", ((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Center_gal.Obj).f_X) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_r("CenterY", ((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)l_stamp.Obj).f_Center_gal.Obj).f_Y) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_b("LAST", l_ix_nxn == ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Count() - 1) ;
        }finally {
           ((C_In_file_config)l_cfg.Obj.write).F_Section = l_section_saved;
        }
      }
     // Commands are stored only when some exist. The first image with a non-zero checksum pair
     // supplies the checksums, and if every pair is zero this block writes nothing.
     if(((C_Satellite_param)THIS.hard_link.Obj).F_Commands_s.Count > 0) {
        for(l_ix_nxn = 0; l_ix_nxn < ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.Count; l_ix_nxn += 1) {
         l_chkssm = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Checksums_of_images.get_int((int)l_ix_nxn);
          l_chkssm2 = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Checksums2_of_images.get_int((int)l_ix_nxn);
          if (l_chkssm != 0 || l_chkssm2 != 0) {
            break;
          }
      }
        // The checksums are written once as 8-digit hex with the first command. Each command then
        // goes under Command0, Command1 and so on.
        for(l_ix_nxn = 0; l_ix_nxn <= ((C_Satellite_param)THIS.hard_link.Obj).F_Commands_s.Count; l_ix_nxn += 1) {
         if (l_chkssm == 0 && l_chkssm2 == 0) {
          break;
          }
          if (l_ix_nxn == 0) {
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_s("Checksum", C_String_functions.M_Hex(l_chkssm, 8)) ;
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_s("Checksum2", C_String_functions.M_Hex(l_chkssm2, 8)) ;
          }
          ((C_In_file_config)l_cfg.Obj).Do.M_Set_s("Command" + AL4_system.Str((double)l_ix_nxn), ((C_Satellite_param)THIS.hard_link.Obj).F_Commands_s.get_str((int)l_ix_nxn)) ;
      }
       }
               // The first non-empty image URL is saved under URL in the unnamed section, with an
               // empty value otherwise. A saved URL is announced after the file is updated.
               l_sc = "";
               for(int l_u = 0; l_u < ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_URLs.Count; l_u += 1)
              {
                l_sold = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_URLs.get_str(l_u);
                 if (!"".Equals(l_sold)) {
                  l_sc = l_sold;
                  break;
                 }
              }
    ((C_In_file_config)l_cfg.Obj.write).F_Section = "";
      if (!"".Equals(l_sc)) {
      ((C_In_file_config)l_cfg.Obj).Do.M_Set_s("URL", l_sc);
       l_with_url = true;
       } else {
      ((C_In_file_config)l_cfg.Obj).Do.M_Set_s("URL", "");
      }
      } finally {
      ((C_In_file_config)l_cfg.Obj.write).F_No_write = l_no_write;
      }
      ((C_In_file_config)l_cfg.Obj).Do.M_Update();
       ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Label_file.Obj).Do.M_Set_text(C_File_path.M_Change_ext(C_File_path.M_Extract_file_name(((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_file_save.Obj).F_Filename), ""));
      if(l_with_url ) {
      THIS.Do.M_message("Saved togeher with URL: " + l_sc);
        }
      break;
    case "Load":
    ((C_Satellite_param)THIS.hard_link.Obj.write).F_Url_loaded = "";
     // The selected satellite index is kept so it can be selected again after reloading.
     l_curr = ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current();
      if (!((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_load.Obj).Do.M_Select_file()) {
      return; }
       // The save dialog is pointed at the loaded file, so a later save defaults to it.
       AL4_object.Object_assign_hard(ref l_cfg, C_In_file_config.M_New_read_in_file_config(((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_load.Obj).F_Filename, "").Obj);
      l_cfg.Ref_dec_hard();
      ((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_file_save.Obj.write).F_Filename = ((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_load.Obj).F_Filename;
      ((C_In_file_config)l_cfg.Obj.write).F_Section = "";
    // All subkeys of the file are listed, the list is rewritten as 1, 2, 3 and so on, and it is
    // passed to M_Rename_subkeys. The per-satellite sections are then read below by those numbers,
    // in the listed order.
    l_lst.Delete_range(0, int.MaxValue);
      ((C_In_file_config)l_cfg.Obj).Do.M_List_subkeys(l_lst);
      for(l_ix_nxn = 1; l_ix_nxn <= l_lst.Count; l_ix_nxn += 1) {
         l_lst.set_str((int)(l_ix_nxn - 1), AL4_system.Str((double)l_ix_nxn));
      }
       ((C_In_file_config)l_cfg.Obj).Do.M_Rename_subkeys(FixAStr.new_FixAStr(l_temps, l_lst, 0, l_lst.Count - 1));
      // Without f_Shift, the file replaces the global settings, the satellite combo and
      // F_All_satellites. With f_Shift, those are kept and the file's satellites are appended
      // after the existing ones.
      if (!((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Shift) {
      ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Box_width.Obj).Do.M_Set_text(AL4_system.Str(((C_In_file_config)l_cfg.Obj).Do.M_Real("Box_width"))) ;
      ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Clear();
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Offset_x = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Offset_x");
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Offset_y = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Offset_y");
      ((C_Satellite_param)THIS.hard_link.Obj.write).F_Scale_rotate_spirals = ((C_In_file_config)l_cfg.Obj).Do.M_Bool("Scale_rotate_spirals");
        // F_in_construct is held true while the two labels are changed, then restored. The label
        // texts depend on F_Scale_rotate_spirals, then F_Scale_up_shift.
        bool l_in_construct = ((C_Satellite_param)THIS.hard_link.Obj).F_in_construct;
        try {
          ((C_Satellite_param)THIS.hard_link.Obj.write).F_in_construct = true;
          if(((C_Satellite_param)THIS.hard_link.Obj).F_Scale_rotate_spirals ) {
           ((C_Label)((C_Satellite_param)THIS.hard_link.Obj).F_Label_RotateImage.Obj).Do.M_Set_text(AL4_system.Localize_str[73 + C_Satellite_param.First_localize_item_C_Satellite_param]);
            ((C_Label)((C_Satellite_param)THIS.hard_link.Obj).F_Label_ScaleImage.Obj).Do.M_Set_text(AL4_system.Localize_str[74 + C_Satellite_param.First_localize_item_C_Satellite_param]);
          } else if(((C_Satellite_param)THIS.hard_link.Obj).F_Scale_up_shift ) {
           ((C_Label)((C_Satellite_param)THIS.hard_link.Obj).F_Label_RotateImage.Obj).Do.M_Set_text(AL4_system.Localize_str[75 + C_Satellite_param.First_localize_item_C_Satellite_param]);
            ((C_Label)((C_Satellite_param)THIS.hard_link.Obj).F_Label_ScaleImage.Obj).Do.M_Set_text(AL4_system.Localize_str[76 + C_Satellite_param.First_localize_item_C_Satellite_param]);
          } else {
           ((C_Label)((C_Satellite_param)THIS.hard_link.Obj).F_Label_RotateImage.Obj).Do.M_Set_text(AL4_system.Localize_str[77 + C_Satellite_param.First_localize_item_C_Satellite_param]);
            ((C_Label)((C_Satellite_param)THIS.hard_link.Obj).F_Label_ScaleImage.Obj).Do.M_Set_text(AL4_system.Localize_str[78 + C_Satellite_param.First_localize_item_C_Satellite_param]);
          }
        } finally
         {
          ((C_Satellite_param)THIS.hard_link.Obj.write).F_in_construct = l_in_construct;
        }
         ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Clear();
        // Mass_BH is applied only when the file has the key.
        if(((C_In_file_config)l_cfg.Obj).Do.M_Present("Mass_BH") )       {
        ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Mass_BH.Obj).Do.M_Set_text(AL4_system.Str(((C_In_file_config)l_cfg.Obj).Do.M_Real("Mass_BH"))) ;
        }
     ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Rotate_image.Obj).Do.M_Set_text(AL4_system.Str(((C_In_file_config)l_cfg.Obj).Do.M_Real("Image_rotate"))) ;
      // An image scale near zero leaves the current scale field unchanged.
      l_d = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Image_scale");
      if (!C_Mathematics.M_Near(l_d, 0)) {
      ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Scale_image.Obj).Do.M_Set_text(AL4_system.Str(l_d)) ;
      }
      }
        // Each numbered section becomes one satellite, added to both the combo and the list.
        // Eccentricity is the sum of the values read under both key spellings.
        for(l_ix_nxn = 0; l_ix_nxn < l_lst.Count; l_ix_nxn += 1) {
         ((C_In_file_config)l_cfg.Obj.write).F_Section = AL4_system.Str((double)(l_ix_nxn + 1));
        ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Add_item(AL4_system.Str(((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count + 1));
         AL4_object.Object_assign_hard(ref l_spar, C_Satellite_param.St_satellite_param.New().Obj);
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Name = ((C_In_file_config)l_cfg.Obj).Do.M_Str("Name") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Period = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Period") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Eccentricity = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Eccentricity") + ((C_In_file_config)l_cfg.Obj).Do.M_Real("Excentricity") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Deviation = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Deviation") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Deviation_final = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Deviation_final") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Cone_a = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Cone_a") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Tilt = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Tilt") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Rotate = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Rotate") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Inclin = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Inclin") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_StartA = ((C_In_file_config)l_cfg.Obj).Do.M_Real("StartA") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_SpeedK = ((C_In_file_config)l_cfg.Obj).Do.M_Real("SpeedK") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_FinalK = ((C_In_file_config)l_cfg.Obj).Do.M_Real("FinalK") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Filter_speed = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Filter_speed") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Activity = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Activity") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_First_ac = ((C_In_file_config)l_cfg.Obj).Do.M_Real("First_ac") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Last_act = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Last_act") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Max_dist = ((C_In_file_config)l_cfg.Obj).Do.M_Real("Max_dist") ;
        ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_ArmsColors = ((C_In_file_config)l_cfg.Obj).Do.M_Int("Arms_colors") ;
        AL4_object.Object_assign_hard(ref ((C_Satellite_param.St_satellite_param)l_spar.Obj.write).f_Center_gal, C_Geometry.M_Pt(((C_In_file_config)l_cfg.Obj).Do.M_Real("CenterX"), ((C_In_file_config)l_cfg.Obj).Do.M_Real("CenterY")).Obj);
        ((C_Satellite_param.St_satellite_param)l_spar.Obj).f_Center_gal.Ref_dec_hard();
        ((C_Satellite_param)THIS.hard_link.Obj.write).F_All_satellites.Add(((Structure_any)l_spar.Obj).Clone());
        // A centre at or near 0,0 is replaced, on the list entry, by the main form's offset.
        if (C_Mathematics.M_Near(((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1).Obj).f_Center_gal.Obj).f_X, 0) && C_Mathematics.M_Near(((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1).Obj).f_Center_gal.Obj).f_Y, 0)) {
        AL4_object.Object_assign_hard(ref ((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1).Obj.write).f_Center_gal, C_Geometry.St_point.New().Obj);
        ((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1).Obj).f_Center_gal.Obj.write).f_X = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Offset_x;
        ((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj(((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1).Obj).f_Center_gal.Obj.write).f_Y = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Offset_y;
      }
      // Reading stops after the section flagged LAST, even if more sections follow.
      if (((C_In_file_config)l_cfg.Obj).Do.M_Bool("LAST")) { break; }
      }
     // The saved selection is reused if it still exists; otherwise the first satellite is
     // selected, so with 5 selected before and 3 loaded, index 0 is chosen. After this, the undo
     // and redo stacks are emptied and Mirrored is read from the unnamed section.
     if(l_curr >= ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Count() ) {
       l_curr = 0;
        }
      ((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Select(l_curr);
      ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Label_file.Obj).Do.M_Set_text(C_File_path.M_Change_ext(C_File_path.M_Extract_file_name(((C_Dialog_file)((C_Satellite_param)THIS.hard_link.Obj).F_Dialog_load.Obj).F_Filename), ""));
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Invalidate();
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Stack_undo.Clear() ;
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Stack_redo.Clear() ;
      ((C_In_file_config)l_cfg.Obj.write).F_Section = "";
      ((C_Satellite_param)THIS.hard_link.Obj.write).F_Image_mirrored = ((C_In_file_config)l_cfg.Obj).Do.M_Bool("Mirrored");
       // A URL stored in the unnamed section is written into slot 0 of the main form's URL list.
       l_sc = ((C_In_file_config)l_cfg.Obj).Do.M_Str("URL");
       if (!"".Equals(l_sc)) {
        for(int l_u = 0; l_u < ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_URLs.Count; l_u += 1)
              {
                l_sold = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_URLs.get_str(l_u);
                 if (l_sc.Equals(l_sold)) {
                  break;
                 }
              }
      ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_img_URLs.set_str(0, l_sc);
       }
       // Accepting the copy also sets F_Url_loaded, which LOAD_UNDER_IMAGE offers for the next
       // image loaded.
       if (!"".Equals(l_sc)) {
       if (THIS.Do.M_ask("URL was found been stored with the model loaded.  Copy it to the clipboard? " + "\r\n" + l_sc)) {
        ((C_Satellite_param)THIS.hard_link.Obj.write).F_Url_loaded = l_sc ;
        C_Clipboard.M_Text_to_clipboard(l_sc);
      }
    }
      ((C_Satellite_param)THIS.hard_link.Obj.write).F_Checksum_img_loaded = 0;
      ((C_Satellite_param)THIS.hard_link.Obj.write).F_Checksum2_img_loaded = 0;
      // The loaded checksums were reset to 0 just above, so a file without these keys leaves both
      // at 0. Present values are parsed from hex.
      if(((C_In_file_config)l_cfg.Obj).Do.M_Present("Checksum") )       {
        l_chkssm = C_String_functions.M_From_hex(((C_In_file_config)l_cfg.Obj).Do.M_Str("Checksum"));
        ((C_Satellite_param)THIS.hard_link.Obj.write).F_Checksum_img_loaded = l_chkssm;
      }
      if(((C_In_file_config)l_cfg.Obj).Do.M_Present("Checksum2") )       {
        l_chkssm2 = C_String_functions.M_From_hex(((C_In_file_config)l_cfg.Obj).Do.M_Str("Checksum2"));
        ((C_Satellite_param)THIS.hard_link.Obj.write).F_Checksum2_img_loaded = l_chkssm2;
      }
    // Stamp parameters are prepared before the commands are reloaded.
    THIS.Do.M_Provide_stamp_param();
    ((C_Satellite_param)THIS.hard_link.Obj).F_Commands_s.Clear();
      // The command list is cleared, then refilled from Command0, Command1 and so on, stopping at
      // the first empty value.
      for(l_ix_nxn = 0; l_ix_nxn < int.MaxValue; l_ix_nxn += 1)
      {
       l_command = ((C_In_file_config)l_cfg.Obj).Do.M_Str("Command" + AL4_system.Str((double)l_ix_nxn));
        if("".Equals(l_command)) { break; }
        ((C_Satellite_param)THIS.hard_link.Obj.write).F_Commands_s.Add(l_command) ;
      }
      // Runs after every completed load.
      THIS.Do.M_Auto_stamp();
      break;
    // Additionally opens the options popup. Items are joined into one string, with "(" and ")"
    // lines around nested groups and "-" lines between groups. Every check mark and disabled state
    // is computed from the form's fields at the moment the menu is built.
    case "Additionally":
      // Some groups read one field against several values. F_Each_10000_years uses 0, 10000, 5000,
      // 3000, 2000 and 1000, then -5000, -1000, -500 and -4000 after a separator.
      // F_Screenshot_scale uses percentages from 50 to 200 and widths from 750 to 3800, matching
      // the over-200 rule of MAKE_SCREENSHOT. F_Show_crossing checks below 1, above 1 and near 1.
      // UNSCALE_IMAGE is disabled by F_Scale_up_shift alone, or by a scale of 100 together with a
      // rotation of 0.
      THIS.Do.M_popup_menu(C_Menu.M_Checked(C_Menu.M_Item("BRIGHT_BY_K", AL4_system.Localize_str[85 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Bright_by_plasma_speed)
      + C_Menu.M_Item("", AL4_system.Localize_str[86 + C_Satellite_param.First_localize_item_C_Satellite_param])
      + "(" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("EACH_0", AL4_system.Localize_str[87 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Each_10000_years == 0)
      + C_Menu.M_Checked(C_Menu.M_Item("EACH_10000_Y", AL4_system.Localize_str[88 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Each_10000_years == 10000)
      + C_Menu.M_Checked(C_Menu.M_Item("EACH_5000_Y", AL4_system.Localize_str[89 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Each_10000_years == 5000)
      + C_Menu.M_Checked(C_Menu.M_Item("EACH_3000_Y", AL4_system.Localize_str[90 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Each_10000_years == 3000)
      + C_Menu.M_Checked(C_Menu.M_Item("EACH_2000_Y", AL4_system.Localize_str[91 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Each_10000_years == 2000)
      + C_Menu.M_Checked(C_Menu.M_Item("EACH_1000_Y", AL4_system.Localize_str[92 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Each_10000_years == 1000)
      + "-" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("5000_LY", AL4_system.Localize_str[93 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Each_10000_years == -5000)
      + C_Menu.M_Checked(C_Menu.M_Item("1000_LY", AL4_system.Localize_str[94 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Each_10000_years == -1000)
      + C_Menu.M_Checked(C_Menu.M_Item("500_LY", AL4_system.Localize_str[95 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Each_10000_years == -500)
      + C_Menu.M_Checked(C_Menu.M_Item("1000_3000_LY", AL4_system.Localize_str[96 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Each_10000_years == -4000)
      + "-" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("DONT_DRAW_DARK", AL4_system.Localize_str[97 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Dont_draw_dark)
      + ")" + "\r\n"
      + C_Menu.M_Item("", AL4_system.Localize_str[98 + C_Satellite_param.First_localize_item_C_Satellite_param])
      + "(" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("NO_GLOVE", AL4_system.Localize_str[99 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Glove == 0)
      + C_Menu.M_Checked(C_Menu.M_Item("GLOVE_ALL", AL4_system.Localize_str[100 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Glove == 1)
      + C_Menu.M_Checked(C_Menu.M_Item("GLOVE_CUR", AL4_system.Localize_str[101 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Glove == 2)
      + C_Menu.M_Checked(C_Menu.M_Item("DARK_ALL", AL4_system.Localize_str[102 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Glove == 3)
      + C_Menu.M_Checked(C_Menu.M_Item("DARK_CUR", AL4_system.Localize_str[103 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Glove == 4)
      + C_Menu.M_Checked(C_Menu.M_Item("DARK_SHADOW", AL4_system.Localize_str[104 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Glove == 5)
      + ")" + "\r\n"
      + C_Menu.M_Item("", AL4_system.Localize_str[105 + C_Satellite_param.First_localize_item_C_Satellite_param])
      + "(" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("DRAW_LINES", "... as lines"), ((C_Satellite_param)THIS.hard_link.Obj).F_Draw_as == 0)
      + C_Menu.M_Checked(C_Menu.M_Item("DRAW_DOTS", AL4_system.Localize_str[106 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Draw_as == 1)
      + C_Menu.M_Checked(C_Menu.M_Item("DRAW_DOTS_AND_LINES", AL4_system.Localize_str[107 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Draw_as == -1)
      + C_Menu.M_Checked(C_Menu.M_Item("AS_POLUGONS", AL4_system.Localize_str[108 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Draw_as == 2)
      + C_Menu.M_Checked(C_Menu.M_Item("AS_ZIGZAG", AL4_system.Localize_str[109 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Draw_as == 3)
      + C_Menu.M_Checked(C_Menu.M_Item("AS_ZIFZAG_5", AL4_system.Localize_str[110 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Draw_as == 4)
      + ")" + "\r\n"
      + C_Menu.M_Item("", AL4_system.Localize_str[111 + C_Satellite_param.First_localize_item_C_Satellite_param])
      + "(" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("BOTH", AL4_system.Localize_str[112 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Which_spirals == 0)
      + C_Menu.M_Checked(C_Menu.M_Item("ONE", AL4_system.Localize_str[113 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Which_spirals == 1)
      + C_Menu.M_Checked(C_Menu.M_Item("TWO", AL4_system.Localize_str[114 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Which_spirals == 2)
      + C_Menu.M_Checked(C_Menu.M_Item("BOTH_2ND_LIGHTENED", AL4_system.Localize_str[115 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Which_spirals == 3)
      + "-" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("SPEED_ONLY_MAIN", "Only main speed spiral"), ((C_Satellite_param)THIS.hard_link.Obj).F_Show_speed == 1)
      + C_Menu.M_Checked(C_Menu.M_Item("SPEED_ONLY_SECOND", "Only secondary speed"), ((C_Satellite_param)THIS.hard_link.Obj).F_Show_speed == 2)
      + ")" + "\r\n"
      + "-" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("GRAB_MARKERS", AL4_system.Localize_str[116 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Grab_markers)
      + C_Menu.M_Item("", AL4_system.Localize_str[117 + C_Satellite_param.First_localize_item_C_Satellite_param])
      + "(" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("NO_ORBITS", AL4_system.Localize_str[118 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Draw_orbits == 0)
      + C_Menu.M_Checked(C_Menu.M_Item("CUR_ORBIT", AL4_system.Localize_str[119 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Draw_orbits == 1)
      + C_Menu.M_Checked(C_Menu.M_Item("ALL_ORBITS", AL4_system.Localize_str[120 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Draw_orbits == 2)
      + ")" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("GRAB_ROT", AL4_system.Localize_str[121 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Grab_rotated)
      + C_Menu.M_Item("", "Screenshot resolution...") + "(" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("SCREENSHOT_100", "100 % (as is on screen)"), ((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale == 100)
      + C_Menu.M_Checked(C_Menu.M_Item("SCREENSHOT_50", "50%"), ((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale == 50)
      + C_Menu.M_Checked(C_Menu.M_Item("SCREENSHOT_150", "150 %"), ((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale == 150)
      + C_Menu.M_Checked(C_Menu.M_Item("SCREENSHOT_200", "200 %"), ((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale == 200)
      + C_Menu.M_Checked(C_Menu.M_Item("SCREENSHOT_1024", "Fixed width 1024 pixels"), ((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale == 1024)
      + C_Menu.M_Checked(C_Menu.M_Item("SCREENSHOT_750", "Fixed width 750 pixels"), ((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale == 750)
      + C_Menu.M_Checked(C_Menu.M_Item("SCREENSHOT_1500", "Fixed width 1500 pixels"), ((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale == 1500)
      + C_Menu.M_Checked(C_Menu.M_Item("SCREENSHOT_3000", "Fixed width 3000 pixels"), ((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale == 3000)
      + C_Menu.M_Checked(C_Menu.M_Item("SCREENSHOT_3800", "Fixed width 3800 pixels"), ((C_Satellite_param)THIS.hard_link.Obj).F_Screenshot_scale == 3800)
      + ")" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("ODD_CELLS_LINES", "Grid cells: lines in odd cells only"), ((C_Satellite_param)THIS.hard_link.Obj).F_Cell_lines == 1)
      + C_Menu.M_Checked(C_Menu.M_Item("EVEN_CELLS_LINES", "Grid cells: lines in even cells only"), ((C_Satellite_param)THIS.hard_link.Obj).F_Cell_lines == 2)
      + "-" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("CTRL_TO_CHANGE", AL4_system.Localize_str[122 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Control_to_change)
      + C_Menu.M_Checked(C_Menu.M_Disabled(C_Menu.M_Item("CONTROL_TO_DRAG_CENTER", AL4_system.Localize_str[123 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Scale_up_shift), ((C_Satellite_param)THIS.hard_link.Obj).F_Control_drag_center)
      + C_Menu.M_Checked(C_Menu.M_Item("START_PROJ_TOGETHER", AL4_system.Localize_str[124 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Start_proj_together)
      + C_Menu.M_Checked(C_Menu.M_Item("COMPENSATE_SPEED_BY_PERIOD", AL4_system.Localize_str[125 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Compensate_speed)
      + C_Menu.M_Checked(C_Menu.M_Item("COMPENSATE_BOXWIDTH_MASSSMBH", AL4_system.Localize_str[126 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Compensate_box)
      + C_Menu.M_Checked(C_Menu.M_Item("COMPENSATE_PERIODS", AL4_system.Localize_str[127 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Compensate_periods)
      + C_Menu.M_Checked(C_Menu.M_Item("ROT_TOGETHER", AL4_system.Localize_str[128 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Rotate_together)
      + C_Menu.M_Checked(C_Menu.M_Item("3D_FLY_RMB", AL4_system.Localize_str[129 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Rmb_3D_fly)
      + "-" + "\r\n"
      + C_Menu.M_Item("SAVE_POS", AL4_system.Localize_str[130 + C_Satellite_param.First_localize_item_C_Satellite_param])
      + C_Menu.M_Item("", AL4_system.Localize_str[131 + C_Satellite_param.First_localize_item_C_Satellite_param])
      + "(" + "\r\n"
      + C_Menu.M_Custom(THIS.Do.M_List_saved_positions())
      + ")" + "\r\n"
      + C_Menu.M_Disabled(C_Menu.M_Item("UNSCALE_IMAGE", AL4_system.Localize_str[132 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Scale_up_shift || AL4_system.Int(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Scale_image.Obj).Do.M_Text()) == 100 && AL4_system.Int(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Rotate_image.Obj).Do.M_Text()) == 0)
      + C_Menu.M_Checked(C_Menu.M_Item("SCALE_ROTATE_ALL", AL4_system.Localize_str[133 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Scale_rotate_spirals)
      + C_Menu.M_Checked(C_Menu.M_Item("SCALEUP_SHIFT", AL4_system.Localize_str[134 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Scale_up_shift)
      + C_Menu.M_Checked(C_Menu.M_Item("SHOW_CONE", AL4_system.Localize_str[135 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Show_cone)
      + C_Menu.M_Checked(C_Menu.M_Item("SHOW_DEVIATION", AL4_system.Localize_str[136 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Show_deviations)
      + C_Menu.M_Checked(C_Menu.M_Item("CROSSED_TOO", "Show crossing spirals too (1/2 width)"), (((C_Satellite_param)THIS.hard_link.Obj).F_Show_crossing < 1))
      + C_Menu.M_Checked(C_Menu.M_Item("CROSSED_TOO_X2", "Show crossing spirals too (x2 width)"), (((C_Satellite_param)THIS.hard_link.Obj).F_Show_crossing > 1))
      + C_Menu.M_Checked(C_Menu.M_Item("CROSSED_TOO_1_1", "Show crossing spirals too (same width)"), C_Mathematics.M_Near(((C_Satellite_param)THIS.hard_link.Obj).F_Show_crossing, 1))
      + C_Menu.M_Checked(C_Menu.M_Item("AUTO_SPEED_V1", AL4_system.Localize_str[137 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Auto_final_speed)
      + C_Menu.M_Checked(C_Menu.M_Item("SAME_MAX_DIST", AL4_system.Localize_str[138 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Same_max_dist)
      + "-" + "\r\n"
      + C_Menu.M_Checked(C_Menu.M_Item("USE_24", AL4_system.Localize_str[139 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Use_bitmaps_24)
      + C_Menu.M_Checked(C_Menu.M_Item("PLASMA_SPEED_ALTER", AL4_system.Localize_str[140 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Alter_plasma_speed)
      + C_Menu.M_Checked(C_Menu.M_Item("RETROSPECTIVE", AL4_system.Localize_str[141 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Retrospective)
      + C_Menu.M_Checked(C_Menu.M_Item("CALC_DIFF", AL4_system.Localize_str[142 + C_Satellite_param.First_localize_item_C_Satellite_param]), ((C_Satellite_param)THIS.hard_link.Obj).F_Calc_bright_diff)
      + C_Menu.M_Item("TRANSORM_MODEL", "Transform model form")
      + "-" + "\r\n"
      + C_Menu.M_Hotkey(C_Menu.M_Item("COPY_TABLE", AL4_system.Localize_str[143 + C_Satellite_param.First_localize_item_C_Satellite_param]), "F5")
      + C_Menu.M_Hotkey(C_Menu.M_Item("PASTE_TABLE", AL4_system.Localize_str[144 + C_Satellite_param.First_localize_item_C_Satellite_param]), "F6")
      + C_Menu.M_Item("RESET", AL4_system.Localize_str[145 + C_Satellite_param.First_localize_item_C_Satellite_param]));
      break;
    }
    break;
    }
    }catch (OutOfMemoryException caughtExc_msc_13_03) {
    // Out-of-memory is reported through Any_exception. The counter still includes this call
    // because the finally has not run yet. A value over 1 therefore means this call is nested
    // inside another counted call, and the exception is rethrown to it; at the outermost call it
    // is swallowed and the handler returns.
    AL4_system.Any_exception(caughtExc_msc_13_03);
     if (AL4_system.Recursion_counter > 1) throw;
    return; }
    catch (TooDeepRecursionException caughtExc_msc_13_04) {
    // A too-deep recursion raised further down is handled the same way: rethrown while nested,
    // swallowed at the outermost call.
    AL4_system.Any_exception(caughtExc_msc_13_04);
     if (AL4_system.Recursion_counter > 1) throw;
    return; }
    }finally {AL4_system.Recursion_counter -= 1;
    // Every hard-linked local is released whichever branch ran. Locals that were never reassigned
    // still hold the None object they were declared with.
    l_bmp_b4.Ref_dec_hard();
    l_bmp_b2.Ref_dec_hard();
    l_bmp_b2_left.Ref_dec_hard();
    l_bmp_b2_right.Ref_dec_hard();
    l_b0_b1_flip.Ref_dec_hard();
    l_b1_l_b1_r.Ref_dec_hard();
    l_b1_r_b0_r.Ref_dec_hard();
    l_bmp_l_b2_l_b1_l.Ref_dec_hard();
    l_bmp5.Ref_dec_hard();
    l_canvas.Ref_dec_hard();
    // Structure locals are discarded rather than reference-decremented.
    l_r1.Discard_struct();
    l_r2.Discard_struct();
    l_pt1.Discard_struct();
    l_pt2.Discard_struct();
    l_pt1a.Discard_struct();
    l_pt2a.Discard_struct();
    l_p3.Discard_struct();
    l_pp.Discard_struct();
    l_pt3.Discard_struct();
    l_pt3a.Discard_struct();
    l_pt4.Discard_struct();
    l_pt4a.Discard_struct();
    l_r.Discard_struct();
    l_pr.Discard_struct();
    l_r2x.Discard_struct();
    l_r4a.Discard_struct();
    l_r4b.Discard_struct();
    l_stamp.Discard_struct();
    l_cfg.Ref_dec_hard();
    // The string list is cleared, and the temporary list pool is returned last.
    l_lst.Clear ();
    l_spar.Discard_struct();
    ArrayAny.release_temp_lists(l_temps);
    }
}

}
}
