/*
 * Stamps one bitmap onto another in place. Each target row is paired with the source row at a
 * vertical offset, and each target pixel with the source pixel at a horizontal offset. The pair is
 * mixed, reshaped by one of the numbered cases 1 to 13 or a default, and written back over the
 * target pixel. Both rows are locked with M_Lock_rows before any byte is touched and released with
 * M_Unlock after the row is done. One mode treats three bytes as a single fixed-point value; the
 * other handles each of the three bytes on its own. Progress, when attached, moves from 0 to 100
 * by target row.
 */
using System;
using AL4;

namespace EvviTor
{
    /// <summary>
    /// Stamp step. All settings come from the C_Stamp3D reached through THIS.hard_link: F_Offset_X,
    /// F_Offset_Y, F_Value, F_Shift, F_Convert_dist, F_Bitmaps_24 and F_Progress.
    /// </summary>
    public partial class Methods_C_Stamp3D: AL4.Methods_AL4_object
    {
        /// <summary>
        /// Stamps X_src onto X_bmp in place, row by row. Each target pixel is mixed with the
        /// inverted source pixel at the offset position, shaped by the selected curve, limited to
        /// the byte range and written back over the target.
        /// </summary>
        public virtual void M_offset_stamp(AL4.Ref_obj X_bmp, AL4.Ref_obj X_src)
        {
            // n_bmp and n_src are set once before the loops and stay fixed for the whole run.
            long n_bmp; long n_src;
            // y_src can be negative or past the source's last row; the row test below screens it
            // before any source row is locked.
            long y_bmp; long y_src;
            // In per-channel mode both offsets are stepped forward by one byte per channel and end
            // on byte +2 of the pixel.
            long i_bmp; long i_src;
            long x;
            // src_pixel is the working value for the whole pipeline despite its name. In 24-bit
            // mode it first holds the target value, then the mix, then the curved result that is
            // written. src_pixelH holds the source value and is used only in 24-bit mode.
            double src_pixel; double src_pixelH;
            
            // Bytes per pixel, from F_Bpp: 24 gives 3 and 32 gives 4. This only sets the step from
            // one pixel to the next. Every pixel uses just bytes +0 to +2, so a fourth byte is
            // never read or changed.
            n_bmp = AL4_system.Safe_div_int(((C_Bitmap_direct)X_bmp.Obj).F_Bpp, 8);
            // The source step is computed on its own, so the source's bytes per pixel may differ
            // from the target's.
            n_src = AL4_system.Safe_div_int(((C_Bitmap_direct)X_src.Obj).F_Bpp, 8);

            // Every progress call is guarded this way, so the method also runs with no progress
            // object attached.
            if (AL4.AL4_system.Is_none(((C_Stamp3D)THIS.hard_link.Obj).F_Progress)==false)
            {
                ((C_Progress)((C_Stamp3D)THIS.hard_link.Obj).F_Progress.Obj).Do.M_Set_progress(0d);
            }

            AL4_system.Safe_div(((C_Stamp3D)THIS.hard_link.Obj).F_Shift, 255d);
            
            // Rows run over the target's height. Target row y is paired with source row y +
            // F_Offset_Y.
            for (y_bmp = 0; y_bmp <= (((C_Bitmap_direct)X_bmp.Obj).F_Height - 1); y_bmp++)
            {
                // A negative F_Offset_Y reads earlier source rows. With an offset of -3, target
                // row 2 pairs with source row -1 and is skipped, while target row 3 pairs with
                // source row 0.
                y_src = (y_bmp + ((C_Stamp3D)THIS.hard_link.Obj).F_Offset_Y);
                // Rows whose shifted index falls outside 0 to F_Height - 1 of the source are
                // skipped. Those target rows keep their pixels and report no progress. The bound
                // tested is the source's height.
                if ((y_src >= 0) && (y_src < ((C_Bitmap_direct)X_src.Obj).F_Height))
                {
                    ((C_Bitmap_direct)X_bmp.Obj).Do.M_Lock_rows(y_bmp, 1, true);
                    ((C_Bitmap_direct)X_src.Obj).Do.M_Lock_rows(y_src, 1, true);

                    // Progress is the percentage of target rows passed: row 50 of 200 gives 25.
                    if (AL4.AL4_system.Is_none(((C_Stamp3D)THIS.hard_link.Obj).F_Progress)==false)
                    {
                        ((C_Progress)((C_Stamp3D)THIS.hard_link.Obj).F_Progress.Obj).Do.M_Set_progress(AL4_system.Safe_div((y_bmp * 100), ((C_Bitmap_direct)X_bmp.Obj).F_Height));
                        ((C_Long_operation)((C_Form)((C_Progress)((C_Stamp3D)THIS.hard_link.Obj).F_Progress.Obj).F_Form_.Obj).Do.M_Long_operation().Obj).Do.M_Indicate(true);
                    }
                    // Target column x is paired with source column x + F_Offset_X.
                    for (x = 0; x <= (((C_Bitmap_direct)X_bmp.Obj).F_Width - 1); x++)
                    {
                        // This is the byte offset within the locked row: pixel x starts at x times
                        // bytes per pixel, so x 10 in a 24-bit row starts at 30.
                        i_bmp = x * n_bmp;
                        // The offset is added before multiplying, so F_Offset_X counts source
                        // pixels, not bytes. An offset of 2 at 3 bytes per pixel moves 6 bytes.
                        i_src = ((x + ((C_Stamp3D)THIS.hard_link.Obj).F_Offset_X) * n_src);

                        src_pixel = 0;

                        // F_Bitmaps_24 chooses the mode, not F_Bpp. When true, the three bytes are
                        // treated as one fine-grained value; otherwise they are treated as three
                        // separate channels.
                        if (((C_Stamp3D)THIS.hard_link.Obj).F_Bitmaps_24)
                        {
                            // The three source bytes are read as one fixed-point number in [0,
                            // 256). Byte +2 is the integer part, byte +1 adds steps of 1/256 and
                            // byte +0 adds steps of 1/65536. Example: 0, 128 and 10 at +0, +1 and
                            // +2 give 10.5.
                            src_pixelH = ((C_Bitmap_direct)X_src.Obj).F_Pixels.get_byte((int)(i_src + 2)) + 
                            AL4_system.Safe_div(((C_Bitmap_direct)X_src.Obj).F_Pixels.get_byte((int)(i_src + 1)), 256) + 
                            AL4_system.Safe_div(((C_Bitmap_direct)X_src.Obj).F_Pixels.get_byte((int)(i_src)), 65536);

                            // The target pixel is read on the same scale so both sides of the mix
                            // are comparable.
                            src_pixel = ((C_Bitmap_direct)X_bmp.Obj).F_Pixels.get_byte((int)(i_bmp + 2)) + 
                            AL4_system.Safe_div(((C_Bitmap_direct)X_bmp.Obj).F_Pixels.get_byte((int)(i_bmp + 1)), 256) + 
                            AL4_system.Safe_div(((C_Bitmap_direct)X_bmp.Obj).F_Pixels.get_byte((int)(i_bmp)), 65536);

                            // This mix equals 128 + (target - source) * F_Value / 200. Equal
                            // pixels always land on 128, whatever F_Value is, and differences lift
                            // or sink the result around it. Example: target 200, source 100,
                            // F_Value 50 gives 153. Cases 1 to 12 below measure the value against
                            // F_Shift.
                            src_pixel = AL4_system.Safe_div((src_pixel * ((C_Stamp3D)THIS.hard_link.Obj).F_Value), 100) * 0.5 + (256 - AL4_system.Safe_div((src_pixelH * ((C_Stamp3D)THIS.hard_link.Obj).F_Value), 100)) * 0.5;

                            // F_Convert_dist selects the curve. The three per-channel switches
                            // repeat these cases, so a change to one curve has to be copied to all
                            // four switches for both modes to keep matching.
                            switch (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist)
                            {
                                // Case 1 takes the distance from F_Shift on either side. With
                                // F_Shift 128, 100 gives 28 and 150 gives 22.
                                case 1:
                                    // A value exactly at F_Shift takes the else branch and gives
                                    // 0, so case 1 reaches 0 only there.
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        // The result is how far below F_Shift the value lies. With
                                        // F_Shift 64, 40 gives 24.
                                        src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel);
                                    }
                                    else
                                    {
                                        // The result is how far above F_Shift the value lies. With
                                        // F_Shift 64, 200 gives 136.
                                        src_pixel = (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // Case 2 mirrors only values below F_Shift; values at or above it
                                // pass unchanged. With F_Shift 128, 100 gives 28 and 150 stays
                                // 150.
                                case 2:
                                    // Because the test is strict, F_Shift itself passes through
                                    // case 2 unchanged.
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        // The mirrored value is never negative, because this
                                        // branch runs only for values below F_Shift. With F_Shift
                                        // 64, 10 gives 54.
                                        src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel);
                                    }
                                    break;
                                // Case 3 lowers only values above F_Shift by F_Shift; values at or
                                // below it pass unchanged. With F_Shift 128, 150 gives 22 and 100
                                // stays 100.
                                case 3:
                                    // Because the test is strict, a value equal to F_Shift stays
                                    // F_Shift rather than dropping to 0 as in case 1.
                                    if (src_pixel > ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        // With F_Shift 64, 200 gives 136, the same as case 1's
                                        // upper side.
                                        src_pixel = (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // Cases 4 and 5 take the reciprocal of the distance from F_Shift,
                                // scaled by the span on that side, so results are largest near
                                // F_Shift. With F_Shift 128: 64 gives 2, 128 gives 128 and 160
                                // gives about 3.88. The +1 above keeps that divisor at 1 or more.
                                // Just below F_Shift the result grows without bound, for example
                                // 127.9 gives 1280, and is left to the range limit.
                                case 4:
                                case 5:
                                    // When F_Shift is zero or negative, cases 4 and 5 switch to a
                                    // fixed curve that ignores F_Shift.
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            // The test above keeps the divisor F_Shift - src_pixel
                                            // positive, so the result is positive. With F_Shift
                                            // 128, 96 gives 4.
                                            src_pixel = AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift * 1d), (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel));
                                        }
                                        else
                                        {
                                            // At src_pixel equal to F_Shift this gives 256 -
                                            // F_Shift, the peak of the upper side. With F_Shift
                                            // 128, 255 gives 1.
                                            src_pixel = AL4_system.Safe_div((256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift + 1));
                                        }
                                    }
                                    else
                                    {
                                        // Without a positive F_Shift the curve is 256 / (value +
                                        // 1) - 1: 0 gives 255 and 255 gives 0.
                                        src_pixel = AL4_system.Safe_div(256, (src_pixel + 1)) - 1;
                                    }
                                    // Case 5 mirrors the case 4 result around 256, so 2 becomes
                                    // 254.
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 5)
                                    {
                                        // This runs after every branch, including the curve that
                                        // ignores F_Shift, so case 5 with F_Shift 0 turns a value
                                        // of 0 into 1.
                                        src_pixel = 256 - src_pixel;
                                    }
                                    break;
                                // Cases 6 and 7 take the square root of the distance as a fraction
                                // of that side's span, times the span. Each side maps its 0 to
                                // span range back onto 0 to span. With F_Shift 128, 96 gives 64
                                // and 192 gives about 90.5.
                                case 6:
                                case 7:
                                    // The lower branch divides by F_Shift, and this check makes
                                    // sure it is positive there.
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            // For values from 0 up to F_Shift the ratio stays
                                            // between 0 and 1, so the result runs from F_Shift
                                            // down to 0. With F_Shift 128, 0 gives 128 and 128
                                            // gives 0.
                                            src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift * C_Mathematics.M_sqrt(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel) * 1d, ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)));
                                        }
                                        else
                                        {
                                            // With F_Shift 128, 160 gives 128 times the square
                                            // root of 0.25, which is 64. A value of 256 gives the
                                            // full span of 128.
                                            src_pixel = ((256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_sqrt(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift))));
                                        }
                                    }
                                    else
                                    {
                                        // Without a positive F_Shift this is a plain square-root
                                        // curve over 0 to 256: 64 gives 128.
                                        src_pixel = C_Mathematics.M_sqrt(AL4_system.Safe_div(src_pixel, 256)) * 256;
                                    }
                                    // Case 7 mirrors the case 6 result around 256.
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 7)
                                    {
                                        // With F_Shift 128, the case 6 result of 64 becomes 192.
                                        src_pixel = 256 - src_pixel;
                                    }
                                    break;
                                // Cases 8 and 9 use a squared curve. Below F_Shift it falls from
                                // F_Shift at 0 to 0 at F_Shift. With F_Shift 128, 64 gives 32.
                                // Above F_Shift the value itself, not its distance from F_Shift,
                                // is divided by 256 - F_Shift. So 192 gives 288, which is then cut
                                // by the range limit after the switch.
                                case 8:
                                case 9:
                                    // The lower branch divides by F_Shift, and this check makes
                                    // sure it is positive there.
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            // The curve falls quickly near 0. With F_Shift 128, 96
                                            // gives 0.25 squared times 128, which is 8.
                                            src_pixel = (1 - AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * (1 - AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                        }
                                        else
                                        {
                                            // With F_Shift 128, 128 gives 128 and 255 gives about
                                            // 508. Everything above F_Shift therefore grows, and
                                            // the 24-bit cap below decides what is stored.
                                            src_pixel = AL4_system.Safe_div((src_pixel * 1d), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * AL4_system.Safe_div((src_pixel * 1d), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                        }
                                    }
                                    else
                                    {
                                        // Without a positive F_Shift, cases 8 and 9 use the same
                                        // square-root curve as case 6.
                                        src_pixel = C_Mathematics.M_sqrt(AL4_system.Safe_div(src_pixel, 256)) * 256;
                                    }
                                    // Case 9 squares the case 8 result a second time, relative to
                                    // F_Shift: 32 gives 8 with F_Shift 128. This step also runs
                                    // when F_Shift is 0, and the zero divisor is then left to
                                    // Safe_div.
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 9)
                                    {
                                        // Values equal to F_Shift are fixed points of this step:
                                        // 128 stays 128 with F_Shift 128, smaller values shrink
                                        // and larger ones grow.
                                        src_pixel = AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    break;
                                // Case 10 applies a quarter sine to the distance as a fraction of
                                // that side's span, then multiplies by the span. The division by 2
                                // applies to the product with pi, so the angle runs from 0 to
                                // pi/2. With F_Shift 128, 64 gives about 90.5. There is no F_Shift
                                // check here: at F_Shift 0, values of 0 or more take the upper
                                // branch, whose span is 256.
                                case 10:
                                    // A value exactly at F_Shift goes to the upper branch and
                                    // gives sin 0, so the result is 0.
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        // At a value of 0 the angle is pi/2, so the result is
                                        // F_Shift itself: with F_Shift 128, 0 gives 128.
                                        src_pixel = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2)) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        // At 256 the angle reaches pi/2 and the result is 256 -
                                        // F_Shift. With F_Shift 128, 192 gives about 90.5.
                                        src_pixel = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2)) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // Case 11 is case 10 with the sine passed through
                                // C_Main_plasma_tides.M_qq before scaling.
                                case 11:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        // Only the sine passes through M_qq; the scaling by
                                        // F_Shift comes afterwards. M_qq therefore sees values
                                        // from 0 to 1 when the input lies between 0 and F_Shift.
                                        src_pixel = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2))) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        // Here the scale is the upper span 256 - F_Shift, applied
                                        // after M_qq.
                                        src_pixel = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2))) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // Case 12 takes the square root of the case 10 sine, which lifts
                                // middle values: 64 gives about 107.6 with F_Shift 128.
                                case 12:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        // At a value of 0 the sine is 1, and at F_Shift it is 0;
                                        // the square root changes neither. So case 12 shares its
                                        // end points with case 10 and differs only in between.
                                        src_pixel = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2))) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        // With F_Shift 128, 192 gives the square root of about
                                        // 0.707 times 128, which is about 107.6.
                                        src_pixel = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2))) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // Case 13 adds F_Shift and casts to byte, so it wraps instead of
                                // clamping. Example: 200 + 100 = 300 stores 44, and -1 would store
                                // 255. The fraction is dropped, so bytes +1 and +0 come out 0.
                                case 13:
                                    src_pixel = (byte)((long)System.Math.Truncate((double)((src_pixel + ((C_Stamp3D)THIS.hard_link.Obj).F_Shift))));
                                    break;
                                // The default adds F_Shift and truncates the sum to a whole number
                                // before M_range255.
                                default:
                                    src_pixel = C_Stamp3D.M_range255((long)System.Math.Truncate((double)((src_pixel + ((C_Stamp3D)THIS.hard_link.Obj).F_Shift))));
                                    break;
                            }
                            // The 24-bit value must end in [0, 256) because it is split back into
                            // three bytes: the integer part goes to byte +2, the next 8 fraction
                            // bits to byte +1 and the following 8 to byte +0. Each (byte) cast of
                            // a long keeps only the low 8 bits in the default unchecked context.
                            // Example: 10.5 stores 10, then 2688 gives 128, then 688128 gives 0.
                            // The cap is 255.9999 rather than 256, since 256 would wrap the top
                            // byte to 0. 255.9999 stores 255, 255 and 249 (16777209 mod 256).
                            if (src_pixel >= 256)
                            {
                                src_pixel = 255.9999;
                            }
                            else if (src_pixel < 0)
                            {
                                // Negative results, from a mirror step or a negative mix, are
                                // stored as 0 in all three bytes.
                                src_pixel = 0;
                            }
                            
                            ((C_Bitmap_direct)X_bmp.Obj.write).F_Pixels.set_byte((int)(i_bmp + 2), (byte)((long)System.Math.Truncate((double)(src_pixel))));
                            ((C_Bitmap_direct)X_bmp.Obj.write).F_Pixels.set_byte((int)(i_bmp + 1), (byte)((long)System.Math.Truncate((double)(src_pixel * 256))));
                            ((C_Bitmap_direct)X_bmp.Obj.write).F_Pixels.set_byte((int)(i_bmp), (byte)((long)System.Math.Truncate((double)(src_pixel * 65536))));
                        }
                        else
                        {
                            // In per-channel mode the bytes at +0, +1 and +2 are handled in turn.
                            // Each gets its own mix and curve, then truncation and M_range255.
                            long src_pixelA = ((C_Bitmap_direct)X_src.Obj).F_Pixels.get_byte((int)(i_src));
                            // Both bytes are read as whole numbers from 0 to 255, so unlike the
                            // 24-bit path no fraction enters this mix. Example: target 40 and
                            // source 200 at F_Value 100 give 20 + 28 = 48.
                            long dest_pixelA = ((C_Bitmap_direct)X_bmp.Obj).F_Pixels.get_byte((int)(i_bmp));

                            // This is the same mix as the 24-bit path, applied to one byte: 128 +
                            // (target - source) * F_Value / 200. Bytes 200 and 100 at F_Value 50
                            // give 153.
                            src_pixel = AL4_system.Safe_div((dest_pixelA * ((C_Stamp3D)THIS.hard_link.Obj).F_Value * 0.5), 100) + (256 - AL4_system.Safe_div((src_pixelA * ((C_Stamp3D)THIS.hard_link.Obj).F_Value), 100)) * 0.5;

                            // These case numbers mean the same as in the 24-bit switch, applied
                            // here to the mix of byte +0 alone. Only case 11's upper branch and
                            // the default differ, in where truncation happens.
                            switch (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist)
                            {
                                // With F_Shift 100, a mix of 48 gives 52 and 180 gives 80. Either
                                // result is then truncated and passed to M_range255.
                                case 1:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel);
                                    }
                                    else
                                    {
                                        src_pixel = (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // With F_Shift 100, 48 gives 52, while 180 passes through as 180.
                                case 2:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel);
                                    }
                                    break;
                                // With F_Shift 100, 180 gives 80 and 48 stays 48.
                                case 3:
                                    if (src_pixel > ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                case 4:
                                // With F_Shift 100, 50 gives 2, 100 gives 156 and 255 gives 1.
                                // Case 5 turns these into 254, 100 and 255.
                                case 5:
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            src_pixel = AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift * 1d), (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel));
                                        }
                                        else
                                        {
                                            src_pixel = AL4_system.Safe_div((256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift + 1));
                                        }
                                    }
                                    else
                                    {
                                        // With F_Shift 0 or less, a mix of 63 gives 256 / 64 - 1 =
                                        // 3.
                                        src_pixel = AL4_system.Safe_div(256, (src_pixel + 1)) - 1;
                                    }
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 5)
                                    {
                                        src_pixel = 256 - src_pixel;
                                    }
                                    break;
                                case 6:
                                // With F_Shift 100, 75 gives 100 times the square root of 0.25,
                                // which is 50, and 139 gives 156 times the square root of 0.25,
                                // which is 78. Case 7 stores 206 and 178.
                                case 7:
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift * C_Mathematics.M_sqrt(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel) * 1d, ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)));
                                        }
                                        else
                                        {
                                            src_pixel = ((256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_sqrt(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift))));
                                        }
                                    }
                                    else
                                    {
                                        // A mix of 16 gives 64 here, so small values are lifted
                                        // the most.
                                        src_pixel = C_Mathematics.M_sqrt(AL4_system.Safe_div(src_pixel, 256)) * 256;
                                    }
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 7)
                                    {
                                        src_pixel = 256 - src_pixel;
                                    }
                                    break;
                                case 8:
                                // With F_Shift 100, 50 gives 25 and 156 gives 156. A value of 200
                                // gives about 256.4, which truncation makes 256 before M_range255.
                                case 9:
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            src_pixel = (1 - AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * (1 - AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                        }
                                        else
                                        {
                                            src_pixel = AL4_system.Safe_div((src_pixel * 1d), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * AL4_system.Safe_div((src_pixel * 1d), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                        }
                                    }
                                    else
                                    {
                                        src_pixel = C_Mathematics.M_sqrt(AL4_system.Safe_div(src_pixel, 256)) * 256;
                                    }
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 9)
                                    {
                                        // With F_Shift 100, the case 8 result of 25 becomes 6.25
                                        // and is stored as 6 after truncation.
                                        src_pixel = AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    break;
                                // With F_Shift 100, 50 gives about 70.7, stored as 70, and 178
                                // gives about 110.3, stored as 110.
                                case 10:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2)) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        src_pixel = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2)) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // The angle is the same as in case 10 for both branches; only the
                                // upper branch below truncates its result early.
                                case 11:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2))) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        // Truncating here does not change the stored byte, since
                                        // the value is truncated again before it is written.
                                        src_pixel = (long)System.Math.Truncate((double)(C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2))) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)));
                                    }
                                    break;
                                // With F_Shift 100, 50 gives about 84.1 and 178 gives about 131.2,
                                // stored as 84 and 131.
                                case 12:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = (C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2))) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    else
                                    {
                                        src_pixel = (C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2))) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift));
                                    }
                                    break;
                                // With F_Shift 100, a mix of 48 becomes 148. Only sums of 256 or
                                // more, or below 0, wrap.
                                case 13:
                                    src_pixel = (byte)((long)System.Math.Truncate((double)((src_pixel + ((C_Stamp3D)THIS.hard_link.Obj).F_Shift))));
                                    break;
                                // With F_Shift 100, 48 gives 148. A sum such as 300 is not wrapped
                                // as in case 13 but handed to M_range255 after truncation.
                                default:
                                    // Unlike the 24-bit default, the sum is not truncated here;
                                    // truncation happens once, just before M_range255.
                                    src_pixel = (src_pixel + ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    break;
                            }
                            // The value is truncated before M_range255, so fractions are dropped:
                            // 153.9 stores 153.
                            long dest_pixel = C_Stamp3D.M_range255((long)System.Math.Truncate((double)(src_pixel)));
                            
                            ((C_Bitmap_direct)X_bmp.Obj.write).F_Pixels.set_byte((int)i_bmp, (byte)dest_pixel);
                            
                            // Both offsets move together to the next channel. The next target byte
                            // has not been written yet, so each channel mixes with its original
                            // target value.
                            i_bmp = (i_bmp + 1);
                            // Both offsets step by one byte even when the two bitmaps differ in
                            // bytes per pixel, because only the channel within the pixel changes
                            // here.
                            i_src = (i_src + 1);
                            
                            // Byte +1 of each pixel is read now. The write above went to byte +0
                            // and does not touch it.
                            src_pixelA = ((C_Bitmap_direct)X_src.Obj).F_Pixels.get_byte((int)(i_src));
                            dest_pixelA = ((C_Bitmap_direct)X_bmp.Obj).F_Pixels.get_byte((int)(i_bmp));
                            
                            // Same mix for byte +1. Target 90 and source 30 at F_Value 100 give 45
                            // + 113 = 158.
                            src_pixel = AL4_system.Safe_div((dest_pixelA * ((C_Stamp3D)THIS.hard_link.Obj).F_Value * 0.5), 100) + (256 - AL4_system.Safe_div((src_pixelA * ((C_Stamp3D)THIS.hard_link.Obj).F_Value), 100)) * 0.5;

                            // This switch repeats the byte +0 cases for byte +1. Any change to a
                            // curve has to be made here as well.
                            switch (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist)
                            {
                                // With F_Shift 64, a mix of 158 gives 94 and 30 gives 34.
                                case 1:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel);
                                    }
                                    else
                                    {
                                        src_pixel = (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                case 2:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel);
                                    }
                                    break;
                                case 3:
                                    if (src_pixel > ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // With F_Shift 64, 32 gives 64 / 32 = 2, and 158 gives 192 / 95,
                                // about 2.02.
                                case 4:
                                case 5:
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            src_pixel = AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift * 1d), (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel));
                                        }
                                        else
                                        {
                                            src_pixel = AL4_system.Safe_div((256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift + 1));
                                        }
                                    }
                                    else
                                    {
                                        src_pixel = AL4_system.Safe_div(256, (src_pixel + 1)) - 1;
                                    }
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 5)
                                    {
                                        src_pixel = 256 - src_pixel;
                                    }
                                    break;
                                // With F_Shift 64, 48 gives 64 times the square root of 0.25,
                                // which is 32, and 112 gives 192 times the square root of 0.25,
                                // which is 96.
                                case 6:
                                case 7:
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift * C_Mathematics.M_sqrt(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel) * 1d, ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)));
                                        }
                                        else
                                        {
                                            src_pixel = ((256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_sqrt(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift))));
                                        }
                                    }
                                    else
                                    {
                                        src_pixel = C_Mathematics.M_sqrt(AL4_system.Safe_div(src_pixel, 256)) * 256;
                                    }
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 7)
                                    {
                                        src_pixel = 256 - src_pixel;
                                    }
                                    break;
                                // With F_Shift 64, 16 gives 0.75 squared times 64, which is 36,
                                // and 96 gives 0.5 squared times 192, which is 48.
                                case 8:
                                case 9:
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            src_pixel = (1 - AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * (1 - AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                        }
                                        else
                                        {
                                            src_pixel = AL4_system.Safe_div((src_pixel * 1d), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * AL4_system.Safe_div((src_pixel * 1d), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                        }
                                    }
                                    else
                                    {
                                        src_pixel = C_Mathematics.M_sqrt(AL4_system.Safe_div(src_pixel, 256)) * 256;
                                    }
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 9)
                                    {
                                        // With F_Shift 64, the case 8 result of 36 becomes 20.25
                                        // and is stored as 20.
                                        src_pixel = AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    break;
                                // With F_Shift 64, 32 gives about 45.3, stored as 45, and 160
                                // gives about 135.8, stored as 135.
                                case 10:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2)) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        src_pixel = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2)) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                case 11:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2))) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        src_pixel = (long)System.Math.Truncate((double)(C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2))) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)));
                                    }
                                    break;
                                // With F_Shift 64, 32 gives about 53.8, stored as 53.
                                case 12:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2))) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        src_pixel = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2))) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // With F_Shift 64, a mix of 158 becomes 222 with no wrap. A sum of
                                // 256 would wrap to 0.
                                case 13:
                                    src_pixel = (byte)((long)System.Math.Truncate((double)((src_pixel + ((C_Stamp3D)THIS.hard_link.Obj).F_Shift))));
                                    break;
                                default:
                                    src_pixel = (src_pixel + ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    break;
                            }
                            // i_bmp now points one byte past the pixel start, so this result lands
                            // on byte +1.
                            dest_pixel = C_Stamp3D.M_range255((long)System.Math.Truncate((double)(src_pixel)));
                            
                            ((C_Bitmap_direct)X_bmp.Obj.write).F_Pixels.set_byte((int)i_bmp, (byte)dest_pixel);
                            
                            // The second step moves both offsets to byte +2, the last channel
                            // handled for a pixel.
                            i_bmp = (i_bmp + 1);
                            i_src = (i_src + 1);
                            
                            // A fourth byte in a 32-bit pixel, if any, is never reached, because
                            // the offsets stop at +2.
                            src_pixelA = ((C_Bitmap_direct)X_src.Obj).F_Pixels.get_byte((int)(i_src));
                            dest_pixelA = ((C_Bitmap_direct)X_bmp.Obj).F_Pixels.get_byte((int)(i_bmp));
                            
                            // Same mix for byte +2. At F_Value 0 both pixel terms vanish and every
                            // mix is 0 + 256 * 0.5 = 128, so the output depends only on the curve
                            // and F_Shift.
                            src_pixel = AL4_system.Safe_div((dest_pixelA * ((C_Stamp3D)THIS.hard_link.Obj).F_Value * 0.5), 100) + (256 - AL4_system.Safe_div((src_pixelA * ((C_Stamp3D)THIS.hard_link.Obj).F_Value), 100)) * 0.5;

                            // This switch repeats the same cases again, now for byte +2.
                            switch (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist)
                            {
                                case 1:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel);
                                    }
                                    else
                                    {
                                        src_pixel = (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // With F_Shift 200, a mix of 128 gives 72. Case 3 would leave the
                                // same 128 unchanged.
                                case 2:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel);
                                    }
                                    break;
                                case 3:
                                    if (src_pixel > ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                case 4:
                                // With F_Shift 200, 128 gives 200 / 72, about 2.78, and case 5
                                // stores 253. On the upper side the span is 56, so 255 gives 56 /
                                // 56 = 1.
                                case 5:
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            src_pixel = AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift * 1d), (((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel));
                                        }
                                        else
                                        {
                                            src_pixel = AL4_system.Safe_div((256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift + 1));
                                        }
                                    }
                                    else
                                    {
                                        src_pixel = AL4_system.Safe_div(256, (src_pixel + 1)) - 1;
                                    }
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 5)
                                    {
                                        src_pixel = 256 - src_pixel;
                                    }
                                    break;
                                case 6:
                                // With F_Shift 200, 128 gives 200 times the square root of 0.36,
                                // which is 120, and case 7 stores 136.
                                case 7:
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            src_pixel = (((C_Stamp3D)THIS.hard_link.Obj).F_Shift * C_Mathematics.M_sqrt(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel) * 1d, ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)));
                                        }
                                        else
                                        {
                                            src_pixel = ((256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_sqrt(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift))));
                                        }
                                    }
                                    else
                                    {
                                        src_pixel = C_Mathematics.M_sqrt(AL4_system.Safe_div(src_pixel, 256)) * 256;
                                    }
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 7)
                                    {
                                        src_pixel = 256 - src_pixel;
                                    }
                                    break;
                                case 8:
                                // With F_Shift 200, 128 gives 0.36 squared times 200, about 25.9,
                                // stored as 25. Case 9 shrinks that to about 3.36, stored as 3.
                                case 9:
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Shift > 0)
                                    {
                                        if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                        {
                                            src_pixel = (1 - AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * (1 - AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                        }
                                        else
                                        {
                                            src_pixel = AL4_system.Safe_div((src_pixel * 1d), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * AL4_system.Safe_div((src_pixel * 1d), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                        }
                                    }
                                    else
                                    {
                                        src_pixel = C_Mathematics.M_sqrt(AL4_system.Safe_div(src_pixel, 256)) * 256;
                                    }
                                    if (((C_Stamp3D)THIS.hard_link.Obj).F_Convert_dist == 9)
                                    {
                                        src_pixel = AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div((src_pixel * 1d), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    break;
                                // With F_Shift 200, 128 gives about 0.536 times 200, which is
                                // about 107.2, stored as 107.
                                case 10:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2)) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        src_pixel = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2)) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                case 11:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2))) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        src_pixel = (long)System.Math.Truncate((double)(C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2))) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)));
                                    }
                                    break;
                                // With F_Shift 200, 128 gives the square root of about 0.536 times
                                // 200, which is about 146.4, stored as 146.
                                case 12:
                                    if (src_pixel < ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)
                                    {
                                        src_pixel = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D)THIS.hard_link.Obj).F_Shift - src_pixel + 0), ((C_Stamp3D)THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2))) * ((C_Stamp3D)THIS.hard_link.Obj).F_Shift;
                                    }
                                    else
                                    {
                                        src_pixel = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((src_pixel - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift), (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift)) * C_Mathematics.M_pi(), 2))) * (256 - ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    }
                                    break;
                                // With F_Shift 200, a mix of 128 sums to 328, which wraps to 72.
                                case 13:
                                    src_pixel = (byte)((long)System.Math.Truncate((double)((src_pixel + ((C_Stamp3D)THIS.hard_link.Obj).F_Shift))));
                                    break;
                                // With F_Shift 200, a mix of 128 sums to 328, which is passed to
                                // M_range255 without any wrap.
                                default:
                                    src_pixel = (src_pixel + ((C_Stamp3D)THIS.hard_link.Obj).F_Shift);
                                    break;
                            }
                            // This is the last write for the pixel. i_bmp and i_src are recomputed
                            // from x at the next column, so the byte steps above do not carry
                            // over.
                            dest_pixel = C_Stamp3D.M_range255((long)System.Math.Truncate((double)(src_pixel)));
                            
                            ((C_Bitmap_direct)X_bmp.Obj.write).F_Pixels.set_byte((int)i_bmp, (byte)dest_pixel);
                        }
                    }
                    ((C_Bitmap_direct)X_bmp.Obj).Do.M_Unlock(true);
                    ((C_Bitmap_direct)X_src.Obj).Do.M_Unlock(false);
                }
            }
            // The final 100 is set even when rows were skipped, because skipped rows never report
            // progress themselves.
            if (AL4.AL4_system.Is_none(((C_Stamp3D)THIS.hard_link.Obj).F_Progress)==false)
            {
                ((C_Progress)((C_Stamp3D)THIS.hard_link.Obj).F_Progress.Obj).Do.M_Set_progress(100d);
            }
        }
    }
}
