/*
 * Rewrites every pixel of X_bmp from samples of X_src, one row at a time, using settings read from
 * the C_Stamp3D object reached through THIS.hard_link. In the default modes it follows the unit
 * vector from F_Center to the pixel and samples X_src at distances v___col_count_half and
 * v___col_count_half + 1 along that ray. When F_Experimental is 4 to 8 it instead compares the
 * source pixel at the same position with a neighbourhood around it. The sample is blended with the
 * pixel's current value by F_Value, bent by a curve chosen by F_Convert_dist around F_Shift, and
 * written back. X_src is locked once for the whole pass and X_bmp one row at a time, with progress
 * reported and a cancel flag polled per row; M_src_offset turns sample coordinates into byte
 * offsets held inside X_src.
 */
using System;
using AL4;

namespace EvviTor
{
public partial class Methods_C_Stamp3D : AL4.Methods_AL4_object
{
  /// <summary>
  /// X_bmp is both read and written, but only at the pixel being processed: its previous value
  /// feeds the blend and is then overwritten. Every neighbourhood and ray read goes to X_src, so
  /// pixels already rewritten never influence later ones and the row and column order does not
  /// change the result. The experimental and 24-bit branches read and write three bytes per pixel
  /// at offsets 0, 1 and 2; the last branch also touches three bytes, each as its own channel.
  /// </summary>
  public virtual void M_radial_stamp(AL4.Ref_obj X_bmp, AL4.Ref_obj X_src)
  {
    // Byte steps per pixel for the two bitmaps, set once from their F_Bpp values and never changed
    // during the pass.
    long v___bits_on_pixel_bmp = 0L;
    long v___bits_on_pixel_src = 0L;
    // Sampling radius in pixels, possibly fractional; its fractional part weights two samples in
    // the blend of every branch, and its truncated value is the half-width of the experimental
    // windows.
    double v___col_count_half = 0;
    long v_y = 0L;
    long v_y_end = 0L;
    long v_x = 0L;
    long v_x_end = 0L;
    long v_x0 = 0L;
    AL4.Ref_obj v_pt1 = C_Geometry.St_point.New();
    double v_d1 = 0;
    AL4.Ref_obj v_origin = C_Geometry.St_point.New();
    AL4.Ref_obj v_pt3 = C_Geometry.St_point.New();
    AL4.Ref_obj v_pt2 = C_Geometry.St_point.New();
    long v_y_ = 0L;
    long v_x_ = 0L;
    AL4.Ref_obj v_pt4 = C_Geometry.St_point.New();
    long v_z_ = 0L;
    long v_z = 0L;
    // v_d0 holds the sample blended from X_src, v_d5 the working value that is finally written to
    // X_bmp, v_d6 and v_d9 further source values. In the multi-byte branches each is a number
    // whose integer part is one byte and whose fraction comes from two more bytes, so it lies in
    // [0, 256).
    double v_d0 = 0;
    double v_d5 = 0;
    double v_d6 = 0;
    double v_d9 = 0;
    // Running sum and sample count used only by the averaging branch for F_Experimental 8; both
    // restart for every pixel.
    double v_d7 = 0;
    long v_p = 0L;
    long v_dy_min = 0L;
    long v_dy_max = 0L;
    long v_dx_min = 0L;
    long v_dx_max = 0L;
    long v_dy = 0L;
    long v_dx = 0L;
    long v_a_i = 0L;
    // Copy of F_Convert_dist tested by each one-pass do/while block that picks the tone curve.
    long v_qq_index = 0L;
    // Single-channel bytes for the per-byte branch: v_t0 comes from X_bmp, v_t from the inner ray
    // sample and v_t1 from the outer ray sample.
    long v_t0 = 0L;
    long v_t = 0L;
    long v_t1 = 0L;
    // Final 0–255 byte for the per-byte branch; v_level_raw holds the truncated value before the
    // explicit clamp used on the third channel.
    long v_level = 0L;
    long v_level_raw = 0L;
    try
    {
      // F_Bpp divided by 8 through Safe_div_int, so 24 gives 3 and 32 gives 4. Multiplied by a
      // column index it gives that pixel's byte position within a row of X_bmp.
      v___bits_on_pixel_bmp = AL4.AL4_system.Safe_div_int(((C_Bitmap_direct)(X_bmp.Obj)).F_Bpp, 8L);
      // The same step for X_src, kept separate so the two bitmaps may differ in pixel size;
      // M_src_offset and the direct source offsets use this one.
      v___bits_on_pixel_src = AL4.AL4_system.Safe_div_int(((C_Bitmap_direct)(X_src.Obj)).F_Bpp, 8L);
      // Mean of F_Offset_X and F_Offset_Y, e.g. 3 and 2 give 2.5. It is the distance from the
      // pixel to the inner ray sample, and its truncation is the half-width of the square windows
      // in the experimental branches.
      v___col_count_half = AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Offset_X + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Offset_Y, 2.0);
      // Values strictly between −1 and 1 are raised to 1, so the ray samples sit at least one
      // pixel away and the square window is at least 3×3. Negative values of magnitude 1 or more
      // are kept; their truncation is negative and the window loops of branches 4, 5, 7 and 8 then
      // run zero times.
      if (C_Mathematics.M_abs(v___col_count_half) < 1.0)
      {
        v___col_count_half = 1.0;
      } //End if
      // Every use of F_Progress is guarded by Is_none, so the pass also runs with no progress
      // object attached. It is set to 0 here, raised once per row and set to 100 at the end.
      if (!(AL4.AL4_system.Is_none(((C_Stamp3D)(THIS.hard_link.Obj)).F_Progress)))
      {
        ((C_Progress)(((C_Stamp3D)(THIS.hard_link.Obj)).F_Progress.Obj)).Do.M_Set_progress(0.0);
      } //End if
      AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 255.0);
      ((C_Bitmap_direct)(X_src.Obj)).Do.M_Lock(true);
      // X_src stays locked from just above until after the row loop, where it is unlocked with
      // false. The decrement and increment leave y_end equal to F_Height, so rows 0 to F_Height −
      // 1 are visited and a height of 0 visits none.
      v_y_end = ((C_Bitmap_direct)(X_bmp.Obj)).F_Height - 1L;
      v_y_end++;
      for (v_y = 0L ; v_y < v_y_end ; v_y++)
      {
        // The cancel flag on F_Stamp_parameters_ is polled once per row, before that row of X_bmp
        // is locked, so a cancelled pass leaves no row locked and keeps the rows already written.
        // The loop then ends as normally, unlocking X_src.
        if (((C_Stamp_parameters)(((C_Stamp3D)(THIS.hard_link.Obj)).F_Stamp_parameters_.Obj)).F_Cancelling)
        {
          break;
        } //End if
        ((C_Bitmap_direct)(X_bmp.Obj)).Do.M_Lock_rows(v_y, 1L, true);
        // Only the current row of X_bmp is locked, and it is unlocked with true at the end of the
        // row. Percent done is row × 100 / F_Height, e.g. row 50 of 200 gives 25, so it stays
        // below 100 inside the loop; the form's long-operation indicator is refreshed alongside.
        if (!(AL4.AL4_system.Is_none(((C_Stamp3D)(THIS.hard_link.Obj)).F_Progress)))
        {
          ((C_Progress)(((C_Stamp3D)(THIS.hard_link.Obj)).F_Progress.Obj)).Do.M_Set_progress(AL4.AL4_system.Safe_div(v_y * 100.0, ((C_Bitmap_direct)(X_bmp.Obj)).F_Height));
          ((C_Long_operation)(((C_Form)(((C_Progress)(((C_Stamp3D)(THIS.hard_link.Obj)).F_Progress.Obj)).F_Form_.Obj)).Do.M_Long_operation().Obj)).Do.M_Indicate(true);
        } //End if
        // Columns run over X_bmp's width; the same (x, y) addresses X_src, whose own size limits
        // only the clamped reads made through M_src_offset.
        v_x_end = ((C_Bitmap_direct)(X_bmp.Obj)).F_Width - 1L;
        v_x_end++;
        for (v_x = 0L ; v_x < v_x_end ; v_x++)
        {
          // Column part only of the destination offset, e.g. column 10 at 3 bytes per pixel gives
          // 30. No row term is added, while every source offset below adds row × F_Row_width.
          v_x0 = v_x * v___bits_on_pixel_bmp;
          // Pixel position relative to F_Center, e.g. pixel (13, 14) with center (10, 10) gives
          // (3, 4). Each M_Pt result is assigned into its held point and followed by Ref_dec_hard,
          // the same pattern used for v_pt3, v_pt2 and v_pt4.
          AL4.AL4_object.Object_assign_hard(ref v_pt1, C_Geometry.M_Pt(v_x - ((C_Geometry.St_point)(((C_Stamp3D)(THIS.hard_link.Obj)).F_Center.Obj)).f_X, v_y - ((C_Geometry.St_point)(((C_Stamp3D)(THIS.hard_link.Obj)).F_Center.Obj)).f_Y).Obj);
          v_pt1.Ref_dec_hard();
          // A fresh origin at (0, 0) is built for every pixel and serves only to measure the
          // length of v_pt1.
          AL4.AL4_object.Object_assign_hard(ref v_origin, C_Geometry.St_point.New().Obj);
          ((C_Geometry.St_point)(v_origin.Obj.write)).f_X = 0.0;
          ((C_Geometry.St_point)(v_origin.Obj.write)).f_Y = 0.0;
          // Distance of the pixel from the center, 5 for the (3, 4) example; it is 0 at the center
          // pixel itself.
          v_d1 = C_Geometry.M_Distance(v_pt1, v_origin);
          // Unit direction away from the center: (3, 4) / 5 = (0.6, 0.8). At the center pixel both
          // divisions are by zero, so the direction there is whatever Safe_div yields for a zero
          // divisor.
          AL4.AL4_object.Object_assign_hard(ref v_pt3, C_Geometry.M_Pt(AL4.AL4_system.Safe_div(((C_Geometry.St_point)(v_pt1.Obj)).f_X, v_d1), AL4.AL4_system.Safe_div(((C_Geometry.St_point)(v_pt1.Obj)).f_Y, v_d1)).Obj);
          v_pt3.Ref_dec_hard();
          // Inner sample point: the pixel moved v___col_count_half along the unit direction. With
          // half 2.5 the example pixel (13, 14) goes to (14.5, 16.0), which truncates to column
          // 14, row 16 in the offset below.
          AL4.AL4_object.Object_assign_hard(ref v_pt2, C_Geometry.M_Pt(v_x + ((C_Geometry.St_point)(v_pt3.Obj)).f_X * v___col_count_half, v_y + ((C_Geometry.St_point)(v_pt3.Obj)).f_Y * v___col_count_half).Obj);
          v_pt2.Ref_dec_hard();
          v_y_ = (long)System.Math.Truncate((double)((C_Geometry.St_point)(v_pt2.Obj)).f_Y) * ((C_Bitmap_direct)(X_src.Obj)).F_Row_width;
          // Clamped byte offset of the inner sample in X_src, so a ray leaving the image reads the
          // nearest edge pixel. The 24-bit and per-byte branches read it; the experimental
          // branches overwrite it before use.
          v_x_ = M_src_offset(X_src, (long)System.Math.Truncate((double)((C_Geometry.St_point)(v_pt2.Obj)).f_Y), (long)System.Math.Truncate((double)((C_Geometry.St_point)(v_pt2.Obj)).f_X), v___bits_on_pixel_src);
          // Outer sample point one pixel further along the same ray: (13, 14) + (0.6, 0.8) × 3.5 =
          // (15.1, 16.8), i.e. column 15, row 16.
          AL4.AL4_object.Object_assign_hard(ref v_pt4, C_Geometry.M_Pt(v_x + ((C_Geometry.St_point)(v_pt3.Obj)).f_X * (v___col_count_half + 1.0), v_y + ((C_Geometry.St_point)(v_pt3.Obj)).f_Y * (v___col_count_half + 1.0)).Obj);
          v_pt4.Ref_dec_hard();
          v_z_ = (long)System.Math.Truncate((double)((C_Geometry.St_point)(v_pt4.Obj)).f_Y) * ((C_Bitmap_direct)(X_src.Obj)).F_Row_width;
          // Clamped offset of the outer sample; the per-byte branch reads this same offset for all
          // three of its channels.
          v_z = M_src_offset(X_src, (long)System.Math.Truncate((double)((C_Geometry.St_point)(v_pt4.Obj)).f_Y), (long)System.Math.Truncate((double)((C_Geometry.St_point)(v_pt4.Obj)).f_X), v___bits_on_pixel_src);
          // Cleared per pixel so no branch starts from values left by the previous pixel.
          v_d0 = 0;
          v_d5 = 0;
          v_d6 = 0;
          v_d9 = 0;
          // Experimental 4: the source pixel at the same (x, y) is compared with cells of a square
          // of half-width h = trunc(half), and the cell whose value differs most from it is kept.
          // The top and bottom rows of the square are read in full, the rows between them only at
          // two columns.
          if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Experimental == 4L)
          {
            // Direct, unclamped offset of (x, y) in X_src, unlike M_src_offset; it addresses the
            // same position as the destination pixel.
            v_x_ = v_y * ((C_Bitmap_direct)(X_src.Obj)).F_Row_width + v_x * v___bits_on_pixel_src;
            // Decodes three bytes as one value: the byte at offset 2 is the integer part, offset 1
            // adds steps of 1/256 and offset 0 steps of 1/65536. Bytes 0, 128, 100 at offsets 0,
            // 1, 2 give 100.5; the result always lies in [0, 256).
            v_d5 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_x_), 65536.0);
            // Starting from the centre value means that if every cell equals it, v_d6 stays equal
            // to v_d5 and the blend below is unaffected.
            v_d6 = v_d5;
            // Rows y − h to y + h; the maximum is bumped by one because the loop tests with <, so
            // both edges are included.
            v_dy_min = v_y - (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max = v_y + (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max++;
            for (v_dy = v_dy_min ; v_dy < v_dy_max ; v_dy++)
            {
              // The column range is recomputed on every row, so the jump made on an interior row
              // does not carry into the next row.
              v_dx_min = v_x - (long)System.Math.Truncate((double)v___col_count_half);
              v_dx_max = v_x + (long)System.Math.Truncate((double)v___col_count_half);
              v_dx_max++;
              for (v_dx = v_dx_min ; v_dx < v_dx_max ; v_dx++)
              {
                // Window cells outside X_src read the nearest edge pixel through M_src_offset.
                v_a_i = M_src_offset(X_src, v_dy, v_dx, v___bits_on_pixel_src);
                // Decoded the same way as the centre value, so both are compared on one scale.
                v_d9 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_a_i), 65536.0);
                // Keeps the cell with the largest absolute difference from the centre value;
                // because the test is strict, a later cell with an equal difference does not
                // replace an earlier one.
                if (C_Mathematics.M_abs(v_d9 - v_d5) > C_Mathematics.M_abs(v_d6 - v_d5))
                {
                  v_d6 = v_d9;
                } //End if
                // On rows strictly between the top and bottom of the window, dx jumps forward by
                // max(0, 2h − 2) before the loop's own dx++. For h = 3 such a row visits columns x
                // − 3 and x + 2 only; for h = 1 the jump is 0 and all three columns are visited.
                if (v_y - (long)System.Math.Truncate((double)v___col_count_half) < v_dy && v_dy < v_y + (long)System.Math.Truncate((double)v___col_count_half))
                {
                  v_dx += System.Math.Max(0L, 2L * (long)System.Math.Truncate((double)v___col_count_half) - 1L - 1L);
                } //End if
              }
            }
            // Weights the centre value by the fractional part f of half and the extreme neighbour
            // by 1 − f: half 2.5 gives their mean, while an integer half gives v_d6 alone.
            v_d0 = v_d5 * (v___col_count_half - ((long)System.Math.Truncate((double)v___col_count_half))) + v_d6 * (1.0 - v___col_count_half + ((long)System.Math.Truncate((double)v___col_count_half)));
            // Current value of the destination pixel, decoded the same way, so whatever X_bmp held
            // before the pass shapes the result.
            v_d5 = ((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)v_x0), 65536.0);
            // Half of the destination value scaled by F_Value percent, plus half of the inverted
            // sample scaled the same way. With F_Value 100, destination 100 and v_d0 60: 50 + (256
            // − 60) × 0.5 = 148, so a brighter sample lowers the result. Large F_Value can leave
            // [0, 256); the clamp after the curve catches that.
            v_d5 = AL4.AL4_system.Safe_div(v_d5 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0) * 0.5 + (256.0 - AL4.AL4_system.Safe_div(v_d0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0)) * 0.5;
            v_qq_index = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist;
            // The condition 0 > 1 is false, so the body runs exactly once and each break skips the
            // remaining cases; a F_Convert_dist matched by no case reaches the last statement of
            // the body.
            do
            {
              // Case 1 folds the value into its distance from F_Shift: with shift 128, 100 gives
              // 28 and 148 gives 20.
              if (((object)v_qq_index).Equals(1L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                else
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End else
                break;
              } //End if
              // Case 2 folds only values below F_Shift, e.g. shift 128 turns 100 into 28, and
              // leaves the rest unchanged.
              if (((object)v_qq_index).Equals(2L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                break;
              } //End if
              // Case 3 lowers only values above F_Shift by it, e.g. shift 128 turns 148 into 20,
              // and leaves the rest unchanged.
              if (((object)v_qq_index).Equals(3L))
              {
                if (v_d5 > ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              // Cases 4 and 5 take a reciprocal of the distance to F_Shift, so values near the
              // shift become large. With shift 128: 120 gives 128 / 8 = 16, 128 takes the upper
              // side and gives 128 / 1 = 128, and 200 gives 128 / 73 ≈ 1.75. Below the shift the
              // divisor is positive, above it at least 1.
              if (((object)v_qq_index).Equals(4L) || ((object)v_qq_index).Equals(5L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5);
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift + 1.0);
                  } //End else
                } //End if
                else
                {
                  // With F_Shift 0 or less the curve is 256 / (v + 1) − 1, e.g. 127 gives 1 and 0
                  // gives 255.
                  v_d5 = AL4.AL4_system.Safe_div(256.0, v_d5 + 1.0) - 1.0;
                } //End else
                // Case 5 mirrors the result as 256 − v, e.g. 16 becomes 240; F_Convert_dist is
                // read again here and holds the same value as v_qq_index.
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(5L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              // Cases 6 and 7 take a square-root profile of the distance to F_Shift, scaled to the
              // width of that side. With shift 128: 160 gives 128 × √(32 / 128) = 64, and 64 gives
              // 128 × √(64 / 128) ≈ 90.5.
              if (((object)v_qq_index).Equals(6L) || ((object)v_qq_index).Equals(7L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div((((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5) * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End if
                  else
                  {
                    v_d5 = (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End else
                } //End if
                else
                {
                  // With no positive shift it is √(v / 256) × 256, e.g. 64 gives 128.
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                // Case 7 mirrors the result as 256 − v, e.g. 64 becomes 192.
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(7L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              // Cases 8 and 9 use squares: below F_Shift (1 − v / shift)² × shift, so shift 128
              // and 64 give 32; from the shift up (v / (256 − shift))² × (256 − shift), so 192
              // gives 288 before the final clamp.
              if (((object)v_qq_index).Equals(8L) || ((object)v_qq_index).Equals(9L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                  } //End else
                } //End if
                else
                {
                  // Without a positive shift these cases fall back to the square-root curve of
                  // cases 6 and 7.
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                // Case 9 additionally squares relative to F_Shift as (v / shift)² × shift, e.g. 32
                // with shift 128 gives 8.
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(9L))
                {
                  v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              // Case 10 uses a quarter sine wave of the normalised distance to F_Shift, scaled to
              // that side's width: shift 128 and 64 give sin(π/4) × 128 ≈ 90.5, and a value equal
              // to the shift gives 0.
              if (((object)v_qq_index).Equals(10L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              // Case 11 passes the same sine through C_Main_plasma_tides.M_qq before scaling.
              if (((object)v_qq_index).Equals(11L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              // Case 12 takes the square root of the same sine before scaling, e.g. shift 128 and
              // 64 give √0.7071 × 128 ≈ 107.6.
              if (((object)v_qq_index).Equals(12L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              // Case 13 adds F_Shift and casts to byte, which keeps the low 8 bits, so the sum
              // wraps: 200 + 100 = 300 gives 44 and −5 gives 251.
              if (((object)v_qq_index).Equals(13L))
              {
                v_d5 = (byte)((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                break;
              } //End if
              // Any other F_Convert_dist, including 0, adds F_Shift and passes the truncated sum
              // to C_Stamp3D.M_range255.
              v_d5 = C_Stamp3D.M_range255((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
            } //End Do While
            while (0L > 1L);
            // Clamps to [0, 255.9999] so the integer byte never exceeds 255. The three writes then
            // split the value back into bytes: 100.5 writes 100 at offset 2, (byte)25728 = 128 at
            // offset 1 and (byte)6586368 = 0 at offset 0, each cast keeping the low 8 bits.
            if (v_d5 >= 256.0)
            {
              v_d5 = 255.9999;
            } //End if
            else if (v_d5 < 0.0)
            {
              v_d5 = 0;
            } //End if
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 2L), (byte)((long)System.Math.Truncate((double)v_d5)));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 1L), (byte)((long)System.Math.Truncate((double)(v_d5 * 256.0))));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)v_x0, (byte)((long)System.Math.Truncate((double)(v_d5 * 65536.0))));
          } //End if
          else if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Experimental == 5L)
          {
            // Experimental 5 repeats the contrast step of branch 4 over the full square: every
            // cell of the (2h + 1) × (2h + 1) window is compared, 49 cells for h = 3.
            v_x_ = v_y * ((C_Bitmap_direct)(X_src.Obj)).F_Row_width + v_x * v___bits_on_pixel_src;
            v_d5 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_x_), 65536.0);
            v_d6 = v_d5;
            v_dy_min = v_y - (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max = v_y + (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max++;
            for (v_dy = v_dy_min ; v_dy < v_dy_max ; v_dy++)
            {
              v_dx_min = v_x - (long)System.Math.Truncate((double)v___col_count_half);
              v_dx_max = v_x + (long)System.Math.Truncate((double)v___col_count_half);
              v_dx_max++;
              // No jump on interior rows here, so each row visits every column from x − h to x +
              // h.
              for (v_dx = v_dx_min ; v_dx < v_dx_max ; v_dx++)
              {
                v_a_i = M_src_offset(X_src, v_dy, v_dx, v___bits_on_pixel_src);
                v_d9 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_a_i), 65536.0);
                if (C_Mathematics.M_abs(v_d9 - v_d5) > C_Mathematics.M_abs(v_d6 - v_d5))
                {
                  v_d6 = v_d9;
                } //End if
              }
            }
            // Same blend as branch 4: centre value weighted by the fractional part of half, most
            // different neighbour by the rest.
            v_d0 = v_d5 * (v___col_count_half - ((long)System.Math.Truncate((double)v___col_count_half))) + v_d6 * (1.0 - v___col_count_half + ((long)System.Math.Truncate((double)v___col_count_half)));
            v_d5 = ((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)v_x0), 65536.0);
            // Destination blend as in branch 4; from here on branch 5 matches branch 4 step for
            // step.
            v_d5 = AL4.AL4_system.Safe_div(v_d5 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0) * 0.5 + (256.0 - AL4.AL4_system.Safe_div(v_d0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0)) * 0.5;
            v_qq_index = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist;
            // One-pass case block keyed on F_Convert_dist with F_Shift as pivot, the same curves
            // as in branch 4.
            do
            {
              // Case 1 with shift 64: 40 gives 24 and 90 gives 26.
              if (((object)v_qq_index).Equals(1L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                else
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(2L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(3L))
              {
                if (v_d5 > ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              // Cases 4 and 5 with shift 0 take the else side: 255 gives 256 / 256 − 1 = 0, and
              // case 5 turns that into 256, which the clamp after the block lowers to 255.9999.
              if (((object)v_qq_index).Equals(4L) || ((object)v_qq_index).Equals(5L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5);
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift + 1.0);
                  } //End else
                } //End if
                else
                {
                  v_d5 = AL4.AL4_system.Safe_div(256.0, v_d5 + 1.0) - 1.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(5L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              // Cases 6 and 7 with shift 64: 16 gives 64 × √(48 / 64) ≈ 55.4, and 160 gives 192 ×
              // √(96 / 192) ≈ 135.8.
              if (((object)v_qq_index).Equals(6L) || ((object)v_qq_index).Equals(7L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div((((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5) * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End if
                  else
                  {
                    v_d5 = (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(7L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              // Cases 8 and 9 with shift 64: 32 gives (1 − 0.5)² × 64 = 16, and case 9 then makes
              // that (16 / 64)² × 64 = 4.
              if (((object)v_qq_index).Equals(8L) || ((object)v_qq_index).Equals(9L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(9L))
                {
                  v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              // Case 10 with shift 64: 160 gives sin((96 / 192) × π/2) × 192 = sin(π/4) × 192 ≈
              // 135.8.
              if (((object)v_qq_index).Equals(10L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(11L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(12L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              // Case 13 with shift 30: 240.6 + 30 truncates to 270 and wraps to 14.
              if (((object)v_qq_index).Equals(13L))
              {
                v_d5 = (byte)((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                break;
              } //End if
              v_d5 = C_Stamp3D.M_range255((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
            } //End Do While
            while (0L > 1L);
            // Same clamp and three-byte write-back as branch 4.
            if (v_d5 >= 256.0)
            {
              v_d5 = 255.9999;
            } //End if
            else if (v_d5 < 0.0)
            {
              v_d5 = 0;
            } //End if
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 2L), (byte)((long)System.Math.Truncate((double)v_d5)));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 1L), (byte)((long)System.Math.Truncate((double)(v_d5 * 256.0))));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)v_x0, (byte)((long)System.Math.Truncate((double)(v_d5 * 65536.0))));
          } //End if
          else if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Experimental == 6L)
          {
            // Experimental 6 compares the source pixel with cells lying on a ring around it rather
            // than with a filled square.
            v_x_ = v_y * ((C_Bitmap_direct)(X_src.Obj)).F_Row_width + v_x * v___bits_on_pixel_src;
            v_d5 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_x_), 65536.0);
            v_d6 = v_d5;
            // The search box is one pixel wider on each side than branch 4's: rows and columns
            // from −h − 1 to +h + 1, i.e. 9×9 for h = 3. For h = −1 it shrinks to the single cell
            // (x, y).
            v_dy_min = v_y - (long)System.Math.Truncate((double)v___col_count_half) - 1L;
            v_dy_max = v_y + (long)System.Math.Truncate((double)v___col_count_half) + 1L;
            v_dy_max++;
            for (v_dy = v_dy_min ; v_dy < v_dy_max ; v_dy++)
            {
              v_dx_min = v_x - (long)System.Math.Truncate((double)v___col_count_half) - 1L;
              v_dx_max = v_x + (long)System.Math.Truncate((double)v___col_count_half) + 1L;
              v_dx_max++;
              for (v_dx = v_dx_min ; v_dx < v_dx_max ; v_dx++)
              {
                // Only cells whose squared offset from (x, y), e.g. 5 for offset (1, 2), equals
                // the truncated C_Main_plasma_tides.M_qq of half are read; all others are skipped.
                // If no cell matches, v_d6 keeps the centre value and the blend below reduces to
                // it.
                if ((long)System.Math.Truncate((double)((v_dx - v_x) * (v_dx - v_x) + (v_dy - v_y) * (v_dy - v_y))) == (long)System.Math.Truncate((double)C_Main_plasma_tides.M_qq(v___col_count_half)))
                {
                  v_a_i = M_src_offset(X_src, v_dy, v_dx, v___bits_on_pixel_src);
                  v_d9 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_a_i), 65536.0);
                  if (C_Mathematics.M_abs(v_d9 - v_d5) > C_Mathematics.M_abs(v_d6 - v_d5))
                  {
                    v_d6 = v_d9;
                  } //End if
                } //End if
              }
            }
            // From here the branch continues as branch 4: fractional blend, destination blend, the
            // same case block, clamp and write.
            v_d0 = v_d5 * (v___col_count_half - ((long)System.Math.Truncate((double)v___col_count_half))) + v_d6 * (1.0 - v___col_count_half + ((long)System.Math.Truncate((double)v___col_count_half)));
            v_d5 = ((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)v_x0), 65536.0);
            v_d5 = AL4.AL4_system.Safe_div(v_d5 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0) * 0.5 + (256.0 - AL4.AL4_system.Safe_div(v_d0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0)) * 0.5;
            v_qq_index = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist;
            do
            {
              if (((object)v_qq_index).Equals(1L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                else
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(2L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(3L))
              {
                if (v_d5 > ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(4L) || ((object)v_qq_index).Equals(5L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5);
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift + 1.0);
                  } //End else
                } //End if
                else
                {
                  v_d5 = AL4.AL4_system.Safe_div(256.0, v_d5 + 1.0) - 1.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(5L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(6L) || ((object)v_qq_index).Equals(7L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div((((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5) * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End if
                  else
                  {
                    v_d5 = (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(7L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(8L) || ((object)v_qq_index).Equals(9L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(9L))
                {
                  v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(10L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(11L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(12L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(13L))
              {
                v_d5 = (byte)((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                break;
              } //End if
              v_d5 = C_Stamp3D.M_range255((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
            } //End Do While
            while (0L > 1L);
            if (v_d5 >= 256.0)
            {
              v_d5 = 255.9999;
            } //End if
            else if (v_d5 < 0.0)
            {
              v_d5 = 0;
            } //End if
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 2L), (byte)((long)System.Math.Truncate((double)v_d5)));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 1L), (byte)((long)System.Math.Truncate((double)(v_d5 * 256.0))));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)v_x0, (byte)((long)System.Math.Truncate((double)(v_d5 * 65536.0))));
          } //End if
          else if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Experimental == 7L)
          {
            // Experimental 7 compares the source pixel along four lines through it instead of a
            // filled square: vertical, diagonal, anti-diagonal and horizontal, each 2h + 1 cells
            // long.
            v_x_ = v_y * ((C_Bitmap_direct)(X_src.Obj)).F_Row_width + v_x * v___bits_on_pixel_src;
            v_d5 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_x_), 65536.0);
            v_d6 = v_d5;
            v_dy_min = v_y - (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max = v_y + (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max++;
            for (v_dy = v_dy_min ; v_dy < v_dy_max ; v_dy++)
            {
              // Vertical line: column x, rows y − h to y + h.
              v_dx = v_x;
              v_a_i = M_src_offset(X_src, v_dy, v_dx, v___bits_on_pixel_src);
              v_d9 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_a_i), 65536.0);
              if (C_Mathematics.M_abs(v_d9 - v_d5) > C_Mathematics.M_abs(v_d6 - v_d5))
              {
                v_d6 = v_d9;
              } //End if
            }
            v_dy_min = v_y - (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max = v_y + (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max++;
            for (v_dy = v_dy_min ; v_dy < v_dy_max ; v_dy++)
            {
              // Diagonal: dx moves with dy, from (x − h, y − h) to (x + h, y + h).
              v_dx = v_x + v_dy - v_y;
              v_a_i = M_src_offset(X_src, v_dy, v_dx, v___bits_on_pixel_src);
              v_d9 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_a_i), 65536.0);
              if (C_Mathematics.M_abs(v_d9 - v_d5) > C_Mathematics.M_abs(v_d6 - v_d5))
              {
                v_d6 = v_d9;
              } //End if
            }
            v_dy_min = v_y - (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max = v_y + (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max++;
            for (v_dy = v_dy_min ; v_dy < v_dy_max ; v_dy++)
            {
              // Anti-diagonal: dx moves against dy, from (x + h, y − h) to (x − h, y + h).
              v_dx = v_x + v_y - v_dy;
              v_a_i = M_src_offset(X_src, v_dy, v_dx, v___bits_on_pixel_src);
              v_d9 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_a_i), 65536.0);
              if (C_Mathematics.M_abs(v_d9 - v_d5) > C_Mathematics.M_abs(v_d6 - v_d5))
              {
                v_d6 = v_d9;
              } //End if
            }
            // Horizontal line: row y, columns x − h to x + h. Each of the four lines reads the
            // centre cell; while (x, y) lies inside X_src its difference is 0, so it never
            // replaces v_d6.
            v_dx_min = v_x - (long)System.Math.Truncate((double)v___col_count_half);
            v_dx_max = v_x + (long)System.Math.Truncate((double)v___col_count_half);
            v_dx_max++;
            for (v_dx = v_dx_min ; v_dx < v_dx_max ; v_dx++)
            {
              v_dy = v_y;
              v_a_i = M_src_offset(X_src, v_dy, v_dx, v___bits_on_pixel_src);
              v_d9 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_a_i), 65536.0);
              if (C_Mathematics.M_abs(v_d9 - v_d5) > C_Mathematics.M_abs(v_d6 - v_d5))
              {
                v_d6 = v_d9;
              } //End if
            }
            // With h = 2 the four lines make 20 reads feeding one extreme value, which is then
            // blended and mapped exactly as in branch 4.
            v_d0 = v_d5 * (v___col_count_half - ((long)System.Math.Truncate((double)v___col_count_half))) + v_d6 * (1.0 - v___col_count_half + ((long)System.Math.Truncate((double)v___col_count_half)));
            v_d5 = ((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)v_x0), 65536.0);
            v_d5 = AL4.AL4_system.Safe_div(v_d5 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0) * 0.5 + (256.0 - AL4.AL4_system.Safe_div(v_d0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0)) * 0.5;
            v_qq_index = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist;
            do
            {
              if (((object)v_qq_index).Equals(1L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                else
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(2L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(3L))
              {
                if (v_d5 > ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(4L) || ((object)v_qq_index).Equals(5L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5);
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift + 1.0);
                  } //End else
                } //End if
                else
                {
                  v_d5 = AL4.AL4_system.Safe_div(256.0, v_d5 + 1.0) - 1.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(5L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(6L) || ((object)v_qq_index).Equals(7L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div((((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5) * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End if
                  else
                  {
                    v_d5 = (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(7L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(8L) || ((object)v_qq_index).Equals(9L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(9L))
                {
                  v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(10L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(11L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(12L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(13L))
              {
                v_d5 = (byte)((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                break;
              } //End if
              v_d5 = C_Stamp3D.M_range255((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
            } //End Do While
            while (0L > 1L);
            if (v_d5 >= 256.0)
            {
              v_d5 = 255.9999;
            } //End if
            else if (v_d5 < 0.0)
            {
              v_d5 = 0;
            } //End if
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 2L), (byte)((long)System.Math.Truncate((double)v_d5)));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 1L), (byte)((long)System.Math.Truncate((double)(v_d5 * 256.0))));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)v_x0, (byte)((long)System.Math.Truncate((double)(v_d5 * 65536.0))));
          } //End if
          else if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Experimental == 8L)
          {
            // Experimental 8 averages the neighbourhood instead of picking its most different
            // cell.
            v_x_ = v_y * ((C_Bitmap_direct)(X_src.Obj)).F_Row_width + v_x * v___bits_on_pixel_src;
            v_d5 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_x_), 65536.0);
            v_d6 = v_d5;
            // Sum and count restart for every pixel.
            v_d7 = 0;
            v_p = 0L;
            v_dy_min = v_y - (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max = v_y + (long)System.Math.Truncate((double)v___col_count_half);
            v_dy_max++;
            for (v_dy = v_dy_min ; v_dy < v_dy_max ; v_dy++)
            {
              v_dx_min = v_x - (long)System.Math.Truncate((double)v___col_count_half);
              v_dx_max = v_x + (long)System.Math.Truncate((double)v___col_count_half);
              v_dx_max++;
              for (v_dx = v_dx_min ; v_dx < v_dx_max ; v_dx++)
              {
                v_a_i = M_src_offset(X_src, v_dy, v_dx, v___bits_on_pixel_src);
                v_d9 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_a_i + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_a_i), 65536.0);
                // Each visited cell adds its value to the sum and one to the count.
                v_d7 = v_d7 + v_d9;
                v_p++;
                // Same row jumping as branch 4, so for h = 3 the mean covers 24 cells: 7 on the
                // top row, 7 on the bottom row and 2 on each of the 5 rows between.
                if (v_y - (long)System.Math.Truncate((double)v___col_count_half) < v_dy && v_dy < v_y + (long)System.Math.Truncate((double)v___col_count_half))
                {
                  v_dx += System.Math.Max(0L, 2L * (long)System.Math.Truncate((double)v___col_count_half) - 1L - 1L);
                } //End if
              }
            }
            // The count stays 0 only when the window is empty, as for a negative half; v_d6 then
            // keeps the centre value.
            if (v_p > 0L)
            {
              v_d6 = AL4.AL4_system.Safe_div(v_d7, v_p);
            } //End if
            // Blends the centre with the mean by the fractional part of half, e.g. half 2.5,
            // centre 100 and mean 60 give 80; the rest matches branch 4.
            v_d0 = v_d5 * (v___col_count_half - ((long)System.Math.Truncate((double)v___col_count_half))) + v_d6 * (1.0 - v___col_count_half + ((long)System.Math.Truncate((double)v___col_count_half)));
            v_d5 = ((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)v_x0), 65536.0);
            v_d5 = AL4.AL4_system.Safe_div(v_d5 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0) * 0.5 + (256.0 - AL4.AL4_system.Safe_div(v_d0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0)) * 0.5;
            v_qq_index = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist;
            do
            {
              if (((object)v_qq_index).Equals(1L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                else
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(2L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(3L))
              {
                if (v_d5 > ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(4L) || ((object)v_qq_index).Equals(5L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5);
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift + 1.0);
                  } //End else
                } //End if
                else
                {
                  v_d5 = AL4.AL4_system.Safe_div(256.0, v_d5 + 1.0) - 1.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(5L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(6L) || ((object)v_qq_index).Equals(7L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div((((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5) * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End if
                  else
                  {
                    v_d5 = (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(7L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(8L) || ((object)v_qq_index).Equals(9L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(9L))
                {
                  v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(10L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(11L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(12L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(13L))
              {
                v_d5 = (byte)((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                break;
              } //End if
              v_d5 = C_Stamp3D.M_range255((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
            } //End Do While
            while (0L > 1L);
            if (v_d5 >= 256.0)
            {
              v_d5 = 255.9999;
            } //End if
            else if (v_d5 < 0.0)
            {
              v_d5 = 0;
            } //End if
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 2L), (byte)((long)System.Math.Truncate((double)v_d5)));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 1L), (byte)((long)System.Math.Truncate((double)(v_d5 * 256.0))));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)v_x0, (byte)((long)System.Math.Truncate((double)(v_d5 * 65536.0))));
          } //End if
          else if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Bitmaps_24)
          {
            // Ray path used when F_Experimental is none of 4 to 8 and F_Bitmaps_24 is set: v_d9
            // decodes the outer sample at v_z, one pixel beyond the inner one on the ray from
            // F_Center.
            v_d9 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_z + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_z + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_z), 65536.0);
            // v_d6 decodes the inner sample at v_x_, v___col_count_half along the same ray.
            v_d6 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)(v_x_ + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_x_), 65536.0);
            // Inner sample weighted by the fractional part f of half, outer by 1 − f: half 2.5
            // with inner 90 and outer 70 gives 80, and an integer half uses the outer sample
            // alone.
            v_d0 = v_d6 * (v___col_count_half - ((long)System.Math.Truncate((double)v___col_count_half))) + v_d9 * (1.0 - v___col_count_half + ((long)System.Math.Truncate((double)v___col_count_half)));
            v_d5 = ((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 2L)) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)(v_x0 + 1L)), 256.0) + AL4.AL4_system.Safe_div(((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)v_x0), 65536.0);
            // Destination blend, case block, clamp and write are as in the experimental branches;
            // only the source value fed in differs.
            v_d5 = AL4.AL4_system.Safe_div(v_d5 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0) * 0.5 + (256.0 - AL4.AL4_system.Safe_div(v_d0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0)) * 0.5;
            v_qq_index = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist;
            do
            {
              if (((object)v_qq_index).Equals(1L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                else
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(2L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(3L))
              {
                if (v_d5 > ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(4L) || ((object)v_qq_index).Equals(5L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5);
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift + 1.0);
                  } //End else
                } //End if
                else
                {
                  v_d5 = AL4.AL4_system.Safe_div(256.0, v_d5 + 1.0) - 1.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(5L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(6L) || ((object)v_qq_index).Equals(7L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div((((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5) * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End if
                  else
                  {
                    v_d5 = (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(7L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(8L) || ((object)v_qq_index).Equals(9L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(9L))
                {
                  v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(10L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(11L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(12L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(13L))
              {
                v_d5 = (byte)((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                break;
              } //End if
              v_d5 = C_Stamp3D.M_range255((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
            } //End Do While
            while (0L > 1L);
            if (v_d5 >= 256.0)
            {
              v_d5 = 255.9999;
            } //End if
            else if (v_d5 < 0.0)
            {
              v_d5 = 0;
            } //End if
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 2L), (byte)((long)System.Math.Truncate((double)v_d5)));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)(v_x0 + 1L), (byte)((long)System.Math.Truncate((double)(v_d5 * 256.0))));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)v_x0, (byte)((long)System.Math.Truncate((double)(v_d5 * 65536.0))));
          } //End if
          else
          {
            // Per-byte ray path used when F_Bitmaps_24 is false: three consecutive bytes are each
            // treated as a separate 0–255 channel rather than as parts of one fixed-point value.
            v_d0 = 0;
            // v_t1 is the outer sample's byte at v_z, v_t the inner sample's byte at v_x_.
            v_t1 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_z);
            v_t = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_x_);
            // Unlike the 24-bit branch, the outer byte takes weight f and the inner byte 1 − f, so
            // an integer half uses the inner byte alone; half 2.5 with outer 80 and inner 40 gives
            // 60.
            v_d0 = v_t1 * (v___col_count_half - ((long)System.Math.Truncate((double)v___col_count_half))) + v_t * (1.0 - v___col_count_half + ((long)System.Math.Truncate((double)v___col_count_half)));
            v_t0 = ((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)v_x0);
            // The same half-and-half blend on one byte: destination 100, F_Value 100 and v_d0 60
            // give 50 + 98 = 148.
            v_d5 = AL4.AL4_system.Safe_div(v_t0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value * 0.5, 100.0) + (256.0 - AL4.AL4_system.Safe_div(v_d0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0)) * 0.5;
            v_qq_index = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist;
            do
            {
              if (((object)v_qq_index).Equals(1L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                else
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(2L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(3L))
              {
                if (v_d5 > ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(4L) || ((object)v_qq_index).Equals(5L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5);
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift + 1.0);
                  } //End else
                } //End if
                else
                {
                  v_d5 = AL4.AL4_system.Safe_div(256.0, v_d5 + 1.0) - 1.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(5L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(6L) || ((object)v_qq_index).Equals(7L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div((((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5) * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End if
                  else
                  {
                    v_d5 = (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(7L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(8L) || ((object)v_qq_index).Equals(9L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(9L))
                {
                  v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(10L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(11L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  // In this branch the upper side of case 11 is truncated toward zero, so it
                  // yields whole numbers, while the lower side keeps its fraction.
                  v_d5 = (long)System.Math.Truncate((double)(C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(12L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(13L))
              {
                v_d5 = (byte)((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                break;
              } //End if
              // The fallback here only adds F_Shift; the range step comes after the block instead
              // of inside it.
              v_d5 += ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
            } //End Do While
            while (0L > 1L);
            // Truncates and passes the value through C_Stamp3D.M_range255 before storing a single
            // byte at v_x0.
            v_level = C_Stamp3D.M_range255((long)System.Math.Truncate((double)v_d5));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)v_x0, (byte)(v_level));
            // Advances to the second byte of both the destination pixel and the inner sample. v_z
            // is not advanced, so the outer sample contributes its first byte to all three
            // channels.
            v_x0++;
            v_x_++;
            // Second channel: the outer sample's first byte again, with the inner sample's second
            // byte.
            v_t1 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_z);
            v_t = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_x_);
            v_d0 = v_t1 * (v___col_count_half - ((long)System.Math.Truncate((double)v___col_count_half))) + v_t * (1.0 - v___col_count_half + ((long)System.Math.Truncate((double)v___col_count_half)));
            v_t0 = ((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)v_x0);
            v_d5 = AL4.AL4_system.Safe_div(v_t0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value * 0.5, 100.0) + (256.0 - AL4.AL4_system.Safe_div(v_d0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0)) * 0.5;
            v_qq_index = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist;
            // Case block as for the first channel, including the truncated upper side of case 11.
            do
            {
              if (((object)v_qq_index).Equals(1L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                else
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(2L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(3L))
              {
                if (v_d5 > ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(4L) || ((object)v_qq_index).Equals(5L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5);
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift + 1.0);
                  } //End else
                } //End if
                else
                {
                  v_d5 = AL4.AL4_system.Safe_div(256.0, v_d5 + 1.0) - 1.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(5L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(6L) || ((object)v_qq_index).Equals(7L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div((((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5) * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End if
                  else
                  {
                    v_d5 = (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(7L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(8L) || ((object)v_qq_index).Equals(9L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(9L))
                {
                  v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(10L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(11L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = (long)System.Math.Truncate((double)(C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(12L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(13L))
              {
                v_d5 = (byte)((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                break;
              } //End if
              v_d5 += ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
            } //End Do While
            while (0L > 1L);
            // Second channel stored the same way as the first.
            v_level = C_Stamp3D.M_range255((long)System.Math.Truncate((double)v_d5));
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)v_x0, (byte)(v_level));
            // Moves to the third byte. With 4 bytes per pixel the fourth byte is never written,
            // since v_x0 is recomputed from v_x for the next pixel.
            v_x0++;
            v_x_++;
            // Third channel: again the outer sample's first byte, now with the inner sample's
            // third byte.
            v_t1 = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_z);
            v_t = ((C_Bitmap_direct)(X_src.Obj)).F_Pixels.get_byte((int)v_x_);
            v_d0 = v_t1 * (v___col_count_half - ((long)System.Math.Truncate((double)v___col_count_half))) + v_t * (1.0 - v___col_count_half + ((long)System.Math.Truncate((double)v___col_count_half)));
            v_t0 = ((C_Bitmap_direct)(X_bmp.Obj)).F_Pixels.get_byte((int)v_x0);
            v_d5 = AL4.AL4_system.Safe_div(v_t0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value * 0.5, 100.0) + (256.0 - AL4.AL4_system.Safe_div(v_d0 * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Value, 100.0)) * 0.5;
            v_qq_index = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist;
            // Case block repeated for the third channel; its result is clamped explicitly below
            // rather than through M_range255.
            do
            {
              if (((object)v_qq_index).Equals(1L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                else
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(2L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(3L))
              {
                if (v_d5 > ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 -= ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(4L) || ((object)v_qq_index).Equals(5L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5);
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift + 1.0);
                  } //End else
                } //End if
                else
                {
                  v_d5 = AL4.AL4_system.Safe_div(256.0, v_d5 + 1.0) - 1.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(5L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(6L) || ((object)v_qq_index).Equals(7L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div((((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5) * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End if
                  else
                  {
                    v_d5 = (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift));
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(7L))
                {
                  v_d5 = 256.0 - v_d5;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(8L) || ((object)v_qq_index).Equals(9L))
              {
                if (((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift > 0L)
                {
                  if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                  {
                    v_d5 = (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * (1.0 - AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                  } //End if
                  else
                  {
                    v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, 256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                  } //End else
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(AL4.AL4_system.Safe_div(v_d5, 256.0)) * 256.0;
                } //End else
                if (((object)((C_Stamp3D)(THIS.hard_link.Obj)).F_Convert_dist).Equals(9L))
                {
                  v_d5 = AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * AL4.AL4_system.Safe_div(v_d5 * 1.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                break;
              } //End if
              if (((object)v_qq_index).Equals(10L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(11L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = (long)System.Math.Truncate((double)(C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(12L))
              {
                if (v_d5 < ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift - v_d5 + 0.0, ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
                } //End if
                else
                {
                  v_d5 = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(v_d5 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift, 256.0 - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift);
                } //End else
                break;
              } //End if
              if (((object)v_qq_index).Equals(13L))
              {
                v_d5 = (byte)((long)System.Math.Truncate((double)(v_d5 + ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift)));
                break;
              } //End if
              v_d5 += ((C_Stamp3D)(THIS.hard_link.Obj)).F_Shift;
            } //End Do While
            while (0L > 1L);
            // Clamps the truncated value to 0–255 before the byte cast, e.g. −3 stores 0 and 300
            // stores 255, so the cast cannot wrap.
            v_level_raw = (long)System.Math.Truncate((double)v_d5);
            if (v_level_raw < 0L)
            {
              v_level = 0L;
            } //End if
            else if (v_level_raw > 255L)
            {
              v_level = 255L;
            } //End if
            else
            {
              v_level = v_level_raw;
            } //End else
            ((C_Bitmap_direct)(X_bmp.Obj.write)).F_Pixels.set_byte((int)v_x0, (byte)(v_level));
            v_x0++;
            v_x_++;
          } //End else
        }
        ((C_Bitmap_direct)(X_bmp.Obj)).Do.M_Unlock(true);
      }
      ((C_Bitmap_direct)(X_src.Obj)).Do.M_Unlock(false);
      // Set to 100 after the loop, also when the loop was left through cancellation.
      if (!(AL4.AL4_system.Is_none(((C_Stamp3D)(THIS.hard_link.Obj)).F_Progress)))
      {
        ((C_Progress)(((C_Stamp3D)(THIS.hard_link.Obj)).F_Progress.Obj)).Do.M_Set_progress(100.0);
      } //End if
    } //End Try
    finally
    {
      // The finally releases the five point objects created at the start; the bitmap unlocks are
      // made in the try body.
      v_pt1.Discard_struct();
      v_origin.Discard_struct();
      v_pt3.Discard_struct();
      v_pt2.Discard_struct();
      v_pt4.Discard_struct();
    } //End Try
  } //End of method M_radial_stamp

  /// <summary>
  /// Byte offset in X_src of the pixel at row X_y and column X_x, with both held inside the
  /// bitmap, so a position past a border reads the nearest edge pixel.
  /// </summary>
  private static long M_src_offset(AL4.Ref_obj X_src, long X_y, long X_x, long X_step)
  {
    // Row clamped into 0 to F_Height − 1, e.g. −3 becomes 0 and 105 becomes 99 for a height of
    // 100. Min is applied after Max, so a height of 0 gives −1.
    long v_row = System.Math.Min(System.Math.Max(X_y, 0L), ((C_Bitmap_direct)(X_src.Obj)).F_Height - 1L);
    // Column clamped the same way against F_Width.
    long v_col = System.Math.Min(System.Math.Max(X_x, 0L), ((C_Bitmap_direct)(X_src.Obj)).F_Width - 1L);
    // Row times F_Row_width plus column times the step: row 16, column 14, row width 3000 and step
    // 3 give 48042. Rows are addressed by the bitmap's own F_Row_width rather than by width ×
    // step.
    return v_row * ((C_Bitmap_direct)(X_src.Obj)).F_Row_width + v_col * X_step;
  }
} //End of class Methods_C_Stamp3D
} //End of namespace EvviTor
