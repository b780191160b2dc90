/*
 * Supplies the method set for the NONE instance of C_Main_plasma_tides. Each override here has an
 * empty body or returns a fixed neutral value, so calls made on the NONE object change nothing and
 * draw nothing. The values returned are "" for names, 0 for colours and keys, false for button and
 * wheel queries, and the shared NONE matrix or NONE elliptic orbit where an object is expected.
 */
using System.Windows.Forms;
using AL4;

namespace EvviTor
{
    /// <summary>
    /// Replaces the drawing, mouse, keyboard, timer and calculation methods of
    /// Methods_C_Main_plasma_tides, so none of the base bodies run for the instance this is bound
    /// to.
    /// </summary>
    public class Noneclass_C_Main_plasma_tides:  Methods_C_Main_plasma_tides
    {
        /// <summary>
        /// base(obj_this) binds THIS to the instance passed in, which for this method set is the
        /// NONE or Dummy object.
        /// </summary>
        public Noneclass_C_Main_plasma_tides(C_Main_plasma_tides obj_this):  base(obj_this)
        {
        }

        public override void Erase()
        {
        }

        public override void M_before_CONSTRUCT()
        {
        }

        public override void M_Update_caption(string X_New_cap)
        {
        }

        public override void M_after_CONSTRUCT()
        {
        }

        public override void M_moved()
        {
        }

        public override void M_resize()
        {
        }

        public override void M_Invalidate()
        {
        }

        public override void M_Rescale()
        {
        }

        public override void M_Clear_images()
        {
        }

        public override void M_paint()
        {
        }

        public override void M_Get_filters(AL4.ArrayStr X_Filt, string X_From)
        {
        }

        /// <summary>
        /// Returns an empty string rather than looking up X_Name.
        /// </summary>
        public override string M_Find_by_name(string X_Name)
        {
            return "";
        }

        public override void M_Paint_to(AL4.Ref_obj X_C, bool X_To_bitmap)
        {
        }

        public override long M_color_of_arm(long X_Arm_c)
        {
            return 0L;
        }

        public override void M_Paint_to2(AL4.Ref_obj X_C, bool X_To_bitmap)
        {
        }

        public override void M_Make_scaled_prev()
        {
        }

        public override void M_draw_one_arm(AL4.Ref_obj X_orbit, long X_pass, AL4.Ref_obj X_c)
        {
        }

        public override void M_finish_round(AL4.Ref_obj X_c, long X_fill, long X_pass)
        {
        }

        public override void M_provide_matrices(AL4.Ref_obj X_sat)
        {
        }

        /// <summary>
        /// Returns the NONE matrix's hard link, whose reads give 0 and whose writes are ignored,
        /// instead of building a matrix for X_start_a.
        /// </summary>
        public override AL4.Ref_obj M_provide_matrix_start(double X_start_a)
        {
            return C_Matrix.NoneObj_C_Matrix.hard_link;
        }

        public override void M_mouse_down()
        {
        }

        public override void M_mouse_up()
        {
        }

        public override bool M_Global_L_button()
        {
            return false;
        }

        public override void M_pixel_under_mouse()
        {
        }

        public override void M_mouse_move()
        {
        }

        public override void M_mouse_double_click()
        {
        }

        public override void M_timer()
        {
        }

        /// <summary>
        /// Returns the NONE elliptic orbit's hard link whatever X_Create, X_Ec and X_Ppo hold, so
        /// no orbit is ever created here.
        /// </summary>
        public override AL4.Ref_obj M_get_orbit(double X_Ec, bool X_Create, long X_Ppo)
        {
            return C_Elliptic_orbit.NoneObj_C_Elliptic_orbit.hard_link;
        }

        public override byte M_key_down()
        {
            return 0;
        }

        public override bool M_mouse_wheel()
        {
            return false;
        }

        public override void M_Select_spiral_by_wheel(double X_Delta)
        {
        }

        public override void M_Save_current_image(bool X_Add_new)
        {
        }

        public override void M_prepare_brightness_table()
        {
        }

        public override void M_calculations_one_point(AL4.Ref_obj X_dest, AL4.Ref_obj X_c, AL4.Ref_obj X_Canv)
        {
        }

        public override void M_final_calculations()
        {
        }
    }
}
