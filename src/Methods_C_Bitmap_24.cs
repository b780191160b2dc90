/*
 * Supplies the behaviour of the 24 bitmap type, which keeps a lazily built 24-bit C_Bitmap_direct
 * copy in F_cache_out_. Draw, copy, stretch, PNG and clipboard calls first call
 * M_provide_cache_out and then forward to that copy. The copy is added to the F_Bitmaps list of
 * the F_Holder_ object, while this bitmap points at it only through a weak assignment. Discarding
 * it means removing it from that list and resetting the field to NONE. Unlocking with write-back
 * and destruction both do this, so the next output call rebuilds the copy from the current pixels.
 */
using System;
using AL4;
namespace EvviTor {
public class Methods_C_Bitmap_24 : Methods_C_Bitmap_direct {
    public C_Bitmap_24 THIS { get { return This_obj==null ? C_Bitmap_24.NoneObj_C_Bitmap_24 : (C_Bitmap_24)This_obj; } }
    public Methods_C_Bitmap_24(C_Bitmap_24 obj_this)
        { This_obj = obj_this; }
    /* Dummy to be overloaded by Noneclass */
    public Methods_C_Bitmap_24(){ }
    public override void DESTRUCT() {
    if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
        throw new TooDeepRecursionException();
        }
    AL4_system.Recursion_counter++;
    try {
    // Takes the cached copy out of the holder's list before the weak fields are reset in finally.
    if (!AL4_system.Is_none(((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_)) {
        ((C_Holder_bitmaps)((C_Bitmap_24)THIS.hard_link.Obj).F_Holder_.Obj).F_Bitmaps.Remove(
          ((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_
          );
        }
    }catch(TooDeepRecursionException RECURSION_EXCEPTION_EXP) {
        AL4_system.Any_exception(RECURSION_EXCEPTION_EXP);
        if( AL4_system.Recursion_counter > 1 ) throw;
    }
    finally {
       AL4_system.Recursion_counter--;
       // Both weak fields are reset to NONE in finally, whether or not the removal above succeeds.
       // Then the base destructor unlocks the bitmap if it is still locked.
       AL4_object.Object_assign_weak(ref THIS.F_cache_out_, C_Bitmap_direct.NoneObj_C_Bitmap_direct);
       AL4_object.Object_assign_weak(ref THIS.F_Holder_, C_Holder_bitmaps.NoneObj_C_Holder_bitmaps);
       base.DESTRUCT();
    }}

    public virtual void M_provide_cache_out() {
        Ref_obj W_cache = C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
        Ref_obj W_new_bitmap = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
        long W_pix_w = 0;
        long W_row = 0;
        long W_x = 0;
        long W_y = 0;
        long W_col = 0;
        try {

        // The copy is built only once and reused until an unlock with write-back or destruction
        // clears F_cache_out_.
        if (!AL4_system.Is_none(((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_)) { return; }

        // The new bitmap has this bitmap's width and height and is always 24 bits deep.
        AL4_object.Object_assign_hard(ref W_new_bitmap, C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap_24)THIS.hard_link.Obj).F_Width ,((C_Bitmap_24)THIS.hard_link.Obj).F_Height ,24).Obj);
        W_new_bitmap.Ref_dec_hard();
        AL4_object.Object_assign_hard(ref W_cache, W_new_bitmap.Obj);
        ((C_Holder_bitmaps)((C_Bitmap_24)THIS.hard_link.Obj).F_Holder_.Obj.write).F_Bitmaps.Add(W_cache);
        AL4_object.Object_assign_weak(ref ((C_Bitmap_24)THIS.hard_link.Obj.write).F_cache_out_, W_cache.Obj);

       // Source bytes per pixel come from F_Bpp: 32 gives 4 and 24 gives 3.
       W_pix_w = AL4_system.Safe_div_int(((C_Bitmap_24)THIS.hard_link.Obj).F_Bpp, 8);
       // The loop covers rows 0 to F_Height - 1; a height of 0 copies nothing.
       long W_h_to = ((C_Bitmap_24)THIS.hard_link.Obj).F_Height - 1; W_h_to++; long W_h_fr=0;
       for(W_y=W_h_fr; W_y<W_h_to; W_y++) {
            // Only one row of the source (for reading) and one row of the copy (for writing) are
            // locked at a time, and the offsets below start at 0 for each row.
            THIS.Do.M_Lock_rows(W_y, 1, true);
            ((C_Bitmap_direct)((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_.Obj).Do.M_Lock_rows(W_y, 1, false);
            W_row = 0;
            W_x = 0;
        long W_w_to = ((C_Bitmap_24)THIS.hard_link.Obj).F_Width - 1; W_w_to++; long W_w_fr=0;
        for(W_col=W_w_fr; W_col<W_w_to; W_col++) {
                ((C_Bitmap_direct)((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_.Obj.write).F_Pixels.set_byte(
                  (int)(  W_x) ,
                  ((C_Bitmap_24)THIS.hard_link.Obj).F_Pixels.get_byte( (int)(  W_row + 2) )
                  );
                ((C_Bitmap_direct)((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_.Obj.write).F_Pixels.set_byte(
                  (int)(  W_x+1) ,
                  ((C_Bitmap_24)THIS.hard_link.Obj).F_Pixels.get_byte( (int)(  W_row + 2) )
                  );
                ((C_Bitmap_direct)((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_.Obj.write).F_Pixels.set_byte(
                  (int)(  W_x+2) ,
                  ((C_Bitmap_24)THIS.hard_link.Obj).F_Pixels.get_byte( (int)(  W_row + 2) )
                  );
                // The copy advances 3 bytes per pixel while the source advances W_pix_w bytes.
                // With a 32-bit source, pixel 2 reads the byte at 8 + 2 = 10 and writes bytes 6 to
                // 8.
                W_x = W_x + 3;

                W_row = W_row  +  W_pix_w;
            }
            ((C_Bitmap_direct)((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_.Obj).Do.M_Unlock(true);
            // The source is unlocked with false on purpose. Passing true would go through this
            // class's M_Unlock and discard the copy just built.
            THIS.Do.M_Unlock(false);
            }

        } catch(OutOfMemoryException RECURSION_EXCEPTION_EXP) {
            AL4_system.Any_exception(RECURSION_EXCEPTION_EXP);
            if( AL4_system.Recursion_counter > 1 ) throw;
        } finally {
            // The local hard references are released in finally, whether or not the copy
            // completes.
            W_cache.Ref_dec_hard();
            W_new_bitmap.Ref_dec_hard();
        }
    }

    public override void M_Draw(Ref_obj X_Dest, Ref_obj X_Point_dest) {
        if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
            throw new TooDeepRecursionException();
            }
        AL4_system.Recursion_counter++;
        try {

        // Draws from the 24-bit copy, not from this bitmap's own pixels.
        THIS.Do.M_provide_cache_out();
        ((C_Bitmap_direct)((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_.Obj).Do.M_Draw(X_Dest, X_Point_dest);

        } catch(TooDeepRecursionException RECURSION_EXCEPTION_EXP) {
            AL4_system.Any_exception(RECURSION_EXCEPTION_EXP);
            if( AL4_system.Recursion_counter > 1 ) throw;
        } finally { AL4_system.Recursion_counter--;  }
        }
    public virtual void M_Copy_to(Ref_obj X_C) {
        Ref_obj W_src_point = C_Geometry.St_point.New();
        try {
        // The copy is drawn at point (0, 0) of X_C, and the temporary point is discarded in
        // finally.
        AL4_object.Object_assign_hard(ref W_src_point, C_Geometry.St_point.New().Obj);
        ((C_Geometry.St_point)W_src_point.Obj.write).f_X = 0;
        ((C_Geometry.St_point)W_src_point.Obj.write).f_Y = 0;
        THIS.Do.M_provide_cache_out();
        ((C_Bitmap_direct)((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_.Obj).Do.M_Draw(
            X_C ,  W_src_point
            );

        } finally { W_src_point.Discard_struct() ; }}
    public override void M_Stretch_draw(Ref_obj X_Dest, Ref_obj X_Rect) {
        if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
            throw new TooDeepRecursionException();
            }
        AL4_system.Recursion_counter++;
        try {

        // Stretching also reads the 24-bit copy, so a new copy is built first if none exists.
        THIS.Do.M_provide_cache_out();
        ((C_Bitmap_direct)((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_.Obj).Do.M_Stretch_draw(X_Dest, X_Rect);

        } catch(TooDeepRecursionException RECURSION_EXCEPTION_EXP) {
            AL4_system.Any_exception(RECURSION_EXCEPTION_EXP);
            if( AL4_system.Recursion_counter > 1 ) throw;
        } finally { AL4_system.Recursion_counter--;  }
        }

    public override void M_Lock(bool X_Read) {
        if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
            throw new TooDeepRecursionException();
            }
        AL4_system.Recursion_counter++;
        try {
        // Adds only the recursion guard around the base lock.
        base.M_Lock(X_Read) ;
        } catch(TooDeepRecursionException RECURSION_EXCEPTION_EXP) {
            AL4_system.Any_exception(RECURSION_EXCEPTION_EXP);
            if( AL4_system.Recursion_counter > 1 ) throw;
        } finally { AL4_system.Recursion_counter--;  }
        }
    public override void M_Lock_rows(long X_Y, long X_Height_rows,
        bool X_Read) {
        if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
            throw new TooDeepRecursionException();
            }
        AL4_system.Recursion_counter++;
        try {
        // Adds only the recursion guard around the base row lock.
        base.M_Lock_rows(X_Y, X_Height_rows, X_Read) ;
        } catch(TooDeepRecursionException RECURSION_EXCEPTION_EXP) {
            AL4_system.Any_exception(RECURSION_EXCEPTION_EXP);
            if( AL4_system.Recursion_counter > 1 ) throw;
        } finally { AL4_system.Recursion_counter--;  }
        }

    public override void M_Unlock(bool X_Write) {
        if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
            throw new TooDeepRecursionException();
            }
        AL4_system.Recursion_counter++;
        try {

        // After a write-back the cached copy is out of date, so it leaves the holder and
        // F_cache_out_ becomes NONE before the base unlock runs. Unlocking without write-back
        // keeps the copy.
        if (X_Write && !AL4_system.Is_none(((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_)) {
            ((C_Holder_bitmaps)((C_Bitmap_24)THIS.hard_link.Obj).F_Holder_.Obj).F_Bitmaps.Remove(
              ((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_
              );
            AL4_object.Object_assign_weak(ref ((C_Bitmap_24)THIS.hard_link.Obj.write).F_cache_out_, C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link.Obj);
            }
        base.M_Unlock(X_Write) ;
        } catch(TooDeepRecursionException RECURSION_EXCEPTION_EXP) {
            AL4_system.Any_exception(RECURSION_EXCEPTION_EXP);
            if( AL4_system.Recursion_counter > 1 ) throw;
        } finally { AL4_system.Recursion_counter--;  }}
    public virtual void M_To_png(string X_Path) {
        // Unlike the other output methods, this one has no recursion guard. The value 100 is
        // passed to C_Png.M_To_file unchanged.
        THIS.Do.M_provide_cache_out();
        C_Png.M_To_file(((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_, X_Path, 100);
    }

    public override bool M_To_clipboard() {
        if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
            throw new TooDeepRecursionException();
            }
        AL4_system.Recursion_counter++;
        bool Result = false;
        try {

        THIS.Do.M_provide_cache_out();
        // Returns whatever the copy's clipboard call reports.
        Result = ((C_Bitmap_direct)((C_Bitmap_24)THIS.hard_link.Obj).F_cache_out_.Obj).Do.M_To_clipboard();
        return Result;
        } catch(TooDeepRecursionException RECURSION_EXCEPTION_EXP) {
            AL4_system.Any_exception(RECURSION_EXCEPTION_EXP);
            if( AL4_system.Recursion_counter > 1 ) throw;
            // Reached only at the outermost guarded level, where the recursion exception is
            // reported and swallowed and the result is false.
            return false;
        } finally { AL4_system.Recursion_counter--;  }
        }
    }
}
