namespace EvviTor
{
    using System;
    using AL4;

    /// <summary>
    /// Form logic for the stamp-parameters window. It runs a post-processing operation on the
    /// current image of the series, or stamps the current image with offsets.
    /// </summary>
    public partial class Methods_C_Stamp_parameters : Methods_C_Form_common
    {
        /// <summary>
        /// Typed view of the linked form object. The cast fails if hard_link holds any other type.
        /// </summary>
#if PIECE_COPY_OF_THIS
        public C_Stamp_parameters THIS
        {
            get
            {
                return (C_Stamp_parameters)hard_link.Obj;
            }
        }
#endif
        /// <summary>
        /// With the "RUN_POST_PROCESS" alias and "Processing" state, X_Operation picks the
        /// operation (0..20); other codes leave the image unchanged. Otherwise X_Operation is
        /// ignored and the stamp path runs. Image locking and the cancel flag are saved first and
        /// restored in finally blocks, so an exception cannot leave images locked.
        /// </summary>
        public virtual void M_Run_button(long X_Operation)
        {
            Ref_obj Bitmap_24_copy = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
            Ref_obj Origin_24 = C_Geometry.St_point.New();
            Ref_obj Direct_bitmap = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
            Ref_obj Origin_direct = C_Geometry.St_point.New();
            long Removed_index = 0L;
            Ref_obj Origin_downscale = C_Geometry.St_point.New();
            long X_shift = 0L;
            long Y_shift = 0L;
            long X_step = 0L;
            long Y_step = 0L;
            long Multiplier = 0L;
            bool Is_bitmap_24 = false;
            long Pixel_bytes = 0L;
            long Pixel_pos = 0L;
            long Pixel_pos_24 = 0L;
            try
            {
                // Saved before it is forced to true, so a caller that already held the lock keeps
                // it afterwards.
                bool Before_locked = THIS.F_Main_.Obj.F_Satellite_param.Obj.F_Locked_images;
                try
                {
                    THIS.F_Main_.Obj.F_Satellite_param.Obj.write.F_Locked_images = true;
                    bool Before_cancelling = THIS.F_Cancelling;
                    try
                    {
                        // Cancelling is cleared for this run only. The caller's value comes back
                        // in the finally.
                        THIS.write.F_Cancelling = false;
                        // Post-processing needs both the alias prefix and the "Processing" state.
                        // Anything else falls through to stamping.
                        if (C_String_functions.M_Starting(THIS.F_s_alias, "RUN_POST_PROCESS") && "Processing".Equals(THIS.F_r_current))
                        {
                            if (THIS.F_Main_.Obj.F_Satellite_param.Obj.F_Use_bitmaps_24)
                            {
                                // The 24-bit copy is drawn from the current image at the origin,
                                // then altered pixel by pixel below.
                                AL4_object.Object_assign_hard(ref Bitmap_24_copy, C_Bitmap_24.M_New_bitmap_24(THIS.F_Main_.Obj.F_Image.Obj.F_Width, THIS.F_Main_.Obj.F_Image.Obj.F_Height, THIS.F_Holder).Obj);
                                (Bitmap_24_copy).Ref_dec_hard();
                                AL4_object.Object_assign_hard(ref Origin_24, C_Geometry.St_point.New().Obj);
                                ((C_Geometry.St_point)Origin_24.Obj.write).f_X = 0d;
                                ((C_Geometry.St_point)Origin_24.Obj.write).f_Y = 0d;
                                THIS.F_Main_.Obj.F_Image.Obj.Do.M_Draw(((C_Bitmap_24)Bitmap_24_copy.Obj).Do.M_Canvas(), Origin_24);
                                Pixel_pos_24 = 0L;
                                // In each pixel of 3 bytes, the first two bytes are set to zero
                                // and the third is kept. Every row is locked by itself, so the
                                // offset starts again at 0 on each row.
                                for (long A_Y = (long)0, B_for_end = (long)(((C_Bitmap_24)Bitmap_24_copy.Obj).F_Height - 1), D_npos = (long)(1); D_npos * (A_Y - B_for_end) <= 0; A_Y += D_npos)
                                {
                                    ((C_Bitmap_24)Bitmap_24_copy.Obj).Do.M_Lock_rows(A_Y, 1L, true);
                                    Pixel_pos_24 = 0L;
                                    for (long A_X = (long)0, B_for_end_1 = (long)(((C_Bitmap_24)Bitmap_24_copy.Obj).F_Width - 1), D_npos_1 = (long)(1); D_npos_1 * (A_X - B_for_end_1) <= 0; A_X += D_npos_1)
                                    {
                                        ((C_Bitmap_24)Bitmap_24_copy.Obj.write).F_Pixels.set_byte((int)(Pixel_pos_24), (byte)0);
                                        ((C_Bitmap_24)Bitmap_24_copy.Obj.write).F_Pixels.set_byte((int)(Pixel_pos_24 + 1L), (byte)0);
                                        Pixel_pos_24 += 3L;
                                    }
                                    ((C_Bitmap_24)Bitmap_24_copy.Obj).Do.M_Unlock(true);
                                }
                                // The same bitmap becomes both the working bitmap and the entry in
                                // the series list. Operations that change it in place also change
                                // the stored entry.
                                AL4_object.Object_assign_hard(ref Direct_bitmap, Bitmap_24_copy.Obj);
                                THIS.F_Main_.Obj.write.F_All_images.set_obj((int)(THIS.F_Main_.Obj.F_Current_image), Bitmap_24_copy);
                            }
                            else
                            {
                                // Without 24-bit mode, the work happens on a 24 bpp direct copy,
                                // and the list entry is replaced only after the operation.
                                AL4_object.Object_assign_hard(ref Direct_bitmap, C_Bitmap_direct.M_New_bitmap_direct(THIS.F_Main_.Obj.F_Image.Obj.F_Width, THIS.F_Main_.Obj.F_Image.Obj.F_Height, 24L).Obj);
                                (Direct_bitmap).Ref_dec_hard();
                                AL4_object.Object_assign_hard(ref Origin_direct, C_Geometry.St_point.New().Obj);
                                ((C_Geometry.St_point)Origin_direct.Obj.write).f_X = 0d;
                                ((C_Geometry.St_point)Origin_direct.Obj.write).f_Y = 0d;
                                THIS.F_Main_.Obj.F_Image.Obj.Do.M_Draw(((C_Bitmap_direct)Direct_bitmap.Obj).Do.M_Canvas(), Origin_direct);
                            }
                            // Operations may move the current index. The finally puts it back so
                            // the result is stored at the original slot.
                            long Before_image = THIS.F_Main_.Obj.F_Current_image;
                            try
                            {
                                switch (X_Operation)
                                {
                                    case 0:
                                        // Code 0 calls lighten_darken with 0. Codes 3..6 pass -25,
                                        // -50, 25 and 50.
                                        THIS.Do.M_lighten_darken(Direct_bitmap, 0L);
                                        break;
                                    case 1:
                                        // Code 1 adds the edit-box value to each colour byte. The
                                        // add is unchecked, so it wraps: 250 + 10 stores 4, and 5
                                        // + (-10) stores 251.
                                        Multiplier = 0L;
                                        Is_bitmap_24 = false;
                                        Pixel_bytes = 0L;
                                        Pixel_pos = 0L;
                                        Multiplier = AL4_system.Int(THIS.F_Edit_multiplier.Obj.Do.M_Text());
                                        // For a 24-bit bitmap, only the byte at offset 2 changes,
                                        // because the other two were zeroed above.
                                        Is_bitmap_24 = !AL4_system.Is_none(AL4_system.As_obj(Direct_bitmap, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link));
                                        // Bytes per pixel from bits per pixel: 24 gives 3 and 32
                                        // gives 4. The offset advances by this amount, so padding
                                        // bytes in wider pixels are skipped.
                                        Pixel_bytes = AL4_system.Safe_div_int(((C_Bitmap_direct)Direct_bitmap.Obj).F_Bpp, 8L);
                                        for (long A_Y = (long)0, B_for_end_2 = (long)(((C_Bitmap_direct)Direct_bitmap.Obj).F_Height - 1), D_npos_2 = (long)(1); D_npos_2 * (A_Y - B_for_end_2) <= 0; A_Y += D_npos_2)
                                        {
                                            ((C_Bitmap_direct)Direct_bitmap.Obj).Do.M_Lock_rows(A_Y, 1L, true);
                                            Pixel_pos = 0L;
                                            for (long A_X = (long)0, B_for_end_3 = (long)(((C_Bitmap_direct)Direct_bitmap.Obj).F_Width - 1), D_npos_3 = (long)(1); D_npos_3 * (A_X - B_for_end_3) <= 0; A_X += D_npos_3)
                                            {
                                                ((C_Bitmap_direct)Direct_bitmap.Obj.write).F_Pixels.set_byte((int)(Pixel_pos + 2L), (byte)(unchecked((long)((C_Bitmap_direct)Direct_bitmap.Obj).F_Pixels.get_byte((int)(Pixel_pos + 2L)) + Multiplier)));
                                                if (Is_bitmap_24 == false)
                                                {
                                                    ((C_Bitmap_direct)Direct_bitmap.Obj.write).F_Pixels.set_byte((int)(Pixel_pos + 1L), (byte)(unchecked((long)((C_Bitmap_direct)Direct_bitmap.Obj).F_Pixels.get_byte((int)(Pixel_pos + 1L)) + Multiplier)));
                                                    ((C_Bitmap_direct)Direct_bitmap.Obj.write).F_Pixels.set_byte((int)(Pixel_pos), (byte)(unchecked((long)((C_Bitmap_direct)Direct_bitmap.Obj).F_Pixels.get_byte((int)(Pixel_pos)) + Multiplier)));
                                                }
                                                Pixel_pos += Pixel_bytes;
                                            }
                                            ((C_Bitmap_direct)Direct_bitmap.Obj).Do.M_Unlock(true);
                                        }
                                        break;
                                    case 2:
                                        // Operations that return a new bitmap replace the working
                                        // reference. The extra Ref_dec_hard drops the count that
                                        // the returned link already held.
                                        AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_grayscale(Direct_bitmap).Obj);
                                        (Direct_bitmap).Ref_dec_hard();
                                        break;
                                    case 3:
                                        THIS.Do.M_lighten_darken(Direct_bitmap, -25L);
                                        break;
                                    case 4:
                                        THIS.Do.M_lighten_darken(Direct_bitmap, -50L);
                                        break;
                                    case 5:
                                        THIS.Do.M_lighten_darken(Direct_bitmap, 25L);
                                        break;
                                    case 6:
                                        THIS.Do.M_lighten_darken(Direct_bitmap, 50L);
                                        break;
                                    case 7:
                                        // Codes 7..10 call contrast_up_down with 25, 50, -25 and
                                        // -50.
                                        THIS.Do.M_contrast_up_down(Direct_bitmap, 25L);
                                        break;
                                    case 8:
                                        THIS.Do.M_contrast_up_down(Direct_bitmap, 50L);
                                        break;
                                    case 9:
                                        THIS.Do.M_contrast_up_down(Direct_bitmap, -25L);
                                        break;
                                    case 10:
                                        THIS.Do.M_contrast_up_down(Direct_bitmap, -50L);
                                        break;
                                    case 11:
                                        // Code 11 returns at once. The progress reset, file
                                        // cleanup and storing below do not run for it.
                                        THIS.Do.M_union_2_images((long)AL4_system.Int(THIS.F_Value.Obj.Do.M_Text()));
                                        return;
                                    case 12:
                                        // The argument is max(1, trunc(255 / max(n, 1))) for the
                                        // entered count n. For n = 4 it is 63, for n = 0 it is
                                        // 255, and for n = 300 it is 1.
                                        THIS.Do.M_curves_rgb(Direct_bitmap, C_Sorting.M_Max1((long)Math.Truncate(AL4_system.Safe_div(255d, C_Sorting.M_Maximum_of_two_values(C_Mathematics.M_Real(THIS.F_Iterations_count1.Obj.Do.M_Text()), 1d))), 1L));
                                        break;
                                    case 13:
                                        // Codes 13..15 downscale by 2, 3 and 5.
                                        AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_Downscale(Direct_bitmap, 2L).Obj);
                                        (Direct_bitmap).Ref_dec_hard();
                                        break;
                                    case 14:
                                        AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_Downscale(Direct_bitmap, 3L).Obj);
                                        (Direct_bitmap).Ref_dec_hard();
                                        break;
                                    case 15:
                                        AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_Downscale(Direct_bitmap, 5L).Obj);
                                        (Direct_bitmap).Ref_dec_hard();
                                        break;
                                    case 16:
                                        AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_blur(Direct_bitmap, false).Obj);
                                        (Direct_bitmap).Ref_dec_hard();
                                        break;
                                    case 17:
                                        AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_blur(Direct_bitmap, true).Obj);
                                        (Direct_bitmap).Ref_dec_hard();
                                        break;
                                    case 18:
                                        AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_dynamic_contrast(Direct_bitmap).Obj);
                                        (Direct_bitmap).Ref_dec_hard();
                                        break;
                                    case 19:
                                        AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_retouch(Direct_bitmap).Obj);
                                        (Direct_bitmap).Ref_dec_hard();
                                        break;
                                    case 20:
                                        AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_avg_of_next_stamps(Direct_bitmap).Obj);
                                        (Direct_bitmap).Ref_dec_hard();
                                        break;
                                }
                            }
                            finally
                            {
                                THIS.F_Main_.Obj.write.F_Current_image = Before_image;
                            }
                            // Temporary file streams are closed, their links set to none and their
                            // source files deleted. A stream that is already none is skipped.
                            THIS.F_Progress_1.Obj.Do.M_Set_progress(0d);
                            if (!AL4_system.Is_none(THIS.F_File_stream))
                            {
                                THIS.F_File_stream.Obj.Do.M_Close();
                                AL4_object.Object_assign_hard(ref THIS.Write.F_File_stream, C_File_stream.NoneObj_C_File_stream.hard_link.Obj);
                                C_File_path.M_Delete_file(THIS.F_File_src);
                            }
                            if (!AL4_system.Is_none(THIS.F_Tfile_stream))
                            {
                                THIS.F_Tfile_stream.Obj.Do.M_Close();
                                AL4_object.Object_assign_hard(ref THIS.Write.F_Tfile_stream, C_File_stream.NoneObj_C_File_stream.hard_link.Obj);
                                C_File_path.M_Delete_file(THIS.F_Tfile_src);
                            }
                            if (!AL4_system.Is_none(THIS.F_Tfile_stream))
                            {
                                THIS.F_Tfile_stream.Obj.Do.M_Close();
                                AL4_object.Object_assign_hard(ref THIS.Write.F_Tfile_stream, C_File_stream.NoneObj_C_File_stream.hard_link.Obj);
                                C_File_path.M_Delete_file(THIS.F_Tfile_src);
                            }
                            if (!AL4_system.Is_none(THIS.F_Sfile_stream))
                            {
                                THIS.F_Sfile_stream.Obj.Do.M_Close();
                                AL4_object.Object_assign_hard(ref THIS.Write.F_Sfile_stream, C_File_stream.NoneObj_C_File_stream.hard_link.Obj);
                                C_File_path.M_Delete_file(THIS.F_Sfile_src);
                            }
                            if (!AL4_system.Is_none(THIS.F_Cfile_stream))
                            {
                                THIS.F_Cfile_stream.Obj.Do.M_Close();
                                AL4_object.Object_assign_hard(ref THIS.Write.F_Cfile_stream, C_File_stream.NoneObj_C_File_stream.hard_link.Obj);
                                C_File_path.M_Delete_file(THIS.F_Cfile_src);
                            }
                            if (!AL4_system.Is_none(THIS.F_Rfile_stream))
                            {
                                THIS.F_Rfile_stream.Obj.Do.M_Close();
                                AL4_object.Object_assign_hard(ref THIS.Write.F_Rfile_stream, C_File_stream.NoneObj_C_File_stream.hard_link.Obj);
                                C_File_path.M_Delete_file(THIS.F_Rfile_src);
                            }
                            // The result goes into the slot of the restored current index,
                            // replacing the earlier copy.
                            THIS.F_Main_.Obj.write.F_All_images.set_obj((int)(THIS.F_Main_.Obj.F_Current_image), Direct_bitmap);
                            THIS.F_Main_.Obj.F_Satellite_param.Obj.Do.M_Go_to_another_image();
                            return;
                        }
                        long[] Sequence_types;
                        // A previous stamp is removed only when the box is checked, the current
                        // name starts with "stamp-", the image is not the first one, and the run
                        // is not post-processing. Because the index is above 0, stepping back one
                        // after the delete still points at a valid image.
                        if (THIS.F_Remove_old_stamp.Obj.Do.M_Checked() && C_String_functions.M_Starting(THIS.F_Main_.Obj.F_All_img_names.get_str((int)(THIS.F_Main_.Obj.F_Current_image)), "stamp-") && THIS.F_Main_.Obj.F_Current_image > 0L && !C_String_functions.M_Starting(THIS.F_s_alias, "RUN_POST_PROCESS"))
                        {
                            Sequence_types = new long[2];
                            Sequence_types[0] = 2L;
                            Sequence_types[1] = 3L;
                            // Sequence stamp types 2 and 3 keep the old stamp.
                            if (!AL4_system.ArrayContains(Sequence_types, THIS.F_Stamp_type.Obj.Do.M_Current()))
                            {
                                // The current and scaled image links are swapped for 1x1
                                // placeholders before the list entry is deleted.
                                AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.F_Main_.Obj.write).F_Image, C_Bitmap.M_New_bitmap(1L, 1L, 32L).Obj);
                                (THIS.F_Main_.Obj.F_Image).Ref_dec_hard();
                                AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.F_Main_.Obj.write).F_Scaled_image, C_Bitmap.M_New_bitmap(1L, 1L, 32L).Obj);
                                (THIS.F_Main_.Obj.F_Scaled_image).Ref_dec_hard();
                                Removed_index = THIS.F_Main_.Obj.F_Current_image;
                                // The five lists are parallel and must lose the same index, or
                                // names, scales and rotations would pair with the wrong image.
                                THIS.F_Main_.Obj.F_All_images.Delete((int)(Removed_index));
                                THIS.F_Main_.Obj.F_All_scaled.Delete((int)(Removed_index));
                                THIS.F_Main_.Obj.F_All_img_names.Delete((int)(Removed_index));
                                THIS.F_Main_.Obj.F_All_scales.Delete((int)(Removed_index));
                                THIS.F_Main_.Obj.F_All_rotations.Delete((int)(Removed_index));
                                THIS.F_Main_.Obj.write.F_Current_image = THIS.F_Main_.Obj.F_Current_image - 1L;
                                // The image before the removed one becomes current. Its scaled
                                // version is set to none.
                                AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.F_Main_.Obj.write).F_Image, THIS.F_Main_.Obj.F_All_images.get_obj((int)(THIS.F_Main_.Obj.F_Current_image)).Obj);
                                AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.F_Main_.Obj.write).F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
                            }
                        }
                        // A value of 1, 2 or 3 downscales by 2, 3 or 4 before stamping. A value of
                        // 0 skips this step.
                        if (THIS.F_Downscale_first.Obj.Do.M_Current() > 0L)
                        {
                            // An image that is already a direct bitmap is used as it is. Any other
                            // kind is first drawn into a 24 bpp direct copy.
                            if (!AL4_system.Is_none(AL4_system.As_obj(THIS.F_Main_.Obj.F_Image, C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link)))
                            {
                                AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.F_Main_.Obj.F_Image.Obj);
                            }
                            else
                            {
                                AL4_object.Object_assign_hard(ref Direct_bitmap, C_Bitmap_direct.M_New_bitmap_direct(THIS.F_Main_.Obj.F_Image.Obj.F_Width, THIS.F_Main_.Obj.F_Image.Obj.F_Height, 24L).Obj);
                                (Direct_bitmap).Ref_dec_hard();
                                AL4_object.Object_assign_hard(ref Origin_downscale, C_Geometry.St_point.New().Obj);
                                ((C_Geometry.St_point)Origin_downscale.Obj.write).f_X = 0d;
                                ((C_Geometry.St_point)Origin_downscale.Obj.write).f_Y = 0d;
                                THIS.F_Main_.Obj.F_Image.Obj.Do.M_Draw(((C_Bitmap_direct)Direct_bitmap.Obj).Do.M_Canvas(), Origin_downscale);
                            }
                            bool Before_use_24 = THIS.F_Main_.Obj.F_Satellite_param.Obj.F_Use_bitmaps_24;
                            try
                            {
                                // 24-bit mode is switched off only while downscaling, and restored
                                // even if the downscale throws.
                                THIS.F_Main_.Obj.F_Satellite_param.Obj.write.F_Use_bitmaps_24 = false;
                                long Before_image_1 = THIS.F_Main_.Obj.F_Current_image;
                                try
                                {
                                    switch ((long)THIS.F_Downscale_first.Obj.Do.M_Current())
                                    {
                                        case 1:
                                            AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_Downscale(Direct_bitmap, 2L).Obj);
                                            (Direct_bitmap).Ref_dec_hard();
                                            break;
                                        case 2:
                                            AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_Downscale(Direct_bitmap, 3L).Obj);
                                            (Direct_bitmap).Ref_dec_hard();
                                            break;
                                        case 3:
                                            AL4_object.Object_assign_hard(ref Direct_bitmap, THIS.Do.M_Downscale(Direct_bitmap, 4L).Obj);
                                            (Direct_bitmap).Ref_dec_hard();
                                            break;
                                    }
                                }
                                finally
                                {
                                    THIS.F_Main_.Obj.write.F_Current_image = Before_image_1;
                                }
                            }
                            finally
                            {
                                THIS.F_Main_.Obj.F_Satellite_param.Obj.write.F_Use_bitmaps_24 = Before_use_24;
                            }
                            // The downscaled bitmap replaces the current image in both the image
                            // link and the series list.
                            AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)THIS.F_Main_.Obj.write).F_Image, Direct_bitmap.Obj);
                            THIS.F_Main_.Obj.write.F_All_images.set_obj((int)(THIS.F_Main_.Obj.F_Current_image), Direct_bitmap);
                            // The scale entry is reset to 0 because the stored scale no longer
                            // matches the new size.
                            THIS.F_Main_.Obj.write.F_All_scales.set_real((int)(THIS.F_Main_.Obj.F_Current_image), 0d);
                            THIS.F_Main_.Obj.F_Satellite_param.Obj.F_Thumbnails.Obj.Do.M_Invalidate_all();
                        }
                        switch ((long)THIS.F_Stamp_type.Obj.Do.M_Current())
                        {
                            case 0:
                            case 1:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                                // Single stamp types. The last argument is true except during
                                // post-processing.
                                THIS.Do.M_apply_single((long)AL4_system.Int(THIS.F_X_offset.Obj.Do.M_Text()), (long)AL4_system.Int(THIS.F_Y_offset.Obj.Do.M_Text()), (long)AL4_system.Int(THIS.F_Shift_final.Obj.Do.M_Text()), C_String_functions.M_Starting(THIS.F_s_alias, "RUN_POST_PROCESS") == false);
                                break;
                            case 2:
                            case 3:
                                X_shift = AL4_system.Int(THIS.F_X_offset.Obj.Do.M_Text());
                                Y_shift = AL4_system.Int(THIS.F_Y_offset.Obj.Do.M_Text());
                                // Each step moves both offsets one unit toward zero. An offset of
                                // zero gives a step of zero.
                                X_step = -(C_Mathematics.M_Sign_of_number(X_shift));
                                Y_step = -(C_Mathematics.M_Sign_of_number(Y_shift));
                                // At most 10 stamps. The loop stops once either offset reaches
                                // zero. For offsets (3, -5), it stamps (3, -5), (2, -4) and (1,
                                // -3), then X becomes 0 and the loop ends after 3 stamps.
                                for (long A_r = (long)1, B_for_end_4 = (long)(10), D_npos_4 = (long)(1); D_npos_4 * (A_r - B_for_end_4) <= 0; A_r += D_npos_4)
                                {
                                    // Both hint fields are set and the panel is redrawn at once,
                                    // so progress shows during the long loop.
                                    THIS.write.F_hint_cur = "Creating a sequence: " + AL4_system.Str((double)(A_r)) + " from 10";
                                    THIS.write.F_Hint = "Creating a sequence: " + AL4_system.Str((double)(A_r)) + " from 10";
                                    THIS.F_P_Hints.Obj.Do.M_Invalidate_all();
                                    THIS.F_P_Hints.Obj.Do.M_Update();
                                    THIS.F_Main_.Obj.F_Satellite_param.Obj.F_Thumbnails.Obj.Do.M_Invalidate_all();
                                    THIS.Do.M_Long_operation().Obj.Do.M_Indicate(true);
                                    THIS.Do.M_apply_single(X_shift, Y_shift, (long)AL4_system.Int(THIS.F_Shift_final.Obj.Do.M_Text()), true);
                                    X_shift += X_step;
                                    Y_shift += Y_step;
                                    if (X_shift == 0L || Y_shift == 0L || A_r == 10L)
                                    {
                                        break;
                                    }
                                    // The view steps back one image before the next stamp, but not
                                    // after the last stamp.
                                    THIS.F_Main_.Obj.F_Satellite_param.Obj.Do.M_Go_to_prev_image();
                                }
                                // Hints are cleared and rebuilt from the commands once the
                                // sequence ends.
                                THIS.write.F_hint_cur = "";
                                THIS.write.F_Hint = "";
                                THIS.F_P_Hints.Obj.Do.M_Invalidate_all();
                                THIS.F_P_Hints.Obj.Do.M_Update();
                                THIS.Do.M_hint_from_commands();
                                break;
                        }
                    }
                    finally
                    {
                        THIS.write.F_Cancelling = Before_cancelling;
                    }
                }
                finally
                {
                    THIS.F_Main_.Obj.F_Satellite_param.Obj.write.F_Locked_images = Before_locked;
                }
            }
            finally
            {
                // Local links are released on every exit path, including the early return for code
                // 11 and any exception.
                Bitmap_24_copy.Ref_dec_hard();
                Origin_24.Discard_struct();
                Direct_bitmap.Ref_dec_hard();
                Origin_direct.Discard_struct();
                Origin_downscale.Discard_struct();
            }
        }
    }
}
