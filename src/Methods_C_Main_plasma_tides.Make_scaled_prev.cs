/*
 * Builds and caches a copy of the previous image in the sequence, stretched to the scaled image's
 * size and given one uniform alpha from the stamp's transparency percentage. The cache key is the
 * previous index, the alpha and the size; when all match, the method returns without redrawing.
 */
namespace EvviTor
{
    // COMMON EXTENSION PART OF C_Main_plasma_tides
    public partial class Methods_C_Main_plasma_tides : Methods_C_Form_common
    {
        //new public EvviTor.C_Main_plasma_tides THIS { get { return (EvviTor.C_Main_plasma_tides)Object.obj; } }

        public virtual void M_Make_scaled_prev()
        {
            long v_Alpha = 0;
            AL4.Ref_obj v_d_t = EvviTor.C_Geometry.St_rect.New();
            long v__v1 = 0;
            long v__v2 = 0;
            long v__v3 = 0;

            try
            {
                v_Alpha = AL4.AL4_system.Int(THIS.hard_link.get().F_Satellite_param.get().F_Stamp_param.get().F_Transparency_percents.get().Do.M_Text());
                // Converts percent to a 0–255 byte with integer division; for example, 50 gives
                // 50*255/100 = 127.
                v_Alpha = AL4.AL4_system.Safe_div_int(v_Alpha * 255, 100);

                if (THIS.hard_link.get().F_Index_scaled_prev == THIS.hard_link.get().F_Current_image - 1 && THIS.hard_link.get().F_Alpha_scaled_prev == v_Alpha && THIS.hard_link.get().F_Scaled_prev.get().F_Width == THIS.hard_link.get().F_Scaled_image.get().F_Width && THIS.hard_link.get().F_Scaled_prev.get().F_Height == THIS.hard_link.get().F_Scaled_image.get().F_Height)
                    return;

                // Stores the new key and clears the cached bitmap before any early return, so a
                // changed key never leaves a stale bitmap.
                THIS.hard_link.get().write.F_Alpha_scaled_prev = v_Alpha;
                THIS.hard_link.get().write.F_Index_scaled_prev = THIS.hard_link.get().F_Current_image - 1;
                AL4.AL4_object.Object_assign_hard(ref THIS.Write.F_Scaled_prev, EvviTor.C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link.get());

                // Zero alpha, or no previous image (current image is the first), leaves the cache
                // as the empty bitmap.
                if (THIS.hard_link.get().F_Alpha_scaled_prev == 0 || THIS.hard_link.get().F_Index_scaled_prev < 0)
                    return;

                AL4.AL4_object.Object_assign_hard(ref THIS.Write.F_Scaled_prev, EvviTor.C_Bitmap_direct.M_New_bitmap_direct(THIS.hard_link.get().F_Scaled_image.get().F_Width, THIS.hard_link.get().F_Scaled_image.get().F_Height, 32).get());
                THIS.hard_link.get().F_Scaled_prev.Ref_dec_hard();

                // Moves F_d_o so its top-left corner is at the origin, keeping its size, so
                // drawing starts at the new bitmap's corner.
                AL4.AL4_object.Object_assign_hard(ref v_d_t, EvviTor.C_Geometry.M_Offset_rect(THIS.hard_link.get().F_d_o, -(EvviTor.C_Geometry.M_Left(THIS.hard_link.get().F_d_o)), -(EvviTor.C_Geometry.M_Top(THIS.hard_link.get().F_d_o))).get());
                v_d_t.Ref_dec_hard();

                THIS.hard_link.get().F_All_images.get_obj((int)(THIS.hard_link.get().F_Index_scaled_prev)).get().Do.M_Stretch_draw(THIS.hard_link.get().F_Scaled_prev.get().Do.M_Canvas(), v_d_t);

                // Each row is locked on its own, and its byte offset restarts at zero.
                for (v__v1 = 0; v__v1 <= THIS.hard_link.get().F_Scaled_prev.get().F_Height - 1; v__v1++)
                {
                    THIS.hard_link.get().F_Scaled_prev.get().Do.M_Lock_rows(v__v1, 1, true);
                    v__v2 = 0;

                    for (v__v3 = 0; v__v3 <= THIS.hard_link.get().F_Scaled_prev.get().F_Width - 1; v__v3++)
                    {
                        // Pixels are 4 bytes wide (32 bits), so byte 4x+3 of pixel x gets the
                        // alpha and the colour bytes are left unchanged.
                        THIS.hard_link.get().F_Scaled_prev.get().write.F_Pixels.set_byte((int)(v__v2 + 3), (byte)(v_Alpha));
                        v__v2 += 4;
                    }
                    THIS.hard_link.get().F_Scaled_prev.get().Do.M_Unlock(true);
                }
            }
            finally
            {
                ((AL4.Ref_obj)(v_d_t)).Discard_struct();
            }
        }
    }
}
