/*
 * Paints the hint box of the stamp-parameters form and tears the form's fields down. M_paint
 * chooses its work from the sender's alias: the hint paintbox gets the hint text drawn line by
 * line, the two other paintboxes are skipped, and any other sender is passed to the base painter.
 * A recursion counter in AL4_system guards the call, and the finally block restores the counter
 * and releases the temporaries on every path out of the try. DESTRUCT resets this class's fields
 * before handing over to the base class's teardown.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

using AL4;


namespace EvviTor
{
   public partial class Methods_C_Stamp_parameters : Methods_C_Form_common
   {
      //public new C_Stamp_parameters THIS { get { return (C_Stamp_parameters) This_obj; } }

      public override void M_paint()
      {
         // void C_Stamp_parameters::M_paint(  )
         if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();

         // The depth check above runs before this increment and outside the try, so a call refused
         // for depth throws without touching the counter, and every increment is matched by the
         // decrement in finally.
         AL4_system.Recursion_counter ++;
         
         // Starting wb at the NONE canvas link means it is never null when finally calls
         // Ref_dec_hard on it.
         Ref_obj wb = (C_Canvas.NoneObj_C_Canvas.hard_link); //  = NONE
         DynAStr   S = new  DynAStr();  // = NEW
         double N = 0;
         string W = "";
         // R holds a point struct, and finally discards whichever point it holds last.
         Ref_obj R = (C_Geometry.St_point.New(  )); //  = NEW

         try
         {
         {
            int switch_id_2_local = -1;
            // An id of -1 means no alias matched, so control falls to the default case.
            string switch_str_2_local = THIS.Do.M_sender_alias( );
            
            // Appending "\0" makes index 0 valid even for an empty alias, which then reads '\0',
            // skips every comparison and keeps the id at -1.
            if((switch_str_2_local + "\0")[0] == 'P') // for speed
            {
               {
                  // Both paintbox aliases share id 0, whose case does nothing, so neither this
                  // method nor base.M_paint paints those boxes.
                  if(switch_str_2_local == "PAINTBOX_1") // case 1
                     switch_id_2_local = 0;
                  else
                  if(switch_str_2_local == "PAINTBOX_2") // case 2
                     switch_id_2_local = 0;
                  else
                  if(switch_str_2_local == "P_HINTS") // case 3
                     switch_id_2_local = 1;
               }
            }

            switch(switch_id_2_local)
            {
               case 1:
                  {
                     // Takes a hard reference to the hint paintbox's canvas, then sets its
                     // background and font size and erases it before any text is drawn.
                     AL4_object.Object_assign_hard(ref wb, ((C_Paintbox) ((C_Stamp_parameters) THIS.hard_link.Obj).F_P_Hints.Obj).F_Canvas.Obj);
                     ((C_Canvas)wb.Obj.write).F_Background= (AL4_system.ShiftRight(0xC1BFBEL, 0x1) | (AL4_system.ShiftRight(0xFF00FFFFL, 0x18) + AL4_system.ShiftRight(0xFFC0C0C0L, 0x18)) << 23 & -16777216L);
                     ((C_Font)((C_Canvas)wb.Obj).F_Font.Obj.write).F_Size= 12;
                     ((C_Canvas)wb.Obj).Do.M_Erase(  );
                     // Empties S before the split writes into it; passing Int32.MaxValue as the
                     // count covers a list of any length.
                     S.Delete_range(0, Int32.MaxValue);
                     C_String_functions.M_Split(S, ((C_Stamp_parameters) THIS.hard_link.Obj).F_Hint, "\r\n");
                     // N is the y coordinate of the next line, starting at the top edge.
                     N= 0;
                     for(int i_3 = 0 , imax_3 = S.Count; i_3 < imax_3; i_3++)
                     {
                        W= S.get_str(i_3);
                        // Each line gets a new point at x 0 and y N.
                        AL4_object.Object_assign_hard(ref R, C_Geometry.St_point.New(  ).Obj);
                        ((C_Geometry.St_point)R.Obj.write).f_X= 0;
                        ((C_Geometry.St_point)R.Obj.write).f_Y= N;
                        ((C_Canvas)wb.Obj).Do.M_Text(R, W);
                        // Advances by the font size that was just set to 12, so three hint lines
                        // are drawn at y 0, 12 and 24.
                        N += ((C_Font)((C_Canvas)wb.Obj).F_Font.Obj).F_Size;
                     }
                  }
                  break;
               case 0:
                  break;
               // Any other alias, including an empty one, falls through to the base form painting.
               default:
                  base.M_paint();
                  break;
            }
         }
         }

         catch(TooDeepRecursionException ex)
         {
         // Reports the depth error. If the counter is above 1, this call is nested inside another
         // counted call, so the error is rethrown outward; at 1 the call returns quietly instead.
         AL4_system.Any_exception(ex);
         if (AL4_system.Recursion_counter > 1)
            throw;
         else
            return ;
         }
         finally
         {
         // On every exit from the try this undoes the increment, releases the canvas reference,
         // empties the line list and discards the last point.
         AL4_system.Recursion_counter--;
         wb.Ref_dec_hard();
         S.Clear();
         R.Discard_struct();
         }
      }

      /// <summary>
      /// Resets every control, stream and holder reference to its type's NONE object, empties the
      /// two lists and discards the mouse point, then runs the base teardown last.
      /// </summary>
      public override void DESTRUCT()
      {
         try
         {
         }
         finally
         { 
            // Each hard assignment swaps the field's current object for the NONE object of the
            // same type, so no field is left null.
            AL4_object.Object_assign_hard(ref THIS.F_Label_x_offset, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref THIS.F_Label_y_offset, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref THIS.F_X_offset, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref THIS.F_Y_offset, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref THIS.F_Label_value, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref THIS.F_Value, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref THIS.F_Label_shift, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref THIS.F_Shift_final, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref THIS.F_Use_file, C_Checkbox.NoneObj_C_Checkbox);
            AL4_object.Object_assign_hard(ref THIS.F_Button_stamp, C_Button.NoneObj_C_Button);
            AL4_object.Object_assign_hard(ref THIS.F_Remove_old_stamp, C_Checkbox.NoneObj_C_Checkbox);
            AL4_object.Object_assign_hard(ref THIS.F_Progress_1, C_Progress.NoneObj_C_Progress);
            AL4_object.Object_assign_hard(ref THIS.F_Copy_bitmap, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref THIS.F_Inc_dec_shift, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref THIS.F_Convert_colors, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref THIS.F_Dialog_file_save, C_Dialog_file.NoneObj_C_Dialog_file);
            AL4_object.Object_assign_hard(ref THIS.F_P_Hints, C_Paintbox.NoneObj_C_Paintbox);
            AL4_object.Object_assign_hard(ref THIS.F_LabelPostProcess, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref THIS.F_Post_processing_3, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref THIS.F_Run_post_process_3, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref THIS.F_Label_View_transparent, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref THIS.F_Transparency_percents, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref THIS.F_Scale_transparent, C_Checkbox.NoneObj_C_Checkbox);
            AL4_object.Object_assign_hard(ref THIS.F_Transparency_on_off, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref THIS.F_Label_iterations, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref THIS.F_Iterations_count1, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref THIS.F_Paintbox_1, C_Paintbox.NoneObj_C_Paintbox);
            AL4_object.Object_assign_hard(ref THIS.F_Paintbox_2, C_Paintbox.NoneObj_C_Paintbox);
            AL4_object.Object_assign_hard(ref THIS.F_Label_multiplier, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref THIS.F_Edit_multiplier, C_Edit.NoneObj_C_Edit);
            AL4_object.Object_assign_hard(ref THIS.F_Label_stamp_type, C_Label.NoneObj_C_Label);
            AL4_object.Object_assign_hard(ref THIS.F_Stamp_type, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref THIS.F_Recenter, C_Checkbox.NoneObj_C_Checkbox);
            AL4_object.Object_assign_hard(ref THIS.F_Shift_commands, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref THIS.F_Post_processing_1, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref THIS.F_Run_post_process_1, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref THIS.F_Post_processing_2, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref THIS.F_Run_post_process_2, C_Paint_turtle.NoneObj_C_Paint_turtle);
            AL4_object.Object_assign_hard(ref THIS.F_Downscale_first, C_Combo.NoneObj_C_Combo);
            AL4_object.Object_assign_hard(ref THIS.F_Label_1, C_Label.NoneObj_C_Label);
            // F_Main_ is the only field here that is reassigned with a weak assignment.
            AL4_object.Object_assign_weak(ref THIS.F_Main_, C_Main_plasma_tides.NoneObj_C_Main_plasma_tides);
            THIS.F_Back_file.Clear();
            THIS.F_Back_24.Clear();
            AL4_object.Object_assign_hard(ref THIS.F_editing, C_Edit.NoneObj_C_Edit);
            // The point struct is discarded rather than replaced, so F_mouse_down is not given a
            // new point.
            THIS.F_mouse_down.Discard_struct();
            AL4_object.Object_assign_hard(ref THIS.F_Holder, C_Holder_bitmaps.NoneObj_C_Holder_bitmaps);
            AL4_object.Object_assign_hard(ref THIS.F_File_stream, C_File_stream.NoneObj_C_File_stream);
            AL4_object.Object_assign_hard(ref THIS.F_Sfile_stream, C_File_stream.NoneObj_C_File_stream);
            AL4_object.Object_assign_hard(ref THIS.F_Rfile_stream, C_File_stream.NoneObj_C_File_stream);
            AL4_object.Object_assign_hard(ref THIS.F_Tfile_stream, C_File_stream.NoneObj_C_File_stream);
            AL4_object.Object_assign_hard(ref THIS.F_Cfile_stream, C_File_stream.NoneObj_C_File_stream);
            // Because base.DESTRUCT runs last, this class's fields are already reset by the time
            // the inherited teardown starts.
            base.DESTRUCT();
         }
      }

   }
}
