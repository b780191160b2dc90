/*
 * Tests the stamp window's operations on a generated 64 by 64 picture, each fact running its job
 * through With_stamp on the program's thread. Open writes the picture to a fresh temporary folder,
 * loads it as the only image, opens the stamp window from its turtle part and fills in known
 * settings; Close, run in a finally block, undoes all of this. Presses go through Click, which
 * raises the event as the framework does and refreshes grey states, and results are read back as
 * PNG through Pixels and compared by Same.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AL4;
using EvviTor;
using Xunit;

namespace GalaxyModel.Tests
{
   /// <summary>The stamp window's jobs on a small loaded picture, through the window as OP_IMAGE "Stamp" opens it.</summary>
   public class StampTests
   {
      public StampTests() { Program_init.Run(); }

      static C_Satellite_param P { get { return Program_init.Parameters; } }
      static C_Main_plasma_tides Main { get { return Program_init.Main_form; } }
      /// <summary>
      /// Set by Open and read by Load, Pixels and Close: Dir is the folder of the current fact,
      /// Source the picture written there, Caption the main window's text before stamping renames
      /// it.
      /// </summary>
      static string Dir, Source, Caption;

      /// <summary>
      /// Loads a 64x64 picture (pixel x,y = 4x, 4y, xy) as LOAD_UNDER_IMAGE does, opens the stamp window from
      /// OP_IMAGE "Stamp" and sets its values: X=3, Y=3, flat, no file, replace, recenter, multiplier 2.
      /// </summary>
      static C_Stamp_parameters Open()
      {
         // A Guid in the folder name keeps each run's files apart.
         Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "stamp-" + Guid.NewGuid())).FullName;
         Source = Path.Combine(Dir, "src.png");
         using (Bitmap b = new Bitmap(64, 64))
         {
            for (int y = 0; y < 64; y++)
               for (int x = 0; x < 64; x++) b.SetPixel(x, y, Color.FromArgb(255, x * 4, y * 4, (x * y) & 255));
            b.Save(Source);
         }
         Caption = Main.Window.Text;
         // 24-bit mode, the loaded-image checksums and the command list are reset before the load.
         P.F_Use_bitmaps_24 = false;
         P.F_Checksum_img_loaded = 0;
         P.F_Checksum2_img_loaded = 0;
         P.F_Commands_s.Clear();
         Load();
         Click(P, P.F_Op_image, "Stamp");
         C_Stamp_parameters s = (C_Stamp_parameters)P.F_Stamp_param.Obj;
         // These values feed the command strings and pixel expectations of the facts; multiplier
         // 2, for example, gives the two-pixel shift checked later.
         Text(s.F_X_offset, "3"); Text(s.F_Y_offset, "3"); Text(s.F_Value, "5000"); Text(s.F_Shift_final, "0");
         Text(s.F_Edit_multiplier, "2"); Text(s.F_Transparency_percents, "0");
         foreach (Ref_obj c in new[] { s.F_Stamp_type, s.F_Convert_colors, s.F_Downscale_first }) ((C_Combo)c.Obj).Do.M_Select(0);
         ((C_Checkbox)s.F_Use_file.Obj).Do.M_Set_check(false);
         ((C_Checkbox)s.F_Remove_old_stamp.Obj).Do.M_Set_check(true);
         ((C_Checkbox)s.F_Recenter.Obj).Do.M_Set_check(true);
         return s;
      }

      /// <summary>The picture loaded as the only image, as LOAD_UNDER_IMAGE with the file dialog answered.</summary>
      static void Load()
      {
         // Clearing first makes the loaded picture the only image, at index 0, from which the
         // facts' image counts start.
         Main.Do.M_Clear_images();
         // The fake-answer flags and the preset filename let the load press take Source without
         // user input.
         Program_init.Screen.F_Fake_answer = true;
         Program_init.Screen.F_Answer_default = true;
         ((C_Dialog_file)P.F_Dialog_image.Obj).Write.F_Filename = Source;
         Click(P, P.F_Load_under_image);
      }

      static void Close()
      {
         C_Stamp_parameters s = (C_Stamp_parameters)P.F_Stamp_param.Obj;
         // A fact may already have closed the window, so it is closed only when it exists and is
         // shown.
         if (s.Window != null && s.Window.Visible) s.Window.Close();
         Main.Do.M_Clear_images();
         P.F_Commands_s.Clear();
         Main.Do.M_Set_caption(Caption);
         Program_init.Screen.F_Fake_answer = false;
         // The recursive delete removes Source and every PNG written by Pixels.
         Directory.Delete(Dir, true);
      }

      /// <summary>X_Job on the program's thread with the window opened on the picture; then the window closed and the images cleared.</summary>
      static void With_stamp(Action<C_Stamp_parameters> X_Job)
      {
         Program_init.Run(() =>
         {
            C_Stamp_parameters s = Open();
            // The cleanup runs even when an assertion throws, so the next fact starts without this
            // one's window, images or commands.
            try { X_Job(s); }
            finally { Close(); }
         });
      }

      static void Text(Ref_obj X_Edit, string X_Text) { ((C_Edit)X_Edit.Obj).Do.M_Set_text(X_Text); }

      /// <summary>A press on X_Control (turtle part X_Part) with the keys given, as the framework raises it (then the grey states).</summary>
      static void Click(C_Form X_Form, Ref_obj X_Control, string X_Part = "", bool X_Shift = false, bool X_Ctrl = false)
      {
         // The part name goes into F_Current before the press, which is how the handler learns
         // whether Processing, Undo, Left or another part was hit.
         if (X_Part != "") ((C_Paint_turtle)X_Control.Obj).Write.F_Current = X_Part;
         // Event takes Ctrl before Shift, the reverse of this method's parameter order.
         Program_init.Event(X_Form, X_Control, X_Ctrl, X_Shift, () => X_Form.Do.M_click());
         // Grey states are refreshed after every press; the Enabled assertions read their result.
         C_AL4_form.Update_states(X_Form);
      }

      /// <summary>A mouse event of the native control (OnMouseDown, OnMouseMove, OnMouseUp) at X_X, 5.</summary>
      static void Mouse(Ref_obj X_Control, string X_Event, int X_X)
      {
         // Control's mouse handlers are protected, so they are called by reflection with a single
         // left click at y = 5 and no wheel delta.
         typeof(Control).GetMethod(X_Event, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(((C_Control)X_Control.Obj).Native, new object[] { new MouseEventArgs(MouseButtons.Left, 1, X_X, 5, 0) });
      }

      /// <summary>The pixels of a program bitmap, through its own PNG writer.</summary>
      static Bitmap Pixels(Ref_obj X_Bitmap)
      {
         string file = Path.Combine(Dir, Guid.NewGuid() + ".png");
         C_Png.M_To_file(X_Bitmap, file, 100);
         // A Bitmap loaded from a file keeps the file open; copying it lets the loaded one be
         // disposed and the file released.
         using (Bitmap b = new Bitmap(file)) return new Bitmap(b);
      }

      static Bitmap Current() { return Pixels(Main.F_Image); }

      static bool Same(Bitmap X_A, Bitmap X_B)
      {
         // Pictures of different size never match; otherwise the first pixel whose ARGB differs
         // ends the scan.
         if (X_A.Size != X_B.Size) return false;
         for (int y = 0; y < X_A.Height; y++)
            for (int x = 0; x < X_A.Width; x++)
               if (X_A.GetPixel(x, y).ToArgb() != X_B.GetPixel(x, y).ToArgb()) return false;
         return true;
      }

      static Color Rgb(int X_R, int X_G, int X_B) { return Color.FromArgb(255, X_R, X_G, X_B); }

      [Fact]
      public void Stamp_adds_the_stamped_image_records_the_command_and_backs_up_the_source()
      {
         With_stamp(s =>
         {
            // The stamp adds image 1 and selects it, records Open's settings as command 0 and
            // writes back file 0, whose pixels must equal the untouched image 0.
            Click(s, s.F_Button_stamp);
            Assert.Equal(new long[] { 2, 1 }, new[] { Main.F_All_images.Count, Main.F_Current_image });
            Assert.Equal("CREATE;X=3;Y=3;V=5000;S=0;T=0;C=0;U=FALSE;R=TRUE;r=TRUE;24=FALSE;D=0", P.F_Commands_s.get_str(0));
            Assert.StartsWith("stamp-", Main.F_All_img_names.get_str(1));
            Assert.StartsWith("stamp-", Main.Window.Text);
            using (Bitmap stamped = Current(), before = Pixels(Main.F_All_images.get_obj(0)), backup = new Bitmap(s.F_Back_file.get_str(0)))
            {
               Assert.Equal(new Size(64, 64), stamped.Size);
               Assert.False(Same(stamped, before));
               Assert.True(Same(backup, before));
            }
            // With the source rows above the picture, the top rows keep their pixels and the rows below are stamped.
            Text(s.F_Y_offset, "-3");
            ((C_Checkbox)s.F_Recenter.Obj).Do.M_Set_check(false);
            Click(s, s.F_Button_stamp);
            using (Bitmap up = Current(), before = Pixels(Main.F_All_images.get_obj(0)))
            {
               // With recenter off and Y at -3, row 0 still holds image 0's pixel while row 3
               // differs.
               Assert.Equal(before.GetPixel(10, 0), up.GetPixel(10, 0));
               Assert.NotEqual(before.GetPixel(10, 3), up.GetPixel(10, 3));
            }
         });
      }

      [Fact]
      public void Stamp_options_series_file_downscale_and_replace()
      {
         With_stamp(s =>
         {
            // This first result is the reference the file-spooled stamp must reproduce.
            Click(s, s.F_Button_stamp);
            Bitmap direct = Current();
            Click(s, s.F_Button_stamp);
            Assert.Equal(2, Main.F_All_images.Count);  // the earlier stamp is replaced
            ((C_Checkbox)s.F_Remove_old_stamp.Obj).Do.M_Set_check(false);
            ((C_Checkbox)s.F_Use_file.Obj).Do.M_Set_check(true);
            // Reloading leaves one image again; with old stamps kept, the spooled stamp and the
            // downscaled one become images 1 and 2.
            Load();
            Click(s, s.F_Button_stamp);
            Assert.True(Same(direct, Current()));  // rows spooled through the temporary file
            // No 3d-*.tmp file may remain in the system temp folder after spooling.
            Assert.Empty(Directory.GetFiles(Path.GetTempPath(), "3d-*.tmp"));
            ((C_Checkbox)s.F_Use_file.Obj).Do.M_Set_check(false);
            ((C_Combo)s.F_Downscale_first.Obj).Do.M_Select(1);
            Click(s, s.F_Button_stamp);
            // Downscale entry 1 halves the 64-pixel width to 32.
            Assert.Equal(new long[] { 3, 32 }, new[] { Main.F_All_images.Count, ((C_Bitmap)Main.F_Image.Obj).F_Width });
            ((C_Combo)s.F_Downscale_first.Obj).Do.M_Select(0);
            Load();
            ((C_Combo)s.F_Stamp_type.Obj).Do.M_Select(2);
            // After another reload, stamp type 2 adds three images, so the count is 1 + 3.
            Click(s, s.F_Button_stamp);
            Assert.Equal(4, Main.F_All_images.Count);  // offsets 3, 2, 1
         });
      }

      [Fact]
      public void A_run_button_draws_its_parts_in_an_ink_apart_from_its_fill()
      {
         With_stamp(s =>
         {
            // The fill comes from the turtle's F_Fill and the frame is taken as gray; more than 20
            // pixels in neither colour show the parts drawn in a separate ink.
            int fill = C_AL4_drawing.Color_of(((C_Paint_turtle)s.F_Run_post_process_1.Obj).F_Fill).ToArgb(), frame = Color.Gray.ToArgb();
            using (Bitmap shot = TransformDiffTests.Shot(s.F_Run_post_process_1))
               Assert.True(Array.FindAll(TransformDiffTests.Pixels(shot), v => v != fill && v != frame).Length > 20);
         });
      }

      [Fact]
      public void Post_processing_grayscale_and_undo_from_the_backup()
      {
         With_stamp(s =>
         {
            ((C_Combo)s.F_Post_processing_1.Obj).Do.M_Select(2);
            // Entry 2 darkens by 25%, so the pixel 40, 80, 200 at 10, 20 becomes 30, 60, 150; the
            // command names slot 1, the entry's label, the multiplier and the part.
            Click(s, s.F_Run_post_process_1, "Processing");
            Assert.Equal("1;3: Darken 25%;M=2;Processing", P.F_Commands_s.get_str(0));
            using (Bitmap dark = Current()) Assert.Equal(Rgb(30, 60, 150), dark.GetPixel(10, 20));
            // Undo brings back the original 40, 80, 200 from the backup.
            Click(s, s.F_Run_post_process_1, "Undo");
            using (Bitmap back = Current()) Assert.Equal(Rgb(40, 80, 200), back.GetPixel(10, 20));
            Click(s, s.F_Run_post_process_2, "Grayscale");
            // Samples along the anti-diagonal, x = 0, 7, ..., 63 with y = 63 - x, must have equal
            // red, green and blue.
            using (Bitmap gray = Current())
               for (int x = 0; x < 64; x += 7)
               {
                  Color c = gray.GetPixel(x, 63 - x);
                  Assert.True(c.R == c.G && c.G == c.B, c.ToString());
               }
            Assert.True(File.Exists(s.F_Back_file.get_str(2)));
         });
      }

      [Fact]
      public void Each_post_processing_operation_gives_a_new_picture()
      {
         With_stamp(s =>
         {
            using (Bitmap source = Current())
               for (int op = 0; op < 20; op++)
               {
                  // Reloading before each operation makes every one start from the loaded picture.
                  Load();
                  ((C_Combo)s.F_Post_processing_3.Obj).Do.M_Select(op);
                  Click(s, s.F_Run_post_process_3, "Processing");
                  // The exclusive or demands a changed picture from every operation except index
                  // 10, which must leave it unchanged.
                  using (Bitmap done = Current())
                     Assert.True(op == 10 ^ !Same(source, done), "operation " + (op + 1));  // 11 joins with the image before: none here
               }
            // 24-bit mode: the value byte alone, shifted by the multiplier
            P.F_Use_bitmaps_24 = true;
            Load();
            ((C_Combo)s.F_Post_processing_3.Obj).Do.M_Select(0);
            Click(s, s.F_Run_post_process_3, "Processing");
            // Operation 0 in 24-bit mode must give red 42 at 10, 20.
            using (Bitmap shifted = Current()) Assert.Equal(42, shifted.GetPixel(10, 20).R);
         });
      }

      [Fact]
      public void Shift_moves_the_picture_by_the_multiplier()
      {
         With_stamp(s =>
         {
            Click(s, s.F_Shift_commands, "Left");
            // With multiplier 2, Left shows at 10, 20 the source pixel from 12, 20: red 48, green
            // 80, blue 12 × 20 = 240; Up then takes it from 12, 22, giving green 88 and blue 264 &
            // 255 = 8.
            using (Bitmap left = Current()) Assert.Equal(Rgb(48, 80, 240), left.GetPixel(10, 20));
            Click(s, s.F_Shift_commands, "Up");
            using (Bitmap up = Current()) Assert.Equal(Rgb(48, 88, (12 * 22) & 255), up.GetPixel(10, 20));
            Assert.Equal("SHIFT;Up;M=2", P.F_Commands_s.get_str(P.F_Commands_s.Count - 1));
         });
      }

      [Fact]
      public void Small_controls_step_toggle_drag_cancel_and_grey()
      {
         With_stamp(s =>
         {
            Text(s.F_Shift_final, "254");
            // From 254 two increments stop at 255, and a decrement from 0 stays 0, so the value
            // keeps to 0..255.
            Click(s, s.F_Inc_dec_shift, "Incr"); Click(s, s.F_Inc_dec_shift, "Incr");
            Assert.Equal("255", ((C_Edit)s.F_Shift_final.Obj).Do.M_Text());
            Text(s.F_Shift_final, "0");
            Click(s, s.F_Inc_dec_shift, "Decr");
            Assert.Equal("0", ((C_Edit)s.F_Shift_final.Obj).Do.M_Text());
            // a drag right on the label raises the value from 0 within -10..10; after the release a move does nothing
            Mouse(s.F_Label_shift, "OnMouseDown", 2);
            Mouse(s.F_Label_shift, "OnMouseMove", 60);
            Mouse(s.F_Label_shift, "OnMouseUp", 60);
            string dragged = ((C_Edit)s.F_Shift_final.Obj).Do.M_Text();
            Assert.InRange(int.Parse(dragged), 1, 10);
            // This move comes after the release, so the value must not change.
            Mouse(s.F_Label_shift, "OnMouseMove", 2);
            Assert.Equal(dragged, ((C_Edit)s.F_Shift_final.Obj).Do.M_Text());
            Text(s.F_Shift_final, "0");
            // USE_FILE only for the flat stamp; INC_DEC_SHIFT grey while the images are locked
            Control use_file = ((C_Control)s.F_Use_file.Obj).Native, inc_dec = ((C_Control)s.F_Inc_dec_shift.Obj).Native;
            ((C_Combo)s.F_Stamp_type.Obj).Do.M_Select(1);
            // The Incr press makes Click refresh the grey states for the new stamp type.
            Click(s, s.F_Inc_dec_shift, "Incr");
            Assert.False(use_file.Enabled);
            P.F_Locked_images = true;
            // States refreshed while F_Locked_images is set keep INC_DEC_SHIFT grey until the next
            // refresh.
            Click(s, s.F_Inc_dec_shift, "Decr");
            P.F_Locked_images = false;
            Assert.False(inc_dec.Enabled);
            // a press on the progress bar while the radial stamp runs stops it
            Click(s, s.F_Button_stamp);
            Bitmap full = Current();
            Load();
            Control bar = ((C_Control)s.F_Progress_1.Obj).Native;
            // BeginInvoke posts the press instead of running it now, so it is handled only when
            // messages are next processed; the "cancelled" assertion needs that to happen while
            // the following stamp runs.
            bar.BeginInvoke((Action)(() => Mouse(s.F_Progress_1, "OnMouseDown", 3)));
            Click(s, s.F_Button_stamp);
            Assert.False(Same(full, Current()), "cancelled");
            // After the cancelled stamp, the refreshed states enable INC_DEC_SHIFT again.
            Assert.True(inc_dec.Enabled);
         });
      }

      [Fact]
      public void Transparency_shows_the_image_before_over_the_model()
      {
         With_stamp(s =>
         {
            // The stamp gives an image before the current one that transparency can show.
            Click(s, s.F_Button_stamp);
            Control pbox = ((C_Control)Main.F_PBox.Obj).Native;
            Func<Bitmap> shot = () =>
            {
               Bitmap b = new Bitmap(pbox.Width, pbox.Height);
               pbox.DrawToBitmap(b, new Rectangle(0, 0, pbox.Width, pbox.Height));
               return b;
            };
            using (Bitmap plain = shot())
            {
               // The toggle sets the percentage to 50 and a second press back to 0; only the on
               // state must change the drawn box.
               Click(s, s.F_Transparency_on_off, "x");
               Assert.Equal("50", ((C_Edit)s.F_Transparency_percents.Obj).Do.M_Text());
               using (Bitmap over = shot()) Assert.False(Same(plain, over));
               Click(s, s.F_Transparency_on_off, "x");
               Assert.Equal("0", ((C_Edit)s.F_Transparency_percents.Obj).Do.M_Text());
            }
         });
      }

      [Fact]
      public void Export_to_the_clipboard_and_with_shift_to_png_or_jpeg()
      {
         With_stamp(s =>
         {
            // Text goes on the clipboard first, so ContainsImage passes only if the copy replaced
            // it with a picture.
            Clipboard.SetText("none");
            Click(s, s.F_Copy_bitmap, "x");
            Assert.True(Clipboard.ContainsImage());
            C_Dialog_file dialog = (C_Dialog_file)s.F_Dialog_file_save.Obj;
            using (Bitmap source = new Bitmap(Source))
               foreach (string name in new[] { "out.png", "out.jpg", "out.bmp" })
               {
                  dialog.Write.F_Filename = Path.Combine(Dir, name);
                  // With Shift the press saves to the dialog's filename: PNG and JPEG are written,
                  // the .bmp name is not; the PNG must match the source exactly, while JPEG is
                  // lossy, so only its size is checked.
                  Click(s, s.F_Copy_bitmap, "x", true);
                  Assert.Equal(name != "out.bmp", File.Exists(dialog.F_Filename));
                  if (name == "out.png") using (Bitmap saved = new Bitmap(dialog.F_Filename)) Assert.True(Same(source, saved));
                  if (name == "out.jpg") using (Bitmap saved = new Bitmap(dialog.F_Filename)) Assert.Equal(new Size(64, 64), saved.Size);
               }
            Assert.Equal("out", Main.Window.Text);
         });
      }

      [Fact]
      public void A_loaded_model_replays_its_stamp_commands_on_its_image()
      {
         With_stamp(s =>
         {
            // A stamp at Y = -2 and a darken on slot 2 give the two commands saved with the model.
            Text(s.F_Y_offset, "-2");
            Click(s, s.F_Button_stamp);
            ((C_Combo)s.F_Post_processing_2.Obj).Do.M_Select(2);
            Click(s, s.F_Run_post_process_2, "Processing");
            Bitmap direct = Current();
            string gal = Path.Combine(Dir, "m.gal");
            ((C_Dialog_file)P.F_Dialog_file_save.Obj).Write.F_Filename = gal;
            Click(P, P.F_Save_load, "Save");
            // The window, images and commands are cleared so that only the loaded model can bring
            // them back.
            s.Window.Close();
            Main.Do.M_Clear_images();
            P.F_Commands_s.Clear();
            ((C_Dialog_file)P.F_Dialog_load.Obj).Write.F_Filename = gal;
            Click(P, P.F_Save_load, "Load");
            Assert.Equal(2, P.F_Commands_s.Count);
            // Loading the picture replays both commands: a new stamp window object appears, one
            // stamped image is added and its pixels equal the direct result.
            Load();
            Assert.NotSame(s, P.F_Stamp_param.Obj);
            Assert.Equal(2, Main.F_All_images.Count);
            Assert.True(Same(direct, Current()));
         });
      }

      [Fact]
      public void Closing_the_window_deletes_its_backups()
      {
         With_stamp(s =>
         {
            // A stamp and a grayscale run leave back files 0 and 2, which closing the window
            // deletes and drops from the list.
            Click(s, s.F_Button_stamp);
            Click(s, s.F_Run_post_process_2, "Grayscale");
            string[] backups = { s.F_Back_file.get_str(0), s.F_Back_file.get_str(2) };
            Assert.All(backups, f => Assert.True(File.Exists(f)));
            s.Window.Close();
            Assert.All(backups, f => Assert.False(File.Exists(f)));
            Assert.False(s.Window.Visible);
            Assert.Equal(0, s.F_Back_file.Count);
         });
      }
   }
}
