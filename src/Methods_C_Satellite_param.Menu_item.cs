/*
 * Handles one menu command of the satellite parameter form. The alias in F_menu_alias picks a
 * labelled block: a switch on its first character narrows the whole-string tests, each of which
 * jumps with goto, and aliases beginning with POS_ or AFTER_ are matched by prefix afterwards.
 * Blocks flip display flags, store mode numbers, edit the F_All_satellites list of spiral records
 * and the combo that indexes it, or change the main window's image and saved positions. Most end
 * at a shared exit block that redraws the main window and saves three settings; a few return early
 * and skip it. A global recursion counter brackets the call.
 */
using AL4;
namespace EvviTor
{
    public partial class Methods_C_Satellite_param : Methods_C_Form_common
    {
        /// <summary>
        /// Runs once per menu selection. The selected record throughout is the one at index
        /// F_Satellite_num.M_Current in F_All_satellites; the blocks that change the record count
        /// rebuild the combo's items so the two stay aligned.
        /// </summary>
        override public void M_menu_item()
        {
            // The guard is checked before the counter is raised, so when it throws no matching
            // decrement runs; the finally below only covers calls that got past this point.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }
            // Every call that passes the guard adds one here and the finally block takes it away,
            // however the method leaves, the early returns included.
            AL4_system.Recursion_counter++;
            // All working variables are declared up front because the goto blocks below share one
            // scope; each block uses only the few it needs.
            string Lo_string = "";
            // The three record temporaries start as fresh St_satellite_param objects, so the
            // Discard_struct calls in finally always have an object to release even when the
            // chosen block never touches them.
            AL4.Ref_obj Lo_St_satellite_param = C_Satellite_param.St_satellite_param.New();
            long Lo_i = 0;
            // Starts as the shared none config; SAVE_POS, the POS_ block and the exit block
            // replace it with a real config object, and finally drops its hard reference.
            AL4.Ref_obj Lo_St_Config = C_Config.NoneObj_C_Config.hard_link;
            long Lo_j = 0;
            string Lo_s = "";
            long Lo_t = 0;
            AL4.Ref_obj Lo_temp = C_Satellite_param.St_satellite_param.New();
            double Lo_k = 0;
            double Lo_da = 0;
            long Lo_current = 0;
            // Scratch string array for rebuilding the satellite combo's item list in DEL_SPIRAL
            // and DEL_RIGHT.
            AL4.DynAStr Lo_strings = new DynAStr();
            long Lo_j1 = 0;
            AL4.Ref_obj Lo_temp1 = C_Satellite_param.St_satellite_param.New();
            // Holds the space-separated fields of a saved window position read back in the POS_
            // block.
            AL4.DynAStr Lo_menu_params = new DynAStr();
            long Lo_j2 = 0;
            string Lo_alias = "";
            // Copies of F_in_construct and F_setting_spiral are taken before a block raises them,
            // so the finally clauses restore whatever value the caller had rather than forcing
            // false.
            bool Lo_in_construct = false;
            bool Lo_setting_spiral = false;

            try
            {
                // Read once for dispatch; the prefix tests after the switch read the field again
                // directly.
                Lo_alias = ((C_Satellite_param)(THIS.hard_link.Obj)).F_menu_alias;
                // Appending char 0 makes an empty alias yield '\0' instead of throwing on index 0;
                // no case handles '\0', so an empty alias falls to the prefix tests and then to
                // the exit block.
                switch ((Lo_alias + (char)0)[0])
                {
                    // Aliases starting with AFTER_ also land here, fail every whole-string test
                    // and reach the prefix check after the switch.
                    case 'A':
                        if (Lo_alias == "ALL_CENTERS_HERE") goto ALL_CENTERS_HERE_label;
                        if (Lo_alias == "AUTO_SPEED_V1") goto AUTO_SPEED_V1_label;
                        if (Lo_alias == "ALL_ORBITS") goto ALL_ORBITS_label;
                        if (Lo_alias == "AS_POLUGONS") goto AS_POLUGONS_label;
                        if (Lo_alias == "AS_ZIGZAG") goto AS_ZIGZAG_label;
                        if (Lo_alias == "AS_ZIFZAG_5") goto AS_ZIFZAG_5_label;
                        break;

                    case 'B':
                        if (Lo_alias == "BRIGHT_BY_K") goto BRIGHT_BY_K_label;
                        if (Lo_alias == "BOTH") goto BOTH_label;
                        if (Lo_alias == "BOTH_2ND_LIGHTENED") goto BOTH_2ND_LIGHTENED_label;
                        break;

                    case 'C':
                        if (Lo_alias == "CROSSED_TOO") goto CROSSED_TOO_label;
                        if (Lo_alias == "CROSSED_TOO_X2") goto CROSSED_TOO_X2_label;
                        if (Lo_alias == "CROSSED_TOO_1_1") goto CROSSED_TOO_1_1_label;
                        if (Lo_alias == "COPY_CENTER") goto COPY_CENTER_label;
                        if (Lo_alias == "CTRL_TO_CHANGE") goto CTRL_TO_CHANGE_label;
                        if (Lo_alias == "CUR_ORBIT") goto CUR_ORBIT_label;
                        if (Lo_alias == "COPY_TABLE") goto COPY_TABLE_label;
                        if (Lo_alias == "COMPENSATE_SPEED_BY_PERIOD") goto COMPENSATE_SPEED_BY_PERIOD_label;
                        if (Lo_alias == "COMPENSATE_BOXWIDTH_MASSSMBH") goto COMPENSATE_BOXWIDTH_MASSSMBH_label;
                        if (Lo_alias == "COMPENSATE_PERIODS") goto COMPENSATE_PERIODS_label;
                        if (Lo_alias == "CALC_DIFF") goto CALC_DIFF_label;
                        if (Lo_alias == "CONTROL_TO_DRAG_CENTER") goto CONTROL_TO_DRAG_CENTER_label;
                        break;

                    case 'D':
                        if (Lo_alias == "DONT_DRAW_DARK") goto DONT_DRAW_DARK_label;
                        if (Lo_alias == "DARK_ALL") goto DARK_ALL_label;
                        if (Lo_alias == "DARK_CUR") goto DARK_CUR_label;
                        if (Lo_alias == "DARK_SHADOW") goto DARK_SHADOW_label;
                        if (Lo_alias == "DRAW_LINES") goto DRAW_LINES_label;
                        if (Lo_alias == "DRAW_DOTS") goto DRAW_DOTS_label;
                        if (Lo_alias == "DRAW_DOTS_AND_LINES") goto DRAW_DOTS_AND_LINES_label;
                        if (Lo_alias == "DEL_SPIRAL") goto DEL_SPIRAL_label;
                        if (Lo_alias == "DEL_RIGHT") goto DEL_RIGHT_label;
                        break;

                    case 'E':
                        if (Lo_alias == "EVEN_CELLS_LINES") goto EVEN_CELLS_LINES_label;
                        if (Lo_alias == "EACH_10000_Y") goto EACH_10000_Y_label;
                        if (Lo_alias == "EACH_5000_Y") goto EACH_5000_Y_label;
                        if (Lo_alias == "EACH_3000_Y") goto EACH_3000_Y_label;
                        if (Lo_alias == "EACH_2000_Y") goto EACH_2000_Y_label;
                        if (Lo_alias == "EACH_1000_Y") goto EACH_1000_Y_label;
                        if (Lo_alias == "EACH_0") goto EACH_0_label;
                        break;

                    // Letters with no aliases simply break out to the prefix tests below.
                    case 'F':
                        break;

                    case 'G':
                        if (Lo_alias == "GRAB_MARKERS") goto GRAB_MARKERS_label;
                        if (Lo_alias == "GLOVE_ALL") goto GLOVE_ALL_label;
                        if (Lo_alias == "GLOVE_CUR") goto GLOVE_CUR_label;
                        if (Lo_alias == "GRAB_ROT") goto GRAB_ROT_label;
                        break;

                    case 'H':
                        break;

                    case 'I':
                        break;

                    case 'J':
                        break;

                    case 'K':
                        break;

                    case 'L':
                        break;

                    case 'M':
                        if (Lo_alias == "MIRROR_IMG") goto MIRROR_IMG_label;
                        if (Lo_alias == "MOVE_UP") goto MOVE_UP_label;
                        if (Lo_alias == "MOVE_DOWN") goto MOVE_DOWN_label;
                        break;

                    case 'N':
                        if (Lo_alias == "NO_ORBITS") goto NO_ORBITS_label;
                        if (Lo_alias == "NO_GLOVE") goto NO_GLOVE_label;
                        break;

                    case 'O':
                        if (Lo_alias == "ODD_CELLS_LINES") goto ODD_CELLS_LINES_label;
                        if (Lo_alias == "ONE") goto ONE_label;
                        break;

                    // POS_ aliases, for example POS_3, match none of these names and are handled
                    // by the prefix test after the switch.
                    case 'P':
                        if (Lo_alias == "PASTE_CENTER") goto PASTE_CENTER_label;
                        if (Lo_alias == "PASTE_TABLE") goto PASTE_TABLE_label;
                        if (Lo_alias == "PLASMA_SPEED_ALTER") goto PLASMA_SPEED_ALTER_label;
                        break;

                    case 'Q':
                        break;

                    case 'R':
                        if (Lo_alias == "ROT_TOGETHER") goto ROT_TOGETHER_label;
                        if (Lo_alias == "RESET") goto RESET_label;
                        if (Lo_alias == "RETROSPECTIVE") goto RETROSPECTIVE_label;
                        break;

                    case 'S':
                        if (Lo_alias == "SET_URL") goto SET_URL_label;
                        if (Lo_alias == "SCREENSHOT_1024") goto SCREENSHOT_1024_label;
                        if (Lo_alias == "SCREENSHOT_50") goto SCREENSHOT_50_label;
                        if (Lo_alias == "SCREENSHOT_100") goto SCREENSHOT_100_label;
                        if (Lo_alias == "SCREENSHOT_150") goto SCREENSHOT_150_label;
                        if (Lo_alias == "SCREENSHOT_200") goto SCREENSHOT_200_label;
                        if (Lo_alias == "SCREENSHOT_3000") goto SCREENSHOT_3000_label;
                        if (Lo_alias == "SCREENSHOT_1500") goto SCREENSHOT_1500_label;
                        if (Lo_alias == "SCREENSHOT_750") goto SCREENSHOT_750_label;
                        if (Lo_alias == "SCREENSHOT_3800") goto SCREENSHOT_3800_label;
                        if (Lo_alias == "SPEED_ONLY_MAIN") goto SPEED_ONLY_MAIN_label;
                        if (Lo_alias == "SPEED_ONLY_SECOND") goto SPEED_ONLY_SECOND_label;
                        if (Lo_alias == "SAME_MAX_DIST") goto SAME_MAX_DIST_label;
                        if (Lo_alias == "SAVE_POS") goto SAVE_POS_label;
                        if (Lo_alias == "START_PROJ_TOGETHER") goto START_PROJ_TOGETHER_label;
                        if (Lo_alias == "SCALE_ROTATE_ALL") goto SCALE_ROTATE_ALL_label;
                        if (Lo_alias == "SCALEUP_SHIFT") goto SCALEUP_SHIFT_label;
                        if (Lo_alias == "SHOW_CONE") goto SHOW_CONE_label;
                        if (Lo_alias == "SHOW_DEVIATION") goto SHOW_DEVIATION_label;
                        break;

                    case 'T':
                        if (Lo_alias == "TRANSORM_MODEL") goto TRANSORM_MODEL_label;
                        if (Lo_alias == "TWO") goto TWO_label;
                        break;

                    case 'U':
                        if (Lo_alias == "USE_24") goto USE_24_label;
                        if (Lo_alias == "UNSCALE_IMAGE") goto UNSCALE_IMAGE_label;
                        break;

                    case 'V':
                        break;

                    case 'W':
                        break;

                    case 'X':
                        break;

                    case 'Y':
                        break;

                    case 'Z':
                        break;

                    case '0':
                        break;

                    // C# labels cannot begin with a digit, so the labels for digit-led aliases
                    // carry an 'a' prefix.
                    case '1':
                        if (Lo_alias == "1000_LY") goto a1000_LY_label;
                        if (Lo_alias == "1000_3000_LY") goto a1000_3000_LY_label;
                        break;

                    case '2':
                        break;

                    case '3':
                        if (Lo_alias == "3D_FLY_RMB") goto a3D_FLY_RMB_label;
                        break;

                    case '4':
                        break;

                    case '5':
                        if (Lo_alias == "500_LY") goto a500_LY_label;
                        if (Lo_alias == "5000_LY") goto a5000_LY_label;
                        break;
                }

                // Reached only when no whole-string match jumped away. POS_ is tested before
                // AFTER_; an alias that matches neither, an unknown one included, still goes to
                // the exit block, so it causes a redraw and a settings save.
                if (C_String_functions.M_Starting(((C_Satellite_param)(THIS.hard_link.Obj)).F_menu_alias, "POS_")) goto POS_label;
                if (C_String_functions.M_Starting(((C_Satellite_param)(THIS.hard_link.Obj)).F_menu_alias, "AFTER_")) goto AFTER_label;
                goto M_menu_item_label_EXIT_SELECT;
            /////
            SET_URL_label:

                Lo_string = C_Clipboard.M_Text_from_clipboard();
                if ((!C_String_functions.M_Starting((string)(C_String_functions.M_Lower((string)(Lo_string))),
                                (string)("http"))) && (!C_String_functions.M_Starting((string)(C_String_functions.M_Lower((string)(Lo_string))),
                                (string)("ftp"))) || (((string)(":")).Length <= 0) || Lo_string.IndexOf((string)(":")) < 0)
                {
                    // A rejected URL returns at once, leaving the current image's URL unchanged
                    // and skipping the redraw and settings save.
                    THIS.Do.M_message((string)("URL must start from 'http' or 'ftp' and contain ':'!"));
                    return;
                }
                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_All_img_URLs.set_str((int)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image), (string)(Lo_string));

                // The accepted text is stored at index F_Current_image of the main window's URL
                // list, replacing the URL of the image currently shown.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            TRANSORM_MODEL_label:

                if (AL4_system.Is_none(((C_Satellite_param)(THIS.hard_link.Obj)).F_Transform_model))
                {
                    // The transform model window is created only while the field holds the none
                    // object: its weak links to the main and screen objects are set before
                    // CONSTRUCT runs, and later selections reuse the same object and just show it
                    // again.
                    AL4.AL4_object.Object_assign_hard(ref ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Transform_model, C_Transform_model.New().Obj);
                    AL4.AL4_object.Object_assign_weak(ref ((C_Transform_model)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Transform_model.Obj.write)).F_Main_, ((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj);
                    AL4.AL4_object.Object_assign_weak(ref ((C_Transform_model)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Transform_model.Obj.write)).F_Screen_, ((C_Satellite_param)(THIS.hard_link.Obj)).F_Screen_.Obj);
                    ((C_Transform_model)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Transform_model.Obj)).Do.CONSTRUCT();
                }
                ((C_Transform_model)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Transform_model.Obj)).Do.M_Show();

                goto M_menu_item_label_EXIT_SELECT;

            /////
            MIRROR_IMG_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Image_mirrored = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Image_mirrored);
                // M_Rotate_flip(0, true, false) returns a new bitmap that replaces F_Image; the
                // hard assignment followed by Ref_dec_hard leaves the field as its holder.
                // F_Image_mirrored is toggled alongside, so it tracks whether the transform has
                // been applied an odd or even number of times.
                AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Image,
                    ((C_Bitmap)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).Do.M_Rotate_flip(
                    (long)(0), true, false).Obj);
                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Ref_dec_hard();
                // The cached scaled copy is dropped because it was made from the old image; the
                // new bitmap also goes into F_All_images at the current index and that image's
                // scale slot is reset to 0, then the thumbnails and main view are invalidated.
                AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_All_images.set_obj((int)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image), ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image);
                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_All_scales.set_real((int)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image), 0);
                ((C_Paintbox)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Thumbnails.Obj)).Do.M_Invalidate_all();
                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_need_invalidate = true;
                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Invalidate();

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCREENSHOT_1024_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Screenshot_scale = 1024;

                // Each screenshot alias only stores the scale; the exit block then writes it to
                // the config under SCREENSHOT_SCALE, so the choice persists.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCREENSHOT_50_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Screenshot_scale = 50;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCREENSHOT_100_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Screenshot_scale = 100;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCREENSHOT_150_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Screenshot_scale = 150;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCREENSHOT_200_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Screenshot_scale = 200;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCREENSHOT_3000_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Screenshot_scale = 3000;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCREENSHOT_1500_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Screenshot_scale = 1500;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCREENSHOT_750_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Screenshot_scale = 750;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCREENSHOT_3800_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Screenshot_scale = 3800;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            CROSSED_TOO_label:

//
//   Show/hide crossing spirals (0/0.5)
//
                if (C_Mathematics.M_Near((double)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Show_crossing), 0.5))
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_crossing = 0;
                }
                else
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_crossing = 0.500000;
                }

                // All three crossing aliases share F_Show_crossing, so this test only recognises
                // 0.5: from 2 or 1 the value becomes 0.5, and only from 0.5 does it go back to 0.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            CROSSED_TOO_X2_label:

//
//   Show/hide crossing spirals (0/2)
//
                if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Show_crossing > 1)
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_crossing = 0;
                }
                else
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_crossing = 2;
                }

                // Here any value above 1 counts as on: from 2 it turns off, while from 0.5 or 1 it
                // becomes 2.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            CROSSED_TOO_1_1_label:

//
//   Show/hide crossing spirals (0/1)
//
                if (C_Mathematics.M_Near((double)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Show_crossing), 1))
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_crossing = 0;
                }
                else
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_crossing = 1;
                }

                // From 0.5 or 2 the value becomes 1; M_Near is used because the field is compared
                // as a double.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            SPEED_ONLY_MAIN_label:

//
//   Show velocity of rotation main galaxy (1/0)
//
                if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Show_speed != 1)
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_speed = 1;
                }
                else
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_speed = 0;
                }

                // F_Show_speed is shared with SPEED_ONLY_SECOND: if it holds 2, choosing this
                // alias switches straight to 1, and only a second choice while it is 1 clears it
                // to 0.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            SPEED_ONLY_SECOND_label:

//
//   Show speed for second galaxy (2/0)
//
                if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Show_speed != 2)
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_speed = 2;
                }
                else
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_speed = 0;
                }

                // The same rule with value 2; from 1 it switches directly to 2.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            SAME_MAX_DIST_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Same_max_dist = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Same_max_dist);

                // A plain boolean toggle; like the other toggles, it relies on the exit block for
                // the redraw.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            COPY_CENTER_label:

                AL4.AL4_object.Object_assign_hard(ref ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Center_copied, ((Structure_any)(
                    ((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(
                        ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current())).Obj)).f_Center_gal.Obj)).Clone().Obj);
                ((C_Satellite_param)(THIS.hard_link.Obj)).F_Center_copied.Ref_dec_hard();

                // The selected record's center point is cloned into F_Center_copied rather than
                // shared, so later edits to that record's center leave the copy unchanged;
                // Ref_dec_hard drops the extra count from Clone.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            PASTE_CENTER_label:

                if (!(C_Mathematics.M_Near((double)(((C_Geometry.St_point)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Center_copied.Obj)).f_X), 0)) || !(C_Mathematics.M_Near((double)(((C_Geometry.St_point)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Center_copied.Obj)).f_Y), 0)))
                {
                    // Runs only when at least one coordinate of the copied point is not near 0, so
                    // a copy with both coordinates near zero pastes nothing, though the exit block
                    // still runs.
                    AL4.AL4_object.Object_assign_hard(ref Lo_St_satellite_param, C_Satellite_param.St_satellite_param.New().Obj);
                    // The selected record is cloned into a temporary, given a clone of the copied
                    // center, and a further clone is written back at the same index, so neither
                    // F_Center_copied nor the temporary is shared with the list; the main window's
                    // offsets are then set to the pasted center.
                    AL4.AL4_object.Object_assign_hard(ref Lo_St_satellite_param, ((Structure_any)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(
                        ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current())).Obj)).Clone().Obj);
                    Lo_St_satellite_param.Ref_dec_hard();
                    AL4.AL4_object.Object_assign_hard(ref ((C_Satellite_param.St_satellite_param)(Lo_St_satellite_param.Obj.write)).f_Center_gal, ((Structure_any)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Center_copied.Obj)).Clone().Obj);
                    ((C_Satellite_param.St_satellite_param)(Lo_St_satellite_param.Obj)).f_Center_gal.Ref_dec_hard();
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_All_satellites.set_obj((int)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current()), ((Structure_any)(((Structure_any)(Lo_St_satellite_param.Obj)).Clone().Obj)).Clone());
                    ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Offset_x = (double)(((C_Geometry.St_point)(((C_Satellite_param.St_satellite_param)(Lo_St_satellite_param.Obj)).f_Center_gal.Obj)).f_X);
                    ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Offset_y = (double)(((C_Geometry.St_point)(((C_Satellite_param.St_satellite_param)(Lo_St_satellite_param.Obj)).f_Center_gal.Obj)).f_Y);
                }

                goto M_menu_item_label_EXIT_SELECT;

            /////
            USE_24_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Use_bitmaps_24 = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Use_bitmaps_24);

                // Boolean options such as this one flip on each selection; none of them redraws
                // directly, the exit block does that.
                goto M_menu_item_label_EXIT_SELECT;
             /////
            ALL_CENTERS_HERE_label:

                Lo_i = (long)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current()) + 1;
                // Every record after the selected one, from index M_Current + 1 to Count - 1, gets
                // its center set to the main window's current offset; the selected record and
                // those before it keep theirs. With 5 records and record 1 selected, records 2, 3
                // and 4 change; with the last one selected the loop does nothing.
                Lo_current = ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Count - 1;
                // Count - 1 plus one is Count, the exclusive upper bound of the loop.
                Lo_current++;
                // Each updated record is cloned back into its slot after its center fields are
                // written in place.
                for (Lo_t = Lo_i; Lo_t < Lo_current; Lo_t++)
                {
                    ((C_Geometry.St_point)(((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj)).f_Center_gal.Obj.write)).f_X = (double)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Offset_x);
                    ((C_Geometry.St_point)(((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj)).f_Center_gal.Obj.write)).f_Y = (double)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Offset_y);
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_All_satellites.set_obj((int)(Lo_t), ((Structure_any)(((Structure_any)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj)).Clone().Obj)).Clone());
                }

                goto M_menu_item_label_EXIT_SELECT;

            /////
            AUTO_SPEED_V1_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Auto_final_speed = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Auto_final_speed);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            CTRL_TO_CHANGE_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Control_to_change = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Control_to_change);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            ODD_CELLS_LINES_label:

                if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Cell_lines == 1)
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Cell_lines = 0;
                }
                else
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Cell_lines = 1;
                }

                // F_Cell_lines holds 0, 1 or 2 for the odd and even aliases together: choosing odd
                // while even is on switches directly to 1, and choosing the active one again
                // clears it to 0.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            EVEN_CELLS_LINES_label:

                if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Cell_lines == 2)
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Cell_lines = 0;
                }
                else
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Cell_lines = 2;
                }

                // From 1 this switches directly to 2; from 2 it clears to 0.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            NO_ORBITS_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Draw_orbits = 0;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            CUR_ORBIT_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Draw_orbits = 1;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            ALL_ORBITS_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Draw_orbits = 2;

                // The three orbit aliases set fixed values 0, 1 and 2 rather than toggling, so
                // choosing the current one again changes nothing.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            ROT_TOGETHER_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Rotate_together = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Rotate_together);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SAVE_POS_label:

                AL4.AL4_object.Object_assign_hard(ref Lo_St_Config, C_Config.M_New_write_config("PlasmaTides", (int)(0), "sizes").Obj);
                // The write config under 'PlasmaTides', section 'sizes', keeps saved positions in
                // keys POS_0 to POS_9; a new save shifts existing entries one key later and puts
                // the current position at POS_0.
                Lo_St_Config.Ref_dec_hard();
                // The loop runs from 9 down to 1 so each value is copied one key later before its
                // own key is overwritten: POS_8 goes to POS_9 first, then POS_7 to POS_8, and so
                // on. The old POS_9 value is replaced, and a missing earlier key leaves the later
                // one as it was.
                for (Lo_j = 9; Lo_j > 0; Lo_j--)
                {
                    if (((C_Config)(Lo_St_Config.Obj)).Do.M_Present("POS_" + AL4.AL4_system.Str((double)(Lo_j - 1))))
                    {
                        Lo_s = ((C_Config)(Lo_St_Config.Obj)).Do.M_Str((string)("POS_" + AL4.AL4_system.Str((double)(Lo_j - 1))));
                        ((C_Config)(Lo_St_Config.Obj)).Do.M_Set_s((string)("POS_" + AL4.AL4_system.Str((double)(Lo_j))), (string)(Lo_s));
                    }
                }
                ((C_Config)(Lo_St_Config.Obj)).Do.M_Set_s((string)("POS_0"), (string)(AL4.AL4_system.Str((double)(C_Canvas.M_Points_to_pixels(
                                                      ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Left())))
                                                      + " " + AL4.AL4_system.Str((double)(C_Canvas.M_Points_to_pixels(((C_Main_plasma_tides)(
                                                        ((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Top()))) + " "
                                                      + AL4.AL4_system.Str((double)(C_Canvas.M_Points_to_pixels(
                                                            ((C_Paintbox)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_PBox.Obj)).Do.M_Width())))
                                                      + " " + AL4.AL4_system.Str((double)(C_Canvas.M_Points_to_pixels(((C_Paintbox)(
                                                        ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_PBox.Obj)).Do.M_Height())))));

                // POS_0 is written as four space-separated pixel values: the main window's left
                // and top, then the width and height of its paint box F_PBox rather than of the
                // whole window; the POS_ block reads them back in that order.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            COPY_TABLE_label:

                THIS.Do.M_copy_to_table();

                // Table copy and paste are delegated and return directly, so neither triggers the
                // exit block's redraw or settings save.
                return;

            /////
            PASTE_TABLE_label:

                THIS.Do.M_paste_from_table();

                return;

            /////
            RESET_label:

                if (!(THIS.Do.M_ask((string)(AL4.AL4_system.Localize_str[167 + C_Satellite_param.First_localize_item_C_Satellite_param]))))
                {
                    // Declining the confirmation returns without changing anything and skips the
                    // exit block.
                    return;
                }
                Lo_i = ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Count - 1;
                // Lo_j is set to 1 and then decremented, ending at 0, the bound the deletion loop
                // stops above.
                Lo_j = 1;
                Lo_j--;
                // Deletes records from the last index down to 1, keeping record 0; the combo then
                // gets the single item '1' and M_fill_combos runs while only that record remains.
                for (Lo_current = Lo_i; Lo_current > Lo_j; Lo_current--)
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Del_struc((int)(Lo_current));
                }
                ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Set_items((string)("1"));
                // After the combos are filled the list is cleared anyway and rebuilt from one new
                // record whose fields are parsed from the form's edit boxes.
                THIS.Do.M_fill_combos();
                ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Clear();
                // The fresh record takes period, cone angle, rotation, inclination, starting
                // angle, both speeds, both deviations and both activity times from the edits'
                // current texts via M_Real, while eccentricity is fixed at 0.5.
                AL4.AL4_object.Object_assign_hard(ref Lo_temp, C_Satellite_param.St_satellite_param.New().Obj);
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_Period = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Period_rot.Obj)).Do.M_Text()));
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_Eccentricity = 0.5;
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_Cone_a = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Cone_angle.Obj)).Do.M_Text()));
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_Rotate = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Rotate_proj.Obj)).Do.M_Text()));
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_Inclin = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Inclination.Obj)).Do.M_Text()));
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_StartA = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Starting_angle.Obj)).Do.M_Text()));
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_SpeedK = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Plasma_speed.Obj)).Do.M_Text()));
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_FinalK = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Final_plasma_speed.Obj)).Do.M_Text()));
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_Deviation = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Deviation_angle.Obj)).Do.M_Text()));
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_Deviation_final = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Final_deviation.Obj)).Do.M_Text()));
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_Activity = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Activity_time.Obj)).Do.M_Text()));
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_Last_act = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Last_activity.Obj)).Do.M_Text()));
                // Its center is set to (0.5, 0.5), and a clone of the record is added as the
                // list's new entry.
                AL4.AL4_object.Object_assign_hard(ref ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj.write)).f_Center_gal, C_Geometry.M_Pt((double)(0.5), (double)(0.5)).Obj);
                ((C_Satellite_param.St_satellite_param)(Lo_temp.Obj)).f_Center_gal.Ref_dec_hard();
                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_All_satellites.Add(((Structure_any)(Lo_temp.Obj)).Clone());
                // The caption is reset and the main window rescaled before the exit block redraws
                // it.
                THIS.Do.M_Set_caption((string)("Satellite /galaxy parameters"));
                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Rescale();

                goto M_menu_item_label_EXIT_SELECT;

            /////
            EACH_10000_Y_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Each_10000_years = 10000;

                // F_Each_10000_years takes a fixed value from each alias here and in the blocks
                // below: the EACH_*_Y aliases store positive numbers, EACH_0 stores 0 and the *_LY
                // aliases store negative ones, with 1000_3000_LY storing -4000.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            EACH_5000_Y_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Each_10000_years = 5000;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            EACH_3000_Y_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Each_10000_years = 3000;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            EACH_2000_Y_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Each_10000_years = 2000;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            EACH_1000_Y_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Each_10000_years = 1000;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            EACH_0_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Each_10000_years = 0;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            a500_LY_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Each_10000_years = -500;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            a1000_LY_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Each_10000_years = -1000;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            a5000_LY_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Each_10000_years = -5000;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            a1000_3000_LY_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Each_10000_years = -4000;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            DONT_DRAW_DARK_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Dont_draw_dark = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Dont_draw_dark);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            BRIGHT_BY_K_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Bright_by_plasma_speed = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Bright_by_plasma_speed);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            GRAB_MARKERS_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Grab_markers = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Grab_markers);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            START_PROJ_TOGETHER_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Start_proj_together = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Start_proj_together);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            COMPENSATE_SPEED_BY_PERIOD_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Compensate_speed = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Compensate_speed);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            COMPENSATE_BOXWIDTH_MASSSMBH_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Compensate_box = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Compensate_box);
                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Compensate_periods = false;

                // Box-width compensation and period compensation exclude each other: toggling this
                // one always clears F_Compensate_periods, whichever way it toggled.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            COMPENSATE_PERIODS_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Compensate_periods = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Compensate_periods);
                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Compensate_box = false;

                // The reverse rule: toggling periods clears F_Compensate_box, so after either
                // alias at most one of the two flags is true.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            PLASMA_SPEED_ALTER_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Alter_plasma_speed = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Alter_plasma_speed);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            NO_GLOVE_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Glove = 0;

                // F_Glove is one mode number, 0 to 5, shared by the three glove aliases and the
                // three dark aliases, so picking any of them replaces the previous choice instead
                // of combining with it.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            GLOVE_ALL_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Glove = 1;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            GLOVE_CUR_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Glove = 2;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            DARK_ALL_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Glove = 3;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            DARK_CUR_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Glove = 4;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            DARK_SHADOW_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Glove = 5;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            GRAB_ROT_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Grab_rotated = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Grab_rotated);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            DRAW_LINES_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Draw_as = 0;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            DRAW_DOTS_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Draw_as = 1;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            DRAW_DOTS_AND_LINES_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Draw_as = -1;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            AS_POLUGONS_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Draw_as = 2;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            AS_ZIGZAG_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Draw_as = 3;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            AS_ZIFZAG_5_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Draw_as = 4;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            BOTH_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Which_spirals = 0;

                // F_Which_spirals: both 0, one 1, two 2, and both with the second lightened 3.
                goto M_menu_item_label_EXIT_SELECT;

            /////
            ONE_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Which_spirals = 1;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            TWO_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Which_spirals = 2;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            BOTH_2ND_LIGHTENED_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Which_spirals = 3;

                goto M_menu_item_label_EXIT_SELECT;

            /////
            a3D_FLY_RMB_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Rmb_3D_fly = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Rmb_3D_fly);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            CALC_DIFF_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Calc_bright_diff = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Calc_bright_diff);
                // Turning the flag on creates a new C_Calculations_diff each time, replacing any
                // window held before, and wires its weak main and screen links before CONSTRUCT
                // and M_Show.
                if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Calc_bright_diff)
                {
                    AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Calculations_diff, C_Calculations_diff.New().Obj);
                    AL4.AL4_object.Object_assign_weak(ref ((C_Calculations_diff)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Calculations_diff.Obj.write)).F_Main_, ((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj);
                    AL4.AL4_object.Object_assign_weak(ref ((C_Calculations_diff)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Calculations_diff.Obj.write)).F_Screen_, ((C_Satellite_param)(THIS.hard_link.Obj)).F_Screen_.Obj);
                    ((C_Calculations_diff)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Calculations_diff.Obj)).Do.CONSTRUCT();
                    ((C_Calculations_diff)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Calculations_diff.Obj)).Do.M_Show();
                }
                else
                {
                    // Turning it off releases the main window's hold by assigning the none object.
                    AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Calculations_diff, C_Calculations_diff.NoneObj_C_Calculations_diff.hard_link.Obj);
                }

                goto M_menu_item_label_EXIT_SELECT;

            /////
            RETROSPECTIVE_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Retrospective = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Retrospective);
                // Switching retrospective on also raises F_Once_Retrospective; switching it off
                // leaves that second flag as it is.
                if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Retrospective)
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Once_Retrospective = true;
                }

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCALE_ROTATE_ALL_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Scale_rotate_spirals = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_rotate_spirals);
                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Scale_up_shift = false;
                // Toggling scale-rotate always clears scale-up-shift and releases the main
                // window's cached image.
                AL4.AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Cache_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
                // F_in_construct is raised while the two labels are rewritten and restored in
                // finally to the value saved here, even if setting a label throws.
                Lo_in_construct = ((C_Satellite_param)(THIS.hard_link.Obj)).F_in_construct;
                try
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_in_construct = true;
                    // The label pair is picked by mode: localized items 73 and 74 for
                    // scale-rotate, 75 and 76 for scale-up-shift, 77 and 78 when neither is on,
                    // each offset by First_localize_item_C_Satellite_param.
                    if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_rotate_spirals)
                    {
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_RotateImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[73 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_ScaleImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[74 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                    }
                    else if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_up_shift)
                    {
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_RotateImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[75 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_ScaleImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[76 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                    }
                    else
                    {
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_RotateImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[77 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_ScaleImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[78 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                    }

                }
                finally
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_in_construct = Lo_in_construct;
                }
                goto M_menu_item_label_EXIT_SELECT;

            /////
            SCALEUP_SHIFT_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Scale_up_shift = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_up_shift);
                // Scale-up-shift clears scale-rotate only when it turns on; turning it off leaves
                // scale-rotate as it was.
                if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_up_shift)
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Scale_rotate_spirals = false;
                }
                // The same label refresh as in SCALE_ROTATE_ALL, with F_in_construct saved, raised
                // and restored the same way.
                Lo_in_construct = ((C_Satellite_param)(THIS.hard_link.Obj)).F_in_construct;
                try
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_in_construct = true;
                    if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_rotate_spirals)
                    {
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_RotateImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[73 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_ScaleImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[74 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                    }
                    else if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_up_shift)
                    {
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_RotateImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[75 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_ScaleImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[76 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                    }
                    else
                    {
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_RotateImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[77 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                        ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_ScaleImage.Obj)).Do.M_Set_text((string)(AL4.AL4_system.Localize_str[78 + C_Satellite_param.First_localize_item_C_Satellite_param]));
                    }

                }
                finally
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_in_construct = Lo_in_construct;
                }
                goto M_menu_item_label_EXIT_SELECT;

            /////
            CONTROL_TO_DRAG_CENTER_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Control_drag_center = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Control_drag_center);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SHOW_CONE_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_cone = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Show_cone);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            SHOW_DEVIATION_label:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Show_deviations = !(((C_Satellite_param)(THIS.hard_link.Obj)).F_Show_deviations);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            UNSCALE_IMAGE_label:

                Lo_k = AL4.AL4_system.Safe_div(100, (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_image.Obj)).Do.M_Text())));
                // Lo_k is 100 divided by the scale edit's value and Lo_da is the rotation edit's
                // value; the loop folds both into every record before the image's own scale and
                // rotation are reset below. Period, activity and last activity are multiplied by
                // Lo_k to the power 3/2 and the record's rotation is reduced by Lo_da. With scale
                // 400, Lo_k is 0.25 and 0.25^(3/2) is 0.125, so a period of 80 becomes 10.
                Lo_da = (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Rotate_image.Obj)).Do.M_Text()));
                Lo_current = 0;
                // Every record, index 0 to Count - 1, is updated in place and then cloned back
                // into its slot.
                for (Lo_t = Lo_current; Lo_t < ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Count; Lo_t++)
                {
                    ((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj.write)).f_Period = (double)(((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj)).f_Period * C_Mathematics.M_Pow((double)(Lo_k), AL4.AL4_system.Safe_div(
                                                    (double)(3), (double)(2))));
                    ((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj.write)).f_Activity = (double)(((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj)).f_Activity * C_Mathematics.M_Pow((double)(Lo_k), AL4.AL4_system.Safe_div(
                                                     (double)(3), (double)(2))));
                    ((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj.write)).f_Last_act = (double)(((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj)).f_Last_act * C_Mathematics.M_Pow((double)(Lo_k), AL4.AL4_system.Safe_div(
                                                       (double)(3), (double)(2))));
                    ((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj.write)).f_Rotate = (double)(((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj)).f_Rotate - Lo_da);
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_All_satellites.set_obj((int)(Lo_t), ((Structure_any)(((Structure_any)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(Lo_t)).Obj)).Clone().Obj)).Clone());
                }
                // F_setting_spiral is raised while the current image's scale slot is set to 100,
                // its rotation slot to 0 and the two edits to '100' and '0', then restored to its
                // saved value in finally.
                Lo_setting_spiral = ((C_Satellite_param)(THIS.hard_link.Obj)).F_setting_spiral;
                try
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_setting_spiral = true;
                    ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_All_scales.set_real((int)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image), 100);
                    ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_All_rotations.set_real((int)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image), 0);
                    ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_image.Obj)).Do.M_Set_text((string)("100"));
                    ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Rotate_image.Obj)).Do.M_Set_text((string)("0"));

                }
                finally
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_setting_spiral = Lo_setting_spiral;
                }
                // M_selected_satellite runs after the flag is restored, on the already updated
                // records.
                THIS.Do.M_selected_satellite();

                goto M_menu_item_label_EXIT_SELECT;

            /////
            DEL_SPIRAL_label:

                if (!(THIS.Do.M_ask((string)("Spiral number " + ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Text() + " will be deleted. Continue?"))))
                {
                    // Declining keeps the record and skips the exit block.
                    return;
                }
                // The index is captured before deletion so the combo can reselect at or near the
                // same place afterwards.
                Lo_current = ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current();
                // Lo_strings is emptied before use and cleared again after the deletion, so the
                // rebuilt list holds only the new item texts.
                Lo_strings.Delete_range(0, int.MaxValue);
                ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Del_struc((int)(Lo_current));
                Lo_strings.Clear();
                Lo_j1 = 0;
                Lo_j2 = ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Count - 1;
                Lo_j2++;
                // The combo items become '1' up to the new Count, one per remaining record. The
                // selection is then the smaller of the old index and Count - 1: deleting index 3
                // of 4 records selects index 2, the new last one, while deleting an earlier record
                // keeps the same index, now holding the next record.
                for (Lo_j = Lo_j1; Lo_j < Lo_j2; Lo_j++)
                {
                    Lo_strings.Add(AL4.AL4_system.Str((double)(Lo_j + 1)));
                }
                ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Set_array((DynAStr)(Lo_strings));
                ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Select(C_Sorting.M_Min1(Lo_current,
                        ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Count() - 1));

                goto M_menu_item_label_EXIT_SELECT;

            /////
            DEL_RIGHT_label:

                if (!(THIS.Do.M_ask((string)("Spirals from " + ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Text() + " yo the end will be deleted. (total " + AL4.AL4_system.Str(
                                      (double)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Count - ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current()))
                                  + "). Continue?"))))
                {
                    // Declining deletes nothing and skips the exit block; the prompt reports Count
                    // minus the selected index as the number to delete.
                    return;
                }
                Lo_i = ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Count - 1;
                // Records are removed from the last index down to the selected index inclusive,
                // since the loop stops above M_Current - 1. With 6 records and index 2 selected,
                // indices 5, 4, 3 and 2 go, leaving 2, which matches the total of 4 shown in the
                // prompt.
                Lo_j1 = (long)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current()) - 1;
                for (Lo_current = Lo_i; Lo_current > Lo_j1; Lo_current--)
                {
                    ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Del_struc((int)(Lo_current));
                    // After each single deletion the combo's items are rebuilt from the shrunken
                    // Count and the selection is set to the smaller of Lo_current and the new last
                    // index, so the selection follows the shrinking list.
                    Lo_strings.Clear();
                    Lo_j2 = 0;
                    Lo_t = ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Count - 1;
                    Lo_t++;
                    for (Lo_j = Lo_j2; Lo_j < Lo_t; Lo_j++)
                    {
                        Lo_strings.Add(AL4.AL4_system.Str((double)(Lo_j + 1)));
                    }
                    ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Set_array((DynAStr)(Lo_strings));
                    ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Select(C_Sorting.M_Min1(
                            Lo_current, ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Count() - 1));
                }

                goto M_menu_item_label_EXIT_SELECT;

            /////
            MOVE_UP_label:

                AL4.AL4_object.Object_assign_hard(ref Lo_temp1, C_Satellite_param.St_satellite_param.New().Obj);
                // The selected record is cloned into Lo_temp1 before it is removed, then a clone
                // of that copy is inserted one slot earlier and the combo selection follows it.
                // With record 3 selected, it is removed from 3 and inserted at 2, swapping places
                // with the record that was at 2.
                AL4.AL4_object.Object_assign_hard(ref Lo_temp1, ((Structure_any)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(
                    ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current())).Obj)).Clone().Obj);
                // Drops the count added by Clone, leaving Lo_temp1 as the holder until finally
                // discards it.
                Lo_temp1.Ref_dec_hard();
                ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Del_struc((int)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current()));
                ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Insert((int)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current() - 1), ((Structure_any)(Lo_temp1.Obj)).Clone());
                ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Select(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current() - 1);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            MOVE_DOWN_label:

                AL4.AL4_object.Object_assign_hard(ref Lo_temp1, ((Structure_any)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(
                    ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current())).Obj)).Clone().Obj);
                // The same clone, remove and insert as MOVE_UP, but at M_Current + 1. With record
                // 1 of 4 selected, it is removed, the old record 2 shifts to 1, and inserting at 2
                // puts the moved record after it, a swap with its successor.
                Lo_temp1.Ref_dec_hard();
                ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Del_struc((int)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current()));
                ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Insert((int)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current() + 1), ((Structure_any)(Lo_temp1.Obj)).Clone());
                ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Select(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current() + 1);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            POS_label:

                AL4.AL4_object.Object_assign_hard(ref Lo_St_Config, C_Config.M_New_read_config("PlasmaTides", (int)(0), "sizes").Obj);
                // Reads the same 'PlasmaTides' 'sizes' section that SAVE_POS writes.
                Lo_St_Config.Ref_dec_hard();
                // Cleared before the split fills it. The saved width and height are paint-box
                // sizes, so below each is converted to points and the window's current surplus
                // over its paint box is added: a window 20 points wider than F_PBox gets the
                // converted saved width plus 20. The size is applied before the position.
                Lo_menu_params.Delete_range(0, int.MaxValue);
                // The text after '_' in the alias names the key, so POS_3 reads POS_3, and its
                // value splits on spaces into left, top, width and height in pixels, the order
                // SAVE_POS stored them.
                C_String_functions.M_Split(Lo_menu_params, ((C_Config)(Lo_St_Config.Obj)).Do.M_Str("POS_" + C_String_functions.M_After(((C_Satellite_param)(THIS.hard_link.Obj)).F_menu_alias, "_")), " ");
                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Set_size(
                    C_Canvas.M_Pixels_to_points(AL4.AL4_system.Int(Lo_menu_params.get_str(2)))
                        + ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Width()
                        - ((C_Paintbox)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_PBox.Obj)).Do.M_Width(),
                    C_Canvas.M_Pixels_to_points(AL4.AL4_system.Int(Lo_menu_params.get_str(3)))
                        + ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Height()
                        - ((C_Paintbox)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_PBox.Obj)).Do.M_Height(), 2);
                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Set_position(
                    C_Canvas.M_Pixels_to_points(AL4.AL4_system.Int(Lo_menu_params.get_str(0))),
                    C_Canvas.M_Pixels_to_points(AL4.AL4_system.Int(Lo_menu_params.get_str(1))), 2);

                goto M_menu_item_label_EXIT_SELECT;

            /////
            AFTER_label:

                Lo_j = AL4.AL4_system.Int(C_String_functions.M_After(((C_Satellite_param)(THIS.hard_link.Obj)).F_menu_alias, "_"));
                // The number after '_' is the target index Lo_j; the selected record is cloned
                // before its removal.
                AL4.AL4_object.Object_assign_hard(ref Lo_temp1, ((Structure_any)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(
                    ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current())).Obj)).Clone().Obj);
                Lo_temp1.Ref_dec_hard();
                // When the target lies before the selected record it is raised by one so the
                // record lands right after the record at that index; when it lies after, removal
                // already shifts that record down one, so inserting at Lo_j lands just after it.
                // With record 5 selected, AFTER_2 inserts at 3; with record 1 selected, AFTER_4
                // inserts at 4, behind the record that moved from 4 to 3.
                if (Lo_j < ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current())
                {
                    Lo_j++;
                }
                ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Del_struc((int)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current()));
                ((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.Insert((int)(Lo_j), ((Structure_any)(Lo_temp1.Obj)).Clone());
                ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Select(Lo_j);

                goto M_menu_item_label_EXIT_SELECT;
        /////
        M_menu_item_label_EXIT_SELECT:

                ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_need_invalidate = true;
                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Invalidate();

                // Reached by every block that does not return, unknown aliases included, after the
                // redraw request above. The screenshot scale, the line width parsed from
                // F_Edit_line_w and the transparency combo's index are written to the
                // 'Multi-spiral-model' config, so these three settings are saved after each such
                // menu action.
                AL4.AL4_object.Object_assign_hard(ref Lo_St_Config, C_Config.M_New_write_config("Multi-spiral-model", (int)(0), "").Obj);
                // Drops the extra count from the config factory, the same pattern used after each
                // assignment of a new object in this method.
                Lo_St_Config.Ref_dec_hard();
                ((C_Config)(Lo_St_Config.Obj)).Do.M_Set_i((string)("SCREENSHOT_SCALE"), ((C_Satellite_param)(THIS.hard_link.Obj)).F_Screenshot_scale);
                ((C_Config)(Lo_St_Config.Obj)).Do.M_Set_r((string)("LINE_WIDTH"), (double)(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Edit_line_w.Obj)).Do.M_Text())));
                ((C_Config)(Lo_St_Config.Obj)).Do.M_Set_i((string)("TRANSPARENCY"), ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Transparency_sel.Obj)).Do.M_Current());
            }
            catch (System.OutOfMemoryException e)
            {
                // Only out-of-memory and too-deep-recursion exceptions are caught here; any other
                // exception propagates, with finally still cleaning up.
                AL4_system.Any_exception(e); // debug
                // Rethrown while the counter, not yet lowered by finally, shows more than one
                // active call, so an outer counted call sees it; otherwise it is logged and
                // swallowed and the menu action ends without the exit block.
                if (AL4_system.Recursion_counter > 1) throw; // forward exception
                return;
            }
            catch (AL4.TooDeepRecursionException e)
            {
                // The same policy for the recursion exception, which a nested counted call can
                // throw from its guard.
                AL4_system.Any_exception(e); // debug
                if (AL4_system.Recursion_counter > 1) throw; // forward exception
                return;
            }
            finally
            {
                // Runs on every exit after the guard, returns included, balancing the increment
                // and releasing the locals: the config reference is dropped, the three record
                // temporaries discarded and the two string arrays emptied.
                AL4_system.Recursion_counter--;
                Lo_St_Config.Ref_dec_hard();
                Lo_St_satellite_param.Discard_struct();
                Lo_strings.Clear();
                Lo_temp.Discard_struct();
                Lo_temp1.Discard_struct();
                Lo_menu_params.Clear();
            }
        }
    }
}
