/*
 * Replays a list of recorded stamp and post-processing commands on the stamp parameter form, one
 * command per string, with fields separated by semicolons. A CREATE command writes each KEY=value
 * field into the matching edit, combo, checkbox or 24-bit flag, then runs the step chosen by the
 * last character of the form's alias. The commands 1, 2 and 3 each pick a post-processing combo,
 * its selection, an optional multiplier and a mode, then take the same Grayscale, Undo or
 * plain-run path. Undo swaps the current image with its backup PNG, so afterwards the file holds
 * the image that was replaced. While commands replay, F_Executing holds the 1-based number of the
 * running command and is restored afterwards, and after every command the views are invalidated
 * and processing reruns.
 */
namespace EvviTor
{
   using System;
   using AL4;
   
   public partial class Methods_C_Stamp_parameters: Methods_C_Form_common
   {
      /// <summary>
      /// X_Commands_s is read by index and its Count is checked again on each pass, so strings
      /// added to it during replay are also run. An empty list runs no command; it only saves and
      /// restores F_Executing.
      /// </summary>
      public virtual  void M_Execute_commands (ArrayStr X_Commands_s)
      {
         long command_index = 0;
         DynAStr fields = new DynAStr();
         long field_index = 0;
         string parameter = "";
         string value = "";
         // The locals start as the None objects so that the outer finally can release them on
         // every path, including when no command assigned them.
         Ref_obj Image_ = C_Bitmap.NoneObj_C_Bitmap.hard_link;
         Ref_obj Back_bitmap = C_Bitmap.NoneObj_C_Bitmap.hard_link;
         Ref_obj Back_24 = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
         bool make_backup = false;
         long backup_slot = 0;
         // Holds the post-processing combo from one command to the next. A CREATE whose slot is 0
         // leaves it as an earlier command of this run set it, or as the None combo.
         Ref_obj post_combo = C_Combo.NoneObj_C_Combo.hard_link;
         long backup_number = 0;
         // pos and pos2 are point structs used as the drawing origin when a backup is copied onto
         // a 24-bit bitmap. The finally discards them instead of dropping a reference.
         Ref_obj pos = C_Geometry.St_point.New();
         Ref_obj pos2 = C_Geometry.St_point.New();
         // yy, xx and bb serve the pixel loop of the numbered-command Undo path, and Y2, X2 and X
         // serve the same loop in the CREATE path. xx and X2 are byte offsets within a row, not
         // pixel columns.
         long yy = 0;
         long xx = 0;
         long bb = 0;
         string multiplier_field = "";
         long eq_pos = 0;
         long Y = 0;
         long X = 0;
         long Y2 = 0;
         long X2 = 0;
         try
         {
            // Saved before the inner try so that its finally can put back the caller's value even
            // when a command throws.
            long saved_executing = THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Executing;
            try
            {
               // Marks a replay in progress before any command runs. Each pass then replaces the
               // value with that command's number.
               THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Executing = 1;
               long command_loop_index = 0;
               // command_count equals Count, so the first test runs indexes 0 to Count-1. With
               // Count 0 neither test holds and the body never runs. Count is never negative, so
               // the second test never matches.
               long command_count = X_Commands_s.Count-1;
               command_count++;
               while ((command_count > 0 && command_loop_index <= X_Commands_s.Count - 1) || (command_count < 0 && command_loop_index >= X_Commands_s.Count - 1))
               {
                  command_index = command_loop_index;
                  // Example: the third string, at index 2, sets F_Executing to 3.
                  THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Executing = command_index+1;
                  // Emptied first so that no field of the previous command can remain in fields
                  // after the split.
                  fields.Delete_range(0,int.MaxValue);
                  // Example: "2;3;M=1.5;Grayscale" gives four fields: 2, 3, M=1.5 and Grayscale.
                  C_String_functions.M_Split(fields,X_Commands_s.get_str((int)(command_index)),";");
                  // Called for every string, after F_Executing has been set for it, including
                  // strings whose names match no command.
                  THIS.Do.M_hint_from_commands();
                  // Names match exactly and are case-sensitive. Any other name keeps -1, so no
                  // switch case runs, but the refresh steps after the switch still run for that
                  // command.
                  int command_case = -1;
                  string command_name = fields.get_str((int)(0));
                  if (command_name == "CREATE")
                  {
                     command_case = 0;
                  }
                  // The three numbered commands share one branch. The digit is read again inside
                  // it to pick the combo and the backup slot.
                  if (command_name == "1")
                  {
                     command_case = 1;
                  }
                  if (command_name == "2")
                  {
                     command_case = 1;
                  }
                  if (command_name == "3")
                  {
                     command_case = 1;
                  }
                  switch (command_case)
                  {
                     case 0:
                     {
                        // Field 0 is the command name, so parameters start at index 1. With only
                        // the name present the loop body never runs and every control keeps its
                        // value.
                        long field_loop_index = 1;
                        long field_count = fields.Count-1;
                        field_count++;
                        while ((field_count > 0 && field_loop_index <= fields.Count - 1) || (field_count < 0 && field_loop_index >= fields.Count - 1))
                        {
                           field_index = field_loop_index;
                           // Only the first character of a field picks the parameter. So "24=1" is
                           // read as key 2 and reaches the 24-bit flag, and a field whose first
                           // character matches no key is ignored.
                           parameter = AL4.AL4_system.Single_symbol(fields.get_str((int)(field_index)),0);
                           // value is the text after the = sign; for X=120 it is 120.
                           value = C_String_functions.M_After(fields.get_str((int)(field_index)),"=");
                           int parameter_case = -1;
                           string parameter_key = parameter;
                           if (parameter_key == "X")
                           {
                              parameter_case = 0;
                           }
                           if (parameter_key == "Y")
                           {
                              parameter_case = 1;
                           }
                           if (parameter_key == "V")
                           {
                              parameter_case = 2;
                           }
                           if (parameter_key == "S")
                           {
                              parameter_case = 3;
                           }
                           if (parameter_key == "T")
                           {
                              parameter_case = 4;
                           }
                           if (parameter_key == "C")
                           {
                              parameter_case = 5;
                           }
                           if (parameter_key == "M")
                           {
                              parameter_case = 6;
                           }
                           if (parameter_key == "U")
                           {
                              parameter_case = 7;
                           }
                           if (parameter_key == "R")
                           {
                              parameter_case = 8;
                           }
                           // Keys are case-sensitive: R sets the remove-old-stamp checkbox and r
                           // sets the recenter checkbox.
                           if (parameter_key == "r")
                           {
                              parameter_case = 9;
                           }
                           if (parameter_key == "2")
                           {
                              parameter_case = 10;
                           }
                           if (parameter_key == "D")
                           {
                              parameter_case = 11;
                           }
                           int parameter_choice = parameter_case;
                           switch (parameter_choice)
                           {
                              // Edit fields take the text as it is. The combo keys take its
                              // integer value, and the checkbox keys compare it with TRUE.
                              case 0:
                              {
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_X_offset.Obj.As<C_Edit>().Do.M_Set_text(value);
                                 break;
                              }
                              case 1:
                              {
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Y_offset.Obj.As<C_Edit>().Do.M_Set_text(value);
                                 break;
                              }
                              case 2:
                              {
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Value.Obj.As<C_Edit>().Do.M_Set_text(value);
                                 break;
                              }
                              case 3:
                              {
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Shift_final.Obj.As<C_Edit>().Do.M_Set_text(value);
                                 break;
                              }
                              case 4:
                              {
                                 // The number goes to M_Select unchanged, matching the M_Current
                                 // value that the record step writes for T.
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Stamp_type.Obj.As<C_Combo>().Do.M_Select(AL4.AL4_system.Int(value));
                                 break;
                              }
                              case 5:
                              {
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Convert_colors.Obj.As<C_Combo>().Do.M_Select(AL4.AL4_system.Int(value));
                                 break;
                              }
                              case 6:
                              {
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Edit_multiplier.Obj.As<C_Edit>().Do.M_Set_text(value);
                                 break;
                              }
                              case 7:
                              {
                                 // Only the exact text TRUE checks the box. Any other value,
                                 // including true in lower case, clears it.
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Use_file.Obj.As<C_Checkbox>().Do.M_Set_check("TRUE".Equals(value));
                                 break;
                              }
                              case 8:
                              {
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Remove_old_stamp.Obj.As<C_Checkbox>().Do.M_Set_check("TRUE".Equals(value));
                                 break;
                              }
                              case 9:
                              {
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Recenter.Obj.As<C_Checkbox>().Do.M_Set_check("TRUE".Equals(value));
                                 break;
                              }
                              case 10:
                              {
                                 // This key writes a flag on the satellite parameter object, not a
                                 // control of this form. The same TRUE comparison applies.
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.write.As<C_Satellite_param>().F_Use_bitmaps_24 = "TRUE".Equals(value);
                                 break;
                              }
                              case 11:
                              {
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Downscale_first.Obj.As<C_Combo>().Do.M_Select(AL4.AL4_system.Int(value));
                                 break;
                              }
                           }
                           field_loop_index++;
                        }
                        // Drops references that an earlier command of this run may still hold,
                        // before this command reuses the locals.
                        AL4.AL4_object.Object_assign_hard(ref Image_,C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
                        AL4.AL4_object.Object_assign_hard(ref Back_bitmap,C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
                        AL4.AL4_object.Object_assign_hard(ref Back_24,C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link.Obj);
                        // With this alias the satellite's stored command list is emptied. The
                        // record step below can add a CREATE line only when F_Executing is 0.
                        if ("BUTTON_STAMP".Equals(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_s_alias))
                        {
                           THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.As<C_Satellite_param>().F_Commands_s.Clear();
                        }
                        // F_r_current chooses among Grayscale, Undo and a plain run below. Here it
                        // comes from the sender's F_Current; the numbered commands take it from
                        // their last field instead.
                        THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_r_current= AL4.AL4_system.As_obj(THIS.Do.M_sender(),C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link).Obj.As<C_Paint_turtle>().F_Current;
                        // make_backup can only be true when F_Executing is 0. This loop sets F_Executing
                        // to 1 or more before any command runs, so replayed commands never write a
                        // backup file and never record a new CREATE line. Only a run with
                        // F_Executing at 0 takes backups and records.
                        make_backup = ( ! THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Key.Obj.As<C_Form.St_key_info>().f_Ctrl || ! C_String_functions.M_Starting(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_s_alias,"RUN_POST_PROCESS") || ! "Grayscale".Equals(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_r_current) ) && THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Executing == 0 ;
                        // The slot is the digit at the end of the alias. For example,
                        // RUN_POST_PROCESS_2 gives slot 2, which picks both the combo and the
                        // backup entry.
                        backup_slot = AL4.AL4_system.Int(AL4.AL4_system.Single_symbol(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_s_alias,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_s_alias.Length-1));
                        long slot_choice = backup_slot;
                        // Slot 0 has no post-processing combo. It only records the form's current
                        // settings as a CREATE line, and only when nothing is replaying.
                        if (slot_choice == 0)
                        {
                           if (THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Executing == 0)
                           {
                              // The recorded line uses the keys the parser above reads back, so
                              // replaying it restores every control. The 24 key is read back
                              // through its first character, 2.
                              THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.write.As<C_Satellite_param>().F_Commands_s.Add(
                                "CREATE;X="+
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_X_offset.Obj.As<C_Edit>().Do.M_Text()+
                                 ";Y="+
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Y_offset.Obj.As<C_Edit>().Do.M_Text()+
                                 ";V="+
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Value.Obj.As<C_Edit>().Do.M_Text()+
                                 ";S="+
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Shift_final.Obj.As<C_Edit>().Do.M_Text()+
                                 ";T="+
                                 AL4.AL4_system.Str(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Stamp_type.Obj.As<C_Combo>().Do.M_Current())+
                                 ";C="+
                                 AL4.AL4_system.Str(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Convert_colors.Obj.As<C_Combo>().Do.M_Current())+
                                 ";U="+
                                 AL4.AL4_system.Str(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Use_file.Obj.As<C_Checkbox>().Do.M_Checked())+
                                 ";R="+
                                 AL4.AL4_system.Str(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Remove_old_stamp.Obj.As<C_Checkbox>().Do.M_Checked())+
                                 ";r="+
                                 AL4.AL4_system.Str(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Recenter.Obj.As<C_Checkbox>().Do.M_Checked())+
                                 ";24="+
                                 AL4.AL4_system.Str(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.As<C_Satellite_param>().F_Use_bitmaps_24)+
                                 ";D="+
                                 AL4.AL4_system.Str(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Downscale_first.Obj.As<C_Combo>().Do.M_Current())
                             );
                           }
                        }
                        else if (slot_choice == 1)
                        {
                           // Slots 1 to 3 map to the three post-processing combos. The chosen
                           // combo's selection drives the plain run at the end.
                           AL4.AL4_object.Object_assign_hard(ref post_combo,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Post_processing_1.Obj);
                        }
                        else if (slot_choice == 2)
                        {
                           AL4.AL4_object.Object_assign_hard(ref post_combo,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Post_processing_2.Obj);
                        }
                        else if (slot_choice == 3)
                        {
                           AL4.AL4_object.Object_assign_hard(ref post_combo,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Post_processing_3.Obj);
                        }
                        // Allocated only on first use, with four entries: slot 0 and the three
                        // post-processing slots. Both arrays grow together so that every backup
                        // path has a matching 24-bit flag.
                        if (THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.Count == 0)
                        {
                           THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.Allocate(4);
                           THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_24.Allocate(4);
                        }
                        // A path is built only while the slot's entry is empty. Once set, a slot
                        // keeps its file name across commands and later runs.
                        if ("".Equals(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot))))
                        {
                           if (make_backup)
                           {
                              // The path is the special folder, then a folder named after
                              // F_App_name that is created when missing, then Backstamp- followed
                              // by the loop number and .png.
                              long backup_loop_index = 0;
                              long backup_loop_limit = 100;
                              backup_loop_limit++;
                              while (backup_loop_index < backup_loop_limit)
                              {
                                 backup_number = backup_loop_index;
                                 THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Back_file.set_str((int)(backup_slot),C_String_functions.M_Trailing_slash(C_System_functions.M_Get_special_dir(26))+
                                    C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_App_name));
                                 if ( ! C_File_path.M_Directory_exists(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot))) )
                                 {
                                    C_File_path.M_Create_dir(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)));
                                 }
                                 THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Back_file.set_str((int)(backup_slot),THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot))+"Backstamp-"+
                                    AL4.AL4_system.Str(backup_number)+".png");
                                 C_File_path.M_Exists(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)));
                                 backup_loop_index++;
                              }
                           }
                        }
                        // Skipped for Undo so that the backup Undo is about to read is not first
                        // overwritten with the current image.
                        if ( ! "Undo".Equals(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_r_current) )
                        {
                           if (make_backup)
                           {
                              // The backup is written before the post-processing below runs, so it
                              // holds the image as it was before this step.
                              C_Png.M_To_file(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Image,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)),100);
                              // Records whether the saved image was a 24-bit bitmap. On Undo this
                              // decides whether the loaded PNG is rebuilt as a 24-bit bitmap.
                              THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Back_24.set_bool((int)(backup_slot), ! AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Image,C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)));
                           }
                        }
                        // Grayscale takes its own path: F_r_current becomes Processing, then
                        // button 0 runs when Ctrl is held and button 2 otherwise.
                        if (C_String_functions.M_Starting(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_s_alias,"RUN_POST_PROCESS") && "Grayscale".Equals(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_r_current) )
                        {
                           THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_r_current= "Processing";
                           if ( THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Key.Obj.As<C_Form.St_key_info>().f_Ctrl )
                           {
                              THIS.Do.M_Run_button(0);
                           }
                           else
                           {
                              THIS.Do.M_Run_button(2);
                           }
                           THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.As<C_Satellite_param>().F_Thumbnails.Obj.As<C_Paintbox>().Do.M_Invalidate_all();
                        }
                        else if (C_String_functions.M_Starting(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_s_alias,"RUN_POST_PROCESS") && "Undo".Equals(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_r_current) )
                        {
                           // Without a backup file, Undo does nothing except the thumbnail refresh
                           // that follows.
                           if ( C_File_path.M_Exists(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot))) )
                           {
                              // Image_ keeps the current image alive while its entry in
                              // F_All_images is replaced, because that image is written to the
                              // backup file afterwards.
                              AL4.AL4_object.Object_assign_hard(ref Image_,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Image.Obj);
                              // The current entry is replaced by the bitmap loaded from the slot's
                              // backup PNG.
                              THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.write.As<C_Main_plasma_tides>().F_All_images.set_obj((int)(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Current_image),C_Png.M_From_file(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)),0));
                              // Drops one hard reference on the loaded bitmap right after storing
                              // it, leaving the list entry as its holder.
                              THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_All_images.get_obj((int)(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Current_image)).Ref_dec_hard();
                              // When the backup came from a 24-bit bitmap, the loaded image is
                              // redrawn onto a new 24-bit bitmap of the same size, and that bitmap
                              // replaces the current entry.
                              if (THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_24.get_bool((int)(backup_slot)) )
                              {
                                 AL4.AL4_object.Object_assign_hard(ref Back_bitmap,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_All_images.get_obj((int)(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Current_image)).Obj);
                                 // The new bitmap is given F_Holder. The reference from creation
                                 // is dropped right after assignment, so Back_24 is left as its
                                 // local holder.
                                 AL4.AL4_object.Object_assign_hard(ref Back_24,C_Bitmap_24.M_New_bitmap_24(Back_bitmap.Obj.As<C_Bitmap>().F_Width,Back_bitmap.Obj.As<C_Bitmap>().F_Height,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Holder).Obj);
                                 Back_24.Ref_dec_hard();
                                 AL4.AL4_object.Object_assign_hard(ref pos2,C_Geometry.St_point.New().Obj);
                                 pos2.Obj.write.As<C_Geometry.St_point>().f_X= 0.0;
                                 pos2.Obj.write.As<C_Geometry.St_point>().f_Y= 0.0;
                                 // Drawing at 0,0 copies the whole loaded image into the 24-bit
                                 // bitmap before its bytes are edited.
                                 Back_bitmap.Obj.As<C_Bitmap>().Do.M_Draw(Back_24.Obj.As<C_Bitmap_24>().Do.M_Canvas(),pos2);
                                 // Each row is locked on its own and X2 restarts at 0 for it. For
                                 // each pixel, the first two of its three bytes are set to 0 and
                                 // the third keeps its drawn value. Example: a 4-pixel row clears
                                 // offsets 0, 1, 3, 4, 6, 7, 9 and 10.
                                 X2 = 0;
                                 long row_loop_index = 0;
                                 long row_count = Back_24.Obj.As<C_Bitmap_24>().F_Height-1;
                                 row_count++;
                                 while ((row_count > 0 && row_loop_index <= Back_24.Obj.As<C_Bitmap_24>().F_Height - 1) || (row_count < 0 && row_loop_index >= Back_24.Obj.As<C_Bitmap_24>().F_Height - 1))
                                 {
                                    Y2 = row_loop_index;
                                    Back_24.Obj.As<C_Bitmap_24>().Do.M_Lock_rows(Y2,1,true);
                                    X2 = 0;
                                    long column_loop_index = 0;
                                    long column_count = Back_24.Obj.As<C_Bitmap_24>().F_Width-1;
                                    column_count++;
                                    while ((column_count > 0 && column_loop_index <= Back_24.Obj.As<C_Bitmap_24>().F_Width - 1) || (column_count < 0 && column_loop_index >= Back_24.Obj.As<C_Bitmap_24>().F_Width - 1))
                                    {
                                       X = column_loop_index;
                                       Back_24.Obj.write.As<C_Bitmap_24>().F_Pixels.set_byte((int)(X2),0);
                                       Back_24.Obj.write.As<C_Bitmap_24>().F_Pixels.set_byte((int)(X2+1),0);
                                       X2+=3;
                                       column_loop_index++;
                                    }
                                    Back_24.Obj.As<C_Bitmap_24>().Do.M_Unlock(true);
                                    row_loop_index++;
                                 }
                                 // Back_24 takes the place of the bitmap loaded from PNG in the
                                 // current entry.
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.write.As<C_Main_plasma_tides>().F_All_images.set_obj((int)(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Current_image),Back_24);
                              }
                              // The old current image goes to the backup file, so the file now
                              // holds what Undo replaced and a second Undo swaps the two back. A
                              // 24-bit image uses its own PNG writer; any other image goes through
                              // C_Png with the same 100 used for normal backups.
                              if ( ! AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(Image_,C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)) )
                              {
                                 AL4.AL4_system.As_obj(Image_,C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link).Obj.As<C_Bitmap_24>().Do.M_To_png(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)));
                              }
                              else
                              {
                                 C_Png.M_To_file(Image_,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)),100);
                              }
                              // Records the kind of image now in the file, so the next Undo
                              // rebuilds a 24-bit bitmap only when the file came from one.
                              THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Back_24.set_bool((int)(backup_slot), ! AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(Image_,C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)));
                              // Image_ is no longer in F_All_images, so it is removed from the
                              // holder once saved. The outer finally still drops the local
                              // reference.
                              THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Holder.Obj.As<C_Holder_bitmaps>().Do.M_Delete(Image_);
                              // Runs only after the current entry has been swapped and the old
                              // image saved and removed.
                              THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.As<C_Satellite_param>().Do.M_Go_to_another_image();
                           }
                        }
                        else
                        {
                           // Plain run: the button number is the combo's 0-based selection plus 1,
                           // so selection 2 runs button 3. A slot-0 CREATE uses whichever combo
                           // post_combo holds at that point.
                           THIS.Do.M_Run_button(post_combo.Obj.As<C_Combo>().Do.M_Current()+1);
                        }
                        // Thumbnails are invalidated here and again after the switch, which runs
                        // for every command.
                        THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.As<C_Satellite_param>().F_Thumbnails.Obj.As<C_Paintbox>().Do.M_Invalidate_all();
                        break;
                     }
                     case 1:
                     {
                        // The backup slot backup_slot is recomputed below from the rebuilt alias, so it
                        // is the digit in the command's first field.
                        long post_slot = AL4.AL4_system.Int(fields.get_str((int)(0)));
                        // Only the names 1, 2 and 3 reach this branch, so one of these cases
                        // always matches.
                        switch (post_slot)
                        {
                           case 1:
                           {
                              AL4.AL4_object.Object_assign_hard(ref post_combo,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Post_processing_1.Obj);
                              break;
                           }
                           case 2:
                           {
                              AL4.AL4_object.Object_assign_hard(ref post_combo,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Post_processing_2.Obj);
                              break;
                           }
                           case 3:
                           {
                              AL4.AL4_object.Object_assign_hard(ref post_combo,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Post_processing_3.Obj);
                              break;
                           }
                        }
                        // The last field is the mode: Grayscale, Undo or any other value for a
                        // plain run. In the example "2;3;M=1.5;Grayscale" it is Grayscale.
                        THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_r_current= fields.get_str((int)(fields.Count-1));
                        // Field 1 is a 1-based selection: 3 selects index 2 of the combo.
                        post_combo.Obj.As<C_Combo>().Do.M_Select(AL4.AL4_system.Int(fields.get_str((int)(1)))-1);
                        // Field 2 is the multiplier only when it starts with M=. In
                        // "2;3;Grayscale" field 2 is the mode, so the multiplier edit keeps its
                        // text.
                        if (C_String_functions.M_Starting(fields.get_str((int)(2)),"M="))
                        {
                           multiplier_field = fields.get_str((int)(2));
                           eq_pos = 0;
                           value = "";
                           // Because the field starts with M=, eq_pos is 1 here and the value
                           // begins right after it.
                           eq_pos = multiplier_field.IndexOf("=");
                           if (eq_pos >= 0)
                           {
                              value = AL4.AL4_system.Substring(multiplier_field,(int)(eq_pos+"=".Length),multiplier_field.Length-1);
                           }
                           THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Edit_multiplier.Obj.As<C_Edit>().Do.M_Set_text(value);
                        }
                        // Rebuilding the alias makes the Grayscale and Undo tests below, which
                        // check the RUN_POST_PROCESS prefix, apply to replayed commands as well.
                        THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_s_alias= "RUN_POST_PROCESS_"+fields.get_str((int)(0));
                        backup_slot = AL4.AL4_system.Int(AL4.AL4_system.Single_symbol(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_s_alias,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_s_alias.Length-1));
                        // Same allocation and path rules as the CREATE branch. make_backup is not
                        // recomputed here; it keeps the value from the last CREATE of this run, or
                        // false if no CREATE came first.
                        if (THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.Count == 0)
                        {
                           THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.Allocate(4);
                           THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_24.Allocate(4);
                        }
                        if ("".Equals(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot))))
                        {
                           if (make_backup)
                           {
                              long backup_loop_index = 0;
                              long backup_loop_limit = 100;
                              backup_loop_limit++;
                              while (backup_loop_index < backup_loop_limit)
                              {
                                 backup_number = backup_loop_index;
                                 THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Back_file.set_str((int)(backup_slot),C_String_functions.M_Trailing_slash(C_System_functions.M_Get_special_dir(26))+
                                    C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_App_name));
                                 if ( ! C_File_path.M_Directory_exists(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot))) )
                                 {
                                    C_File_path.M_Create_dir(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)));
                                 }
                                 THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Back_file.set_str((int)(backup_slot),THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot))+"Backstamp-"+
                                    AL4.AL4_system.Str(backup_number)+".png");
                                 C_File_path.M_Exists(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)));
                                 backup_loop_index++;
                              }
                           }
                        }
                        // Same backup, Grayscale, Undo and plain-run steps as the CREATE branch,
                        // keyed by the slot taken from the rebuilt alias.
                        if ( ! "Undo".Equals(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_r_current) )
                        {
                           if (make_backup)
                           {
                              C_Png.M_To_file(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Image,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)),100);
                              THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Back_24.set_bool((int)(backup_slot), ! AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Image,C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)));
                           }
                        }
                        if (C_String_functions.M_Starting(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_s_alias,"RUN_POST_PROCESS") && "Grayscale".Equals(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_r_current) )
                        {
                           THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_r_current= "Processing";
                           if ( THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Key.Obj.As<C_Form.St_key_info>().f_Ctrl )
                           {
                              THIS.Do.M_Run_button(0);
                           }
                           else
                           {
                              THIS.Do.M_Run_button(2);
                           }
                           THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.As<C_Satellite_param>().F_Thumbnails.Obj.As<C_Paintbox>().Do.M_Invalidate_all();
                        }
                        else if (C_String_functions.M_Starting(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_s_alias,"RUN_POST_PROCESS") && "Undo".Equals(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_r_current) )
                        {
                           if ( C_File_path.M_Exists(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot))) )
                           {
                              // Same Undo swap as in the CREATE branch, with pos, yy, xx and bb in
                              // the roles of pos2, Y2, X2 and X.
                              AL4.AL4_object.Object_assign_hard(ref Image_,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Image.Obj);
                              THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.write.As<C_Main_plasma_tides>().F_All_images.set_obj((int)(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Current_image),C_Png.M_From_file(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)),0));
                              THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_All_images.get_obj((int)(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Current_image)).Ref_dec_hard();
                              if (THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_24.get_bool((int)(backup_slot)) )
                              {
                                 AL4.AL4_object.Object_assign_hard(ref Back_bitmap,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_All_images.get_obj((int)(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Current_image)).Obj);
                                 AL4.AL4_object.Object_assign_hard(ref Back_24,C_Bitmap_24.M_New_bitmap_24(Back_bitmap.Obj.As<C_Bitmap>().F_Width,Back_bitmap.Obj.As<C_Bitmap>().F_Height,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Holder).Obj);
                                 Back_24.Ref_dec_hard();
                                 AL4.AL4_object.Object_assign_hard(ref pos,C_Geometry.St_point.New().Obj);
                                 pos.Obj.write.As<C_Geometry.St_point>().f_X= 0.0;
                                 pos.Obj.write.As<C_Geometry.St_point>().f_Y= 0.0;
                                 Back_bitmap.Obj.As<C_Bitmap>().Do.M_Draw(Back_24.Obj.As<C_Bitmap_24>().Do.M_Canvas(),pos);
                                 xx = 0;
                                 long row_loop_index = 0;
                                 long row_count = Back_24.Obj.As<C_Bitmap_24>().F_Height-1;
                                 row_count++;
                                 while ((row_count > 0 && row_loop_index <= Back_24.Obj.As<C_Bitmap_24>().F_Height - 1) || (row_count < 0 && row_loop_index >= Back_24.Obj.As<C_Bitmap_24>().F_Height - 1))
                                 {
                                    yy = row_loop_index;
                                    Back_24.Obj.As<C_Bitmap_24>().Do.M_Lock_rows(yy,1,true);
                                    xx = 0;
                                    long column_loop_index = 0;
                                    long column_count = Back_24.Obj.As<C_Bitmap_24>().F_Width-1;
                                    column_count++;
                                    while ((column_count > 0 && column_loop_index <= Back_24.Obj.As<C_Bitmap_24>().F_Width - 1) || (column_count < 0 && column_loop_index >= Back_24.Obj.As<C_Bitmap_24>().F_Width - 1))
                                    {
                                       bb = column_loop_index;
                                       Back_24.Obj.write.As<C_Bitmap_24>().F_Pixels.set_byte((int)(xx),0);
                                       Back_24.Obj.write.As<C_Bitmap_24>().F_Pixels.set_byte((int)(xx+1),0);
                                       xx+=3;
                                       column_loop_index++;
                                    }
                                    Back_24.Obj.As<C_Bitmap_24>().Do.M_Unlock(true);
                                    row_loop_index++;
                                 }
                                 THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.write.As<C_Main_plasma_tides>().F_All_images.set_obj((int)(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Current_image),Back_24);
                              }
                              if ( ! AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(Image_,C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)) )
                              {
                                 AL4.AL4_system.As_obj(Image_,C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link).Obj.As<C_Bitmap_24>().Do.M_To_png(THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)));
                              }
                              else
                              {
                                 C_Png.M_To_file(Image_,THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Back_file.get_str((int)(backup_slot)),100);
                              }
                              THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Back_24.set_bool((int)(backup_slot), ! AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(Image_,C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)));
                              THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Holder.Obj.As<C_Holder_bitmaps>().Do.M_Delete(Image_);
                              THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.As<C_Satellite_param>().Do.M_Go_to_another_image();
                           }
                        }
                        else
                        {
                           // M_Select received field 1 minus 1, so when the combo accepts that
                           // index, M_Current plus 1 gives back field 1. For example, field 1 = 3
                           // runs button 3.
                           THIS.Do.M_Run_button(post_combo.Obj.As<C_Combo>().Do.M_Current()+1);
                        }
                        THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.As<C_Satellite_param>().F_Thumbnails.Obj.As<C_Paintbox>().Do.M_Invalidate_all();
                        break;
                     }
                  }
                  // Runs after every command, known or not. Thumbnails and the main paint box are
                  // invalidated, and the satellite processes before the main object does.
                  THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.As<C_Satellite_param>().F_Thumbnails.Obj.As<C_Paintbox>().Do.M_Invalidate_all();
                  THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_Satellite_param.Obj.As<C_Satellite_param>().Do.M_Process();
                  THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().F_PBox.Obj.As<C_Paintbox>().Do.M_Invalidate_all();
                  THIS.hard_link.Obj.As<C_Stamp_parameters>().F_Main_.Obj.As<C_Main_plasma_tides>().Do.M_Process();
                  command_loop_index++;
               }
            }
            finally
            {
               // Restores the caller's value even when a command throws. This finally runs before
               // the catch below.
               THIS.hard_link.Obj.write.As<C_Stamp_parameters>().F_Executing = saved_executing;
            }
         }
         catch (System.OutOfMemoryException aa)
         {
            // Only out-of-memory is caught. It is reported, then rethrown when Recursion_counter
            // is above 1; otherwise the method returns quietly and the remaining commands are
            // skipped.
            AL4.AL4_system.Any_exception(aa);
            if (AL4.AL4_system.Recursion_counter > 1) throw;
            return;
         }
         finally
         {
            // Releases every local on all exits. The None objects set at the start keep these
            // calls valid when a local was never reassigned.
            fields.Clear();
            Image_.Ref_dec_hard();
            Back_bitmap.Ref_dec_hard();
            Back_24.Ref_dec_hard();
            post_combo.Ref_dec_hard();
            pos.Discard_struct();
            pos2.Discard_struct();
         }
      }
   }
}
