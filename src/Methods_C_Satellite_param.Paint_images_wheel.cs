/*
 * Draws the thumbnail strip for the images kept in the F_Main_ object, and lets the user delete
 * the current image or swap two neighbouring images. It also handles Ctrl+wheel font zoom over the
 * form's child controls, and copies band-shaped regions of a no-lines rendering into a target
 * bitmap. Every method works on the shared state in F_Main_: F_All_images, the lists kept
 * index-parallel with it, F_Current_image and F_Image. The paint handler writes each thumbnail's
 * top y into F_Y_starting_thumb. Delete and swap both finish by calling M_Go_to_another_image,
 * after they have adjusted the lists and the current index.
 */
using System;
using AL4;
namespace EvviTor
  {
  public partial class Methods_C_Satellite_param : Methods_C_Form_common
    {
    /// <summary>
    /// Paint handler shared by several controls, told apart by the sender alias: THUMBNAILS gets
    /// the custom strip, PAINTBOX_1 gets nothing from this method, and any other sender falls
    /// through to the base implementation.
    /// </summary>
    public override void M_paint()
      {
      // The depth check comes before the increment and outside the try, so a throw here leaves the
      // counter untouched and the finally below does not decrement it.
      if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)throw new TooDeepRecursionException(); AL4_system.Recursion_counter += 1;
      Ref_obj V_canvas = C_Canvas.NoneObj_C_Canvas.hard_link; /* locals: */
      double V_y = 0.0;
      double V_thumb_height = 0.0;
      long V_index = 0;
      double V_y_on_thumb = 0.0;
      Ref_obj V_rect = C_Geometry.St_rect.New();
      Ref_obj V_w_sel = C_Geometry.St_rect.New();
      Ref_obj V_ib = C_Bitmap.NoneObj_C_Bitmap.hard_link;
      long V_i = 0;
      Ref_obj V_pt = C_Geometry.St_point.New();
      string V_sender;
      long V_T;
      long V_t;
      long V_old_foreground;
      byte V_old_quality;
      long V_step;
      double V_x_str;
      double V_y_str;
      try
        {
        V_sender = THIS.Do.M_sender_alias();
        // A PAINTBOX_1 sender matches neither branch below and leaves the method without drawing
        // anything.
        if(V_sender != "PAINTBOX_1")
          {
          if(V_sender != "THUMBNAILS")
            {
            base.M_paint();
            }
          else /* THUMBNAILS */
            {
            // The thumbnails paintbox's own canvas is taken and erased, so every repaint redraws
            // the whole strip from the top.
            AL4_object.Object_assign_hard(ref V_canvas,((C_Paintbox)((C_Satellite_param)THIS.hard_link.Obj).F_Thumbnails.Obj).F_Canvas.Obj);
            ((C_Canvas)V_canvas.Obj).Do.M_Erase();
            ((C_Canvas)V_canvas.Obj.write).F_Quality = 2;
            // The slot height is the strip height shared among count+1 slots, but never less than
            // 40. Example: a 600-high strip with 5 images gives 600/6 = 100, so max(100, 40) =
            // 100; with 30 images it gives 19.35, which is raised to 40.
            V_thumb_height = (double)C_Sorting.M_Maximum_of_two_values(AL4_system.Safe_div(((C_Paintbox)((C_Satellite_param)THIS.hard_link.Obj).F_Thumbnails.Obj).Do.M_Height(),(double)(((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.Count + 1L)),40.0);
            V_y = 1.0;
            // V_T is set to count-1 and raised by one in the loop header, so V_t runs from 0 to
            // count-1; with no images the body never runs.
            V_T = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.Count - 1L;
            V_index = 0;
            for(V_t = V_index, V_T += 1; V_t < V_T; V_t += 1)
              {
              V_index = V_t;
              // Each thumbnail's top y is stored at its image index. An entry is appended only
              // when the list is still too short, otherwise it is overwritten, so this code never
              // shortens the list.
              if((long)((C_Satellite_param)THIS.hard_link.Obj).F_Y_starting_thumb.Count <= V_index)
                {
                ((C_Satellite_param)THIS.hard_link.Obj.write).F_Y_starting_thumb.Add(V_y);
                }
              else
                {
                ((C_Satellite_param)THIS.hard_link.Obj.write).F_Y_starting_thumb.set_real((int)V_index, V_y);
                }
              ;
              // For the current index the height comes from F_Image rather than from F_All_images
              // at that index, so the strip shows the image being edited.
              if((long)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image == V_index)
                {
                V_y_on_thumb = ((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).F_Height;
                }
              else
                {
                V_y_on_thumb = ((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.get_obj((int)V_index).Obj).F_Height;
                }
              ;
              // The rect sits 2 in from the left and 4 narrower than the strip, and its height is
              // min(slot height, image height/10 + 10). Example: a 480-high image with a slot of
              // 100 gives min(100, 58) = 58.
              AL4_object.Object_assign_hard(ref V_rect,C_Geometry.St_rect.New().Obj);
              AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)V_rect.Obj.write).f_Loc,C_Geometry.M_Pt(2.0,V_y).Obj);
              ((C_Geometry.St_rect)V_rect.Obj).f_Loc.Ref_dec_hard();
              ((C_Geometry.St_rect)V_rect.Obj.write).f_Width = ((C_Paintbox)((C_Satellite_param)THIS.hard_link.Obj).F_Thumbnails.Obj).Do.M_Width() - 4.0;
              ((C_Geometry.St_rect)V_rect.Obj.write).f_Height = (double)C_Sorting.M_Minimum_of_two_values(V_thumb_height,AL4_system.Safe_div(V_y_on_thumb,10.0) + 10.0);
              // Only the current image gets a frame: a 5-wide rectangle inflated by 2 on each
              // side. The old foreground is restored in finally even if drawing throws; the pen
              // width is not restored.
              if((long)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image == V_index)
                {
                V_old_foreground = ((C_Canvas)V_canvas.Obj).F_Foreground;
                try
                  {
                  ((C_Canvas)V_canvas.Obj.write).F_Foreground = 4278190335L;
                  ((C_Canvas)V_canvas.Obj.write).F_Pen_width = 5.0;
                  AL4_object.Object_assign_hard(ref V_w_sel,C_Geometry.M_Inflate(V_rect,2.0,2.0).Obj);
                  V_w_sel.Ref_dec_hard();
                  ((C_Canvas)V_canvas.Obj).Do.M_Rect(V_w_sel);
                  }
                finally
                  {
                  ((C_Canvas)V_canvas.Obj.write).F_Foreground = V_old_foreground;
                  }
                // The bitmap that is drawn follows the same source rule as the height above, so
                // the frame, size and picture all describe the same bitmap.
                AL4_object.Object_assign_hard(ref V_ib,((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj);
                }
              else
                {
                AL4_object.Object_assign_hard(ref V_ib,((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.get_obj((int)V_index).Obj);
                }
              ;
              ((C_Bitmap)V_ib.Obj).Do.M_Stretch_draw(V_canvas,V_rect);
              // Foreground and quality are each saved and restored by nested try/finally blocks,
              // so the caption colours and quality 0 do not leak into later thumbnails or other
              // painting.
              V_old_foreground = ((C_Canvas)V_canvas.Obj).F_Foreground;
              try
                {
                ((C_Canvas)V_canvas.Obj.write).F_Foreground = 4278190080L;
                V_old_quality = ((C_Canvas)V_canvas.Obj).F_Quality;
                try
                  {
                  ((C_Canvas)V_canvas.Obj.write).F_Quality = 0;
                  // The loop runs exactly twice, with V_i = 1 and then V_i = 0, because the step
                  // is -1 and the bound is V_i > -1. The first pass draws the "W x H" caption
                  // offset by one pixel in the first colour; the foreground is then switched, and
                  // the second pass draws the same caption unshifted on top.
                  for(V_i = 1L, V_step = 0L - 1L; V_i > V_step; V_i += V_step)
                    {
                    // M_Pixels_to_points turns the one-pixel offset into canvas units, so the
                    // shift stays one device pixel whatever the canvas units are.
                    V_x_str = 2.0 + C_Canvas.M_Pixels_to_points(V_i);
                    V_y_str = V_y + 1.0 + C_Canvas.M_Pixels_to_points(V_i);
                    AL4_object.Object_assign_hard(ref V_pt,C_Geometry.St_point.New().Obj);
                    ((C_Geometry.St_point)V_pt.Obj.write).f_X = V_x_str;
                    ((C_Geometry.St_point)V_pt.Obj.write).f_Y = V_y_str;
                    ((C_Canvas)V_canvas.Obj).Do.M_Text(V_pt,AL4_system.Str((double)((C_Bitmap)V_ib.Obj).F_Width) + " x " + AL4_system.Str((double)((C_Bitmap)V_ib.Obj).F_Height));
                    ((C_Canvas)V_canvas.Obj.write).F_Foreground = 4294967295L;
                    }
                  }
                finally
                  {
                  ((C_Canvas)V_canvas.Obj.write).F_Quality = V_old_quality;
                  }
                }
              finally
                {
                ((C_Canvas)V_canvas.Obj.write).F_Foreground = V_old_foreground;
                }
              // The next thumbnail starts 1 below this one. Example: y = 1 and height 58 give a
              // next y of 60.
              V_y = V_y + ((C_Geometry.St_rect)V_rect.Obj).f_Height + 1.0;
              }
            }
          }
        ;
        }
      catch(System.OutOfMemoryException catched_oom)
        {
        AL4_system.Any_exception(catched_oom);
        // Out-of-memory and too-deep-recursion errors are reported through Any_exception, then
        // rethrown when this paint is nested inside another guarded call, and swallowed only at
        // the outermost level.
        if(AL4_system.Recursion_counter > 1)throw; else return;
        }
      catch(TooDeepRecursionException catched_cdr)
        {
        AL4_system.Any_exception(catched_cdr);
        if(AL4_system.Recursion_counter > 1)throw; else return;
        }
      finally
        {
        // The counter is decremented and every local reference is released on every exit path,
        // including the rethrows above.
        AL4_system.Recursion_counter -= 1;
        V_canvas.Ref_dec_hard(); V_rect.Discard_struct(); V_w_sel.Discard_struct(); V_ib.Ref_dec_hard(); V_pt.Discard_struct(); /* locals. */
        }
      }
    /// <summary>
    /// Removes the image at F_Current_image from the stamp holder and from all eight index-parallel
    /// lists in F_Main_, then clamps the current index and switches to the image now selected. The
    /// method has no recursion guard.
    /// </summary>
    public virtual void M_Delete_current_image()
      {
      long V_cur_image = 0; /* locals: */
      Ref_obj V_None = C_Bitmap.NoneObj_C_Bitmap.hard_link;
      try
        {
        V_cur_image = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image;
        // The bitmap is looked up before any list is changed, because the holder's M_Delete needs
        // the object itself, not its index.
        AL4_object.Object_assign_hard(ref V_None,((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.get_obj((int)V_cur_image).Obj);
        ((C_Holder_bitmaps)((C_Stamp_parameters)((C_Satellite_param)THIS.hard_link.Obj).F_Stamp_param.Obj).F_Holder.Obj).Do.M_Delete(V_None);
        // V_None is pointed back at the None bitmap before the list removal, so this method no
        // longer holds its own reference to the deleted image.
        AL4_object.Object_assign_hard(ref V_None,C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.Delete((int)V_cur_image);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_scaled.Delete((int)V_cur_image);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Checksums_of_images.Delete((int)V_cur_image);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Checksums2_of_images.Delete((int)V_cur_image);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_names.Delete((int)V_cur_image);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_URLs.Delete((int)V_cur_image);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_scales.Delete((int)V_cur_image);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_rotations.Delete((int)V_cur_image);
        // Only deleting the last entry moves the index. Example: with 3 images and current 2, the
        // count drops to 2 and current becomes 1. Deleting the only image makes the count 0 and
        // current -1.
        if(V_cur_image >= ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.Count)
          {
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Current_image = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image - 1L;
          }
        ;
        // M_Go_to_another_image runs only after the lists and the index agree again.
        THIS.Do.M_Go_to_another_image();
        }
      finally
        {
        V_None.Ref_dec_hard(); /* locals. */
        }
      }
    /// <summary>
    /// Swaps the image at X_From with the one at X_From+1, with their names and URLs. The scaled
    /// copies, checksums, scales and rotations at those indexes are not swapped here.
    /// </summary>
    public virtual void M_Exchange_img(long X_From)
      {
      Ref_obj V_bitmap = C_Bitmap.NoneObj_C_Bitmap.hard_link; /* locals: */
      string V_help = "";
      try
        {
        // Only the upper bound is checked: when there is no image after X_From, nothing is changed
        // or saved. Callers must pass X_From of at least 0.
        if(X_From + 1L >= ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.Count)
          {
          return;
          }
        ;
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Save_current_image(false);
        // M_Save_current_image(false) runs before any swap, while F_Current_image still indexes
        // the slot that F_Image came from. The image at X_From is then parked in V_bitmap so the
        // two slots can be crossed.
        AL4_object.Object_assign_hard(ref V_bitmap,((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.get_obj((int)X_From).Obj);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_images.set_obj((int)X_From,((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.get_obj((int)(X_From + 1L)));
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_images.set_obj((int)(X_From + 1L),V_bitmap);
        // The same three-step swap through one temporary is repeated for the name and URL lists,
        // so each stays aligned with F_All_images.
        V_help = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_names.get_str((int)X_From);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_img_names.set_str((int)X_From,((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_names.get_str((int)(X_From + 1L)));
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_img_names.set_str((int)(X_From + 1L),V_help);
        V_help = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_URLs.get_str((int)X_From);
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_img_URLs.set_str((int)X_From,((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_img_URLs.get_str((int)(X_From + 1L)));
        ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_img_URLs.set_str((int)(X_From + 1L),V_help);
        // F_Current_image is not moved, so F_Image is re-read from that index after the swap. If
        // the current index was X_From or X_From+1, F_Image is now the neighbouring image.
        AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Image,((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_images.get_obj((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image).Obj);
        // M_Go_to_another_image runs only after F_Image has been reassigned, so it works on the
        // image now at the unchanged current index.
        THIS.Do.M_Go_to_another_image();
        }
      finally
        {
        V_bitmap.Ref_dec_hard(); /* locals. */
        }
      }
    /// <summary>
    /// Ctrl+wheel zoom for the form. Without Ctrl nothing changes. Both paths return false, because
    /// V_Result is never set.
    /// </summary>
    public override bool M_mouse_wheel()
      {if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)throw new TooDeepRecursionException(); AL4_system.Recursion_counter += 1; 
      bool V_Result = false; /* locals: */
      Ref_obj V_c = C_Control.NoneObj_C_Control.hard_link;
      string V_txt = "";
      long V_col;
      long V_T;
      long V_i;
      try
        {
        if(((C_Form.St_key_info)((C_Satellite_param)THIS.hard_link.Obj).F_Key.Obj).f_Ctrl)
          {
          // A negative wheel value adds 1 to F_font_size; zero or positive subtracts 1, but never
          // below 8. Example: size 8 stays 8, and size 10 goes to 9.
          if(THIS.Do.M_vertical_wheel() < 0.0)
            {
            ((C_Satellite_param)THIS.hard_link.Obj.write).F_font_size = ((C_Satellite_param)THIS.hard_link.Obj).F_font_size + 1.0;
            }
          else
            {
            ((C_Satellite_param)THIS.hard_link.Obj.write).F_font_size = (double)C_Sorting.M_Maximum_of_two_values(((C_Satellite_param)THIS.hard_link.Obj).F_font_size - 1.0,8.0);
            }
          ;
          // Labels get a font 2 smaller than F_font_size and a height equal to it, and their own
          // text is set back on them. Other children get F_font_size itself.
          V_T = ((C_Satellite_param)THIS.hard_link.Obj).F_Child.Count;
          for(V_i = 0; V_i < V_T; V_i += 1)
            {
            AL4_object.Object_assign_hard(ref V_c,((C_Satellite_param)THIS.hard_link.Obj).F_Child.get_obj((int)V_i).Obj);
            // As_obj returns the None label for a child that is not a label, so Is_none tells
            // labels apart from other controls.
            if(!AL4_system.Is_none(AL4_system.As_obj(V_c,C_Label.NoneObj_C_Label.hard_link)))
              {
              ((C_Control)V_c.Obj).Do.M_Set_font_size(((C_Satellite_param)THIS.hard_link.Obj).F_font_size - 2.0);
              V_txt = ((C_Control)V_c.Obj).Do.M_Text();
              ((C_Label)AL4_system.As_obj(V_c,C_Label.NoneObj_C_Label.hard_link).Obj).Do.M_Set_text(V_txt);
              ((C_Control)V_c.Obj).Do.M_Set_height(((C_Satellite_param)THIS.hard_link.Obj).F_font_size);
              }
            else
              {
              ((C_Control)V_c.Obj).Do.M_Set_font_size(((C_Satellite_param)THIS.hard_link.Obj).F_font_size);
              }
            ;
            // Buttons, checkboxes and paint turtles then get a height of F_font_size + 2. Example:
            // size 9 gives labels font 7 and height 9, and buttons height 11.
            if(!AL4_system.Is_none(AL4_system.As_obj(V_c,C_Button.NoneObj_C_Button.hard_link)) || !AL4_system.Is_none(AL4_system.As_obj(V_c,C_Checkbox.NoneObj_C_Checkbox.hard_link)) || !AL4_system.Is_none(AL4_system.As_obj(V_c,C_Paint_turtle.NoneObj_C_Paint_turtle.hard_link)))
              {
              ((C_Control)V_c.Obj).Do.M_Set_height(((C_Satellite_param)THIS.hard_link.Obj).F_font_size + 2.0);
              }
            ;
            }
          // Once every child is resized, each column listed in F_columns is re-laid out through
          // M_Do_adjust_controls.
          V_T = ((C_Satellite_param)THIS.hard_link.Obj).F_columns.Count;
          for(V_i = 0; V_i < V_T; V_i += 1)
            {
            V_col = ((C_Satellite_param)THIS.hard_link.Obj).F_columns.get_int((int)V_i);
            C_Form.M_Do_adjust_controls(THIS.hard_link,V_col);
            }
          }
        ;
        // The ordinary return reaches the finally, so the recursion counter and V_c are released
        // on this path too.
        return V_Result;
        }
      catch(TooDeepRecursionException catched_cdr)
        {
        AL4_system.Any_exception(catched_cdr);
        if(AL4_system.Recursion_counter > 1)throw; else return false;
        }
      finally
        {
        AL4_system.Recursion_counter -= 1;
        V_c.Ref_dec_hard(); /* locals. */
        }
      }
    /// <summary>
    /// Renders F_Main_ with F_No_lines forced on into a scratch bitmap of X_bmp's size, then copies
    /// 100-row bands of it onto X_bmp. It copies the bands starting at rows 100, 300, 500 and so
    /// on, which are bands 1, 3 and 5 when counting from 0, and leaves the other rows as they were.
    /// </summary>
    public virtual void M_no_lines_in_odd_rows(Ref_obj X_bmp)
      {
      Ref_obj V_b = C_Bitmap.NoneObj_C_Bitmap.hard_link; /* locals: */
      Ref_obj V_BB = C_Bitmap.NoneObj_C_Bitmap.hard_link;
      long V_G;
      long V_g;
      Ref_obj V_p = C_Geometry.St_point.New();
      Ref_obj V_no_line = C_Geometry.St_point.New();
      double V_ng;
      double V_gg;
      bool V_Nlines;
      byte V_Q;
      try
        {
        // The scratch bitmap V_b has X_bmp's width and height at 24 bits, so its rows line up one
        // to one with X_bmp's.
        AL4_object.Object_assign_hard(ref V_b,C_Bitmap.M_New_bitmap(((C_Bitmap)X_bmp.Obj).F_Width,((C_Bitmap)X_bmp.Obj).F_Height,24L).Obj);
        V_b.Ref_dec_hard();
        // F_No_lines is saved and restored in finally, so the forced rendering cannot leave the
        // main object's flag changed even if M_Paint_to throws.
        V_Nlines = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_No_lines;
        try
          {
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_No_lines = true;
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Paint_to(((C_Bitmap)V_b.Obj).Do.M_Canvas(),true);
          }
        finally
          {
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_No_lines = V_Nlines;
          }
        ((C_Canvas)((C_Bitmap)V_b.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
        ((C_Canvas)((C_Bitmap)V_b.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
        ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
        // V_BB is a one-band buffer, 100 rows high and as wide as X_bmp. Every band passes through
        // it on the way from V_b to X_bmp.
        AL4_object.Object_assign_hard(ref V_BB,C_Bitmap.M_New_bitmap(((C_Bitmap)X_bmp.Obj).F_Width,100L,24L).Obj);
        V_BB.Ref_dec_hard();
        ((C_Canvas)((C_Bitmap)V_BB.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
        // X_bmp's units are switched to 1 for the copy and restored in finally. V_b and V_BB are
        // temporaries, so their units are set but never restored.
        V_Q = ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj).F_Units;
        try
          {
          ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
          // The condition pre-increments V_g, and the step adds 199, so V_g goes 100, 300, 500 …
          // while below the height. Example: a height of 450 copies the bands at 100 and 300 and
          // then stops.
          for(V_g = 100L - 1L, V_G = ((C_Bitmap)X_bmp.Obj).F_Height - 1L, V_G += 1; (V_g += 1) < V_G; V_g += System.Math.Max(0,199))
            {
            // Drawing V_b at (0, -g) into the 100-row buffer brings rows g to g+99 of the
            // rendering to the buffer's top.
            V_gg = 0.0 - V_g;
            AL4_object.Object_assign_hard(ref V_p,C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)V_p.Obj.write).f_X = 0.0;
            ((C_Geometry.St_point)V_p.Obj.write).f_Y = V_gg;
            ((C_Bitmap)V_b.Obj).Do.M_Draw(((C_Bitmap)V_BB.Obj).Do.M_Canvas(),V_p);
            // The buffer is then drawn back at (0, g), so the band lands on the same rows of X_bmp
            // that it came from.
            V_ng = (double)V_g;
            AL4_object.Object_assign_hard(ref V_no_line,C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)V_no_line.Obj.write).f_X = 0.0;
            ((C_Geometry.St_point)V_no_line.Obj.write).f_Y = V_ng;
            ((C_Bitmap)V_BB.Obj).Do.M_Draw(((C_Bitmap)X_bmp.Obj).Do.M_Canvas(),V_no_line);
            }
          }
        finally
          {
          ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj.write).F_Units = V_Q;
          }
        }
      finally
        {
        V_b.Ref_dec_hard(); V_BB.Ref_dec_hard(); V_p.Discard_struct(); V_no_line.Discard_struct(); /* locals. */
        }
      }
    /// <summary>
    /// Same as M_no_lines_in_odd_rows, except that the bands start at rows 0, 200, 400 …, the even
    /// 100-row bands counted from 0.
    /// </summary>
    public virtual void M_no_lines_in_even_rows(Ref_obj X_bmp)
      {
      Ref_obj V_b = C_Bitmap.NoneObj_C_Bitmap.hard_link; /* locals: */
      Ref_obj V_BB = C_Bitmap.NoneObj_C_Bitmap.hard_link;
      long V_G;
      long V_g;
      Ref_obj V_p = C_Geometry.St_point.New();
      Ref_obj V_no_line = C_Geometry.St_point.New();
      double V_ng;
      double V_gg;
      bool V_Nlines;
      byte V_Q;
      try
        {
        AL4_object.Object_assign_hard(ref V_b,C_Bitmap.M_New_bitmap(((C_Bitmap)X_bmp.Obj).F_Width,((C_Bitmap)X_bmp.Obj).F_Height,24L).Obj);
        V_b.Ref_dec_hard();
        V_Nlines = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_No_lines;
        try
          {
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_No_lines = true;
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Paint_to(((C_Bitmap)V_b.Obj).Do.M_Canvas(),true);
          }
        finally
          {
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_No_lines = V_Nlines;
          }
        ((C_Canvas)((C_Bitmap)V_b.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
        ((C_Canvas)((C_Bitmap)V_b.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
        ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
        AL4_object.Object_assign_hard(ref V_BB,C_Bitmap.M_New_bitmap(((C_Bitmap)X_bmp.Obj).F_Width,100L,24L).Obj);
        V_BB.Ref_dec_hard();
        ((C_Canvas)((C_Bitmap)V_BB.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
        V_Q = ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj).F_Units;
        try
          {
          ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
          // V_g starts at -1, so the pre-increment makes the first band 0; with the 199 step and
          // the next pre-increment it then runs 200, 400 … while below the height.
          for(V_g = 0L - 1L, V_G = ((C_Bitmap)X_bmp.Obj).F_Height - 1L, V_G += 1; (V_g += 1) < V_G; V_g += System.Math.Max(0,199))
            {
            V_gg = 0.0 - V_g;
            AL4_object.Object_assign_hard(ref V_p,C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)V_p.Obj.write).f_X = 0.0;
            ((C_Geometry.St_point)V_p.Obj.write).f_Y = V_gg;
            ((C_Bitmap)V_b.Obj).Do.M_Draw(((C_Bitmap)V_BB.Obj).Do.M_Canvas(),V_p);
            V_ng = (double)V_g;
            AL4_object.Object_assign_hard(ref V_no_line,C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)V_no_line.Obj.write).f_X = 0.0;
            ((C_Geometry.St_point)V_no_line.Obj.write).f_Y = V_ng;
            ((C_Bitmap)V_BB.Obj).Do.M_Draw(((C_Bitmap)X_bmp.Obj).Do.M_Canvas(),V_no_line);
            }
          }
        finally
          {
          ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj.write).F_Units = V_Q;
          }
        }
      finally
        {
        V_b.Ref_dec_hard(); V_BB.Ref_dec_hard(); V_p.Discard_struct(); V_no_line.Discard_struct(); /* locals. */
        }
      }
    /// <summary>
    /// The column form of the same copy: the buffer is 100 wide and as high as X_bmp, and vertical
    /// bands starting at columns 100, 300, 500 … are copied from the no-lines rendering.
    /// </summary>
    public virtual void M_no_lines_in_odd_cols(Ref_obj X_bmp)
      {
      Ref_obj V_b = C_Bitmap.NoneObj_C_Bitmap.hard_link; /* locals: */
      Ref_obj V_BB = C_Bitmap.NoneObj_C_Bitmap.hard_link;
      long V_G;
      long V_g;
      Ref_obj V_p = C_Geometry.St_point.New();
      Ref_obj V_no_line = C_Geometry.St_point.New();
      double V_ng;
      double V_gg;
      bool V_Nlines;
      byte V_Q;
      try
        {
        AL4_object.Object_assign_hard(ref V_b,C_Bitmap.M_New_bitmap(((C_Bitmap)X_bmp.Obj).F_Width,((C_Bitmap)X_bmp.Obj).F_Height,24L).Obj);
        V_b.Ref_dec_hard();
        V_Nlines = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_No_lines;
        try
          {
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_No_lines = true;
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Paint_to(((C_Bitmap)V_b.Obj).Do.M_Canvas(),true);
          }
        finally
          {
          ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_No_lines = V_Nlines;
          }
        ((C_Canvas)((C_Bitmap)V_b.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
        ((C_Canvas)((C_Bitmap)V_b.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
        ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
        // Only the buffer's shape differs from the row version: it is 100 columns wide and the
        // full height of X_bmp.
        AL4_object.Object_assign_hard(ref V_BB,C_Bitmap.M_New_bitmap(100L,((C_Bitmap)X_bmp.Obj).F_Height,24L).Obj);
        V_BB.Ref_dec_hard();
        ((C_Canvas)((C_Bitmap)V_BB.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
        V_Q = ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj).F_Units;
        try
          {
          ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
          // The band offsets go 100, 300 … while below X_bmp's width. Each band is drawn from V_b
          // at (-g, 0) into the buffer and back onto X_bmp at (g, 0).
          for(V_g = 100L - 1L, V_G = ((C_Bitmap)X_bmp.Obj).F_Width - 1L, V_G += 1; (V_g += 1) < V_G; V_g += System.Math.Max(0,199))
            {
            V_gg = 0.0 - V_g;
            AL4_object.Object_assign_hard(ref V_p,C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)V_p.Obj.write).f_X = V_gg;
            ((C_Geometry.St_point)V_p.Obj.write).f_Y = 0.0;
            ((C_Bitmap)V_b.Obj).Do.M_Draw(((C_Bitmap)V_BB.Obj).Do.M_Canvas(),V_p);
            V_ng = (double)V_g;
            AL4_object.Object_assign_hard(ref V_no_line,C_Geometry.St_point.New().Obj);
            ((C_Geometry.St_point)V_no_line.Obj.write).f_X = V_ng;
            ((C_Geometry.St_point)V_no_line.Obj.write).f_Y = 0.0;
            ((C_Bitmap)V_BB.Obj).Do.M_Draw(((C_Bitmap)X_bmp.Obj).Do.M_Canvas(),V_no_line);
            }
          }
        finally
          {
          ((C_Canvas)((C_Bitmap)X_bmp.Obj).Do.M_Canvas().Obj.write).F_Units = V_Q;
          }
        }
      finally
        {
        V_b.Ref_dec_hard(); V_BB.Ref_dec_hard(); V_p.Discard_struct(); V_no_line.Discard_struct(); /* locals. */
        }
      }
    //public C_Satellite_param THIS { get; }
    }
  }
