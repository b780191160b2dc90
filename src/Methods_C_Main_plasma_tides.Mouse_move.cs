/*
 * Handles mouse movement over the plasma-tides paintbox, turning the pointer's distance from where
 * the press began into new view and satellite settings. With no button held it only refreshes the
 * satellite hint. A right drag in 3D-fly mode turns the camera. A left drag does one of these:
 * pans the view, moves the galactic centre, or sets projection rotation, tilt, inclination or
 * eccentricity. Each drag reads its start values from the main object's *0 fields, held in
 * F_mouse_down0, F_shift0, F_offset0 and similar. It writes results back through the write
 * accessor or the parameter edit boxes. A shared recursion counter and the F_processing_mouse flag
 * keep nested calls bounded and stop re-entry.
 */
namespace EvviTor
{
using System;
using AL4;

public partial class Methods_C_Main_plasma_tides : Methods_C_Form_common
{
     //   Main
     //public C_Main_plasma_tides THIS {get; }

     //   Paintbox's mouse move
     public override void M_mouse_move()
     {
     // The depth check runs before the increment and outside the try blocks, so a throw here
     // leaves the counter unchanged and the outer finally never decrements it.
     if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
     AL4_system.Recursion_counter++;
     // These point and rect holders are allocated on every call, even when a branch never uses
     // them; the outer finally discards each one on every exit path.
     Ref_obj bounds = C_Geometry.St_rect.New();
     Ref_obj mouse_pt = C_Geometry.St_point.New();
     double min_side = 0d;
     double angle = 0d;
     Ref_obj mouse_rot_s = C_Geometry.St_point.New();
     Ref_obj mouse_rot_p = C_Geometry.St_point.New();
     double image_angle = 0d;
     double cos_a = 0d;
     double sin_a = 0d;
     double dx = 0d;
     double dy = 0d;
     Ref_obj mouse_dx_1 = C_Geometry.St_point.New();
     Ref_obj mouse_dy_1 = C_Geometry.St_point.New();
     Ref_obj mouse_abs_x_1 = C_Geometry.St_point.New();
     Ref_obj mouse_abs_y_1 = C_Geometry.St_point.New();
     Ref_obj mouse_dx_2 = C_Geometry.St_point.New();
     Ref_obj mouse_dy_2 = C_Geometry.St_point.New();
     double box_width = 0d;
     Ref_obj mouse_dx_3 = C_Geometry.St_point.New();
     Ref_obj mouse_dy_3 = C_Geometry.St_point.New();
     Ref_obj mouse_abs_x_3 = C_Geometry.St_point.New();
     Ref_obj mouse_abs_y_3 = C_Geometry.St_point.New();
     double old_proj = 0d;
     Ref_obj mouse_proj = C_Geometry.St_point.New();
     double proj_delta = 0d;
     long index = 0L;
     Ref_obj mouse_tilt = C_Geometry.St_point.New();
     Ref_obj mouse_incl = C_Geometry.St_point.New();
     Ref_obj mouse_excen = C_Geometry.St_point.New();
     // main reads the form through the hard link, and main_w goes through its write accessor;
     // every assignment in this method uses main_w, while reads use main.
     Func<C_Main_plasma_tides> main = () => (C_Main_plasma_tides)THIS.hard_link.Obj;
     Func<C_Main_plasma_tides> main_w = () => (C_Main_plasma_tides)THIS.hard_link.Obj.write;
     Func<C_Satellite_param> sat_param = () => (C_Satellite_param)main().F_Satellite_param.Obj;
     Func<C_Form.St_key_info> key = () => (C_Form.St_key_info)main().F_Key.Obj;
     Func<C_Paintbox> pbox = () => (C_Paintbox)main().F_PBox.Obj;
     Func<C_Geometry.St_point> mouse_down0 = () => (C_Geometry.St_point)main().F_mouse_down0.Obj;
     Func<C_Geometry.St_point> shift0 = () => (C_Geometry.St_point)main().F_shift0.Obj;
     Func<C_Geometry.St_point> offset0 = () => (C_Geometry.St_point)main().F_offset0.Obj;
     // Unwraps a Ref_obj into its point structure so the X and Y of a freshly taken mouse position
     // can be read.
     Func<Ref_obj, C_Geometry.St_point> point = r => (C_Geometry.St_point)r.Obj;
     try    {
          try    {
               // Returns if an earlier mouse-move is still being processed; the return is inside
               // the outer try, so the recursion counter is still decremented.
               if (main().F_processing_mouse)     {
                    return;
                    }
               // Past the guard above this is always false, and the inner finally restores it so
               // the flag cannot stay set after an exception.
               bool was_processing = main().F_processing_mouse;
               try    {
                    main_w().F_processing_mouse = true;
                    // The pixel under the pointer is refreshed and the paintbox invalidated before
                    // any branching, so even the hover-only path repaints.
                    THIS.Do.M_pixel_under_mouse();
                    pbox().Do.M_Invalidate_all();
                    // With Shift or Alt held, the current mouse position is remembered in
                    // F_last_mouse_shift.
                    if (key().f_Shift || key().f_Alt)     {
                         // Every Object_assign_hard in this method is followed by Ref_dec_hard on
                         // the same target; keep each pair together when editing either one.
                         AL4_object.Object_assign_hard(ref main_w().F_last_mouse_shift, THIS.Do.M_mouse().Obj);
                         main().F_last_mouse_shift.Ref_dec_hard();
                         }
                    // Neither the global left button nor the right button is down: this is a
                    // hover. The hint for the selected satellite shows only when the pointer lies
                    // inside the paintbox bounds. The return skips the parameter copy and the
                    // second invalidate, but both finally blocks still run.
                    if (!THIS.Do.M_Global_L_button() && !main().F_rmb_down)     {
                         AL4_object.Object_assign_hard(ref bounds, pbox().Do.M_Bounds().Obj);
                         bounds.Ref_dec_hard();
                         AL4_object.Object_assign_hard(ref mouse_pt, THIS.Do.M_mouse().Obj);
                         mouse_pt.Ref_dec_hard();
                         if (C_Geometry.M_Contains(bounds, mouse_pt))          {
                              sat_param().Do.M_hint_a(((C_Combo)sat_param().F_Satellite_num.Obj).Do.M_Current(), true);
                              }
                         return;
                         }
                    // F_sat gets a clone of the selected satellite's parameters. The drag-centre
                    // branch edits this copy and stores a fresh clone back into the list, so the
                    // list entry is never changed in place there.
                    AL4_object.Object_assign_hard(ref main_w().F_sat, ((Structure_any)sat_param().F_All_satellites.get_obj((int)((C_Combo)sat_param().F_Satellite_num.Obj).Do.M_Current()).Obj).Clone().Obj);
                    main().F_sat.Ref_dec_hard();
                    // The smaller paintbox side is the scale for the pan and offset formulas. For
                    // example, on a 800x500 box a 50-pixel drag counts as 50/500 = 0.1 of a side.
                    min_side = C_Sorting.M_Minimum_of_two_values(pbox().Do.M_Height(), pbox().Do.M_Width());
                    // A right drag with Rmb_3D_fly set turns the camera, but only while tilt or
                    // inclination change mode is active.
                    if (main().F_rmb_down && sat_param().F_Rmb_3D_fly)     {
                         if (main().F_change_tilt || main().F_change_incl)          {
                              AL4_object.Object_assign_hard(ref mouse_rot_s, THIS.Do.M_mouse().Obj);
                              mouse_rot_s.Ref_dec_hard();
                              // A drag across the full paintbox width adds 360 degrees to the
                              // start angle. For example, a 200-pixel move on an 800-wide box adds
                              // 90.
                              angle = main().F_rotate_s0 + AL4_system.Safe_div(point(mouse_rot_s).f_X - mouse_down0().f_X, pbox().Do.M_Width()) * 360d;
                              // Without Shift, both camera angles follow the mouse. With Shift,
                              // only the angle whose mode flag is set changes, which locks the
                              // drag to one axis.
                              if (!key().f_Shift || main().F_change_tilt)               {
                                   // The moment of the last camera turn is stored with each angle
                                   // change.
                                   main_w().F_rotate_s = C_Main_plasma_tides.M_mod360(angle);
                                   AL4_object.Object_assign_hard(ref main_w().F_last_camera_rot, C_Date_time.M_Now().Obj);
                                   main().F_last_camera_rot.Ref_dec_hard();
                                   }
                              AL4_object.Object_assign_hard(ref mouse_rot_p, THIS.Do.M_mouse().Obj);
                              mouse_rot_p.Ref_dec_hard();
                              // The vertical axis works the same way, scaled by the paintbox
                              // height instead of the width.
                              angle = main().F_rotate_p0 + AL4_system.Safe_div(point(mouse_rot_p).f_Y - mouse_down0().f_Y, pbox().Do.M_Height()) * 360d;
                              if (!key().f_Shift || main().F_change_incl)               {
                                   main_w().F_rotate_p = C_Main_plasma_tides.M_mod360(angle);
                                   AL4_object.Object_assign_hard(ref main_w().F_last_camera_rot, C_Date_time.M_Now().Obj);
                                   main().F_last_camera_rot.Ref_dec_hard();
                                   }
                              }
                         }
                    else if (!main().F_rmb_down && main().F_lmb_down)     {
                         // Drag-centre mode either pans the view or moves the galactic centre,
                         // depending on Scale_up_shift and Ctrl.
                         if (main().F_drag_center)          {
                              if (sat_param().F_Scale_up_shift && !key().f_Ctrl)               {
                                   image_angle = 0d;
                                   cos_a = 0d;
                                   sin_a = 0d;
                                   dx = 0d;
                                   dy = 0d;
                                   image_angle = C_Mathematics.M_Real(((C_Edit)sat_param().F_Rotate_image.Obj).Do.M_Text());
                                   // The image rotation angle from the edit box is turned into
                                   // radians, so the screen drag can be rotated into image axes.
                                   cos_a = C_Mathematics.M_cos(AL4_system.Safe_div(image_angle * C_Mathematics.M_pi(), 180d));
                                   sin_a = C_Mathematics.M_sin(AL4_system.Safe_div(image_angle * C_Mathematics.M_pi(), 180d));
                                   AL4_object.Object_assign_hard(ref mouse_dx_1, THIS.Do.M_mouse().Obj);
                                   mouse_dx_1.Ref_dec_hard();
                                   dx = point(mouse_dx_1).f_X - mouse_down0().f_X;
                                   AL4_object.Object_assign_hard(ref mouse_dy_1, THIS.Do.M_mouse().Obj);
                                   mouse_dy_1.Ref_dec_hard();
                                   dy = point(mouse_dy_1).f_Y - mouse_down0().f_Y;
                                   // The drag is rotated by the image angle, then scaled so one
                                   // min_side equals 100 shift units. For example, at angle 0 with
                                   // dx=50 and min_side=500, ShiftX rises by 10. At 90 degrees the
                                   // same drag lowers ShiftY by 10 instead.
                                   main_w().F_ShiftX = shift0().f_X + AL4_system.Safe_div(cos_a * dx + sin_a * dy, min_side) * 100d;
                                   main_w().F_ShiftY = shift0().f_Y + AL4_system.Safe_div(-sin_a * dx + cos_a * dy, min_side) * 100d;
                                   // Both shift components are clamped to the range -299 to 299.
                                   if (main().F_ShiftX < -299d)                    {
                                        main_w().F_ShiftX = -299d;
                                        }
                                   else if (main().F_ShiftX > 299d)                    {
                                        main_w().F_ShiftX = 299d;
                                        }
                                   if (main().F_ShiftY < -299d)                    {
                                        main_w().F_ShiftY = -299d;
                                        }
                                   else if (main().F_ShiftY > 299d)                    {
                                        main_w().F_ShiftY = 299d;
                                        }
                                   // With Shift held, the drag axis with the larger absolute
                                   // movement wins and the other shift component goes back to its
                                   // start value. On a tie the X movement wins.
                                   if (key().f_Shift)                    {
                                        AL4_object.Object_assign_hard(ref mouse_abs_x_1, THIS.Do.M_mouse().Obj);
                                        mouse_abs_x_1.Ref_dec_hard();
                                        AL4_object.Object_assign_hard(ref mouse_abs_y_1, THIS.Do.M_mouse().Obj);
                                        mouse_abs_y_1.Ref_dec_hard();
                                        if (C_Mathematics.M_abs(point(mouse_abs_x_1).f_X - mouse_down0().f_X) >= C_Mathematics.M_abs(point(mouse_abs_y_1).f_Y - mouse_down0().f_Y))                         {
                                             main_w().F_ShiftY = shift0().f_Y;
                                             }
                                        else           {
                                             main_w().F_ShiftX = shift0().f_X;
                                             }
                                        }
                                   }
                              else if (!sat_param().F_Control_drag_center || key().f_Ctrl)               {
                                   // This branch moves the galactic centre. It runs when
                                   // Scale_up_shift is off or Ctrl is held, and then only if
                                   // Control_drag_center is off or Ctrl is held.
                                   image_angle = C_Mathematics.M_Real(((C_Edit)sat_param().F_Rotate_image.Obj).Do.M_Text());
                                   cos_a = C_Mathematics.M_cos(AL4_system.Safe_div(image_angle * C_Mathematics.M_pi(), 180d));
                                   sin_a = C_Mathematics.M_sin(AL4_system.Safe_div(image_angle * C_Mathematics.M_pi(), 180d));
                                   AL4_object.Object_assign_hard(ref mouse_dx_2, THIS.Do.M_mouse().Obj);
                                   mouse_dx_2.Ref_dec_hard();
                                   dx = point(mouse_dx_2).f_X - mouse_down0().f_X;
                                   AL4_object.Object_assign_hard(ref mouse_dy_2, THIS.Do.M_mouse().Obj);
                                   mouse_dy_2.Ref_dec_hard();
                                   dy = point(mouse_dy_2).f_Y - mouse_down0().f_Y;
                                   // The box width from the edit box scales the offset. One
                                   // min_side of drag moves the offset by box_width/100000. For
                                   // example, dx=100, min_side=500 and box_width=1000 give 0.002.
                                   box_width = C_Mathematics.M_Real(((C_Edit)sat_param().F_Box_width.Obj).Do.M_Text());
                                   // While key code 16 is reported pressed, min_side is multiplied
                                   // by ten, so the same drag moves the offset one tenth as far.
                                   if (C_Console.M_Key_pressed(16L))                    {
                                        min_side *= 10d;
                                        }
                                   main_w().F_Offset_x = offset0().f_X + AL4_system.Safe_div(AL4_system.Safe_div(cos_a * dx + sin_a * dy, min_side) * box_width, 100000d);
                                   main_w().F_Offset_y = offset0().f_Y + AL4_system.Safe_div(AL4_system.Safe_div(-sin_a * dx + cos_a * dy, min_side) * box_width, 100000d);
                                   // Both offsets are clamped to the range -0.5 to 1.5. They are
                                   // then written into F_sat's Center_gal, and a clone is stored
                                   // at the selected satellite's index.
                                   if (main().F_Offset_x < -0.5)                    {
                                        main_w().F_Offset_x = -0.5;
                                        }
                                   else if (main().F_Offset_x > 1.5)                    {
                                        main_w().F_Offset_x = 1.5;
                                        }
                                   if (main().F_Offset_y < -0.5)                    {
                                        main_w().F_Offset_y = -0.5;
                                        }
                                   else if (main().F_Offset_y > 1.5)                    {
                                        main_w().F_Offset_y = 1.5;
                                        }
                                   ((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)main().F_sat.Obj).f_Center_gal.Obj.write).f_X = main().F_Offset_x;
                                   ((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)main().F_sat.Obj).f_Center_gal.Obj.write).f_Y = main().F_Offset_y;
                                   ((C_Satellite_param)main().F_Satellite_param.Obj.write).F_All_satellites.set_obj((int)((C_Combo)sat_param().F_Satellite_num.Obj).Do.M_Current(), ((Structure_any)((Structure_any)main().F_sat.Obj).Clone().Obj).Clone());
                                   }
                              }
                         else if (sat_param().F_Control_to_change && !key().f_Ctrl)          {
                              // When Control_to_change is set and Ctrl is not held, a left drag
                              // outside drag-centre mode pans the view. It uses the same rotation,
                              // clamping and Shift axis lock as the pan above.
                              if (sat_param().F_Scale_up_shift && main().F_lmb_down)               {
                                   image_angle = C_Mathematics.M_Real(((C_Edit)sat_param().F_Rotate_image.Obj).Do.M_Text());
                                   cos_a = C_Mathematics.M_cos(AL4_system.Safe_div(image_angle * C_Mathematics.M_pi(), 180d));
                                   sin_a = C_Mathematics.M_sin(AL4_system.Safe_div(image_angle * C_Mathematics.M_pi(), 180d));
                                   AL4_object.Object_assign_hard(ref mouse_dx_3, THIS.Do.M_mouse().Obj);
                                   mouse_dx_3.Ref_dec_hard();
                                   dx = point(mouse_dx_3).f_X - mouse_down0().f_X;
                                   AL4_object.Object_assign_hard(ref mouse_dy_3, THIS.Do.M_mouse().Obj);
                                   mouse_dy_3.Ref_dec_hard();
                                   dy = point(mouse_dy_3).f_Y - mouse_down0().f_Y;
                                   main_w().F_ShiftX = shift0().f_X + AL4_system.Safe_div(cos_a * dx + sin_a * dy, min_side) * 100d;
                                   main_w().F_ShiftY = shift0().f_Y + AL4_system.Safe_div(-sin_a * dx + cos_a * dy, min_side) * 100d;
                                   if (main().F_ShiftX < -299d)                    {
                                        main_w().F_ShiftX = -299d;
                                        }
                                   else if (main().F_ShiftX > 299d)                    {
                                        main_w().F_ShiftX = 299d;
                                        }
                                   if (main().F_ShiftY < -299d)                    {
                                        main_w().F_ShiftY = -299d;
                                        }
                                   else if (main().F_ShiftY > 299d)                    {
                                        main_w().F_ShiftY = 299d;
                                        }
                                   // Shift keeps only the dominant drag axis, as in the pan branch
                                   // above.
                                   if (key().f_Shift)                    {
                                        AL4_object.Object_assign_hard(ref mouse_abs_x_3, THIS.Do.M_mouse().Obj);
                                        mouse_abs_x_3.Ref_dec_hard();
                                        AL4_object.Object_assign_hard(ref mouse_abs_y_3, THIS.Do.M_mouse().Obj);
                                        mouse_abs_y_3.Ref_dec_hard();
                                        if (C_Mathematics.M_abs(point(mouse_abs_x_3).f_X - mouse_down0().f_X) >= C_Mathematics.M_abs(point(mouse_abs_y_3).f_Y - mouse_down0().f_Y))                         {
                                             main_w().F_ShiftY = shift0().f_Y;
                                             }
                                        else           {
                                             main_w().F_ShiftX = shift0().f_X;
                                             }
                                        }
                                   }
                              }
                         else if (main().F_rotate_proj)          {
                              // The old projection angle is read before the edit box is
                              // overwritten, because the Rotate_together step below needs the
                              // difference.
                              old_proj = C_Mathematics.M_Real(((C_Edit)sat_param().F_Rotate_proj.Obj).Do.M_Text());
                              AL4_object.Object_assign_hard(ref mouse_proj, THIS.Do.M_mouse().Obj);
                              mouse_proj.Ref_dec_hard();
                              // The horizontal drag maps a full width to 360 degrees and then
                              // passes through M_mod180.
                              angle = main().F_proj0 + AL4_system.Safe_div(point(mouse_proj).f_X - mouse_down0().f_X, pbox().Do.M_Width()) * 360d;
                              angle = C_Main_plasma_tides.M_mod180(angle);
                              if (!key().f_Shift)               {
                                   // Without Shift the angle is cut to whole degrees toward zero,
                                   // so -12.7 becomes -12. With Shift the fractional value is
                                   // kept.
                                   angle = (long)Math.Truncate(angle);
                                   }
                              ((C_Edit)sat_param().F_Rotate_proj.Obj).Do.M_Set_text(AL4_system.Str(angle));
                              // With Rotate_together, every other satellite's f_Rotate gets the
                              // same change that was just applied to the projection angle.
                              if (sat_param().F_Rotate_together)               {
                                   proj_delta = angle - old_proj;
                                   long first = 0L;
                                   // count ends up equal to the list's Count, so the loop visits
                                   // indexes 0 to Count-1. An empty list gives no iterations.
                                   long count = sat_param().F_All_satellites.Count - 1;
                                   count++;
                                   index = first;
                                   for (; index < count; index++)                    {
                                        // The selected satellite is skipped, since its projection
                                        // has just been set through the edit box. Each other entry
                                        // is updated through its write accessor, and then a clone
                                        // is stored back at its index.
                                        if (index != ((C_Combo)sat_param().F_Satellite_num.Obj).Do.M_Current())                         {
                                             ((C_Satellite_param.St_satellite_param)sat_param().F_All_satellites.get_obj((int)index).Obj.write).f_Rotate = ((C_Satellite_param.St_satellite_param)sat_param().F_All_satellites.get_obj((int)index).Obj).f_Rotate + proj_delta;
                                             ((C_Satellite_param)main().F_Satellite_param.Obj.write).F_All_satellites.set_obj((int)index, ((Structure_any)((Structure_any)sat_param().F_All_satellites.get_obj((int)index).Obj).Clone().Obj).Clone());
                                             }
                                        }
                                   }
                              // The hint is refreshed for the selected satellite after the
                              // projection edit box changes.
                              sat_param().Do.M_hint_a(((C_Combo)sat_param().F_Satellite_num.Obj).Do.M_Current(), true);
                              }
                         else if (main().F_change_tilt)          {
                              AL4_object.Object_assign_hard(ref mouse_tilt, THIS.Do.M_mouse().Obj);
                              mouse_tilt.Ref_dec_hard();
                              // Tilt uses the same mapping as projection: a full width equals 360
                              // degrees, the result passes through M_mod180, and it is truncated
                              // to whole degrees unless Shift is held.
                              angle = main().F_tilt_0 + AL4_system.Safe_div(point(mouse_tilt).f_X - mouse_down0().f_X, pbox().Do.M_Width()) * 360d;
                              angle = C_Main_plasma_tides.M_mod180(angle);
                              if (!key().f_Shift)               {
                                   angle = (long)Math.Truncate(angle);
                                   }
                              ((C_Edit)sat_param().F_Edit_tilt.Obj).Do.M_Set_text(AL4_system.Str(angle));
                              sat_param().Do.M_hint_a(((C_Combo)sat_param().F_Satellite_num.Obj).Do.M_Current(), true);
                              }
                         else if (main().F_change_incl)          {
                              AL4_object.Object_assign_hard(ref mouse_incl, THIS.Do.M_mouse().Obj);
                              mouse_incl.Ref_dec_hard();
                              // Inclination uses the vertical drag, and a full height adds only
                              // 180 degrees.
                              angle = main().F_incl0 + AL4_system.Safe_div(point(mouse_incl).f_Y - mouse_down0().f_Y, pbox().Do.M_Height()) * 180d;
                              angle = C_Main_plasma_tides.M_mod180(angle);
                              if (!key().f_Shift)               {
                                   angle = (long)Math.Truncate(angle);
                                   }
                              ((C_Edit)sat_param().F_Inclination.Obj).Do.M_Set_text(AL4_system.Str(angle));
                              sat_param().Do.M_hint_a(((C_Combo)sat_param().F_Satellite_num.Obj).Do.M_Current(), true);
                              }
                         else if (main().F_change_excen)          {
                              AL4_object.Object_assign_hard(ref mouse_excen, THIS.Do.M_mouse().Obj);
                              mouse_excen.Ref_dec_hard();
                              // Eccentricity drops by one for each full paintbox height of
                              // downward drag and rises when the drag goes upward. It is not an
                              // angle, though it reuses the angle variable.
                              angle = main().F_excen0 - AL4_system.Safe_div(point(mouse_excen).f_Y - mouse_down0().f_Y, pbox().Do.M_Height());
                              // The value is clamped to the range 0 to 0.9999.
                              if (angle < 0d)               {
                                   angle = 0d;
                                   }
                              else if (angle > 0.9999)               {
                                   angle = 0.9999;
                                   }
                              if (!key().f_Shift)               {
                                   // Without Shift the value is cut to four decimals. For example,
                                   // 0.123456 becomes 1234 / 10000 = 0.1234.
                                   angle = AL4_system.Safe_div((long)Math.Truncate(angle * 10000d), 10000d);
                                   }
                              ((C_Edit)sat_param().F_Eccentricity.Obj).Do.M_Set_text(AL4_system.Str(angle));
                              }
                         }
                    // Reached by every button-down path, including one where no branch matched.
                    // The parameter copy runs, then the paintbox is invalidated a second time.
                    sat_param().Do.M_Copy_params_same_spiral();
                    pbox().Do.M_Invalidate_all();
                    }
               finally     {
                    // Puts back the processing flag captured before it was set. Past the re-entry
                    // guard that value is always false.
                    main_w().F_processing_mouse = was_processing;
                    }
               }
          catch (TooDeepRecursionException ex)     {
               // The exception is passed to Any_exception. It is rethrown while the counter is
               // above one, so nested levels unwind. At the outermost level it is swallowed, and
               // the outer finally still decrements the counter.
               AL4_system.Any_exception(ex);
               if (AL4_system.Recursion_counter > 1)     {
                    throw;
                    }
               return;
               }
          }
     finally     {
          // The counter is decremented on every exit after the increment: normal return, early
          // return, swallowed exception or rethrow.
          AL4_system.Recursion_counter--;
          // Each holder allocated at the top is released here, whether or not any branch used it.
          bounds.Discard_struct();
          mouse_pt.Discard_struct();
          mouse_rot_s.Discard_struct();
          mouse_rot_p.Discard_struct();
          mouse_dx_1.Discard_struct();
          mouse_dy_1.Discard_struct();
          mouse_abs_x_1.Discard_struct();
          mouse_abs_y_1.Discard_struct();
          mouse_dx_2.Discard_struct();
          mouse_dy_2.Discard_struct();
          mouse_dx_3.Discard_struct();
          mouse_dy_3.Discard_struct();
          mouse_abs_x_3.Discard_struct();
          mouse_abs_y_3.Discard_struct();
          mouse_proj.Discard_struct();
          mouse_tilt.Discard_struct();
          mouse_incl.Discard_struct();
          mouse_excen.Discard_struct();
          }
     }

}
}
