using System.Drawing.Imaging;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods of C_Bitmap (C_Bitmap.cs). The image lives in the drawing back end, C_AL4_drawing,
   /// under F_Handle; F_Width and F_Height follow it. Results that are bitmaps come back as new
   /// objects holding one reference.
   /// </summary>
   public class Methods_C_Bitmap : AL4.Methods_AL4_object
   {
      public Methods_C_Bitmap(C_Bitmap obj_this) { This_obj = obj_this; }
      public Methods_C_Bitmap() : base() { }
      public C_Bitmap THIS { get { if (This_obj == null) { return C_Bitmap.NoneObj_C_Bitmap; } else return (C_Bitmap)This_obj; } }

      /// <summary>Makes the image, F_Width x F_Height at F_initial_bits_per_pixel.</summary>
      public override void CONSTRUCT()
      {
         base.CONSTRUCT();
         THIS.F_Handle = C_AL4_drawing.M_Create_bitmap(THIS.hard_link);
      }

      public override void DESTRUCT()
      {
         try
         {
            C_AL4_drawing.M_Destroy_bitmap(THIS.F_Handle);
            THIS.F_Handle = 0;
         }
         finally
         {
            AL4_object.Object_assign_hard(ref THIS.F_draw_canvas, C_Canvas.NoneObj_C_Canvas);
            base.DESTRUCT();
         }
      }

      /// <summary>The whole bitmap in pixels, at 0,0.</summary>
      public virtual Ref_obj M_Bounds()
      {
         Ref_obj Result = C_Geometry.St_rect.New();
         ((C_Geometry.St_rect)Result.Obj).f_Width = THIS.F_Width;
         ((C_Geometry.St_rect)Result.Obj).f_Height = THIS.F_Height;
         return Result;
      }
      public virtual long M_Bits_per_pixel() { return C_AL4_drawing.M_Bitmap_bits_per_pixel(THIS.hard_link); }
      /// <summary>A new empty image of this size; what was drawn is gone.</summary>
      public virtual void M_Set_size(long X_New_w, long X_New_h) { C_AL4_drawing.M_Set_bitmap_size(THIS.hard_link, X_New_w, X_New_h); }
      public virtual double M_PtWidth() { return C_Canvas.M_Pixels_to_points(THIS.F_Width); }
      public virtual double M_PtHeight() { return C_Canvas.M_Pixels_to_points(THIS.F_Height); }

      /// <summary>Saved in the format its extension names (.bmp, .jpg/.jpeg, .gif, else PNG).</summary>
      public virtual bool M_Save(string X_Path)
      {
         switch (C_File_path.M_Ext(X_Path).ToLowerInvariant())
         {
            case ".bmp": return THIS.Do.M_Save_bmp(X_Path);
            case ".jpg": case ".jpeg": return THIS.Do.M_Save_jpg(X_Path);
            case ".gif": return THIS.Do.M_Save_gif(X_Path);
            default: return THIS.Do.M_Save_png(X_Path);
         }
      }
      public virtual bool M_Save_bmp(string X_Path) { return C_AL4_drawing.Save(THIS.F_Handle, X_Path, ImageFormat.Bmp); }
      public virtual bool M_Save_jpg(string X_Path) { return C_Jpeg.M_To_file(THIS.hard_link, X_Path); }
      /// <summary>X_Quality from 0 to 100.</summary>
      public virtual bool M_Save_jpg_q(string X_Path, double X_Quality) { return C_Jpeg.M_To_file(THIS.hard_link, X_Path, (long)X_Quality); }
      public virtual bool M_Save_gif(string X_Path) { return C_AL4_drawing.Save(THIS.F_Handle, X_Path, ImageFormat.Gif); }
      public virtual bool M_Save_png(string X_Path) { return C_Png.M_To_file(THIS.hard_link, X_Path, 100); }

      /// <summary>
      /// The one canvas that draws on this bitmap, made the first time; settings made on it
      /// (F_Units, F_Quality, the font) stay. It comes back holding one more reference.
      /// </summary>
      public virtual Ref_obj M_Canvas()
      {
         if (AL4_system.Is_none(THIS.F_draw_canvas))
         {
            Ref_obj canvas = C_Canvas.New();
            AL4_object.Object_assign_weak(ref ((C_Canvas)canvas.Obj).F_Bitmap_, THIS);
            AL4_object.Object_assign_hard(ref THIS.F_draw_canvas, (C_Canvas)canvas.Obj);
            ((C_Canvas)canvas.Obj).Do.CONSTRUCT();
         }
         THIS.F_draw_canvas.Ref_inc_hard();
         return THIS.F_draw_canvas;
      }

      /// <summary>The whole image on X_Dest (a canvas) with its top left at the point X_Point_dest.</summary>
      public virtual void M_Draw(Ref_obj X_Dest, Ref_obj X_Point_dest) { C_AL4_drawing.M_Draw_bitmap(THIS.hard_link, X_Dest, X_Point_dest); }
      /// <summary>The whole image stretched over X_Rect of the canvas X_Dest.</summary>
      public virtual void M_Stretch_draw(Ref_obj X_Dest, Ref_obj X_Rect) { C_AL4_drawing.M_Stretch_draw_bitmap(THIS.hard_link, X_Dest, X_Rect); }
      public virtual void M_set_locked(bool X_Set) { THIS.F_Locked = X_Set; }
      /// <summary>A plain bitmap holds no locked pixels (C_Bitmap_direct does).</summary>
      public virtual void M_Unlock(bool X_Write) { }
      /// <summary>The screen at X_P, of this bitmap's size, copied in.</summary>
      public virtual void M_Capture_screen(Ref_obj X_P) { C_AL4_drawing.M_Capture_screen(THIS.hard_link, X_P); }
      public virtual bool M_To_clipboard() { return C_AL4_drawing.M_Bitmap_to_clipboard(THIS.hard_link); }

      /// <summary>A new bitmap: this one turned by X_Angle degrees (0, 90, 180, 270) and mirrored left-right (X_Flip_w) or top-bottom (X_Flip_h).</summary>
      public virtual Ref_obj M_Rotate_flip(long X_Angle, bool X_Flip_w, bool X_Flip_h)
      {
         Ref_obj Result = C_Bitmap.M_New_bitmap(1, 1, THIS.F_initial_bits_per_pixel);
         C_AL4_drawing.M_Rotate_flip_bitmap(THIS.hard_link, Result, X_Angle, X_Flip_w, X_Flip_h);
         return Result;
      }

      /// <summary>A new bitmap: this one with red, green and blue inverted.</summary>
      public virtual Ref_obj M_Inverse_colors()
      {
         Ref_obj Result = C_Bitmap.M_New_bitmap(1, 1, THIS.F_initial_bits_per_pixel);
         C_AL4_drawing.M_Inverse_bitmap(THIS.hard_link, Result);
         return Result;
      }
   }
}
