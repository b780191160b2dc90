/*
 * Two operations on the main form's current image, driven by this stamp dialog's controls.
 * M_apply_single prepares a source bitmap from the current image and fills a new C_Stamp3D with
 * the dialog's edit, combo and checkbox values plus the caller's offsets. It then saves the
 * current image through the main form, puts the bitmap returned by M_Create into the image slot,
 * renames that slot and refreshes the display. M_union_2_images blends the previous image,
 * inverted, into the current one byte by byte over their overlapping area and stores the result in
 * the current slot. Both methods read and write the main form's F_Image, F_Scaled_image,
 * F_All_images and F_Current_image, and both release their hard links in a finally block.
 */
namespace EvviTor
{
    using System;
    /// <summary>Methods for EvviTor.C_Stamp_parameters</summary>
    public partial class Methods_C_Stamp_parameters : Methods_C_Form_common
    {
        /// <summary>AL4 object</summary>
        //public C_Stamp_parameters THIS {get{return (C_Stamp_parameters)obj;}} // THIS
        /// <summary>
        /// Builds a stamped relief from the current image with the form settings and replaces the
        /// current image with it. X_create_new is passed to the save step, which runs before the
        /// image is replaced.
        /// </summary>
        public virtual void M_apply_single(long X_x_off, long X_y_off, long X_shift, bool X_create_new)
        {
            // Every local starts as a None link or a new point, so the finally block can release
            // each one however far the try block got.
            AL4.Ref_obj v_Stamp = C_Stamp3D.NoneObj_C_Stamp3D.hard_link;
            AL4.Ref_obj v_Bitmap24 = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
            AL4.Ref_obj v_Bmp = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
            AL4.Ref_obj v_P0 = C_Geometry.St_point.New();
            AL4.Ref_obj v_P1 = C_Geometry.St_point.New();
            string v_Img_name = "";
            AL4.Ref_obj v_Bmp1 = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
            double v_x = 0;
            double v_y = 0;

            try { 
            AL4.AL4_object.Object_assign_hard(ref v_Stamp, C_Stamp3D.New().Obj);
            // The stamp holds weak links back to the main form and to this dialog; the hard link
            // that keeps the stamp alive is v_Stamp, released in finally.
            AL4.AL4_object.Object_assign_weak(ref ((C_Stamp3D)(v_Stamp.Obj.write)).F_Main_, ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj);
            AL4.AL4_object.Object_assign_weak(ref ((C_Stamp3D)(v_Stamp.Obj.write)).F_Stamp_parameters_, THIS.hard_link.Obj);
            ((C_Stamp3D)(v_Stamp.Obj.write)).F_Bitmaps_24 = ((C_Satellite_param)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Satellite_param.Obj)).F_Use_bitmaps_24;
            // The source has three cases: the image is already a C_Bitmap_24; 24-bit use is on but
            // the image is not a C_Bitmap_24; or neither holds, which goes to the else branch.
            if (((C_Stamp3D)(v_Stamp.Obj)).F_Bitmaps_24 || !AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)))
            { 
              // A new 24-bit bitmap of the image's width and height is made with this dialog's
              // F_Holder. Each freshly created object here is followed by Ref_dec_hard to balance
              // the reference the factory returned. Images that are only looked up, such as
              // F_Image cast to a direct bitmap, skip that step.
              AL4.AL4_object.Object_assign_hard(ref v_Bitmap24, C_Bitmap_24.M_New_bitmap_24(((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Width, ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Height, ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Holder).Obj);
              v_Bitmap24.Ref_dec_hard();
              AL4.AL4_object.Object_assign_hard(ref ((C_Stamp3D)(v_Stamp.Obj.write)).F_Source, v_Bitmap24.Obj);
              // When the image is already a C_Bitmap_24, its pixels are copied onto the canvas of
              // the new source bitmap.
              if (!AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)))
              { 
                ((C_Bitmap_24)(AL4.AL4_system.As_obj(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link).Obj)).Do.M_Copy_to(((C_Bitmap_direct)(((C_Stamp3D)(v_Stamp.Obj)).F_Source.Obj)).Do.M_Canvas());
              }
              else
              { 
                // The image is used as it is when it is a direct bitmap. Otherwise v_Bmp stays
                // None, and the block below draws the image at (0,0) into a new 24 bpp direct
                // bitmap.
                AL4.AL4_object.Object_assign_hard(ref v_Bmp, AL4.AL4_system.As_obj(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image, C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link).Obj);
                if (((bool)AL4.AL4_system.Is_none(v_Bmp)))
                { 
                  AL4.AL4_object.Object_assign_hard(ref v_Bmp, C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Width, ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Height, 24).Obj);
                  v_Bmp.Ref_dec_hard();
                  AL4.AL4_object.Object_assign_hard(ref v_P0, C_Geometry.St_point.New().Obj);
                  ((C_Geometry.St_point)(v_P0.Obj.write)).f_X = 0;
                  ((C_Geometry.St_point)(v_P0.Obj.write)).f_Y = 0;
                  ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).Do.M_Draw(((C_Bitmap_direct)(v_Bmp.Obj)).Do.M_Canvas(), v_P0);
                }
                // The grayscale result replaces the C_Bitmap_24 source assigned above, so in this
                // branch the stamp works from a grayscale copy of v_Bmp.
                AL4.AL4_object.Object_assign_hard(ref ((C_Stamp3D)(v_Stamp.Obj.write)).F_Source, THIS.Do.M_grayscale(v_Bmp).Obj);
                ((C_Stamp3D)(v_Stamp.Obj)).F_Source.Ref_dec_hard();
              }
            }
            else
            { 
              // When neither 24-bit condition holds, the image is drawn at (0,0) into a fresh 24
              // bpp direct bitmap, which becomes the source without grayscale conversion.
              AL4.AL4_object.Object_assign_hard(ref ((C_Stamp3D)(v_Stamp.Obj.write)).F_Source, C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Width, ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Height, 24).Obj);
              ((C_Stamp3D)(v_Stamp.Obj)).F_Source.Ref_dec_hard();
              AL4.AL4_object.Object_assign_hard(ref v_P1, C_Geometry.St_point.New().Obj);
              ((C_Geometry.St_point)(v_P1.Obj.write)).f_X = 0;
              ((C_Geometry.St_point)(v_P1.Obj.write)).f_Y = 0;
              ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).Do.M_Draw(((C_Bitmap_direct)(((C_Stamp3D)(v_Stamp.Obj)).F_Source.Obj)).Do.M_Canvas(), v_P1);
            }
            ((C_Stamp3D)(v_Stamp.Obj.write)).F_Offset_X = X_x_off;
            ((C_Stamp3D)(v_Stamp.Obj.write)).F_Offset_Y = X_y_off;
            ((C_Stamp3D)(v_Stamp.Obj.write)).F_Shift = X_shift;
            ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Save_current_image(X_create_new);
            // The save runs while F_Image still holds the unstamped image, and X_create_new only
            // reaches that call. The name is read afterwards, from the slot at F_Current_image as
            // it stands after the save.
            v_Img_name = ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_All_img_names.get_str((int)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image));
            ((C_Stamp3D)(v_Stamp.Obj.write)).F_Value = AL4.AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Value.Obj)).Do.M_Text());
            ((C_Stamp3D)(v_Stamp.Obj.write)).F_Convert_dist = ((C_Combo)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Convert_colors.Obj)).Do.M_Current();
            ((C_Stamp3D)(v_Stamp.Obj.write)).F_Use_file = ((C_Checkbox)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Use_file.Obj)).Do.M_Checked();
            ((C_Stamp3D)(v_Stamp.Obj.write)).F_Radial = AL4.AL4_system.ArrayContains(new long[]{1, 3}, ((C_Combo)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Stamp_type.Obj)).Do.M_Current());
            ((C_Stamp3D)(v_Stamp.Obj.write)).F_Experimental = ((C_Combo)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Stamp_type.Obj)).Do.M_Current();
            // Stamp type indices 0 to 3 all leave F_Experimental at 0, and 4 or higher pass
            // through unchanged. Separately, indices 1 and 3 set F_Radial, which later turns off
            // recentering.
            if (((C_Stamp3D)(v_Stamp.Obj)).F_Experimental < 4)
            { 
              ((C_Stamp3D)(v_Stamp.Obj.write)).F_Experimental = 0;
            }
            // The center in pixels is the image size times the main form's offset factors. For
            // example, width 800 with F_Offset_x 0.25 gives x = 200.
            v_x = ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Width * ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Offset_x;
            v_y = ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Height * ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Offset_y;
            AL4.AL4_object.Object_assign_hard(ref ((C_Stamp3D)(v_Stamp.Obj.write)).F_Center, C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)(((C_Stamp3D)(v_Stamp.Obj)).F_Center.Obj.write)).f_X = v_x;
            ((C_Geometry.St_point)(((C_Stamp3D)(v_Stamp.Obj)).F_Center.Obj.write)).f_Y = v_y;
            // The stamp reports progress on this dialog's progress bar, which is set back to 0 at
            // the end of the method.
            AL4.AL4_object.Object_assign_hard(ref ((C_Stamp3D)(v_Stamp.Obj.write)).F_Progress, ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Progress_1.Obj);
            // M_Create runs only after every stamp field above is set. Its bitmap then replaces
            // F_Image, so the shifts and bookkeeping below act on the stamped result.
            AL4.AL4_object.Object_assign_hard(ref v_Bmp1, ((C_Stamp3D)(v_Stamp.Obj)).Do.M_Create().Obj);
            v_Bmp1.Ref_dec_hard();
            AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Image, v_Bmp1.Obj);
            // Recentering applies only to non-radial stamps. It shifts by minus half the integer
            // in the X and Y offset edit boxes, not by X_x_off or X_y_off; for example, "30" gives
            // a shift of -15.
            if (!((C_Stamp3D)(v_Stamp.Obj)).F_Radial && ((C_Checkbox)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Recenter.Obj)).Do.M_Checked())
            { 
              THIS.Do.M_shift_horizontal(AL4.AL4_system.As_obj(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image, C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link), AL4.AL4_system.Safe_div_int(-AL4.AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_X_offset.Obj)).Do.M_Text()), 2));
              THIS.Do.M_shift_vertical(AL4.AL4_system.As_obj(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image, C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link), AL4.AL4_system.Safe_div_int(-AL4.AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Y_offset.Obj)).Do.M_Text()), 2));
            }
            ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_All_images.set_obj((int)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image), ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image);
            // Storing F_Image into F_All_images keeps the image list in step. Setting
            // F_Scaled_image to None drops the scaled copy of the old image. The slot is then
            // renamed to "stamp-" plus the earlier name passed through M_Extract_file_name and
            // M_Change_ext with an empty extension, and that name becomes the caption.
            AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
            ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_All_img_names.set_str((int)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image), ("stamp-" + (string)(C_File_path.M_Change_ext(C_File_path.M_Extract_file_name(v_Img_name), ""))));
            ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Update_caption(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_All_img_names.get_str((int)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image)));
            ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Invalidate();
            ((C_Satellite_param)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Satellite_param.Obj.write)).F_need_invalidate = true;
            ((C_Progress)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Progress_1.Obj)).Do.M_Set_progress(0);
            }
            finally
            { 
              // Every hard link taken above is released here. The points are structs, so they are
              // discarded rather than dereferenced.
              v_Stamp.Ref_dec_hard();
              v_Bitmap24.Ref_dec_hard();
              v_Bmp.Ref_dec_hard();
              v_P0.Discard_struct();
              v_P1.Discard_struct();
              v_Bmp1.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Blends the previous image into the current one in place of the current slot. Each of the
        /// first three bytes of a pixel becomes X_v percent of half the current byte, plus half of
        /// (255 minus X_v percent of the previous byte).
        /// </summary>
        public virtual void M_union_2_images(double X_v)
        {
            long v_current = 0;
            AL4.Ref_obj v_Bmp2 = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
            AL4.Ref_obj v_P0 = C_Geometry.St_point.New();
            long v_bytes_per_pixel2 = 0;
            AL4.Ref_obj v_Bmp1 = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
            AL4.Ref_obj v_P1 = C_Geometry.St_point.New();
            long v_bytes_per_pixel1 = 0;
            long v_last_y = 0;
            long v_last_x = 0;
            long v_offset1 = 0;
            long v_offset2 = 0;
            long v_index = 0;
            long v_Minx = 0;
            long v_Maxx = 0;
            long v_y = 0;

            try { 
            // Index 0 has no previous image, so the method returns without changing anything.
            v_current = ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image;
            if (v_current < 1)
            { 
              return ;
            }
            ((C_Satellite_param)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Satellite_param.Obj)).Do.M_Go_to_prev_image();
            // The previous image is used directly when it is a direct bitmap. Otherwise it is
            // drawn at (0,0) into a new 24 bpp bitmap, so v_Bmp2 always has readable bytes.
            if (!AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image, C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link)))
            { 
              AL4.AL4_object.Object_assign_hard(ref v_Bmp2, AL4.AL4_system.As_obj(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image, C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link).Obj);
            }
            else
            { 
              AL4.AL4_object.Object_assign_hard(ref v_Bmp2, C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Width, ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Height, 24).Obj);
              v_Bmp2.Ref_dec_hard();
              AL4.AL4_object.Object_assign_hard(ref v_P0, C_Geometry.St_point.New().Obj);
              ((C_Geometry.St_point)(v_P0.Obj.write)).f_X = 0;
              ((C_Geometry.St_point)(v_P0.Obj.write)).f_Y = 0;
              ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).Do.M_Draw(((C_Bitmap_direct)(v_Bmp2.Obj)).Do.M_Canvas(), v_P0);
            }
            // Bytes per pixel come from the bit depth, for example 24 gives 3 and 32 gives 4. Used
            // at the end of each pixel step to skip whatever follows the first three bytes.
            v_bytes_per_pixel2 = AL4.AL4_system.Safe_div_int(((C_Bitmap_direct)(v_Bmp2.Obj)).F_Bpp, 8);
            ((C_Satellite_param)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Satellite_param.Obj)).Do.M_Go_to_next_image();
            // After stepping forward again, the image now current becomes v_Bmp1. It receives the
            // blend, and its slot in F_All_images is written at the end.
            if (!AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image, C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link)))
            { 
              AL4.AL4_object.Object_assign_hard(ref v_Bmp1, AL4.AL4_system.As_obj(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image, C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link).Obj);
            }
            else
            { 
              AL4.AL4_object.Object_assign_hard(ref v_Bmp1, C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Width, ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Height, 24).Obj);
              v_Bmp1.Ref_dec_hard();
              AL4.AL4_object.Object_assign_hard(ref v_P1, C_Geometry.St_point.New().Obj);
              ((C_Geometry.St_point)(v_P1.Obj.write)).f_X = 0;
              ((C_Geometry.St_point)(v_P1.Obj.write)).f_Y = 0;
              ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).Do.M_Draw(((C_Bitmap_direct)(v_Bmp1.Obj)).Do.M_Canvas(), v_P1);
            }
            v_bytes_per_pixel1 = AL4.AL4_system.Safe_div_int(((C_Bitmap_direct)(v_Bmp1.Obj)).F_Bpp, 8);
            // Only the overlap is blended. For example, sizes 640x480 and 800x400 give last_x 639
            // and last_y 399.
            v_last_y = C_Sorting.M_Min1(((C_Bitmap_direct)(v_Bmp1.Obj)).F_Height, ((C_Bitmap_direct)(v_Bmp2.Obj)).F_Height) - 1;
            v_last_x = C_Sorting.M_Min1(((C_Bitmap_direct)(v_Bmp1.Obj)).F_Width, ((C_Bitmap_direct)(v_Bmp2.Obj)).F_Width) - 1;
            // Both bitmaps are locked one row at a time. v_Bmp1 is unlocked with true and v_Bmp2
            // with false, matching which one is written.
            for (v_y = 0; v_y <= v_last_y; v_y++)
            { 
              ((C_Bitmap_direct)(v_Bmp1.Obj)).Do.M_Lock_rows(v_y, 1, true);
              ((C_Bitmap_direct)(v_Bmp2.Obj)).Do.M_Lock_rows(v_y, 1, true);
              // Offsets restart at 0 for each row, because pixel bytes are addressed within the
              // single locked row.
              v_offset1 = 0;
              v_offset2 = 0;
              v_Minx = 0;
              // Worked example with X_v 100, current byte 200 and previous byte 100: 100 + (255 -
              // 100) * 0.5 = 177.5, truncated to 177. With X_v 0 every byte becomes 127. For X_v
              // between 0 and 100 the sum stays between 0 and 255.
              v_Maxx = v_last_x;
              // One pass per pixel column, from 0 to the last overlapping column; v_offset1 and v_offset2 are
              // byte offsets within the locked row, not pixel indices.
              for (v_index = v_Minx; v_index <= v_Maxx; v_index++)
              { 
                ((C_Bitmap_direct)(v_Bmp1.Obj.write)).F_Pixels.set_byte((int)(v_offset1), (byte)(long)System.Math.Truncate(AL4.AL4_system.Safe_div(((C_Bitmap_direct)(v_Bmp1.Obj)).F_Pixels.get_byte((int)(v_offset1)) * 0.5 * X_v, 100) + (255 - AL4.AL4_system.Safe_div(((C_Bitmap_direct)(v_Bmp2.Obj)).F_Pixels.get_byte((int)(v_offset2)) * X_v, 100)) * 0.5));
                // The source and destination offsets advance together, so the same channel of both
                // pixels is combined.
                v_offset1 = v_offset1 + 1;
                v_offset2 = v_offset2 + 1;
                ((C_Bitmap_direct)(v_Bmp1.Obj.write)).F_Pixels.set_byte((int)(v_offset1), (byte)(long)System.Math.Truncate(AL4.AL4_system.Safe_div(((C_Bitmap_direct)(v_Bmp1.Obj)).F_Pixels.get_byte((int)(v_offset1)) * 0.5 * X_v, 100) + (255 - AL4.AL4_system.Safe_div(((C_Bitmap_direct)(v_Bmp2.Obj)).F_Pixels.get_byte((int)(v_offset2)) * X_v, 100)) * 0.5));
                v_offset1 = v_offset1 + 1;
                v_offset2 = v_offset2 + 1;
                ((C_Bitmap_direct)(v_Bmp1.Obj.write)).F_Pixels.set_byte((int)(v_offset1), (byte)(long)System.Math.Truncate(AL4.AL4_system.Safe_div(((C_Bitmap_direct)(v_Bmp1.Obj)).F_Pixels.get_byte((int)(v_offset1)) * 0.5 * X_v, 100) + (255 - AL4.AL4_system.Safe_div(((C_Bitmap_direct)(v_Bmp2.Obj)).F_Pixels.get_byte((int)(v_offset2)) * X_v, 100)) * 0.5));
                v_offset1 = v_offset1 + 1;
                v_offset2 = v_offset2 + 1;
                // After the three blended bytes, the rest of the pixel is skipped. With 4 bytes
                // per pixel the offset moves one more byte; with 3 it moves none. Each bitmap uses
                // its own step, so different depths still line up.
                v_offset1 = v_offset1 + v_bytes_per_pixel1 - 3;
                v_offset2 = v_offset2 + v_bytes_per_pixel2 - 3;
              }
              ((C_Bitmap_direct)(v_Bmp1.Obj)).Do.M_Unlock(true);
              ((C_Bitmap_direct)(v_Bmp2.Obj)).Do.M_Unlock(false);
            }
            // When v_Bmp1 was the existing current image it has already been changed in place.
            // Either way it becomes F_Image and the current slot, and the scaled copy is cleared
            // so it no longer shows the old pixels.
            AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Image, v_Bmp1.Obj);
            AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
            ((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_All_images.set_obj((int)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image), v_Bmp1);
            }
            finally
            { 
              // Releases both bitmap links and discards both point structs, whether the method
              // returned early, finished, or threw.
              v_Bmp2.Ref_dec_hard();
              v_P0.Discard_struct();
              v_Bmp1.Ref_dec_hard();
              v_P1.Discard_struct();
            }
        }
    }
}
