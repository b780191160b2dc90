using System;

namespace EvviTor
{	
	using AL4;
	
	public partial class Methods_C_Main_plasma_tides : Methods_C_Form_common
	{
#if PIECE_COPY_OF_THIS
		public C_Main_plasma_tides THIS
		{ 
			get { return (C_Main_plasma_tides) Obj; } 
		}
#endif
		
		/// <summary>
		/// Paints the model view. When a square grid is requested and an image exists, a copy of
		/// the image with the grid is painted in place of the image. Otherwise the view is painted
		/// directly.
		/// </summary>
		public virtual void M_Paint_to (Ref_obj X_C, bool X_To_bitmap)
		{
			Int64 n_y = 0;
			Ref_obj /*C_Bitmap*/ Im_temp = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			Ref_obj /*DGeometry.St_point*/ p_y = C_Geometry.St_point.New();
			Int64 y = 0;
			Int64 j = 0;
			Int64 a_row = 0;
			Ref_obj /*DGeometry.St_point*/ p1 = C_Geometry.St_point.New();
			Ref_obj /*DGeometry.St_point*/ p2 = C_Geometry.St_point.New();
			Ref_obj /*DGeometry.St_point*/ p2_y = C_Geometry.St_point.New();
			Int64 x = 0;
			Int64 i = 0;
			Int64 a_col = 0;
			Int64 s_y = 0;
			string s = "";
			Ref_obj /*DGeometry.St_point*/ p = C_Geometry.St_point.New();
			Ref_obj /*DGeometry.St_point*/ p1_y = C_Geometry.St_point.New();
			Ref_obj /*DGeometry.St_point*/ p2_y1 = C_Geometry.St_point.New();
			Ref_obj /*DGeometry.St_point*/ p2_x = C_Geometry.St_point.New();
			Ref_obj /*DGeometry.St_point*/ p_x = C_Geometry.St_point.New();
			double a1 = 0;
			double b1 = 0;
			double k1 = 0;
			double l1 = 0;
			double x1 = 0;
			double y1 = 0;
			double v1 = 0;
			double v = 0;
			double u = 0;
			double t = 0;
			double m2 = 0;
			double m3 = 0;
			double m1 = 0;
			try {
				
				// Only screen painting records the paint box size in F_View_size. Painting to a
				// bitmap leaves the last screen size as it was.
				if (!X_To_bitmap) {
					k1 = ((C_Paintbox) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_PBox.Obj).Do.M_Width();
					l1 = ((C_Paintbox) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_PBox.Obj).Do.M_Height();
					AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides) THIS.hard_link.Obj.write).F_View_size, C_Geometry.St_point.New().Obj);
					((C_Geometry.St_point) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_View_size.Obj.write).f_X = k1;
					((C_Geometry.St_point) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_View_size.Obj.write).f_Y = l1;
				}
				// The grid needs a positive square size and an image. Zero or a negative size
				// skips it.
				if (((C_Main_plasma_tides) THIS.hard_link.Obj).F_Paint_squares_NxN > 0L && !(AL4.AL4_system.Is_none(((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image))) {
					n_y = ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Paint_squares_NxN;
					// The grid is drawn on a 24-bit copy of the same size, so the stored image
					// itself gets no grid lines.
					AL4.AL4_object.Object_assign_hard(ref Im_temp, C_Bitmap.M_New_bitmap(((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).F_Width, ((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).F_Height, 24L).Obj);
					Im_temp.Ref_dec_hard();
					AL4.AL4_object.Object_assign_hard(ref p_y, C_Geometry.St_point.New().Obj);
					((C_Geometry.St_point) p_y.Obj.write).f_X = 0D;
					((C_Geometry.St_point) p_y.Obj.write).f_Y = 0D;
					((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).Do.M_Draw(((C_Bitmap) Im_temp.Obj).Do.M_Canvas(), p_y);
					((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj.write).F_Foreground = 4294967295L;
					// Canvas units and pen width are saved here and restored in the finally
					// blocks, even if drawing throws.
					var units_before = ((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).F_Units;
					try {
						
						((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj.write).F_Units = ((byte) 1);
						// Font size is a quarter of the square size. For example, squares of 40
						// give size 10.
						y = 0L;
						((C_Font) ((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).F_Font.Obj.write).F_Size = ((double) AL4.AL4_system.Safe_div_int(n_y, 4L));
						((C_Font) ((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).F_Font.Obj.write).F_Face = "Arial";
						j = 1L;
						var sc1_1 = ((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).F_Pen_width;
						try {
							
							((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj.write).F_Pen_width = ((double) 2L);
							a_row = 0L;
							var sc2_1 = ((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).F_Height - 1L;
							// The bound is the image height, but the loop breaks once y passes the
							// bottom edge. So it runs once per grid row, not once per pixel.
							for(i = a_row; i < sc2_1 + 1; i++){
								m1 = y;
								AL4.AL4_object.Object_assign_hard(ref p1, C_Geometry.St_point.New().Obj);
								((C_Geometry.St_point) p1.Obj.write).f_X = 0D;
								((C_Geometry.St_point) p1.Obj.write).f_Y = m1;
								m2 = ((C_Bitmap) Im_temp.Obj).F_Width;
								m3 = y;
								AL4.AL4_object.Object_assign_hard(ref p2, C_Geometry.St_point.New().Obj);
								((C_Geometry.St_point) p2.Obj.write).f_X = m2;
								((C_Geometry.St_point) p2.Obj.write).f_Y = m3;
								((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).Do.M_Line(p1, p2);
								// Centres a row number vertically in its square. With squares of
								// 40 and font size 10, the text starts at y + 20 - 5.
								t = y + AL4.AL4_system.Safe_div_int(n_y, 2L) - AL4.AL4_system.Safe_div(((C_Font) ((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).F_Font.Obj).F_Size, 2D);
								AL4.AL4_object.Object_assign_hard(ref p2_y, C_Geometry.St_point.New().Obj);
								((C_Geometry.St_point) p2_y.Obj.write).f_X = ((double) 4L);
								((C_Geometry.St_point) p2_y.Obj.write).f_Y = t;
								((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).Do.M_Text(p2_y, AL4.AL4_system.Str((double) j));
								// Every 10th row (0, 10, 20, ...) repeats the column letters
								// across that row, so labels stay visible far from the top edge.
								if (AL4.AL4_system.Safe_rest(i, 10L) == 0L) {
									x = 0L;
									a_col = 0L;
									var sc3_1 = ((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).F_Width - 1L;
									for(s_y = a_col; s_y < sc3_1 + 1; s_y++){
										// Column labels cycle through A to Z, then add the pass
										// number. Column 0 is "A", 25 is "Z", 26 is "A1", 27 is
										// "B1" and 52 is "A2".
										s = C_String_functions.M_Char(((long) (AL4.AL4_system.Safe_rest(a_col, 26L) + C_String_functions.M_Ord("A"))));
										if (a_col >= 26L) {
											s += AL4.AL4_system.Str(((double) AL4.AL4_system.Safe_div_int(a_col, 26L)));
										}
										v = x + AL4.AL4_system.Safe_div_int(n_y, 2L) - AL4.AL4_system.Safe_div(((C_Font) ((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).F_Font.Obj).F_Size, 4D);
										u = 2L + y;
										AL4.AL4_object.Object_assign_hard(ref p, C_Geometry.St_point.New().Obj);
										((C_Geometry.St_point) p.Obj.write).f_X = v;
										((C_Geometry.St_point) p.Obj.write).f_Y = u;
										((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).Do.M_Text(p, s);
										a_col += 1L;
										x += n_y;
										if (x >= ((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).F_Width) {
											break ;
										}
									}
								}
								j += 1L;
								y += n_y;
								if (y > ((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).F_Height - 1L) {
									break ;
								}
							}
							// Second pass draws the vertical lines and the column letters along
							// the top. y is reset for each column before labelling.
							x = 0L;
							a_col = 0L;
							var sc2_2 = ((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).F_Width - 1L;
							for(s_y = a_col; s_y < sc2_2 + 1; s_y++){
								v1 = x;
								AL4.AL4_object.Object_assign_hard(ref p1_y, C_Geometry.St_point.New().Obj);
								((C_Geometry.St_point) p1_y.Obj.write).f_X = v1;
								((C_Geometry.St_point) p1_y.Obj.write).f_Y = 0D;
								x1 = x;
								y1 = ((C_Bitmap) Im_temp.Obj).F_Height;
								AL4.AL4_object.Object_assign_hard(ref p2_y1, C_Geometry.St_point.New().Obj);
								((C_Geometry.St_point) p2_y1.Obj.write).f_X = x1;
								((C_Geometry.St_point) p2_y1.Obj.write).f_Y = y1;
								((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).Do.M_Line(p1_y, p2_y1);
								y = 0L;
								s = C_String_functions.M_Char(((long) (AL4.AL4_system.Safe_rest(a_col, 26L) + C_String_functions.M_Ord("A"))));
								if (a_col >= 26L) {
									s += AL4.AL4_system.Str(((double) AL4.AL4_system.Safe_div_int(a_col, 26L)));
								}
								k1 = x + AL4.AL4_system.Safe_div_int(n_y, 2L) - AL4.AL4_system.Safe_div(((C_Font) ((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).F_Font.Obj).F_Size, 4D);
								l1 = 2L + y;
								AL4.AL4_object.Object_assign_hard(ref p2_x, C_Geometry.St_point.New().Obj);
								((C_Geometry.St_point) p2_x.Obj.write).f_X = k1;
								((C_Geometry.St_point) p2_x.Obj.write).f_Y = l1;
								((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).Do.M_Text(p2_x, s);
								a_col += 1L;
								// Every 10th column (0, 10, ...) repeats the row numbers down that
								// column. This inner loop moves y downward.
								if (AL4.AL4_system.Safe_rest(s_y, 10L) == 0L) {
									j = 1L;
									var sc3_2 = ((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).F_Height - 1L;
									for(i = a_row; i < sc3_2 + 1; i++){
										a1 = x + 2L;
										b1 = y + AL4.AL4_system.Safe_div_int(n_y, 2L) - AL4.AL4_system.Safe_div(((C_Font) ((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).F_Font.Obj).F_Size, 2D);
										AL4.AL4_object.Object_assign_hard(ref p_x, C_Geometry.St_point.New().Obj);
										((C_Geometry.St_point) p_x.Obj.write).f_X = a1;
										((C_Geometry.St_point) p_x.Obj.write).f_Y = b1;
										((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj).Do.M_Text(p_x, AL4.AL4_system.Str((double) j));
										j += 1L;
										y += n_y;
										if (y > ((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).F_Height - 1L) {
											break ;
										}
									}
								}
								x += n_y;
								if (x >= ((C_Bitmap) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj).F_Width) {
									break ;
								}
							}
						}
						finally {
							((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj.write).F_Pen_width = sc1_1;
						}
					}
					finally {
						((C_Canvas) ((C_Bitmap) Im_temp.Obj).Do.M_Canvas().Obj.write).F_Units = units_before;
					}
					// Keeps the original image so the finally block below can put it back after
					// the gridded copy has been painted.
					Ref_obj /*C_Bitmap*/ tmp_im = C_Bitmap.NoneObj_C_Bitmap.hard_link;
					AL4.AL4_object.Object_assign_hard(ref tmp_im, ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Image.Obj);
					try {
						{
							
							// The gridded copy temporarily stands in as F_Image. The scaled and
							// cache images are cleared so they are not reused from the image
							// without the grid.
							AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides) THIS.hard_link.Obj.write).F_Image, Im_temp.Obj);
							AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides) THIS.hard_link.Obj.write).F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
							AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides) THIS.hard_link.Obj.write).F_Cache_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
							// F_Paint_squares_NxN is zeroed while M_Paint_to2 runs and restored
							// afterwards in the finally block, even if painting throws.
							var squares_before = ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Paint_squares_NxN;
							try {
								
								((C_Main_plasma_tides) THIS.hard_link.Obj.write).F_Paint_squares_NxN = 0L;
								THIS.Do.M_Paint_to2(X_C, X_To_bitmap);
							}
							finally {
								
								((C_Main_plasma_tides) THIS.hard_link.Obj.write).F_Paint_squares_NxN = squares_before;
							}
							
							// Cleared again so the scaled and cache images built from the gridded
							// copy do not outlive the swap back to the original image.
							AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides) THIS.hard_link.Obj.write).F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
							AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides) THIS.hard_link.Obj.write).F_Cache_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
							return;
						}
					}
					finally {
						
						AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides) THIS.hard_link.Obj.write).F_Image, tmp_im.Obj);
						tmp_im.Ref_dec_hard();
					}
				}
				// Path without a grid: paints with the current image and settings unchanged.
				THIS.Do.M_Paint_to2(X_C, X_To_bitmap);
			} finally {
				// Temporary bitmap and point structures are released on every exit path, including
				// the early return at 205.
				Im_temp.Ref_dec_hard();
				p_y.Discard_struct();
				p1.Discard_struct();
				p2.Discard_struct();
				p2_y.Discard_struct();
				p.Discard_struct();
				p1_y.Discard_struct();
				p2_y1.Discard_struct();
				p2_x.Discard_struct();
				p_x.Discard_struct();
			}
		}
		
		/// <summary>
		/// Maps an arm index to a colour value. Indices come in pairs sharing one colour up to 9,
		/// and 10 to 15 each have their own. Anything outside 0..15 falls through to the value set
		/// after the switch.
		/// </summary>
		public virtual long M_color_of_arm(long X_Arm_c)
		{
			long o = 0;
			long b = 0;
			b = X_Arm_c;
			// With F_Which_spirals at 0, arms 10 and above are rounded down to an even index, so
			// 11 uses the colour of 10 and 13 uses that of 12. Below 10 the index is kept as
			// given.
			if (((C_Satellite_param) ((C_Main_plasma_tides) THIS.hard_link.Obj).F_Satellite_param.Obj).F_Which_spirals == 0L && b >= 10L) {
				b = AL4.AL4_system.Safe_div_int(b, 2L) * 2L;
			}
			// Range check before the cast to int, so large or negative longs never reach the
			// switch.
			if (b <= 15L && b >= 0L){
				switch ((int) b) {
					
					case 0:case 1:{
						o = 4294967295L;
						return o;
					}
					
					case 2:case 3:{
						o = 4278255615L;
						return o;
					}
					
					case 4:case 5:{
						o = 4278190335L;
						return o;
					}
					
					case 6:case 7:{
						o = 4294901760L;
						return o;
					}
					
					case 8:case 9:{
						o = AL4.AL4_system.ShiftRight(97792L, 1) | AL4.AL4_system.ShiftRight(4278222848L, 24) + AL4.AL4_system.ShiftRight(4278255360L, 24) << 23 & -16777216L;
						return o;
					}
					
					case 10:{
						o = 4293970598L;
						return o;
					}
					
					case 11:{
						o = AL4.AL4_system.ShiftRight(16646398L, 1) | AL4.AL4_system.ShiftRight(4278190335L, 24) + AL4.AL4_system.ShiftRight(4294901760L, 24) << 23 & -16777216L;
						return o;
					}
					
					case 12:{
						o = AL4.AL4_system.ShiftRight(21974688L, 1) | AL4.AL4_system.ShiftRight(4283453600L, 24) + AL4.AL4_system.ShiftRight(4294967040L, 24) << 23 & -16777216L;
						return o;
					}
					
					case 13:{
						o = 4294902015L;
						return o;
					}
					
					case 14:{
						o = 4294967040L;
						return o;
					}
					
					case 15:{
						o = AL4.AL4_system.ShiftRight(97920L, 1) | AL4.AL4_system.ShiftRight(4278255360L, 24) + AL4.AL4_system.ShiftRight(4278222976L, 24) << 23 & -16777216L;
						return o;
					}
				}
			}
			o = 4286611456L;
			return o;
		}
	}
}
