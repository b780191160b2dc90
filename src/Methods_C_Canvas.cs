/*
 * Canvas behaviour for C_Canvas objects: drawing calls pass the canvas's hard link to
 * C_AL4_drawing, which does the painting. CONSTRUCT sets default colours, pen width and font, then
 * creates a native handle for a printer or a bitmap target. DESTRUCT releases that handle and the
 * canvas's links. Erase fills the target area by temporarily using the background colour as
 * foreground and switching units, with finally blocks restoring both. Temporary structures are
 * discarded in finally blocks so early returns do not skip cleanup.
 */
using System;
using AL4;

namespace EvviTor {
public class Methods_C_Canvas:Methods_AL4_object {
/// <summary>
/// Falls back to the C_Canvas None object when no target is bound, so calls through an unbound
/// methods object act on that object instead of dereferencing null.
/// </summary>
public new C_Canvas THIS{
get{
if (This_obj==null) return C_Canvas.NoneObj_C_Canvas;
return (C_Canvas)This_obj;
}
}
public Methods_C_Canvas (C_Canvas obj_this): base() {
This_obj=obj_this;
}
/// <summary>
/// Leaves This_obj null, so THIS yields the None canvas until a target is assigned.
/// </summary>
public Methods_C_Canvas ():base() { }
/// <summary>
/// A None font argument is ignored and the current font is kept; otherwise the font is
/// hard-assigned through the write object.
/// </summary>
public virtual void M_Set_font (AL4.Ref_obj X_F) {
      if (!AL4_system.Is_none (X_F)) {
      AL4_object.Object_assign_hard (ref ((C_Canvas)THIS.hard_link.Obj.write).F_Font,  X_F.Obj);
}
	return;
}
/// <summary>
/// An empty string returns a fresh empty rectangle without touching the font; otherwise the font
/// handle is updated first and the rectangle from M_String_measure replaces the fresh one.
/// </summary>
public virtual AL4.Ref_obj M_Measure (string X_S) {
       Ref_obj X_Result=C_Geometry.St_rect.New (); 
      if ("".Equals(X_S)) {
return( X_Result);
}
        ((C_Font)((C_Canvas)THIS.hard_link.Obj).F_Font.Obj).Do. M_Update_handle();
         AL4_object.Object_assign_hard(ref X_Result, C_AL4_drawing.M_String_measure( THIS.hard_link, X_S).Obj);
         ( X_Result).Ref_dec_hard();
return X_Result;
}
/// <summary>
/// Base construction runs first; then foreground, background, pen width 1 and an Arial font of size
/// 10 are set before any native canvas is created.
/// </summary>
public override void CONSTRUCT () {
	base.CONSTRUCT ();
        ((C_Canvas)THIS.hard_link.Obj.write).F_Foreground=0xff000000;
        ((C_Canvas)THIS.hard_link.Obj.write).F_Background=0xffffffff;
        ((C_Canvas)THIS.hard_link.Obj.write).F_Pen_width=1.0;
         AL4_object.Object_assign_hard(ref ((C_Canvas)THIS.hard_link.Obj.write).F_Font, C_Font.M_New_font("Arial",10.0).Obj);
     ( ((C_Canvas)THIS.hard_link.Obj).F_Font).Ref_dec_hard();
       // A nonzero printer handle takes priority, so a canvas with both a printer handle and a
       // bitmap gets a printer canvas.
       if ((long) (((C_Canvas)THIS.hard_link.Obj).F_Printer_handle)!=0) {
              ((C_Canvas)THIS.hard_link.Obj.write).F_Handle=C_AL4_drawing.M_Create_printer_canvas(THIS.hard_link, (long) (((C_Canvas)THIS.hard_link.Obj).F_Printer_handle));
     return;
      }
     if (!AL4_system.Is_none(((C_Canvas)THIS.hard_link.Obj).F_Bitmap_)) {
              ((C_Canvas)THIS.hard_link.Obj.write).F_Handle=C_AL4_drawing.M_Create_bitmap_canvas(THIS.hard_link, ((C_Canvas)THIS.hard_link.Obj).F_Bitmap_);
     return;
      }
     
              ((C_Canvas)THIS.hard_link.Obj.write).F_Handle=0;
return;
}
/// <summary>
/// The finally block clears the bitmap and control links, discards the clip, releases the font and
/// calls base DESTRUCT even if destroying the native canvas throws.
/// </summary>
public override void DESTRUCT () {
     try {
     C_AL4_drawing.M_Destroy_canvas (((C_Canvas)THIS.hard_link.Obj).F_Handle);
         }
         finally {
AL4_object.Object_assign_weak(ref THIS.F_Bitmap_,     C_Bitmap.NoneObj_C_Bitmap);
AL4_object.Object_assign_weak(ref THIS.F_Control_,     C_Control.NoneObj_C_Control);
     THIS.F_Clip.Discard_struct();
AL4_object.Object_assign_hard(ref THIS.F_Font,     C_Font.NoneObj_C_Font);
base.DESTRUCT();
       }
return;
}
/// <summary>
/// Resets the transform and sets brush and pen style to 0 before erasing, so Erase runs with no
/// transform applied.
/// </summary>
public virtual void M_Clear () {
        THIS.Do.M_Reset_transform();
        ((C_Canvas)THIS.hard_link.Obj.write).F_Brush=0;
        ((C_Canvas)THIS.hard_link.Obj.write).F_Pen_style=0;
       THIS.Do.M_Erase();
return;
}
/// <summary>
/// Foreground is saved and set to the background colour for the whole call, then restored in the
/// outer finally; the area comes from an attached control or, without one, from the bitmap.
/// </summary>
public virtual void M_Erase () {
       Ref_obj st_rect=C_Geometry.St_rect.New (); 
       Ref_obj st_res=C_Geometry.St_rect.New (); 
              long save_foreground;
              byte save_uni;
     try {
        save_foreground =((C_Canvas)THIS.hard_link.Obj).F_Foreground;
		try {
        ((C_Canvas)THIS.hard_link.Obj.write).F_Foreground=((C_Canvas)THIS.hard_link.Obj).F_Background;
       if (!AL4_system.Is_none(((C_Canvas)THIS.hard_link.Obj).F_Control_)) {
        // The attached control is viewed as a paintbox and its invalid rectangle becomes the area
        // to erase.
        AL4_object.Object_assign_hard(ref st_rect,     ((C_Paintbox)AL4_system.As_obj( ((C_Canvas)THIS.hard_link.Obj).F_Control_, C_Paintbox.NoneObj_C_Paintbox.hard_link).Obj). Do.M_Invalid_rect().Obj);
         ( st_rect).Ref_dec_hard();
        save_uni =((C_Canvas)THIS.hard_link.Obj).F_Units;
		try {
        ((C_Canvas)THIS.hard_link.Obj.write).F_Units=0;
        AL4_object.Object_assign_hard (ref st_res,     C_Geometry.St_rect.New().Obj);
         // The location is cloned so that st_res does not share the location structure of the
         // invalid rectangle.
         AL4_object.Object_assign_hard (ref ((C_Geometry.St_rect)st_res.Obj.write).f_Loc,
         ((AL4.Structure_any) ((C_Geometry.St_rect)st_rect.Obj).f_Loc.Obj).Clone ().Obj);
         ((C_Geometry.St_rect)st_res.Obj).f_Loc.Ref_dec_hard();
        ((C_Geometry.St_rect) st_res.Obj.write).f_Width=((C_Geometry.St_rect)st_rect.Obj).f_Width;
        ((C_Geometry.St_rect) st_res.Obj.write).f_Height=((C_Geometry.St_rect)st_rect.Obj).f_Height;
       // An invalid rectangle with zero width or height causes no erase call.
       if (((C_Geometry.St_rect) st_res.Obj).f_Width > 0.0
           && ((C_Geometry.St_rect) st_res.Obj).f_Height > 0.0) {
         C_AL4_drawing. M_Erase_rect( THIS.hard_link, st_res);
       }
		}
		finally {
        ((C_Canvas)THIS.hard_link.Obj.write).F_Units=save_uni;
		}
        // Returning here still runs the inner and outer finally blocks, so units and foreground
        // are restored and both structures are discarded.
        return;
      }
         save_uni =((C_Canvas)THIS.hard_link.Obj).F_Units;
		try {
        ((C_Canvas)THIS.hard_link.Obj.write).F_Units=1;
        AL4_object.Object_assign_hard (ref st_res,     C_Geometry.St_rect.New().Obj);
         AL4_object.Object_assign_hard (ref ((C_Geometry.St_rect)st_res.Obj.write).f_Loc,
          C_Geometry.M_Pt(0.0, 0.0).Obj);
         ((C_Geometry.St_rect)st_res.Obj).f_Loc.Ref_dec_hard();
        ((C_Geometry.St_rect) st_res.Obj.write).f_Width=((C_Bitmap)((C_Canvas)THIS.hard_link.Obj).F_Bitmap_.Obj).F_Width + 1;
        ((C_Geometry.St_rect) st_res.Obj.write).f_Height=((C_Bitmap)((C_Canvas)THIS.hard_link.Obj).F_Bitmap_.Obj).F_Height + 1;
       // A 0 by 0 bitmap gives a 1 by 1 area, which fails the greater-than-1.0 test and is
       // skipped.
       if (((C_Geometry.St_rect) st_res.Obj).f_Width > 1.0
           && ((C_Geometry.St_rect) st_res.Obj).f_Height > 1.0) {
         C_AL4_drawing. M_Erase_rect( THIS.hard_link, st_res);
       }
		}
		finally {
        ((C_Canvas)THIS.hard_link.Obj.write).F_Units=save_uni;
		}
		}
		finally {
        ((C_Canvas)THIS.hard_link.Obj.write).F_Foreground=save_foreground;
		}
         }
         finally {
         st_rect.Discard_struct();
         st_res.Discard_struct();
       }
return;
}
public virtual void M_Rect (AL4.Ref_obj X_R) {
        C_AL4_drawing.M_Paint_rect (THIS.hard_link, X_R);
return;
}
public virtual void M_Line (AL4.Ref_obj X_P1, AL4.Ref_obj X_P2) {
        C_AL4_drawing.M_Paint_line (THIS.hard_link, X_P1, X_P2);
	return;
}
/// <summary>
/// If dash plus gap is not positive, a solid line is drawn. Otherwise the direction is normalised
/// and trunc(length/(dash+gap)) dashes are drawn; for (0,0) to (10,0) with dash 3 and gap 1, n = 2
/// + 1 = 3, giving the dashes 0 to 3 and 4 to 7. No dash extends past P2, and a tail shorter than
/// one period stays blank.
/// </summary>
public virtual void M_Dashed_line (double X_Dash_w, double X_Gape_w, AL4.Ref_obj X_P1, AL4.Ref_obj X_P2) {
       Ref_obj p=C_Geometry.St_point.New (); 
       Ref_obj dir=C_Geometry.St_point.New (); 
       double dir_len=0;
       long I=0;
       Ref_obj np=C_Geometry.St_point.New (); 
     try {
       if ((X_Dash_w + X_Gape_w) <= 0.0) {
        THIS.Do.M_Line(X_P1, X_P2);
   return;
       }
        // Working on a clone lets p advance along the line without changing the caller's X_P1.
        AL4_object.Object_assign_hard (ref p, ((AL4.Structure_any)X_P1.Obj).Clone ().Obj);
         ( p).Ref_dec_hard();
        AL4_object.Object_assign_hard (ref dir, C_Geometry.M_Pt(
         ( (C_Geometry.St_point)
          X_P2.Obj).f_X - ((C_Geometry.St_point)p.Obj).f_X,  ( (C_Geometry.St_point)
          X_P2.Obj).f_Y - ((C_Geometry.St_point)p.Obj).f_Y).Obj);
         ( dir).Ref_dec_hard();
        dir_len = C_Mathematics.M_sqrt(((C_Geometry.St_point)dir.Obj).f_X * ((C_Geometry.St_point)dir.Obj).f_X + ((C_Geometry.St_point)dir.Obj).f_Y * ((C_Geometry.St_point)dir.Obj).f_Y);
        AL4_object.Object_assign_hard (ref dir, C_Geometry.M_Pt(
        AL4_system.Safe_div(  ( (C_Geometry.St_point)
          dir.Obj).f_X,  dir_len),  AL4_system.Safe_div(  ( (C_Geometry.St_point)
          dir.Obj).f_Y,  dir_len)).Obj);
         ( dir).Ref_dec_hard();
       I=1;
       long n=(long)System.Math.Truncate((double)AL4_system.Safe_div(dir_len, X_Dash_w + X_Gape_w)) + 1;
       while (I<n) {
        AL4_object.Object_assign_hard (ref np, C_Geometry.M_Offset(p, ((C_Geometry.St_point)dir.Obj).f_X*X_Dash_w, ((C_Geometry.St_point)dir.Obj).f_Y*X_Dash_w).Obj);
         ( np).Ref_dec_hard();
        THIS.Do.M_Line(p, np);
        AL4_object.Object_assign_hard (ref p, C_Geometry.M_Offset(p, ((C_Geometry.St_point)dir.Obj).f_X*(X_Dash_w+X_Gape_w), ((C_Geometry.St_point)dir.Obj).f_Y*(X_Dash_w+X_Gape_w)).Obj);
         ( p).Ref_dec_hard();
       I++;
       }
         }
         finally {
         p.Discard_struct();
         dir.Discard_struct();
         np.Discard_struct();
       }
return;
}
public virtual void M_Ellipse (AL4.Ref_obj X_R) {
      C_AL4_drawing.M_Paint_ellipse (THIS.hard_link, X_R);
return;
}
/// <summary>
/// With fewer than two points nothing is drawn.
/// </summary>
public virtual void M_Poly ( AL4.ArrayObjHard X_P,  bool X_Closed) {
    if (X_P.Count >1) {
    C_AL4_drawing.M_Paint_poly (THIS.hard_link, X_P, X_Closed);

}
return;
}
/// <summary>
/// Empty text draws nothing; otherwise the font handle is updated before painting, as in M_Measure.
/// </summary>
public virtual void M_Text (AL4.Ref_obj X_Point, string X_Text) {
     if ("".Equals(X_Text)) {
return;
}
    ((C_Font)((C_Canvas)THIS.hard_link.Obj).F_Font.Obj).Do. M_Update_handle();C_AL4_drawing.M_Paint_text (THIS.hard_link, X_Point, X_Text);
	return;
}
/// <summary>
/// The transform methods pass their arguments straight to C_AL4_drawing; M_Clear relies on this
/// reset.
/// </summary>
public virtual void M_Reset_transform () {
       C_AL4_drawing.M_Canvas_transform_reset (THIS.hard_link);
return;
}
public virtual void M_Offset (double X_Dx, double X_Dy) {
     C_AL4_drawing.M_Canvas_transform_offset (THIS.hard_link, X_Dx, X_Dy);
return;
}
public virtual void M_Rotate (double X_Angle) {
       C_AL4_drawing.M_Canvas_transform_rotate (THIS.hard_link, X_Angle);
return;
}
public virtual void M_Scale (double X_X_scale, double X_Y_scale) {
     C_AL4_drawing.M_Canvas_transform_scale (THIS.hard_link, X_X_scale, X_Y_scale);
return;
}
public virtual void M_Copy_rect (AL4.Ref_obj X_Dest, AL4.Ref_obj X_From, AL4.Ref_obj X_Source) {
     C_AL4_drawing.M_Canvas_copy_rect (THIS.hard_link, X_Dest, X_From, X_Source);
return;
}
}
}
