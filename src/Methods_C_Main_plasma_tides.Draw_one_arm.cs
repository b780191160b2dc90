/*
 * Draws one arm of a plot onto a canvas. It walks the sampled points of an elliptic orbit, pushes
 * each point along its rotated direction vector in proportion to the time left until the end year,
 * runs the result through a 3D transform and maps it into screen coordinates. The pass number
 * picks the side the arm leaves from, the speed factor, and the colour used when a lap closes.
 * Points outside the year window, off screen, too slow or too far away are skipped. Each accepted
 * point becomes a dot, a segment from the shared F_prev, or a sample gathered into rounds, using
 * state kept on the object behind THIS.hard_link.
 */
using AL4;
using System;
using System.Linq;
namespace EvviTor {
    public partial class Methods_C_Main_plasma_tides : Methods_C_Form_common {
        /// <summary>
        /// Walks the F_Points of X_orbit with a wrapping index; each point supplies a time f_T, a
        /// position f_X_LY/f_Y_LY, a radius f_R and a direction f_Dir. X_pass (1 to 4) chooses the
        /// offset side and the speed factor, and X_c is the canvas drawn on. Settings such as
        /// F_end_year, F_M_transform, F_box_size and F_center_pt are read from the shared object,
        /// so they must be set before the call. The call itself resets the round counter, the dot
        /// list and the dark counter before the first step.
        /// </summary>
        public virtual void M_draw_one_arm(Ref_obj X_orbit, long X_pass, Ref_obj X_c) {
            // Stays false until a point has been accepted, and is cleared on every skip for
            // distance, retrospective length or screen bounds. A segment is therefore drawn only
            // between two consecutive accepted points and never bridges such a gap.
            var F_has_prev = false;
            // Sum of F_Total_time over every completed lap. Each point's f_T counts only from the
            // start of the current lap, so the absolute time is f_T plus this value. For example,
            // after two laps of total time 5, a point with f_T 1.2 stands at 11.2 before scaling
            // by F_e_radius.
            var F_cumulated_time = 0d;
            // The index only grows, and each time it reaches F_Points.Count it is wrapped back by
            // subtracting the count once; since every increment is 1, it is back inside 0 to Count
            // minus 1 whenever a point is read.
            var F_orbital_idx = 0L; //Index into the ellipse of points.
            var F_e_radius = 0d;
            // Passes 1 and 3 set it to -1, and passes 2 and 4 set it to 1. Any other pass value
            // leaves it at 0, which zeroes both the direction offset and F_zz, so only the scaled
            // orbit position remains.
            var F_start_ell_idx = 0L; //In which direction is this orbit being passed? 1 or -1.
            // True when F_Draw_as is 2. Points are then collected into F_curr_round instead of
            // being stroked, and each finished lap is closed through M_finish_round.
            var F_draw_rounds = false;
            // Threshold in screen units: a segment is drawn only when the point has moved at least
            // 1 from F_prev along x or along y.
            var F_min_step = 0d;
            // Set true at the start of every step and set false only when the minimum-step test
            // rejects a segment. While it is false, F_prev is not moved at the end of the step, so
            // small moves add up until one of them reaches F_min_step.
            var F_drawn = false;
            // Reset to 0 by every accepted point but not by a jump. Once three misses have
            // occurred in a row, every further miss also jumps, until a point lands inside the
            // bounds.
            var F_attemps = 0L; //How many attempts to draw the point either outside the box or with a wrong speed.
            var F_step = 0L;
            var F_steps = 0L;
            //
            //The point on the ellipse.
            var F_Pt = C_Elliptic_orbit.St_e_point.New();
            var F_time_to_draw = 0d;
            var F_year = 0d;
            var F_di = 0d;
            var F_angle = 0d;
            var F_cos = 0d;
            var F_sin = 0d;
            var F_ku = 0d;
            var F_pf = 0d;
            var F_raw_x = 0d;
            var F_raw_y = 0d;
            var F_dist_ly = 0d;
            var F_m = C_Geometry.St_point.New();
            var F_xp = 0d;
            var F_P0 = C_Geometry.St_point.New();
            var F_Pt2 = C_Geometry.St_point.New();
            var F_length_in_ly = 0d;
            var F_xyz = 0d;
            var F_p = 0d;
            var F_jump = 0L;
            var F_m1 = C_Geometry.St_point.New();
            var F_m2 = C_Geometry.St_point.New();
            var F_mov = C_Geometry.St_point.New();
            var F_pp = C_Geometry.St_point.New();
            var F_pp2 = C_Geometry.St_point.New();
            var F_offset = 0L;
            var F_b = C_Geometry.St_point.New();
            var F_len = 0d;
            var F_dot = C_Geometry.St_point.New();
            var F_loc_b = C_Geometry.St_rect.New();
            var F_Str_dark_which = false;
            var F_rect = C_Geometry.St_rect.New();
            var F_Old_pt = C_Geometry.St_point.New();
            var F_P = C_Geometry.St_point.New();
            var F_x1 = 0d;
            var F_New_p = C_Geometry.St_point.New();
            var F_Old_p = C_Geometry.St_point.New();
            var F_line1 = C_Geometry.St_point.New();
            var F_line2 = C_Geometry.St_point.New();
            var F_line3 = C_Geometry.St_point.New();
            var F_line4 = C_Geometry.St_point.New();
            var F_line5 = C_Geometry.St_point.New();
            var F_rect2 = C_Geometry.St_rect.New();
            var F_gx = 0d;
            var F_gy = 0d;
            // F_xx and F_yy may be shifted sideways while drawing. These copies put them back in
            // finally blocks, so the F_prev update and the next step work from the unshifted
            // screen point.
            var F_saved_xx = 0d;
            var F_saved_yy = 0d;
            // Copies of pen width and foreground. Each drawing branch changes the canvas settings
            // for one segment and restores them in a finally, so one segment's settings never
            // carry over to the next point.
            var F_saved_pen = 0d;
            var F_saved_fore = 0L;
            var F_saved_pen2 = 0d;
            var F_saved_pen3 = 0d;
            var F_saved_fore2 = 0L;
            // Speed bucket: F_di divided by F_speed_max, times 10, truncated. It runs from 0 to 10
            // while F_di does not exceed F_speed_max, and it selects pen width and colour
            // blending.
            var F_sel = 0L;
            try {
                //
                F_has_prev = false;
                F_cumulated_time = 0;
                F_orbital_idx = 0;
                // The absolute value of F_per_scale turns accumulated orbit time into years; both
                // F_time_to_draw and F_year multiply by it. The signed F_per_scale still scales
                // the orbit positions further down.
                F_e_radius = C_Mathematics.M_abs(((C_Main_plasma_tides)THIS.hard_link.Obj).F_per_scale);
                switch (X_pass) {
                    case 1:
                    case 3:
                        F_start_ell_idx = -1;
                        break;
                    case 2:
                    case 4:
                        F_start_ell_idx = 1;
                        break;
                }
                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_round = 0;
                F_draw_rounds
                 = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as == 2;
                ((C_Main_plasma_tides)THIS.hard_link.Obj).F_All_dots.Clear();
                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_last_step_off = 0;
                //
                AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Last_pt_change, C_Geometry.St_point.New().Obj);
                ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change.Obj.write).f_X = 0;
                ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change.Obj.write).f_Y = 0;
                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_is_dark = 0;
                //
                F_min_step = 1;
                F_attemps = 0;
                //
                F_steps = (long)Math.Truncate(((C_Main_plasma_tides)THIS.hard_link.Obj).F_end_year);
                // The step budget is the whole part of F_end_year plus one; F_end_year 4.7 gives 5
                // steps, numbered 0 to 4. The loop can still stop earlier when a point's time
                // passes the end year, and the jump path moves F_step ahead by 9 extra.
                F_steps++;
                for (F_step = 0; F_step < F_steps; F_step++) {
                    // Takes the orbit point at the current index, through Clone, into F_Pt. Its
                    // f_T, positions, f_R and f_Dir drive everything computed in this step.
                    AL4.AL4_object.Object_assign_hard(ref F_Pt,
                    ((AL4.Structure_any)((C_Elliptic_orbit)X_orbit.Obj).F_Points.get_obj((int)F_orbital_idx).Obj).Clone().Obj);
                    F_Pt.Ref_dec_hard();
                    // Time left between this point and F_end_year, equal to F_end_year minus the
                    // F_year computed below. Example: cumulated time 2, f_T 0.5 and F_e_radius 3
                    // give a point year of 7.5, so with F_end_year 10 the time left is 2.5, and
                    // the offset below scales with 2.5.
                    F_time_to_draw
                     = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_end_year - (((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_T + F_cumulated_time) * F_e_radius;
                    // A negative remainder means the point lies past the end year. The loop stops
                    // here rather than skipping the point, so no later point of this arm is
                    // examined.
                    if (F_time_to_draw < 0) {
                        break;
                    }
                    F_drawn = true;
                    ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj.write).f_Last_i_pos = F_orbital_idx;
                    ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj.write).F_All_satellites
                    .set_obj((int)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat_index
                    , ((AL4.Structure_any)((AL4.Structure_any)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).Clone().Obj).Clone());
                    F_year = (F_cumulated_time + ((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_T) * F_e_radius;
                    // The year window runs from F_from_year up to F_end_year minus F_skip_years;
                    // with from 2, end 10 and skip 1, years 2 to 9 pass. Points outside the window
                    // only advance the index.
                    if (
                    F_year < ((C_Main_plasma_tides)THIS.hard_link.Obj).F_from_year
                    || F_year > ((C_Main_plasma_tides)THIS.hard_link.Obj).F_end_year - ((C_Main_plasma_tides)THIS.hard_link.Obj).F_skip_years
                    ) {
                        // Advancing the index is repeated on each path because each path ends the
                        // step. When the index reaches F_Points.Count it wraps to the start and
                        // the lap's F_Total_time is added to F_cumulated_time. For 360 points,
                        // index 359 moves to 360 and then back to 0, and later years grow by one
                        // full lap.
                        if (++F_orbital_idx >= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count) {
                            F_cumulated_time += ((C_Elliptic_orbit)X_orbit.Obj).F_Total_time;
                            F_orbital_idx -= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count;
                            // In rounds mode each completed lap is closed through M_finish_round,
                            // with F_fore1 for passes 1 and 3 and F_fore2 for passes 2 and 4;
                            // F_round counts the closed laps.
                            if (F_draw_rounds) {
                                if (AL4.AL4_system.ArrayContains(new long[] { 1, 3 }, X_pass)) {
                                    THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, X_pass);
                                } else {
                                    THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, X_pass);
                                }
                                //
                                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_round
                                 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_round + 1;
                            }
                        }
                        //
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_has_prev_in_out = false;
                        ((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_min.Clear();
                        ((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_max.Clear();
                    } else if (!((C_Main_plasma_tides)THIS.hard_link.Obj).F_show_spiral) {
                        if (++F_orbital_idx >= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count) {
                            F_cumulated_time += ((C_Elliptic_orbit)X_orbit.Obj).F_Total_time;
                            F_orbital_idx -= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count;
                            if (F_draw_rounds) {
                                if (AL4.AL4_system.ArrayContains(new long[] { 1, 3 }, X_pass)) {
                                    THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, X_pass);
                                } else {
                                    THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, X_pass);
                                }
                                //
                                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_round
                                 = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_round + 1;
                            }
                        }
                        //
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_has_prev_in_out = false;
                        ((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_min.Clear();
                        ((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_max.Clear();
                    } else {
                        // Speed factor: f_SpeedK for passes up to 2 and f_FinalK for passes above
                        // 2. Without deviations, a factor of zero or below ends the whole method
                        // at once, leaving the rest of the arm undrawn. With deviations, the
                        // factor is used as it is, whatever its sign.
                        if (!((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Show_deviations) {
                            F_di = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_SpeedK;
                            if (X_pass > 2) {
                                F_di = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_FinalK;
                            }
                            if (F_di <= 0) {
                                return;
                            }
                        } else {
                            F_di = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_SpeedK;
                            if (X_pass > 2) {
                                F_di = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_FinalK;
                            }
                        }
                        // Offset angle in degrees. Without deviations it is 90, turning f_Dir a
                        // quarter turn. With deviations, a positive eccentricity and an
                        // f_Deviation_final not near 0, it is interpolated along the radius;
                        // otherwise f_Deviation is used as a fixed angle.
                        if (!((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Show_deviations) {
                            F_angle = 90;
                        } else if (
                        ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Eccentricity > 0
                        && !C_Mathematics.M_Near(((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Deviation_final, 0)
                        ) {
                            // Normalised radius, 0 at F_Q_min and 1 at F_Q_max. Example:
                            // f_Deviation 10, f_Deviation_final 30 and f_R halfway between the
                            // extremes give 10 + 0.5 × 20 = 20 degrees.
                            F_angle
                             = AL4.AL4_system.Safe_div(((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_R - ((C_Elliptic_orbit)X_orbit.Obj).F_Q_min
                             , ((C_Elliptic_orbit)X_orbit.Obj).F_Q_max - ((C_Elliptic_orbit)X_orbit.Obj).F_Q_min);
                            F_angle
                             = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Deviation
                             + F_angle * (
                            ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Deviation_final
                             - ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Deviation
                             )
                             ;
                        } else {
                            F_angle = ((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_Deviation;
                        }
                        // F_crossing turns the angle back by 90 degrees. Without deviations the
                        // angle then becomes 0, and the offset runs along f_Dir instead of across
                        // it.
                        if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_crossing) {
                            F_angle -= 90;
                        }
                        // Degrees are converted to radians for the cosine and sine that rotate
                        // f_Dir by F_angle in the formulas below.
                        F_cos = C_Mathematics.M_cos(AL4.AL4_system.Safe_div(F_angle * C_Mathematics.M_pi(), 180));
                        // The scaled orbit position is pushed along f_Dir rotated by F_angle, by
                        // F_start_ell_idx × F_time_to_draw × F_di × F_xy_mul. Example: f_Dir (1,
                        // 0) at angle 90 rotates to about (0, 1), so the offset lies across the
                        // direction of travel. F_zz takes the root of the M_qq terms of f_Dir's
                        // two components, times the same sign, time and speed factor, then
                        // F_z_mul.
                        F_sin = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(F_angle * C_Mathematics.M_pi(), 180));
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx
                         = ((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_X_LY * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_per_scale;
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx
                         = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx + F_start_ell_idx * (
                        ((C_Geometry.St_point)((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_Dir.Obj).f_X * F_cos
                         - ((C_Geometry.St_point)((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_Dir.Obj).f_Y * F_sin
                        ) * F_time_to_draw * F_di * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xy_mul;
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy
                         = ((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_Y_LY * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_per_scale;
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy
                         = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy + F_start_ell_idx * (
                        ((C_Geometry.St_point)((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_Dir.Obj).f_X * F_sin
                         + ((C_Geometry.St_point)((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_Dir.Obj).f_Y * F_cos
                        ) * F_time_to_draw * F_di * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xy_mul;
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_zz
                         = F_start_ell_idx
                         * C_Mathematics.M_sqrt(
                        C_Main_plasma_tides.M_qq(((C_Geometry.St_point)((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_Dir.Obj).f_X)
                         + C_Main_plasma_tides.M_qq(((C_Geometry.St_point)((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_Dir.Obj).f_Y)
                        ) * F_time_to_draw * F_di;
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_zz
                         = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_zz * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_z_mul;
                        //
                        AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_v,
                        C_Matrix.M__Multiply3(C_Vector.M_Vector_3(
                        ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx
                        , ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy
                        , ((C_Main_plasma_tides)THIS.hard_link.Obj).F_zz
                        ), ((C_Main_plasma_tides)THIS.hard_link.Obj).F_M_transform).Obj);
                        ((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Ref_dec_hard();
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx
                         = ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(0);
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy
                         = -((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(1);
                        // After the vector (F_xx, F_yy, F_zz) passes through F_M_transform, F_xx
                        // takes entry 0 and F_yy takes entry 1 negated. The length of the
                        // transformed vector (the root of the squares of its three entries) is
                        // computed only when time distortion or a distance limit needs it.
                        if (
                        ((C_Main_plasma_tides)THIS.hard_link.Obj).F_time_distortion || ((C_Main_plasma_tides)THIS.hard_link.Obj).F_max_dist > 0
                        ) {
                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_dist
                             = C_Mathematics.M_sqrt(((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(0)
                             * ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(0)
                             + ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(1)
                             * ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(1)
                             + ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(2)
                             * ((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(2));
                            // Points farther away than a positive F_max_dist are skipped and break
                            // the line. A limit of 0 or below disables this test.
                            if (0 < ((C_Main_plasma_tides)THIS.hard_link.Obj).F_max_dist && ((C_Main_plasma_tides)THIS.hard_link.Obj).F_max_dist < ((C_Main_plasma_tides)THIS.hard_link.Obj).F_dist) {
                                F_has_prev = false;
                                if (++F_orbital_idx >= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count) {
                                    F_cumulated_time += ((C_Elliptic_orbit)X_orbit.Obj).F_Total_time;
                                    F_orbital_idx -= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count;
                                    if (F_draw_rounds) {
                                        if (AL4.AL4_system.ArrayContains(new long[] { 1, 3 }, X_pass)) {
                                            THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, X_pass);
                                        } else {
                                            THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, X_pass);
                                        }
                                        //
                                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_round
                                         = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_round + 1;
                                    }
                                }
                                //
                                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_has_prev_in_out = false;
                                ((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_min.Clear();
                                ((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_max.Clear();
                                continue;
                            }
                            // Time distortion scales x and y by (1/F_di) / (1/F_di + ku), where ku
                            // is entry 2 negated over the length and so lies between -1 and 1.
                            // Example: F_di 0.5 and ku 0.5 give 2 / 2.5 = 0.8, pulling the point
                            // 20 percent toward the transformed origin; ku -0.5 gives 2 / 1.5 and
                            // pushes it out instead.
                            if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_time_distortion) {
                                F_ku
                                 = AL4.AL4_system.Safe_div(-((C_Vector)((C_Main_plasma_tides)THIS.hard_link.Obj).F_v.Obj).Do.M_(2), ((C_Main_plasma_tides)THIS.hard_link.Obj).F_dist);
                                F_pf = AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(1, F_di), AL4.AL4_system.Safe_div(1, F_di) + F_ku);
                                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx * F_pf;
                                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy * F_pf;
                            }
                        }
                        //
                        F_raw_x = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                        // Raw copies are kept before F_xx and F_yy are mapped to the screen as
                        // value / F_box_size × F_scale_size + F_center_pt. For example, 50 with
                        // box 100, scale 400 and centre x 200 maps to 400. Dot spacing, dark
                        // switching and the Draw_as 3 side switch all measure distances in the raw
                        // units, so they do not depend on box size, scale or centre.
                        F_raw_y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                        //
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx
                         = AL4.AL4_system.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size) * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_scale_size
                         + ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_X;
                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy
                         = AL4.AL4_system.Safe_div(((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_box_size) * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_scale_size
                         + ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt.Obj).f_Y;
                        //
                        if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Retrospective) {
                            // Retrospective mode moves the point along the straight line from
                            // (F_xx0, F_yy0) to it. F_dist_ly is the screen distance from F_sun to
                            // the point, converted with F_scale_ly_per_pt.
                            AL4.AL4_object.Object_assign_hard(ref F_m, C_Geometry.St_point.New().Obj);
                            ((C_Geometry.St_point)F_m.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                            ((C_Geometry.St_point)F_m.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                            F_dist_ly
                             = C_Geometry.M_Distance(((C_Main_plasma_tides)THIS.hard_link.Obj).F_sun, F_m)
                             * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_scale_ly_per_pt;
                            //
                            AL4.AL4_object.Object_assign_hard(ref F_P0, C_Geometry.St_point.New().Obj);
                            ((C_Geometry.St_point)F_P0.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                            ((C_Geometry.St_point)F_P0.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                            AL4.AL4_object.Object_assign_hard(ref F_Pt2, C_Geometry.St_point.New().Obj);
                            ((C_Geometry.St_point)F_Pt2.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx0;
                            ((C_Geometry.St_point)F_Pt2.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy0;
                            F_xp = C_Geometry.M_Distance(F_P0, F_Pt2);
                            // F_length_in_ly is the screen distance between the point and (F_xx0,
                            // F_yy0) in the same units, divided by F_di. The point is then placed
                            // at the fraction (length − distance) / length of the way from (F_xx0,
                            // F_yy0) toward it; length 10 and distance 4 put it 60 percent of the
                            // way.
                            F_length_in_ly = AL4.AL4_system.Safe_div(F_xp * ((C_Main_plasma_tides)THIS.hard_link.Obj).F_scale_ly_per_pt, F_di);
                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx
                             = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx0
                             + AL4.AL4_system.Safe_div((((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx0) * (F_length_in_ly - F_dist_ly), F_length_in_ly);
                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy
                             = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy0
                             + AL4.AL4_system.Safe_div((((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy0) * (F_length_in_ly - F_dist_ly), F_length_in_ly);
                            // When the distance exceeds the length, the fraction is negative and
                            // the point would land behind (F_xx0, F_yy0). Such points are skipped
                            // and break the line instead.
                            if (F_dist_ly > F_length_in_ly) {
                                F_has_prev = false;
                                if (++F_orbital_idx >= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count) {
                                    F_cumulated_time += ((C_Elliptic_orbit)X_orbit.Obj).F_Total_time;
                                    F_orbital_idx -= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count;
                                    if (F_draw_rounds) {
                                        if (AL4.AL4_system.ArrayContains(new long[] { 1, 3 }, X_pass)) {
                                            THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, X_pass);
                                        } else {
                                            THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, X_pass);
                                        }
                                        //
                                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_round
                                         = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_round + 1;
                                    }
                                }
                                //
                                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_has_prev_in_out = false;
                                ((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_min.Clear();
                                ((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_max.Clear();
                                continue;
                            }
                        }
                        //
                        //Checking of being over the screen for FORWARD (speed) calculations.
                        F_xyz = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                        F_p = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                        // F_Scale_up_shift replaces both tested coordinates by 0. That lies inside
                        // the margin for any non-negative F_ww and F_h_box, so only the minimum
                        // speed test can then reject the point.
                        if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Scale_up_shift) {
                            F_xyz = 0;
                            F_p = 0;
                        }
                        // The accepted area is widened by 100 on each side: x from -100 to F_ww +
                        // 100 and y from -100 to F_h_box + 100. A speed factor below F_min_speed
                        // is rejected even for a point on screen.
                        if (
                        F_xyz < -100 || F_xyz > ((C_Main_plasma_tides)THIS.hard_link.Obj).F_ww + 100
                        || F_p < -100 || F_p > ((C_Main_plasma_tides)THIS.hard_link.Obj).F_h_box + 100
                        || F_di < ((C_Main_plasma_tides)THIS.hard_link.Obj).F_min_speed
                        ) { //the point is not on the screen so continue with the next one.
                            F_has_prev = false;
                            if (++F_orbital_idx >= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count) {
                                F_cumulated_time += ((C_Elliptic_orbit)X_orbit.Obj).F_Total_time;
                                F_orbital_idx -= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count;
                                if (F_draw_rounds) {
                                    if (AL4.AL4_system.ArrayContains(new long[] { 1, 3 }, X_pass)) {
                                        THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, X_pass);
                                    } else {
                                        THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, X_pass);
                                    }
                                    //
                                    ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_round
                                     = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_round + 1;
                                }
                            }
                            //
                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_has_prev_in_out = false;
                            ((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_min.Clear();
                            ((C_Main_plasma_tides)THIS.hard_link.Obj).F_diff_last_max.Clear();
                            // Counts consecutive misses. From the third miss on, each miss also
                            // advances the index by ten more points and F_step by 9. With the
                            // loop's own increment, one such miss costs 10 steps while covering 11
                            // orbit points.
                            ++F_attemps;
                            if (F_attemps > 2) { //The rest after 3 attempts we are doing by jump.
                                // Each of the ten extra advances checks for a wrap, so a jump
                                // across the end of F_Points still adds F_Total_time, and in
                                // rounds mode it still closes the round.
                                for (F_jump = 1; F_jump <= 10; F_jump++) {
                                    if (++F_orbital_idx >= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count) {
                                        F_cumulated_time += ((C_Elliptic_orbit)X_orbit.Obj).F_Total_time;
                                        F_orbital_idx -= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count;
                                        if (F_draw_rounds) {
                                            if (AL4.AL4_system.ArrayContains(new long[] { 1, 3 }, X_pass)) {
                                                THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, X_pass);
                                            } else {
                                                THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, X_pass);
                                            }
                                            //
                                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_round
                                             = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_round + 1;
                                        }
                                    }
                                }
                                //
                                F_step += System.Math.Max(0, 9);
                            }
                        } else { //The point is inside of box/boundaries, so take it as already the right one.
                            // An accepted point ends any run of misses, so the next miss starts
                            // counting from one again.
                            F_attemps = 0;
                            // With F_do_calc set, M_calculations_one_point receives the screen
                            // point, (F_xx0, F_yy0) and the canvas before anything is drawn for
                            // this point.
                            if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_do_calc) {
                                AL4.AL4_object.Object_assign_hard(ref F_m1, C_Geometry.St_point.New().Obj);
                                ((C_Geometry.St_point)F_m1.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                ((C_Geometry.St_point)F_m1.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                AL4.AL4_object.Object_assign_hard(ref F_m2, C_Geometry.St_point.New().Obj);
                                ((C_Geometry.St_point)F_m2.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx0;
                                ((C_Geometry.St_point)F_m2.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy0;
                                THIS.Do.M_calculations_one_point(F_m1, F_m2, X_c);
                            }
                            // With F_Store_dots set, a clone of every accepted screen point is
                            // appended to F_All_dots, which this call emptied at its start.
                            if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_Store_dots) {
                                AL4.AL4_object.Object_assign_hard(ref F_mov, C_Geometry.St_point.New().Obj);
                                ((C_Geometry.St_point)F_mov.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                ((C_Geometry.St_point)F_mov.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_All_dots.Add(((AL4.Structure_any)F_mov.Obj).Clone());
                            }
                            // Code from here to the matching finally blocks may move F_xx and
                            // F_yy. These two outer finally blocks restore them even when a
                            // continue leaves the step early, so later steps never see a shifted
                            // point.
                            F_saved_xx = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                            try {
                                F_saved_yy = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                try {
                                    // Draw_as 3 and above offset the line sideways. F_is_dark is
                                    // raised each time the raw point is 1000 or more from
                                    // F_Last_pt_change, which then moves to the raw point, so the
                                    // side flips after each 1000 raw units travelled.
                                    if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as >= 3) {
                                        AL4.AL4_object.Object_assign_hard(ref F_pp, C_Geometry.St_point.New().Obj);
                                        ((C_Geometry.St_point)F_pp.Obj.write).f_X = F_raw_x;
                                        ((C_Geometry.St_point)F_pp.Obj.write).f_Y = F_raw_y;
                                        //
                                        if (C_Geometry.M_Distance(F_pp, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change) >= 1000) {
                                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_is_dark
                                             = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_is_dark + 1;
                                            AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Last_pt_change, C_Geometry.St_point.New().Obj);
                                            ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change.Obj.write).f_X = F_raw_x;
                                            ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change.Obj.write).f_Y = F_raw_y;
                                        }
                                        AL4.AL4_object.Object_assign_hard(ref F_pp2, C_Geometry.St_point.New().Obj);
                                        ((C_Geometry.St_point)F_pp2.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                        ((C_Geometry.St_point)F_pp2.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                        // Points within 10 of F_center_pt are left unshifted.
                                        // Otherwise the offset is 2 for an even F_is_dark and -2
                                        // for an odd one; Draw_as 4 turns ±2 into ±5 by halving
                                        // and multiplying by 5.
                                        if (C_Geometry.M_Distance(((C_Main_plasma_tides)THIS.hard_link.Obj).F_center_pt, F_pp2) > 10) {
                                            if (AL4.AL4_system.Safe_rest(((C_Main_plasma_tides)THIS.hard_link.Obj).F_is_dark, 2) == 0) {
                                                F_offset = 2;
                                            } else {
                                                F_offset = -2;
                                            }
                                            if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as == 4) {
                                                F_offset = AL4.AL4_system.Safe_div_int(F_offset, 2) * 5;
                                            }
                                            // F_b starts as the step from F_prev to the point and
                                            // then becomes its perpendicular (-y, x), scaled to
                                            // length F_offset. Example: step (3, 4) has length 5,
                                            // so offset 2 gives (-1.6, 1.2).
                                            AL4.AL4_object.Object_assign_hard(ref F_b, C_Geometry.M_Pt(((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_X,
                                            ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_Y).Obj);
                                            F_b.Ref_dec_hard();
                                            F_len = C_Mathematics.M_sqrt(C_Main_plasma_tides.M_qq(((C_Geometry.St_point)F_b.Obj).f_X) + C_Main_plasma_tides.M_qq(((C_Geometry.St_point)F_b.Obj).f_Y));
                                            AL4.AL4_object.Object_assign_hard(ref F_b, C_Geometry.M_Pt(AL4.AL4_system.Safe_div(-((C_Geometry.St_point)F_b.Obj).f_Y, F_len) * F_offset,
                                            AL4.AL4_system.Safe_div(((C_Geometry.St_point)F_b.Obj).f_X, F_len) * F_offset).Obj);
                                            F_b.Ref_dec_hard();
                                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx
                                             = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx + ((C_Geometry.St_point)F_b.Obj).f_X;
                                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy
                                             = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy + ((C_Geometry.St_point)F_b.Obj).f_Y;
                                            // F_prev moves by the same vector, so the segment
                                            // drawn later is shifted as a whole and stays parallel
                                            // to the unshifted one. F_last_offset_p records the
                                            // offset used.
                                            AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_prev,
                                            C_Geometry.M_Pt(((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_X + ((C_Geometry.St_point)F_b.Obj).f_X,
                                            ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_Y + ((C_Geometry.St_point)F_b.Obj).f_Y).Obj);
                                            ((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Ref_dec_hard();
                                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_last_offset_p = F_offset;
                                        }
                                    }
                                    //
                                    if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_draw_dots > 0) {
                                        // Dot placement has two modes. In distance mode (negative
                                        // F_each_10_000, Draw_as 3 or above, or negative Draw_as)
                                        // dots are spaced by raw distance; otherwise one dot is
                                        // drawn on every F_draw_dots-th step.
                                        if (
                                        ((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000 < 0 || ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as >= 3
                                        || ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as < 0
                                        ) {
                                            AL4.AL4_object.Object_assign_hard(ref F_dot, C_Geometry.St_point.New().Obj);
                                            ((C_Geometry.St_point)F_dot.Obj.write).f_X = F_raw_x;
                                            ((C_Geometry.St_point)F_dot.Obj.write).f_Y = F_raw_y;
                                            // A 1 by 1 rectangle centred on the screen point is
                                            // drawn when the raw point is at least F_draw_dots
                                            // from F_Last_pt_change, which then moves there. The
                                            // dark switching moves the same reference, so either
                                            // one can restart the spacing.
                                            if (C_Geometry.M_Distance(F_dot, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change) >= ((C_Main_plasma_tides)THIS.hard_link.Obj).F_draw_dots) {
                                                AL4.AL4_object.Object_assign_hard(ref F_loc_b, C_Geometry.St_rect.New().Obj);
                                                AL4.AL4_object.Object_assign_hard(
                                                ref ((C_Geometry.St_rect)F_loc_b.Obj.write).f_Loc,
                                                C_Geometry.M_Pt(((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - 0.5,
                                                ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - 0.5).Obj
                                                );
                                                ((C_Geometry.St_rect)F_loc_b.Obj).f_Loc.Ref_dec_hard();
                                                ((C_Geometry.St_rect)F_loc_b.Obj.write).f_Width = 1;
                                                ((C_Geometry.St_rect)F_loc_b.Obj.write).f_Height = 1;
                                                ((C_Canvas)X_c.Obj).Do.M_Rect(F_loc_b);
                                                AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Last_pt_change, C_Geometry.St_point.New().Obj);
                                                ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change.Obj.write).f_X = F_raw_x;
                                                ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change.Obj.write).f_Y = F_raw_y;
                                            }
                                            // True for any positive Draw_as; it then suppresses
                                            // the segment drawing below, so dots take the place of
                                            // segments. It is only assigned inside the dots
                                            // branch, so its value carries into later steps.
                                            F_Str_dark_which
                                             = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as > 0;
                                        } else {
                                            // Here the step counter picks the dots: with
                                            // F_draw_dots 5, steps 0, 5, 10 and so on each get
                                            // one, and steps passed over by a jump never do.
                                            if (
                                             AL4.AL4_system.Safe_rest(F_step, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_draw_dots)
                                             == 0
                                            ) {
                                                AL4.AL4_object.Object_assign_hard(ref F_rect, C_Geometry.St_rect.New().Obj);
                                                AL4.AL4_object.Object_assign_hard(
                                                ref ((C_Geometry.St_rect)F_rect.Obj.write).f_Loc,
                                                C_Geometry.M_Pt(((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - 0.5,
                                                ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - 0.5).Obj
                                                );
                                                ((C_Geometry.St_rect)F_rect.Obj).f_Loc.Ref_dec_hard();
                                                ((C_Geometry.St_rect)F_rect.Obj.write).f_Width = 1;
                                                ((C_Geometry.St_rect)F_rect.Obj.write).f_Height = 1;
                                                ((C_Canvas)X_c.Obj).Do.M_Rect(F_rect);
                                            }
                                            F_Str_dark_which
                                             = ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as > 0;
                                        }
                                    }
                                    //
                                    if (!F_Str_dark_which && F_has_prev != false) { //Draw the line
                                        // The segment branch needs a previous accepted point. For
                                        // Draw_as below 3 with a negative F_each_10_000, F_is_dark
                                        // is raised each time the raw point is at least
                                        // -F_each_10_000 from F_Last_pt_change; -500 switches
                                        // every 500 raw units.
                                        AL4.AL4_object.Object_assign_hard(ref F_Old_pt, C_Geometry.St_point.New().Obj);
                                        ((C_Geometry.St_point)F_Old_pt.Obj.write).f_X = F_raw_x;
                                        ((C_Geometry.St_point)F_Old_pt.Obj.write).f_Y = F_raw_y;
                                        //
                                        if (
                                         ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Draw_as < 3 && ((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000 < 0
                                         && C_Geometry.M_Distance(F_Old_pt, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change) >= -((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000
                                        ) {
                                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_is_dark
                                             = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_is_dark + 1;
                                            //
                                            AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_Last_pt_change, C_Geometry.St_point.New().Obj);
                                            ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change.Obj.write).f_X = F_raw_x;
                                            ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Last_pt_change.Obj.write).f_Y = F_raw_y;
                                        } else if (
                                         ((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000 > 0
                                         && AL4.AL4_system.Safe_rest(C_Mathematics.M_Absolute_number(AL4.AL4_system.Safe_div_int(((long)Math.Truncate(((C_Elliptic_orbit.St_e_point)F_Pt.Obj).f_T)), ((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000)), 2)
                                         == 1
                                        ) {
                                            ((C_Canvas)X_c.Obj.write).F_Foreground = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2;
                                            //
                                            if (
                                            ((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Dont_draw_dark
                                            && ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2 != ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1
                                            ) {
                                                // A positive F_each_10_000 picks the colour by time.
                                                // The whole part of f_T divided by it gives F_fore2
                                                // when odd and F_fore1 when even: with 100, f_T 150
                                                // gives 1 (odd) and 250 gives 2 (even). With
                                                // F_Dont_draw_dark and two distinct colours, an odd
                                                // block is not drawn; F_prev and F_has_prev move to
                                                // the point, the index advances and the step ends.
                                                F_has_prev = true;
                                                //
                                                AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_prev, C_Geometry.St_point.New().Obj);
                                                ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                                ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                                //
                                                if (++F_orbital_idx >= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count) {
                                                    F_cumulated_time += ((C_Elliptic_orbit)X_orbit.Obj).F_Total_time;
                                                    F_orbital_idx -= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count;
                                                    if (F_draw_rounds) {
                                                        if (AL4.AL4_system.ArrayContains(new long[] { 1, 3 }, X_pass)) {
                                                            THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, X_pass);
                                                        } else {
                                                            THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, X_pass);
                                                        }
                                                        //
                                                        ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_round
                                                         = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_round + 1;
                                                    }
                                                }
                                                //
                                                continue;
                                            }
                                        } else if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000 >= 0) {
                                            ((C_Canvas)X_c.Obj.write).F_Foreground = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1;
                                        }
                                        //
                                        if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000 < 0) {
                                            // With a negative F_each_10_000 the colour follows
                                            // F_is_dark: odd counts use F_fore2. For exactly
                                            // -4000, every count that is not a multiple of 4 uses
                                            // F_fore2, so counts 1, 2 and 3 are dark while 0 and 4
                                            // are bright.
                                            if (
                                            (AL4.AL4_system.Safe_rest(((C_Main_plasma_tides)THIS.hard_link.Obj).F_is_dark, 2) != 0
                                            && ((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000 != -4000)
                                             || (
                                            AL4.AL4_system.Safe_rest(((C_Main_plasma_tides)THIS.hard_link.Obj).F_is_dark, 4) != 0
                                            && ((C_Main_plasma_tides)THIS.hard_link.Obj).F_each_10_000 == -4000
                                            )
                                            ) {
                                                if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Dont_draw_dark) {
                                                    // With F_Dont_draw_dark the dark stretch is not
                                                    // drawn. F_prev follows each dark point, so the
                                                    // first bright segment starts from the last dark
                                                    // point.
                                                    F_has_prev = true;
                                                    //
                                                    AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_prev, C_Geometry.St_point.New().Obj);
                                                    ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                                    ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                                    //
                                                    if (++F_orbital_idx >= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count) {
                                                        F_cumulated_time += ((C_Elliptic_orbit)X_orbit.Obj).F_Total_time;
                                                        F_orbital_idx -= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count;
                                                        if (F_draw_rounds) {
                                                            if (AL4.AL4_system.ArrayContains(new long[] { 1, 3 }, X_pass)) {
                                                                THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, X_pass);
                                                            } else {
                                                                THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, X_pass);
                                                            }
                                                            //
                                                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_round
                                                             = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_round + 1;
                                                        }
                                                    }
                                                    //
                                                    continue;
                                                }
                                                ((C_Canvas)X_c.Obj.write).F_Foreground = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2;
                                            } else {
                                                ((C_Canvas)X_c.Obj.write).F_Foreground = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1;
                                            }
                                        }
                                        //
                                        if (F_draw_rounds) {
                                            // Rounds mode only collects the screen point into
                                            // F_curr_round. Nothing is stroked here; laps are
                                            // closed by M_finish_round when the index wraps, and
                                            // F_drawn stays true.
                                            AL4.AL4_object.Object_assign_hard(ref F_P, C_Geometry.St_point.New().Obj);
                                            ((C_Geometry.St_point)F_P.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                            ((C_Geometry.St_point)F_P.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                            ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_curr_round.Add(((AL4.Structure_any)F_P.Obj).Clone());
                                        } else if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_bright_by_k) {
                                            // Speed shading scales the pen width by the F_sel
                                            // bucket: 0.25 for bucket 0, 0.4 for 1 and 2, 0.5 for
                                            // 3 and 4, 0.75 for 5 to 7, and unchanged from 8 up.
                                            // F_saved_pen restores the width after this segment.
                                            F_saved_pen = ((C_Canvas)X_c.Obj).F_Pen_width;
                                            try {
                                                // Example: F_di 0.33 and F_speed_max 1 give 3.3,
                                                // truncated to bucket 3, so the pen becomes half as
                                                // wide.
                                                F_sel = (long)Math.Truncate(AL4.AL4_system.Safe_div(F_di, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_speed_max) * 10);
                                                switch (F_sel) {
                                                    case 0:
                                                        ((C_Canvas)X_c.Obj.write).F_Pen_width = ((C_Canvas)X_c.Obj).F_Pen_width * 0.25;
                                                        break;
                                                    case 1:
                                                    case 2:
                                                        ((C_Canvas)X_c.Obj.write).F_Pen_width = ((C_Canvas)X_c.Obj).F_Pen_width * 0.4;
                                                        break;
                                                    case 3:
                                                    case 4:
                                                        ((C_Canvas)X_c.Obj.write).F_Pen_width = ((C_Canvas)X_c.Obj).F_Pen_width * 0.5;
                                                        break;
                                                    case 5:
                                                    case 6:
                                                    case 7:
                                                        ((C_Canvas)X_c.Obj.write).F_Pen_width = ((C_Canvas)X_c.Obj).F_Pen_width * 0.75;
                                                        break;
                                                }
                                                //
                                                if (((C_Satellite_param.St_satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_sat.Obj).f_FinalK > 0) {
                                                    // When f_FinalK is positive the colour is also
                                                    // blended. Buckets 0 to 2 mix 25, 50 and 75 percent
                                                    // with one constant, and buckets 5 to 10 mix 75 down
                                                    // to 50 percent with another; buckets 3, 4 and above
                                                    // 10 keep the colour.
                                                    F_sel = (long)Math.Truncate(AL4.AL4_system.Safe_div(F_di, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_speed_max) * 10);
                                                    switch (F_sel) {
                                                        case 0:
                                                            ((C_Canvas)X_c.Obj.write).F_Foreground
                                                             = C_Canvas.M_Mix_percents(((C_Canvas)X_c.Obj).F_Foreground, 4278190080L, 25);
                                                            break;
                                                        case 1:
                                                            ((C_Canvas)X_c.Obj.write).F_Foreground
                                                             = C_Canvas.M_Mix_percents(((C_Canvas)X_c.Obj).F_Foreground, 4278190080L, 50);
                                                            break;
                                                        case 2:
                                                            ((C_Canvas)X_c.Obj.write).F_Foreground
                                                             = C_Canvas.M_Mix_percents(((C_Canvas)X_c.Obj).F_Foreground, 4278190080L, 75);
                                                            break;
                                                        case 5:
                                                            ((C_Canvas)X_c.Obj.write).F_Foreground
                                                             = C_Canvas.M_Mix_percents(((C_Canvas)X_c.Obj).F_Foreground, 4294967295L, 75);
                                                            break;
                                                        case 6:
                                                            ((C_Canvas)X_c.Obj.write).F_Foreground
                                                             = C_Canvas.M_Mix_percents(((C_Canvas)X_c.Obj).F_Foreground, 4294967295L, 70);
                                                            break;
                                                        case 7:
                                                            ((C_Canvas)X_c.Obj.write).F_Foreground
                                                             = C_Canvas.M_Mix_percents(((C_Canvas)X_c.Obj).F_Foreground, 4294967295L, 65);
                                                            break;
                                                        case 8:
                                                            ((C_Canvas)X_c.Obj.write).F_Foreground
                                                             = C_Canvas.M_Mix_percents(((C_Canvas)X_c.Obj).F_Foreground, 4294967295L, 60);
                                                            break;
                                                        case 9:
                                                            ((C_Canvas)X_c.Obj.write).F_Foreground
                                                             = C_Canvas.M_Mix_percents(((C_Canvas)X_c.Obj).F_Foreground, 4294967295L, 55);
                                                            break;
                                                        case 10:
                                                            ((C_Canvas)X_c.Obj.write).F_Foreground
                                                             = C_Canvas.M_Mix_percents(((C_Canvas)X_c.Obj).F_Foreground, 4294967295L, 50);
                                                            break;
                                                    }
                                                }
                                                //
                                                if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_glove > 0) {
                                                    // A positive F_glove first draws a backing stroke in
                                                    // a constant colour (a different constant above 2),
                                                    // with the transparency mask applied. Its colour and
                                                    // width are then restored, and the main stroke is
                                                    // drawn one unit narrower (not below 0). With
                                                    // F_glove 1 to 3 the backing, at full width, shows
                                                    // along the edges of the main stroke.
                                                    F_saved_fore = ((C_Canvas)X_c.Obj).F_Foreground;
                                                    try {
                                                        ((C_Canvas)X_c.Obj.write).F_Foreground = 4294967295L;
                                                        F_saved_pen2 = ((C_Canvas)X_c.Obj).F_Pen_width;
                                                        try {
                                                            if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_glove > 2) {
                                                                ((C_Canvas)X_c.Obj.write).F_Foreground = 4278190080L;
                                                            }
                                                            if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transp != 0) {
                                                                ((C_Canvas)X_c.Obj.write).F_Foreground
                                                                 = ((((C_Canvas)X_c.Obj).F_Foreground & 16777215L) | ((C_Main_plasma_tides)THIS.hard_link.Obj).F_transp_mask);
                                                            }
                                                            // F_glove 4 draws the backing one unit narrower and
                                                            // shifts both of its ends by one pixel, converted
                                                            // with M_Pixels_to_points, in x and y, so it appears
                                                            // as an offset copy of the segment.
                                                            if (((C_Main_plasma_tides)THIS.hard_link.Obj).F_glove == 4) {
                                                                ((C_Canvas)X_c.Obj.write).F_Pen_width = C_Sorting.M_Maximum_of_two_values(((C_Canvas)X_c.Obj).F_Pen_width - 1, 0d);
                                                                F_x1 = C_Canvas.M_Pixels_to_points(1);
                                                                F_gx = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx + F_x1;
                                                                F_gy = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy + F_x1;
                                                                AL4.AL4_object.Object_assign_hard(ref F_New_p, C_Geometry.St_point.New().Obj);
                                                                ((C_Geometry.St_point)F_New_p.Obj.write).f_X = F_gx;
                                                                ((C_Geometry.St_point)F_New_p.Obj.write).f_Y = F_gy;
                                                                AL4.AL4_object.Object_assign_hard(ref F_Old_p, C_Geometry.M_Offset(((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev, F_x1, F_x1).Obj);
                                                                F_Old_p.Ref_dec_hard();
                                                                ((C_Canvas)X_c.Obj).Do.M_Line(F_New_p, F_Old_p);
                                                            } else {
                                                                AL4.AL4_object.Object_assign_hard(ref F_line1, C_Geometry.St_point.New().Obj);
                                                                ((C_Geometry.St_point)F_line1.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                                                ((C_Geometry.St_point)F_line1.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                                                ((C_Canvas)X_c.Obj).Do.M_Line(F_line1, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev);
                                                            }
                                                        } finally {
                                                            ((C_Canvas)X_c.Obj.write).F_Pen_width = F_saved_pen2;
                                                        }
                                                    } finally {
                                                        ((C_Canvas)X_c.Obj.write).F_Foreground = F_saved_fore;
                                                    }
                                                    ((C_Canvas)X_c.Obj.write).F_Pen_width = C_Sorting.M_Maximum_of_two_values(((C_Canvas)X_c.Obj).F_Pen_width - 1, 0d);
                                                }
                                                // Transparency mask: when F_Transp is nonzero, the
                                                // foreground bits above the low 24 are cleared and
                                                // F_transp_mask is ORed in.
                                                if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transp != 0) {
                                                    ((C_Canvas)X_c.Obj.write).F_Foreground
                                                     = ((((C_Canvas)X_c.Obj).F_Foreground & 16777215L) | ((C_Main_plasma_tides)THIS.hard_link.Obj).F_transp_mask);
                                                }
                                                // Minimum step: the segment is skipped when both
                                                // |dx| and |dy| to F_prev are below F_min_step.
                                                // Example: F_prev (10, 10) and point (10.4, 10.6)
                                                // are skipped, and F_drawn false keeps F_prev at
                                                // (10, 10). The next point (10.9, 11.2) is then
                                                // drawn from there.
                                                if (C_Mathematics.M_abs(((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_X) < F_min_step
                                                 && F_min_step > C_Mathematics.M_abs(((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_Y)
                                                ) {
                                                    F_drawn = false;
                                                } else {
                                                    F_drawn = true;
                                                    AL4.AL4_object.Object_assign_hard(ref F_line2, C_Geometry.St_point.New().Obj);
                                                    ((C_Geometry.St_point)F_line2.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                                    ((C_Geometry.St_point)F_line2.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                                    ((C_Canvas)X_c.Obj).Do.M_Line(F_line2, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev);
                                                }
                                            } finally {
                                                ((C_Canvas)X_c.Obj.write).F_Pen_width = F_saved_pen;
                                            }
                                        } else if (((C_Canvas)X_c.Obj).F_Pen_width >= 5 && ((C_Main_plasma_tides)THIS.hard_link.Obj).F_glove < 4) {
                                            // A pen of width 5 or more without glove 4 gets two
                                            // passes. The first uses a constant colour at one unit
                                            // narrower; the second uses the restored foreground at
                                            // three units narrower, so pen 6 gives widths 5 and 3.
                                            F_saved_pen3 = ((C_Canvas)X_c.Obj).F_Pen_width;
                                            try {
                                                ((C_Canvas)X_c.Obj.write).F_Pen_width
                                                 = ((C_Canvas)X_c.Obj).F_Pen_width - 1;
                                                F_saved_fore2 = ((C_Canvas)X_c.Obj).F_Foreground;
                                                try {
                                                    ((C_Canvas)X_c.Obj.write).F_Foreground = 4294967295L;
                                                    if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transp != 0) {
                                                        ((C_Canvas)X_c.Obj.write).F_Foreground
                                                         = ((((C_Canvas)X_c.Obj).F_Foreground & 16777215L) | ((C_Main_plasma_tides)THIS.hard_link.Obj).F_transp_mask);
                                                    }
                                                    // Both passes run the same minimum-step test against
                                                    // one shared F_prev, so F_drawn reflects the second
                                                    // pass.
                                                    if (C_Mathematics.M_abs(((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_X) < F_min_step
                                                     && F_min_step > C_Mathematics.M_abs(((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_Y)
                                                    ) {
                                                        F_drawn = false;
                                                    } else {
                                                        F_drawn = true;
                                                        AL4.AL4_object.Object_assign_hard(ref F_line3, C_Geometry.St_point.New().Obj);
                                                        ((C_Geometry.St_point)F_line3.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                                        ((C_Geometry.St_point)F_line3.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                                        ((C_Canvas)X_c.Obj).Do.M_Line(F_line3, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev);
                                                    }
                                                } finally {
                                                    ((C_Canvas)X_c.Obj.write).F_Foreground = F_saved_fore2;
                                                }
                                                ((C_Canvas)X_c.Obj.write).F_Pen_width = ((C_Canvas)X_c.Obj).F_Pen_width - 2;
                                                if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transp != 0) {
                                                    ((C_Canvas)X_c.Obj.write).F_Foreground
                                                     = ((((C_Canvas)X_c.Obj).F_Foreground & 16777215L) | ((C_Main_plasma_tides)THIS.hard_link.Obj).F_transp_mask);
                                                }
                                                if (C_Mathematics.M_abs(((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_X) < F_min_step
                                                 && F_min_step > C_Mathematics.M_abs(((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_Y)
                                                ) {
                                                    F_drawn = false;
                                                } else {
                                                    F_drawn = true;
                                                    AL4.AL4_object.Object_assign_hard(ref F_line4, C_Geometry.St_point.New().Obj);
                                                    ((C_Geometry.St_point)F_line4.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                                    ((C_Geometry.St_point)F_line4.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                                    ((C_Canvas)X_c.Obj).Do.M_Line(F_line4, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev);
                                                }
                                            } finally {
                                                ((C_Canvas)X_c.Obj.write).F_Pen_width = F_saved_pen3;
                                            }
                                        } else {
                                            // Plain case: one stroke from F_prev in the current
                                            // foreground, masked when F_Transp is set.
                                            if (((C_Satellite_param)((C_Main_plasma_tides)THIS.hard_link.Obj).F_Satellite_param.Obj).F_Transp != 0) {
                                                ((C_Canvas)X_c.Obj.write).F_Foreground
                                                 = ((((C_Canvas)X_c.Obj).F_Foreground & 16777215L) | ((C_Main_plasma_tides)THIS.hard_link.Obj).F_transp_mask);
                                            }
                                            if (C_Mathematics.M_abs(((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_X) < F_min_step
                                             && F_min_step > C_Mathematics.M_abs(((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj).f_Y)
                                            ) {
                                                F_drawn = false;
                                            } else {
                                                F_drawn = true;
                                                AL4.AL4_object.Object_assign_hard(ref F_line5, C_Geometry.St_point.New().Obj);
                                                ((C_Geometry.St_point)F_line5.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                                ((C_Geometry.St_point)F_line5.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                                                ((C_Canvas)X_c.Obj).Do.M_Line(F_line5, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev);
                                            }
                                        }
                                    } else if (!(((C_Main_plasma_tides)THIS.hard_link.Obj).F_min_speed > 0) && !F_Str_dark_which) {
                                        // A 2 by 2 square marks the point when there is no
                                        // previous accepted point and F_min_speed is not positive,
                                        // so the start of each run shows even without a segment.
                                        AL4.AL4_object.Object_assign_hard(ref F_rect2, C_Geometry.St_rect.New().Obj);
                                        AL4.AL4_object.Object_assign_hard(
                                        ref ((C_Geometry.St_rect)F_rect2.Obj.write).f_Loc,
                                        C_Geometry.M_Pt(((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx - 1,
                                        ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy - 1).Obj
                                        );
                                        ((C_Geometry.St_rect)F_rect2.Obj).f_Loc.Ref_dec_hard();
                                        ((C_Geometry.St_rect)F_rect2.Obj.write).f_Width = 2;
                                        ((C_Geometry.St_rect)F_rect2.Obj.write).f_Height = 2;
                                        ((C_Canvas)X_c.Obj).Do.M_Rect(F_rect2);
                                    }
                                } finally {
                                    ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_yy = F_saved_yy;
                                }
                            } finally {
                                ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_xx = F_saved_xx;
                            }
                            //
                            F_has_prev = true;
                            // Every accepted point sets F_has_prev, but F_prev moves only while
                            // F_drawn is still true. The last stroked endpoint therefore stays as
                            // the start of the next segment.
                            if (F_drawn) {
                                AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_prev, C_Geometry.St_point.New().Obj);
                                ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj.write).f_X = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_xx;
                                ((C_Geometry.St_point)((C_Main_plasma_tides)THIS.hard_link.Obj).F_prev.Obj.write).f_Y = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_yy;
                            }
                            // Normal end of an accepted step: the index advances and wraps exactly
                            // as on the skip paths, closing a round in rounds mode.
                            if (++F_orbital_idx >= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count) {
                                F_cumulated_time += ((C_Elliptic_orbit)X_orbit.Obj).F_Total_time;
                                F_orbital_idx -= ((C_Elliptic_orbit)X_orbit.Obj).F_Points.Count;
                                if (F_draw_rounds) {
                                    if (AL4.AL4_system.ArrayContains(new long[] { 1, 3 }, X_pass)) {
                                        THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore1, X_pass);
                                    } else {
                                        THIS.Do.M_finish_round(X_c, ((C_Main_plasma_tides)THIS.hard_link.Obj).F_fore2, X_pass);
                                    }
                                    //
                                    ((C_Main_plasma_tides)THIS.hard_link.Obj.write).F_round
                                     = ((C_Main_plasma_tides)THIS.hard_link.Obj).F_round + 1;
                                }
                            }
                        }
                    }
                }
            } catch (System.OutOfMemoryException F_Except) {
                // Out-of-memory is reported through Any_exception. It is rethrown when
                // Recursion_counter is above 1; otherwise the method returns with the arm partly
                // drawn. The finally below releases every struct local through Discard_struct on
                // every exit.
                AL4.AL4_system.Any_exception(F_Except);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                } else {
                    return;
                }
            } finally { F_Pt.Discard_struct(); F_m.Discard_struct(); F_P0.Discard_struct(); F_Pt2.Discard_struct(); F_m1.Discard_struct(); F_m2.Discard_struct(); F_mov.Discard_struct(); F_pp.Discard_struct(); F_pp2.Discard_struct(); F_b.Discard_struct(); F_dot.Discard_struct(); F_loc_b.Discard_struct(); F_rect.Discard_struct(); F_Old_pt.Discard_struct(); F_P.Discard_struct(); F_New_p.Discard_struct(); F_Old_p.Discard_struct(); F_line1.Discard_struct(); F_line2.Discard_struct(); F_line3.Discard_struct(); F_line4.Discard_struct(); F_line5.Discard_struct(); F_rect2.Discard_struct(); }
        }
        //
    }
}
