/*
 * Colour and tone operations that rewrite the pixel bytes of bitmaps held in Ref_obj links, one
 * row at a time. Each method locks a single row with M_Lock_rows, walks its pixels with a byte
 * offset that restarts at zero, and unlocks the row before locking the next. Most of them also
 * send a percentage to F_Progress_1 and call M_Indicate on the long-operation object once per row.
 * Where a method checks for C_Bitmap_24, it treats each pixel as one fixed-point value: byte 2
 * holds the whole part, and bytes 1 and 0 hold the fraction in 1/256 and 1/65536 steps.
 * M_grayscale writes that layout, M_Erase_frac clears its fraction, and the brightness and
 * contrast methods read and rewrite it, while their other path treats each of the first three
 * bytes as its own channel.
 */
using AL4;
namespace EvviTor
{
// Methods for class C_Stamp_parameters
public partial class Methods_C_Stamp_parameters : Methods_C_Form_common
{
  //public C_Stamp_parameters THIS {get {return (C_Stamp_parameters)hard_link.Obj;}}
  // --- Methods ---
  public virtual void M_curves_rgb(Ref_obj X_b, long X_rang)
  {
    // Posterises every channel into steps of X_rang and adds back a term built from the remainder.
    // Three bytes per pixel are rewritten whatever the bitmap type, while the offset advances by
    // Bpp/8.
    long v_multi = 0;
    long v_x = 0;
    long v_pos = 0;
    long v_xx = 0;
    long v_c = 0;
    long v_c2 = 0;
    long v_c3 = 0;
    // The multiplier is read once, through AL4_system.Int on the edit's text, so the whole bitmap
    // uses the same value.
    v_multi = AL4_system.Int(((C_Edit)((C_Stamp_parameters)THIS.hard_link.Obj).F_Edit_multiplier.Obj).Do.M_Text());
    // Progress is the share of rows started, so row 50 of 200 reports 25.
    for (v_x = 0; v_x < ((C_Bitmap_direct)X_b.Obj).F_Height; v_x = v_x + 1) {
      ((C_Bitmap_direct)X_b.Obj).Do.M_Lock_rows(v_x, 1L, true);
      ((C_Progress)((C_Stamp_parameters)THIS.hard_link.Obj).F_Progress_1.Obj).Do.M_Set_progress(AL4_system.Safe_div(v_x * 100.0, ((C_Bitmap_direct)X_b.Obj).F_Height));
      ((C_Long_operation)THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);
      // Offsets restart at zero for each row, and only that row is locked, so F_Pixels is
      // addressed relative to it.
      v_pos = 0;
      for (v_xx = 0; v_xx < ((C_Bitmap_direct)X_b.Obj).F_Width; v_xx = v_xx + 1) {
        v_c = 0;
        // Example with X_rang 16, a multiplier of 2 and byte 37: v_c2 is 37/16 = 2, times 16,
        // giving 32. v_c3 is 16 - 5*2 = 6, because the multiplication binds before the
        // subtraction. Their sum, 38, passes through C_Stamp3D.M_range255 before the byte cast.
        v_c2 = AL4_system.Safe_div_int(((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_pos + v_c)), X_rang) * X_rang;
        v_c3 = X_rang - AL4_system.Safe_rest(((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_pos + v_c)), X_rang) * v_multi;
        ((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(v_pos + v_c), (byte)(C_Stamp3D.M_range255((v_c2 + v_c3))));
        // Bytes 1 and 2 get the same step, and each reads its own original byte before overwriting
        // it, so channels never feed one another.
        v_c = v_c + 1;
        v_c2 = AL4_system.Safe_div_int(((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_pos + v_c)), X_rang) * X_rang;
        v_c3 = X_rang - AL4_system.Safe_rest(((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_pos + v_c)), X_rang) * v_multi;
        ((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(v_pos + v_c), (byte)(C_Stamp3D.M_range255((v_c2 + v_c3))));
        v_c = v_c + 1;
        v_c2 = AL4_system.Safe_div_int(((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_pos + v_c)), X_rang) * X_rang;
        v_c3 = X_rang - AL4_system.Safe_rest(((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_pos + v_c)), X_rang) * v_multi;
        ((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(v_pos + v_c), (byte)(C_Stamp3D.M_range255((v_c2 + v_c3))));
        v_c = v_c + 1;
        // Advances by one pixel: 3 bytes at 24 bpp, or 4 at 32 bpp, where the fourth byte is left
        // as it was.
        v_pos = (long)(v_pos + AL4_system.Safe_div_int(((C_Bitmap_direct)X_b.Obj).F_Bpp, 8L));
      }
      {
        ((C_Bitmap_direct)X_b.Obj).Do.M_Unlock(true);
        // The row is unlocked before the next one is locked, so this loop holds at most one row of
        // X_b at a time.
        continue;
      }
    }
  }
  /// <summary>
  /// Returns a grey version of X_b, and X_b itself is never written. An input that casts to
  /// C_Bitmap_24 is returned itself, unconverted. Any other input gets a new bitmap of the same
  /// size: a C_Bitmap_24 on F_Holder when F_Use_bitmaps_24 is set, otherwise a 24 bpp
  /// C_Bitmap_direct.
  /// </summary>
  public virtual Ref_obj M_grayscale(Ref_obj X_b)
  {
    // Both links start as the None objects of their types, so the finally block can release
    // v_localres on every exit.
    Ref_obj v_to = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
    Ref_obj v_localres = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
    bool v_b24 = false;
    long v_splus = 0;
    long v_splusto = 0;
    long v_x = 0;
    long v_ptom_to = 0;
    long v_ptom_from = 0;
    long v_xx = 0;
    double v_d = 0;
    long v_i = 0;
    try {
      // Is_none on As_obj is how this code tests whether a link casts to C_Bitmap_24. The same
      // test later picks the output layout.
      if ((AL4_system.Is_none(AL4_system.As_obj(X_b, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)) == false)) {
        AL4_object.Object_assign_hard(ref v_to, X_b.Obj);
        return v_to;
      }
      else
      {
        // F_Use_bitmaps_24, from the main form's satellite parameters, picks the type of the new
        // bitmap.
        if (((C_Satellite_param)((C_Main_plasma_tides)((C_Stamp_parameters)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_Use_bitmaps_24 || (AL4_system.Is_none(AL4_system.As_obj(X_b, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)) == false)) {
          // The new bitmap copies the source's width and height, so the loops below, which run
          // over v_to, also stay inside X_b.
          AL4_object.Object_assign_hard(ref v_localres, C_Bitmap_24.M_New_bitmap_24(((C_Bitmap_direct)X_b.Obj).F_Width, ((C_Bitmap_direct)X_b.Obj).F_Height, ((C_Stamp_parameters)THIS.hard_link.Obj).F_Holder).Obj);
          v_localres.Ref_dec_hard();
          AL4_object.Object_assign_hard(ref v_to, v_localres.Obj);
        }
        else {
          AL4_object.Object_assign_hard(ref v_to, C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap_direct)X_b.Obj).F_Width, ((C_Bitmap_direct)X_b.Obj).F_Height, 24).Obj);
          v_to.Ref_dec_hard();
        }
      }
      // Decided from the output rather than the input. It chooses between writing a fixed-point
      // grey value and writing one rounded byte into all three channels.
      v_b24 = (AL4_system.Is_none(AL4_system.As_obj(v_to, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)) == false);
      // Source and target can differ in pixel size, for example a 32 bpp source stepping 4 into a
      // 24 bpp target stepping 3, so each side keeps its own step.
      v_splus = AL4_system.Safe_div_int(((C_Bitmap_direct)X_b.Obj).F_Bpp, 8L);
      v_splusto = AL4_system.Safe_div_int(((C_Bitmap_direct)v_to.Obj).F_Bpp, 8L);
      // Both bitmaps lock the same row index. The target is locked with false and unlocked with
      // true, and the source the other way round.
      for (v_x = 0; v_x < ((C_Bitmap_direct)v_to.Obj).F_Height; v_x = v_x + 1) {
        ((C_Bitmap_direct)v_to.Obj).Do.M_Lock_rows(v_x, 1L, false);
        ((C_Bitmap_direct)X_b.Obj).Do.M_Lock_rows(v_x, 1L, true);
        ((C_Progress)((C_Stamp_parameters)THIS.hard_link.Obj).F_Progress_1.Obj).Do.M_Set_progress(AL4_system.Safe_div(v_x * 100.0, ((C_Bitmap_direct)v_to.Obj).F_Height));
        ((C_Long_operation)THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);
        v_ptom_to = 0;
        v_ptom_from = 0;
        for (v_xx = 0; v_xx < ((C_Bitmap_direct)v_to.Obj).F_Width; v_xx = v_xx + 1) {
          // Luma with the BT.601 weights, taking byte 2 as red and byte 0 as blue. The weights sum
          // to 1, so the value stays within 0..255; bytes (0, 0, 255) give 76.245.
          v_d = ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_ptom_from + 2)) * 0.299 + ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_ptom_from + 1)) * 0.587 + ((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_ptom_from)) * 0.114;
          // Fixed-point output: byte 2 takes the whole part, and bytes 1 and 0 take the low eight
          // bits of the value times 256 and times 65536. For 100.5 that gives 100, 128 and 0,
          // which the brightness and contrast methods read back as 100 + 128/256 + 0/65536.
          if (v_b24) {
            ((C_Bitmap_direct)v_to.Obj.write).F_Pixels.set_byte((int)(v_ptom_to), (byte)(long)(System.Math.Truncate(v_d * 65536.0)));
            ((C_Bitmap_direct)v_to.Obj.write).F_Pixels.set_byte((int)(v_ptom_to + 1), (byte)(long)(System.Math.Truncate(v_d * 256.0)));
            ((C_Bitmap_direct)v_to.Obj.write).F_Pixels.set_byte((int)(v_ptom_to + 2), (byte)(long)(System.Math.Truncate(v_d)));
          }
          else {
            // Without fraction bytes, the value is rounded with C_Mathematics.M_Round and copied
            // into all three channels.
            v_i = (long)(System.Math.Truncate(C_Mathematics.M_Round(v_d)));
            ((C_Bitmap_direct)v_to.Obj.write).F_Pixels.set_byte((int)(v_ptom_to), (byte)(v_i));
            ((C_Bitmap_direct)v_to.Obj.write).F_Pixels.set_byte((int)(v_ptom_to + 1), (byte)(v_i));
            ((C_Bitmap_direct)v_to.Obj.write).F_Pixels.set_byte((int)(v_ptom_to + 2), (byte)(v_i));
          }
          // Each offset advances by its own bitmap's pixel size.
          v_ptom_to = (long)(v_ptom_to + v_splusto);
          v_ptom_from = (long)(v_ptom_from + v_splus);
        }
        {
          ((C_Bitmap_direct)X_b.Obj).Do.M_Unlock(false);
          ((C_Bitmap_direct)v_to.Obj).Do.M_Unlock(true);
          continue;
        }
      }
      // Every row lock has been released by now, so the caller gets the bitmap unlocked.
      return v_to;
    } finally {
      {
        // Runs on every exit, including the early return and any exception.
        v_localres.Ref_dec_hard();
      }
    }
  }
  /// <summary>
  /// Zeroes bytes 0 and 1 of every pixel in a C_Bitmap_24 and keeps byte 2. A fixed-point value
  /// such as 100 + 128/256 therefore becomes exactly 100. No progress is reported.
  /// </summary>
  public virtual void M_Erase_frac(Ref_obj X_b)
  {
    long v_x = 0;
    long v_pos = 0;
    long v_xx = 0;
    for (v_x = 0; v_x < ((C_Bitmap_24)X_b.Obj).F_Height; v_x = v_x + 1) {
      ((C_Bitmap_24)X_b.Obj).Do.M_Lock_rows(v_x, 1L, true);
      v_pos = 0;
      for (v_xx = 0; v_xx < ((C_Bitmap_24)X_b.Obj).F_Width; v_xx = v_xx + 1) {
        ((C_Bitmap_24)X_b.Obj.write).F_Pixels.set_byte((int)(v_pos), (byte)(0));
        ((C_Bitmap_24)X_b.Obj.write).F_Pixels.set_byte((int)(v_pos + 1), (byte)(0));
        // The step is a fixed 3 bytes rather than Bpp/8, matching the C_Bitmap_24 cast.
        v_pos = v_pos + 3;
      }
      {
        ((C_Bitmap_24)X_b.Obj).Do.M_Unlock(true);
        continue;
      }
    }
  }
  /// <summary>
  /// Adds the F_Edit_multiplier value to channel bytes in place, without progress updates. For a
  /// C_Bitmap_24 only byte 2, the whole part, changes and the fraction bytes stay as they are. For
  /// other bitmaps all three bytes change.
  /// </summary>
  public virtual void M_shift_color(Ref_obj X_b)
  {
    long v_multi = 0;
    bool v_b24 = false;
    long v_splus = 0;
    long v_x = 0;
    long v_pos = 0;
    long v_xx = 0;
    v_multi = AL4_system.Int(((C_Edit)((C_Stamp_parameters)THIS.hard_link.Obj).F_Edit_multiplier.Obj).Do.M_Text());
    v_b24 = (AL4_system.Is_none(AL4_system.As_obj(X_b, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)) == false);
    v_splus = AL4_system.Safe_div_int(((C_Bitmap_direct)X_b.Obj).F_Bpp, 8L);
    for (v_x = 0; v_x < ((C_Bitmap_direct)X_b.Obj).F_Height; v_x = v_x + 1) {
      ((C_Bitmap_direct)X_b.Obj).Do.M_Lock_rows(v_x, 1L, true);
      v_pos = 0;
      for (v_xx = 0; v_xx < ((C_Bitmap_direct)X_b.Obj).F_Width; v_xx = v_xx + 1) {
        ((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(v_pos + 2), (byte)(((byte)(((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_pos + 2)))) + v_multi));
        if (v_b24 == false) {
          ((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(v_pos + 1), (byte)(((byte)(((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_pos + 1)))) + v_multi));
          ((C_Bitmap_direct)X_b.Obj.write).F_Pixels.set_byte((int)(v_pos), (byte)(((byte)(((C_Bitmap_direct)X_b.Obj).F_Pixels.get_byte((int)(v_pos)))) + v_multi));
        }
        v_pos = (long)(v_pos + v_splus);
      }
      {
        ((C_Bitmap_direct)X_b.Obj).Do.M_Unlock(true);
        continue;
      }
    }
  }
  /// <summary>
  /// Applies a tone curve chosen by X_percents: 25 and 50 brighten, -25 and -50 darken, and any
  /// other value inverts. C_Bitmap_24 pixels are handled as one fixed-point value. Other bitmaps
  /// run the same curve on each of the first three bytes in integer arithmetic.
  /// </summary>
  public virtual void M_lighten_darken(Ref_obj X_r, long X_percents)
  {
    bool v_b24 = false;
    long v_splus = 0;
    long v_x = 0;
    long v_pos = 0;
    long v_xx = 0;
    double v_d = 0;
    long v_i = 0;
    v_b24 = (AL4_system.Is_none(AL4_system.As_obj(X_r, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)) == false);
    v_splus = AL4_system.Safe_div_int(((C_Bitmap_direct)X_r.Obj).F_Bpp, 8L);
    for (v_x = 0; v_x < ((C_Bitmap_direct)X_r.Obj).F_Height; v_x = v_x + 1) {
      ((C_Bitmap_direct)X_r.Obj).Do.M_Lock_rows(v_x, 1L, true);
      ((C_Progress)((C_Stamp_parameters)THIS.hard_link.Obj).F_Progress_1.Obj).Do.M_Set_progress(AL4_system.Safe_div(v_x * 100.0, ((C_Bitmap_direct)X_r.Obj).F_Height));
      ((C_Long_operation)THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);
      v_pos = 0;
      for (v_xx = 0; v_xx < ((C_Bitmap_direct)X_r.Obj).F_Width; v_xx = v_xx + 1) {
        if (v_b24) {
          v_d = 0;
          // Rebuilds the fixed-point value, which lies in [0, 256); bytes (0, 128, 100) give
          // 100.5.
          v_d = ((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos + 2)) + AL4_system.Safe_div(((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos + 1)), 256.0) + AL4_system.Safe_div(((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos)), 65536.0);
          switch (X_percents) {
            // Two linear pieces that meet where 120 maps to 160 and end where 256 maps to 256. So
            // 60 becomes 80 and 200 becomes about 216.5, and darker tones gain the most.
            case 25: {
              if (v_d < 120) {
                v_d = AL4_system.Safe_div(v_d, 3.0) * 4.0;
              }
              else {
                v_d = AL4_system.Safe_div(v_d - 120.0, 136.0) * 96.0 + 160.0;
              }
              break;
            }
            // Values below 100 are doubled, and 100..256 is mapped onto 200..256. So 50 becomes
            // 100 and 178 becomes 228.
            case 50: {
              if (v_d < 100) {
                v_d = v_d * 2.0;
              }
              else {
                v_d = AL4_system.Safe_div(v_d - 100.0, 156.0) * 56.0 + 200.0;
              }
              break;
            }
            // Scales the value to three quarters, so 200 becomes 150.
            case -25: {
              v_d = AL4_system.Safe_div(v_d * 3.0, 4.0);
              break;
            }
            // Values up to 127 are kept, and higher ones are pulled halfway toward 128, so 200
            // becomes 164.
            case -50: {
              if (v_d > 127) {
                v_d = AL4_system.Safe_div(v_d - 128.0, 2.0) + 128.0;
              }
              break;
            }
            // Any other percentage inverts the value: 0 becomes 256 and 255.5 becomes 0.5.
            default: {
              v_d = 256.0 - v_d;
              break;
            }
          }
          ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos), (byte)(long)(System.Math.Truncate(v_d * 65536.0)));
          ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos + 1), (byte)(long)(System.Math.Truncate(v_d * 256.0)));
          ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos + 2), (byte)(C_Stamp3D.M_range255((long)(System.Math.Truncate(v_d)))));
          // The whole part passes through C_Stamp3D.M_range255 before its byte cast, while the
          // fraction bytes keep only their low eight bits. The step here is a fixed 3 bytes.
          v_pos = (long)(v_pos + 3);
        }
        else
          {
            // Per-channel path: bytes 0, 1 and 2 each go through the same curve in long arithmetic
            // and are stored through C_Stamp3D.M_range255. With 50, a channel of 40 becomes 80;
            // with -25, a channel of 100 becomes 75.
            v_i = 0;
            v_i = ((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos));
            switch (X_percents) {
              case 25: {
                if (v_i < 120) {
                  v_i = AL4_system.Safe_div_int(v_i, 3L) * 4L;
                }
                else {
                  v_i = AL4_system.Safe_div_int(v_i - 120L, 136L) * 96L + 160L;
                }
                break;
              }
              case 50: {
                if (v_i < 100) {
                  v_i = v_i * 2L;
                }
                else {
                  v_i = AL4_system.Safe_div_int(v_i - 100L, 156L) * 56L + 200L;
                }
                break;
              }
              case -25: {
                v_i = AL4_system.Safe_div_int(v_i * 3L, 4L);
                break;
              }
              case -50: {
                if (v_i > 127) {
                  v_i = AL4_system.Safe_div_int(v_i - 128L, 2L) + 128L;
                }
                break;
              }
              default: {
                v_i = 256 - v_i;
                break;
              }
            }
            ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos), (byte)(C_Stamp3D.M_range255(v_i)));
            v_pos = v_pos + 1;
            v_i = 0;
            v_i = ((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos));
            switch (X_percents) {
              case 25: {
                if (v_i < 120) {
                  v_i = AL4_system.Safe_div_int(v_i, 3L) * 4L;
                }
                else {
                  v_i = AL4_system.Safe_div_int(v_i - 120L, 136L) * 96L + 160L;
                }
                break;
              }
              case 50: {
                if (v_i < 100) {
                  v_i = v_i * 2L;
                }
                else {
                  v_i = AL4_system.Safe_div_int(v_i - 100L, 156L) * 56L + 200L;
                }
                break;
              }
              case -25: {
                v_i = AL4_system.Safe_div_int(v_i * 3L, 4L);
                break;
              }
              case -50: {
                if (v_i > 127) {
                  v_i = AL4_system.Safe_div_int(v_i - 128L, 2L) + 128L;
                }
                break;
              }
              default: {
                v_i = 256 - v_i;
                break;
              }
            }
            ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos), (byte)(C_Stamp3D.M_range255(v_i)));
            v_pos = v_pos + 1;
            v_i = 0;
            v_i = ((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos));
            switch (X_percents) {
              case 25: {
                if (v_i < 120) {
                  v_i = AL4_system.Safe_div_int(v_i, 3L) * 4L;
                }
                else {
                  v_i = AL4_system.Safe_div_int(v_i - 120L, 136L) * 96L + 160L;
                }
                break;
              }
              case 50: {
                if (v_i < 100) {
                  v_i = v_i * 2L;
                }
                else {
                  v_i = AL4_system.Safe_div_int(v_i - 100L, 156L) * 56L + 200L;
                }
                break;
              }
              case -25: {
                v_i = AL4_system.Safe_div_int(v_i * 3L, 4L);
                break;
              }
              case -50: {
                if (v_i > 127) {
                  v_i = AL4_system.Safe_div_int(v_i - 128L, 2L) + 128L;
                }
                break;
              }
              default: {
                v_i = 256 - v_i;
                break;
              }
            }
            ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos), (byte)(C_Stamp3D.M_range255(v_i)));
            // Moves past the third byte and any extra bytes in the pixel. At 32 bpp, with v_splus
            // 4 and v_pos at 2, the next pixel starts at 2 + 1 + 1 = 4.
            v_pos = (long)(v_pos + 1 + (v_splus - 3));
          };
      }
      {
        ((C_Bitmap_direct)X_r.Obj).Do.M_Unlock(true);
        continue;
      }
    }
  }
  /// <summary>
  /// Changes contrast around the middle value 128, chosen by X_percents: 25 and 50 push values away
  /// from 128, and -25 and -50 pull them toward it. The switch has no default, so any other
  /// percentage writes back the value as read. The split between a fixed-point C_Bitmap_24 path and
  /// a per-channel integer path is the same as in M_lighten_darken.
  /// </summary>
  public virtual void M_contrast_up_down(Ref_obj X_r, long X_percents)
  {
    bool v_b24 = false;
    long v_splus = 0;
    long v_x = 0;
    long v_pos = 0;
    long v_xx = 0;
    double v_d = 0;
    long v_i = 0;
    v_b24 = (AL4_system.Is_none(AL4_system.As_obj(X_r, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)) == false);
    v_splus = AL4_system.Safe_div_int(((C_Bitmap_direct)X_r.Obj).F_Bpp, 8L);
    for (v_x = 0; v_x < ((C_Bitmap_direct)X_r.Obj).F_Height; v_x = v_x + 1) {
      ((C_Bitmap_direct)X_r.Obj).Do.M_Lock_rows(v_x, 1L, true);
      ((C_Progress)((C_Stamp_parameters)THIS.hard_link.Obj).F_Progress_1.Obj).Do.M_Set_progress(AL4_system.Safe_div(v_x * 100.0, ((C_Bitmap_direct)X_r.Obj).F_Height));
      ((C_Long_operation)THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);
      v_pos = 0;
      for (v_xx = 0; v_xx < ((C_Bitmap_direct)X_r.Obj).F_Width; v_xx = v_xx + 1) {
        if (v_b24) {
          v_d = 0;
          v_d = ((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos + 2)) + AL4_system.Safe_div(((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos + 1)), 256.0) + AL4_system.Safe_div(((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos)), 65536.0);
          switch (X_percents) {
            // After centring on 0, values within 60 of the middle get slope 4/3, and the outer
            // ranges are compressed so that 0 and 256 stay fixed. So 158 becomes 168, a point 60
            // away lands 80 away, and 256 maps to 128 + 80 + 48 = 256.
            case 25:
              v_d = v_d - 128;
              if (v_d > -60 && v_d < 60) {
                v_d = AL4_system.Safe_div(v_d, 3.0) * 4.0 + 128.0;
              }
              else if (v_d >= 60) {
                v_d = AL4_system.Safe_div((v_d - 60) * 48, 68) + 80 + 128;
              }
              else {
                v_d = AL4_system.Safe_div((v_d + 60) * 48, 68) - 80 + 128;
              }
              break;
            // Slope 2 within 50 of the middle, and the rest of each half is squeezed into 28
            // steps. So 228, which is 100 above the middle, becomes 128 + 100 + 50*28/78, about
            // 245.95.
            case 50:
              v_d = v_d - 128;
              if (v_d > -50 && v_d < 50) {
                v_d = v_d * 2 + 128;
              }
              else if (v_d >= 50) {
                v_d = AL4_system.Safe_div((v_d - 50) * 28, 78) + 100 + 128;
              }
              else {
                v_d = AL4_system.Safe_div((v_d + 50) * 28, 78) - 100 + 128;
              }
              break;
            // Shrinks the distance from 128 to three quarters, so 0 becomes 32.
            case -25:
              v_d = AL4_system.Safe_div(v_d - 128, 4) * 3 + 128;
              break;
            // Halves the distance from 128, so 0 becomes 64 and 255 becomes 191.5.
            case -50:
              v_d = AL4_system.Safe_div(v_d - 128, 2) + 128;
              break;
          }
          // Clamps to [0, 256) before the value is split into bytes. 255.999999 yields three bytes
          // of 255, since times 256 and times 65536 it truncates to 65535 and 16777215.
          if (v_d < 0) {
            v_d = 0;
          }
          if (v_d >= 256) {
            v_d = 255.999999;
          }
          ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos), (byte)(long)(System.Math.Truncate(v_d * 65536.0)));
          ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos + 1), (byte)(long)(System.Math.Truncate(v_d * 256.0)));
          ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos + 2), (byte)(long)(System.Math.Truncate(v_d)));
          v_pos = (long)(v_pos + 3);
        }
        else
          {
            // Per-channel path: each of the three bytes goes through the same curve in long
            // arithmetic and is stored through C_Stamp3D.M_range255. With -25, a channel of 0
            // becomes 32; with 50, a channel of 150 becomes 172.
            v_i = 0;
            v_i = ((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos));
            switch (X_percents) {
              case 25:
                v_i = v_i - 128;
                if (v_i > -60 && v_i < 60) {
                  v_i = AL4_system.Safe_div_int(v_i, 3L) * 4L + 128L;
                }
                else {
                  if (v_i >= 60) {
                    v_i = AL4_system.Safe_div_int((v_i - 60L) * 48L, 68L) + 80L + 128L;
                  }
                  else {
                    v_i = AL4_system.Safe_div_int((v_i + 60L) * 48L, 68L) - 80L + 128L;
                  }
                }
                break;
              case 50:
                v_i = v_i - 128;
                if (v_i > -50L && v_i < 50L) {
                  v_i = v_i * 2L + 128L;
                }
                else {
                  if (v_i >= 50L) {
                    v_i = AL4_system.Safe_div_int((v_i - 50L) * 28L, 78L) + 100L + 128L;
                  }
                  else {
                    v_i = AL4_system.Safe_div_int((v_i + 50L) * 28L, 78L) - 100L + 128L;
                  }
                }
                break;
              case -25:
                v_i = AL4_system.Safe_div_int(v_i - 128L, 4L) * 3L + 128L;
                break;
              case -50:
                v_i = AL4_system.Safe_div_int(v_i - 128L, 2L) + 128L;
                break;
            }
            ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos), (byte)(C_Stamp3D.M_range255(v_i)));
            v_pos = v_pos + 1;
            v_i = 0;
            v_i = ((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos));
            switch (X_percents) {
              case 25:
                v_i = v_i - 128;
                if (v_i > -60 && v_i < 60) {
                  v_i = AL4_system.Safe_div_int(v_i, 3L) * 4L + 128L;
                }
                else {
                  if (v_i >= 60) {
                    v_i = AL4_system.Safe_div_int((v_i - 60L) * 48L, 68L) + 80L + 128L;
                  }
                  else {
                    v_i = AL4_system.Safe_div_int((v_i + 60L) * 48L, 68L) - 80L + 128L;
                  }
                }
                break;
              case 50:
                v_i = v_i - 128;
                if (v_i > -50L && v_i < 50L) {
                  v_i = v_i * 2L + 128L;
                }
                else {
                  if (v_i >= 50L) {
                    v_i = AL4_system.Safe_div_int((v_i - 50L) * 28L, 78L) + 100L + 128L;
                  }
                  else {
                    v_i = AL4_system.Safe_div_int((v_i + 50L) * 28L, 78L) - 100L + 128L;
                  }
                }
                break;
              case -25:
                v_i = AL4_system.Safe_div_int(v_i - 128L, 4L) * 3L + 128L;
                break;
              case -50:
                v_i = AL4_system.Safe_div_int(v_i - 128L, 2L) + 128L;
                break;
            }
            ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos), (byte)(C_Stamp3D.M_range255(v_i)));
            v_pos = v_pos + 1;
            v_i = 0;
            v_i = ((C_Bitmap_direct)X_r.Obj).F_Pixels.get_byte((int)(v_pos));
            switch (X_percents) {
              case 25:
                v_i = v_i - 128;
                if (v_i > -60 && v_i < 60) {
                  v_i = AL4_system.Safe_div_int(v_i, 3L) * 4L + 128L;
                }
                else {
                  if (v_i >= 60) {
                    v_i = AL4_system.Safe_div_int((v_i - 60L) * 48L, 68L) + 80L + 128L;
                  }
                  else {
                    v_i = AL4_system.Safe_div_int((v_i + 60L) * 48L, 68L) - 80L + 128L;
                  }
                }
                break;
              case 50:
                v_i = v_i - 128;
                if (v_i > -50L && v_i < 50L) {
                  v_i = v_i * 2L + 128L;
                }
                else {
                  if (v_i >= 50L) {
                    v_i = AL4_system.Safe_div_int((v_i - 50L) * 28L, 78L) + 100L + 128L;
                  }
                  else {
                    v_i = AL4_system.Safe_div_int((v_i + 50L) * 28L, 78L) - 100L + 128L;
                  }
                }
                break;
              case -25:
                v_i = AL4_system.Safe_div_int(v_i - 128L, 4L) * 3L + 128L;
                break;
              case -50:
                v_i = AL4_system.Safe_div_int(v_i - 128L, 2L) + 128L;
                break;
            }
            ((C_Bitmap_direct)X_r.Obj.write).F_Pixels.set_byte((int)(v_pos), (byte)(C_Stamp3D.M_range255(v_i)));
            // The same pixel advance as in M_lighten_darken, skipping any bytes after the third.
            v_pos = (long)(v_pos + 1 + (v_splus - 3));
          };
      }
      {
        ((C_Bitmap_direct)X_r.Obj).Do.M_Unlock(true);
        continue;
      }
    }
  }
}
}
