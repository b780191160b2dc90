using AL4;

namespace EvviTor
{
  public partial class Methods_C_Stamp_parameters : Methods_C_Form_common
  {
#if PIECE_COPY_OF_THIS
    public C_Stamp_parameters THIS
    {
      get
      {
        return (( C_Stamp_parameters ) context);
      }
    }
#endif
    
    public override
    void  M_click()
    {
        // Guard against runaway re-entry. The counter is checked before it is raised, so the limit
        // applies to the nesting depth already reached. The finally block lowers it again on every
        // exit path, including the early returns.
        if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
        {
          throw new AL4.TooDeepRecursionException();
        }
        AL4.AL4_system.Recursion_counter++;
        AL4.Ref_obj shifted = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
        AL4.Ref_obj origin = C_Geometry.St_point.New();
        long count = 0L;
        long value = 0L;
        bool make_backup = false;
        long slot = 0L;
        AL4.Ref_obj post_combo = C_Combo.NoneObj_C_Combo.hard_link;
        long index = 0L;
        long lower = 0L;
        AL4.Ref_obj old_image = C_Bitmap.NoneObj_C_Bitmap.hard_link;
        AL4.Ref_obj restored = C_Bitmap.NoneObj_C_Bitmap.hard_link;
        AL4.Ref_obj restored_24 = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
        long file_number = 0L;
        AL4.Ref_obj restore_origin = C_Geometry.St_point.New();
        AL4.Ref_obj image = C_Bitmap.NoneObj_C_Bitmap.hard_link;
        AL4.Ref_obj overlay = C_Bitmap.NoneObj_C_Bitmap.hard_link;
        AL4.Ref_obj scaled = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
        AL4.Ref_obj image_origin = C_Geometry.St_point.New();
        AL4.Ref_obj overlay_origin = C_Geometry.St_point.New();
        long position = 0L;
        long offset = 0L;
        long column = 0L;
      try
      {
        try
        {
          int alias_case = -1;
          string alias = THIS.Do.M_sender_alias();
          // Dispatch first on the first character of the sender alias, then compare the full
          // string. An empty or unknown alias leaves alias_case at -1, and no branch runs.
          switch(string.IsNullOrEmpty(alias) ? '\0' : alias [0])
          {
            case 'S':
            if(alias == "SHIFT_COMMANDS") alias_case = 0;
            break;
            case 'T':
            if(alias == "TRANSPARENCY_ON_OFF") alias_case = 1;
            break;
            case 'I':
            if(alias == "INC_DEC_SHIFT") alias_case = 2;
            break;
            case 'B':
            if(alias == "BUTTON_STAMP") alias_case = 3;
            break;
            case 'R':
            // All three post-processing buttons share one branch. The slot number is taken from
            // the last character of the alias further down.
            if(alias == "RUN_POST_PROCESS_3") alias_case = 3;
            else if(alias == "RUN_POST_PROCESS_1") alias_case = 3;
            else if(alias == "RUN_POST_PROCESS_2") alias_case = 3;
            break;
            case 'C':
            if(alias == "COPY_BITMAP") alias_case = 4;
            break;
          }
          switch(alias_case)
          {
            case 0:
            // Build a 24-bit copy of the current image at the same size. The shift is applied to
            // this copy, which then replaces the image in the list.
            AL4.AL4_object.Object_assign_hard ( ref shifted, C_Bitmap_direct.M_New_bitmap_direct(( ( C_Bitmap ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Image . Obj ) . F_Width, ( ( C_Bitmap ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Image . Obj ) . F_Height, 24 ) . Obj ) ;
            // Drop the extra reference held since creation. The release in finally then balances
            // the remaining one.
            shifted . Ref_dec_hard () ;
            AL4.AL4_object.Object_assign_hard ( ref origin, C_Geometry.St_point.New().Obj ) ;
            ( ( C_Geometry.St_point ) ( origin.Obj.write ) ) . f_X = 0.0 ;
            ( ( C_Geometry.St_point ) ( origin.Obj.write ) ) . f_Y = 0.0 ;
            ( ( C_Bitmap ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Image . Obj ) . Do.M_Draw( ( ( C_Bitmap_direct ) ( shifted.Obj ) ) . Do.M_Canvas(), origin ) ;
            int direction_case = -1;
            // An unrecognised direction shifts nothing. The copy still replaces the image, and the
            // command is still logged.
            string direction = ( ( C_Paint_turtle ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Shift_commands . Obj ) . F_Current;
            switch(string.IsNullOrEmpty(direction) ? '\0' : direction [0])
            {
              case 'L':
              if(direction == "Left") direction_case = 0;
              break;
              case 'R':
              if(direction == "Right") direction_case = 1;
              break;
              case 'U':
              if(direction == "Up") direction_case = 2;
              break;
              case 'D':
              if(direction == "Down") direction_case = 3;
              break;
            }
            switch(direction_case)
            {
              case 0:
              // Left and Up use the negated multiplier. Right and Down use it as typed.
              THIS.Do.M_shift_horizontal( shifted , - AL4.AL4_system.Int ( ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Edit_multiplier . Obj ) . Do.M_Text() ) ) ;
              break;
              case 1:
              THIS.Do.M_shift_horizontal( shifted ,  AL4.AL4_system.Int ( ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Edit_multiplier . Obj ) . Do.M_Text() ) ) ;
              break;
              case 2:
              THIS.Do.M_shift_vertical( shifted , - AL4.AL4_system.Int ( ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Edit_multiplier . Obj ) . Do.M_Text() ) ) ;
              break;
              case 3:
              THIS.Do.M_shift_vertical( shifted ,  AL4.AL4_system.Int ( ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Edit_multiplier . Obj ) . Do.M_Text() ) ) ;
              break;
            }
            ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj . write ) . F_All_images . set_obj ((int ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Current_image , shifted ) ;
            ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . Do.M_Go_to_another_image() ;
            ( ( C_Progress ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Progress_1 . Obj ) . Do.M_Set_progress(0.0) ;
            // A trailing empty command is removed before the SHIFT entry is appended, so the log
            // does not keep a blank line in front of it.
            if("".Equals(( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Commands_s.get_str((int) ( ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Commands_s.Count - 1 ) ))) {
              count = ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Commands_s.Count;
              ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Commands_s . Delete((int) ( count - 1 ) ) ;
            }
            ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj . write ) . F_Commands_s.Add("SHIFT;" + ( ( C_Paint_turtle ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Shift_commands . Obj ) . F_Current + ";M=" + ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Edit_multiplier . Obj ) . Do.M_Text()) ;
            // Refresh the hint only after the command list has been changed.
            THIS.Do.M_hint_from_commands() ;
            break;
            case 1:
            value = AL4.AL4_system.Int ( ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Transparency_percents . Obj ) . Do.M_Text() ) ;
            // This is a toggle. A value of 0 becomes 50, and any other value, including text Int
            // reads as non-zero, becomes 0.
            if(value == 0) {
              ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Transparency_percents . Obj ) . Do.M_Set_text("50") ;
            }
            else {
              ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Transparency_percents . Obj ) . Do.M_Set_text("0") ;
            }
            break;
            case 2:
            value = AL4.AL4_system.Int ( ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Shift_final . Obj ) . Do.M_Text() ) ;
            int step_case = -1;
            string step = ( ( C_Paint_turtle ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Inc_dec_shift . Obj ) . F_Current;
            switch(string.IsNullOrEmpty(step) ? '\0' : step [0])
            {
              case 'D':
              if(step == "Decr") step_case = 0;
              break;
              case 'I':
              if(step == "Incr") step_case = 1;
              break;
            }
            switch(step_case)
            {
              case 0:
              ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Shift_final . Obj ) . Do.M_Set_text( AL4.AL4_system.Str ( ( double ) ( C_Sorting.M_Max1 ( value - 1, ( 0 - 1 ) + 1 ) ) ) ) ;
              break;
              case 1:
              ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Shift_final . Obj ) . Do.M_Set_text( AL4.AL4_system.Str ( ( double ) ( C_Sorting.M_Min1 ( value + 1, ( 255 - 1 ) + 1 ) ) ) ) ;
              break;
            }
            break;
            case 3:
            ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj . write ) ) . F_s_alias = THIS . Do.M_sender_alias() ;
            // Pressing the stamp button starts a new command log. The post-processing buttons
            // append to the existing one.
            if("BUTTON_STAMP".Equals(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_s_alias)) {
              ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Commands_s . Clear() ;
            }
            ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj . write ) ) . F_r_current = ( ( C_Paint_turtle ) ( AL4.AL4_system.As_obj ( THIS.Do.M_sender(), C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link ).Obj ) ) . F_Current ;
            // No backup is made when Ctrl is held on a post-processing button whose current choice
            // is Grayscale. No backup is made while F_Executing is non-zero either.
            make_backup = ( ! ( ( ( C_Form.St_key_info ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Key . Obj ) . f_Ctrl && ( C_String_functions.M_Starting(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_s_alias, "RUN_POST_PROCESS") && ( "Grayscale".Equals(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_r_current) ) ) ) ) && ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Executing == 0 ;
            // The slot comes from the last character of the alias, so RUN_POST_PROCESS_2 gives 2.
            // Only values 0 to 3 select a branch below. Any other value leaves post_combo as none.
            slot = AL4.AL4_system.Int ( AL4.AL4_system.Single_symbol ( ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_s_alias , ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_s_alias.Length - 1 ) ) ;
            long slot_value = slot;
            if( slot_value <= 3 && slot_value >= 0)
            switch((int ) slot_value)
            {
              case 0:
              // The CREATE entry records every stamp setting in one line. Nothing is added while
              // F_Executing is non-zero.
              if(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Executing == 0) {
                ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj . write ) . F_Commands_s.Add("CREATE;X=" + ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_X_offset . Obj ) . Do.M_Text() + ";Y=" + ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Y_offset . Obj ) . Do.M_Text() + ";V=" + ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Value . Obj ) . Do.M_Text() + ";S=" + ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Shift_final . Obj ) . Do.M_Text() + ";T=" + AL4.AL4_system.Str ( ( double ) ( ( C_Combo ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Stamp_type . Obj ) . Do.M_Current() ) + ";C=" + AL4.AL4_system.Str ( ( double ) ( ( C_Combo ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Convert_colors . Obj ) . Do.M_Current() ) + ";U=" + AL4.AL4_system.Str ( ( ( C_Checkbox ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Use_file . Obj ) . Do.M_Checked() ) + ";R=" + AL4.AL4_system.Str ( ( ( C_Checkbox ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Remove_old_stamp . Obj ) . Do.M_Checked() ) + ";r=" + AL4.AL4_system.Str ( ( ( C_Checkbox ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Recenter . Obj ) . Do.M_Checked() ) + ";24=" + AL4.AL4_system.Str ( ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Use_bitmaps_24 ) + ";D=" + AL4.AL4_system.Str ( ( double ) ( ( C_Combo ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Downscale_first . Obj ) . Do.M_Current() ) ) ;
              }
              break;
              case 1:
              AL4.AL4_object.Object_assign_hard ( ref post_combo, ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Post_processing_1 . Obj ) ;
              break;
              case 2:
              AL4.AL4_object.Object_assign_hard ( ref post_combo, ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Post_processing_2 . Obj ) ;
              break;
              case 3:
              AL4.AL4_object.Object_assign_hard ( ref post_combo, ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Post_processing_3 . Obj ) ;
              break;
            }
            // Only the post-processing slots set post_combo. Slot 0 skips this whole block.
            if(!AL4.AL4_system.Is_none ( post_combo )) {
              if("Undo".Equals(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_r_current)) {
                // Scan backwards from the last command down to index 1. Entry 0 is never checked
                // because the loop stops when index reaches lower, which is 0.
                index = ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Commands_s.Count - 1;
                lower = 1; 
                lower--;
                for(index = index; index > lower; index-- ) {
                  // The first match from the end marks where this slot's most recent entry begins.
                  if(C_String_functions.M_Starting(( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Commands_s.get_str((int ) ( index ) ), AL4.AL4_system.Str ( ( double ) ( slot ) ) + ";")) {
                    position = ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Commands_s.Count - 1;
                    offset = index; 
                    offset--;
                    // Delete from the end of the list back to the matching entry, inclusive. For
                    // example, with 6 commands and a match at 3, entries 5, 4 and 3 are removed.
                    for(position = position; position > offset; position-- ) {
                      ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Commands_s . Delete((int ) ( position ) ) ;
                    }
                    // Only the most recent matching entry and everything after it are removed.
                    break;
                  }
                }
              }
              else {
                ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj . write ) . F_Commands_s.Add( AL4.AL4_system.Str ( ( double ) ( slot ) ) + ";" + ( ( C_Combo ) ( post_combo.Obj ) ) . Do.M_Text() + ";M=" + ( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Edit_multiplier . Obj ) . Do.M_Text() + ";" + ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_r_current) ;
              }
            }
            THIS.Do.M_hint_from_commands() ;
            AL4.AL4_object.Object_assign_hard ( ref old_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj ) ;
            AL4.AL4_object.Object_assign_hard ( ref restored, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj ) ;
            AL4.AL4_object.Object_assign_hard ( ref restored_24, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link.Obj ) ;
            // Allocate both backup tables lazily, one entry per slot 0 to 3.
            if((( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file . Count == 0) {
              ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.Allocate(4) ;
              ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_24.Allocate(4) ;
            }
            // A slot's backup file name is chosen once and then reused on every later run of the
            // same slot.
            if("".Equals(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.get_str((int ) ( slot ) ))) {
              if(make_backup) {
                file_number = 0;
                count = 100; 
                count++;
                // Try Backstamp-0.png up to Backstamp-100.png and keep the first name that does
                // not exist. If all 101 names exist, the slot keeps Backstamp-100.png.
                for(file_number = file_number; file_number < count; file_number++ ) {
                  ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj . write ) ) . F_Back_file . set_str((int ) ( slot ) , C_String_functions.M_Trailing_slash( C_System_functions.M_Get_special_dir(26) ) + C_String_functions.M_Trailing_slash ( ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_App_name )) ;
                  if( ! C_File_path.M_Directory_exists(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.get_str((int ) ( slot ) ))) {
                    C_File_path.M_Create_dir(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.get_str((int ) ( slot ) ));
                  }
                  ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj . write ) ) . F_Back_file . set_str((int ) ( slot ) , ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.get_str((int ) ( slot ) ) + "Backstamp-" + AL4.AL4_system.Str ( ( double ) ( file_number ) ) + ".png") ;
                  if( ! C_File_path.M_Exists(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.get_str((int ) ( slot ) ))) {
                    break;
                  }
                }
              }
            }
            // Undo must not overwrite the backup it is about to restore from.
            if(! "Undo".Equals(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_r_current)) {
              if(make_backup) {
                // Record whether the saved image was 24-bit, so Undo can rebuild it in that form.
                C_Png.M_To_file(( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Image,( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.get_str((int ) ( slot ) ),100) ;
                ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj . write ) ) . F_Back_24 . set_bool((int ) ( slot ) , ! AL4.AL4_system.Is_none ( AL4.AL4_system.As_obj ( ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Image, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link ) )) ;
              }
            }
            // Grayscale is run through fixed button numbers. Ctrl selects 0, otherwise 2. The
            // recorded choice is renamed to Processing first.
            if(C_String_functions.M_Starting(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_s_alias, "RUN_POST_PROCESS") && "Grayscale".Equals(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_r_current)) {
              ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj . write ) ) . F_r_current = "Processing" ;
              if(( ( C_Form.St_key_info ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Key.Obj ) . f_Ctrl) {
                THIS.Do.M_Run_button(0) ;
              }
              else {
                THIS.Do.M_Run_button(2) ;
              }
              ( ( C_Paintbox ) ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Thumbnails . Obj ) . Do.M_Invalidate_all() ;
            }
            else if(C_String_functions.M_Starting(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_s_alias, "RUN_POST_PROCESS") && "Undo".Equals(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_r_current)) {
              // Undo does nothing when the slot has no backup file on disk.
              if(C_File_path.M_Exists(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.get_str((int ) ( slot ) ))) {
                // Keep the current image so it can be written to the same backup file after the
                // restore. A second Undo then swaps the two images back.
                AL4.AL4_object.Object_assign_hard ( ref old_image, ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Image . Obj ) ;
                ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj . write ) . F_All_images . set_obj ((int ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Current_image , C_Png.M_From_file( ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.get_str((int ) ( slot ) ),0 )) ;
                ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_All_images.get_obj((int ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Current_image ).Ref_dec_hard() ;
                // A 24-bit backup is redrawn into a new 24-bit bitmap and then replaces the plain
                // loaded one.
                if(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_24.get_bool((int ) ( slot ) )) {
                  AL4.AL4_object.Object_assign_hard ( ref restored, ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_All_images . get_obj ((int ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Current_image ) . Obj ) ;
                  AL4.AL4_object.Object_assign_hard ( ref restored_24, C_Bitmap_24.M_New_bitmap_24( ( ( C_Bitmap ) ( restored.Obj ) ) . F_Width, ( ( C_Bitmap ) ( restored.Obj ) ) . F_Height, ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Holder ).Obj ) ;
                  restored_24 . Ref_dec_hard () ;
                  AL4.AL4_object.Object_assign_hard ( ref restore_origin, C_Geometry.St_point.New().Obj ) ;
                  ( ( C_Geometry.St_point ) ( restore_origin.Obj.write ) ) . f_X = 0.0 ;
                  ( ( C_Geometry.St_point ) ( restore_origin.Obj.write ) ) . f_Y = 0.0 ;
                  ( ( C_Bitmap ) ( restored.Obj ) ) . Do.M_Draw( ( ( C_Bitmap_24 ) ( restored_24.Obj ) ) . Do.M_Canvas(), restore_origin ) ;
                  // Each pixel takes 3 bytes. The first two bytes of every pixel are set to 0 and
                  // the third is left as loaded. Rows are locked and written one at a time, and
                  // the byte offset starts again at 0 for each row.
                  offset = 0;
                  count = ( ( C_Bitmap_24 ) ( restored_24.Obj ) ) . F_Height - 1; 
                  count++;
                  for(position = 0; position < count; position++ ) {
                    ( ( C_Bitmap_24 ) ( restored_24.Obj ) ) . Do.M_Lock_rows(position, 1,true) ;
                    offset = 0;
                    value = ( ( C_Bitmap_24 ) ( restored_24.Obj ) ) . F_Width - 1; 
                    value++;
                    for(column = 0; column < value; column++ ) {
                      ( ( C_Bitmap_24 ) ( restored_24.Obj.write ) ) . F_Pixels . set_byte((int ) ( offset ) , 0) ;
                      ( ( C_Bitmap_24 ) ( restored_24.Obj.write ) ) . F_Pixels . set_byte((int ) ( offset + 1 ) , 0) ;
                      // Step to the next pixel. A 4-pixel row covers bytes 0 to 11.
                      offset = offset + 3;
                    }
                    ( ( C_Bitmap_24 ) ( restored_24.Obj ) ) . Do.M_Unlock(true) ;
                  }
                  ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj . write ) . F_All_images . set_obj ((int ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Current_image , restored_24 ) ;
                }
                // Write the replaced image to the backup file in the same format it had. The
                // 24-bit flag is then updated to match what was just written.
                if(! AL4.AL4_system.Is_none ( AL4.AL4_system.As_obj ( old_image, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link ) )) {
                  ( ( C_Bitmap_24 ) ( AL4.AL4_system.As_obj ( old_image, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link ).Obj ) ) . Do.M_To_png(( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.get_str((int ) ( slot ) )) ;
                }
                else {
                  C_Png.M_To_file(old_image,( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Back_file.get_str((int ) ( slot ) ),100) ;
                }
                ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj . write ) ) . F_Back_24 . set_bool((int ) ( slot ) , ! AL4.AL4_system.Is_none ( AL4.AL4_system.As_obj ( old_image, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link ) )) ;
                ( ( C_Holder_bitmaps ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Holder . Obj ) . Do.M_Delete(old_image) ;
                ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . Do.M_Go_to_another_image() ;
              }
            }
            else {
              // The combo position plus one is used as the button number, so the first entry runs
              // button 1.
              THIS.Do.M_Run_button(( ( C_Combo ) ( post_combo.Obj ) ) . Do.M_Current() + 1) ;
            }
            ( ( C_Paintbox ) ( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Thumbnails . Obj ) . Do.M_Invalidate_all() ;
            break;
            case 4:
            // While images are locked, neither saving nor copying happens.
            if(( ( C_Satellite_param ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Satellite_param . Obj ) . F_Locked_images) {
              return ;
            }
            AL4.AL4_object.Object_assign_hard ( ref image, ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Image . Obj ) ;
            // Shift saves to a file. Without Shift the current image goes to the clipboard as it
            // is.
            if(( ( C_Form.St_key_info ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Key.Obj ) . f_Shift) {
              if(! ( ( ( C_Dialog_file ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Dialog_file_save . Obj ) ) . Do.M_Select_file()) {
                return ;
              }
              // With a transparency above 0, the scaled preview is drawn over a 24-bit copy of the
              // image, and that composite is what gets saved.
              if(C_Mathematics.M_Real(( ( C_Edit ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Transparency_percents . Obj ) . Do.M_Text()) > 0) {
                AL4.AL4_object.Object_assign_hard ( ref scaled, THIS.Do.M_Make_scaled_prev2(). Obj ) ;
                scaled . Ref_dec_hard () ;
                AL4.AL4_object.Object_assign_hard ( ref overlay, scaled.Obj ) ;
                AL4.AL4_object.Object_assign_hard ( ref image, C_Bitmap.M_New_bitmap( ( ( C_Bitmap ) ( image.Obj ) ) . F_Width, ( (( C_Bitmap ) ( image.Obj ) ) . F_Height),24 ).Obj ) ;
                image . Ref_dec_hard () ;
                AL4.AL4_object.Object_assign_hard ( ref image_origin, C_Geometry.St_point.New().Obj ) ;
                ( ( C_Geometry.St_point ) ( image_origin.Obj.write ) ) . f_X = 0.0 ;
                ( ( C_Geometry.St_point ) ( image_origin.Obj.write ) ) . f_Y = 0.0 ;
                ( ( C_Bitmap ) ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . F_Image.Obj ) . Do.M_Draw( ( ( C_Bitmap ) ( image.Obj ) ) . Do.M_Canvas(), image_origin ) ;
                AL4.AL4_object.Object_assign_hard ( ref overlay_origin, C_Geometry.St_point.New().Obj ) ;
                ( ( C_Geometry.St_point ) ( overlay_origin.Obj.write ) ) . f_X = 0.0 ;
                ( ( C_Geometry.St_point ) ( overlay_origin.Obj.write ) ) . f_Y = 0.0 ;
                ( ( C_Bitmap ) ( overlay.Obj ) ) . Do.M_Draw( ( ( C_Bitmap ) ( image.Obj ) ) . Do.M_Canvas(), overlay_origin ) ;
              }
              int extension_case = -1;
              // The extension is lowercased first, so .JPG and .Png match. Any other extension
              // writes no file, yet the caption is still updated.
              string extension = C_String_functions.M_Lower( C_File_path.M_Ext ( ( ( C_Dialog_file ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Dialog_file_save . Obj ) . F_Filename ) );
              switch(string.IsNullOrEmpty(extension) ? '\0' : extension [0])
              {
                case '.':
                if(extension == ".jpg") extension_case = 0;
                else if(extension == ".png") extension_case = 1;
                break;
              }
              switch(extension_case)
              {
                case 0:
                // JPEG is written at quality 100.
                C_Jpeg.M_To_file(image,( ( C_Dialog_file ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Dialog_file_save . Obj ) . F_Filename,100) ;
                break;
                case 1:
                // A 24-bit image uses its own PNG writer. Other bitmaps go through the general PNG
                // writer.
                if(!AL4.AL4_system.Is_none ( AL4.AL4_system.As_obj ( image, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link ))) {
                  ( ( C_Bitmap_24 ) ( AL4.AL4_system.As_obj ( image, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link ).Obj ) ) . Do.M_To_png(( ( C_Dialog_file ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Dialog_file_save . Obj ) . F_Filename) ;
                }
                else {
                  C_Png.M_To_file(image,( ( C_Dialog_file ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Dialog_file_save . Obj ) . F_Filename,100) ;
                }
                break;
              }
              ( ( C_Main_plasma_tides ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Main_ . Obj ) . Do.M_Update_caption( C_File_path.M_Change_ext ( C_File_path.M_Extract_file_name(( ( C_Dialog_file ) ( ( C_Stamp_parameters ) ( THIS . hard_link . Obj ) ) . F_Dialog_file_save . Obj ) . F_Filename),"" )) ;
            }
            else {
              ( ( C_Bitmap ) ( image.Obj ) ) . Do.M_To_clipboard() ;
            }
            break;
          }
        }
        catch(System.OutOfMemoryException err)
        {
          AL4.AL4_system.Any_exception(err) ;
          // Rethrow only when this call is nested inside another, so that the outermost call
          // reports the error once and returns.
          if(AL4.AL4_system.Recursion_counter > 1) throw ;
          return ;
        }
        catch(AL4.TooDeepRecursionException recex)
        {
          AL4.AL4_system.Any_exception(recex) ;
          if(AL4.AL4_system.Recursion_counter > 1) throw ;
          return ;
        }
      }
      finally
      {
        // Release every local reference and point struct on each exit, including the early returns
        // in the copy branch.
        AL4.AL4_system.Recursion_counter--;
        shifted.Ref_dec_hard() ;
        origin . Discard_struct () ;
        post_combo.Ref_dec_hard() ;
        old_image.Ref_dec_hard() ;
        restored.Ref_dec_hard() ;
        restored_24.Ref_dec_hard() ;
        restore_origin . Discard_struct () ;
        image.Ref_dec_hard() ;
        overlay.Ref_dec_hard() ;
        scaled.Ref_dec_hard() ;
        image_origin . Discard_struct () ;
        overlay_origin . Discard_struct () ;
      }

    }
  }
}
