using System;
using AL4;
using EvviTor;

namespace EvviTor {

  public partial class Methods_C_Main_plasma_tides: Methods_C_Form_common {

#if PIECE_COPY_OF_THIS
    public C_Main_plasma_tides THIS {
      get {
        return (C_Main_plasma_tides) hard_THIS;
      }
    }
#endif

    public override void M_mouse_double_click() {
      // The depth is checked before the increment, so the finally block decrements only after a
      // successful increment.
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
        throw new TooDeepRecursionException();
      }
      AL4_system.Recursion_counter++;
      try {
        // The view shift resets only in scale-up-shift mode, and never for mouse button 2.
        if (THIS.hard_link.Obj.F_Satellite_param.Obj.F_Scale_up_shift && THIS.Do.M_mouse_button() != 2) {
          THIS.hard_link.Obj.write.F_ShiftX = 0;
          THIS.hard_link.Obj.write.F_ShiftY = 0;
          THIS.hard_link.Obj.F_PBox.Obj.Do.M_Invalidate_all();
        }
      }
      catch (TooDeepRecursionException excp) {
        AL4_system.Any_exception(excp);
        // Inside a nested call the exception is passed up; at the outermost level it is reported
        // and swallowed.
        if (AL4_system.Recursion_counter > 1) throw;
      }
      finally {
        AL4_system.Recursion_counter--;
      }
    }

    public override void M_timer() {
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
        throw new TooDeepRecursionException();
      }
      AL4_system.Recursion_counter++;
      try {
        switch (THIS.Do.M_sender_alias()) {
          case "TIMER_CLEAR" :
            // A TIMER_CLEAR tick repaints only while a distance is drawn, so idle ticks cost
            // nothing.
            if (THIS.hard_link.Obj.F_drawn_dist) {
              THIS.hard_link.Obj.F_PBox.Obj.Do.M_Invalidate_all();
            }
            break;
          default :
            base.M_timer();
            break;
        }
      }
      catch (TooDeepRecursionException excp) {
        AL4_system.Any_exception(excp);
        if (AL4_system.Recursion_counter > 1) throw;
      }
      finally {
        AL4_system.Recursion_counter--;
      }
    }

    /// <summary>
    /// Looks up a cached orbit by eccentricity and, when X_Ppo is positive, by exact point count;
    /// X_Ppo &lt;= 0 accepts any point count. Returns the none orbit when nothing matches and
    /// X_Create is false, or when memory runs out at the top level.
    /// </summary>
    public virtual Ref_obj M_get_orbit(double X_Ec, bool X_Create, long X_Ppo) {
      Ref_obj Result = C_Elliptic_orbit.NoneObj_C_Elliptic_orbit.hard_link;
      Ref_obj W_O = C_Elliptic_orbit.NoneObj_C_Elliptic_orbit.hard_link;
      Ref_obj W_O_2 = C_Elliptic_orbit.NoneObj_C_Elliptic_orbit.hard_link;
      try {
        // Scans from the newest entry down, so the most recently used match wins; both imin
        // arguments are the same, so this starts at Count - 1.
        for (int i = (int) AL4_system.imin(THIS.hard_link.Obj.F_orbits.Count - 1, THIS.hard_link.Obj.F_orbits.Count - 1), FOR_end_ = -1; i > FOR_end_; i--) {
          AL4_object.Object_assign_hard(ref W_O, THIS.hard_link.Obj.F_orbits.get_obj(i).Obj);
          if (C_Mathematics.M_Near(W_O.Obj.F_Eccentric, X_Ec)) {
            // A hit is moved to the end of the list, which keeps index 0 as the least recently
            // used entry for eviction below.
            if (W_O.Obj.F_Points.Count == X_Ppo || X_Ppo <= 0) {
              AL4_object.Object_assign_hard(ref Result, W_O.Obj);
              THIS.hard_link.Obj.F_orbits.Delete(i);
              THIS.hard_link.Obj.write.F_orbits.Add(Result);
              return Result;
            }

          }

        }
        if (! X_Create) {
          return Result;
        }
        AL4_object.Object_assign_hard(ref W_O_2, C_Elliptic_orbit.New().Obj);
        W_O_2.Obj.write.F_Eccentric = X_Ec;
        W_O_2.Obj.write.F_Want_points = X_Ppo;
        W_O_2.Obj.Do.CONSTRUCT();
        THIS.hard_link.Obj.write.F_orbits.Add(W_O_2);
        AL4_object.Object_assign_hard(ref Result, THIS.hard_link.Obj.F_orbits.get_obj(THIS.hard_link.Obj.F_orbits.Count - 1).Obj);
        // The cache holds at most 20 orbits per satellite; with 3 satellites the 61st entry evicts
        // index 0. Result already holds its own reference, so it stays valid even if the entry
        // just added is the one evicted.
        if (THIS.hard_link.Obj.F_orbits.Count > 20 * THIS.hard_link.Obj.F_Satellite_param.Obj.F_All_satellites.Count) {
          THIS.hard_link.Obj.F_orbits.Delete(0);
        }
        return Result;
      }
      catch (OutOfMemoryException excp) {
        AL4_system.Any_exception(excp);
        // Nested calls rethrow so the outermost handler reports once; only the top level swallows
        // and returns the none orbit.
        if (AL4_system.Recursion_counter > 1) throw;
        return C_Elliptic_orbit.NoneObj_C_Elliptic_orbit.hard_link;
      }
      finally {
        // Releases the working references on every exit path, including the early returns from the
        // loop.
        W_O.Ref_dec_hard();
        W_O_2.Ref_dec_hard();
      }
    }

    public override byte M_key_down() {
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
        throw new TooDeepRecursionException();
      }
      AL4_system.Recursion_counter++;
      const byte Result = 0;
      try {
        if (THIS.hard_link.Obj.F_Key.Obj.f_Ctrl) {
          switch ((long)(THIS.hard_link.Obj.F_Key.Obj.f_Special)) {
            // Key code 84 is the T key; Ctrl+T opens the transform model only if it is hidden.
            case 84 ://Is_T_key
              if (! THIS.hard_link.Obj.F_Satellite_param.Obj.F_Transform_model.Obj.Do.M_Visible()) {
                THIS.hard_link.Obj.F_Satellite_param.Obj.Do.M_Show_transform_model();
              }
              break;
            case 90 ://Is_Z_key
              // Ctrl+Shift+Z redoes; Ctrl+Z alone undoes.
              if (THIS.hard_link.Obj.F_Key.Obj.f_Shift) {
                THIS.hard_link.Obj.F_Satellite_param.Obj.Do.M_Redo();
              }
              else {
                THIS.hard_link.Obj.F_Satellite_param.Obj.Do.M_Undo();
              }
              break;
          }
        }
        return Result;
      }
      catch (TooDeepRecursionException excp) {
        AL4_system.Any_exception(excp);
        if (AL4_system.Recursion_counter > 1) throw;
        return 0;
      }
      finally {
        AL4_system.Recursion_counter--;
      }
    }

    public override bool M_mouse_wheel() {
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
        throw new TooDeepRecursionException();
      }
      AL4_system.Recursion_counter++;
      const bool Result = false;
      try {
        if (THIS.hard_link.Obj.F_Key.Obj.f_Ctrl) {
          // The current image's scale and rotation text is stored first, so switching images keeps
          // the edits.
          THIS.Do.M_Save_current_image(false);
          // Wheel up goes to the previous image, wheel down to the next; at either end nothing
          // changes and no repaint happens.
          if (THIS.Do.M_vertical_wheel() > 0) {
            if (THIS.hard_link.Obj.F_Current_image > 0) {
              THIS.hard_link.Obj.write.F_Current_image = THIS.hard_link.Obj.F_Current_image - 1;
            }
            else {
              return Result;
            }
          }
          else {
            if (THIS.hard_link.Obj.F_Current_image < THIS.hard_link.Obj.F_All_images.Count - 1) {
              THIS.hard_link.Obj.write.F_Current_image = THIS.hard_link.Obj.F_Current_image + 1;
            }
            else {
              return Result;
            }
          }
          // The image, its scaled copy, scale, rotation, name and URL lists are all read at the
          // same index, so they must stay the same length.
          AL4_object.Object_assign_hard(ref THIS.Write.F_Image, THIS.hard_link.Obj.F_All_images.get_obj((int) THIS.hard_link.Obj.F_Current_image).Obj);
          AL4_object.Object_assign_hard(ref THIS.Write.F_Scaled_image, THIS.hard_link.Obj.F_All_scaled.get_obj((int) THIS.hard_link.Obj.F_Current_image).Obj);
          // In scale-up-shift mode the scale and rotation boxes keep their text and are not loaded
          // from the stored image.
          if (! THIS.hard_link.Obj.F_Satellite_param.Obj.F_Scale_up_shift) {
            THIS.hard_link.Obj.F_Satellite_param.Obj.F_Scale_image.Obj.Do.M_Set_text(AL4_system.Str(THIS.hard_link.Obj.F_All_scales.get_real((int) THIS.hard_link.Obj.F_Current_image)));
            THIS.hard_link.Obj.F_Satellite_param.Obj.F_Rotate_image.Obj.Do.M_Set_text(AL4_system.Str(THIS.hard_link.Obj.F_All_rotations.get_real((int) THIS.hard_link.Obj.F_Current_image)));
          }
          // The URL part is added to the caption only when the stored URL is not empty.
          THIS.Do.M_Update_caption(THIS.hard_link.Obj.F_All_img_names.get_str((int) THIS.hard_link.Obj.F_Current_image) + C_String_functions.M_if( ! "".Equals(THIS.hard_link.Obj.F_All_img_URLs.get_str((int) THIS.hard_link.Obj.F_Current_image)), " URL: " + THIS.hard_link.Obj.F_All_img_URLs.get_str((int) THIS.hard_link.Obj.F_Current_image)));
          THIS.hard_link.Obj.F_PBox.Obj.Do.M_Invalidate_all();
          THIS.hard_link.Obj.F_Satellite_param.Obj.F_Thumbnails.Obj.Do.M_Invalidate_all();
        }
        else {
          THIS.Do.M_Select_spiral_by_wheel(THIS.Do.M_vertical_wheel());
        }
        return Result;
      }
      catch (TooDeepRecursionException excp) {
        AL4_system.Any_exception(excp);
        if (AL4_system.Recursion_counter > 1) throw;
        return false;
      }
      finally {
        AL4_system.Recursion_counter--;
      }
    }

    /// <summary>
    /// A negative delta selects the next satellite and a positive one the previous; at either end
    /// the call returns without changing the selection.
    /// </summary>
    public virtual void M_Select_spiral_by_wheel(double X_Delta) {
      long W_S_num = 0;
      Ref_obj X_ = C_Satellite_param.St_satellite_param.New();
      try {
        if (X_Delta < 0) {
          if (THIS.hard_link.Obj.F_Satellite_param.Obj.F_Satellite_num.Obj.Do.M_Current() < THIS.hard_link.Obj.F_Satellite_param.Obj.F_Satellite_num.Obj.Do.M_Count() - 1) {
            W_S_num = THIS.hard_link.Obj.F_Satellite_param.Obj.F_Satellite_num.Obj.Do.M_Current() + 1;
          }
          else {
            return;
          }
        }
        else {
          if (THIS.hard_link.Obj.F_Satellite_param.Obj.F_Satellite_num.Obj.Do.M_Current() > 0) {
            W_S_num = THIS.hard_link.Obj.F_Satellite_param.Obj.F_Satellite_num.Obj.Do.M_Current() - 1;
          }
          else {
            return;
          }
        }
        // Works on a clone, so the stored satellite entry is not touched until the set_obj call
        // below.
        AL4_object.Object_assign_hard(ref X_, (((AL4.Structure_any) THIS.hard_link.Obj.F_Satellite_param.Obj.F_All_satellites.get_obj((int) W_S_num).Obj).Clone()).Obj);
        X_.Ref_dec_hard();
        THIS.hard_link.Obj.F_Satellite_param.Obj.F_Satellite_num.Obj.Do.M_Select(W_S_num);
        // Writes back a fresh clone after selecting, so the list entry does not share a structure
        // with the working copy.
        THIS.hard_link.Obj.F_Satellite_param.Obj.write.F_All_satellites.set_obj((int) W_S_num, ((AL4.Structure_any) (((AL4.Structure_any) X_.Obj).Clone()).Obj).Clone());
      }
      finally {
        // The working structure is discarded on every exit path, including the early returns.
        X_.Discard_struct();
      }
    }

    /// <summary>
    /// Stores the current image with the scale and rotation texts; with X_Add_new it also inserts a
    /// duplicate right after it and makes that duplicate current.
    /// </summary>
    public virtual void M_Save_current_image(bool X_Add_new) {
      Ref_obj W_Buffer = C_Bitmap.NoneObj_C_Bitmap.hard_link;
      long W_Checksum = 0;
      long W_Checksum2 = 0;
      Ref_obj W_Canvas = C_Geometry.St_point.New();
      try {
        try {
          // Without a current image nothing is stored, but X_Add_new still runs.
          if (! AL4_system.Is_none(THIS.hard_link.Obj.F_Image)) {
            if (THIS.hard_link.Obj.F_All_images.Count <= THIS.hard_link.Obj.F_Current_image) {
              THIS.hard_link.Obj.write.F_All_images.Add(THIS.hard_link.Obj.F_Image);
              THIS.hard_link.Obj.write.F_Checksums_of_images.Add(THIS.hard_link.Obj.F_Checksums_of_images.get_int((int) THIS.hard_link.Obj.F_Current_image));
              THIS.hard_link.Obj.write.F_Checksums2_of_images.Add(THIS.hard_link.Obj.F_Checksums2_of_images.get_int((int) THIS.hard_link.Obj.F_Current_image));
              THIS.hard_link.Obj.write.F_All_scaled.Add(C_Bitmap.NoneObj_C_Bitmap.hard_link);
              THIS.hard_link.Obj.write.F_All_scales.Add(C_Mathematics.M_Real(THIS.hard_link.Obj.F_Satellite_param.Obj.F_Scale_image.Obj.Do.M_Text()));
              THIS.hard_link.Obj.write.F_All_rotations.Add(C_Mathematics.M_Real(THIS.hard_link.Obj.F_Satellite_param.Obj.F_Rotate_image.Obj.Do.M_Text()));
            }
            THIS.hard_link.Obj.write.F_All_images.set_obj((int) THIS.hard_link.Obj.F_Current_image, THIS.hard_link.Obj.F_Image);
            // The scaled copy is cleared so it is rebuilt from the stored image with the new scale
            // and rotation.
            THIS.hard_link.Obj.write.F_All_scaled.set_obj((int) THIS.hard_link.Obj.F_Current_image, C_Bitmap.NoneObj_C_Bitmap.hard_link);
            THIS.hard_link.Obj.write.F_All_scales.set_real((int) THIS.hard_link.Obj.F_Current_image, C_Mathematics.M_Real(THIS.hard_link.Obj.F_Satellite_param.Obj.F_Scale_image.Obj.Do.M_Text()));
            THIS.hard_link.Obj.write.F_All_rotations.set_real((int) THIS.hard_link.Obj.F_Current_image, C_Mathematics.M_Real(THIS.hard_link.Obj.F_Satellite_param.Obj.F_Rotate_image.Obj.Do.M_Text()));
          }
          if (X_Add_new) {
            if (THIS.hard_link.Obj.F_Current_image < THIS.hard_link.Obj.F_All_images.Count) {
              THIS.hard_link.Obj.write.F_Current_image = THIS.hard_link.Obj.F_Current_image + 1;
            }
            if (THIS.hard_link.Obj.F_Protected_img >= 0 && THIS.hard_link.Obj.F_Protected_img >= THIS.hard_link.Obj.F_Current_image) {
              THIS.hard_link.Obj.write.F_Protected_img = THIS.hard_link.Obj.F_Protected_img + 1;
            }
            // The duplicate is a new 24-bit bitmap of the same size, and the current image is
            // drawn into it at the origin to copy its pixels.
            AL4_object.Object_assign_hard(ref W_Buffer, C_Bitmap.M_New_bitmap(THIS.hard_link.Obj.F_Image.Obj.F_Width, THIS.hard_link.Obj.F_Image.Obj.F_Height, 24).Obj);
            W_Buffer.Ref_dec_hard();
            W_Checksum = THIS.hard_link.Obj.F_Checksums_of_images.get_int((int) THIS.hard_link.Obj.F_Current_image);
            W_Checksum2 = THIS.hard_link.Obj.F_Checksums2_of_images.get_int((int) THIS.hard_link.Obj.F_Current_image);
            AL4_object.Object_assign_hard(ref W_Canvas, C_Geometry.St_point.New().Obj);
            W_Canvas.Obj.write.f_X = 0;
            W_Canvas.Obj.write.f_Y = 0;
            THIS.hard_link.Obj.F_Image.Obj.Do.M_Draw(W_Buffer.Obj.Do.M_Canvas(), W_Canvas);
            AL4_object.Object_assign_hard(ref THIS.Write.F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
            // All parallel lists are inserted at the same index to keep them aligned; the name and
            // URL come from index Current_image - 1, the image that was current before the
            // increment.
            THIS.hard_link.Obj.F_All_images.Insert((int) THIS.hard_link.Obj.F_Current_image, W_Buffer);
            THIS.hard_link.Obj.F_All_scaled.Insert((int) THIS.hard_link.Obj.F_Current_image, THIS.hard_link.Obj.F_Scaled_image);
            THIS.hard_link.Obj.F_All_scales.Insert((int) THIS.hard_link.Obj.F_Current_image, C_Mathematics.M_Real(THIS.hard_link.Obj.F_Satellite_param.Obj.F_Scale_image.Obj.Do.M_Text()));
            THIS.hard_link.Obj.F_Checksums_of_images.Insert((int) THIS.hard_link.Obj.F_Current_image, W_Checksum);
            THIS.hard_link.Obj.F_Checksums2_of_images.Insert((int) THIS.hard_link.Obj.F_Current_image, W_Checksum2);
            THIS.hard_link.Obj.F_All_rotations.Insert((int) THIS.hard_link.Obj.F_Current_image, C_Mathematics.M_Real(THIS.hard_link.Obj.F_Satellite_param.Obj.F_Rotate_image.Obj.Do.M_Text()));
            // The name gets a "Dup: " prefix so the copy can be told apart in the caption.
            THIS.hard_link.Obj.F_All_img_names.Insert((int) THIS.hard_link.Obj.F_Current_image, "Dup: " + THIS.hard_link.Obj.F_All_img_names.get_str((int) (THIS.hard_link.Obj.F_Current_image - 1)));
            THIS.hard_link.Obj.F_All_img_URLs.Insert((int) THIS.hard_link.Obj.F_Current_image, THIS.hard_link.Obj.F_All_img_URLs.get_str((int) (THIS.hard_link.Obj.F_Current_image - 1)));
            AL4_object.Object_assign_hard(ref THIS.Write.F_Image, W_Buffer.Obj);
            AL4_object.Object_assign_hard(ref THIS.Write.F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
            // The cached rendering is dropped because it belonged to the previous image.
            AL4_object.Object_assign_hard(ref THIS.Write.F_Cache_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
          }
        }
        catch (OutOfMemoryException excp) {
          AL4_system.Any_exception(excp);
          if (AL4_system.Recursion_counter > 1) throw;
          return;
        }
      }
      finally {
        W_Buffer.Ref_dec_hard();
        W_Canvas.Discard_struct();
      }
    }
  }
}
