/*
 * Bitmap helpers that downscale by an integer factor, resample at 111% and back, shift pixels
 * circularly within each row or shift whole rows, and average the current image with the following
 * images of the same size. Pixel work goes through row locking: a method locks a row range, reads
 * or writes F_Pixels with offsets counted from the first locked row, then unlocks before locking
 * the next range. Bitmaps are held through Ref_obj hard links whose counts are released in finally
 * blocks, except the link each method returns. The shift and averaging methods report progress
 * through F_Progress_1 and M_Long_operation.
 */
using AL4;
using System;

namespace EvviTor {
	public partial class Methods_C_Stamp_parameters : Methods_C_Form_common { 
		//public C_Stamp_parameters THIS { get; }
		public virtual AL4.Ref_obj /* C_Bitmap_direct */ M_Downscale(AL4.Ref_obj /* C_Bitmap_direct */ X_B, long X_N) {
			// Result link; it is the one bitmap link that finally does not decrement, since it is
			// returned.
			Ref_obj /* C_Bitmap_direct */ D_B2 = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			Ref_obj /* C_Bitmap_24 */ D_Bin = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
			Ref_obj /* C_Bitmap_24 */ D_Bout = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
			Ref_obj /* C_Bitmap_24 */ D_Bout_w = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
			long D_i = 0;
			long D_j = 0;
			long D_o = 0;
			double D_avg = 0;
			long D_xx = 0;
			long D_d = 0;
			long D_dd = 0;
			Ref_obj /* C_Geometry.St_rect */ D_r = C_Geometry.St_rect.New();
			try {
				// The byte-averaging path runs only when X_B is a C_Bitmap_24; any other bitmap is
				// scaled by stretch-drawing in the else branch.
				if (!AL4_system.Is_none(AL4_system.As_obj(X_B, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link))) {
					AL4_object.Object_assign_hard(ref D_Bin, AL4_system.As_obj(X_B, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link).Obj);
					// Each side is divided by X_N as integers, so columns and rows that don't fill
					// a whole block are dropped: 1001x600 with X_N 4 gives 250x150.
					AL4_object.Object_assign_hard(ref D_Bout, (C_Bitmap_24.M_New_bitmap_24(AL4_system.Safe_div_int(((C_Bitmap_direct)X_B.Obj).F_Width, X_N), AL4_system.Safe_div_int(((C_Bitmap_direct)X_B.Obj).F_Height, X_N), ((C_Stamp_parameters)THIS.hard_link.Obj).F_Holder)).Obj);
					// Balances the count carried by the factory result, so the new bitmap is kept
					// alive by D_Bout and the links assigned from it below.
					D_Bout.Ref_dec_hard();
					AL4_object.Object_assign_hard(ref D_B2, D_Bout.Obj);
					// D_Bout_w is the same bitmap typed as C_Bitmap_24; writes go through it,
					// while D_B2 is what gets returned.
					AL4_object.Object_assign_hard(ref D_Bout_w, AL4_system.As_obj(D_B2, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link).Obj);

					// Each pass builds one output row from the X_N input rows starting at D_j*X_N.
					// The lock flags follow this file's pattern: the third Lock_rows argument is
					// true where existing pixels are read, and M_Unlock gets true where pixels
					// were written.
					for (D_j = 0; D_j <= ((C_Bitmap_direct)D_B2.Obj).F_Height - 1; D_j ++) {
						((C_Bitmap_24)D_Bout_w.Obj).Do.M_Lock_rows(D_j, 1, false);
						((C_Bitmap_24)D_Bin.Obj).Do.M_Lock_rows(D_j*X_N, X_N, true);
						// Byte offset of the output pixel within the single locked output row; it
						// advances by 3 per pixel.
						D_i = 0;
						for (D_o = 0; D_o <= ((C_Bitmap_direct)D_B2.Obj).F_Width - 1; D_o ++) {
							D_avg = 0;
							for (D_xx = 0; D_xx <= X_N - 1; D_xx ++) {
								// Start of block row D_xx inside the locked input strip: input
								// rows are F_Row_width bytes apart, and block D_o begins after D_o
								// blocks of X_N three-byte pixels.
								D_d = D_xx*((C_Bitmap_24)D_Bin.Obj).F_Row_width + D_o*X_N*3;
								for (D_dd = 0; D_dd <= X_N - 1; D_dd ++) {
									// Packs the three bytes into one number, with byte 2 as the
									// whole part, byte 1 in steps of 1/256 and byte 0 in steps of
									// 1/65536, so one sum covers all three.
									D_avg = D_avg + ((C_Bitmap_24)D_Bin.Obj).F_Pixels.get_byte((int)(D_d + D_dd*3 + 2)) + AL4_system.Safe_div(((C_Bitmap_24)D_Bin.Obj).F_Pixels.get_byte((int)(D_d + D_dd*3 + 1)), 256.0) + AL4_system.Safe_div(((C_Bitmap_24)D_Bin.Obj).F_Pixels.get_byte((int)(D_d + D_dd*3 + 0)), 65536.0);
								}
							}
							// With X_N 2, four pixels whose byte 2 is 2, 3, 2, 3 and other bytes
							// zero sum to 10, giving 2.5. The writes then store byte 2 as 2, byte
							// 1 as 640 and byte 0 as 163840, each cast to byte; in C#'s default
							// unchecked context that keeps the low eight bits, giving 128 and 0.
							D_avg = AL4_system.Safe_div(D_avg, X_N*X_N);
							((C_Bitmap_24)D_Bout_w.Obj.write).F_Pixels.set_byte((int)(D_i + 2), (byte)(long)Math.Truncate(D_avg));
							((C_Bitmap_24)D_Bout_w.Obj.write).F_Pixels.set_byte((int)(D_i + 1), (byte)(long)Math.Truncate(D_avg*256));
							((C_Bitmap_24)D_Bout_w.Obj.write).F_Pixels.set_byte((int)(D_i + 0), (byte)(long)Math.Truncate(D_avg*65536));
							D_i = D_i + 3;
						}
						((C_Bitmap_24)D_Bin.Obj).Do.M_Unlock(false);
						((C_Bitmap_24)D_Bout_w.Obj).Do.M_Unlock(true);
					}
				} else {
					// For bitmaps that aren't C_Bitmap_24, a new 24-bit direct bitmap of the
					// reduced size is filled by stretch-drawing the source into its canvas, with
					// the target rectangle converted from pixels to points.
					AL4_object.Object_assign_hard(ref D_B2, C_Bitmap_direct.M_New_bitmap_direct(AL4_system.Safe_div_int(((C_Bitmap_direct)X_B.Obj).F_Width, X_N), AL4_system.Safe_div_int(((C_Bitmap_direct)X_B.Obj).F_Height, X_N), 24).Obj);
					D_B2.Ref_dec_hard();

					AL4_object.Object_assign_hard(ref D_r, C_Geometry.St_rect.New().Obj);
					((C_Geometry.St_rect)D_r.Obj.write).f_Width = C_Canvas.M_Pixels_to_points(((C_Bitmap_direct)D_B2.Obj).F_Width);
					((C_Geometry.St_rect)D_r.Obj.write).f_Height = C_Canvas.M_Pixels_to_points(((C_Bitmap_direct)D_B2.Obj).F_Height);
					((C_Bitmap_direct)X_B.Obj).Do.M_Stretch_draw(((C_Bitmap_direct)D_B2.Obj).Do.M_Canvas(), D_r);
				}

				((C_Paintbox)((C_Satellite_param)((C_Main_plasma_tides)((C_Stamp_parameters)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_Thumbnails.Obj).Do.M_Invalidate_all();
				// The thumbnails are invalidated in both branches before the new bitmap goes back
				// to the caller.
				return D_B2;
			} finally {
				// Releases the locals' hold on the input and on the output's two typed links; the
				// output stays referenced through the returned D_B2.
				D_Bin.Ref_dec_hard();
				D_Bout.Ref_dec_hard();
				D_Bout_w.Ref_dec_hard();
				D_r.Discard_struct();
			}
		}
		public virtual AL4.Ref_obj /* C_Bitmap_direct */ M_retouch(AL4.Ref_obj /* C_Bitmap_direct */ X_b) {
			Ref_obj /* C_Bitmap_direct */ D_Bout = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			Ref_obj /* C_Bitmap */ D_b_unit = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			Ref_obj /* C_Geometry.St_rect */ D_r = C_Geometry.St_rect.New();
			Ref_obj /* C_Geometry.St_rect */ D_r2 = C_Geometry.St_rect.New();
			try {
				// The intermediate size is 111% in integer arithmetic: a 200x100 input gives
				// 222x111.
				AL4_object.Object_assign_hard(ref D_b_unit, C_Bitmap.M_New_bitmap(AL4_system.Safe_div_int(((C_Bitmap_direct)X_b.Obj).F_Width*111, 100), AL4_system.Safe_div_int(((C_Bitmap_direct)X_b.Obj).F_Height*111, 100), 24).Obj);
				D_b_unit.Ref_dec_hard();

				AL4_object.Object_assign_hard(ref D_r, C_Geometry.St_rect.New().Obj);
				((C_Geometry.St_rect)D_r.Obj.write).f_Width = C_Canvas.M_Pixels_to_points(((C_Bitmap)D_b_unit.Obj).F_Width);
				((C_Geometry.St_rect)D_r.Obj.write).f_Height = C_Canvas.M_Pixels_to_points(((C_Bitmap)D_b_unit.Obj).F_Height);
				((C_Bitmap_direct)X_b.Obj).Do.M_Stretch_draw(((C_Bitmap)D_b_unit.Obj).Do.M_Canvas(), D_r);
				// The second stretch brings the enlarged copy back to the input's exact size in a
				// fresh 24-bit direct bitmap, so X_b is only read and the result is a resampled
				// copy.
				AL4_object.Object_assign_hard(ref D_Bout, C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap_direct)X_b.Obj).F_Width, ((C_Bitmap_direct)X_b.Obj).F_Height, 24).Obj);
				D_Bout.Ref_dec_hard();

				AL4_object.Object_assign_hard(ref D_r2, C_Geometry.St_rect.New().Obj);
				((C_Geometry.St_rect)D_r2.Obj.write).f_Width = C_Canvas.M_Pixels_to_points(((C_Bitmap_direct)X_b.Obj).F_Width);
				((C_Geometry.St_rect)D_r2.Obj.write).f_Height = C_Canvas.M_Pixels_to_points(((C_Bitmap_direct)X_b.Obj).F_Height);
				((C_Bitmap)D_b_unit.Obj).Do.M_Stretch_draw(((C_Bitmap_direct)D_Bout.Obj).Do.M_Canvas(), D_r2);
				return D_Bout;
			} finally {
				// The intermediate bitmap is released here, while D_Bout leaves as the return
				// value without a decrement.
				D_b_unit.Ref_dec_hard();
				D_r.Discard_struct();
				D_r2.Discard_struct();
			}
		}
		public virtual void M_shift_horizontal(AL4.Ref_obj /* C_Bitmap_direct */ X_b, long X_delta) {
			long D_px = 0;
			DynAByte D_row = new DynAByte();
			long D_y = 0;
			long D_scrx = 0;
			long D_backshift = 0;
			long D_x = 0;
			try {
				// Bytes per pixel from bits per pixel: 24 bpp gives 3, and the offsets below step
				// by this amount.
				D_px = AL4_system.Safe_div_int(((C_Bitmap_direct)X_b.Obj).F_Bpp, 8);
				D_row.Delete_range(0, int.MaxValue);
				// Holds the row's first three bytes, because the first write of each row
				// overwrites offset 0.
				D_row.Allocate(3);
				for (D_y = 0; D_y <= ((C_Bitmap_direct)X_b.Obj).F_Height - 1; D_y ++) {
					// Progress is set on every tenth row and maps rows onto 70 to 100: row 50 of
					// 100 gives 85.
					if (AL4_system.Safe_rest(D_y, 10) == 0) {
						((C_Progress)((C_Stamp_parameters)THIS.hard_link.Obj).F_Progress_1.Obj).Do.M_Set_progress(70.0 + AL4_system.Safe_div(D_y*30.0, ((C_Bitmap_direct)X_b.Obj).F_Height));
						((C_Long_operation)THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);
					}
					((C_Bitmap_direct)X_b.Obj).Do.M_Lock_rows(D_y, 1, true);
					D_scrx = 0;
					// The source offset sits X_delta pixels behind the destination. For X_delta 1
					// with 3-byte pixels it starts at -3, and the wrap below moves it to
					// F_Row_width - 3.
					D_backshift = D_scrx - X_delta*D_px;
					D_row.set_byte(0, ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte(0));
					D_row.set_byte(1, ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte(1));
					D_row.set_byte(2, ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte(2));
					// Runs once per pixel of the width; the counter only marks the last step, and
					// D_scrx and D_backshift do the addressing.
					for (D_x = ((C_Bitmap_direct)X_b.Obj).F_Width - 1; D_x > -1; D_x --) {
						// Wraps the source offset back into the row by adding or subtracting one
						// row width per step.
						if (D_backshift < 0) {
							D_backshift = D_backshift + ((C_Bitmap_direct)X_b.Obj).F_Row_width;
						} else if (D_backshift >= ((C_Bitmap_direct)X_b.Obj).F_Row_width) {
							D_backshift = D_backshift - ((C_Bitmap_direct)X_b.Obj).F_Row_width;
						}
						// By the last step, offset 0 has already been overwritten, so the saved
						// copy is written instead. For X_delta 1 with no row padding, that last
						// destination is offset 3, which takes the original first pixel.
						if (D_x > 0) {
							((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(D_scrx), ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(D_backshift)));
							((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(D_scrx + 1), ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(D_backshift + 1)));
							((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(D_scrx + 2), ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(D_backshift + 2)));
						} else {
							((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(D_scrx), D_row.get_byte(0));
							((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(D_scrx + 1), D_row.get_byte(1));
							((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(D_scrx + 2), D_row.get_byte(2));
						}
						// A positive X_delta walks both offsets backwards from 0, and any other
						// value walks them forwards, so source and destination stay the same
						// distance apart modulo the row width.
						if (X_delta > 0) {
							D_scrx = D_scrx - D_px;
							D_backshift = D_backshift - D_px;
						} else {
							D_scrx = D_scrx + D_px;
							D_backshift = D_backshift + D_px;
						}
						// The destination wraps the same way, so walking backwards from 0 it moves
						// to F_Row_width - D_px.
						if (D_scrx < 0) {
							D_scrx = D_scrx + ((C_Bitmap_direct)X_b.Obj).F_Row_width;
						} else if (D_scrx >= ((C_Bitmap_direct)X_b.Obj).F_Row_width) {
							D_scrx = D_scrx - ((C_Bitmap_direct)X_b.Obj).F_Row_width;
						}
					}
					((C_Bitmap_direct)X_b.Obj).Do.M_Unlock(true);
				}
			} finally {
				D_row.Clear();
			}
		}
		public virtual void M_shift_vertical(AL4.Ref_obj /* C_Bitmap_direct */ X_b, long X_delta) {
			long D_px = 0;
			DynAByte D_row_buf_one = new DynAByte();
			long D_y = 0;
			long D_back_src_pos = 0;
			DynAByte D_row_buf_two = new DynAByte();
			long D_x = 0;
			long D_n = 0;
			try {
				D_px = AL4_system.Safe_div_int(((C_Bitmap_direct)X_b.Obj).F_Bpp, 8);
				D_row_buf_one.Delete_range(0, int.MaxValue);
				D_row_buf_one.Allocate((int)(((C_Bitmap_direct)X_b.Obj).F_Row_width));
				D_y = 0;
				// The source row sits X_delta rows behind destination row D_y and is wrapped into
				// the height inside the loop.
				D_back_src_pos = D_y - X_delta;
				//Preserve the first line
				D_row_buf_two.Delete_range(0, int.MaxValue);
				D_row_buf_two.Allocate((int)(((C_Bitmap_direct)X_b.Obj).F_Row_width));
				((C_Bitmap_direct)X_b.Obj).Do.M_Lock_rows(0, 1, true);
				// Row 0 is copied whole, up to F_Row_width bytes, because the first pass
				// overwrites it.
				for (D_x = 0; D_x <= ((C_Bitmap_direct)X_b.Obj).F_Row_width - 1; D_x ++) {
					D_row_buf_two.set_byte((int)(D_x), ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(D_x)));
				}
				((C_Bitmap_direct)X_b.Obj).Do.M_Unlock(false);
				// One pass per row; D_n only counts down and marks the final pass, while D_y and
				// D_back_src_pos address the rows.
				for (D_n = ((C_Bitmap_direct)X_b.Obj).F_Height - 1; D_n > -1; D_n --) {
					// Progress maps onto 90 to 100 on every tenth count value: D_n 90 of height
					// 100 gives 91.
					if (AL4_system.Safe_rest(D_n, 10) == 0) {
						((C_Progress)((C_Stamp_parameters)THIS.hard_link.Obj).F_Progress_1.Obj).Do.M_Set_progress(90.0 + AL4_system.Safe_div((((C_Bitmap_direct)X_b.Obj).F_Height - D_n)*10.0, ((C_Bitmap_direct)X_b.Obj).F_Height));
						((C_Long_operation)THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);
					}
					if (D_back_src_pos < 0) {
						D_back_src_pos = D_back_src_pos + ((C_Bitmap_direct)X_b.Obj).F_Height;
					} else if (D_back_src_pos >= ((C_Bitmap_direct)X_b.Obj).F_Height) {
						D_back_src_pos = D_back_src_pos - ((C_Bitmap_direct)X_b.Obj).F_Height;
					}

					// F_Pixels addresses only the row currently locked, so the source and
					// destination rows are locked in turn and the bytes pass through
					// D_row_buf_one.
					if (D_n > 0) {
						((C_Bitmap_direct)X_b.Obj).Do.M_Lock_rows(D_back_src_pos, 1, true);
						for (D_x = 0; D_x <= ((C_Bitmap_direct)X_b.Obj).F_Row_width - 1; D_x ++) {
							D_row_buf_one.set_byte((int)(D_x), ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(D_x)));
						}
						((C_Bitmap_direct)X_b.Obj).Do.M_Unlock(false);
						((C_Bitmap_direct)X_b.Obj).Do.M_Lock_rows(D_y, 1, false);
						for (D_x = 0; D_x <= ((C_Bitmap_direct)X_b.Obj).F_Row_width - 1; D_x ++) {
							((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(D_x), D_row_buf_one.get_byte((int)(D_x)));
						}
						((C_Bitmap_direct)X_b.Obj).Do.M_Unlock(true);
					} else {
						((C_Bitmap_direct)X_b.Obj).Do.M_Lock_rows(D_y, 1, false);
						// The final pass writes the saved original row 0, whose own contents were
						// replaced on the first pass.
						for (D_x = 0; D_x <= ((C_Bitmap_direct)X_b.Obj).F_Row_width - 1; D_x ++) {
							((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(D_x), D_row_buf_two.get_byte((int)(D_x)));
						}
						((C_Bitmap_direct)X_b.Obj).Do.M_Unlock(true);
					}
					// The direction rule is the same as in the horizontal shift, counted in rows
					// instead of pixels.
					if (X_delta > 0) {
						D_y = D_y - 1;
						D_back_src_pos = D_back_src_pos - 1;
					} else {
						D_y = D_y + 1;
						D_back_src_pos = D_back_src_pos + 1;
					}
					if (D_y < 0) {
						D_y = D_y + ((C_Bitmap_direct)X_b.Obj).F_Height;
					} else if (D_y >= ((C_Bitmap_direct)X_b.Obj).F_Height) {
						D_y = D_y - ((C_Bitmap_direct)X_b.Obj).F_Height;
					}
				}
			} finally {
				D_row_buf_one.Clear();
				D_row_buf_two.Clear();
			}
		}
		public virtual AL4.Ref_obj /* C_Bitmap_direct */ M_avg_of_next_stamps(AL4.Ref_obj /* C_Bitmap_direct */ X_in_b) {
			Ref_obj /* C_Bitmap_direct */ D_avg_b = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			Ref_obj /* C_Bitmap_24 */ D_B_avg = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
			DynAObjHard /* C_Bitmap_24 */ D_av_bitmaps = new DynAObjHard(C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link);
			long D_i = 0;
			Ref_obj /* C_Bitmap */ D_a_bitmap = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			Ref_obj /* C_Bitmap_24 */ D_b24 = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
			long D_y = 0;
			long D_x = 0;
			long D_xx = 0;
			double D_avg = 0;
			try {
				// Works on a 24-bit form of the input; D_avg_b links the same bitmap and is
				// returned, so the averages are written into it.
				AL4_object.Object_assign_hard(ref D_B_avg, THIS.Do.M_need_bitmap_24(X_in_b).Obj);
				D_B_avg.Ref_dec_hard();

				AL4_object.Object_assign_hard(ref D_avg_b, D_B_avg.Obj);

				D_av_bitmaps.Delete_range(0, int.MaxValue);
				// Collects images from the current index to the end of F_All_images and stops at
				// the first one whose size differs, so only a leading run of matching images
				// counts.
				for (D_i = ((C_Main_plasma_tides)((C_Stamp_parameters)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image; D_i <= ((C_Main_plasma_tides)((C_Stamp_parameters)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.Count - 1; D_i ++) {
					AL4_object.Object_assign_hard(ref D_a_bitmap, ((C_Main_plasma_tides)((C_Stamp_parameters)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.get_obj((int)(D_i)).Obj);
					if (((C_Bitmap)D_a_bitmap.Obj).F_Width != ((C_Bitmap_24)D_B_avg.Obj).F_Width || ((C_Bitmap)D_a_bitmap.Obj).F_Height != ((C_Bitmap_24)D_B_avg.Obj).F_Height) {
						break;
					}
					AL4_object.Object_assign_hard(ref D_b24, THIS.Do.M_need_bitmap_24(D_a_bitmap).Obj);
					D_b24.Ref_dec_hard();
					D_av_bitmaps.Add(D_b24);
				}
				// If no image matched, the message is shown and the 24-bit input is returned
				// without averaging.
				if (D_av_bitmaps.Count <= 0) {
					THIS.Do.M_message("not enough images to average from current!");
					return D_avg_b;
				}
				// The progress value is an integer percentage: row 37 of 200 gives 18.
				for (D_y = 0; D_y <= ((C_Bitmap_24)D_B_avg.Obj).F_Height - 1; D_y ++) {
					((C_Progress)((C_Stamp_parameters)THIS.hard_link.Obj).F_Progress_1.Obj).Do.M_Set_progress((AL4_system.Safe_div_int(D_y*100, ((C_Bitmap_24)D_B_avg.Obj).F_Height)));
					((C_Long_operation)THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);
					((C_Bitmap_24)D_B_avg.Obj).Do.M_Lock_rows(D_y, 1, true);
					// Entry 0 is never locked or read; D_B_avg's own pixels stand in for it, while
					// Count still includes it.
					for (D_i = 1; D_i <= D_av_bitmaps.Count - 1; D_i ++) {
						((C_Bitmap_24)D_av_bitmaps.get_obj((int)D_i).Obj).Do.M_Lock_rows(D_y, 1, true);
					}
					D_x = 0;
					for (D_xx = 0; D_xx <= ((C_Bitmap_24)D_B_avg.Obj).F_Width - 1; D_xx ++) {
						D_avg = ((C_Bitmap_24)D_B_avg.Obj).F_Pixels.get_byte((int)(D_x + 2)) + AL4_system.Safe_div(((C_Bitmap_24)D_B_avg.Obj).F_Pixels.get_byte((int)(D_x + 1)), 256.0) + AL4_system.Safe_div(((C_Bitmap_24)D_B_avg.Obj).F_Pixels.get_byte((int)(D_x + 0)), 65536.0);
						// Adds entries 1 onward to D_B_avg's pixel, packed as in M_Downscale. With
						// Count 3 the sum is D_B_avg plus entries 1 and 2, divided by 3.
						for (D_i = 1; D_i <= D_av_bitmaps.Count - 1; D_i ++) {
							D_avg = D_avg + ((C_Bitmap_24)D_av_bitmaps.get_obj((int)D_i).Obj).F_Pixels.get_byte((int)(D_x + 2)) + AL4_system.Safe_div(((C_Bitmap_24)D_av_bitmaps.get_obj((int)D_i).Obj).F_Pixels.get_byte((int)(D_x + 1)), 256.0) + AL4_system.Safe_div(((C_Bitmap_24)D_av_bitmaps.get_obj((int)D_i).Obj).F_Pixels.get_byte((int)(D_x + 0)), 65536.0);
						}
						D_avg = AL4_system.Safe_div(D_avg, D_av_bitmaps.Count);
						((C_Bitmap_24)D_B_avg.Obj.write).F_Pixels.set_byte((int)(D_x + 2), (byte)(long)Math.Truncate(D_avg));
						((C_Bitmap_24)D_B_avg.Obj.write).F_Pixels.set_byte((int)(D_x + 1), (byte)(long)Math.Truncate(D_avg*256));
						((C_Bitmap_24)D_B_avg.Obj.write).F_Pixels.set_byte((int)(D_x + 0), (byte)(long)Math.Truncate(D_avg*65536));
						D_x = D_x + 3;
					}
					for (D_i = 1; D_i <= D_av_bitmaps.Count - 1; D_i ++) {
						((C_Bitmap_24)D_av_bitmaps.get_obj((int)D_i).Obj).Do.M_Unlock(false);
					}
					((C_Bitmap_24)D_B_avg.Obj).Do.M_Unlock(true);
				}
				return D_avg_b;
			} catch (System.OutOfMemoryException D_e) {
				// Out-of-memory is reported through Any_exception and rethrown when
				// Recursion_counter exceeds 1; otherwise the none bitmap is returned.
				AL4_system.Any_exception(D_e);
				if (AL4_system.Recursion_counter > 1) {
					throw;
				}
				return C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			} finally {
				// Releases the D_B_avg link and the list's links; the averaged bitmap stays
				// referenced through D_avg_b, which is returned without a decrement.
				D_B_avg.Ref_dec_hard();
				D_av_bitmaps.Clear();
				D_a_bitmap.Ref_dec_hard();
				D_b24.Ref_dec_hard();
			}
		}
	}
}
