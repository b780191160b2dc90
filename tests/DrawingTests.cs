/*
 * Tests the bitmap classes: loading PNG, BMP, TIFF, JPEG, GIF and WebP files, drawing shapes
 * through a canvas, locking pixel rows, rotating, flipping and inverting, a cached 24-bit image,
 * and colour mixing. Each test writes its input files with System.Drawing into a temp directory
 * unique to its test instance, and Dispose deletes that directory. Colours are checked with two
 * helpers: Pixel draws any bitmap onto a 32-bit direct bitmap and reads one locked row, and Near
 * compares the channels within a tolerance. In canvas colour values red sits in the low byte and
 * blue in the high colour byte, so 0xff0000ff draws red.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using AL4;
using EvviTor;
using Xunit;

namespace GalaxyModel.Tests
{
   /// <summary>Bitmaps, their canvas and pixels, and image files, as the program calls them.</summary>
   public class DrawingTests : IDisposable
   {
      /// <summary>
      /// A new GUID for each instance keeps the files of one test apart from those of the others.
      /// </summary>
      readonly string F_dir = Path.Combine(Path.GetTempPath(), "galaxy-tests-" + Guid.NewGuid().ToString("N"));

      public DrawingTests()
      {
         Program_init.Run();
         Directory.CreateDirectory(F_dir);
      }

      public void Dispose() { Directory.Delete(F_dir, true); }

      static C_Bitmap Bmp(Ref_obj r) { return (C_Bitmap)r.Obj; }
      static C_Canvas Cnv(Ref_obj r) { return (C_Canvas)r.Obj; }

      static Ref_obj Rect(double x, double y, double w, double h)
      {
         Ref_obj r = C_Geometry.St_rect.New();
         Ref_obj loc = C_Geometry.M_Pt(x, y);
         // f_Loc takes its own hard reference to the point, and the reference M_Pt returned with
         // is then dropped.
         AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)r.Obj).f_Loc, (AL4_object)loc.Obj);
         loc.Ref_dec_hard();
         ((C_Geometry.St_rect)r.Obj).f_Width = w;
         ((C_Geometry.St_rect)r.Obj).f_Height = h;
         return r;
      }

      /// <summary>The colour at x,y of any bitmap, drawn onto a 32-bit direct bitmap and locked.</summary>
      static Color Pixel(Ref_obj bmp, int x, int y)
      {
         Ref_obj direct = C_Bitmap_direct.M_New_bitmap_direct(Bmp(bmp).F_Width, Bmp(bmp).F_Height, 32);
         // Drawing at 0,0 copies the whole source onto the direct bitmap.
         Bmp(bmp).Do.M_Draw(Bmp(direct).Do.M_Canvas(), C_Geometry.M_Pt(0, 0));
         C_Bitmap_direct d = (C_Bitmap_direct)direct.Obj;
         d.Do.M_Lock_rows(y, 1, true);
         long i = x * 4;
         // In the 32-bit copy each pixel is four bytes at x*4, in the order B, G, R, A, which
         // Color.FromArgb takes in the order A, R, G, B.
         Color c = Color.FromArgb(d.F_Pixels.get_byte(i + 3), d.F_Pixels.get_byte(i + 2), d.F_Pixels.get_byte(i + 1), d.F_Pixels.get_byte(i));
         d.Do.M_Unlock(false);
         return c;
      }

      static void Near(Color expected, Color actual, int tolerance = 0)
      {
         // Alpha is not compared; R, G and B must each be within the tolerance.
         Assert.True(Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance
            && Math.Abs(expected.B - actual.B) <= tolerance, "expected " + expected + ", got " + actual);
      }

      /// <summary>A 6x4 image, red on the left half and blue on the right, saved by the test.</summary>
      string Made(string name, ImageFormat format)
      {
         string path = Path.Combine(F_dir, name);
         using (Bitmap b = new Bitmap(6, 4, PixelFormat.Format24bppRgb))
         {
            for (int y = 0; y < 4; y++)
               for (int x = 0; x < 6; x++) b.SetPixel(x, y, x < 3 ? Color.Red : Color.Blue);
            b.Save(path, format);
         }
         return path;
      }

      [Fact]
      public void Image_files_load_with_their_size_and_colours()
      {
         Ref_obj png = C_Png.M_From_file(Made("a.png", ImageFormat.Png), 0);
         Ref_obj bmp = C_Bmp.M_From_file(Made("a.bmp", ImageFormat.Bmp));
         Ref_obj tif = C_Tiff.M_From_file(Made("a.tif", ImageFormat.Tiff));
         // The second argument 0 loads at full size; the scaled JPEG test passes 1.
         Ref_obj jpg = C_Jpeg.M_From_file(Made("a.jpg", ImageFormat.Jpeg), 0);
         foreach (Ref_obj r in new[] { png, bmp, tif, jpg })
         {
            Assert.Equal(6, Bmp(r).F_Width);
            Assert.Equal(4, Bmp(r).F_Height);
         }
         foreach (Ref_obj r in new[] { png, bmp, tif })
         {
            Near(Color.Red, Pixel(r, 0, 0));
            Near(Color.Blue, Pixel(r, 5, 3));
         }
         // JPEG is lossy, so its pixels are checked with a tolerance of 60 per channel.
         Near(Color.Red, Pixel(jpg, 0, 1), 60);
         Near(Color.Blue, Pixel(jpg, 5, 2), 60);
      }

      [Fact]
      public void A_gif_loads_as_a_bitmap_that_can_be_drawn_on()
      {
         // M_Load gives the GIF object and M_Bitmap gives its bitmap, whose canvas is then drawn
         // on.
         Ref_obj gif = ((C_Gif)C_Gif.M_Load(Made("a.gif", ImageFormat.Gif)).Obj).Do.M_Bitmap();
         Assert.Equal(6, Bmp(gif).F_Width);
         Ref_obj canvas = Bmp(gif).Do.M_Canvas();
         // 0xff00ff00 is opaque green in either byte order, and Near checks it as Lime.
         Cnv(canvas).Write.F_Background = 0xff00ff00;
         Cnv(canvas).Write.F_Pen_style = 1;
         Cnv(canvas).Do.M_Rect(Rect(0, 0, 2, 2));
         Near(Color.Lime, Pixel(gif, 1, 1));
         // The untouched blue corner is checked with a small tolerance.
         Near(Color.Blue, Pixel(gif, 5, 3), 8);
      }

      [Fact]
      public void A_file_that_is_no_image_gives_the_none_bitmap()
      {
         string path = Path.Combine(F_dir, "a.webp");
         File.WriteAllText(path, "RIFF....WEBPVP8 not decodable here");
         // Bytes that do not decode give a bitmap of width 0, and a missing file gives the NONE
         // bitmap.
         Assert.Equal(0, Bmp(C_WebP.M_From_file(path)).F_Width);
         Assert.True(AL4_system.Is_none(C_Png.M_From_file(Path.Combine(F_dir, "missing.png"), 0)));
      }

      [Fact]
      public void The_scaled_jpeg_load_halves_the_size()
      {
         Ref_obj half = C_Jpeg.M_From_file(Made("b.jpg", ImageFormat.Jpeg), 1);
         // Scale 1 halves each side, so 6x4 becomes 3x2.
         Assert.Equal(3, Bmp(half).F_Width);
         Assert.Equal(2, Bmp(half).F_Height);
      }

      [Fact]
      public void Shapes_drawn_through_the_canvas_are_saved_in_the_png()
      {
         Ref_obj bmp = C_Bitmap.M_New_bitmap(20, 10, 0);
         Ref_obj canvas = Bmp(bmp).Do.M_Canvas();
         // M_Canvas returns the same canvas object on each call.
         Assert.Same(canvas.Obj, Bmp(bmp).Do.M_Canvas().Obj);
         // After M_Clear the bitmap is white, as the white checks below show.
         Cnv(canvas).Do.M_Clear();
         // This value draws red, since red is in the low byte.
         Cnv(canvas).Write.F_Background = 0xff0000ff;
         Cnv(canvas).Write.F_Pen_style = 1;
         // The rect covers 2 to 5 on each axis, so 3,3 is inside it and 7,3 is outside.
         Cnv(canvas).Do.M_Rect(Rect(2, 2, 4, 4));
         // This value draws blue, since blue is in the high colour byte.
         Cnv(canvas).Write.F_Foreground = 0xffff0000;
         // A line at y 5.5 is expected on pixel row 5.
         Cnv(canvas).Do.M_Line(C_Geometry.M_Pt(10, 5.5), C_Geometry.M_Pt(19, 5.5));
         string path = Path.Combine(F_dir, "shapes.png");
         // M_To_file returns true when the file is written.
         Assert.True(C_Png.M_To_file(bmp, path, 100));
         using (Bitmap saved = new Bitmap(path))
         {
            Near(Color.Red, saved.GetPixel(3, 3));
            Near(Color.White, saved.GetPixel(7, 3));
            Near(Color.Blue, saved.GetPixel(14, 5));
            Near(Color.White, saved.GetPixel(14, 2));
         }
      }

      [Fact]
      public void Locked_rows_hold_bgra_bytes_and_write_back()
      {
         Ref_obj bmp = C_Bitmap_direct.M_New_bitmap_direct(5, 3, 24);
         C_Bitmap_direct d = (C_Bitmap_direct)bmp.Obj;
         Ref_obj canvas = d.Do.M_Canvas();
         // In memory this colour is stored as B 0x33, G 0x22, R 0x11.
         Cnv(canvas).Write.F_Background = 0xff332211;
         Cnv(canvas).Do.M_Erase();
         // This locks rows 1 and 2, and F_Pixels holds only those rows: row 1 at offset 0 and row
         // 2 at offset 16.
         d.Do.M_Lock_rows(1, 2, true);
         Assert.Equal(24, d.F_Bpp);
         // A 5-pixel row at 24 bits is 15 bytes, padded to 16 to reach a multiple of 4, so two
         // rows take 32 bytes.
         Assert.Equal(16, d.F_Row_width);
         Assert.Equal(32, d.F_Pixels.Count);
         // These are the bytes of pixel 2 in the second locked row, at offset 16 + 2*3.
         Assert.Equal(new byte[] { 0x33, 0x22, 0x11 }, new[] { d.F_Pixels.get_byte(16 + 6), d.F_Pixels.get_byte(16 + 7), d.F_Pixels.get_byte(16 + 8) });
         // Offset 16 + 4*3 + 2 is the red byte of pixel 4 in bitmap row 2.
         d.F_Pixels.set_byte(16 + 3 * 4 + 2, 0xee);
         // M_Unlock(true) writes the bytes back and leaves F_Pixels empty.
         d.Do.M_Unlock(true);
         Assert.Equal(0, d.F_Pixels.Count);
         Near(Color.FromArgb(0xee, 0x22, 0x33), Pixel(bmp, 4, 2));
         Near(Color.FromArgb(0x11, 0x22, 0x33), Pixel(bmp, 4, 1));
         // Rows that are not all inside the bitmap are not locked.
         d.Do.M_Lock_rows(2, 2, true);
         Assert.False(d.F_Locked);
      }

      [Fact]
      public void Rotate_flip_and_inverse_colours_change_the_pixels_as_named()
      {
         Ref_obj png = C_Png.M_From_file(Made("c.png", ImageFormat.Png), 0);
         // The arguments are an angle followed by two flip flags, and true, false swaps left and
         // right.
         Ref_obj mirrored = Bmp(png).Do.M_Rotate_flip(0, true, false);
         Near(Color.Blue, Pixel(mirrored, 0, 0));
         Near(Color.Red, Pixel(mirrored, 5, 0));
         // A 90 degree turn swaps the width and the height and leaves the red half in the top
         // rows.
         Ref_obj turned = Bmp(png).Do.M_Rotate_flip(90, false, false);
         Assert.Equal(4, Bmp(turned).F_Width);
         Assert.Equal(6, Bmp(turned).F_Height);
         Near(Color.Red, Pixel(turned, 0, 0));
         Near(Color.Blue, Pixel(turned, 0, 5));
         // Each channel becomes 255 minus its value, so red turns cyan and blue turns yellow.
         Ref_obj inverse = Bmp(png).Do.M_Inverse_colors();
         Near(Color.Cyan, Pixel(inverse, 0, 0));
         Near(Color.Yellow, Pixel(inverse, 5, 0));
      }

      [Fact]
      public void A_24_bit_image_exports_its_integer_byte_as_grey_and_its_cache_is_dropped()
      {
         Ref_obj holder = C_Holder_bitmaps.New();
         // The extra hard reference keeps the holder alive while the test uses it.
         holder.Ref_inc_hard();
         C_Holder_bitmaps h = (C_Holder_bitmaps)holder.Obj;
         Ref_obj img = C_Bitmap_24.M_New_bitmap_24(3, 2, holder);
         C_Bitmap_24 b = (C_Bitmap_24)img.Obj;
         b.Do.M_Lock_rows(0, 0, false);
         // Byte 2 of each 3-byte pixel in row 0 is set to 200.
         for (int i = 0; i < 3; i++) b.F_Pixels.set_byte(i * 3 + 2, 200);
         b.Do.M_Unlock(true);
         string path = Path.Combine(F_dir, "stamp.png");
         // The export builds the cached bitmap, and the holder now lists it.
         b.Do.M_To_png(path);
         Assert.Equal(1, h.F_Bitmaps.Count);
         using (Bitmap saved = new Bitmap(path))
         {
            // The set byte comes out as an equal grey on all three channels; row 1 was never set
            // and stays black.
            Near(Color.FromArgb(200, 200, 200), saved.GetPixel(1, 0));
            Near(Color.Black, saved.GetPixel(1, 1));
         }
         // Writing pixels back makes the cache stale: the holder lets it go.
         b.Do.M_Lock_rows(1, 1, true);
         b.Do.M_Unlock(true);
         Assert.Equal(0, h.F_Bitmaps.Count);
         // M_provide_cache_out builds the cache again and puts it back in the holder.
         b.Do.M_provide_cache_out();
         Assert.Equal(1, h.F_Bitmaps.Count);
         // Deleting the image through the holder removes its cache and leaves F_cache_out_ as
         // NONE.
         h.Do.M_Delete(img);
         Assert.Equal(0, h.F_Bitmaps.Count);
         Assert.True(AL4_system.Is_none(b.F_cache_out_));
      }

      [Fact]
      public void Colours_mix_per_channel_alpha_included()
      {
         // Every channel, alpha included, is averaged and truncated: (255+0)/2 = 127, which is
         // 0x7f.
         Assert.Equal(0x7f7f7f7fL, C_Canvas.M_Mix(0xffffffffL, 0));
         // The percent is the weight of the second colour, truncated: green and blue move from 0
         // toward 255 by 25%, 63.75, giving 0x3f; red and alpha are 0xff in both colours and stay.
         Assert.Equal(0xff3f3fffL, C_Canvas.M_Mix_percents(0xff0000ffL, 0xffffffffL, 25));
         // At 100 the result is the second colour.
         Assert.Equal(0xff000000L, C_Canvas.M_Mix_percents(0xff0000ffL, 0xff000000L, 100));
      }
   }
}
