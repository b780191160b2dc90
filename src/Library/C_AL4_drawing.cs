using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_AL4_drawing. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_AL4_drawing : AL4.Methods_AL4_object
   {
      public Methods_C_AL4_drawing(C_AL4_drawing obj_this) { This_obj = obj_this; }
      public Methods_C_AL4_drawing() : base() { }
      public C_AL4_drawing THIS { get { if (This_obj == null) { return C_AL4_drawing.NoneObj_C_AL4_drawing; } else return (C_AL4_drawing)This_obj; } }
   }

   /// <summary>
   /// The drawing back end: bitmaps, their pixels and files, and canvases on System.Drawing
   /// (GDI+, libgdiplus under Mono). C_Bitmap.F_Handle and C_Canvas.F_Handle are keys of Handles.
   /// </summary>
   public partial class C_AL4_drawing : AL4.AL4_object
   {
      public static int First_localize_item_C_AL4_drawing = (0);
      public static C_AL4_drawing NoneObj_C_AL4_drawing;
      public static C_AL4_drawing DummyObj_C_AL4_drawing;

      public static AL4.Ref_obj New()
      {
         C_AL4_drawing Result = new C_AL4_drawing();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_AL4_drawing Result)
      {
      }
      public static void Do_init_fields_not_simple(C_AL4_drawing Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_AL4_drawing Result = new C_AL4_drawing();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_AL4_drawing()
      {
         NoneObj_C_AL4_drawing = (C_AL4_drawing)New_nofields().Obj; NoneObj_C_AL4_drawing.hard_link.Count = -1;
         NoneObj_C_AL4_drawing.Is_NONE_object = true;
         DummyObj_C_AL4_drawing = (C_AL4_drawing)New_nofields().Obj;
         NoneObj_C_AL4_drawing.write = DummyObj_C_AL4_drawing;
         NoneObj_C_AL4_drawing.DO = new Noneclass_C_AL4_drawing(NoneObj_C_AL4_drawing);
         DummyObj_C_AL4_drawing.DO = new Noneclass_C_AL4_drawing(DummyObj_C_AL4_drawing);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_AL4_drawing.hard_link; }
      public new Methods_C_AL4_drawing Do { get { return (Methods_C_AL4_drawing)DO; } }
      public new C_AL4_drawing Write { get { return (C_AL4_drawing)write; } set { write = value; } }
      public C_AL4_drawing() : base()
      {
         DO = new Methods_C_AL4_drawing(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>The image of a bitmap handle; Canvas is the drawing made on it, if any.</summary>
      internal class Surface { public C_Bitmap Owner; public Bitmap Image; public Drawing Canvas; }
      /// <summary>The Graphics of a canvas handle and the surface it draws on.</summary>
      internal class Drawing { public Graphics G; public Surface On; }

      /// <summary>Handles (F_Handle) of bitmaps, canvases, windows and controls with what they stand for; 0 is no handle.</summary>
      static readonly System.Collections.Concurrent.ConcurrentDictionary<long, object> Handles = new System.Collections.Concurrent.ConcurrentDictionary<long, object>();
      static long Last_handle;

      internal static long Add_handle(object X_Item) { long h = System.Threading.Interlocked.Increment(ref Last_handle); Handles[h] = X_Item; return h; }
      internal static T Handle_of<T>(long X_Handle) where T : class
      {
         object item;
         Handles.TryGetValue(X_Handle, out item);
         return item as T;
      }
      static Surface Surface_of(Ref_obj X_Bitmap) { return Handle_of<Surface>(((C_Bitmap)X_Bitmap.Obj).F_Handle); }

      /// <summary>Drawing done on a surface's canvas is finished before its pixels are read.</summary>
      static void Flush(Surface X_S)
      {
         if (X_S.Canvas != null && X_S.Canvas.G != null) X_S.Canvas.G.Flush();
      }

      /// <summary>The canvas's Graphics, set to its quality: 0 fast, 1 smooth, 2 best.</summary>
      static Drawing Drawing_of(Ref_obj X_Canvas)
      {
         C_Canvas c = (C_Canvas)X_Canvas.Obj;
         Drawing d = Handle_of<Drawing>(c.F_Handle);
         if (d == null || d.G == null) return null;
         d.G.SmoothingMode = c.F_Quality > 0 ? SmoothingMode.AntiAlias : SmoothingMode.None;
         d.G.InterpolationMode = c.F_Quality >= 2 ? InterpolationMode.HighQualityBicubic
            : c.F_Quality == 1 ? InterpolationMode.Bilinear : InterpolationMode.NearestNeighbor;
         return d;
      }

      /// <summary>A colour 0xAABBGGRR (red in the low byte).</summary>
      internal static Color Color_of(long X_Color)
      {
         return Color.FromArgb((int)(X_Color >> 24 & 255), (int)(X_Color & 255), (int)(X_Color >> 8 & 255), (int)(X_Color >> 16 & 255));
      }
      static PointF Point_of(Ref_obj X_Pt)
      {
         C_Geometry.St_point p = (C_Geometry.St_point)X_Pt.Obj;
         return new PointF((float)p.f_X, (float)p.f_Y);
      }
      static RectangleF Rect_of(Ref_obj X_Rect)
      {
         C_Geometry.St_rect r = (C_Geometry.St_rect)X_Rect.Obj;
         PointF loc = Point_of(r.f_Loc);
         return new RectangleF(loc.X, loc.Y, (float)r.f_Width, (float)r.f_Height);
      }
      /// <summary>Top left, top right and bottom left, as DrawImage takes a destination.</summary>
      static PointF[] Corners(RectangleF X_R)
      {
         return new[] { X_R.Location, new PointF(X_R.Right, X_R.Top), new PointF(X_R.Left, X_R.Bottom) };
      }
      static Pen Pen_of(C_Canvas X_C) { return new Pen(Color_of(X_C.F_Foreground), (float)X_C.F_Pen_width); }

      /// <summary>Bitmaps are kept at 24 bits, or 32 with alpha: other formats cannot be drawn on.</summary>
      static PixelFormat Format_of(long X_Bpp) { return X_Bpp == 24 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb; }

      /// <summary>The image of a new bitmap, F_Width x F_Height at F_initial_bits_per_pixel.</summary>
      public static long M_Create_bitmap(Ref_obj X_Bitmap)
      {
         C_Bitmap b = (C_Bitmap)X_Bitmap.Obj;
         Bitmap image = new Bitmap((int)Math.Max(1, b.F_Width), (int)Math.Max(1, b.F_Height), Format_of(b.F_initial_bits_per_pixel));
         return Add_handle(new Surface { Owner = b, Image = image });
      }

      /// <summary>Frees a bitmap's image; a canvas still made on it draws nothing from then on.</summary>
      public static void M_Destroy_bitmap(long X_Handle)
      {
         Surface s = Handle_of<Surface>(X_Handle);
         if (s == null) return;
         Handles.TryRemove(X_Handle, out _);
         if (s.Canvas != null && s.Canvas.G != null) { s.Canvas.G.Dispose(); s.Canvas.G = null; }
         s.Image.Dispose();
      }

      /// <summary>Puts a new image behind a bitmap handle: the owner takes its size, and its canvas draws on it.</summary>
      static void Set_image(Surface X_S, Bitmap X_Image)
      {
         X_S.Image.Dispose();
         X_S.Image = X_Image;
         X_S.Owner.F_Width = X_Image.Width;
         X_S.Owner.F_Height = X_Image.Height;
         if (X_S.Canvas != null && X_S.Canvas.G != null)
         {
            X_S.Canvas.G.Dispose();
            X_S.Canvas.G = Graphics.FromImage(X_Image);
         }
      }

      /// <summary>A new empty image of the same format; F_Width and F_Height keep the size asked for.</summary>
      public static void M_Set_bitmap_size(Ref_obj X_Bitmap, long X_W, long X_H)
      {
         Surface s = Surface_of(X_Bitmap);
         if (s == null) return;
         Set_image(s, new Bitmap((int)Math.Max(1, X_W), (int)Math.Max(1, X_H), s.Image.PixelFormat));
         s.Owner.F_Width = X_W;
         s.Owner.F_Height = X_H;
      }

      /// <summary>
      /// Copies the rows X_Y..X_Y+X_H-1 into the bitmap's F_Pixels (zeros unless X_Read), in the
      /// GDI+ BitmapData layout: F_Row_width bytes a row, B,G,R(,A) a pixel, F_Bpp bits a pixel.
      /// </summary>
      public static void M_LockBitmapPixels(Ref_obj X_Bitmap, long X_Y, long X_H, bool X_Read)
      {
         C_Bitmap_direct b = (C_Bitmap_direct)X_Bitmap.Obj;
         Surface s = Surface_of(X_Bitmap);
         if (s == null || X_H <= 0 || X_Y + X_H > s.Image.Height) return;
         Flush(s);
         BitmapData data = s.Image.LockBits(new Rectangle(0, (int)X_Y, s.Image.Width, (int)X_H), ImageLockMode.ReadOnly, s.Image.PixelFormat);
         try
         {
            FixAByte pixels = new FixAByte((long)data.Stride * X_H);
            if (X_Read) Marshal.Copy(data.Scan0, pixels.F_data, 0, pixels.Count);
            b.F_Pixels = pixels;
            b.F_Row_width = data.Stride;
            b.F_Bpp = Image.GetPixelFormatSize(s.Image.PixelFormat);
         }
         finally { s.Image.UnlockBits(data); }
      }

      /// <summary>Writes F_Pixels back over the locked rows when X_Write_back, then empties it.</summary>
      public static void M_UnlockBitmapPixels(Ref_obj X_Bitmap, bool X_Write_back)
      {
         C_Bitmap_direct b = (C_Bitmap_direct)X_Bitmap.Obj;
         Surface s = Surface_of(X_Bitmap);
         if (X_Write_back && s != null && b.F_Pixels.Count > 0)
         {
            BitmapData data = s.Image.LockBits(new Rectangle(0, (int)b.F_Locked_Y, s.Image.Width, (int)b.F_Locked_h), ImageLockMode.WriteOnly, s.Image.PixelFormat);
            try { Marshal.Copy(b.F_Pixels.F_data, b.F_Pixels.F_offset, data.Scan0, Math.Min(b.F_Pixels.Count, data.Stride * (int)b.F_Locked_h)); }
            finally { s.Image.UnlockBits(data); }
         }
         b.F_Pixels = new FixAByte(0);
      }

      /// <summary>Decodes the rest of an AL4 stream (PNG, BMP, GIF, JPEG, TIFF) into the bitmap behind X_Handle.</summary>
      public static bool M_Get_bitmap_from_stream(Ref_obj X_Stream, long X_Handle)
      {
         return M_Get_jpeg_from_stream_ex(X_Stream, X_Handle, 1);
      }

      /// <summary>As M_Get_bitmap_from_stream, at 1/X_Scale of the size (1, 2, 4 or 8).</summary>
      public static bool M_Get_jpeg_from_stream_ex(Ref_obj X_Stream, long X_Handle, long X_Scale)
      {
         Surface s = Handle_of<Surface>(X_Handle);
         Stream source = ((C_Stream)X_Stream.Obj).F_Stream;
         if (s == null || source == null) return false;
         try
         {
            MemoryStream data = new MemoryStream();
            source.CopyTo(data);
            data.Position = 0;
            using (Image image = Image.FromStream(data))
            {
               long scale = Math.Max(1, X_Scale);
               Set_image(s, Redrawn(image, Math.Max(1, image.Width / scale), Math.Max(1, image.Height / scale), s.Image.PixelFormat));
            }
            return true;
         }
         catch (ArgumentException) { return false; }
      }

      /// <summary>
      /// The image drawn into a new bitmap of the given size and format: a GIF loads with indexed
      /// colours, on which nothing can be drawn.
      /// </summary>
      static Bitmap Redrawn(Image X_Image, long X_W, long X_H, PixelFormat X_Format)
      {
         Bitmap result = new Bitmap((int)X_W, (int)X_H, X_Format);
         using (Graphics g = Graphics.FromImage(result))
         {
            g.CompositingMode = CompositingMode.SourceCopy;
            g.InterpolationMode = X_W == X_Image.Width ? InterpolationMode.NearestNeighbor : InterpolationMode.HighQualityBicubic;
            g.DrawImage(X_Image, new Rectangle(0, 0, (int)X_W, (int)X_H), 0, 0, X_Image.Width, X_Image.Height, GraphicsUnit.Pixel);
         }
         return result;
      }

      /// <summary>Saves the bitmap behind X_Handle in a format; false when it cannot be written.</summary>
      internal static bool Save(long X_Handle, string X_Path, ImageFormat X_Format, EncoderParameters X_Options = null)
      {
         Surface s = Handle_of<Surface>(X_Handle);
         if (s == null) return false;
         Flush(s);
         try
         {
            if (X_Options == null) s.Image.Save(X_Path, X_Format);
            else s.Image.Save(X_Path, Array.Find(ImageCodecInfo.GetImageEncoders(), e => e.FormatID == X_Format.Guid), X_Options);
            return true;
         }
         catch (Exception e) when (e is ExternalException || e is IOException || e is UnauthorizedAccessException) { return false; }
      }

      public static bool M_Save_bitmap_jpg(long X_Handle, string X_Path, long X_Quality)
      {
         EncoderParameters options = new EncoderParameters(1);
         options.Param[0] = new EncoderParameter(Encoder.Quality, Math.Max(1, Math.Min(100, X_Quality)));
         return Save(X_Handle, X_Path, ImageFormat.Jpeg, options);
      }

      /// <summary>The whole image drawn on the canvas with its top left at X_Pt, one pixel a unit.</summary>
      public static void M_Draw_bitmap(Ref_obj X_Bitmap, Ref_obj X_Canvas, Ref_obj X_Pt)
      {
         Surface s = Surface_of(X_Bitmap);
         if (s == null) return;
         PointF p = Point_of(X_Pt);
         Stretch(s, X_Canvas, new RectangleF(p.X, p.Y, s.Image.Width, s.Image.Height));
      }

      /// <summary>The whole image stretched over X_Rect of the canvas, smoothed as its F_Quality says.</summary>
      public static void M_Stretch_draw_bitmap(Ref_obj X_Bitmap, Ref_obj X_Canvas, Ref_obj X_Rect)
      {
         Surface s = Surface_of(X_Bitmap);
         if (s != null) Stretch(s, X_Canvas, Rect_of(X_Rect));
      }

      static void Stretch(Surface X_S, Ref_obj X_Canvas, RectangleF X_Dest)
      {
         Drawing d = Drawing_of(X_Canvas);
         if (d == null) return;
         Flush(X_S);
         // libgdiplus draws to three corners without the canvas transform, so the corners go through it here.
         PointF[] at = Corners(X_Dest);
         using (Matrix view = d.G.Transform)
         using (ImageAttributes edges = new ImageAttributes())
         {
            view.TransformPoints(at);
            d.G.ResetTransform();
            edges.SetWrapMode(WrapMode.TileFlipXY);
            d.G.DrawImage(X_S.Image, at, new RectangleF(0, 0, X_S.Image.Width, X_S.Image.Height), GraphicsUnit.Pixel, edges);
            d.G.Transform = view;
         }
      }

      /// <summary>A copy of the image turned by X_Angle (0, 90, 180, 270) and mirrored, in the bitmap X_Result.</summary>
      public static void M_Rotate_flip_bitmap(Ref_obj X_Bitmap, Ref_obj X_Result, long X_Angle, bool X_Flip_w, bool X_Flip_h)
      {
         Surface s = Surface_of(X_Bitmap), r = Surface_of(X_Result);
         if (s == null || r == null) return;
         Flush(s);
         long turn = (X_Angle / 90 % 4 + 4) % 4;
         // Mirroring both ways is a half turn.
         if (X_Flip_h) { turn = (turn + 2) % 4; X_Flip_w = !X_Flip_w; }
         Bitmap copy = (Bitmap)s.Image.Clone();
         copy.RotateFlip((RotateFlipType)(turn + (X_Flip_w ? 4 : 0)));
         Set_image(r, copy);
      }

      /// <summary>A copy of the image with red, green and blue inverted (alpha kept), in the bitmap X_Result.</summary>
      public static void M_Inverse_bitmap(Ref_obj X_Bitmap, Ref_obj X_Result)
      {
         Surface s = Surface_of(X_Bitmap), r = Surface_of(X_Result);
         if (s == null || r == null) return;
         Flush(s);
         Bitmap copy = (Bitmap)s.Image.Clone();
         BitmapData data = copy.LockBits(new Rectangle(0, 0, copy.Width, copy.Height), ImageLockMode.ReadWrite, copy.PixelFormat);
         try
         {
            byte[] bytes = new byte[data.Stride * copy.Height];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            int step = Image.GetPixelFormatSize(copy.PixelFormat) / 8;
            for (int y = 0; y < copy.Height; y++)
               for (int x = 0; x < copy.Width; x++)
                  for (int c = 0; c < 3; c++)
                     bytes[y * data.Stride + x * step + c] ^= 255;
            Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
         }
         finally { copy.UnlockBits(data); }
         Set_image(r, copy);
      }

      public static bool M_Bitmap_to_clipboard(Ref_obj X_Bitmap)
      {
         Surface s = Surface_of(X_Bitmap);
         if (s == null) return false;
         Flush(s);
         try { System.Windows.Forms.Clipboard.SetImage(new Bitmap(s.Image)); return true; }
         catch (Exception e) when (e is ExternalException || e is TypeInitializationException || e is ThreadStateException) { return false; }
      }

      public static long M_Bitmap_bits_per_pixel(Ref_obj X_Bitmap)
      {
         Surface s = Surface_of(X_Bitmap);
         return s == null ? 0 : Image.GetPixelFormatSize(s.Image.PixelFormat);
      }

      /// <summary>The screen area at X_Pt, of the bitmap's size, copied into the bitmap.</summary>
      public static void M_Capture_screen(Ref_obj X_Bitmap, Ref_obj X_Pt)
      {
         Surface s = Surface_of(X_Bitmap);
         if (s == null) return;
         PointF p = Point_of(X_Pt);
         using (Graphics g = Graphics.FromImage(s.Image)) g.CopyFromScreen((int)p.X, (int)p.Y, 0, 0, s.Image.Size);
      }

      /// <summary>A canvas drawing on the bitmap's image.</summary>
      public static long M_Create_bitmap_canvas(Ref_obj X_Canvas, Ref_obj X_Bitmap)
      {
         Surface s = Surface_of(X_Bitmap);
         if (s == null) return 0;
         s.Canvas = new Drawing { G = Graphics.FromImage(s.Image), On = s };
         return Add_handle(s.Canvas);
      }

      /// <summary>Printing is not done: a printer canvas has no handle.</summary>
      public static long M_Create_printer_canvas(Ref_obj X_Canvas, long X_Printer)
      {
         return 0;
      }

      public static void M_Destroy_canvas(long X_Handle)
      {
         Drawing d = Handle_of<Drawing>(X_Handle);
         if (d == null) return;
         Handles.TryRemove(X_Handle, out _);
         if (d.On != null && d.On.Canvas == d) d.On.Canvas = null;
         if (d.G != null) d.G.Dispose();
      }

      /// <summary>Sets the pixels of the rectangle to F_Foreground, alpha included.</summary>
      public static void M_Erase_rect(Ref_obj X_Canvas, Ref_obj X_Rect)
      {
         Drawing d = Drawing_of(X_Canvas);
         if (d == null) return;
         CompositingMode mode = d.G.CompositingMode;
         d.G.CompositingMode = CompositingMode.SourceCopy;
         using (Brush fill = new SolidBrush(Color_of(((C_Canvas)X_Canvas.Obj).F_Foreground))) d.G.FillRectangle(fill, Rect_of(X_Rect));
         d.G.CompositingMode = mode;
      }

      /// <summary>A shape filled with F_Background unless F_Brush is 1, outlined with the pen unless F_Pen_style is 1.</summary>
      static void Paint_shape(Ref_obj X_Canvas, Action<GraphicsPath> X_Add_shape)
      {
         Drawing d = Drawing_of(X_Canvas);
         if (d == null) return;
         C_Canvas c = (C_Canvas)X_Canvas.Obj;
         using (GraphicsPath shape = new GraphicsPath())
         {
            X_Add_shape(shape);
            if (c.F_Brush != 1) using (Brush fill = new SolidBrush(Color_of(c.F_Background))) d.G.FillPath(fill, shape);
            if (c.F_Pen_style != 1) using (Pen pen = Pen_of(c)) d.G.DrawPath(pen, shape);
         }
      }

      public static void M_Paint_rect(Ref_obj X_Canvas, Ref_obj X_Rect)
      {
         Paint_shape(X_Canvas, shape => shape.AddRectangle(Rect_of(X_Rect)));
      }

      public static void M_Paint_ellipse(Ref_obj X_Canvas, Ref_obj X_Rect)
      {
         Paint_shape(X_Canvas, shape => shape.AddEllipse(Rect_of(X_Rect)));
      }

      public static void M_Paint_line(Ref_obj X_Canvas, Ref_obj X_P1, Ref_obj X_P2)
      {
         Drawing d = Drawing_of(X_Canvas);
         if (d == null) return;
         using (Pen pen = Pen_of((C_Canvas)X_Canvas.Obj)) d.G.DrawLine(pen, Point_of(X_P1), Point_of(X_P2));
      }

      /// <summary>An open line through the St_point list, or a closed polygon painted as a shape.</summary>
      public static void M_Paint_poly(Ref_obj X_Canvas, ArrayObjHard X_Points, bool X_Closed)
      {
         PointF[] points = new PointF[X_Points.Count];
         for (int i = 0; i < points.Length; i++) points[i] = Point_of(X_Points.get_obj(i));
         if (X_Closed) { Paint_shape(X_Canvas, shape => shape.AddPolygon(points)); return; }
         Drawing d = Drawing_of(X_Canvas);
         if (d != null) using (Pen pen = Pen_of((C_Canvas)X_Canvas.Obj)) d.G.DrawLines(pen, points);
      }

      /// <summary>Text in F_Foreground with the canvas font, its top left at X_Pt, on a clear background.</summary>
      public static void M_Paint_text(Ref_obj X_Canvas, Ref_obj X_Pt, string X_Text)
      {
         Drawing d = Drawing_of(X_Canvas);
         if (d == null) return;
         C_Canvas c = (C_Canvas)X_Canvas.Obj;
         using (Brush ink = new SolidBrush(Color_of(c.F_Foreground))) d.G.DrawString(X_Text, ((C_Font)c.F_Font.Obj).F_Native, ink, Point_of(X_Pt));
      }

      /// <summary>The size of the text in the canvas font, as a new St_rect at 0,0.</summary>
      public static Ref_obj M_String_measure(Ref_obj X_Canvas, string X_Text)
      {
         Ref_obj Result = C_Geometry.St_rect.New();
         Drawing d = Drawing_of(X_Canvas);
         if (d == null) return Result;
         SizeF size = d.G.MeasureString(X_Text, ((C_Font)((C_Canvas)X_Canvas.Obj).F_Font.Obj).F_Native);
         ((C_Geometry.St_rect)Result.Obj).f_Width = size.Width;
         ((C_Geometry.St_rect)Result.Obj).f_Height = size.Height;
         return Result;
      }

      public static void M_Canvas_transform_reset(Ref_obj X_Canvas)
      {
         Drawing d = Drawing_of(X_Canvas);
         if (d != null) d.G.ResetTransform();
      }
      public static void M_Canvas_transform_offset(Ref_obj X_Canvas, double X_Dx, double X_Dy)
      {
         Drawing d = Drawing_of(X_Canvas);
         if (d != null) d.G.TranslateTransform((float)X_Dx, (float)X_Dy);
      }
      /// <summary>Degrees, clockwise on the screen.</summary>
      public static void M_Canvas_transform_rotate(Ref_obj X_Canvas, double X_Angle)
      {
         Drawing d = Drawing_of(X_Canvas);
         if (d != null) d.G.RotateTransform((float)X_Angle);
      }
      public static void M_Canvas_transform_scale(Ref_obj X_Canvas, double X_Sx, double X_Sy)
      {
         Drawing d = Drawing_of(X_Canvas);
         if (d != null) d.G.ScaleTransform((float)X_Sx, (float)X_Sy);
      }

      /// <summary>Copies the pixels of X_Source_rect of the canvas X_From into X_Dest_rect of this canvas.</summary>
      public static void M_Canvas_copy_rect(Ref_obj X_Canvas, Ref_obj X_Dest_rect, Ref_obj X_From, Ref_obj X_Source_rect)
      {
         Drawing d = Drawing_of(X_Canvas);
         Drawing from = Handle_of<Drawing>(((C_Canvas)X_From.Obj).F_Handle);
         if (d == null || from == null || from.On == null || from.G == null) return;
         Flush(from.On);
         RectangleF src = Rect_of(X_Source_rect);
         Bitmap image = from.On.Image;
         // A copy within one image reads from a snapshot of it.
         if (from.On == d.On) image = new Bitmap(image);
         CompositingMode mode = d.G.CompositingMode;
         d.G.CompositingMode = CompositingMode.SourceCopy;
         d.G.InterpolationMode = InterpolationMode.NearestNeighbor;
         d.G.DrawImage(image, Corners(Rect_of(X_Dest_rect)), src, GraphicsUnit.Pixel);
         d.G.CompositingMode = mode;
         if (image != from.On.Image) image.Dispose();
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_AL4_drawing objects.
   /// </summary>
   public class Noneclass_C_AL4_drawing : Methods_C_AL4_drawing
   {
      public Noneclass_C_AL4_drawing(EvviTor.C_AL4_drawing obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
