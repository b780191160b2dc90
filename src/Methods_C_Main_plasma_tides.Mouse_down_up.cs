/*
 * Handles mouse presses and releases on the form's paintbox, and samples the colour of the cached
 * image under the cursor. M_mouse_down sorts a press into a centre drag or one of four edge bands.
 * It then snapshots the current parameter values, offsets and shifts into the *0 fields, pushes
 * the selected satellite onto the undo stack and repaints. M_mouse_up clears every mode flag and
 * refreshes the parameter panel. The shared F_processing_mouse flag makes each handler return at
 * once while either one is running, and the F_lmb_down written here is what M_Global_L_button
 * returns on Linux.
 */
#pragma warning disable 109, 162, 219, 414
namespace EvviTor {
	public partial class Methods_C_Main_plasma_tides : Methods_C_Form_common {
		/// <summary>
		/// The recursion counter is checked and incremented before the body and decremented in the
		/// outer finally, and that finally also discards every struct local allocated below,
		/// whichever path leaves the method.
		/// </summary>
		public override void M_mouse_down () {
			if ((AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)) {throw new AL4.TooDeepRecursionException();}
			AL4.AL4_system.Recursion_counter++;
			AL4.Ref_obj v_margin = C_Geometry.St_rect.New();
			AL4.Ref_obj v_pb_rect = C_Geometry.St_rect.New();
			AL4.Ref_obj v_p = C_Geometry.St_point.New();
			AL4.Ref_obj v_p_2 = C_Geometry.St_point.New();
			AL4.Ref_obj v_p_3 = C_Geometry.St_point.New();
			AL4.Ref_obj v_p_4 = C_Geometry.St_point.New();
			AL4.Ref_obj v_pb_rect_2 = C_Geometry.St_rect.New();
			AL4.Ref_obj v_p_5 = C_Geometry.St_point.New();
			AL4.Ref_obj v_p_6 = C_Geometry.St_point.New();
			AL4.Ref_obj v_p_7 = C_Geometry.St_point.New();
			AL4.Ref_obj v_pb_rect_3 = C_Geometry.St_rect.New();
			AL4.Ref_obj v_p_8 = C_Geometry.St_point.New();
			AL4.Ref_obj v_p_9 = C_Geometry.St_point.New();
			AL4.Ref_obj v_p_0 = C_Geometry.St_point.New();
			AL4.Ref_obj v_p_1 = C_Geometry.St_point.New();
			double v_rot_x = 0;
			double v_rot_y = 0;
			try {
				// Re-entrancy guard: a press arriving while either handler is still running is
				// ignored. Because of this early return, the value saved just below is always
				// false.
				if (THIS.hard_link.Obj.F_processing_mouse) {
					return ;
				}
				bool processing_mouse_before = THIS.hard_link.Obj.F_processing_mouse;
				// Button code 1 sets the left flag and 2 the right; any other code leaves both
				// false. F_mouse_down0, rotate_p0 and rotate_s0 capture the press point and
				// rotation before anything below can reset them.
				try {
					(THIS.hard_link.Obj.write.F_processing_mouse) = true;
					(THIS.hard_link.Obj.write.F_lmb_down) = THIS.Do.M_mouse_button() == 1;
					(THIS.hard_link.Obj.write.F_rmb_down) = THIS.Do.M_mouse_button() == 2;
					(THIS.hard_link.Obj.write.F_rotate_p0) = THIS.hard_link.Obj.F_rotate_p;
					(THIS.hard_link.Obj.write.F_rotate_s0) = THIS.hard_link.Obj.F_rotate_s;
					AL4.AL4_object.Object_assign_hard(ref THIS.Write.F_mouse_down0, THIS.Do.M_mouse().Obj);THIS.hard_link.Obj.F_mouse_down0.Ref_dec_hard();
					(THIS.hard_link.Obj.write.F_drag_center) = !THIS.hard_link.Obj.F_rmb_down;
					// A non-right press stays a centre drag only if the point lies inside the
					// paintbox bounds passed through M_Inflate with minus one third of width and
					// height. Points on the edges of that rectangle count as inside.
					if (THIS.hard_link.Obj.F_drag_center) {
						AL4.AL4_object.Object_assign_hard(ref v_pb_rect, ((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Bounds().Obj);v_pb_rect.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref v_margin, C_Geometry.M_Inflate(v_pb_rect, AL4.AL4_system.Safe_div(-((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Width(), 3), AL4.AL4_system.Safe_div(-((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Height(), 3)).Obj);v_margin.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref v_p, THIS.Do.M_mouse().Obj);v_p.Ref_dec_hard();
						(THIS.hard_link.Obj.write.F_drag_center) = (((C_Geometry.St_point)v_p.Obj).f_X >= ((C_Geometry.St_point)((C_Geometry.St_rect)v_margin.Obj).f_Loc.Obj).f_X && ((C_Geometry.St_point)v_p.Obj).f_Y >= ((C_Geometry.St_point)((C_Geometry.St_rect)v_margin.Obj).f_Loc.Obj).f_Y && ((C_Geometry.St_point)v_p.Obj).f_X <= ((C_Geometry.St_point)((C_Geometry.St_rect)v_margin.Obj).f_Loc.Obj).f_X + ((C_Geometry.St_rect)v_margin.Obj).f_Width && ((C_Geometry.St_point)v_p.Obj).f_Y <= ((C_Geometry.St_point)((C_Geometry.St_rect)v_margin.Obj).f_Loc.Obj).f_Y + ((C_Geometry.St_rect)v_margin.Obj).f_Height);
					}
					// With the right button drag_center is already false, so every press except a
					// central non-right one reaches here. For width 400, height 300 and bounds
					// Right 400: rotate_proj needs y < 75 and 100 < x < 300; change_tilt needs y >
					// 225 over the same x span; change_incl needs x > 300; change_excen needs x <
					// 100. When this block is skipped, the four flags keep the false that
					// M_mouse_up left.
					if (!THIS.hard_link.Obj.F_drag_center || THIS.hard_link.Obj.F_rmb_down) {
						AL4.AL4_object.Object_assign_hard(ref v_p_2, THIS.Do.M_mouse().Obj);v_p_2.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref v_p_3, THIS.Do.M_mouse().Obj);v_p_3.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref v_p_4, THIS.Do.M_mouse().Obj);v_p_4.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref v_pb_rect_2, ((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Bounds().Obj);v_pb_rect_2.Ref_dec_hard();
						(THIS.hard_link.Obj.write.F_rotate_proj) = (!THIS.hard_link.Obj.F_drag_center && ((C_Geometry.St_point)v_p_2.Obj).f_Y < AL4.AL4_system.Safe_div(((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Height(), 4) && AL4.AL4_system.Safe_div(((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Width(), 4) < ((C_Geometry.St_point)v_p_3.Obj).f_X && ((C_Geometry.St_point)v_p_4.Obj).f_X < C_Geometry.M_Right(v_pb_rect_2) - AL4.AL4_system.Safe_div(((C_Geometry.St_rect)v_pb_rect_2.Obj).f_Width, 4));
						AL4.AL4_object.Object_assign_hard(ref v_p_5, THIS.Do.M_mouse().Obj);v_p_5.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref v_p_6, THIS.Do.M_mouse().Obj);v_p_6.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref v_p_7, THIS.Do.M_mouse().Obj);v_p_7.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref v_pb_rect_3, ((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Bounds().Obj);v_pb_rect_3.Ref_dec_hard();
						(THIS.hard_link.Obj.write.F_change_tilt) = (!THIS.hard_link.Obj.F_drag_center && ((C_Geometry.St_point)v_p_5.Obj).f_Y > ((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Height() - AL4.AL4_system.Safe_div(((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Height(), 4) && AL4.AL4_system.Safe_div(((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Width(), 4) < ((C_Geometry.St_point)v_p_6.Obj).f_X && ((C_Geometry.St_point)v_p_7.Obj).f_X < C_Geometry.M_Right(v_pb_rect_3) - AL4.AL4_system.Safe_div(((C_Geometry.St_rect)v_pb_rect_3.Obj).f_Width, 4));
						// The flags are computed in this order because change_incl is suppressed
						// when the rotate_proj just written is true, and change_excen also when
						// change_tilt is true.
						AL4.AL4_object.Object_assign_hard(ref v_p_8, THIS.Do.M_mouse().Obj);v_p_8.Ref_dec_hard();
						(THIS.hard_link.Obj.write.F_change_incl) = (!THIS.hard_link.Obj.F_drag_center && !THIS.hard_link.Obj.F_rotate_proj && ((C_Geometry.St_point)v_p_8.Obj).f_X > ((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Width() - AL4.AL4_system.Safe_div(((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Width(), 4));
						AL4.AL4_object.Object_assign_hard(ref v_p_9, THIS.Do.M_mouse().Obj);v_p_9.Ref_dec_hard();
						(THIS.hard_link.Obj.write.F_change_excen) = (!THIS.hard_link.Obj.F_drag_center && !THIS.hard_link.Obj.F_rotate_proj && !THIS.hard_link.Obj.F_change_tilt && ((C_Geometry.St_point)v_p_9.Obj).f_X < AL4.AL4_system.Safe_div(((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Width(), 4));
					}
					// A right press outside the tilt and inclination bands zeroes both rotation
					// angles. Their previous values are already saved in rotate_p0 and rotate_s0.
					if (THIS.hard_link.Obj.F_rmb_down && !THIS.hard_link.Obj.F_change_tilt && !THIS.hard_link.Obj.F_change_incl) {
						(THIS.hard_link.Obj.write.F_rotate_p) = (0.0D);
						(THIS.hard_link.Obj.write.F_rotate_s) = (0.0D);
					}
					if (THIS.hard_link.Obj.F_rmb_down) {
						AL4.AL4_object.Object_assign_hard(ref v_p_0, THIS.Do.M_mouse().Obj);v_p_0.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref v_p_1, THIS.Do.M_mouse().Obj);v_p_1.Ref_dec_hard();
						// The right-press point is stored normalised to the paintbox size, e.g. x
						// 200 of width 400 gives 0.5. Safe_div is used for the divisions by width
						// and height.
						v_rot_x = AL4.AL4_system.Safe_div(((C_Geometry.St_point)v_p_0.Obj).f_X, ((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Width());
						v_rot_y = AL4.AL4_system.Safe_div(((C_Geometry.St_point)v_p_1.Obj).f_Y, ((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Height());
						AL4.AL4_object.Object_assign_hard(ref THIS.Write.F_mouse_down_rmb, C_Geometry.St_point.New().Obj);
						((C_Geometry.St_point)THIS.hard_link.Obj.F_mouse_down_rmb.Obj.write).f_X = v_rot_x;
						((C_Geometry.St_point)THIS.hard_link.Obj.F_mouse_down_rmb.Obj.write).f_Y = v_rot_y;
					}
					(THIS.hard_link.Obj.write.F_proj0) = (/*Inline M_Real*/C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj.F_Satellite_param.Obj).F_Rotate_proj.Obj).Do.M_Text()));
					(THIS.hard_link.Obj.write.F_incl0) = (/*Inline M_Real*/C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj.F_Satellite_param.Obj).F_Inclination.Obj).Do.M_Text()));
					(THIS.hard_link.Obj.write.F_tilt_0) = (/*Inline M_Real*/C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj.F_Satellite_param.Obj).F_Edit_tilt.Obj).Do.M_Text()));
					(THIS.hard_link.Obj.write.F_excen0) = (/*Inline M_Real*/C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj.F_Satellite_param.Obj).F_Eccentricity.Obj).Do.M_Text()));
					// The four edit values parsed above, plus these offset and shift points,
					// record the state at the moment of the press. The satellite entry selected in
					// F_Satellite_num is then cloned onto F_Stack_undo before the repaint.
					AL4.AL4_object.Object_assign_hard(ref THIS.Write.F_offset0, C_Geometry.St_point.New().Obj);
					((C_Geometry.St_point)THIS.hard_link.Obj.F_offset0.Obj.write).f_X = THIS.hard_link.Obj.F_Offset_x;
					((C_Geometry.St_point)THIS.hard_link.Obj.F_offset0.Obj.write).f_Y = THIS.hard_link.Obj.F_Offset_y;
					AL4.AL4_object.Object_assign_hard(ref THIS.Write.F_shift0, C_Geometry.St_point.New().Obj);
					((C_Geometry.St_point)THIS.hard_link.Obj.F_shift0.Obj.write).f_X = THIS.hard_link.Obj.F_ShiftX;
					((C_Geometry.St_point)THIS.hard_link.Obj.F_shift0.Obj.write).f_Y = THIS.hard_link.Obj.F_ShiftY;
					(THIS.hard_link.Obj.write.F_Stack_undo).Add(((AL4.Structure_any)((AL4.Structure_any)((C_Satellite_param)THIS.hard_link.Obj.F_Satellite_param.Obj).F_All_satellites.get_obj((int)((C_Combo)((C_Satellite_param)THIS.hard_link.Obj.F_Satellite_param.Obj).F_Satellite_num.Obj).Do.M_Current()).Obj).Clone().Obj).Clone());
					((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Invalidate_all();
				}
				finally {THIS.hard_link.Obj.write.F_processing_mouse = processing_mouse_before;}
			}
			catch (System.OutOfMemoryException ex) {
				// Out-of-memory and recursion-depth failures are reported, then rethrown only when
				// this call is nested inside another counted call (counter above 1). At the
				// outermost level they are swallowed.
				AL4.AL4_system.Any_exception(ex);
				if ((AL4.AL4_system.Recursion_counter > 1)) {throw;}
				return ;
			}
			catch (AL4.TooDeepRecursionException ex) {
				AL4.AL4_system.Any_exception(ex);
				if ((AL4.AL4_system.Recursion_counter > 1)) {throw;}
				return ;
			}
			finally {AL4.AL4_system.Recursion_counter--;
			v_margin.Discard_struct();
			v_pb_rect.Discard_struct();
			v_p.Discard_struct();
			v_p_2.Discard_struct();
			v_p_3.Discard_struct();
			v_p_4.Discard_struct();
			v_pb_rect_2.Discard_struct();
			v_p_5.Discard_struct();
			v_p_6.Discard_struct();
			v_p_7.Discard_struct();
			v_pb_rect_3.Discard_struct();
			v_p_8.Discard_struct();
			v_p_9.Discard_struct();
			v_p_0.Discard_struct();
			v_p_1.Discard_struct();}
		}
		/// <summary>
		/// Ends every drag mode: all button and zone flags go false, the paintbox repaints, and the
		/// parameter panel refreshes its hint and is shown. It uses the same re-entrancy and
		/// recursion guards as M_mouse_down.
		/// </summary>
		public override void M_mouse_up () {
			if ((AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)) {throw new AL4.TooDeepRecursionException();}
			AL4.AL4_system.Recursion_counter++;
			try {
				if (THIS.hard_link.Obj.F_processing_mouse) {
					return ;
				}
				bool processing_mouse_before = THIS.hard_link.Obj.F_processing_mouse;
				try {
					(THIS.hard_link.Obj.write.F_processing_mouse) = true;
					(THIS.hard_link.Obj.write.F_lmb_down) = (false);
					(THIS.hard_link.Obj.write.F_rmb_down) = (false);
					(THIS.hard_link.Obj.write.F_drag_center) = (false);
					(THIS.hard_link.Obj.write.F_rotate_proj) = (false);
					(THIS.hard_link.Obj.write.F_change_incl) = (false);
					(THIS.hard_link.Obj.write.F_change_tilt) = (false);
					(THIS.hard_link.Obj.write.F_change_excen) = (false);
					((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Invalidate_all();
					((C_Satellite_param)THIS.hard_link.Obj.F_Satellite_param.Obj).Do.M_Change_hint();
					((C_Satellite_param)THIS.hard_link.Obj.F_Satellite_param.Obj).Do.M_Show();
				}
				finally {THIS.hard_link.Obj.write.F_processing_mouse = processing_mouse_before;}
			}
			catch (AL4.TooDeepRecursionException ex) {
				// Only recursion-depth failures are caught here, with the same rule as
				// M_mouse_down: rethrow when nested, swallow at the outermost level.
				AL4.AL4_system.Any_exception(ex);
				if ((AL4.AL4_system.Recursion_counter > 1)) {throw;}
				return ;
			}
			finally {AL4.AL4_system.Recursion_counter--;}
		}
		/// <summary>
		/// F_is_linux caches the platform check as 0 for unknown, 1 for Linux and -1 for other, so
		/// the platform string is inspected only on the first call. On Linux the result is
		/// F_lmb_down as tracked by the mouse handlers; elsewhere C_Form.M_Global_key(1) is
		/// queried.
		/// </summary>
		public virtual bool M_Global_L_button () {
			bool R = false;
			if (THIS.hard_link.Obj.F_is_linux == 0) {
				// The length test on the literal is always true, so the outcome rests only on the
				// lowered platform info containing linux.
				if (/*Inline Count*/("linux").Length > 0 && /*Inline W_dim*/C_System_functions.M_platform_info_lowered().IndexOf("linux") >= (0)) {
					(THIS.hard_link.Obj.write.F_is_linux) = (1);
				}
				else {
					(THIS.hard_link.Obj.write.F_is_linux) = (-(1));
				}
			}
			if (THIS.hard_link.Obj.F_is_linux > 0) {
				R = (THIS.hard_link.Obj.F_lmb_down);
			}
			else {
				R = C_Form.M_Global_key(1);
			}
			return R;
		}
		/// <summary>
		/// Stores the cursor point in paintbox coordinates in F_Last_mouse_pt. When a cached image
		/// exists and the point lies within it, a 2x2 patch is copied into F_Last_pixel and its
		/// leading bytes are packed into F_Last_RGB; outside the image F_Last_RGB is 0.
		/// </summary>
		public virtual void M_pixel_under_mouse () {
			AL4.Ref_obj v_p = C_Geometry.St_point.New();
			AL4.Ref_obj v_p_2 = C_Geometry.St_point.New();
			AL4.Ref_obj v_source = C_Geometry.St_rect.New();
			AL4.Ref_obj v_dest = C_Geometry.St_rect.New();
			try {
				AL4.AL4_object.Object_assign_hard(ref v_p, THIS.Do.M_mouse().Obj);v_p.Ref_dec_hard();
				// Subtracting the paintbox Left and Top converts the mouse point to paintbox
				// coordinates, e.g. mouse 120,80 with the paintbox at 20,30 gives 100,50.
				AL4.AL4_object.Object_assign_hard(ref THIS.Write.F_Last_mouse_pt, C_Geometry.M_Offset(v_p, -((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Left(), -((C_Paintbox)THIS.hard_link.Obj.F_PBox.Obj).Do.M_Top()).Obj);THIS.hard_link.Obj.F_Last_mouse_pt.Ref_dec_hard();
				if (AL4.AL4_system.Is_none(THIS.hard_link.Obj.F_Last_pixel)) {
					// The 2x2, 32-bit sampling bitmap is created once and reused on later calls.
					AL4.AL4_object.Object_assign_hard(ref THIS.Write.F_Last_pixel, C_Bitmap_direct.M_New_bitmap_direct(2, 2, 32).Obj);THIS.hard_link.Obj.F_Last_pixel.Ref_dec_hard();
				}
				if (/*Inline M_Is_not_none*/!AL4.AL4_system.Is_none(THIS.hard_link.Obj.F_Cache_image)) {
					// The bounds test converts the cached image size from pixels to points, with
					// lower edges inclusive and upper edges exclusive. When the test fails,
					// F_Last_mouse_pt is not shifted by F_d_o.
					if (0.0D <= ((C_Geometry.St_point)THIS.hard_link.Obj.F_Last_mouse_pt.Obj).f_X && ((C_Geometry.St_point)THIS.hard_link.Obj.F_Last_mouse_pt.Obj).f_X < /*Inline M_Pixels_to_points*/C_Canvas.M_Pixels_to_points(((C_Bitmap)THIS.hard_link.Obj.F_Cache_image.Obj).F_Width) && 0.0D <= ((C_Geometry.St_point)THIS.hard_link.Obj.F_Last_mouse_pt.Obj).f_Y && ((C_Geometry.St_point)THIS.hard_link.Obj.F_Last_mouse_pt.Obj).f_Y < /*Inline M_Pixels_to_points*/C_Canvas.M_Pixels_to_points(((C_Bitmap)THIS.hard_link.Obj.F_Cache_image.Obj).F_Height)) {
						// v_p_2 keeps the unshifted point for placing the copy destination,
						// because F_Last_mouse_pt is next moved by minus the Left and Top of
						// F_d_o.
						AL4.AL4_object.Object_assign_hard(ref v_p_2, /*Inline Clone*/((AL4.Structure_any)THIS.hard_link.Obj.F_Last_mouse_pt.Obj).Clone().Obj);v_p_2.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref THIS.Write.F_Last_mouse_pt, C_Geometry.M_Offset(THIS.hard_link.Obj.F_Last_mouse_pt, -C_Geometry.M_Left(THIS.hard_link.Obj.F_d_o), -C_Geometry.M_Top(THIS.hard_link.Obj.F_d_o)).Obj);THIS.hard_link.Obj.F_Last_mouse_pt.Ref_dec_hard();
						// The source spans the sampling bitmap in pixels at its default location;
						// the destination has the same size in points and is placed at the
						// unshifted cursor point.
						AL4.AL4_object.Object_assign_hard(ref v_source, C_Geometry.St_rect.New().Obj);
						((C_Geometry.St_rect)v_source.Obj.write).f_Width = ((C_Bitmap_direct)THIS.hard_link.Obj.F_Last_pixel.Obj).F_Width;
						((C_Geometry.St_rect)v_source.Obj.write).f_Height = ((C_Bitmap_direct)THIS.hard_link.Obj.F_Last_pixel.Obj).F_Height;
						AL4.AL4_object.Object_assign_hard(ref v_dest, C_Geometry.St_rect.New().Obj);
						((C_Geometry.St_rect)v_dest.Obj.write).f_Width = /*Inline M_Pixels_to_points*/C_Canvas.M_Pixels_to_points(((C_Bitmap_direct)THIS.hard_link.Obj.F_Last_pixel.Obj).F_Width);
						((C_Geometry.St_rect)v_dest.Obj.write).f_Height = /*Inline M_Pixels_to_points*/C_Canvas.M_Pixels_to_points(((C_Bitmap_direct)THIS.hard_link.Obj.F_Last_pixel.Obj).F_Height);
						// After M_Copy_rect, the locked pixel bytes are packed with byte 2 lowest
						// and byte 0 highest, so bytes 0x10, 0x20, 0x30 give 0x102030.
						AL4.AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)v_dest.Obj.write).f_Loc, /*Inline M_Pt*/C_Geometry.M_Pt(((C_Geometry.St_point)v_p_2.Obj).f_X, ((C_Geometry.St_point)v_p_2.Obj).f_Y).Obj);((C_Geometry.St_rect)v_dest.Obj).f_Loc.Ref_dec_hard();
						/*Inline M_Copy_rect*/((C_Canvas)((C_Bitmap_direct)THIS.hard_link.Obj.F_Last_pixel.Obj).Do.M_Canvas().Obj).Do.M_Copy_rect(v_source, ((C_Bitmap)THIS.hard_link.Obj.F_Cache_image.Obj).Do.M_Canvas(), v_dest);
						/*Inline M_Lock*/((C_Bitmap_direct)THIS.hard_link.Obj.F_Last_pixel.Obj).Do.M_Lock(true);
						(THIS.hard_link.Obj.write.F_Last_RGB) = (((C_Bitmap_direct)THIS.hard_link.Obj.F_Last_pixel.Obj).F_Pixels.get_byte(2) | ((C_Bitmap_direct)THIS.hard_link.Obj.F_Last_pixel.Obj).F_Pixels.get_byte(1) << 8 | ((C_Bitmap_direct)THIS.hard_link.Obj.F_Last_pixel.Obj).F_Pixels.get_byte(0) << 16);
						/*Inline M_Unlock*/((C_Bitmap_direct)THIS.hard_link.Obj.F_Last_pixel.Obj).Do.M_Unlock(false);
					}
					else {
						(THIS.hard_link.Obj.write.F_Last_RGB) = (0);
					}
					// The info paintbox of F_Calculations_diff is repainted only when that panel
					// is visible, and this check runs only when a cached image exists.
					if (((C_Calculations_diff)THIS.hard_link.Obj.F_Calculations_diff.Obj).Do.M_Visible()) {
						((C_Paintbox)((C_Calculations_diff)THIS.hard_link.Obj.F_Calculations_diff.Obj).F_Pbox_info.Obj).Do.M_Invalidate_all();
					}
				}
			}
			finally {v_p.Discard_struct();
			v_p_2.Discard_struct();
			v_source.Discard_struct();
			v_dest.Discard_struct();}
		}
	}
}
