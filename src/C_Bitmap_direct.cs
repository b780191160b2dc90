/*
 * Extends the bitmap with direct access to its pixel bytes. A caller locks all rows or a row
 * range, which calls C_AL4_drawing.M_LockBitmapPixels and marks the bitmap locked only if F_Pixels
 * is then non-empty. The caller works on F_Pixels, then unlocks, passing whether the bytes should
 * be written back. F_Locked guards every transition: lock calls return early while it is set,
 * unlock returns early while it is clear, and destruction unlocks without write-back.
 * M_New_bitmap_direct fixes the depth, runs CONSTRUCT and then sizes the bitmap through
 * M_Set_size.
 */
using AL4;
namespace EvviTor {
public class C_Bitmap_direct : C_Bitmap {

    public static int First_localize_item_C_Bitmap_direct;
    public C_Bitmap_direct Write {
       get { return (C_Bitmap_direct)write; }
       set { write = value; }
    }

/* Items */
    public FixAByte F_Pixels;
    public long F_Row_width;
    public long F_Bpp;
    /// <summary>
    /// F_Locked_Y and F_Locked_h record the locked row range. Unlock resets F_Locked_h to 0 but
    /// leaves F_Locked_Y as it was.
    /// </summary>
    public long F_Locked_Y;
    public long F_Locked_h;

/* Constructor */
    public static new Ref_obj New() {
       C_Bitmap_direct Result = new C_Bitmap_direct();
       Result.hard_link = new Ref_obj(Result, 0);
       Result.weak_link = new Ref_obj(Result, 1);
       Result.Write = Result;
       Result.Do.This_obj = Result.weak_link.Obj;
       Do_init_fields_simple(Result);
       Do_init_fields_not_simple(Result);
       return Result.hard_link;
       }
    /// <summary>
    /// Hides the base initialiser and repeats its defaults, so a change to C_Bitmap's defaults must
    /// be made here as well.
    /// </summary>
    public static new void Do_init_fields_simple(C_Bitmap_direct Result) {
       Result.F_Handle=0;
       Result.F_Width=1;
       Result.F_Height=1;
       Result.F_initial_bits_per_pixel=0;
       Result.F_Locked=false;
       Result.F_Row_width=0;
       Result.F_Bpp=0;
       Result.F_Locked_Y=0;
       Result.F_Locked_h=0;
       }
    public static new void Do_init_fields_not_simple(C_Bitmap_direct Result) {
       Result.F_draw_canvas = C_Canvas.NoneObj_C_Canvas.hard_link;
       Result.F_saved_canvas = C_Canvas.NoneObj_C_Canvas.hard_link;
       // F_Pixels gets a fresh FixAByte instead of a NONE placeholder.
       Result.F_Pixels = new FixAByte( 0 );
       }
// Full Constructor
    public static new Ref_obj New_nofields() {
       C_Bitmap_direct Result = new C_Bitmap_direct();
       Result.hard_link = new Ref_obj(Result, 2);
       Result.weak_link = new Ref_obj(Result, 1);
       Result.Write = Result;
       Result.Do.This_obj = Result.weak_link.Obj;
       return Result.hard_link;
       }
// One Owner Constructor
    public static new Ref_obj New_owned(Ref_obj owner) {
       Ref_obj Result = New();
       Result.Obj.Owned_by(owner);
       return Result;
       }
/* Internals */
    public static C_Bitmap_direct NoneObj_C_Bitmap_direct;
    public static C_Bitmap_direct DummyObj_C_Bitmap_direct;
/* Named Const Items */
    public static string[] Names_E_rgb;
    public static void init_class_C_Bitmap_direct()
       {NoneObj_C_Bitmap_direct = (C_Bitmap_direct)New_nofields().Obj;
       NoneObj_C_Bitmap_direct.hard_link.Count = -1 ;
       NoneObj_C_Bitmap_direct.Is_NONE_object = true ;
       DummyObj_C_Bitmap_direct = (C_Bitmap_direct)New_nofields().Obj;
       NoneObj_C_Bitmap_direct.write = DummyObj_C_Bitmap_direct;
       NoneObj_C_Bitmap_direct.DO = new Noneclass_C_Bitmap_direct(NoneObj_C_Bitmap_direct);
       DummyObj_C_Bitmap_direct.DO = new Noneclass_C_Bitmap_direct(DummyObj_C_Bitmap_direct); }
    /// <summary>
    /// Links this NONE object to the C_Bitmap NONE object above it in the chain.
    /// </summary>
    public override AL4_object NONE_base_obj() { return C_Bitmap.NoneObj_C_Bitmap; }
    public override Ref_obj NONE_obj_instance() { return NoneObj_C_Bitmap_direct.hard_link; }


/* Fix Strings */
    public static FixAStr DATA;

    static C_Bitmap_direct() {
       First_localize_item_C_Bitmap_direct = 0;
       Names_E_rgb = new string[] { "'R'", "'G'", "'B'", "'A'" };
       DATA = new FixAStr(new string[] { "" });
       }

    public static Ref_obj M_New_bitmap_direct(long X_Pixels_w, long X_Pixels_h, long X_Bpp) {
        Ref_obj Result  = NoneObj_C_Bitmap_direct.hard_link;
        long X_Pixel_Format = 0;

        // Unlike M_New_bitmap, a depth of 0 is not chosen by platform here. It falls to the
        // default, so 0 and 12 both become 32, while 1, 4, 8, 15, 16, 24 and 32 pass through.
        switch (X_Bpp) {
            case 1:
            case 4:
            case 8:
            case 24:
            case 32:
            case 16:
            case 15:
                X_Pixel_Format = X_Bpp ;
                break;
            default :
                X_Pixel_Format = 32 ;
                break;
        }

        // F_Bpp is stored before CONSTRUCT and M_Set_size run. Width and height are applied
        // through M_Set_size rather than written into the fields directly.
        Object_assign_hard(ref Result, New().Obj);
        ((C_Bitmap_direct)Result.Obj.write).F_initial_bits_per_pixel = X_Pixel_Format;
        ((C_Bitmap_direct)Result.Obj.write).F_Bpp = X_Pixel_Format;
        ((C_Bitmap)Result.Obj).Do.CONSTRUCT();
        ((C_Bitmap_direct)Result.Obj).Do.M_Set_size(X_Pixels_w, X_Pixels_h);

        return Result;
    }
    public Methods_C_Bitmap_direct Do { get{return (Methods_C_Bitmap_direct)DO;} }
    public C_Bitmap_direct() {
        DO = new Methods_C_Bitmap_direct(this);
        }
    }

public class Methods_C_Bitmap_direct : Methods_C_Bitmap {
    /// <summary>
    /// Falls back to the NONE instance when no object is bound, so THIS is never null.
    /// </summary>
    public C_Bitmap_direct THIS { get { return This_obj==null ? C_Bitmap_direct.NoneObj_C_Bitmap_direct : (C_Bitmap_direct)This_obj; } }
    public Methods_C_Bitmap_direct(C_Bitmap_direct obj_this)
        { This_obj = obj_this; }
    /* Dummy to be overloaded by Noneclass */
    public Methods_C_Bitmap_direct(){ }
    /// <summary>
    /// The counter guard throws once nesting passes Max_recursion_deep. On that exception it
    /// reports through Any_exception and rethrows unless this is the outermost guarded call, where
    /// the counter is 1.
    /// </summary>
    public override void DESTRUCT() {
    if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
        throw new TooDeepRecursionException();
        }
    AL4_system.Recursion_counter++;
    try {
    if (((C_Bitmap_direct)THIS.hard_link.Obj).F_Locked) {
        // A bitmap destroyed while locked is unlocked with no write-back.
        THIS.Do.M_Unlock(false);
        }
    }catch(TooDeepRecursionException RECURSION_EXCEPTION_EXP) {
        AL4_system.Any_exception(RECURSION_EXCEPTION_EXP);
        if( AL4_system.Recursion_counter > 1 ) throw;
    }
    finally {
       AL4_system.Recursion_counter--;
       // base.DESTRUCT sits in finally, so it runs even when the unlock throws.
       base.DESTRUCT();
    }}

    public virtual void M_Lock(bool X_Read) {

        // Locks do not nest: a second lock returns at once, and a single unlock ends the lock.
        if (((C_Bitmap_direct)THIS.hard_link.Obj).F_Locked) { return; }

        ((C_Bitmap_direct)THIS.hard_link.Obj.write).F_Locked_Y = 0;
        ((C_Bitmap_direct)THIS.hard_link.Obj.write).F_Locked_h = ((C_Bitmap_direct)THIS.hard_link.Obj).F_Height;
        C_AL4_drawing.M_LockBitmapPixels(THIS.hard_link ,
            0, ((C_Bitmap_direct)THIS.hard_link.Obj).F_Height, X_Read);
        // The bitmap counts as locked only if F_Pixels holds bytes after the lock call; otherwise
        // F_Locked stays false and a later unlock does nothing.
        THIS.Do.M_set_locked
            (((C_Bitmap_direct)THIS.hard_link.Obj).F_Pixels.Count>0);
    }
    public virtual void M_Lock_rows(long X_Y, long X_Height_rows,
        bool X_Read) {
        long H = 0;
        if (((C_Bitmap_direct)THIS.hard_link.Obj).F_Locked) { return; }

        // The range must lie inside the bitmap. With F_Height 10, Y 8 and 2 rows, the last row is
        // 9, which is accepted; with 3 rows the last row would be 10, so the call returns without
        // locking.
        if (X_Y < 0
        || X_Y + X_Height_rows-1 >= ((C_Bitmap_direct)THIS.hard_link.Obj).F_Height) {
            return;
            }

        // A row count of zero or less means every row from X_Y to the bottom: Y 8 with F_Height 10
        // gives H = 2.
        if (X_Height_rows <= 0) {
            H = ((C_Bitmap_direct)THIS.hard_link.Obj).F_Height - X_Y;
        }
        else {
            H = X_Height_rows;
        }
        ((C_Bitmap_direct)THIS.hard_link.Obj.write).F_Locked_Y = X_Y;
        ((C_Bitmap_direct)THIS.hard_link.Obj.write).F_Locked_h = H;

        C_AL4_drawing.M_LockBitmapPixels(THIS.hard_link ,X_Y ,H ,X_Read);
        THIS.Do.M_set_locked
            (((C_Bitmap_direct)THIS.hard_link.Obj).F_Pixels.Count>0);
    }

    public override void M_Unlock(bool X_Write) {
        if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
            throw new TooDeepRecursionException();
            }
        AL4_system.Recursion_counter++;
        try {

        // This return is inside try, so finally still decrements the counter.
        if (!(((C_Bitmap_direct)THIS.hard_link.Obj).F_Locked)) { return; }

        C_AL4_drawing.M_UnlockBitmapPixels(THIS.hard_link, X_Write);
        THIS.Do.M_set_locked(false);
        ((C_Bitmap_direct)THIS.hard_link.Obj.write).F_Locked_h = 0;
        } catch(TooDeepRecursionException RECURSION_EXCEPTION_EXP) {
            AL4_system.Any_exception(RECURSION_EXCEPTION_EXP);
            if( AL4_system.Recursion_counter > 1 ) throw;
        } finally { AL4_system.Recursion_counter--;  }
        }
    }
}
