/*
 * Paints the whole plasma-tides view in a fixed order onto the canvas it is given. It clears the
 * canvas, works out the layout and filter settings, and draws the fitted background image. On
 * screen paints it reuses a cached full-view copy of that background when every saved setting
 * still matches. It then draws each satellite's coloured arm passes through M_draw_one_arm. A
 * second loop draws orbit outlines, position markers, the mouse readout, the text label and the
 * speed warning. Most working values are written to fields of the shared form object, such as
 * F_sat, F_center_pt, F_fore1, F_fore2, F_each_10_000 and F_M_transform, so each value must be set
 * before the step that uses it. Every temporary structure is released in one finally block at the
 * end.
 */
using AL4;
using System;
using G = AL4.AL4_system;
using System.Drawing.Imaging;

namespace EvviTor
{
public partial class Methods_C_Main_plasma_tides : Methods_C_Form_common
{
/// <summary>
/// Paints the whole view onto canvas X_C: background image, each satellite's spiral arms, orbit
/// markers, readouts and the speed warning. X_To_bitmap is true for export; it skips the screen
/// cache and uses the stored mouse position instead of the live cursor.
/// </summary>
public virtual void M_Paint_to2(AL4.Ref_obj X_C, bool X_To_bitmap) 
{
// LV_scale is the zoom factor. It is replaced only when Scale_up_shift is on, and then it is read
// from the Scale_image edit twice, once for the background and once for the arms. The background
// quality test and the size of the position marker both divide or test by it, so without
// Scale_up_shift they work as if the zoom were 1.
double LV_scale = 1d;
// The filter list holds satellite numbers as text. An empty list means every satellite is drawn.
// The same list is checked three times: for the maximum speed, in the arm pass and in the marker
// pass.
AL4.DynAStr LV_filter = new AL4.DynAStr();
double LV_r = 0d;
double LV_r1 = 0d;
double LV_k = 0d;
double LV_k1 = 0d;
AL4.Ref_obj LV_dst = C_Geometry.St_rect.New();
AL4.Ref_obj LV_m_r1 = C_Geometry.St_rect.New();
AL4.Ref_obj LV_m_r2 = C_Geometry.St_rect.New();
AL4.Ref_obj LV_c_r1 = C_Geometry.St_rect.New();
AL4.Ref_obj LV_c_r2 = C_Geometry.St_rect.New();
long LV_m = 0L;
AL4.DynAStr LV_num = new AL4.DynAStr();
long LV_repeat_arms = 0L;
double LV_off_x = 0d;
double LV_off_y = 0d;
AL4.Ref_obj LV_m_p = C_Geometry.St_point.New();
double LV_incl = 0d;
AL4.DynAStr LV_filter_speed = new AL4.DynAStr();
// LV_orb starts as the none orbit. It is replaced for each satellite in the arm pass, and in the
// marker pass only where markers are drawn. The speed warning near the end reads whichever orbit
// was assigned last, and the final block drops this reference.
AL4.Ref_obj LV_orb = C_Elliptic_orbit.NoneObj_C_Elliptic_orbit.hard_link;
// Declared outside the satellite loops, so once spiral mode 8 sets it, it stays set for all later
// satellites in this paint, including those whose own mode is different.
bool LV_has_markers = false;
double LV_period_day = 0d;
double LV_mass_BH = 0d;
double LV_period_scale = 0d;
long LV_color_shift = 0L;
long LV_arm = 0L;
long LV_color_index = 0L;
bool LV_grab_markers = false;
bool LV_draw_markers = false;
AL4.Ref_obj LV_mbs = C_Geometry.St_rect.New();
AL4.Ref_obj LV_m_pl = C_Geometry.St_point.New();
AL4.Ref_obj LV_pth1 = C_Geometry.St_point.New();
AL4.Ref_obj LV_pth = C_Geometry.St_point.New();
AL4.Ref_obj LV_bounds = C_Geometry.St_rect.New();
AL4.Ref_obj LV_rr = C_Geometry.St_rect.New();
AL4.Ref_obj LV_rd = C_Geometry.St_rect.New();
long LV_rm = 0L;
// Tracks whether the orbit outline already has a previous point. The first point of each outline
// only records F_prev and draws no segment.
bool LV_has_prev = false;
long LV_i = 0L;
AL4.Ref_obj LV_e_pt = C_Elliptic_orbit.St_e_point.New();
AL4.Ref_obj LV_mark_rect = C_Geometry.St_rect.New();
AL4.Ref_obj LV_line_pt = C_Geometry.St_point.New();
AL4.Ref_obj LV_poi = C_Geometry.St_point.New();
// When true, the mouse readout follows the active drag or key instead of the cursor's position
// near the edges of the paint box.
bool LV_real_time_drawing = false;
string LV_text = "";
AL4.Ref_obj LV_center_p = C_Geometry.St_point.New();
double LV_dist_tmp = 0d;
double LV_text_w = 0d;
AL4.Ref_obj LV_d1 = C_Geometry.St_rect.New();
AL4.Ref_obj LV_pth2 = C_Geometry.St_point.New();
AL4.Ref_obj LV_pth3 = C_Geometry.St_point.New();
AL4.Ref_obj LV_pth4 = C_Geometry.St_point.New();
AL4.Ref_obj LV_pth5 = C_Geometry.St_point.New();
AL4.Ref_obj LV_shadow_pt = C_Geometry.St_point.New();
double LV_speed = 0d;
AL4.Ref_obj LV_lt = C_Geometry.St_point.New();
double LV_x1 = 0d;
double LV_y1 = 0d;
double LV_x2 = 0d;
double LV_y2 = 0d;
double LV_x3 = 0d;
double LV_y3 = 0d;
double LV_x4 = 0d;
double LV_y4 = 0d;
double LV_dx = 0d;
double LV_dy = 0d;
double LV_r_tmp = 0d;
double LV_d_tmp = 0d;
// Everything up to the end of the paint runs inside this try. An early return still reaches the
// finally block that releases the temporary structures.
try{
((C_Canvas)(X_C.Obj)).Do.M_Reset_transform();
((C_Canvas)(X_C.Obj.write)).F_Background = 4278190080L;
((C_Canvas)(X_C.Obj)).Do.M_Erase();
// Zooms and rotates about the view centre, then shifts by a percent of the view size. Example: a
// 1000x800 view with ShiftX 10 moves 100 points right.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_up_shift)
{
// Scale_image is a percent, so 150 becomes 1.5. When this branch is skipped, LV_scale stays 1
// until it is set again further down.
LV_scale = G.Safe_div(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_image.Obj).Do.M_Text()), 100d);
((C_Canvas)(X_C.Obj)).Do.M_Offset(G.Safe_div(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X, 2d), G.Safe_div(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_Y, 2d));
((C_Canvas)(X_C.Obj)).Do.M_Scale(LV_scale, LV_scale);
((C_Canvas)(X_C.Obj)).Do.M_Rotate(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Rotate_image.Obj).Do.M_Text()));
((C_Canvas)(X_C.Obj)).Do.M_Offset(G.Safe_div(-((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X, 2d), G.Safe_div(-((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_Y, 2d));
((C_Canvas)(X_C.Obj)).Do.M_Offset(G.Safe_div(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ShiftX, 100d), G.Safe_div(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_Y * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ShiftY, 100d));
}
// Filtering parses the Filter_sat text only while Enable_filtering is on. When it is off, the list
// stays empty unless No_lines or Only_cur fill it below.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Enable_filtering)
{
// Empties the filter list so that only the satellite numbers parsed from the filter text remain.
LV_filter.Delete_range(0, int.MaxValue);
// M_Get_filters appends the parsed entries to the list that was emptied just above, so entries
// from an earlier paint never mix in.
THIS.Do.M_Get_filters(LV_filter, ((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Filter_sat.Obj).Do.M_Text());
}
// A non-empty filter draws only the satellite numbers it lists. Putting one entry in it therefore
// limits drawing to satellites whose number matches that entry.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_No_lines)
{
// Any entries parsed from the filter text are dropped first, so the list holds exactly one entry
// afterwards.
LV_filter.Clear();
LV_filter.Add("");
}
// Runs after the No_lines check, so Only_cur wins when both are set and leaves just the current
// satellite's number.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_Only_cur)
{
// Only_cur also starts from an empty list, so neither parsed filters nor the No_lines entry
// survive it.
LV_filter.Clear();
// The combo's text is compared later with Str(index + 1). Filtering works only if the combo shows
// the satellite number in that same text form.
LV_filter.Add(((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Text());
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_h = C_Sorting.M_Minimum_of_two_values(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_Y, ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_h_box = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_Y;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_ww = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_ww1 = C_Sorting.M_Minimum_of_two_values(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_h_box);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_scale_size = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww1;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_max_dist = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Max_dist.Obj).Do.M_Text());
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_box_size = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Box_width.Obj).Do.M_Text());
// The box size is divided by the Scaleing percent. Example: box 1000 with Scaleing 50 gives 2000.
if (((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).Do.M_Visible() && ((C_Checkbox)((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Active.Obj).Do.M_Checked() && "".Equals(((C_Edit)((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Scaleing.Obj).Do.M_Text()) == false)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_box_size = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size, C_Mathematics.M_Real(((C_Edit)((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Scaleing.Obj).Do.M_Text())) * 100d;
}
// The view centre uses half of F_h, which is the shorter side, and not half of the view height.
// Example: a 600x900 view puts the centre at (300, 300), not at (300, 450).
LV_r_tmp = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww, 2d);
LV_d_tmp = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h, 2d);
// A new point object is assigned, so any earlier holder of the old F_center_pt object keeps its
// own values.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj.write).f_X = LV_r_tmp;
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj.write).f_Y = LV_d_tmp;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_bright_by_k = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Bright_by_plasma_speed;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_each_10_000 = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Each_10000_years;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_draw_dots = 0L;
// Dot spacing applies only when Draw_as is 1 or -1. A positive count is divided by 1000 and 2 is
// added, so 5000 gives 7. A negative count is used as its magnitude, so -3 gives 3.
if (C_Mathematics.M_Absolute_number(((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as) == 1L)
{
// F_each_10_000 is copied from Each_10000_years just above. Zero takes the else branch and gives 0
// dots, because negating 0 is still 0.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000 > 0L)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_draw_dots = G.Safe_div_int(((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000, 1000L) + 2L;
} else
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_draw_dots = -((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000;
}
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_transp_mask = -16777216L;
// Draw_as 2 uses its own transparency mask. A non-zero Transp setting then overrides it.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as == 2L)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_transp_mask = 788529152L;
}
// Transp is a percent turned into an alpha byte in the top 8 bits. Example: 50 gives 127 << 24.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transp != 0L)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_transp_mask = G.Safe_div_int(((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transp * 255L, 100L) << 24;
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Count_p = 0L;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Sum_bright_diff = 0d;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Count_diff_passed = 0L;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Count_check_passed = 0L;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Sum_threshold_passed = 0d;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Sum_check_passed = 0d;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_draw_additionally = ((C_Combo)((C_Calculations_diff)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Calculations_diff.Obj).F_Combo_draw_additionally.Obj).Do.M_Current();
// -1 marks "draw additionally" as off while the checkbox is cleared.
if (((C_Checkbox)((C_Calculations_diff)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Calculations_diff.Obj).F_Draw_additionally.Obj).Do.M_Checked() == false)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_draw_additionally = -1L;
}
// All of the image work is skipped when no image is loaded, and so are the stamp overlay and the
// brightness table.
if (AL4.AL4_system.Is_none(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Image) == false)
{
// The bitmap size is converted from pixels to points so that it can be compared with the view
// sizes, which are in points.
LV_r = C_Canvas.M_Pixels_to_points(((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Image.Obj).F_Width);
LV_r1 = C_Canvas.M_Pixels_to_points(((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Image.Obj).F_Height);
// Both image sides are compared with ww1, and the smaller ratio is kept. The image then fills ww1
// along its shorter side, and the longer side overflows. Example: a 2000x1000 image with ww1 500
// gives k 2 and a 1000x500 target.
LV_k = G.Safe_div(LV_r, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww1);
// Both ratios use ww1, the shorter view side. The later fit centres the image within ww and h.
LV_k1 = G.Safe_div(LV_r1, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww1);
// Keeping the smaller ratio makes the image larger. Example: ratios 2 and 1.5 keep 1.5, so a
// 2000x1000 image at ww1 666 becomes about 1333x666.
if (LV_k1 < LV_k)
{
LV_k = LV_k1;
}
// A fresh rectangle replaces F_d_o, so its location starts at the origin before the centring
// offset.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_d_o, C_Geometry.St_rect.New().Obj);
((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj.write).f_Width = G.Safe_div(LV_r, LV_k);
((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj.write).f_Height = G.Safe_div(LV_r1, LV_k);
// Centres the fitted rectangle in the view: (ww - width)/2 and (h - height)/2.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_d_o, C_Geometry.M_Offset_rectangle_or_point(((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o, G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww - G.Safe_div(LV_r, LV_k), 2d), G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h - G.Safe_div(LV_r1, LV_k), 2d)).Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Ref_dec_hard();
// F_dwo keeps the fitted rectangle before any user scaling. The recentring below and the stamp
// overlay need that original size.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_dwo, ((AL4.Structure_any)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).Clone().Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_dwo.Ref_dec_hard();
// The scaled bitmap is built here. A second check on the same flag below draws it, so building and
// drawing are separate steps.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_background_image)
{
// Rebuilds the scaled bitmap when it is missing or its size is off by more than 2 pixels in total.
// Without Scale_rotate_spirals it is also rebuilt when the scale or rotation edit has changed
// since the last build.
if (AL4.AL4_system.Is_none(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image) || C_Mathematics.M_Absolute_number(((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).F_Width - C_Canvas.M_Points_to_pixels(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Width)) + C_Mathematics.M_Absolute_number(((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).F_Height - C_Canvas.M_Points_to_pixels(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Height)) > 2L || ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_rotate_spirals == false && (C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Rotation_image, C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Rotate_image.Obj).Do.M_Text())) == false || C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaling_image, C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_image.Obj).Do.M_Text())) == false))
{
// When the spirals or the whole canvas carry the transform, the bitmap itself is built at 100% and
// 0 degrees.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_rotate_spirals || ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_up_shift)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Scaling_image = 100d;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Rotation_image = 0d;
} else
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Scaling_image = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_image.Obj).Do.M_Text());
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Rotation_image = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Rotate_image.Obj).Do.M_Text());
}
// Scales the target size by the stored percent. Example: 1000 wide at 120 becomes 1200.
if (C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaling_image, 100d) == false)
{
((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj.write).f_Width = ((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Width * G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaling_image, 100d);
((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj.write).f_Height = ((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Height * G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaling_image, 100d);
}
// Records the edit values even though the bitmap was built unscaled. Without this, the change test
// above would fail on every paint and rebuild the bitmap each time.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_up_shift)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Scaling_image = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_image.Obj).Do.M_Text());
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Rotation_image = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Rotate_image.Obj).Do.M_Text());
}
// The new bitmap is F_d_o's size in pixels at 32 bits per pixel. That size is what the rebuild
// test compares against on the next paint.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Scaled_image, C_Bitmap.M_New_bitmap(C_Canvas.M_Points_to_pixels(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Width), C_Canvas.M_Points_to_pixels(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Height), 32L).Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Ref_dec_hard();
// Rotates about the bitmap's own centre: move to the centre, rotate, move back. This is skipped
// when the canvas transform already rotates.
if (C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Rotation_image, 0d) == false && ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_up_shift == false)
{
((C_Canvas)((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).Do.M_Canvas().Obj).Do.M_Offset(G.Safe_div(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Width, 2d), G.Safe_div(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Height, 2d));
((C_Canvas)((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).Do.M_Canvas().Obj).Do.M_Rotate(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Rotation_image);
((C_Canvas)((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).Do.M_Canvas().Obj).Do.M_Offset(G.Safe_div(-((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Width, 2d), G.Safe_div(-((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Height, 2d));
}
// The canvas quality is changed only for this draw and is restored in the finally block even if
// drawing throws.
byte LV_prev_quality = ((C_Canvas)((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).Do.M_Canvas().Obj).F_Quality;
// The inner try makes sure the quality set below is undone even if the stretch throws.
try {
// Quality 2 is used when truncate(scale*100) is a multiple of 100, such as 1.0 or 2.0. It is also
// used when LV_scale was left at 1.
if (G.Safe_rest((long)(System.Math.Truncate((double)(LV_scale * 100d))), 100L) == 0L)
{
((C_Canvas)((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).Do.M_Canvas().Obj.write).F_Quality = 2;
}
// The destination is moved to the origin because the stretch draws into the scaled bitmap's own
// coordinates, not the view's.
AL4.AL4_object.Object_assign_hard(ref LV_dst, C_Geometry.M_Offset_rect(((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o, -C_Geometry.M_Left(((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o), -C_Geometry.M_Top(((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o)).Obj);
// The stretch draws the whole source image into LV_dst. Since LV_dst covers the whole bitmap, the
// image fills it.
LV_dst.Ref_dec_hard();
((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Image.Obj).Do.M_Stretch_draw(((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).Do.M_Canvas(), LV_dst);
} finally {
((C_Canvas)((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).Do.M_Canvas().Obj.write).F_Quality = LV_prev_quality;
}
((C_Canvas)((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
}
}
// Keeps the scaled image centred on the unscaled rectangle. Example: width 1200 against an
// original 1000 moves the left edge by 100.
if (C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaling_image, 100d) == false)
{
((C_Geometry.St_point)((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Loc.Obj.write).f_X = ((C_Geometry.St_point)((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Loc.Obj).f_X - (G.Safe_div(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Width, 2d) - G.Safe_div(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_dwo.Obj).f_Width, 2d));
((C_Geometry.St_point)((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Loc.Obj.write).f_Y = ((C_Geometry.St_point)((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Loc.Obj).f_Y - (G.Safe_div(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Height, 2d) - G.Safe_div(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_dwo.Obj).f_Height, 2d));
}
// From here the scaled bitmap is placed on the view. F_d_o's location has already been recentred
// for any scaling.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_background_image)
{
// The cached full-view copy is used only on screen paints, never on export.
bool LV_from_cache = false;
// Export never reads the cache. It also skips the cache refill below, so an export paint never
// changes the cached copy.
if (X_To_bitmap == false)
{
// The cache is used only in these two modes, when Scale_up_shift is on or the calculations panel
// is visible. In any other mode the background is drawn fresh on every paint.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_up_shift || ((C_Calculations_diff)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Calculations_diff.Obj).Do.M_Visible())
{
// The cache is valid only when scale, rotation, shift, image index, image name and the target
// rectangle all match the values saved when it was filled.
if (AL4.AL4_system.Is_none(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_image) == false && C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_sc, C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_image.Obj).Do.M_Text())) && C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_ro, C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Rotate_image.Obj).Do.M_Text())) && C_Mathematics.M_Near(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_shift.Obj).f_X, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ShiftX) && C_Mathematics.M_Near(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_shift.Obj).f_Y, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ShiftY) && ((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_cur == ((C_Main_plasma_tides)THIS.hard_link.Obj).F_Current_image && ((C_Main_plasma_tides)THIS.hard_link.Obj).F_All_img_names.get_str((int)(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Current_image)).Equals(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_name) && C_Mathematics.M_Near(((C_Geometry.St_point)((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_im_d_o.Obj).f_Loc.Obj).f_X, ((C_Geometry.St_point)((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Loc.Obj).f_X) && C_Mathematics.M_Near(((C_Geometry.St_point)((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_im_d_o.Obj).f_Loc.Obj).f_Y, ((C_Geometry.St_point)((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Loc.Obj).f_Y) && C_Mathematics.M_Near(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_im_d_o.Obj).f_Width, ((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Width) && C_Mathematics.M_Near(((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_im_d_o.Obj).f_Height, ((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Height))
{
// Source and destination are both the full view size in pixels, starting at the origin.
AL4.AL4_object.Object_assign_hard(ref LV_m_r1, C_Geometry.St_rect.New().Obj);
((C_Geometry.St_rect)LV_m_r1.Obj.write).f_Width = C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww);
((C_Geometry.St_rect)LV_m_r1.Obj.write).f_Height = C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h_box);
// Both rectangles are built the same way because the copy maps the cache one-to-one onto the
// canvas.
AL4.AL4_object.Object_assign_hard(ref LV_m_r2, C_Geometry.St_rect.New().Obj);
((C_Geometry.St_rect)LV_m_r2.Obj.write).f_Width = C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww);
((C_Geometry.St_rect)LV_m_r2.Obj.write).f_Height = C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h_box);
((C_Canvas)(X_C.Obj)).Do.M_Copy_rect(LV_m_r1, ((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_image.Obj).Do.M_Canvas(), LV_m_r2);
// Setting the flag skips the fresh draw and the cache refill below.
LV_from_cache = true;
}
}
}
// On a cache miss the background is drawn fresh and, for screen paints, captured again into a new
// cache.
if (LV_from_cache == false)
{
((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_image.Obj).Do.M_Draw(X_C, ((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Loc);
// Only screen paints refill the cache, so the copy always comes from a screen-sized canvas.
if (X_To_bitmap == false)
{
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_up_shift || ((C_Calculations_diff)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Calculations_diff.Obj).Do.M_Visible())
{
// Brightness tables are reset because they depend on the background pixels that were just redrawn.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Brightness_min, C_Matrix.NoneObj_C_Matrix.hard_link.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Brightness_max, C_Matrix.NoneObj_C_Matrix.hard_link.Obj);
// The cache bitmap is the full view size in pixels, not the image size, so it also holds the empty
// border around the image.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Cache_image, C_Bitmap.M_New_bitmap(C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww), C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h_box), 32L).Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_image.Ref_dec_hard();
AL4.AL4_object.Object_assign_hard(ref LV_c_r1, C_Geometry.St_rect.New().Obj);
((C_Geometry.St_rect)LV_c_r1.Obj.write).f_Width = C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww);
((C_Geometry.St_rect)LV_c_r1.Obj.write).f_Height = C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h_box);
AL4.AL4_object.Object_assign_hard(ref LV_c_r2, C_Geometry.St_rect.New().Obj);
((C_Geometry.St_rect)LV_c_r2.Obj.write).f_Width = C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww);
((C_Geometry.St_rect)LV_c_r2.Obj.write).f_Height = C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h_box);
((C_Canvas)((C_Bitmap)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_image.Obj).Do.M_Canvas().Obj).Do.M_Copy_rect(LV_c_r1, X_C, LV_c_r2);
// Saves every key checked at the cache test so the next paint can match against it.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Cache_im_d_o, ((AL4.Structure_any)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).Clone().Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_im_d_o.Ref_dec_hard();
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Cache_sc = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_image.Obj).Do.M_Text());
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Cache_ro = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Rotate_image.Obj).Do.M_Text());
// The shift is saved as a new point, so later changes to ShiftX or ShiftY show up as a mismatch
// against it.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Cache_shift, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_shift.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ShiftX;
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Cache_shift.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ShiftY;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Cache_cur = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_Current_image;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Cache_name = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_All_img_names.get_str((int)(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Current_image));
}
}
}
// The stamp overlay is drawn only when its panel is shown and transparency is above 0. Unless
// Scale_transparent is checked, the canvas transform is reset first so the stamp is not zoomed.
if (((C_Stamp_parameters)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Stamp_param.Obj).Do.M_Visible() && C_Mathematics.M_Real(((C_Edit)((C_Stamp_parameters)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Stamp_param.Obj).F_Transparency_percents.Obj).Do.M_Text()) > 0d)
{
// F_Scaled_prev is prepared first, because it is the bitmap drawn for the stamp just below.
THIS.Do.M_Make_scaled_prev();
if (((C_Checkbox)((C_Stamp_parameters)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Stamp_param.Obj).F_Scale_transparent.Obj).Do.M_Checked() == false)
{
((C_Canvas)(X_C.Obj)).Do.M_Reset_transform();
}
((C_Bitmap_direct)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaled_prev.Obj).Do.M_Draw(X_C, ((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_dwo.Obj).f_Loc);
}
}
// The brightness table is prepared only when an image exists, the calculations panel is visible
// and both calculation switches are on.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Calc_bright_diff && ((C_Calculations_diff)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Calculations_diff.Obj).Do.M_Visible() && ((C_Checkbox)((C_Calculations_diff)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Calculations_diff.Obj).F_Do_calculations.Obj).Do.M_Checked() == true)
{
// This runs after the background and the stamp have been drawn.
THIS.Do.M_prepare_brightness_table();
}
}
// While the right mouse button is held, only the background is painted. The exception is a 3D fly
// with tilt or inclination being changed.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_rmb_down && (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Rmb_3D_fly == false || ((C_Main_plasma_tides)THIS.hard_link.Obj).F_change_tilt == false && ((C_Main_plasma_tides)THIS.hard_link.Obj).F_change_incl == false))
{
// Returning here still runs the final block, so the temporary structures are released.
// F_drawn_dist is not set and M_final_calculations is not called for this paint.
return;
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_time_distortion = ((C_Checkbox)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Time_distortion.Obj).Do.M_Checked();
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_speed_max = 0d;
// The maximum speed covers only satellites that pass the filter, using the larger of f_SpeedK and
// f_FinalK for each.
for (LV_m = 0L ; LV_m <= ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.Count - 1 ; LV_m++)
{
// Filter entries are 1-based satellite numbers held as strings, so index 0 is looked up as "1".
if (LV_filter.Count <= 0 || LV_filter.IndexOf(AL4.AL4_system.Str((double)(LV_m + 1L))) != -1)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_speed_max = C_Sorting.M_Maximum_of_two_values(C_Sorting.M_Maximum_of_two_values(((C_Main_plasma_tides)THIS.hard_link.Obj).F_speed_max, ((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).f_SpeedK), ((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).f_FinalK);
}
}
// The mouse-down point is stored as a fraction of the view size. Multiplying by the view size
// gives points.
LV_dx = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X * ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_mouse_down_rmb.Obj).f_X;
// F_sun is rebuilt from the stored fraction on every paint. Example: a fraction of 0.5 on an
// 800-point height gives y 400.
LV_dy = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_Y * ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_mouse_down_rmb.Obj).f_Y;
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_sun, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sun.Obj.write).f_X = LV_dx;
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sun.Obj.write).f_Y = LV_dy;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_scale_ly_per_pt = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww);
// Reapplies the same zoom, rotate and shift used for the background so the arms line up with it.
// Any transform set by the stamp overlay is dropped first.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_up_shift)
{
((C_Canvas)(X_C.Obj)).Do.M_Reset_transform();
((C_Canvas)(X_C.Obj)).Do.M_Offset(G.Safe_div(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X, 2d), G.Safe_div(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_Y, 2d));
// The zoom is read again here rather than reused, so LV_scale is set from the edit whenever
// Scale_up_shift is on, even if there is no image.
LV_scale = G.Safe_div(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_image.Obj).Do.M_Text()), 100d);
((C_Canvas)(X_C.Obj)).Do.M_Scale(LV_scale, LV_scale);
((C_Canvas)(X_C.Obj)).Do.M_Rotate(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Rotate_image.Obj).Do.M_Text()));
((C_Canvas)(X_C.Obj)).Do.M_Offset(G.Safe_div(-((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X, 2d), G.Safe_div(-((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_Y, 2d));
((C_Canvas)(X_C.Obj)).Do.M_Offset(G.Safe_div(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ShiftX, 100d), G.Safe_div(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_Y * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ShiftY, 100d));
}
// The token list is emptied before splitting, so index 1 always comes from this paint's text.
LV_num.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(LV_num, ((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Edit_line_w.Obj).Do.M_Text(), " ");
// The second space-separated token of the line width field is the hue shift for the repeated arms.
// It defaults to 30 when missing or 0.
LV_repeat_arms = AL4.AL4_system.Int(LV_num.get_str(1));
if (LV_repeat_arms == 0L)
{
// Zero here covers both a missing second token and a token that converts to 0.
LV_repeat_arms = 30L;
}
// The centre is reset to the view centre before the arm loop. Each satellite then saves it and
// puts it back in its finally block.
LV_r_tmp = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww, 2d);
LV_d_tmp = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h, 2d);
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj.write).f_X = LV_r_tmp;
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj.write).f_Y = LV_d_tmp;
// First pass: draws the arms and orbits of every satellite.
for (LV_m = 0L ; LV_m <= ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.Count - 1 ; LV_m++)
{
// F_Skip_all_sat skips the body for every satellite, but the loop still runs to the end of the
// list.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_Skip_all_sat == false)
{
// When the transform model is not active, LV_off_x and LV_off_y stay 0, or keep whatever an
// earlier satellite set in this paint.
if (((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).Do.M_Visible() && ((C_Checkbox)((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Active.Obj).Do.M_Checked())
{
// Transform offsets are centred on 0.5. These values also carry over into the marker pass below.
LV_off_x = ((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_X_offset - 0.5;
LV_off_y = ((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Y_offset - 0.5;
}
// F_center_pt is changed per satellite. The saved value is put back in the finally block even when
// the loop continues early.
AL4.Ref_obj LV_saved_center = C_Geometry.St_point.NoneObj_St_point.hard_link;
// The saved point is the view centre. Each satellite's own centre therefore starts from the same
// base.
AL4.AL4_object.Object_assign_hard(ref LV_saved_center, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj);
try {
// LV_m_p is reset for each satellite, so an anchor satellite does not carry an offset left by the
// previous one.
AL4.AL4_object.Object_assign_hard(ref LV_m_p, C_Geometry.St_point.New().Obj);
LV_incl = 0d;
// The normalised galaxy position is mapped around the view centre. X uses ww1 but Y uses h.
// Example: ww 1000, ww1 800 and f_X 0.75 give 500 + 200 = 700.
LV_dx = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww, 2d) + ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww1 * (((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).f_Center_gal.Obj).f_X - 0.5 + LV_off_x);
// Example: h 800 and f_Y 0.25 give 400 + 800 × (-0.25) = 200.
LV_dy = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h, 2d) + ((C_Main_plasma_tides)THIS.hard_link.Obj).F_h * (((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).f_Center_gal.Obj).f_Y - 0.5 + LV_off_y);
// Assigning a new object keeps LV_saved_center, which still refers to the old one, unchanged.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj.write).f_X = LV_dx;
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj.write).f_Y = LV_dy;
// The first satellite, and any satellite with the same non-empty name as the first, becomes the
// anchor in F_center_pt0. Every other satellite is placed relative to that anchor.
if (LV_m == 0L || ((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj(0).Obj).f_Name.Equals(((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).f_Name) && "".Equals(((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj(0).Obj).f_Name) == false)
{
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt0, ((AL4.Structure_any)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).Clone().Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt0.Ref_dec_hard();
} else
{
C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Box_width.Obj).Do.M_Text());
// The point offset from the anchor is rescaled by 100000/box_size. Example: 50 points with box
// 100000 stays 50, and with box 50000 it becomes 100.
LV_dx = G.Safe_div((((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_X - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt0.Obj).f_X) * 100000d, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size);
// The offset from the anchor is recomputed in box units, so the same galaxy layout spreads out
// further when the box is smaller.
LV_dy = G.Safe_div((((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_Y - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt0.Obj).f_Y) * 100000d, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size);
AL4.AL4_object.Object_assign_hard(ref LV_m_p, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)LV_m_p.Obj.write).f_X = LV_dx;
((C_Geometry.St_point)LV_m_p.Obj.write).f_Y = LV_dy;
if (((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).Do.M_Visible() && ((C_Checkbox)((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Active.Obj).Do.M_Checked() && "".Equals(((C_Edit)((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Rotation.Obj).Do.M_Text()) == false)
{
LV_incl = C_Mathematics.M_Real(((C_Edit)((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Rotation.Obj).Do.M_Text());
// Degrees are negated and converted to radians. The next line applies a 2D rotation to the offset
// from the anchor.
LV_incl = G.Safe_div(-LV_incl, 180d) * C_Mathematics.M_pi();
// Example: with Rotation 90, LV_incl is -pi/2, and the offset (10, 0) becomes (0, 10).
AL4.AL4_object.Object_assign_hard(ref LV_m_p, C_Geometry.M_Pt(C_Mathematics.M_cos(LV_incl) * ((C_Geometry.St_point)LV_m_p.Obj).f_X + C_Mathematics.M_sin(LV_incl) * ((C_Geometry.St_point)LV_m_p.Obj).f_Y, -C_Mathematics.M_sin(LV_incl) * ((C_Geometry.St_point)LV_m_p.Obj).f_X + C_Mathematics.M_cos(LV_incl) * ((C_Geometry.St_point)LV_m_p.Obj).f_Y).Obj);
LV_m_p.Ref_dec_hard();
}
// The satellite's centre becomes the anchor plus the possibly rotated offset. Anchor satellites
// skip this step and keep their own mapped position.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt, C_Geometry.M_Offset(((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt0, ((C_Geometry.St_point)LV_m_p.Obj).f_X, ((C_Geometry.St_point)LV_m_p.Obj).f_Y).Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Ref_dec_hard();
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_sat_index = LV_m;
// When Same_max_dist is set, every satellite uses the Max_dist edit value read before the loop.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Same_max_dist == false)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_max_dist = ((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).f_Max_dist;
}
// F_sat is a clone, so per-satellite drawing never changes the stored list. F_sat and F_sat_index
// are set even for satellites the filter then skips.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_sat, ((AL4.Structure_any)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).Clone().Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Ref_dec_hard();
// Filtered-out satellites leave the try here. The finally block still puts the view centre back.
if (LV_filter.Count > 0 && LV_filter.IndexOf(AL4.AL4_system.Str((double)(LV_m + 1L))) == -1)
{
continue;
}
LV_filter_speed.Delete_range(0, int.MaxValue);
// The eccentricity field is split on spaces for every satellite, but the tokens are kept only for
// the current one.
C_String_functions.M_Split(LV_filter_speed, ((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Eccentricity.Obj).Do.M_Text(), " ");
// Tokens from the eccentricity field apply only to the current satellite. Other satellites get an
// empty list, so their orbit is requested with a zero count.
if (LV_m != ((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Current())
{
LV_filter_speed.Clear();
}
// The orbit is built from the cloned satellite's eccentricity, with the second token of the field
// as the count.
AL4.AL4_object.Object_assign_hard(ref LV_orb, THIS.Do.M_get_orbit(((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Eccentricity, true, AL4.AL4_system.Int(LV_filter_speed.get_str(1))).Obj);
LV_orb.Ref_dec_hard();
// Satellites whose orbit is none or has no points are skipped. The orbit's last point is read
// below, so this check must stay before that read.
if (AL4.AL4_system.Is_none(LV_orb))
{
continue;
}
if (((C_Elliptic_orbit)LV_orb.Obj).F_Points.Count == 0)
{
continue;
}
((C_Canvas)(X_C.Obj.write)).F_Pen_width = 1d;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_show_spiral = true;
// The spiral mode is read from the combo once per satellite. Modes outside 1 to 8 keep pen width 1
// and show spirals.
long LV_show_spirals = ((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Show_spirals.Obj).Do.M_Current();
// The spiral mode sets the pen width. Modes 5 to 7 show spirals only for the current satellite.
// Mode 8 hides spirals and turns on markers for the rest of the paint.
switch (LV_show_spirals)
{
// Mode 1 widens the pen only for the current satellite. Other satellites keep the width of 1 set
// just above.
case 1L:
if (LV_m == ((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Current())
{
((C_Canvas)(X_C.Obj.write)).F_Pen_width = 4d;
}
break;
case 2L:
((C_Canvas)(X_C.Obj.write)).F_Pen_width = 2d;
break;
case 3L:
((C_Canvas)(X_C.Obj.write)).F_Pen_width = 4d;
break;
case 4L:
((C_Canvas)(X_C.Obj.write)).F_Pen_width = 5d;
break;
case 5L:
((C_Canvas)(X_C.Obj.write)).F_Pen_width = 8d;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_show_spiral = LV_m == ((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Current();
break;
case 6L:
((C_Canvas)(X_C.Obj.write)).F_Pen_width = 2d;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_show_spiral = LV_m == ((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Current();
break;
case 7L:
((C_Canvas)(X_C.Obj.write)).F_Pen_width = 4d;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_show_spiral = LV_m == ((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Current();
break;
case 8L:
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_show_spiral = false;
LV_has_markers = true;
break;
}
// A positive line width field multiplies the mode's pen width.
if (C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Edit_line_w.Obj).Do.M_Text()) > 0d)
{
((C_Canvas)(X_C.Obj.write)).F_Pen_width = ((C_Canvas)(X_C.Obj)).F_Pen_width * C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Edit_line_w.Obj).Do.M_Text());
}
// Spirals can be hidden only by modes 5 to 8.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_show_spiral == false)
{
// With spirals hidden, a satellite is still drawn if orbits are on for it or markers were turned
// on by mode 8.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_orbits == 0L || ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_orbits == 1L && LV_m != ((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Current())
{
if (LV_has_markers == false)
{
continue;
}
}
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_min_speed = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Filter_speed;
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Filtering_by_speed == false)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_min_speed = 0d;
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_do_calc = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Calc_bright_diff && ((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Current() == LV_m && ((C_Calculations_diff)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Calculations_diff.Obj).Do.M_Visible() && ((C_Checkbox)((C_Calculations_diff)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Calculations_diff.Obj).F_Do_calculations.Obj).Do.M_Checked() == true;
((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_min.Clear();
((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_max.Clear();
((C_Main_plasma_tides)THIS.hard_link.Obj).F_check_last_min.Clear();
((C_Main_plasma_tides)THIS.hard_link.Obj).F_check_last_max.Clear();
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_glove = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Glove;
{
// A two-entry table of the glove modes that are limited to the current satellite.
long[] LV_glove_modes = new long[2];
LV_glove_modes[0] = 2L;
LV_glove_modes[1] = 4L;
// Glove modes 2 and 4 apply only to the current satellite. Other satellites get 0.
if (AL4.AL4_system.ArrayContains(LV_glove_modes, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_glove) && LV_m != ((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Current())
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_glove = 0L;
}
}
// The doubling comes after the line width multiplier, so both apply. Example: mode 3 with width 2
// gives 4 × 2 × 2 = 16.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_bright_by_k)
{
((C_Canvas)(X_C.Obj.write)).F_Pen_width = ((C_Canvas)(X_C.Obj)).F_Pen_width * 2d;
}
// Divides by the image scale percent so lines keep their screen width under zoom. Example: 200
// halves the pen.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_up_shift)
{
((C_Canvas)(X_C.Obj.write)).F_Pen_width = G.Safe_div(((C_Canvas)(X_C.Obj)).F_Pen_width, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_Scaling_image) * 100d;
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_from_year = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Last_act;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_skip_years = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_First_ac;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_per_scale = G.Safe_div(-((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Period, ((C_Elliptic_orbit.St_e_point)((C_Elliptic_orbit)LV_orb.Obj).F_Points.get_obj(((C_Elliptic_orbit)LV_orb.Obj).F_Points.Count - 1).Obj).f_T);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_end_year = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Activity;
// Example: a period of 250000 gives 2.5.
LV_period_day = G.Safe_div(((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Period, 100000d);
LV_mass_BH = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Mass_BH.Obj).Do.M_Text());
// Multiplying by 1.98847E+30 and dividing by 1.98847E+36 is the same as dividing the mass field by
// 1e6. The next line takes the cube root of qq(period) times that value.
LV_mass_BH = G.Safe_div(LV_mass_BH * 1.98847E+30, 1.98847E+36);
// Example: if M_qq returns 8 and the mass field is 1000000, the mass factor is 1 and the cube root
// gives a scale of 2.
LV_period_scale = C_Mathematics.M_Pow(C_Main_plasma_tides.M_qq(LV_period_day) * LV_mass_BH, G.Safe_div(1d, 3d));
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx0 = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_X;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy0 = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_Y;
// Passes 1 and 2 draw the two arms. Passes 3 and 4 redraw them with hue shifted by LV_repeat_arms.
// Show_speed 1 keeps passes 1-2 only, 2 keeps passes 3-4 only, and passes 3-4 need f_FinalK above
// 0.
for (LV_color_shift = 1L ; LV_color_shift <= 4L ; LV_color_shift++)
{
// Show_speed is read on every pass, so all four passes use the same setting.
long LV_show_speed = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Show_speed;
if (LV_show_speed == 1L && LV_color_shift > 2L)
{
break;
}
if (LV_show_speed == 2L && LV_color_shift <= 2L)
{
continue;
}
// LV_arm starts as the pass number and is folded back to 1 or 2 inside the try below. Passes 3 and
// 4 reuse the colours of arms 1 and 2.
LV_arm = LV_color_shift;
// f_FinalK is checked before the fold, so passes 3 and 4 are both dropped when it is 0 or less.
if (LV_arm > 2L && ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_FinalK <= 0d)
{
break;
}
// A new HSV structure is created for each pass and discarded in the finally block of the same
// pass.
AL4.Ref_obj LV_hsv = C_HSV.St_hsv.New();
try {
if (LV_arm > 2L)
{
LV_arm -= 2L;
}
// Each colour set has two entries, one per arm. Example: ArmsColors 3 gives indexes 6 and 7.
LV_color_index = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_ArmsColors * 2L + LV_arm - 1L;
((C_Canvas)(X_C.Obj.write)).F_Foreground = THIS.Do.M_color_of_arm(LV_color_index);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore1 = ((C_Canvas)(X_C.Obj)).F_Foreground;
// Only passes 3 and 4 shift the hue. Passes 1 and 2 keep F_fore1 equal to the plain arm colour.
if (LV_color_shift > 2L)
{
AL4.AL4_object.Object_assign_hard(ref LV_hsv, C_HSV.M_RGB_to_HSV(((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1).Obj);
LV_hsv.Ref_dec_hard();
((C_HSV.St_hsv)LV_hsv.Obj.write).f_H = ((C_HSV.St_hsv)LV_hsv.Obj).f_H + LV_repeat_arms;
if (((C_HSV.St_hsv)LV_hsv.Obj).f_H > 360d)
{
((C_HSV.St_hsv)LV_hsv.Obj.write).f_H = ((C_HSV.St_hsv)LV_hsv.Obj).f_H - 360d;
}
if (((C_HSV.St_hsv)LV_hsv.Obj).f_H < 0d)
{
((C_HSV.St_hsv)LV_hsv.Obj.write).f_H = ((C_HSV.St_hsv)LV_hsv.Obj).f_H + 360d;
}
// Saturation below 10 is flipped so the shifted hue shows. Example: 5 becomes 95.
if (((C_HSV.St_hsv)LV_hsv.Obj).f_S < 10d)
{
((C_HSV.St_hsv)LV_hsv.Obj.write).f_S = 100d - ((C_HSV.St_hsv)LV_hsv.Obj).f_S;
}
// When the arm colour equals this one constant, a fixed computed colour is used instead of the HSV
// result.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1 == 4294967295L)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore1 = AL4.AL4_system.ShiftRight(5328798L, 1) | AL4.AL4_system.ShiftRight(4283453600L, 24) + AL4.AL4_system.ShiftRight(4278255615L, 24) << 23 & -16777216L;
} else
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore1 = C_HSV.M_HSV_to_RGB(LV_hsv) | -16777216L;
}
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore2 = AL4.AL4_system.ShiftRight(((C_Canvas)(X_C.Obj)).F_Foreground & 16711422L, 1) | AL4.AL4_system.ShiftRight(((C_Canvas)(X_C.Obj)).F_Foreground, 24) + AL4.AL4_system.ShiftRight(4278190080L, 24) << 23 & -16777216L;
// With no dot spacing, both colours are the same.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000 == 0L)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore2 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1;
}
// Called on every pass, before the multipliers below and before the arm is drawn.
THIS.Do.M_provide_matrices(((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_z_mul = G.Safe_div(C_Mathematics.M_sin(G.Safe_div(C_Mathematics.M_pi(), 2d) - G.Safe_div(((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Cone_a * C_Mathematics.M_pi(), 180d)), C_Mathematics.M_sin(G.Safe_div(C_Mathematics.M_pi(), 4d))) * LV_period_scale;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xy_mul = G.Safe_div(C_Mathematics.M_cos(G.Safe_div(C_Mathematics.M_pi(), 2d) - G.Safe_div(((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Cone_a * C_Mathematics.M_pi(), 180d)), C_Mathematics.M_sin(G.Safe_div(C_Mathematics.M_pi(), 4d))) * LV_period_scale;
} finally {LV_hsv.Discard_struct();}
// Which_spirals is checked after the colours are set. A skipped pass still leaves F_fore1 and
// F_fore2 changed.
long LV_which_spirals = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Which_spirals;
// Which_spirals 1 or 2 keeps only that arm. Mode 3 lightens arm 2 by 25% white for colour sets up
// to 9.
if (LV_which_spirals == 1L && LV_arm != 1L)
{
continue;
}
if (LV_which_spirals == 2L && LV_arm != 2L)
{
continue;
}
// Mode 3 lightens only arm 2, and only for colour sets 0 to 9.
if (LV_which_spirals == 3L && LV_arm == 2L && ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_ArmsColors <= 9L)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore1 = C_Canvas.M_Mix_percents(((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, 4294967295L, 25L);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore2 = C_Canvas.M_Mix_percents(((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, 4294967295L, 25L);
}
// Glove modes 1-2 lighten and 3-4 darken the colours. This is skipped when brightness follows
// plasma speed.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_glove > 0L && ((C_Main_plasma_tides)THIS.hard_link.Obj).F_bright_by_k == false)
{
// Modes 1 and 2 lighten the colours, while modes 3 and 4 and any higher value darken them.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_glove <= 2L)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore1 = C_Canvas.M_Mix(((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, 4294967295L);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore2 = C_Canvas.M_Mix_percents(((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, 4278190080L, 30L);
} else
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore1 = C_Canvas.M_Mix(((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, 4278190080L);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_fore2 = C_Canvas.M_Mix_percents(((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, 4278190080L, 70L);
}
}
// Draw_as 3 and above turns off dot spacing only for this arm. The finally block restores it for
// the next arm.
long LV_t_each_10_000 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000;
try {
// Draw_as 3 and above sets dot spacing to 0 only here. The value computed before the loop comes
// back for the next pass.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as >= 3L)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_each_10_000 = 0L;
}
// The pass number 1 to 4 is passed on, not the folded arm number, so the callee can tell original
// passes from shifted ones.
THIS.Do.M_draw_one_arm(LV_orb, LV_color_shift, X_C);
// A second pass draws crossings with a pen Show_crossing times wider. The pen and flag are
// restored even if drawing throws.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Show_crossing > 0d)
{
// The old crossing flag is saved so that a nested paint, or a flag set elsewhere, gets its own
// value back afterwards.
bool LV_prev_crossing = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_crossing;
try {
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_crossing = true;
double LV_prev_pen = ((C_Canvas)(X_C.Obj)).F_Pen_width;
try {
((C_Canvas)(X_C.Obj.write)).F_Pen_width = ((C_Canvas)(X_C.Obj)).F_Pen_width * ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Show_crossing;
THIS.Do.M_draw_one_arm(LV_orb, LV_color_shift, X_C);
} finally {
((C_Canvas)(X_C.Obj.write)).F_Pen_width = LV_prev_pen;
}
} finally {
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_crossing = LV_prev_crossing;
}
}
} finally {
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_each_10_000 = LV_t_each_10_000;
}
}
} finally {
// Restoring the saved centre on every exit, including continue, keeps the next satellite's mapping
// based on the view centre.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt, LV_saved_center.Obj);
}
}
}
// Markers are drawn when orbits are on. Labels are grabbed when the setting is on or, on screen,
// when the cursor is inside the form or Shift or Alt is held.
LV_grab_markers = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Grab_markers;
// Any Draw_orbits value above 0 draws outlines. Value 1 limits them to the current satellite in
// the marker pass.
LV_draw_markers = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_orbits > 0L;
if (X_To_bitmap == false)
{
// The form's bounds and the cursor are both read live. This only happens on screen paints.
AL4.AL4_object.Object_assign_hard(ref LV_mbs, THIS.Do.M_Bounds().Obj);
LV_mbs.Ref_dec_hard();
AL4.AL4_object.Object_assign_hard(ref LV_m_pl, C_Form.M_Mouse_cur().Obj);
LV_m_pl.Ref_dec_hard();
// On screen the cursor test is enough, so markers are grabbed whenever the mouse is over the form
// or Shift or Alt is held.
LV_grab_markers = LV_grab_markers || C_Geometry.M_Contains(LV_mbs, LV_m_pl) || ((C_Form.St_key_info)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Key.Obj).f_Shift || ((C_Form.St_key_info)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Key.Obj).f_Alt || X_To_bitmap && ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_last_mouse_shift.Obj).f_X > 0d && ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_last_mouse_shift.Obj).f_Y > 0d;
}
if (LV_grab_markers || LV_draw_markers)
{
((C_Canvas)(X_C.Obj.write)).F_Foreground = AL4.AL4_system.ShiftRight(3381244L, 1) | AL4.AL4_system.ShiftRight(4281571839L, 24) + AL4.AL4_system.ShiftRight(4278255615L, 24) << 23 & -16777216L;
((C_Font)((C_Canvas)(X_C.Obj)).F_Font.Obj.write).F_Size = G.Safe_div(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X, 500d) * 10d;
// F_glove holds the value left by the last satellite the arm pass reached that far, which glove
// modes 2 and 4 may have set to 0.
long LV_glove = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_glove;
if (LV_glove == 1L || LV_glove == 2L)
{
((C_Canvas)(X_C.Obj.write)).F_Foreground = C_Canvas.M_Mix(((C_Canvas)(X_C.Obj)).F_Foreground, 4294967295L);
} else if (LV_glove == 3L || LV_glove == 4L)
{
((C_Canvas)(X_C.Obj.write)).F_Foreground = C_Canvas.M_Mix(((C_Canvas)(X_C.Obj)).F_Foreground, 4278190080L);
}
((C_Canvas)(X_C.Obj.write)).F_Pen_width = 1d;
// The marker pen grows with a third of the line width. Example: width 3 gives 1 × 2 = 2, and a
// 200% zoom then halves it back to 1.
if (C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Edit_line_w.Obj).Do.M_Text()) > 0d)
{
((C_Canvas)(X_C.Obj.write)).F_Pen_width = ((C_Canvas)(X_C.Obj)).F_Pen_width * (1d + G.Safe_div(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Edit_line_w.Obj).Do.M_Text()), 3d));
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_up_shift)
{
((C_Canvas)(X_C.Obj.write)).F_Pen_width = G.Safe_div(((C_Canvas)(X_C.Obj)).F_Pen_width, C_Sorting.M_Maximum_of_two_values(G.Safe_div(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_image.Obj).Do.M_Text()), 100d), 1d));
}
}
// M_mouse gives the cursor position, and the paint box bounds are subtracted from it below.
AL4.AL4_object.Object_assign_hard(ref LV_pth, THIS.Do.M_mouse().Obj);
LV_pth.Ref_dec_hard();
AL4.AL4_object.Object_assign_hard(ref LV_bounds, ((C_Paintbox)((C_Main_plasma_tides)THIS.hard_link.Obj).F_PBox.Obj).Do.M_Bounds().Obj);
LV_bounds.Ref_dec_hard();
// Mouse position is made relative to the paint box.
AL4.AL4_object.Object_assign_hard(ref LV_pth1, C_Geometry.M_Offset(LV_pth, -C_Geometry.M_Left(LV_bounds), -C_Geometry.M_Top(LV_bounds)).Obj);
LV_pth1.Ref_dec_hard();
// Export uses the last stored mouse position because no live cursor applies.
if (X_To_bitmap)
{
AL4.AL4_object.Object_assign_hard(ref LV_pth1, ((AL4.Structure_any)((C_Main_plasma_tides)THIS.hard_link.Obj).F_last_mouse_shift.Obj).Clone().Obj);
LV_pth1.Ref_dec_hard();
}
// The sun marker is redrawn from the stored right-button fraction, so it keeps its place in the
// view when the size changes.
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Once_Retrospective)
{
LV_dx = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X * ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_mouse_down_rmb.Obj).f_X;
LV_dy = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_Y * ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_mouse_down_rmb.Obj).f_Y;
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_sun, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sun.Obj.write).f_X = LV_dx;
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sun.Obj.write).f_Y = LV_dy;
long LV_prev_fore_sun = ((C_Canvas)(X_C.Obj)).F_Foreground;
try {
((C_Canvas)(X_C.Obj.write)).F_Foreground = 4278190080L;
long LV_prev_back_sun = ((C_Canvas)(X_C.Obj)).F_Background;
try {
((C_Canvas)(X_C.Obj.write)).F_Background = 4278255615L;
// The sun is drawn as a 6-point circle with a 2-point circle, both centred on it. Colours are
// restored in finally.
AL4.AL4_object.Object_assign_hard(ref LV_rr, C_Geometry.St_rect.New().Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)LV_rr.Obj.write).f_Loc, C_Geometry.M_Offset(((C_Main_plasma_tides)THIS.hard_link.Obj).F_sun, -3d, -3d).Obj);
((C_Geometry.St_rect)LV_rr.Obj).f_Loc.Ref_dec_hard();
((C_Geometry.St_rect)LV_rr.Obj.write).f_Width = 6d;
((C_Geometry.St_rect)LV_rr.Obj.write).f_Height = 6d;
((C_Canvas)(X_C.Obj)).Do.M_Ellipse(LV_rr);
AL4.AL4_object.Object_assign_hard(ref LV_rd, C_Geometry.St_rect.New().Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)LV_rd.Obj.write).f_Loc, C_Geometry.M_Offset(((C_Main_plasma_tides)THIS.hard_link.Obj).F_sun, -1d, -1d).Obj);
((C_Geometry.St_rect)LV_rd.Obj).f_Loc.Ref_dec_hard();
((C_Geometry.St_rect)LV_rd.Obj.write).f_Width = 2d;
((C_Geometry.St_rect)LV_rd.Obj.write).f_Height = 2d;
((C_Canvas)(X_C.Obj)).Do.M_Ellipse(LV_rd);
} finally {
((C_Canvas)(X_C.Obj.write)).F_Background = LV_prev_back_sun;
}
} finally {
((C_Canvas)(X_C.Obj.write)).F_Foreground = LV_prev_fore_sun;
}
}
// Second pass: markers and readouts are drawn over all arms. The centre is reset first because the
// first pass left the last satellite's centre.
LV_r_tmp = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww, 2d);
LV_d_tmp = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h, 2d);
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj.write).f_X = LV_r_tmp;
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj.write).f_Y = LV_d_tmp;
for (LV_m = 0L ; LV_m <= ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.Count - 1 ; LV_m++)
{
// LV_rm is the 1-based number compared with the filter entries.
LV_rm = LV_m + 1L;
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_Skip_all_sat == false)
{
// F_sat is replaced for every satellite, filtered or not. After the loop it holds the last
// satellite in the list, and the speed warning reads that one.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_sat, ((AL4.Structure_any)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).Clone().Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Ref_dec_hard();
if (LV_filter.Count <= 0 || LV_filter.IndexOf(AL4.AL4_system.Str((double)(LV_rm))) != -1)
{
// As in the arm pass, the view centre is saved and put back, so each satellite maps from the same
// base.
AL4.Ref_obj LV_saved_center = C_Geometry.St_point.NoneObj_St_point.hard_link;
AL4.AL4_object.Object_assign_hard(ref LV_saved_center, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj);
try {
LV_dx = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww, 2d) + ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww1 * (((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).f_Center_gal.Obj).f_X - 0.5 + LV_off_x);
LV_dy = G.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_h, 2d) + ((C_Main_plasma_tides)THIS.hard_link.Obj).F_h * (((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).f_Center_gal.Obj).f_Y - 0.5 + LV_off_y);
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj.write).f_X = LV_dx;
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj.write).f_Y = LV_dy;
if (LV_m == 0L || ((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj(0).Obj).f_Name.Equals(((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)(LV_m)).Obj).f_Name) && "".Equals(((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj(0).Obj).f_Name) == false)
{
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt0, ((AL4.Structure_any)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).Clone().Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt0.Ref_dec_hard();
} else
{
C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Box_width.Obj).Do.M_Text());
LV_dx = G.Safe_div((((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_X - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt0.Obj).f_X) * 100000d, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size);
LV_dy = G.Safe_div((((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_Y - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt0.Obj).f_Y) * 100000d, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size);
AL4.AL4_object.Object_assign_hard(ref LV_m_p, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)LV_m_p.Obj.write).f_X = LV_dx;
((C_Geometry.St_point)LV_m_p.Obj.write).f_Y = LV_dy;
if (((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).Do.M_Visible() && ((C_Checkbox)((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Active.Obj).Do.M_Checked() && "".Equals(((C_Edit)((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Rotation.Obj).Do.M_Text()) == false)
{
LV_incl = C_Mathematics.M_Real(((C_Edit)((C_Transform_model)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transform_model.Obj).F_Rotation.Obj).Do.M_Text());
LV_incl = G.Safe_div(-LV_incl, 180d) * C_Mathematics.M_pi();
AL4.AL4_object.Object_assign_hard(ref LV_m_p, C_Geometry.M_Pt(C_Mathematics.M_cos(LV_incl) * ((C_Geometry.St_point)LV_m_p.Obj).f_X + C_Mathematics.M_sin(LV_incl) * ((C_Geometry.St_point)LV_m_p.Obj).f_Y, -C_Mathematics.M_sin(LV_incl) * ((C_Geometry.St_point)LV_m_p.Obj).f_X + C_Mathematics.M_cos(LV_incl) * ((C_Geometry.St_point)LV_m_p.Obj).f_Y).Obj);
LV_m_p.Ref_dec_hard();
}
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt, C_Geometry.M_Offset(((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt0, ((C_Geometry.St_point)LV_m_p.Obj).f_X, ((C_Geometry.St_point)LV_m_p.Obj).f_Y).Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Ref_dec_hard();
}
// The matrices are rebuilt for this satellite before F_M_transform is used for the orbit outline
// and the axes.
THIS.Do.M_provide_matrices(((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat);
if (LV_draw_markers)
{
// Outlines are drawn for the current satellite only, unless Draw_orbits is above 1.
if (((C_Combo)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Current() == LV_m || ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_orbits > 1L)
{
// A count of 0 is passed here, so the eccentricity tokens that shaped the current satellite's arm
// orbit do not apply to its outline.
AL4.AL4_object.Object_assign_hard(ref LV_orb, THIS.Do.M_get_orbit(((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Eccentricity, true, 0L).Obj);
LV_orb.Ref_dec_hard();
LV_period_day = G.Safe_div(((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Period, 100000d);
LV_mass_BH = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Mass_BH.Obj).Do.M_Text());
LV_mass_BH = G.Safe_div(LV_mass_BH * 1.98847E+30, 1.98847E+36);
LV_period_scale = C_Mathematics.M_Pow(C_Main_plasma_tides.M_qq(LV_period_day) * LV_mass_BH, G.Safe_div(1d, 3d));
// Converts the orbit scale into points: times ww/box_size times 1000.
LV_period_scale = G.Safe_div(LV_period_scale * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size) * 1000d;
LV_has_prev = false;
// Runs to Count inclusive. The extra step repeats point 0 so the orbit outline closes.
for (LV_i = 0L ; AL4.AL4_system.Is_none(LV_orb) == false && ((C_Elliptic_orbit)LV_orb.Obj).F_Points.Count > 0 && LV_i <= ((C_Elliptic_orbit)LV_orb.Obj).F_Points.Count ; LV_i++)
{
if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_orbits == 0L)
{
break;
}
// Indexes below Count read that point. The extra step past the end reads point 0 to close the
// outline.
if (LV_i < ((C_Elliptic_orbit)LV_orb.Obj).F_Points.Count)
{
AL4.AL4_object.Object_assign_hard(ref LV_e_pt, C_Elliptic_orbit.St_e_point.New().Obj);
AL4.AL4_object.Object_assign_hard(ref LV_e_pt, ((AL4.Structure_any)((C_Elliptic_orbit)LV_orb.Obj).F_Points.get_obj((int)(LV_i)).Obj).Clone().Obj);
LV_e_pt.Ref_dec_hard();
} else
{
AL4.AL4_object.Object_assign_hard(ref LV_e_pt, ((AL4.Structure_any)((C_Elliptic_orbit)LV_orb.Obj).F_Points.get_obj(0).Obj).Clone().Obj);
LV_e_pt.Ref_dec_hard();
}
// Each point is placed at depth 0 and transformed by the satellite's matrix, so F_M_transform
// decides the tilt and projection.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_v, C_Matrix.M__Multiply3(C_Vector.M_Vector_3(((C_Elliptic_orbit.St_e_point)LV_e_pt.Obj).f_X_LY, ((C_Elliptic_orbit.St_e_point)LV_e_pt.Obj).f_Y_LY, 0d), ((C_Main_plasma_tides)THIS.hard_link.Obj).F_M_transform).Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Ref_dec_hard();
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx = ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(0L);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy = -((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(1L);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx * LV_period_scale + ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_X;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy * LV_period_scale + ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_Y;
// f_Last_i_pos picks the one outline point that gets the round position marker.
if (((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Last_i_pos == LV_i)
{
// The marker is filled with the first arm colour of the satellite's colour set.
LV_color_index = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_ArmsColors * 2L;
long LV_prev_back_mark = ((C_Canvas)(X_C.Obj)).F_Background;
try {
((C_Canvas)(X_C.Obj.write)).F_Background = THIS.Do.M_color_of_arm(LV_color_index);
AL4.AL4_object.Object_assign_hard(ref LV_mark_rect, C_Geometry.St_rect.New().Obj);
// The position marker is 8 points across, divided by the zoom so it keeps its screen size.
// Safe_div guards LV_scale 0.
AL4.AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)LV_mark_rect.Obj.write).f_Loc, C_Geometry.M_Pt(((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - G.Safe_div(4d, LV_scale), ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - G.Safe_div(4d, LV_scale)).Obj);
((C_Geometry.St_rect)LV_mark_rect.Obj).f_Loc.Ref_dec_hard();
((C_Geometry.St_rect)LV_mark_rect.Obj.write).f_Width = G.Safe_div(8d, LV_scale);
((C_Geometry.St_rect)LV_mark_rect.Obj.write).f_Height = G.Safe_div(8d, LV_scale);
((C_Canvas)(X_C.Obj)).Do.M_Ellipse(LV_mark_rect);
} finally {
((C_Canvas)(X_C.Obj.write)).F_Background = LV_prev_back_mark;
}
}
// A segment joins each point to the one before. The repeated point 0 draws the closing segment.
if (LV_has_prev)
{
AL4.AL4_object.Object_assign_hard(ref LV_line_pt, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)LV_line_pt.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
((C_Geometry.St_point)LV_line_pt.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
((C_Canvas)(X_C.Obj)).Do.M_Line(LV_line_pt, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev);
}
// F_prev is stored on the form object and rebuilt as a new point on each step.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_prev, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
LV_has_prev = true;
}
}
}
if (LV_grab_markers)
{
// The label goes 20 points right of and 20 points above the mouse.
AL4.AL4_object.Object_assign_hard(ref LV_poi, C_Geometry.M_Offset_pt(LV_pth1, 20d, -20d).Obj);
LV_poi.Ref_dec_hard();
// Real-time drawing covers drags, Shift or Alt held, and export. In that case the edge-of-box
// hints below give way to the readout.
LV_real_time_drawing = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_rotate_proj || ((C_Main_plasma_tides)THIS.hard_link.Obj).F_change_tilt || ((C_Main_plasma_tides)THIS.hard_link.Obj).F_change_incl || (((C_Main_plasma_tides)THIS.hard_link.Obj).F_change_excen || ((C_Form.St_key_info)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Key.Obj).f_Shift || ((C_Form.St_key_info)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Key.Obj).f_Alt);
if (X_To_bitmap)
{
LV_real_time_drawing = true;
}
// Top quarter shows projection rotation, bottom quarter shows tilt, right quarter shows
// inclination (moved 100 left) and left quarter shows eccentricity. Otherwise a distance is shown.
if (LV_real_time_drawing == false && ((C_Geometry.St_point)LV_pth1.Obj).f_Y < ((C_Paintbox)((C_Main_plasma_tides)THIS.hard_link.Obj).F_PBox.Obj).Do.M_Top() + G.Safe_div(((C_Paintbox)((C_Main_plasma_tides)THIS.hard_link.Obj).F_PBox.Obj).Do.M_Height(), 4d) || ((C_Main_plasma_tides)THIS.hard_link.Obj).F_rotate_proj)
{
LV_text = AL4.AL4_system.Localize_str[1 + C_Main_plasma_tides.First_localize_item_C_Main_plasma_tides] + '\r' + '\n' + ((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Rotate_proj.Obj).Do.M_Text();
} else if (LV_real_time_drawing == false && ((C_Geometry.St_point)LV_pth1.Obj).f_Y > ((C_Paintbox)((C_Main_plasma_tides)THIS.hard_link.Obj).F_PBox.Obj).Do.M_Top() + ((C_Paintbox)((C_Main_plasma_tides)THIS.hard_link.Obj).F_PBox.Obj).Do.M_Height() * 0.75 || ((C_Main_plasma_tides)THIS.hard_link.Obj).F_change_tilt)
{
LV_text = AL4.AL4_system.Localize_str[2 + C_Main_plasma_tides.First_localize_item_C_Main_plasma_tides] + '\r' + '\n' + ((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Edit_tilt.Obj).Do.M_Text();
} else if (LV_real_time_drawing == false && ((C_Geometry.St_point)LV_pth1.Obj).f_X > ((C_Paintbox)((C_Main_plasma_tides)THIS.hard_link.Obj).F_PBox.Obj).Do.M_Left() + ((C_Paintbox)((C_Main_plasma_tides)THIS.hard_link.Obj).F_PBox.Obj).Do.M_Width() * 0.75 || ((C_Main_plasma_tides)THIS.hard_link.Obj).F_change_incl)
{
// Each "+" in the localized text becomes a line break, so the label can span several lines.
LV_text = C_String_functions.M_Replace_all(AL4.AL4_system.Localize_str[3 + C_Main_plasma_tides.First_localize_item_C_Main_plasma_tides], "+", "\r\n") + '\r' + '\n' + ((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Inclination.Obj).Do.M_Text();
((C_Geometry.St_point)LV_poi.Obj.write).f_X = ((C_Geometry.St_point)LV_poi.Obj).f_X - 100d;
} else if (LV_real_time_drawing == false && ((C_Geometry.St_point)LV_pth1.Obj).f_X < ((C_Paintbox)((C_Main_plasma_tides)THIS.hard_link.Obj).F_PBox.Obj).Do.M_Left() + G.Safe_div(((C_Paintbox)((C_Main_plasma_tides)THIS.hard_link.Obj).F_PBox.Obj).Do.M_Width(), 4d) || ((C_Main_plasma_tides)THIS.hard_link.Obj).F_change_excen)
{
LV_text = AL4.AL4_system.Localize_str[4 + C_Main_plasma_tides.First_localize_item_C_Main_plasma_tides] + '\r' + '\n' + ((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Eccentricity.Obj).Do.M_Text();
} else if (((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_last_mouse_shift.Obj).f_X > 0d && ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_last_mouse_shift.Obj).f_Y > 0d)
{
if (X_To_bitmap)
{
// The stored shift is cleared after export uses it, so the next export does not reuse it.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_last_mouse_shift, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_last_mouse_shift.Obj.write).f_X = 0d;
((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_last_mouse_shift.Obj.write).f_Y = 0d;
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_X;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_Y;
// The line runs from the satellite's centre to the mouse, both in paint box coordinates.
AL4.AL4_object.Object_assign_hard(ref LV_center_p, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)LV_center_p.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
((C_Geometry.St_point)LV_center_p.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
((C_Canvas)(X_C.Obj)).Do.M_Line(LV_center_p, LV_pth1);
// Distance in points is converted to light years. Example: 250 points over an image width of 1000
// with box 100000 gives 25000.
LV_dist_tmp = C_Mathematics.M_sqrt((((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - ((C_Geometry.St_point)LV_pth1.Obj).f_X) * (((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - ((C_Geometry.St_point)LV_pth1.Obj).f_X) + (((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - ((C_Geometry.St_point)LV_pth1.Obj).f_Y) * (((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - ((C_Geometry.St_point)LV_pth1.Obj).f_Y));
// With an image, the distance is measured against the current width of F_d_o, so zooming the
// background changes the result. Without an image, it uses scale_size.
if (AL4.AL4_system.Is_none(((C_Main_plasma_tides)THIS.hard_link.Obj).F_Image) == false)
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_dist = G.Safe_div(LV_dist_tmp, ((C_Geometry.St_rect)((C_Main_plasma_tides)THIS.hard_link.Obj).F_d_o.Obj).f_Width) * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size;
} else
{
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_dist = G.Safe_div(LV_dist_tmp, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_scale_size) * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size;
}
LV_text = AL4.AL4_system.Str((double)((long)(System.Math.Truncate((double)(((C_Main_plasma_tides)THIS.hard_link.Obj).F_dist))))) + " L.Y.";
}
// The text is measured before it is placed, so the width clamp below uses the real label width.
AL4.AL4_object.Object_assign_hard(ref LV_d1, ((C_Canvas)(X_C.Obj)).Do.M_Measure(LV_text).Obj);
LV_d1.Ref_dec_hard();
LV_text_w = ((C_Geometry.St_rect)LV_d1.Obj).f_Width;
// Keeps the label inside the view width with a 5-point margin, and not above the top.
if (((C_Geometry.St_point)LV_poi.Obj).f_X + LV_text_w > ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww)
{
((C_Geometry.St_point)LV_poi.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww - LV_text_w - 5d;
}
if (((C_Geometry.St_point)LV_poi.Obj).f_Y < 0d)
{
((C_Geometry.St_point)LV_poi.Obj.write).f_Y = 0d;
}
// The axes use the first arm colour of the satellite's colour set.
LV_color_index = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_ArmsColors * 2L;
long LV_prev_fore_axes = ((C_Canvas)(X_C.Obj)).F_Foreground;
try {
((C_Canvas)(X_C.Obj.write)).F_Foreground = AL4.AL4_system.ShiftRight(16711422L + (THIS.Do.M_color_of_arm(LV_color_index) & 16711422L), 1) | AL4.AL4_system.ShiftRight(4294967295L, 24) + AL4.AL4_system.ShiftRight(THIS.Do.M_color_of_arm(LV_color_index), 24) << 23 & -16777216L;
// The view width is turned into a vector, transformed and rotated, then drawn as a dashed axis
// both ways from the centre. The next block does the same for the height with shorter dashes.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_v, C_Matrix.M__Multiply3(C_Vector.M_Vector_3(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_View_size.Obj).f_X, 0d, 0d), ((C_Main_plasma_tides)THIS.hard_link.Obj).F_M_transform).Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Ref_dec_hard();
// The rotation matrices are applied only when one of the two rotation angles is not near 0.
if (C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_rotate_s, 0d) == false || C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_rotate_p, 0d) == false)
{
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_v, C_Matrix.M__Multiply3(C_Matrix.M__Multiply3(((C_Main_plasma_tides)THIS.hard_link.Obj).F_v, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_mat_rotate_s), ((C_Main_plasma_tides)THIS.hard_link.Obj).F_mat_rotate_p).Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Ref_dec_hard();
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_X;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_Y;
// The two ends are the centre minus and plus the vector, with y flipped, so the axis runs
// symmetrically through the satellite's centre.
LV_x1 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(0L);
LV_y1 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy + ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(1L);
AL4.AL4_object.Object_assign_hard(ref LV_pth2, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)LV_pth2.Obj.write).f_X = LV_x1;
((C_Geometry.St_point)LV_pth2.Obj.write).f_Y = LV_y1;
LV_x2 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx + ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(0L);
LV_y2 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(1L);
AL4.AL4_object.Object_assign_hard(ref LV_pth3, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)LV_pth3.Obj.write).f_X = LV_x2;
((C_Geometry.St_point)LV_pth3.Obj.write).f_Y = LV_y2;
((C_Canvas)(X_C.Obj)).Do.M_Dashed_line(10d, 10d, LV_pth2, LV_pth3);
// The vertical axis takes its length from the paint box height, while the horizontal axis takes it
// from the view width.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_v, C_Matrix.M__Multiply3(C_Vector.M_Vector_3(0d, ((C_Paintbox)((C_Main_plasma_tides)THIS.hard_link.Obj).F_PBox.Obj).Do.M_Height(), 0d), ((C_Main_plasma_tides)THIS.hard_link.Obj).F_M_transform).Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Ref_dec_hard();
if (C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_rotate_s, 0d) == false || C_Mathematics.M_Near(((C_Main_plasma_tides)THIS.hard_link.Obj).F_rotate_p, 0d) == false)
{
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_v, C_Matrix.M__Multiply3(C_Matrix.M__Multiply3(((C_Main_plasma_tides)THIS.hard_link.Obj).F_v, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_mat_rotate_s), ((C_Main_plasma_tides)THIS.hard_link.Obj).F_mat_rotate_p).Obj);
((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Ref_dec_hard();
}
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_X;
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy = ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_Y;
LV_x3 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(0L);
LV_y3 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy + ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(1L);
AL4.AL4_object.Object_assign_hard(ref LV_pth4, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)LV_pth4.Obj.write).f_X = LV_x3;
((C_Geometry.St_point)LV_pth4.Obj.write).f_Y = LV_y3;
LV_x4 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx + ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(0L);
LV_y4 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(1L);
AL4.AL4_object.Object_assign_hard(ref LV_pth5, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)LV_pth5.Obj.write).f_X = LV_x4;
((C_Geometry.St_point)LV_pth5.Obj.write).f_Y = LV_y4;
((C_Canvas)(X_C.Obj)).Do.M_Dashed_line(5d, 5d, LV_pth4, LV_pth5);
} finally {
((C_Canvas)(X_C.Obj.write)).F_Foreground = LV_prev_fore_axes;
}
}
} finally {
// The view centre is put back even if drawing the outline or the axes throws.
AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_center_pt, LV_saved_center.Obj);
}
}
}
}
((C_Canvas)(X_C.Obj)).Do.M_Reset_transform();
long LV_prev_fore_text = ((C_Canvas)(X_C.Obj)).F_Foreground;
try {
((C_Canvas)(X_C.Obj.write)).F_Foreground = 4294967295L;
// A white copy is drawn 1 pixel down-right first, as a shadow under the label.
AL4.AL4_object.Object_assign_hard(ref LV_shadow_pt, C_Geometry.M_Offset(LV_poi, C_Canvas.M_Pixels_to_points(1d), C_Canvas.M_Pixels_to_points(1d)).Obj);
LV_shadow_pt.Ref_dec_hard();
((C_Canvas)(X_C.Obj)).Do.M_Text(LV_shadow_pt, LV_text);
} finally {
((C_Canvas)(X_C.Obj.write)).F_Foreground = LV_prev_fore_text;
}
((C_Canvas)(X_C.Obj)).Do.M_Text(LV_poi, LV_text);
((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_drawn_dist = true;
// The speed comes from the last orbit assigned in either pass. That may not belong to the
// satellite in F_sat.
LV_speed = ((C_Elliptic_orbit)LV_orb.Obj).F_Maximal_speed;
// Maximum orbit speed divided by the cube root of the period in days, then times the cube root of
// mass/1e6. Above 3e8 a warning in km/s is drawn.
LV_speed = G.Safe_div(LV_speed, C_Mathematics.M_Pow(G.Safe_div(((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Period, 100000d), G.Safe_div(1d, 3d)));
LV_speed *= C_Mathematics.M_Pow(G.Safe_div(C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Mass_BH.Obj).Do.M_Text()), 1000000d), G.Safe_div(1d, 3d));
// Only speeds strictly above 300000000 draw the warning.
if (LV_speed > 300000000d)
{
long LV_prev_fore_speed = ((C_Canvas)(X_C.Obj)).F_Foreground;
try {
((C_Canvas)(X_C.Obj.write)).F_Foreground = 4278190335L;
AL4.AL4_object.Object_assign_hard(ref LV_lt, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)LV_lt.Obj.write).f_X = 2d;
((C_Geometry.St_point)LV_lt.Obj.write).f_Y = 20d;
((C_Canvas)(X_C.Obj)).Do.M_Text(LV_lt, "VELOCITYmax=" + AL4.AL4_system.Str((double)((long)(System.Math.Truncate((double)(G.Safe_div(LV_speed, 1000d)))))) + "km/s");
} finally {
((C_Canvas)(X_C.Obj.write)).F_Foreground = LV_prev_fore_speed;
}
}
}
// F_Count_p is reset to 0 near the start of the paint, so the final calculations run only when
// something during this paint raised it.
if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_Count_p > 0L)
{
THIS.Do.M_final_calculations();
}
} catch(OutOfMemoryException ex) {
// Out of memory is reported. It is rethrown when nested in another call, otherwise the paint ends
// quietly.
AL4.AL4_system.Any_exception(ex);
// When more than one call level is active, the exception goes back to the caller after being
// reported.
if (AL4.AL4_system.Recursion_counter>1)
throw;
// The outermost paint stops here after reporting. The finally block still releases the structures.
return;}
finally {
// Temporary structures are always released here, including on early return.
LV_filter.Clear();
LV_dst.Discard_struct();
LV_m_r1.Discard_struct();
LV_m_r2.Discard_struct();
LV_c_r1.Discard_struct();
LV_c_r2.Discard_struct();
LV_num.Clear();
LV_m_p.Discard_struct();
LV_filter_speed.Clear();
// LV_orb is an object reference, so its count is lowered instead of discarding it like the
// structures.
LV_orb.Ref_dec_hard();
LV_mbs.Discard_struct();
LV_m_pl.Discard_struct();
LV_pth1.Discard_struct();
LV_pth.Discard_struct();
LV_bounds.Discard_struct();
LV_rr.Discard_struct();
LV_rd.Discard_struct();
LV_e_pt.Discard_struct();
LV_mark_rect.Discard_struct();
LV_line_pt.Discard_struct();
LV_poi.Discard_struct();
LV_center_p.Discard_struct();
LV_d1.Discard_struct();
LV_pth2.Discard_struct();
LV_pth3.Discard_struct();
LV_pth4.Discard_struct();
LV_pth5.Discard_struct();
LV_shadow_pt.Discard_struct();
LV_lt.Discard_struct();
}
}

}
}
