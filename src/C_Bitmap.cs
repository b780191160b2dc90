/*
 * Declares a bitmap object type on the AL4 object runtime, plus the do-nothing method set its NONE
 * instance uses. New builds an instance with default fields and returns its hard link.
 * New_nofields skips field setup, and New_owned attaches a fresh object to an owner.
 * init_class_C_Bitmap must run before M_New_bitmap or NONE_obj_instance is used, because both read
 * NoneObj_C_Bitmap. M_New_bitmap normalises the requested bit depth, stores depth and size through
 * the object's write target and then calls CONSTRUCT.
 */
using AL4;
namespace EvviTor {
public class C_Bitmap : AL4_object {

    public static int First_localize_item_C_Bitmap;
    /// <summary>
    /// Field stores in this code go through Write or Obj.write, never the object directly. New
    /// points write at the object itself. The NONE object's write points at the dummy, so stores
    /// made on NONE land on the dummy and leave NONE unchanged.
    /// </summary>
    public C_Bitmap Write {
       get { return (C_Bitmap)write; }
       set { write = value; }
    }

/* Items */
    public long F_Handle;
    public long F_Width;
    public long F_Height;
    public long F_initial_bits_per_pixel;
    /// <summary>
    /// Both canvas fields start as the shared NONE canvas link rather than null.
    /// </summary>
    public Ref_obj F_draw_canvas;
    public Ref_obj F_saved_canvas;
    public bool F_Locked;

/* Constructor */
    public static Ref_obj New() {
       C_Bitmap Result = new C_Bitmap();
       Result.hard_link = new Ref_obj(Result, 0);
       Result.weak_link = new Ref_obj(Result, 1);
       Result.Write = Result;
       // The method set's This_obj is bound to the object behind the weak link, so calls through
       // Do act on this instance.
       Result.Do.This_obj = Result.weak_link.Obj;
       Do_init_fields_simple(Result);
       Do_init_fields_not_simple(Result);
       return Result.hard_link;
       }
    public static void Do_init_fields_simple(C_Bitmap Result) {
       Result.F_Handle=0;
       // Width and height start at 1, not 0.
       Result.F_Width=1;
       Result.F_Height=1;
       Result.F_initial_bits_per_pixel=0;
       Result.F_Locked=false;
       }
    public static void Do_init_fields_not_simple(C_Bitmap Result) {
       // Reads C_Canvas.NoneObj_C_Canvas, so C_Canvas must be initialised before any bitmap is
       // built with New.
       Result.F_draw_canvas = C_Canvas.NoneObj_C_Canvas.hard_link;
       Result.F_saved_canvas = C_Canvas.NoneObj_C_Canvas.hard_link;
       }
// Full Constructor
    public static Ref_obj New_nofields() {
       // Fields keep their C# defaults here; in this file only the NONE and dummy instances are
       // built this way.
       C_Bitmap Result = new C_Bitmap();
       Result.hard_link = new Ref_obj(Result, 2);
       Result.weak_link = new Ref_obj(Result, 1);
       Result.Write = Result;
       Result.Do.This_obj = Result.weak_link.Obj;
       return Result.hard_link;
       }
// One Owner Constructor
    public static Ref_obj New_owned(Ref_obj owner) {
       Ref_obj Result = New();
       // Same as New, but the new object is then registered as owned by the given owner.
       Result.Obj.Owned_by(owner);
       return Result;
       }
/* Internals */
    public static C_Bitmap NoneObj_C_Bitmap;
    public static C_Bitmap DummyObj_C_Bitmap;
/* Named Const Items */
    public static string[] Names_E_reduce_size;
    public static void init_class_C_Bitmap()
       {NoneObj_C_Bitmap = (C_Bitmap)New_nofields().Obj;
       // The NONE instance gets a hard link count of -1 and the NONE flag.
       NoneObj_C_Bitmap.hard_link.Count = -1 ;
       NoneObj_C_Bitmap.Is_NONE_object = true ;
       DummyObj_C_Bitmap = (C_Bitmap)New_nofields().Obj;
       NoneObj_C_Bitmap.write = DummyObj_C_Bitmap;
       // Both NONE and dummy get the do-nothing method set, so calls on them return 0, false or
       // NONE links instead of acting.
       NoneObj_C_Bitmap.DO = new Noneclass_C_Bitmap(NoneObj_C_Bitmap);
       DummyObj_C_Bitmap.DO = new Noneclass_C_Bitmap(DummyObj_C_Bitmap); }
    /// <summary>
    /// Returns null because C_Bitmap heads this NONE chain; subclasses return their parent's NONE
    /// object.
    /// </summary>
    public override AL4_object NONE_base_obj() { return null; }
    public override Ref_obj NONE_obj_instance() { return NoneObj_C_Bitmap.hard_link; }


/* Fix Strings */
    public static FixAStr DATA;

    static C_Bitmap() {
       First_localize_item_C_Bitmap = 0;
       Names_E_reduce_size = new string[] { "'FULL'", "'HALF'", "'QUAR'", "'EIGH'" };
       DATA = new FixAStr(new string[] { "" });
       }
/* Methods */
    public Methods_C_Bitmap Do { get{return (Methods_C_Bitmap)DO;} }
    public C_Bitmap() {
        DO = new Methods_C_Bitmap(this);
        }

    public static Ref_obj M_New_bitmap(long X_Pixels_w, long X_Pixels_h, long X_Bpp) {
        // Result starts as the NONE link, so it is never null, and it is replaced by the new
        // object further down.
        Ref_obj Result  = NoneObj_C_Bitmap.hard_link;
        long X_Pixel_Format = 0;

        X_Pixel_Format = X_Bpp;

        // Depths 0 and 32 are chosen by platform. Depths 1, 4, 8, 15, 16 and 24 pass through
        // unchanged, and any other value becomes 32.
        switch (X_Bpp) {
            case 0 :
            case 32 :
                // If the lowered platform info contains "linux", 0 or 32 becomes 24; otherwise it
                // becomes 32.
                if (("linux").Length > 0 &&
                  C_System_functions.M_platform_info_lowered().IndexOf("linux")>=0) {
                    X_Pixel_Format = 24 ;
                }
                else {
                    X_Pixel_Format = 32 ;
                }
                break;
            case 1:
            case 4:
            case 8:
            case 16:
            case 15:
            case 24:
                break;
            // For example, a request for 12 bits becomes 32, and so does a negative value.
            default :
                X_Pixel_Format = 32 ;
                break;
        }

        // Depth and size are stored before CONSTRUCT so that it sees them.
        Object_assign_hard(ref Result, New().Obj);
        ((C_Bitmap)Result.Obj.write).F_initial_bits_per_pixel = X_Pixel_Format;
        ((C_Bitmap)Result.Obj.write).F_Width = X_Pixels_w;
        ((C_Bitmap)Result.Obj.write).F_Height = X_Pixels_h;
        ((C_Bitmap)Result.Obj).Do.CONSTRUCT();

        return Result;
    }
    }

/// <summary>
/// Method set for the NONE and dummy bitmaps. Each override ignores its arguments. Queries return
/// 0, false or a NONE rectangle, canvas or bitmap, so a call on a NONE bitmap never acts and never
/// yields null.
/// </summary>
public class Noneclass_C_Bitmap : Methods_C_Bitmap {
    public Noneclass_C_Bitmap(C_Bitmap obj_this) : base(obj_this) {}
    public override void Erase() { }
    public override Ref_obj M_Bounds() { return C_Geometry.St_rect.NoneObj_St_rect.hard_link; }
    public override long M_Bits_per_pixel() { return 0; }
    public override void M_Set_size(long X_New_w, long X_New_h) {}
    public override double M_PtWidth() { return 0; }
    public override double M_PtHeight() { return 0; }
    public override bool M_Save(string X_Path) { return false; }
    public override bool M_Save_bmp(string X_Path) { return false; }
    public override bool M_Save_jpg(string X_Path) { return false; }
    public override bool M_Save_jpg_q(string X_Path, double X_Quality) { return false; }
    public override bool M_Save_gif(string X_Path) { return false; }
    public override bool M_Save_png(string X_Path) { return false; }
    public override Ref_obj M_Canvas() { return C_Canvas.NoneObj_C_Canvas.hard_link; }
    public override void M_Draw(Ref_obj X_Dest, Ref_obj X_Point_dest) {}
    public override void M_Stretch_draw(Ref_obj X_Dest, Ref_obj X_Rect) {}
    public override void M_set_locked(bool X_Set) {}
    public override void M_Unlock(bool X_Write) {}
    public override void M_Capture_screen(Ref_obj X_P) {}
    public override bool M_To_clipboard() { return false; }

    public override Ref_obj M_Rotate_flip(long X_Angle, bool X_Flip_w, bool X_Flip_h) { return C_Bitmap.NoneObj_C_Bitmap.hard_link; }
    public override Ref_obj M_Inverse_colors() { return C_Bitmap.NoneObj_C_Bitmap.hard_link; }
    }
}
