/*
 * Blends each pixel of a bitmap with bytes read from a stream of raw rows, shifted by a row offset
 * and a pixel offset, and then reshapes the blended value with a curve that F_Convert_dist selects
 * around F_Shift. The method works through the bitmap one row at a time: it locks the row, seeks
 * the stream to the matching row, reads a whole row into a reused buffer and rewrites the pixels
 * in place. With F_Bitmaps_24 set, the three bytes of a pixel form one value that carries
 * fractional bytes. Otherwise each of the first three bytes of a pixel is handled as a separate
 * channel. The stream, the offsets, the curve settings, progress and cancellation all come from
 * the C_Stamp3D reached through THIS.hard_link.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AL4;

namespace EvviTor {
 public partial class Methods_C_Stamp3D: AL4.Methods_AL4_object {
  /// <summary>
  /// Rewrites X_bmp in place, and X_bmp.Obj is cast to C_Bitmap_direct throughout. The stream is
  /// read as rows of the bitmap's own F_Row_width starting at byte 0, so file row r starts at r
  /// times F_Row_width. A row whose matching file row falls outside 0..F_Height-1 keeps its pixels.
  /// After a cancel, rows already written stay changed.
  /// </summary>
  public virtual void M_offset_stamp_via_file(
  AL4.Ref_obj X_bmp)
  {List<ArrayAny> temps9 = ArrayAny.allocate_list_temps();
   // Bytes per pixel, from the F_Bpp bit count; 24 bits gives 3. This is the stride through the
   // locked bitmap row.
   long ls_Bpp = 0L;
   // The same bytes-per-pixel figure, used as the stride through the file row, so bitmap and file
   // pixels advance together.
   long ls_Tmp2 = 0L;
   // Holds one row read from the stream. It is sized once and reused for every row.
   DynAByte ls_Buffer = new AL4.DynAByte();
   long ls_S = 0L;
   // Starts as the file row index and is then turned into that row's byte offset in the stream.
   long ls_Positions = 0L;
   // Long object that carries the byte offset into M_Set_pos. The finally block discards it.
   AL4.Ref_obj ls_Pos = C_Long_int.St_long.New();
   long ls_Column = 0L;
   long ls_Offset = 0L;
   // Byte index of the current pixel inside the locked bitmap row.
   long ls_Source_pos = 0L;
   // Byte index of the matching pixel in the file row buffer, moved right by F_Offset_X pixels.
   long ls_Target_pos = 0L;
   double ls_Src = 0;
   // Working value on a 0 to 256 scale. In 24-bit mode it keeps the fractional part taken from the
   // lower bytes.
   double ls_Value = 0;
   // File byte of the current channel in the non-24-bit mode.
   long ls_Src_value = 0L;
   // Bitmap byte of the current channel in the non-24-bit mode.
   long ls_V = 0L;
   // Channel byte as returned by M_range255, written back to the bitmap.
   long ls_Result = 0L;
   try {
    ls_Bpp = AL4_system.Safe_div_int(((C_Bitmap_direct) X_bmp.Obj).F_Bpp, 8L);
    ls_Tmp2 = AL4_system.Safe_div_int(((C_Bitmap_direct) X_bmp.Obj).F_Bpp, 8L);
    // Empties the buffer, then sizes it to exactly one bitmap row, so Count - 1 at the read is the
    // row's last byte.
    ls_Buffer.Delete_range(0, int.MaxValue);
    ls_Buffer.Allocate((int)(((C_Bitmap_direct) X_bmp.Obj).F_Row_width));
    // Progress is optional, and every use of it checks Is_none first.
    if (!AL4_system.Is_none(((C_Stamp3D) THIS.hard_link.Obj).F_Progress)) {
     ((C_Progress) ((C_Stamp3D) THIS.hard_link.Obj).F_Progress.Obj).Do.M_Set_progress(0.0);
    }
    AL4_system.Safe_div(((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 255.0);
    // Runs S from 0 to F_Height - 1, because the -1 and +1 in the bound cancel out.
    for (ls_S = 0L; !(ls_S >= (((C_Bitmap_direct) X_bmp.Obj).F_Height - 1L + 1L)); ls_S = (ls_S + 1L)) {
     // Drops the views made for the previous row's read so they do not pile up across rows.
     ArrayAny.clear_list_temps(temps9);
     // Cancellation is checked once per row, so it takes effect only between rows. The break still
     // reaches the final progress update.
     if (((C_Stamp_parameters) ((C_Stamp3D) THIS.hard_link.Obj).F_Stamp_parameters_.Obj).F_Cancelling) {
      break;
     }
     // File row that lines up with bitmap row S. For example, F_Offset_Y of -3 gives file row 7
     // for S = 10, while rows 0 to 2 have no file row and are skipped.
     ls_Positions = ls_S + ((C_Stamp3D) THIS.hard_link.Obj).F_Offset_Y;
     // Only rows whose file row lies within the bitmap height are locked, read and changed.
     // Skipped rows do not update progress.
     if (ls_Positions >= 0L && ls_Positions < ((C_Bitmap_direct) X_bmp.Obj).F_Height) {
      ((C_Bitmap_direct) X_bmp.Obj).Do.M_Lock_rows(ls_S, 1L, true);
      // Byte offset of the file row: with F_Row_width 1200, file row 7 starts at byte 8400.
      ls_Positions = ls_Positions * ((C_Bitmap_direct) X_bmp.Obj).F_Row_width;
      // Wraps the offset as a long object for M_Set_pos. The Ref_dec_hard that follows drops one
      // hard reference right after this hard assignment, so keep the two steps together.
      AL4_object.Object_assign_hard(ref ls_Pos, C_Long_int.M_To_long_from_int(ls_Positions).Obj);
      ls_Pos.Ref_dec_hard();
      ((C_File_stream) ((C_Stamp3D) THIS.hard_link.Obj).F_File_stream.Obj).Do.M_Set_pos(ls_Pos, 0);
      ((C_File_stream) ((C_Stamp3D) THIS.hard_link.Obj).F_File_stream.Obj).Do.M_Read_bytes(AL4.FixAByte.new_FixAByte(temps9, ls_Buffer, 0, ls_Buffer.Count - 1));
      // The column base stays zero, so a pixel's bitmap index is simply ls_Offset times the bytes
      // per pixel.
      ls_Column = 0L;
      // Progress is the share of rows started: S = 100 out of an F_Height of 400 shows 25.
      if (!AL4_system.Is_none(((C_Stamp3D) THIS.hard_link.Obj).F_Progress)) {
       ((C_Progress) ((C_Stamp3D) THIS.hard_link.Obj).F_Progress.Obj).Do.M_Set_progress(AL4_system.Safe_div(ls_S * 100.0, ((C_Bitmap_direct) X_bmp.Obj).F_Height));
       ((C_Long_operation) ((C_Form) ((C_Progress) ((C_Stamp3D) THIS.hard_link.Obj).F_Progress.Obj).F_Form_.Obj).Do.M_Long_operation().Obj).Do.M_Indicate(true);
      }
      // One pass per pixel, with ls_Offset running from 0 to F_Width - 1.
      for (ls_Offset = 0L; !(ls_Offset >= (((C_Bitmap_direct) X_bmp.Obj).F_Width - 1L + 1L)); ls_Offset = (ls_Offset + 1L)) {
       // With 3 bytes per pixel, pixel 4 starts at byte 12 of the locked row.
       ls_Source_pos = ls_Column + ls_Offset * ls_Bpp;
       // The same pixel's place in the file row. An F_Offset_X of 5 with 3 bytes per pixel maps
       // pixel 0 to byte 15.
       ls_Target_pos = (ls_Offset + ((C_Stamp3D) THIS.hard_link.Obj).F_Offset_X) * ls_Tmp2;
       // The 24-bit mode treats a pixel's three bytes as one number. The other mode runs the same
       // curves on each of the first three bytes separately.
       if (((C_Stamp3D) THIS.hard_link.Obj).F_Bitmaps_24) {
        // Builds a value from 0 up to just under 256: byte +2 is the whole part, and bytes +1 and
        // +0 add steps of 1/256 and 1/65536. Bytes 0, 128, 200 at +0, +1, +2 give 200.5.
        ls_Src = ls_Buffer.get_byte((int)(ls_Target_pos + 2L)) + AL4_system.Safe_div(ls_Buffer.get_byte((int)(ls_Target_pos + 1L)), 256.0) + AL4_system.Safe_div(ls_Buffer.get_byte((int)ls_Target_pos), 65536.0);
        // Reads the bitmap pixel with the same byte order and weights as the file value.
        ls_Value = ((C_Bitmap_direct) X_bmp.Obj).F_Pixels.get_byte((int)(ls_Source_pos + 2L)) + AL4_system.Safe_div(((C_Bitmap_direct) X_bmp.Obj).F_Pixels.get_byte((int)(ls_Source_pos + 1L)), 256.0) + AL4_system.Safe_div(((C_Bitmap_direct) X_bmp.Obj).F_Pixels.get_byte((int)ls_Source_pos), 65536.0);
        // Averages the pixel, scaled by F_Value percent, with 256 minus the scaled file value. At
        // F_Value 100, pixel 200 and file value 100 give 100 + 78 = 178, and equal pixel and file
        // values always give 128.
        ls_Value = AL4_system.Safe_div(ls_Value * ((C_Stamp3D) THIS.hard_link.Obj).F_Value, 100.0) * 0.5 + (256.0 - AL4_system.Safe_div(ls_Src * ((C_Stamp3D) THIS.hard_link.Obj).F_Value, 100.0)) * 0.5;
        // F_Convert_dist picks how the blended value is reshaped around F_Shift. Any number
        // outside 1 to 13 goes to the default.
        switch (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist) {
         // Case 1 folds the value into its distance from F_Shift: with F_Shift 128, both 100 and
         // 156 become 28.
         case 1L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value;
          } else {
           ls_Value = ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         // Case 2 mirrors only values below F_Shift and leaves values at or above it unchanged.
         case 2L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value;
          }
         break;
         // Case 3 lowers only values above F_Shift by F_Shift and leaves the rest unchanged.
         case 3L:
          if (ls_Value > ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         // Cases 4 and 5 use a reciprocal curve that peaks next to F_Shift. Case 5 then flips the
         // result to 256 minus it.
         case 4L:
         case 5L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            // Below F_Shift the result is F_Shift / (F_Shift - value). F_Shift 128 and value 64
            // give 2, and values close to 128 climb steeply.
            ls_Value = AL4_system.Safe_div(((C_Stamp3D) THIS.hard_link.Obj).F_Shift * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value);
           } else {
            // At or above F_Shift the divisor is at least 1, so the result is at most 256 -
            // F_Shift. A value of 178 with F_Shift 128 gives 128/51, about 2.51.
            ls_Value = AL4_system.Safe_div(256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift + 1.0);
           }
          } else {
           // Without a positive F_Shift, 0 maps to 255 and 255 maps to 0.
           ls_Value = AL4_system.Safe_div(256.0, ls_Value + 1.0) - 1.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 5L) {
           ls_Value = 256.0 - ls_Value;
          }
         break;
         // Cases 6 and 7 use a square-root curve that gives 0 at F_Shift, F_Shift at 0 and 256 -
         // F_Shift at 256. Case 7 flips the result.
         case 6L:
         case 7L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift * C_Mathematics.M_sqrt(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
           } else {
            ls_Value = (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
           }
          } else {
           // Without a positive F_Shift this is a plain square-root rise: 64 maps to 128.
           ls_Value = C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value, 256.0)) * 256.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 7L) {
           ls_Value = 256.0 - ls_Value;
          }
         break;
         // Cases 8 and 9 use a squared curve, and case 9 squares again relative to F_Shift.
         case 8L:
         case 9L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            // Below F_Shift the result is (1 - value/F_Shift) squared times F_Shift. Value 0 gives
            // F_Shift, and 64 with F_Shift 128 gives 32.
            ls_Value = (1.0 - AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift)) * (1.0 - AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift)) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
           } else {
            // At or above F_Shift this squares the value itself over 256 - F_Shift. A value of 192
            // with F_Shift 128 gives 288, which the clamp after the switch cuts to 255.9999.
            ls_Value = AL4_system.Safe_div(ls_Value * 1.0, 256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div(ls_Value * 1.0, 256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
           }
          } else {
           // A non-positive F_Shift falls back to the same square-root rise as cases 6 and 7.
           ls_Value = C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value, 256.0)) * 256.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 9L) {
           // Divides by F_Shift through Safe_div even when the branch above found F_Shift not
           // positive.
           ls_Value = AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         // Case 10 uses a quarter sine wave on each side of F_Shift. A value of 192 with F_Shift
         // 128 gives sin(pi/4) times 128, about 90.5, and a value equal to F_Shift gives 0.
         case 10L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
          }
         break;
         // Case 11 matches case 10, except that the sine goes through C_Main_plasma_tides.M_qq
         // before scaling.
         case 11L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
          }
         break;
         // Case 12 takes the square root of the sine. A value of 192 with F_Shift 128 gives about
         // 0.841 times 128, about 107.6.
         case 12L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
          }
         break;
         // Case 13 adds F_Shift and casts to byte, which in an unchecked context keeps only the
         // low 8 bits. So 178.5 + 100 becomes 278 and then 22.
         case 13L:
          ls_Value = (byte)(long)Math.Truncate(ls_Value + ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
         break;
         // Any other mode adds F_Shift and passes the result, with its fraction dropped, through
         // C_Stamp3D.M_range255.
         default:
          ls_Value = C_Stamp3D.M_range255((long)Math.Truncate(ls_Value + ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
         break;
        }
        // Clamps the value to 0 up to 255.9999 so the whole part fits the top byte. The value is
        // then written back with the whole part in byte +2, and the low 8 bits of value×256 and
        // value×65536 in +1 and +0. So 178.5 writes 178, 128 and 0.
        if (ls_Value >= 256.0) {
         ls_Value = 255.9999;
        } else if (ls_Value < 0.0) {
         ls_Value = 0.0;
        }
        ((C_Bitmap_direct) X_bmp.Obj.write).F_Pixels.set_byte((int)(ls_Source_pos + 2L), (byte)(long)Math.Truncate(ls_Value));
        ((C_Bitmap_direct) X_bmp.Obj.write).F_Pixels.set_byte((int)(ls_Source_pos + 1L), (byte)(long)Math.Truncate(ls_Value * 256.0));
        ((C_Bitmap_direct) X_bmp.Obj.write).F_Pixels.set_byte((int)ls_Source_pos, (byte)(long)Math.Truncate(ls_Value * 65536.0));
       } else {
        // Non-24-bit mode, first channel: the file byte and the bitmap byte at the start of the
        // pixel.
        ls_Src_value = ls_Buffer.get_byte((int)ls_Target_pos);
        ls_V = ((C_Bitmap_direct) X_bmp.Obj).F_Pixels.get_byte((int)ls_Source_pos);
        // The same blend as the 24-bit mode, on one byte. F_Value 50, pixel byte 200 and file byte
        // 40 give 50 + 118 = 168.
        ls_Value = AL4_system.Safe_div(ls_V * ((C_Stamp3D) THIS.hard_link.Obj).F_Value * 0.5, 100.0) + (256.0 - AL4_system.Safe_div(ls_Src_value * ((C_Stamp3D) THIS.hard_link.Obj).F_Value, 100.0)) * 0.5;
        // Same curve choices as the 24-bit branch. The only difference is the default, which adds
        // F_Shift and leaves range limiting to the M_range255 call after the switch.
        switch (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist) {
         case 1L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value;
          } else {
           ls_Value = ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         case 2L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value;
          }
         break;
         case 3L:
          if (ls_Value > ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         case 4L:
         case 5L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            ls_Value = AL4_system.Safe_div(((C_Stamp3D) THIS.hard_link.Obj).F_Shift * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value);
           } else {
            ls_Value = AL4_system.Safe_div(256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift + 1.0);
           }
          } else {
           ls_Value = AL4_system.Safe_div(256.0, ls_Value + 1.0) - 1.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 5L) {
           ls_Value = 256.0 - ls_Value;
          }
         break;
         case 6L:
         case 7L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift * C_Mathematics.M_sqrt(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
           } else {
            ls_Value = (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
           }
          } else {
           ls_Value = C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value, 256.0)) * 256.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 7L) {
           ls_Value = 256.0 - ls_Value;
          }
         break;
         case 8L:
         case 9L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            ls_Value = (1.0 - AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift)) * (1.0 - AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift)) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
           } else {
            ls_Value = AL4_system.Safe_div(ls_Value * 1.0, 256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div(ls_Value * 1.0, 256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
           }
          } else {
           ls_Value = C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value, 256.0)) * 256.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 9L) {
           ls_Value = AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         case 10L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
          }
         break;
         case 11L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           // This truncation has no effect, because the result is truncated toward zero again
           // before M_range255.
           ls_Value = (long)Math.Truncate(C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
          }
         break;
         case 12L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
          }
         break;
         case 13L:
          ls_Value = (byte)(long)Math.Truncate(ls_Value + ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
         break;
         default:
          // Adds F_Shift only; M_range255 after the switch limits the range.
          ls_Value = ls_Value + ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
         break;
        }
        // M_range255 receives the value truncated toward zero, and its result becomes the written
        // byte.
        ls_Result = C_Stamp3D.M_range255((long)Math.Truncate(ls_Value));
        ((C_Bitmap_direct) X_bmp.Obj.write).F_Pixels.set_byte((int)ls_Source_pos, (byte)ls_Result);
        // Moves both indexes one byte to the next channel, keeping each bitmap byte paired with
        // the file byte at the same channel.
        ls_Source_pos = ls_Source_pos + 1L;
        ls_Target_pos = ls_Target_pos + 1L;
        // Second channel: the same read, blend and curve as the first, applied to the next byte.
        ls_Src_value = ls_Buffer.get_byte((int)ls_Target_pos);
        ls_V = ((C_Bitmap_direct) X_bmp.Obj).F_Pixels.get_byte((int)ls_Source_pos);
        ls_Value = AL4_system.Safe_div(ls_V * ((C_Stamp3D) THIS.hard_link.Obj).F_Value * 0.5, 100.0) + (256.0 - AL4_system.Safe_div(ls_Src_value * ((C_Stamp3D) THIS.hard_link.Obj).F_Value, 100.0)) * 0.5;
        // Each channel is reshaped on its own, so the three bytes of one pixel may take different
        // branches of the same curve. Any change to a curve has to be repeated in all four switch
        // blocks for the modes to stay consistent.
        switch (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist) {
         case 1L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value;
          } else {
           ls_Value = ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         case 2L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value;
          }
         break;
         case 3L:
          if (ls_Value > ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         case 4L:
         case 5L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            ls_Value = AL4_system.Safe_div(((C_Stamp3D) THIS.hard_link.Obj).F_Shift * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value);
           } else {
            ls_Value = AL4_system.Safe_div(256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift + 1.0);
           }
          } else {
           ls_Value = AL4_system.Safe_div(256.0, ls_Value + 1.0) - 1.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 5L) {
           ls_Value = 256.0 - ls_Value;
          }
         break;
         case 6L:
         case 7L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift * C_Mathematics.M_sqrt(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
           } else {
            ls_Value = (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
           }
          } else {
           ls_Value = C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value, 256.0)) * 256.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 7L) {
           ls_Value = 256.0 - ls_Value;
          }
         break;
         case 8L:
         case 9L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            ls_Value = (1.0 - AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift)) * (1.0 - AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift)) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
           } else {
            ls_Value = AL4_system.Safe_div(ls_Value * 1.0, 256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div(ls_Value * 1.0, 256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
           }
          } else {
           ls_Value = C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value, 256.0)) * 256.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 9L) {
           ls_Value = AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         case 10L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
          }
         break;
         case 11L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = (long)Math.Truncate(C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
          }
         break;
         case 12L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
          }
         break;
         case 13L:
          ls_Value = (byte)(long)Math.Truncate(ls_Value + ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
         break;
         default:
          ls_Value = ls_Value + ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
         break;
        }
        // Result for the second channel, written in place before the third channel is read.
        ls_Result = C_Stamp3D.M_range255((long)Math.Truncate(ls_Value));
        ((C_Bitmap_direct) X_bmp.Obj.write).F_Pixels.set_byte((int)ls_Source_pos, (byte)ls_Result);
        ls_Source_pos = ls_Source_pos + 1L;
        ls_Target_pos = ls_Target_pos + 1L;
        // Third channel. With 4 bytes per pixel the fourth byte is never read or written.
        ls_Src_value = ls_Buffer.get_byte((int)ls_Target_pos);
        ls_V = ((C_Bitmap_direct) X_bmp.Obj).F_Pixels.get_byte((int)ls_Source_pos);
        ls_Value = AL4_system.Safe_div(ls_V * ((C_Stamp3D) THIS.hard_link.Obj).F_Value * 0.5, 100.0) + (256.0 - AL4_system.Safe_div(ls_Src_value * ((C_Stamp3D) THIS.hard_link.Obj).F_Value, 100.0)) * 0.5;
        // Third copy of the per-channel switch, the same as the two before it.
        switch (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist) {
         case 1L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value;
          } else {
           ls_Value = ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         case 2L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value;
          }
         break;
         case 3L:
          if (ls_Value > ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         case 4L:
         case 5L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            ls_Value = AL4_system.Safe_div(((C_Stamp3D) THIS.hard_link.Obj).F_Shift * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value);
           } else {
            ls_Value = AL4_system.Safe_div(256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift + 1.0);
           }
          } else {
           ls_Value = AL4_system.Safe_div(256.0, ls_Value + 1.0) - 1.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 5L) {
           ls_Value = 256.0 - ls_Value;
          }
         break;
         case 6L:
         case 7L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            ls_Value = ((C_Stamp3D) THIS.hard_link.Obj).F_Shift * C_Mathematics.M_sqrt(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
           } else {
            ls_Value = (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
           }
          } else {
           ls_Value = C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value, 256.0)) * 256.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 7L) {
           ls_Value = 256.0 - ls_Value;
          }
         break;
         case 8L:
         case 9L:
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Shift > 0L) {
           if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
            ls_Value = (1.0 - AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift)) * (1.0 - AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift)) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
           } else {
            ls_Value = AL4_system.Safe_div(ls_Value * 1.0, 256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div(ls_Value * 1.0, 256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
           }
          } else {
           ls_Value = C_Mathematics.M_sqrt(AL4_system.Safe_div(ls_Value, 256.0)) * 256.0;
          }
          if (((C_Stamp3D) THIS.hard_link.Obj).F_Convert_dist == 9L) {
           ls_Value = AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * AL4_system.Safe_div(ls_Value * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          }
         break;
         case 10L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0)) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0)) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
          }
         break;
         case 11L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = (long)Math.Truncate(C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift));
          }
         break;
         case 12L:
          if (ls_Value < ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) {
           ls_Value = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div((((C_Stamp3D) THIS.hard_link.Obj).F_Shift - ls_Value) * 1.0, ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
          } else {
           ls_Value = C_Mathematics.M_sqrt(C_Mathematics.M_sin(AL4_system.Safe_div(AL4_system.Safe_div(ls_Value - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift, 256.0 - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift) * C_Mathematics.M_pi(), 2.0))) * (256L - ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
          }
         break;
         case 13L:
          ls_Value = (byte)(long)Math.Truncate(ls_Value + ((C_Stamp3D) THIS.hard_link.Obj).F_Shift);
         break;
         default:
          ls_Value = ls_Value + ((C_Stamp3D) THIS.hard_link.Obj).F_Shift;
         break;
        }
        // Result for the third channel, written in place.
        ls_Result = C_Stamp3D.M_range255((long)Math.Truncate(ls_Value));
        ((C_Bitmap_direct) X_bmp.Obj.write).F_Pixels.set_byte((int)ls_Source_pos, (byte)ls_Result);
        // These increments do not carry over, because the next pixel recomputes both indexes from
        // ls_Offset. The row is unlocked only after all of its pixels are written.
        ls_Source_pos = ls_Source_pos + 1L;
        ls_Target_pos = ls_Target_pos + 1L;
       }
      }
      ((C_Bitmap_direct) X_bmp.Obj).Do.M_Unlock(true);
     }
    }
    // Also runs after a cancel, so progress shows 100 even though rows were left untouched.
    if (!AL4_system.Is_none(((C_Stamp3D) THIS.hard_link.Obj).F_Progress)) {
     ((C_Progress) ((C_Stamp3D) THIS.hard_link.Obj).F_Progress.Obj).Do.M_Set_progress(100.0);
    }
   }
   finally
   {
    // Releases the row buffer, the offset object and the temporaries even if a seek, read or pixel
    // write throws.
    ls_Buffer.Clear();
    ls_Pos.Discard_struct();
    ArrayAny.release_temp_lists(temps9);
   }
  } // M_offset_stamp_via_file
 } // Methods_C_Stamp3D
} // EvviTor
