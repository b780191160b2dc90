/*
 * Applies two neighbourhood filters to a bitmap, a box blur and a local contrast boost, and turns
 * any bitmap into a Bitmap_24 whose pixels each carry one value. Both filters read a radius of 1
 * to 5 from the form's multiplier edit and build a same-size output: a Bitmap_24 when the input is
 * one, else a 24 bpp direct bitmap. The input stays locked for the whole pass, and the output is
 * locked one row at a time. For Bitmap_24 input the three bytes of a pixel are read as one value,
 * byte2 + byte1/256 + byte0/65536; otherwise each of the first three bytes is filtered as its own
 * channel. Each row also refreshes the form's hint text and progress bar.
 */
namespace EvviTor
{
	using System;
	using AL4;

	public partial class Methods_C_Stamp_parameters : Methods_C_Form_common
	{
		//public C_Stamp_parameters THIS => (C_Stamp_parameters) base.THIS;

		public virtual /* Context: L (O[std bm_24 3* n*]; X_b: O[std bitmap], X_dark_n: B) */ Ref_obj /* O[std bitmap] */ M_blur(Ref_obj /* O[std bitmap] */ X_b, bool X_dark_n)
		{
			// The result starts as the none direct bitmap and later holds the reference taken when
			// the new output is assigned to it.
			Ref_obj /* O[std bitmap] */ a_result = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			long /* N[1, +inf, 1] */ r_kernel = 0;
			bool /* B */ in_is_bitmap_24 = false;
			Ref_obj /* O[std bm_24 3* n*] */ out_24 = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
			Ref_obj /* O[std bitmap] */ out_bitmap = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			long /* N[0, +inf, 1] */ in_bpp = 0;
			long /* N[0, +inf, 1] */ out_bpp = 0;
			long /* N[0, +inf, 1] */ y = 0;
			long /* N[0, +inf, 1] */ in_offset = 0;
			long /* N[0, +inf, 1] */ x = 0;
			long /* N[0, +inf, 1] */ average_count = 0;
			long /* N[0, +inf, 1] */ in_y = 0;
			long /* N[0, +inf, 1] */ in_x = 0;
			try
			{
				// The radius is the absolute integer value of the multiplier text, clamped to
				// 1..5: "-3" gives 3, "9" gives 5 and "0" gives 1. A window then spans up to
				// (2r+1)^2 pixels, which is 49 for r = 3, and fewer near the edges.
				r_kernel = C_Sorting.M_Max1(C_Sorting.M_Min1(C_Mathematics.M_Absolute_number(AL4.AL4_system.Int(((C_Edit) ((C_Stamp_parameters) THIS.hard_link.Obj).F_Edit_multiplier.Obj).Do.M_Text())), 5L), 1L);
				// As_obj yields the none object when X_b is not a Bitmap_24, so this flag picks
				// packed single-value mode or per-channel mode for the whole pass.
				in_is_bitmap_24 = ! AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(X_b, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link));
				if (in_is_bitmap_24)
				{
					// A Bitmap_24 output is created with the form's F_Holder, while other inputs
					// get a plain 24 bpp direct bitmap; both keep the input's width and height.
					AL4.AL4_object.Object_assign_hard(ref out_24, C_Bitmap_24.M_New_bitmap_24(((C_Bitmap_direct) X_b.Obj).F_Width, ((C_Bitmap_direct) X_b.Obj).F_Height, ((C_Stamp_parameters) THIS.hard_link.Obj).F_Holder).Obj);
					// Releases the reference from creation once out_24 holds the new bitmap.
					// a_result is then assigned from it.
					out_24.Ref_dec_hard();
					AL4.AL4_object.Object_assign_hard(ref a_result, out_24.Obj);
				}
				else
				{
					AL4.AL4_object.Object_assign_hard(ref a_result, C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap_direct) X_b.Obj).F_Width, ((C_Bitmap_direct) X_b.Obj).F_Height, 24L).Obj);
					// This is the same handover of the creation reference as in the Bitmap_24
					// branch, done on a_result directly.
					a_result.Ref_dec_hard();
				}
				// out_bitmap is a second alias of the result, used for row locking and pixel
				// writes.
				AL4.AL4_object.Object_assign_hard(ref out_bitmap, a_result.Obj);
				// Bytes per pixel are kept per side because they can differ: a 32 bpp input gives
				// 4 while the 24 bpp output gives 3.
				in_bpp = AL4.AL4_system.Safe_div_int(((C_Bitmap_direct) X_b.Obj).F_Bpp, 8L);
				out_bpp = AL4.AL4_system.Safe_div_int(((C_Bitmap_direct) out_bitmap.Obj).F_Bpp, 8L);
				((C_Bitmap_direct) X_b.Obj).Do.M_Lock(true);
				long y_from = 0;
				long y_to = ((C_Bitmap_direct) out_bitmap.Obj).F_Height - 1 + 1;
				y = y_from;
				// For each row, the hint text and progress are refreshed first, at y * 100 /
				// height, so row 50 of 200 shows 25. Then row y of the output is locked, and
				// output offsets below count from the start of that row.
				for (; y < y_to; y++)
				{
					((C_Stamp_parameters) THIS.hard_link.Obj.write).F_hint_cur = "calculating averages y:" + AL4.AL4_system.Str(((double) (y))) + " from " + AL4.AL4_system.Str(((double) ((C_Bitmap_direct) out_bitmap.Obj).F_Height));
					((C_Form_common) THIS.hard_link.Obj.write).F_Hint = "calculating averages y:" + AL4.AL4_system.Str(((double) (y))) + " from " + AL4.AL4_system.Str(((double) ((C_Bitmap_direct) out_bitmap.Obj).F_Height));
					((C_Paintbox) ((C_Stamp_parameters) THIS.hard_link.Obj).F_P_Hints.Obj).Do.M_Invalidate_all();
					((C_Paintbox) ((C_Stamp_parameters) THIS.hard_link.Obj).F_P_Hints.Obj).Do.M_Update();
					((C_Progress) ((C_Stamp_parameters) THIS.hard_link.Obj).F_Progress_1.Obj).Do.M_Set_progress((AL4.AL4_system.Safe_div(y * 100d, ((C_Bitmap_direct) out_bitmap.Obj).F_Height)));
					((C_Long_operation) THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);
					((C_Bitmap_direct) out_bitmap.Obj).Do.M_Lock_rows(y, 1L, false);
					long x_from = 0;
					long x_to = ((C_Bitmap_direct) out_bitmap.Obj).F_Width - 1 + 1;
					x = x_from;
					for (; x < x_to; x++)
					{
						// Counts the window samples that pass the dark filter for the current
						// pixel, or for the first channel in per-channel mode.
						average_count = 0;
						if (in_is_bitmap_24)
						{
							double diff_sum_d_temp = default;
							double diff_compare_d = default;
							double diff_in_d = default;
							diff_sum_d_temp = 0;
							// In dark mode the centre pixel's value is the threshold, and only
							// window pixels not above it are averaged, so a pixel can keep or
							// lower its value but never raise it. Example: a window of 100 (the
							// centre), 90 and 120 averages 100 and 90 to 95.
							if (X_dark_n)
							{
								in_offset = y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + x * in_bpp;
								// In the packed value, byte 2 is the integer part and bytes 1 and
								// 0 add fractions of 1/256 and 1/65536. Bytes 10, 20 and 30 at
								// offsets 2, 1 and 0 give about 10.0786.
								diff_compare_d = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) (in_offset + 2)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) (in_offset + 1)), 256d) + AL4.AL4_system.Safe_div(((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) in_offset), 65536d);
							}
							// Window rows are clamped to the image, so at y = 0 with r = 2 only
							// rows 0..2 are read. The +1 turns the inclusive last row into an
							// exclusive bound.
							long in_y_from = C_Sorting.M_Max1(y - r_kernel, 0L);
							long in_y_to = C_Sorting.M_Min1(y + r_kernel, ((C_Bitmap_direct) X_b.Obj).F_Height - 1) + 1;
							in_y = in_y_from;
							for (; in_y < in_y_to; in_y++)
							{
								long in_x_from = C_Sorting.M_Max1(x - r_kernel, 0L);
								long in_x_to = C_Sorting.M_Min1(x + r_kernel, ((C_Bitmap_direct) X_b.Obj).F_Width - 1) + 1;
								in_x = in_x_from;
								for (; in_x < in_x_to; in_x++)
								{
									// Input offsets are absolute (row * F_Row_width + column *
									// bytes per pixel) because the whole input is locked.
									in_offset = in_y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + in_x * in_bpp;
									diff_in_d = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) (in_offset + 2)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) (in_offset + 1)), 256d) + AL4.AL4_system.Safe_div(((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) in_offset), 65536d);
									// Without dark mode every window pixel counts; in dark mode,
									// pixels whose packed value exceeds the centre's are skipped.
									if ((! X_dark_n || ! (diff_in_d > diff_compare_d)))
									{
										diff_sum_d_temp += diff_in_d;
										average_count++;
									}
								}
							}
							// The output offset is only column * out_bpp, relative to the single
							// locked row. The value is split back into bytes, and each (byte) cast
							// keeps the low 8 bits. So 10.0786 gives byte 2 = 10, byte 1 = 2580
							// mod 256 = 20 and byte 0 = 660510 mod 256 = 30.
							long out_offset = x * out_bpp;
							if (average_count > 0)
							{
								// The packed mean keeps its fraction: averaging 10.0 and 11.0
								// gives 10.5, which is written as byte 2 = 10, byte 1 = 128 and
								// byte 0 = 0.
								diff_sum_d_temp = AL4.AL4_system.Safe_div(diff_sum_d_temp, average_count);
							}
							else
							{
								// When no sample was counted, the threshold value is written
								// instead of a mean.
								diff_sum_d_temp = diff_compare_d;
							}
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) (out_offset + 2), (byte) (long) Math.Truncate(diff_sum_d_temp));
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) (out_offset + 1), (byte) (long) Math.Truncate(diff_sum_d_temp * 256d));
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) out_offset, (byte) (long) Math.Truncate(diff_sum_d_temp * 65536d));
						}
						else
						{
							// Per-channel mode runs three copies of the same window average, one
							// for each byte offset 0, 1 and 2. diff_index_b_temp walks the output
							// bytes and diff_channel_b the input byte within the pixel. Only the
							// first three input bytes are read, so a fourth byte of a 32 bpp input
							// is ignored.
							long diff_compare_b = default;
							long diff_sum_b_temp = default;
							long diff_neighbour_b = default;
							long diff_index_b_temp = default;
							long diff_channel_b = default;
							diff_index_b_temp = x * out_bpp;
							diff_channel_b = 0;
							diff_sum_b_temp = 0;
							if (X_dark_n)
							{
								// The dark-mode threshold is this channel's byte at the centre
								// pixel, so each channel is filtered against its own centre.
								in_offset = y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + x * in_bpp + diff_channel_b;
								diff_compare_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) in_offset);
							}
							average_count = 0;
							long in_y_from_0 = C_Sorting.M_Max1(y - r_kernel, 0L);
							long in_y_to_0 = C_Sorting.M_Min1(y + r_kernel, ((C_Bitmap_direct) X_b.Obj).F_Height - 1) + 1;
							in_y = in_y_from_0;
							for (; in_y < in_y_to_0; in_y++)
							{
								long in_x_from = C_Sorting.M_Max1(x - r_kernel, 0L);
								long in_x_to = C_Sorting.M_Min1(x + r_kernel, ((C_Bitmap_direct) X_b.Obj).F_Width - 1) + 1;
								in_x = in_x_from;
								for (; in_x < in_x_to; in_x++)
								{
									in_offset = in_y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + in_x * in_bpp + diff_channel_b;
									diff_neighbour_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) in_offset);
									if ((! X_dark_n || diff_neighbour_b <= diff_compare_b))
									{
										diff_sum_b_temp += diff_neighbour_b;
										average_count++;
									}
								}
							}
							if (average_count > 0)
							{
								// Integer mean of the counted samples via Safe_div_int, unlike the
								// double mean of the packed mode.
								diff_sum_b_temp = AL4.AL4_system.Safe_div_int(diff_sum_b_temp, average_count);
							}
							else
							{
								diff_sum_b_temp = diff_compare_b;
							}
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) diff_index_b_temp, (byte) diff_sum_b_temp);
							// Moves to the next output byte and input channel, and clears the sum
							// so channel 1 starts from zero.
							diff_index_b_temp++;
							diff_channel_b++;
							diff_sum_b_temp = 0;
							if (X_dark_n)
							{
								in_offset = y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + x * in_bpp + diff_channel_b;
								diff_compare_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) in_offset);
							}
							// The count is reset here because the reset at the top of the pixel
							// loop only covers the first channel.
							average_count = 0;
							long in_y_from_1 = C_Sorting.M_Max1(y - r_kernel, 0L);
							long in_y_to_1 = C_Sorting.M_Min1(y + r_kernel, ((C_Bitmap_direct) X_b.Obj).F_Height - 1) + 1;
							in_y = in_y_from_1;
							for (; in_y < in_y_to_1; in_y++)
							{
								long in_x_from = C_Sorting.M_Max1(x - r_kernel, 0L);
								long in_x_to = C_Sorting.M_Min1(x + r_kernel, ((C_Bitmap_direct) X_b.Obj).F_Width - 1) + 1;
								in_x = in_x_from;
								for (; in_x < in_x_to; in_x++)
								{
									in_offset = in_y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + in_x * in_bpp + diff_channel_b;
									diff_neighbour_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) in_offset);
									if ((! X_dark_n || diff_neighbour_b <= diff_compare_b))
									{
										diff_sum_b_temp += diff_neighbour_b;
										average_count++;
									}
								}
							}
							if (average_count > 0)
							{
								diff_sum_b_temp = AL4.AL4_system.Safe_div_int(diff_sum_b_temp, average_count);
							}
							else
							{
								diff_sum_b_temp = diff_compare_b;
							}
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) diff_index_b_temp, (byte) diff_sum_b_temp);
							// Channel 2 repeats the same steps; after it, both indices have
							// advanced by three bytes.
							diff_index_b_temp++;
							diff_channel_b++;
							diff_sum_b_temp = 0;
							if (X_dark_n)
							{
								in_offset = y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + x * in_bpp + diff_channel_b;
								diff_compare_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) in_offset);
							}
							average_count = 0;
							long in_y_from_2 = C_Sorting.M_Max1(y - r_kernel, 0L);
							long in_y_to_2 = C_Sorting.M_Min1(y + r_kernel, ((C_Bitmap_direct) X_b.Obj).F_Height - 1) + 1;
							in_y = in_y_from_2;
							for (; in_y < in_y_to_2; in_y++)
							{
								long in_x_from = C_Sorting.M_Max1(x - r_kernel, 0L);
								long in_x_to = C_Sorting.M_Min1(x + r_kernel, ((C_Bitmap_direct) X_b.Obj).F_Width - 1) + 1;
								in_x = in_x_from;
								for (; in_x < in_x_to; in_x++)
								{
									in_offset = in_y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + in_x * in_bpp + diff_channel_b;
									diff_neighbour_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) in_offset);
									if ((! X_dark_n || diff_neighbour_b <= diff_compare_b))
									{
										diff_sum_b_temp += diff_neighbour_b;
										average_count++;
									}
								}
							}
							if (average_count > 0)
							{
								diff_sum_b_temp = AL4.AL4_system.Safe_div_int(diff_sum_b_temp, average_count);
							}
							else
							{
								diff_sum_b_temp = diff_compare_b;
							}
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) diff_index_b_temp, (byte) diff_sum_b_temp);
							diff_index_b_temp++;
							diff_channel_b++;
						}
					}
					((C_Bitmap_direct) out_bitmap.Obj).Do.M_Unlock(true);
				}
				((C_Bitmap_direct) X_b.Obj).Do.M_Unlock(false);
				// The input lock taken before the row loop has been released just above, after the
				// last output row was unlocked.
				THIS.Do.M_hint_from_commands();
				return a_result;
			}
			finally
			{
				// Only the two local aliases are released, so the reference held by a_result goes
				// out with the return value.
				out_24.Ref_dec_hard();
				out_bitmap.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Each output value comes from the centre value c and the mean m of its window, through a
		/// piecewise rule. Output creation, radius, locking and progress follow the same steps as
		/// M_blur.
		/// </summary>
		public virtual /* Context: L/Do/Cs (O[std bitmap] n#; X_b: O[std bitmap]) */ Ref_obj /* O[std bitmap] */ M_dynamic_contrast(Ref_obj /* O[std bitmap] */ X_b)
		{
			Ref_obj /* O[std bitmap] */ a_result = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			bool /* B */ in_is_bitmap_24 = false;
			Ref_obj /* O[std bm_24 3* n*] */ out_24 = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
			Ref_obj /* O[std bitmap] */ out_bitmap = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			long /* N[0, +inf, 1] */ in_bpp = 0;
			long /* N[0, +inf, 1] */ out_bpp = 0;
			double /* R */ d_max_prev = 0;
			double /* R */ d_min_prev = 0;
			long /* N[0, 255, 1] */ max_prev = 0;
			long /* N[0, 255, 1] */ min_prev = 0;
			long /* N[1, +inf, 1] */ radius = 0;
			long /* N[0, +inf, 1] */ y = 0;
			long /* N[0, +inf, 1] */ offset = 0;
			long /* N[0, +inf, 1] */ x = 0;
			long /* N[0, +inf, 1] */ average_count = 0;
			long /* N[0, +inf, 1] */ packed_in_y = 0;
			long /* N[0, +inf, 1] */ packed_in_x = 0;
			long /* N[0, +inf, 1] */ channel_in_y = 0;
			long /* N[0, +inf, 1] */ channel_in_x = 0;
			try
			{
				// The same type test as in M_blur chooses between packed mode and per-channel
				// mode.
				in_is_bitmap_24 = ! AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(X_b, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link));
				if (in_is_bitmap_24)
				{
					AL4.AL4_object.Object_assign_hard(ref out_24, C_Bitmap_24.M_New_bitmap_24(((C_Bitmap_direct) X_b.Obj).F_Width, ((C_Bitmap_direct) X_b.Obj).F_Height, ((C_Stamp_parameters) THIS.hard_link.Obj).F_Holder).Obj);
					out_24.Ref_dec_hard();
					AL4.AL4_object.Object_assign_hard(ref a_result, out_24.Obj);
				}
				else
				{
					AL4.AL4_object.Object_assign_hard(ref a_result, C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap_direct) X_b.Obj).F_Width, ((C_Bitmap_direct) X_b.Obj).F_Height, 24L).Obj);
					a_result.Ref_dec_hard();
				}
				AL4.AL4_object.Object_assign_hard(ref out_bitmap, a_result.Obj);
				in_bpp = AL4.AL4_system.Safe_div_int(((C_Bitmap_direct) X_b.Obj).F_Bpp, 8L);
				out_bpp = AL4.AL4_system.Safe_div_int(((C_Bitmap_direct) out_bitmap.Obj).F_Bpp, 8L);
				d_max_prev = 0.0;
				d_min_prev = 256.0;
				max_prev = 0;
				min_prev = 255;
				// Same 1..5 clamp of the multiplier text as the blur radius, so "7" gives 5.
				radius = C_Sorting.M_Max1(C_Sorting.M_Min1(C_Mathematics.M_Absolute_number(AL4.AL4_system.Int(((C_Edit) ((C_Stamp_parameters) THIS.hard_link.Obj).F_Edit_multiplier.Obj).Do.M_Text())), 5L), 1L);
				((C_Bitmap_direct) X_b.Obj).Do.M_Lock(true);
				long y_from = 0;
				long y_to = ((C_Bitmap_direct) out_bitmap.Obj).F_Height - 1 + 1;
				y = y_from;
				for (; y < y_to; y++)
				{
					((C_Stamp_parameters) THIS.hard_link.Obj.write).F_hint_cur = "calculating averages y:" + AL4.AL4_system.Str(((double) (y))) + " from " + AL4.AL4_system.Str(((double) ((C_Bitmap_direct) out_bitmap.Obj).F_Height));
					((C_Form_common) THIS.hard_link.Obj.write).F_Hint = "calculating averages y:" + AL4.AL4_system.Str(((double) (y))) + " from " + AL4.AL4_system.Str(((double) ((C_Bitmap_direct) out_bitmap.Obj).F_Height));
					((C_Paintbox) ((C_Stamp_parameters) THIS.hard_link.Obj).F_P_Hints.Obj).Do.M_Invalidate_all();
					((C_Paintbox) ((C_Stamp_parameters) THIS.hard_link.Obj).F_P_Hints.Obj).Do.M_Update();
					((C_Progress) ((C_Stamp_parameters) THIS.hard_link.Obj).F_Progress_1.Obj).Do.M_Set_progress((AL4.AL4_system.Safe_div(y * 100d, ((C_Bitmap_direct) out_bitmap.Obj).F_Height)));
					((C_Long_operation) THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);
					((C_Bitmap_direct) out_bitmap.Obj).Do.M_Lock_rows(y, 1L, false);
					long x_from = 0;
					long x_to = ((C_Bitmap_direct) out_bitmap.Obj).F_Width - 1 + 1;
					x = x_from;
					for (; x < x_to; x++)
					{
						// Reset for the packed value or the first channel; later channels reset it
						// themselves.
						average_count = 0;
						if (in_is_bitmap_24)
						{
							double diff_sum_d_temp = default;
							double diff_in_0_d = default;
							double diff_center_d = default;
							double diff_k_d_temp = default;
							double imit_a_diff_d_temp = default;
							double a_0_or_half_0_diff_d_temp = default;
							diff_sum_d_temp = 0;
							// Unlike the blur, every window pixel is counted, so m is the plain
							// mean of the packed values.
							long in_y_from = C_Sorting.M_Max1(y - radius, 0L);
							long in_y_to = C_Sorting.M_Min1(y + radius, ((C_Bitmap_direct) X_b.Obj).F_Height - 1) + 1;
							packed_in_y = in_y_from;
							for (; packed_in_y < in_y_to; packed_in_y++)
							{
								long in_x_from = C_Sorting.M_Max1(x - radius, 0L);
								long in_x_to = C_Sorting.M_Min1(x + radius, ((C_Bitmap_direct) X_b.Obj).F_Width - 1) + 1;
								packed_in_x = in_x_from;
								for (; packed_in_x < in_x_to; packed_in_x++)
								{
									offset = packed_in_y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + packed_in_x * in_bpp;
									diff_in_0_d = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) (offset + 2)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) (offset + 1)), 256d) + AL4.AL4_system.Safe_div(((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) offset), 65536d);
									diff_sum_d_temp += diff_in_0_d;
									if (diff_in_0_d < d_min_prev)
									{
										d_min_prev = diff_in_0_d;
									}
									if (diff_in_0_d > d_max_prev)
									{
										d_max_prev = diff_in_0_d;
									}
									average_count++;
								}
							}
							// The window always contains the centre pixel, so average_count is at
							// least 1 here.
							diff_sum_d_temp = AL4.AL4_system.Safe_div(diff_sum_d_temp, average_count);
							offset = y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + x * out_bpp;
							diff_center_d = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) (offset + 2)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) (offset + 1)), 256d) + AL4.AL4_system.Safe_div(((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) offset), 65536d);
							// Case where c is above m but below (256 - m) / 2: c is pushed away
							// from m by twice the gap, giving 3c - 2m. Example: m = 40 and c = 50
							// (50 < 108) gives 70.
							if ((diff_sum_d_temp < diff_center_d && diff_center_d < AL4.AL4_system.Safe_div(256d - diff_sum_d_temp, 2d)))
							{
								diff_k_d_temp = diff_center_d + (diff_center_d - diff_sum_d_temp) * 2d;
							}
							else if ((AL4.AL4_system.Safe_div(diff_sum_d_temp, 2d) < diff_center_d && diff_center_d <= diff_sum_d_temp))
							{
								// Case where c lies above m / 2 and at or below m: the same 3c -
								// 2m pushes c down. Example: m = 100 and c = 80 gives 40, and c =
								// m is left unchanged.
								diff_k_d_temp = diff_center_d - (diff_sum_d_temp - diff_center_d) * 2d;
							}
							else if ((diff_sum_d_temp < diff_center_d && diff_center_d < 256d))
							{
								// Case where c is above m but failed the first test. imit is the
								// midpoint of c and 256, and the result is m + (c - m)(256 -
								// imit)/(256 - m) + 256(1 - (256 - imit)/(256 - m)). Example: m =
								// 100 and c = 110 give imit = 183 and about 100 + 4.68 + 136.2 =
								// 240.9.
								imit_a_diff_d_temp = AL4.AL4_system.Safe_div(diff_center_d + 256d, 2d);
								a_0_or_half_0_diff_d_temp = 3d * imit_a_diff_d_temp - 2d * diff_center_d;
								diff_k_d_temp = diff_sum_d_temp + AL4.AL4_system.Safe_div((diff_center_d - diff_sum_d_temp) * (256d - imit_a_diff_d_temp), 256d - diff_sum_d_temp) + 256d * (1d - AL4.AL4_system.Safe_div(256d - imit_a_diff_d_temp, 256d - diff_sum_d_temp));
							}
							else if ((0d < diff_sum_d_temp && diff_sum_d_temp < diff_center_d))
							{
								imit_a_diff_d_temp = AL4.AL4_system.Safe_div(diff_sum_d_temp, 2d);
								a_0_or_half_0_diff_d_temp = 3d * imit_a_diff_d_temp - 2d * diff_sum_d_temp;
								diff_k_d_temp = AL4.AL4_system.Safe_div(diff_center_d * a_0_or_half_0_diff_d_temp, imit_a_diff_d_temp);
							}
							else
							{
								// Remaining inputs, such as c at or below m / 2, keep the centre
								// value.
								diff_k_d_temp = diff_center_d;
							}
							// Clamp to the packed range: values over 256 become 255.9999, which
							// keeps byte 2 at 255 after truncation, and negatives become 0.
							if (diff_k_d_temp > 256d)
							{
								diff_k_d_temp = 255.9999;
							}
							else if (diff_k_d_temp < 0d)
							{
								diff_k_d_temp = 0d;
							}
							// Written into the locked output row with the same byte split as the
							// blur.
							offset = x * out_bpp;
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) (offset + 2), (byte) (long) Math.Truncate(diff_k_d_temp));
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) (offset + 1), (byte) (long) Math.Truncate(diff_k_d_temp * 256d));
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) offset, (byte) (long) Math.Truncate(diff_k_d_temp * 65536d));
						}
						else
						{
							long diff_sum_b_temp = default;
							long diff_in_0_b = default;
							long diff_center_b = default;
							long diff_k_b_temp = default;
							long imit_a_diff_b_temp = default;
							long a_0_with_half_0_diff_b_temp = default;
							long diff_out_index_b = default;
							long diff_in_offset_b = default;
							long diff_channel_b = default;
							// In per-channel mode, the output index, input offset and channel
							// start at the pixel and each advance by one per channel, so the three
							// unrolled blocks handle bytes 0, 1 and 2.
							diff_out_index_b = x * out_bpp;
							diff_in_offset_b = y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + x * in_bpp;
							diff_sum_b_temp = 0;
							long in_y_from_0 = C_Sorting.M_Max1(y - radius, 0L);
							long in_y_to_0 = C_Sorting.M_Min1(y + radius, ((C_Bitmap_direct) X_b.Obj).F_Height - 1) + 1;
							channel_in_y = in_y_from_0;
							for (; channel_in_y < in_y_to_0; channel_in_y++)
							{
								long in_x_from = C_Sorting.M_Max1(x - radius, 0L);
								long in_x_to = C_Sorting.M_Min1(x + radius, ((C_Bitmap_direct) X_b.Obj).F_Width - 1) + 1;
								channel_in_x = in_x_from;
								for (; channel_in_x < in_x_to; channel_in_x++)
								{
									offset = channel_in_y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + channel_in_x * in_bpp + diff_channel_b;
									diff_in_0_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) offset);
									diff_sum_b_temp += diff_in_0_b;
									if (diff_in_0_b < min_prev)
									{
										min_prev = diff_in_0_b;
									}
									if (diff_in_0_b > max_prev)
									{
										max_prev = diff_in_0_b;
									}
									average_count++;
								}
							}
							// Integer mean of this channel over the window, using Safe_div_int.
							diff_sum_b_temp = AL4.AL4_system.Safe_div_int(diff_sum_b_temp, average_count);
							diff_center_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) diff_in_offset_b);
							// The same case tests and formulas as the packed mode, applied to
							// 0..255 channel values with Safe_div_int for every division.
							if ((diff_sum_b_temp < diff_center_b && diff_center_b < AL4.AL4_system.Safe_div_int(256L - diff_sum_b_temp, 2L)))
							{
								diff_k_b_temp = diff_center_b + (diff_center_b - diff_sum_b_temp) * 2;
							}
							else if ((AL4.AL4_system.Safe_div_int(diff_sum_b_temp, 2L) < diff_center_b && diff_center_b <= diff_sum_b_temp))
							{
								diff_k_b_temp = diff_center_b - (diff_sum_b_temp - diff_center_b) * 2;
							}
							else if ((diff_sum_b_temp < diff_center_b && diff_center_b < 256))
							{
								imit_a_diff_b_temp = AL4.AL4_system.Safe_div_int(diff_center_b + 256L, 2L);
								a_0_with_half_0_diff_b_temp = 3 * imit_a_diff_b_temp - 2 * diff_center_b;
								diff_k_b_temp = diff_sum_b_temp + AL4.AL4_system.Safe_div_int((diff_center_b - diff_sum_b_temp) * (256L - imit_a_diff_b_temp), 256L - diff_sum_b_temp) + 256 * (1 - AL4.AL4_system.Safe_div_int(256L - imit_a_diff_b_temp, 256L - diff_sum_b_temp));
							}
							else if ((0 < diff_sum_b_temp && diff_sum_b_temp < diff_center_b))
							{
								imit_a_diff_b_temp = AL4.AL4_system.Safe_div_int(diff_sum_b_temp, 2L);
								a_0_with_half_0_diff_b_temp = 3 * imit_a_diff_b_temp - 2 * diff_sum_b_temp;
								diff_k_b_temp = AL4.AL4_system.Safe_div_int(diff_center_b * a_0_with_half_0_diff_b_temp, imit_a_diff_b_temp);
							}
							else
							{
								diff_k_b_temp = diff_center_b;
							}
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) diff_out_index_b, (byte) C_Stamp3D.M_range255(diff_k_b_temp));
							// The value was passed through C_Stamp3D.M_range255 before the byte
							// cast. The indices now move to the next channel, and the sum and
							// count restart.
							diff_out_index_b++;
							diff_in_offset_b++;
							diff_channel_b++;
							diff_sum_b_temp = 0;
							average_count = 0;
							long in_y_from_1 = C_Sorting.M_Max1(y - radius, 0L);
							long in_y_to_1 = C_Sorting.M_Min1(y + radius, ((C_Bitmap_direct) X_b.Obj).F_Height - 1) + 1;
							channel_in_y = in_y_from_1;
							for (; channel_in_y < in_y_to_1; channel_in_y++)
							{
								long in_x_from = C_Sorting.M_Max1(x - radius, 0L);
								long in_x_to = C_Sorting.M_Min1(x + radius, ((C_Bitmap_direct) X_b.Obj).F_Width - 1) + 1;
								channel_in_x = in_x_from;
								for (; channel_in_x < in_x_to; channel_in_x++)
								{
									offset = channel_in_y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + channel_in_x * in_bpp + diff_channel_b;
									diff_in_0_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) offset);
									diff_sum_b_temp += diff_in_0_b;
									if (diff_in_0_b < min_prev)
									{
										min_prev = diff_in_0_b;
									}
									if (diff_in_0_b > max_prev)
									{
										max_prev = diff_in_0_b;
									}
									average_count++;
								}
							}
							diff_sum_b_temp = AL4.AL4_system.Safe_div_int(diff_sum_b_temp, average_count);
							diff_center_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) diff_in_offset_b);
							if ((diff_sum_b_temp < diff_center_b && diff_center_b < AL4.AL4_system.Safe_div_int(256L - diff_sum_b_temp, 2L)))
							{
								diff_k_b_temp = diff_center_b + (diff_center_b - diff_sum_b_temp) * 2;
							}
							else if ((AL4.AL4_system.Safe_div_int(diff_sum_b_temp, 2L) < diff_center_b && diff_center_b <= diff_sum_b_temp))
							{
								diff_k_b_temp = diff_center_b - (diff_sum_b_temp - diff_center_b) * 2;
							}
							else if ((diff_sum_b_temp < diff_center_b && diff_center_b < 256))
							{
								imit_a_diff_b_temp = AL4.AL4_system.Safe_div_int(diff_center_b + 256L, 2L);
								a_0_with_half_0_diff_b_temp = 3 * imit_a_diff_b_temp - 2 * diff_center_b;
								diff_k_b_temp = diff_sum_b_temp + AL4.AL4_system.Safe_div_int((diff_center_b - diff_sum_b_temp) * (256L - imit_a_diff_b_temp), 256L - diff_sum_b_temp) + 256 * (1 - AL4.AL4_system.Safe_div_int(256L - imit_a_diff_b_temp, 256L - diff_sum_b_temp));
							}
							else if ((0 < diff_sum_b_temp && diff_sum_b_temp < diff_center_b))
							{
								imit_a_diff_b_temp = AL4.AL4_system.Safe_div_int(diff_sum_b_temp, 2L);
								a_0_with_half_0_diff_b_temp = 3 * imit_a_diff_b_temp - 2 * diff_sum_b_temp;
								diff_k_b_temp = AL4.AL4_system.Safe_div_int(diff_center_b * a_0_with_half_0_diff_b_temp, imit_a_diff_b_temp);
							}
							else
							{
								diff_k_b_temp = diff_center_b;
							}
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) diff_out_index_b, (byte) C_Stamp3D.M_range255(diff_k_b_temp));
							// The third channel follows the same steps as the first two.
							diff_out_index_b++;
							diff_in_offset_b++;
							diff_channel_b++;
							diff_sum_b_temp = 0;
							average_count = 0;
							long in_y_from_2 = C_Sorting.M_Max1(y - radius, 0L);
							long in_y_to_2 = C_Sorting.M_Min1(y + radius, ((C_Bitmap_direct) X_b.Obj).F_Height - 1) + 1;
							channel_in_y = in_y_from_2;
							for (; channel_in_y < in_y_to_2; channel_in_y++)
							{
								long in_x_from = C_Sorting.M_Max1(x - radius, 0L);
								long in_x_to = C_Sorting.M_Min1(x + radius, ((C_Bitmap_direct) X_b.Obj).F_Width - 1) + 1;
								channel_in_x = in_x_from;
								for (; channel_in_x < in_x_to; channel_in_x++)
								{
									offset = channel_in_y * ((C_Bitmap_direct) X_b.Obj).F_Row_width + channel_in_x * in_bpp + diff_channel_b;
									diff_in_0_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) offset);
									diff_sum_b_temp += diff_in_0_b;
									if (diff_in_0_b < min_prev)
									{
										min_prev = diff_in_0_b;
									}
									if (diff_in_0_b > max_prev)
									{
										max_prev = diff_in_0_b;
									}
									average_count++;
								}
							}
							diff_sum_b_temp = AL4.AL4_system.Safe_div_int(diff_sum_b_temp, average_count);
							diff_center_b = ((C_Bitmap_direct) X_b.Obj).F_Pixels.get_byte((int) diff_in_offset_b);
							if ((diff_sum_b_temp < diff_center_b && diff_center_b < AL4.AL4_system.Safe_div_int(256L - diff_sum_b_temp, 2L)))
							{
								diff_k_b_temp = diff_center_b + (diff_center_b - diff_sum_b_temp) * 2;
							}
							else if ((AL4.AL4_system.Safe_div_int(diff_sum_b_temp, 2L) < diff_center_b && diff_center_b <= diff_sum_b_temp))
							{
								diff_k_b_temp = diff_center_b - (diff_sum_b_temp - diff_center_b) * 2;
							}
							else if ((diff_sum_b_temp < diff_center_b && diff_center_b < 256))
							{
								imit_a_diff_b_temp = AL4.AL4_system.Safe_div_int(diff_center_b + 256L, 2L);
								a_0_with_half_0_diff_b_temp = 3 * imit_a_diff_b_temp - 2 * diff_center_b;
								diff_k_b_temp = diff_sum_b_temp + AL4.AL4_system.Safe_div_int((diff_center_b - diff_sum_b_temp) * (256L - imit_a_diff_b_temp), 256L - diff_sum_b_temp) + 256 * (1 - AL4.AL4_system.Safe_div_int(256L - imit_a_diff_b_temp, 256L - diff_sum_b_temp));
							}
							else if ((0 < diff_sum_b_temp && diff_sum_b_temp < diff_center_b))
							{
								imit_a_diff_b_temp = AL4.AL4_system.Safe_div_int(diff_sum_b_temp, 2L);
								a_0_with_half_0_diff_b_temp = 3 * imit_a_diff_b_temp - 2 * diff_sum_b_temp;
								diff_k_b_temp = AL4.AL4_system.Safe_div_int(diff_center_b * a_0_with_half_0_diff_b_temp, imit_a_diff_b_temp);
							}
							else
							{
								diff_k_b_temp = diff_center_b;
							}
							((C_Bitmap_direct) out_bitmap.Obj.write).F_Pixels.set_byte((int) diff_out_index_b, (byte) C_Stamp3D.M_range255(diff_k_b_temp));
							diff_out_index_b++;
							diff_in_offset_b++;
							diff_channel_b++;
						}
					}
					((C_Bitmap_direct) out_bitmap.Obj).Do.M_Unlock(true);
				}
				((C_Bitmap_direct) X_b.Obj).Do.M_Unlock(false);
				return a_result;
			}
			finally
			{
				out_24.Ref_dec_hard();
				out_bitmap.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Returns the input itself when it is already a Bitmap_24. Otherwise it draws the input
		/// onto a new Bitmap_24 of the same size and clears bytes 0 and 1 of every pixel, so each
		/// pixel's packed value (byte2 + byte1/256 + byte0/65536) equals byte 2.
		/// </summary>
		public virtual /* Context: Do/Cs (O[std bm_24 3* n*]; X_in_b: O[std bitmap]) */ Ref_obj /* O[std bm_24 3* n*] */ M_need_bitmap_24(Ref_obj /* O[std bitmap] */ X_in_b)
		{
			Ref_obj /* O[std bm_24 3* n*] */ a_result = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
			Ref_obj /* C_New__Geometry____Geometry__struct----st_point */ origin = C_Geometry.St_point.New();
			long /* N[0, +inf, 1] */ y = 0;
			long /* N[0, +inf, 1] */ out_offset = 0;
			long /* N[0, +inf, 1] */ x = 0;
			try
			{
				// As_obj gives the none object for other types, so a non-none result means no
				// conversion is needed; the same bitmap is returned with the reference taken here.
				AL4.AL4_object.Object_assign_hard(ref a_result, AL4.AL4_system.As_obj(X_in_b, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link).Obj);
				if ((! AL4.AL4_system.Is_none(a_result)))
				{
					return a_result;
				}
				// The new Bitmap_24 is built with the form's F_Holder, and dropping the creation
				// reference leaves a_result as its holder.
				AL4.AL4_object.Object_assign_hard(ref a_result, C_Bitmap_24.M_New_bitmap_24(((C_Bitmap) X_in_b.Obj).F_Width, ((C_Bitmap) X_in_b.Obj).F_Height, ((C_Stamp_parameters) THIS.hard_link.Obj).F_Holder).Obj);
				a_result.Ref_dec_hard();
				// Drawing at (0, 0) copies the input onto the new bitmap's canvas before its bytes
				// are edited; the point's fields are set to zero explicitly.
				AL4.AL4_object.Object_assign_hard(ref origin, C_Geometry.St_point.New().Obj);
				((C_Geometry.St_point) origin.Obj.write).f_X = 0d;
				((C_Geometry.St_point) origin.Obj.write).f_Y = 0d;
				((C_Bitmap) X_in_b.Obj).Do.M_Draw(((C_Bitmap_24) a_result.Obj).Do.M_Canvas(), origin);
				out_offset = 0;
				long y_from = 0;
				long y_to = ((C_Bitmap_24) a_result.Obj).F_Height - 1 + 1;
				y = y_from;
				for (; y < y_to; y++)
				{
					((C_Bitmap_24) a_result.Obj).Do.M_Lock_rows(y, 1L, true);
					// out_offset restarts on each row because each locked row is addressed from
					// its own start, and it steps by 3, one pixel in this layout.
					out_offset = 0;
					long x_from = 0;
					long x_to = ((C_Bitmap_24) a_result.Obj).F_Width - 1 + 1;
					x = x_from;
					// Bytes 0 and 1 are zeroed and byte 2 is kept, so bytes 30, 20, 10 become 0,
					// 0, 10, a packed value of exactly 10.0.
					for (; x < x_to; x++)
					{
						((C_Bitmap_24) a_result.Obj.write).F_Pixels.set_byte((int) out_offset, 0);
						((C_Bitmap_24) a_result.Obj.write).F_Pixels.set_byte((int) (out_offset + 1), 0);
						out_offset += 3;
					}
					((C_Bitmap_24) a_result.Obj).Do.M_Unlock(true);
				}
				// The converted bitmap is returned holding its reference; only origin is released
				// in finally.
				return a_result;
			}
			finally
			{
				origin.Discard_struct();
			}
		}
	}
}
