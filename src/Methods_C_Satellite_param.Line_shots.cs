/*
 * Builds comparison images from the object in F_Main_ by painting it once with F_No_lines forced
 * true, then merging that rendering with another through band or pixel copies between bitmaps. The
 * column method overwrites alternate 100-column strips of the caller's bitmap in place. The row
 * method returns a new bitmap about twice as tall, with each 100-row band of the input followed by
 * the same band painted without lines. The gradient method repaints over up to ten frames while
 * shifting every satellite's f_Activity and changing F_Transp, gathers the changed pixels into one
 * layer, and draws that layer over the no-lines rendering it returns. The shared state it changes
 * (F_No_lines, canvas units, F_Transp and the satellite list) is put back in finally blocks.
 */
using System;
using int32 = System.Int32;

namespace EvviTor {


	public partial class Methods_C_Satellite_param : Methods_C_Form_common {
		#region User_properties
		//--- User properties of class: C_Satellite_param ---
		//public C_Satellite_param THIS { get { return (C_Satellite_param)hard_link.Obj; } }
		#endregion

		#region methods
		//--- Methods ---
		public virtual void M_no_lines_in_even_cols(AL4.Ref_obj X_bmp) {
			// X_BMP holds the no-lines rendering and f_BMP a strip buffer. Both start as the none
			// object and are released in the finally block, where the two points are also
			// discarded.
			AL4.Ref_obj X_BMP = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			AL4.Ref_obj f_BMP = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			long f_x = 0;
			AL4.Ref_obj f_point_source = C_Geometry.St_point.New();
			AL4.Ref_obj f_point_dest = C_Geometry.St_point.New();
			double f_dst = 0;
			double f_src = 0;
			try {
				// The work bitmap takes the input's width and height, so column offsets match one
				// to one between the two bitmaps.
				AL4.AL4_object.Object_assign_hard(ref X_BMP, C_Bitmap.M_New_bitmap((((C_Bitmap)X_bmp.Obj)).F_Width, (((C_Bitmap)X_bmp.Obj)).F_Height, 24).Obj);
				// Paired with the hard assign above, as for every bitmap made in this file; the
				// finally block makes the matching Ref_dec_hard call.
				X_BMP.Ref_dec_hard(null);
				// F_No_lines is saved so it can be forced true for this one paint and put back in
				// the finally even if painting throws.
				bool f_temp_no_lines = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_No_lines;
				try {
					((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write)).F_No_lines = true;
					((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj)).Do.M_Paint_to(((C_Bitmap)X_BMP.Obj).Do.M_Canvas(), true);
				}
				finally {
					((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write)).F_No_lines = f_temp_no_lines;
				}
				((C_Canvas)((C_Bitmap)X_BMP.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
				((C_Canvas)(((C_Bitmap)X_BMP.Obj).Do.M_Canvas().Obj)).Do.M_Reset_transform();
				((C_Canvas)(((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj)).Do.M_Reset_transform();
				// The strip buffer is 100 columns wide and full height, so one draw into it
				// captures columns f_x to f_x+99 of the work bitmap.
				AL4.AL4_object.Object_assign_hard(ref f_BMP, C_Bitmap.M_New_bitmap(100, (((C_Bitmap)X_bmp.Obj)).F_Height, 24).Obj);
				f_BMP.Ref_dec_hard(null);
				((C_Canvas)((C_Bitmap)f_BMP.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
				// The caller's canvas units are saved, set to 1 for the copy loop like the other
				// two canvases, and restored in the finally, so the caller keeps its own setting
				// afterwards.
				byte X_old_units = ((C_Canvas)(((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj)).F_Units;
				try {
					((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
					// Only bands starting at 0, 200, 400 and so on are replaced. For a width of
					// 450 the passes run at f_x = 0, 200 and 400, and columns 100-199 and 300-399
					// keep the caller's drawing.
					for(f_x = 0;f_x <= ((C_Bitmap)X_bmp.Obj).F_Width - 1;f_x++) {
						// Drawing the work bitmap at x = -f_x into the buffer shifts its column
						// f_x to the buffer's column 0.
						f_dst = -f_x;
						AL4.AL4_object.Object_assign_hard(ref f_point_source, C_Geometry.St_point.New().Obj);
						((C_Geometry.St_point)f_point_source.Obj.write).f_X = f_dst;
						((C_Geometry.St_point)f_point_source.Obj.write).f_Y = 0;
						((C_Bitmap)X_BMP.Obj).Do.M_Draw(((C_Bitmap)f_BMP.Obj).Do.M_Canvas(), f_point_source);
						// The strip goes back at the same x it came from, so the no-lines columns
						// cover the matching columns that had lines.
						f_src = f_x;
						AL4.AL4_object.Object_assign_hard(ref f_point_dest, C_Geometry.St_point.New().Obj);
						((C_Geometry.St_point)f_point_dest.Obj.write).f_X = f_src;
						((C_Geometry.St_point)f_point_dest.Obj.write).f_Y = 0;
						((C_Bitmap)f_BMP.Obj).Do.M_Draw(((C_Bitmap)X_bmp.Obj).Do.M_Canvas(), f_point_dest);
						// This adds 199 and the loop adds 1, a step of 200. Changing this value or
						// the buffer width of 100 changes the ratio of replaced to kept columns.
						f_x += 200 - 1;
					}
				}
				finally {
					((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj.write).F_Units = X_old_units;
				}
			}
			finally {
				// Only the work bitmaps are released here; the caller's bitmap is the method's
				// output and is changed in place.
				X_BMP.Ref_dec_hard(null);
				f_BMP.Ref_dec_hard(null);
				f_point_source.Discard_struct();
				f_point_dest.Discard_struct();
			}
		}
		/// <summary>
		/// Returns a new bitmap in which each 100-row band of X_bmp is followed by the same band
		/// from a no-lines paint of the main object. The result is not released in the finally,
		/// unlike the temporary bitmaps.
		/// </summary>
		public virtual AL4.Ref_obj M_double_all_rows_with_no_lines_rows(AL4.Ref_obj X_bmp) {
			// X_bmp_dst is the result, X_bmp_tmp the no-lines rendering and f_bmp_row a 100-row
			// band buffer. The two point pairs place the with-lines and no-lines copy of each
			// band.
			AL4.Ref_obj X_bmp_dst = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			AL4.Ref_obj X_bmp_tmp = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			AL4.Ref_obj f_bmp_row = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			long f_y = 0;
			AL4.Ref_obj f_point_source = C_Geometry.St_point.New();
			AL4.Ref_obj f_point_dest = C_Geometry.St_point.New();
			AL4.Ref_obj f_point_source2 = C_Geometry.St_point.New();
			AL4.Ref_obj f_point_dest2 = C_Geometry.St_point.New();
			double f_dst = 0;
			double f_dst2 = 0;
			double f_src = 0;
			double f_src2 = 0;
			try {
				// The height is H*2*101/100 in integer division, which leaves one spare row per
				// 100 source rows. For H = 300 this gives 606, while the last pair of bands ends
				// at row 602.
				AL4.AL4_object.Object_assign_hard(ref X_bmp_dst, C_Bitmap.M_New_bitmap((((C_Bitmap)X_bmp.Obj)).F_Width, AL4.AL4_system.Safe_div_int((((C_Bitmap)X_bmp.Obj)).F_Height * 2 * 101, 100), 24).Obj);
				X_bmp_dst.Ref_dec_hard(null);
				((C_Canvas)((C_Bitmap)X_bmp_dst.Obj).Do.M_Canvas().Obj.write).F_Background = 4294967295L;
				((C_Canvas)(((C_Bitmap)X_bmp_dst.Obj).Do.M_Canvas().Obj)).Do.M_Erase();
				((C_Canvas)((C_Bitmap)X_bmp_dst.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
				// The no-lines rendering is H*201/200 rows tall in integer division, so H = 300
				// gives 301.
				AL4.AL4_object.Object_assign_hard(ref X_bmp_tmp, C_Bitmap.M_New_bitmap((((C_Bitmap)X_bmp.Obj)).F_Width, AL4.AL4_system.Safe_div_int((((C_Bitmap)X_bmp.Obj)).F_Height * 201, 200), 24).Obj);
				X_bmp_tmp.Ref_dec_hard(null);
				// Same save, force and restore of F_No_lines as in the column method; here the
				// no-lines paint goes into X_bmp_tmp.
				bool f_temp_no_lines = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_No_lines;
				try {
					((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write)).F_No_lines = true;
					((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj)).Do.M_Paint_to(((C_Bitmap)X_bmp_tmp.Obj).Do.M_Canvas(), true);
				}
				finally {
					((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write)).F_No_lines = f_temp_no_lines;
				}
				((C_Canvas)((C_Bitmap)X_bmp_tmp.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
				((C_Canvas)(((C_Bitmap)X_bmp_tmp.Obj).Do.M_Canvas().Obj)).Do.M_Reset_transform();
				((C_Canvas)(((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj)).Do.M_Reset_transform();
				// The band buffer is full width and 100 rows, and it is reused for both copies of
				// every band. Each band is drawn into it at its top.
				AL4.AL4_object.Object_assign_hard(ref f_bmp_row, C_Bitmap.M_New_bitmap((((C_Bitmap)X_bmp.Obj)).F_Width, 100, 24).Obj);
				f_bmp_row.Ref_dec_hard(null);
				((C_Canvas)((C_Bitmap)f_bmp_row.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
				// As in the column method, the input's canvas units are set to 1 for the loop and
				// restored in the finally.
				byte X_old_units = ((C_Canvas)(((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj)).F_Units;
				try {
					((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
					// Steps 100 rows per pass, because the body adds 99; for H = 300 the passes
					// run at f_y = 0, 100 and 200.
					for(f_y = 0;f_y <= ((C_Bitmap)X_bmp.Obj).F_Height - 1;f_y++) {
						// Drawing the input at y = -f_y moves its row f_y to the top of the band
						// buffer.
						f_src2 = -f_y;
						AL4.AL4_object.Object_assign_hard(ref f_point_source, C_Geometry.St_point.New().Obj);
						((C_Geometry.St_point)f_point_source.Obj.write).f_X = 0;
						((C_Geometry.St_point)f_point_source.Obj.write).f_Y = f_src2;
						((C_Bitmap)X_bmp.Obj).Do.M_Draw(((C_Bitmap)f_bmp_row.Obj).Do.M_Canvas(), f_point_source);
						// The with-lines band lands at f_y*201/100, so f_y = 0, 100 and 200 give
						// 0, 201 and 402. Each pair of bands is therefore followed by one row that
						// keeps the erased background.
						f_dst2 = AL4.AL4_system.Safe_div_int(f_y * 201, 100);
						AL4.AL4_object.Object_assign_hard(ref f_point_dest, C_Geometry.St_point.New().Obj);
						((C_Geometry.St_point)f_point_dest.Obj.write).f_X = 0;
						((C_Geometry.St_point)f_point_dest.Obj.write).f_Y = f_dst2;
						((C_Bitmap)f_bmp_row.Obj).Do.M_Draw(((C_Bitmap)X_bmp_dst.Obj).Do.M_Canvas(), f_point_dest);
						// The second copy is the same band taken from the no-lines rendering.
						f_dst = -f_y;
						AL4.AL4_object.Object_assign_hard(ref f_point_source2, C_Geometry.St_point.New().Obj);
						((C_Geometry.St_point)f_point_source2.Obj.write).f_X = 0;
						((C_Geometry.St_point)f_point_source2.Obj.write).f_Y = f_dst;
						((C_Bitmap)X_bmp_tmp.Obj).Do.M_Draw(((C_Bitmap)f_bmp_row.Obj).Do.M_Canvas(), f_point_source2);
						// Placed 100 rows below the first copy, at 100, 301 and 502 in the example
						// above.
						f_src = AL4.AL4_system.Safe_div_int(f_y * 201, 100) + 100;
						AL4.AL4_object.Object_assign_hard(ref f_point_dest2, C_Geometry.St_point.New().Obj);
						((C_Geometry.St_point)f_point_dest2.Obj.write).f_X = 0;
						((C_Geometry.St_point)f_point_dest2.Obj.write).f_Y = f_src;
						((C_Bitmap)f_bmp_row.Obj).Do.M_Draw(((C_Bitmap)X_bmp_dst.Obj).Do.M_Canvas(), f_point_dest2);
						// Together with the loop's own increment this advances f_y by 100, the
						// band buffer height; changing one without the other leaves gaps or
						// overlaps between bands.
						f_y += 100 - 1;
					}
				}
				finally {
					((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj.write).F_Units = X_old_units;
				}
				// The finally still runs after this return and releases only the temporary bitmap,
				// the band buffer and the points.
				return X_bmp_dst;
			}
			finally {
				X_bmp_tmp.Ref_dec_hard(null);
				f_bmp_row.Ref_dec_hard(null);
				f_point_source.Discard_struct();
				f_point_dest.Discard_struct();
				f_point_source2.Discard_struct();
				f_point_dest2.Discard_struct();
			}
		}
		/// <summary>
		/// Returns the no-lines paint with a layer on top that gathers, over up to ten frames, the
		/// pixels that change as every satellite's f_Activity shifts. A non-zero X_direction gives
		/// a cumulative one-way shift; zero gives a symmetric shift both ways from the saved
		/// values. X_transparency is the F_Transp used for the frames and X_delta_tr is added after
		/// each frame. On an out-of-memory error it returns the none object unless the recursion
		/// counter is above 1.
		/// </summary>
		public virtual AL4.Ref_obj M_gradient_lines_shot(AL4.Ref_obj X_bmp, long X_direction, long X_transparency, long X_delta_tr) {
			AL4.Ref_obj f_bmp_direct_no_bld = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			long f_i = 0;
			// Copies of the satellite records taken before any shift; the zero-direction branch
			// computes its shifts from these.
			AL4.DynAObjHard f_all_satellites_original = new AL4.DynAObjHard(C_Satellite_param.St_satellite_param.NoneObj_St_satellite_param.hard_link);
			bool f_draw_nodes = false;
			AL4.Ref_obj f_bmp_direct_line_blank = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			long f_IY = 0;
			long f_I4 = 0;
			long f_Ix4 = 0;
			AL4.Ref_obj f_bmp_direct_during_move = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			AL4.Ref_obj f_bmp_direct_estimated_move = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			double f_position = 0;
			long f_frame = 0;
			AL4.Ref_obj f_point_source = C_Geometry.St_point.New();
			try {
				// Each entry is cloned twice, the same store pattern used for every satellite
				// write in this method, so the list holds clones and not the live entries.
				for(f_i = 0;f_i <= ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1;f_i++) {
					f_all_satellites_original.Add(((AL4.Structure_any)((AL4.Structure_any)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int32)(f_i)).Obj).Clone().Obj).Clone());
				}
				// Passed as the second argument of every paint in this method; it is set once and
				// never changed.
				f_draw_nodes = true;
				// The base image: same size as the input at 32 bits and painted without lines. It
				// receives the layer at the end and is the return value.
				AL4.AL4_object.Object_assign_hard(ref f_bmp_direct_no_bld, C_Bitmap_direct.M_New_bitmap_direct((((C_Bitmap)X_bmp.Obj)).F_Width, (((C_Bitmap)X_bmp.Obj)).F_Height, 32).Obj);
				f_bmp_direct_no_bld.Ref_dec_hard(null);
				bool f_temp_no_lines = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_No_lines;
				try {
					((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write)).F_No_lines = true;
					((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj)).Do.M_Paint_to(((C_Bitmap_direct)f_bmp_direct_no_bld.Obj).Do.M_Canvas(), f_draw_nodes);
				}
				finally {
					((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write)).F_No_lines = f_temp_no_lines;
				}
				// The layer is erased to its background value, then each pixel whose first three
				// bytes are all zero gets its fourth byte cleared before any frame copies into it.
				AL4.AL4_object.Object_assign_hard(ref f_bmp_direct_line_blank, C_Bitmap_direct.M_New_bitmap_direct((((C_Bitmap)X_bmp.Obj)).F_Width, (((C_Bitmap)X_bmp.Obj)).F_Height, 32).Obj);
				f_bmp_direct_line_blank.Ref_dec_hard(null);
				((C_Canvas)((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Canvas().Obj.write).F_Background = 4278190080L;
				((C_Canvas)(((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Canvas().Obj)).Do.M_Erase();
				// F_Transp is saved and set to X_transparency for all frames; the inner finally
				// restores it.
				long f_old_transparency = ((C_Satellite_param)THIS.hard_link.Obj).F_Transp;
				try {
					((C_Satellite_param)THIS.hard_link.Obj.write).F_Transp = X_transparency;
					// Each row is locked on its own; pixels are 4 bytes, so f_I4 is the byte
					// offset of pixel f_Ix4 within the locked row.
					for(f_IY = 0;f_IY <= ((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).F_Height - 1;f_IY++) {
						((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Lock_rows(f_IY, 1, true);
						f_I4 = 0;
						for(f_Ix4 = 0;f_Ix4 <= ((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).F_Width - 1;f_Ix4++) {
							// The nested tests check byte0 == byte1, byte1 == byte2 and byte2 ==
							// 0, so only pixels whose first three bytes are all zero are changed.
							if(((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).F_Pixels.get_byte((int32)(f_I4)) == (byte)(((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) {
								if(unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) == (byte)(((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).F_Pixels.get_byte((int32)(f_I4 + 2)))) {
									if(unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).F_Pixels.get_byte((int32)(f_I4 + 2)))) == 0) {
										((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4 + 3), (byte)(0));
									}
								}
							}
							f_I4 += 4;
						}
						((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Unlock(true);
					}
					// during_move gets a fresh paint for each state in a frame. estimated_move is
					// painted once below with the unshifted satellites and is the reference every
					// frame is compared with.
					AL4.AL4_object.Object_assign_hard(ref f_bmp_direct_during_move, C_Bitmap_direct.M_New_bitmap_direct((((C_Bitmap)X_bmp.Obj)).F_Width, (((C_Bitmap)X_bmp.Obj)).F_Height, 32).Obj);
					f_bmp_direct_during_move.Ref_dec_hard(null);
					((C_Canvas)((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Canvas().Obj.write).F_Background = 4278190080L;
					AL4.AL4_object.Object_assign_hard(ref f_bmp_direct_estimated_move, C_Bitmap_direct.M_New_bitmap_direct((((C_Bitmap)X_bmp.Obj)).F_Width, (((C_Bitmap)X_bmp.Obj)).F_Height, 32).Obj);
					f_bmp_direct_estimated_move.Ref_dec_hard(null);
					((C_Canvas)((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).Do.M_Canvas().Obj.write).F_Background = 4278190080L;
					((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj)).Do.M_Paint_to(((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).Do.M_Canvas(), f_draw_nodes);
					// f_position is raised by 1 before use, so frames 1 to 10 use 2.7 to 11.7. In
					// the zero-direction branch, frame 1 shifts f_Activity by 2000*2.7 = 5400 each
					// way and frame 10 by 23400.
					f_position = 1.7;
					// Up to ten frames, each setting the progress to frame*10 (10, 20, up to 100)
					// before its work.
					for(f_frame = 1;f_frame <= 10;f_frame++) {
						((C_Progress)(((C_Satellite_param)THIS.hard_link.Obj).F_Progress_long.Obj)).Do.M_Set_progress(f_frame * 10);
						((C_Long_operation)THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);
						f_position += 1;
						// With a non-zero direction the paint comes before the shift below. Frame
						// 1 therefore paints the unshifted satellites, and each later frame paints
						// the shift left by the frame before it.
						if(X_direction != 0) {
							((C_Canvas)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Canvas().Obj)).Do.M_Erase();
							((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj)).Do.M_Paint_to(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Canvas(), f_draw_nodes);
							// Row-by-row comparison with the reference. during_move and
							// estimated_move are only read and are unlocked with false;
							// line_blank, the only bitmap written, is unlocked with true.
							for(f_IY = 0;f_IY <= ((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Height - 1;f_IY++) {
								((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).Do.M_Lock_rows(f_IY, 1, true);
								((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Lock_rows(f_IY, 1, true);
								((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Lock_rows(f_IY, 1, true);
								f_I4 = 0;
								for(f_Ix4 = 0;f_Ix4 <= ((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Width - 1;f_Ix4++) {
									// A pixel counts as changed when any of its first three bytes
									// differs from the reference; the fourth byte is not compared.
									if((unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4)))) != (byte)(((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).F_Pixels.get_byte((int32)(f_I4)))) || (unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) != (byte)(((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) || (unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2)))) != (byte)(((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2))))) {
										// A changed pixel is copied only if at least one of those
										// three bytes is 10 or more in the new paint. All four
										// bytes are then copied, and a later frame can overwrite
										// them.
										if(unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4)))) >= (byte)(10) || unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) >= (byte)(10) || unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2)))) >= (byte)(10)) {
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4))));
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4 + 1), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1))));
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4 + 2), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2))));
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4 + 3), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 3))));
										}
									}
									f_I4 += 4;
								}
								((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Unlock(false);
								((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).Do.M_Unlock(false);
								((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Unlock(true);
							}
						}
						// The shift accumulates. Each frame adds 2000*X_direction to the current
						// f_Activity, so X_direction = 1 gives +2000 after frame 1 and +6000 after
						// frame 3.
						if(X_direction != 0) {
							// The updated record is stored back as a double clone of itself, the
							// same pattern as the other satellite writes.
							for(f_i = 0;f_i <= ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1;f_i++) {
								((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int32)(f_i)).Obj.write).f_Activity = (double)(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int32)(f_i)).Obj).f_Activity + 2000 * X_direction);
								((C_Satellite_param)THIS.hard_link.Obj.write).F_All_satellites.set_obj((int32)(f_i), ((AL4.Structure_any)((AL4.Structure_any)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int32)(f_i)).Obj).Clone().Obj).Clone());
							}
						}
						else {
							// In the zero-direction branch each frame starts from the saved
							// values, so shifts do not accumulate. Every satellite is first set to
							// its original minus 2000*f_position, then painted and compared.
							for(f_i = 0;f_i <= ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1;f_i++) {
								((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int32)(f_i)).Obj.write).f_Activity = (double)(((C_Satellite_param.St_satellite_param)f_all_satellites_original.get_obj((int32)(f_i)).Obj).f_Activity - 2000 * f_position);
								((C_Satellite_param)THIS.hard_link.Obj.write).F_All_satellites.set_obj((int32)(f_i), ((AL4.Structure_any)((AL4.Structure_any)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int32)(f_i)).Obj).Clone().Obj).Clone());
							}
							((C_Canvas)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Canvas().Obj)).Do.M_Erase();
							((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj)).Do.M_Paint_to(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Canvas(), f_draw_nodes);
							// Same comparison and copy as in the directional branch, here for the
							// minus side.
							for(f_IY = 0;f_IY <= ((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Height - 1;f_IY++) {
								((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).Do.M_Lock_rows(f_IY, 1, true);
								((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Lock_rows(f_IY, 1, true);
								((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Lock_rows(f_IY, 1, true);
								f_I4 = 0;
								for(f_Ix4 = 0;f_Ix4 <= ((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Width - 1;f_Ix4++) {
									if((unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4)))) != (byte)(((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).F_Pixels.get_byte((int32)(f_I4)))) || (unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) != (byte)(((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) || (unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2)))) != (byte)(((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2))))) {
										if(unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4)))) >= (byte)(10) || unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) >= (byte)(10) || unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2)))) >= (byte)(10)) {
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4))));
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4 + 1), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1))));
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4 + 2), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2))));
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4 + 3), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 3))));
										}
									}
									f_I4 += 4;
								}
								((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Unlock(false);
								((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).Do.M_Unlock(false);
								((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Unlock(true);
							}
							// The plus side is computed from the saved originals, not from the
							// minus values just written.
							for(f_i = 0;f_i <= ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1;f_i++) {
								((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int32)(f_i)).Obj.write).f_Activity = (double)(((C_Satellite_param.St_satellite_param)f_all_satellites_original.get_obj((int32)(f_i)).Obj).f_Activity + 2000 * f_position);
								((C_Satellite_param)THIS.hard_link.Obj.write).F_All_satellites.set_obj((int32)(f_i), ((AL4.Structure_any)((AL4.Structure_any)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int32)(f_i)).Obj).Clone().Obj).Clone());
							}
							((C_Canvas)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Canvas().Obj)).Do.M_Erase();
							((C_Main_plasma_tides)(((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj)).Do.M_Paint_to(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Canvas(), f_draw_nodes);
							// Same comparison for the plus side, so pixels changed on either side
							// end up in line_blank.
							for(f_IY = 0;f_IY <= ((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Height - 1;f_IY++) {
								((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).Do.M_Lock_rows(f_IY, 1, true);
								((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Lock_rows(f_IY, 1, true);
								((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Lock_rows(f_IY, 1, true);
								f_I4 = 0;
								for(f_Ix4 = 0;f_Ix4 <= ((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Width - 1;f_Ix4++) {
									if((unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4)))) != (byte)(((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).F_Pixels.get_byte((int32)(f_I4)))) || (unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) != (byte)(((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) || (unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2)))) != (byte)(((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2))))) {
										if(unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4)))) >= (byte)(10) || unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1)))) >= (byte)(10) || unchecked((byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2)))) >= (byte)(10)) {
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4))));
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4 + 1), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 1))));
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4 + 2), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 2))));
											((C_Bitmap_direct)f_bmp_direct_line_blank.Obj.write).F_Pixels.set_byte((int32)(f_I4 + 3), (byte)(((C_Bitmap_direct)f_bmp_direct_during_move.Obj).F_Pixels.get_byte((int32)(f_I4 + 3))));
										}
									}
									f_I4 += 4;
								}
								((C_Bitmap_direct)f_bmp_direct_during_move.Obj).Do.M_Unlock(false);
								((C_Bitmap_direct)f_bmp_direct_estimated_move.Obj).Do.M_Unlock(false);
								((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Unlock(true);
							}
						}
						((C_Satellite_param)THIS.hard_link.Obj.write).F_Transp = (long)(((C_Satellite_param)THIS.hard_link.Obj).F_Transp + X_delta_tr);
						// Ends early once F_Transp passes a limit in the direction of X_delta_tr.
						// From 20 with a step of 10 it reaches 60 after frame 4; from 40 with -10
						// it reaches 0 after frame 4. With a step of 0 all ten frames run.
						if((((X_delta_tr > 0) && (((C_Satellite_param)THIS.hard_link.Obj).F_Transp >= 60)) || ((X_delta_tr < 0) && (((C_Satellite_param)THIS.hard_link.Obj).F_Transp < 10)))) {
							break;
						}
					}
					((C_Canvas)(((C_Bitmap_direct)f_bmp_direct_no_bld.Obj).Do.M_Canvas().Obj)).Do.M_Reset_transform();
					// After the frames, the layer is drawn at (0, 0) onto the base, whose
					// transform was just reset, so the changed pixels sit over the image that is
					// returned.
					AL4.AL4_object.Object_assign_hard(ref f_point_source, C_Geometry.St_point.New().Obj);
					((C_Geometry.St_point)f_point_source.Obj.write).f_X = 0;
					((C_Geometry.St_point)f_point_source.Obj.write).f_Y = 0;
					((C_Bitmap_direct)f_bmp_direct_line_blank.Obj).Do.M_Draw(((C_Bitmap_direct)f_bmp_direct_no_bld.Obj).Do.M_Canvas(), f_point_source);
					((C_Progress)(((C_Satellite_param)THIS.hard_link.Obj).F_Progress_long.Obj)).Do.M_Set_progress(0);
				}
				finally {
					((C_Satellite_param)THIS.hard_link.Obj.write).F_Transp = f_old_transparency;
					// Writes back copies of the saved satellites on every path, so the later
					// renders see the activity values from before the shifts.
					for(f_i = 0;f_i <= f_all_satellites_original.Count - 1;f_i++) {
						((C_Satellite_param)THIS.hard_link.Obj.write).F_All_satellites.set_obj((int32)(f_i), ((AL4.Structure_any)((AL4.Structure_any)f_all_satellites_original.get_obj((int32)(f_i)).Obj).Clone().Obj).Clone());
					}
				}
				// The inner finally has already run by this point. The base bitmap is left out of
				// the outer finally, unlike the three work bitmaps.
				return f_bmp_direct_no_bld;
			}
			catch(OutOfMemoryException f_ex) {
				// The error is first passed to Any_exception. Above a recursion counter of 1 it is
				// rethrown; otherwise the caller gets the none object instead of an image.
				AL4.AL4_system.Any_exception(f_ex);
				if(AL4.AL4_system.Recursion_counter > 1) {
					throw;
				}
				return C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			}
			finally {
				// Clears the saved copies and releases the work bitmaps on every path, including
				// the out-of-memory return.
				f_all_satellites_original.Clear();
				f_bmp_direct_line_blank.Ref_dec_hard(null);
				f_bmp_direct_during_move.Ref_dec_hard(null);
				f_bmp_direct_estimated_move.Ref_dec_hard(null);
				f_point_source.Discard_struct();
			}
		}
		#endregion

	} //--- End of class Methods_C_Satellite_param ---
}
