/*
 * Builds two per-pixel brightness tables for the form's scaled image and caches them in
 * F_Brightness_min and F_Brightness_max. The image is stretch-drawn into a temporary 32-bit
 * bitmap. For each pixel, the smallest and largest of its three colour bytes go into two scratch
 * matrices. A square neighbourhood filter of radius F_Step_points then takes the local minimum of
 * the first matrix and the local maximum of the second. Both results are rescaled to percentages
 * against the overall range.
 */
using System;
using System.Windows.Forms;

using AL4;
using static AL4.AL4_object;
using static AL4.AL4_system;
using static AL4.AL4_record_dir;
using static AL4.AL4_field_dir;
using static EvviTor.C_Canvas;
using static EvviTor.C_Sorting;

namespace EvviTor
{
    /// <summary>0039u
    /// </summary>
    public partial class Methods_C_Main_plasma_tides : Methods_C_Form_common
    {
        /// <summary>0013
        /// </summary>
        //new public C_Main_plasma_tides THIS { get { return (C_Main_plasma_tides)hard_link.Obj; } }

        //===============
        // Common methods
        //===============

        #region G_P_i_N_test004

        /// <summary>0041
        /// c4034
        /// </summary>
        public virtual void M_prepare_brightness_table()
        {
            Ref_obj temp0 = C_Matrix.NoneObj_C_Matrix.hard_link;
            Ref_obj temp1 = C_Matrix.NoneObj_C_Matrix.hard_link;
            Ref_obj temp2 = C_Geometry.St_rect.New();
            try
            {
                // The tables are built only once: while F_Brightness_min holds a matrix, the
                // method does nothing, so that field must be reset to none before the tables can
                // be rebuilt.
                if (!Is_none(THIS.F_Brightness_min))
                {
                    return;
                }

                // These sizes set the bitmap and every matrix, with height as the row count and
                // width as the column count.
                long source_scaled_w = (long)M_Pixels_to_points(THIS.F_Scaled_image.Obj.F_Width);
                long source_scaled_h = (long)M_Pixels_to_points(THIS.F_Scaled_image.Obj.F_Height);

                Object_assign_hard(ref temp0, C_Matrix.M_New_matrix(source_scaled_h, source_scaled_w).Obj);
                temp0.Ref_dec_hard();
                Object_assign_hard(ref temp1, C_Matrix.M_New_matrix(source_scaled_h, source_scaled_w).Obj);
                temp1.Ref_dec_hard();

                Object_assign_hard(ref THIS.Write.F_temp_bmp, C_Bitmap_direct.M_New_bitmap_direct(
                    source_scaled_w, source_scaled_h, 32).Obj);
                THIS.F_temp_bmp.Ref_dec_hard();

                Object_assign_hard(ref temp2, C_Geometry.St_rect.New().Obj);
                ((C_Geometry.St_rect)temp2.Obj.write).f_Width = M_Pixels_to_points(source_scaled_w);
                ((C_Geometry.St_rect)temp2.Obj.write).f_Height = M_Pixels_to_points(source_scaled_h);
                // Draw the image into the new bitmap.
                THIS.F_Scaled_image.Obj.Do.M_Stretch_draw(THIS.F_temp_bmp.Obj.Do.M_Canvas(), temp2);
                // The pixel bytes are read only between this lock and the unlock after the loops.
                THIS.F_temp_bmp.Obj.Do.M_Lock(true);

                // Get the byte data and fill the matrix image.
                for (long i = 0L; i <= ((C_Matrix)temp0.Obj).F_NRows - 1L; i++)
                {
                    for (long j = 0L; j <= ((C_Matrix)temp0.Obj).F_NColumns - 1L; j++)
                    {
                        // Each pixel takes 4 bytes and rows are F_Row_width bytes apart, so row 2,
                        // column 3 with a row width of 400 starts at byte 812. Bytes 0 to 2 are
                        // the channels compared, and byte 3 is skipped. M_set_items takes the
                        // column first, then the row.
                        long index = i * THIS.F_temp_bmp.Obj.F_Row_width + j * 4;
                        ((C_Matrix)temp0.Obj).Do.M_set_items(j, i, M_Min1(M_Min1(THIS.F_temp_bmp.Obj.F_Pixels.get_byte((int)(index)),
                            THIS.F_temp_bmp.Obj.F_Pixels.get_byte((int)(index + 1))),
                            THIS.F_temp_bmp.Obj.F_Pixels.get_byte((int)(index + 2))));
                        ((C_Matrix)temp1.Obj).Do.M_set_items(j, i, M_Max1(M_Max1(THIS.F_temp_bmp.Obj.F_Pixels.get_byte((int)(index)),
                            THIS.F_temp_bmp.Obj.F_Pixels.get_byte((int)(index + 1))),
                            THIS.F_temp_bmp.Obj.F_Pixels.get_byte((int)(index + 2))));
                    }
                }
                THIS.F_temp_bmp.Obj.Do.M_Unlock(false);

                Object_assign_hard(ref THIS.Write.F_Brightness_min, C_Matrix.M_New_matrix(source_scaled_h, source_scaled_w).Obj);
                THIS.F_Brightness_min.Ref_dec_hard();
                Object_assign_hard(ref THIS.Write.F_Brightness_max, C_Matrix.M_New_matrix(source_scaled_h, source_scaled_w).Obj);
                THIS.F_Brightness_max.Ref_dec_hard();


                // These start at the opposite ends of the byte range, so the first local minimum
                // and maximum replace them.
                double q_min_ = 255;
                double q_max_ = 0;
                for (long i = 0L; i <= ((C_Matrix)temp0.Obj).F_NRows - 1L; i++)
                {
                    for (long j = 0L; j <= ((C_Matrix)temp0.Obj).F_NColumns - 1L; j++)
                    {
                        double d_min_ = 255;
                        double d_max_ = 0;
                        // The window is clamped to the matrix edges. With F_Step_points 2.7, the
                        // radius truncates to 2: column 0 scans columns 0 to 2, while an inner
                        // column j scans j-2 to j+2. Rows are handled the same way.
                        for (long p = M_Max1(j - (long)Math.Truncate(THIS.F_Step_points), 0L);
                             p <= M_Min1(j + (long)Math.Truncate(THIS.F_Step_points), ((C_Matrix)temp0.Obj).F_NColumns - 1L);
                             p++)
                        {
                            for (long q = M_Max1(i - (long)Math.Truncate(THIS.F_Step_points), 0L);
                                 q <= M_Min1(i + (long)Math.Truncate(THIS.F_Step_points), ((C_Matrix)temp0.Obj).F_NRows - 1L);
                                 q++)
                            {
                                d_min_ = M_Minimum_of_two_values(d_min_, ((C_Matrix)temp0.Obj).Do.M_(p, q));
                                d_max_ = M_Maximum_of_two_values(d_max_, ((C_Matrix)temp1.Obj).Do.M_(p, q));
                            }
                        }
                        THIS.F_Brightness_min.Obj.Do.M_set_items(j, i, d_min_);
                        THIS.F_Brightness_max.Obj.Do.M_set_items(j, i, d_max_);
                        // The smallest local minimum and the largest local maximum over the whole
                        // image form the range used for scaling.
                        q_min_ = M_Minimum_of_two_values(q_min_, d_min_);
                        q_max_ = M_Maximum_of_two_values(q_max_, d_max_);
                    }
                }
                // The +1 keeps the divisor at least 1 even when every value is equal, and it keeps
                // results below 100. For example, q_min_ 10 and q_max_ 209 give a magnitude of
                // 200, so 110 maps to 50 and 209 maps to 99.5.
                double magnitude = q_max_ - q_min_ + 1;
                for (long i = 0L; i <= ((C_Matrix)temp0.Obj).F_NRows - 1L; i++)
                {
                    for (long j = 0L; j <= ((C_Matrix)temp0.Obj).F_NColumns - 1L; j++)
                    {
                        // Both tables are scaled against the same q_min_ and magnitude, so their
                        // percentages can be compared directly.
                        THIS.F_Brightness_min.Obj.Do.M_set_items(j, i, Safe_div(THIS.F_Brightness_min.Obj.Do.M_(j, i) - q_min_, magnitude) * 100);
                        THIS.F_Brightness_max.Obj.Do.M_set_items(j, i, Safe_div(THIS.F_Brightness_max.Obj.Do.M_(j, i) - q_min_, magnitude) * 100);
                    }
                }
            }
            finally
            {
                // This runs on the early return and on exceptions too, releasing the scratch
                // matrices and discarding the rectangle.
                temp0.Ref_dec_hard();
                temp1.Ref_dec_hard();
                temp2.Discard_struct();
            }
        }

        #endregion
    }
}
