/*
 * Drives the main window of the model as a user would. The UI tests set the mouse point, the
 * button and the Ctrl and Shift state the way the framework sets them, then call the window's
 * mouse and key handlers directly. The constructor puts the window into a known state each time:
 * first satellite, projection, tilt and inclination at 0, eccentricity 0.5, no pan, centre at 0.5,
 * 0.5. Dispose clears the loaded images. Images are PNG files written to a temp directory and
 * loaded through a button of the parameters window while dialog answers are faked. Results are
 * read back from fields, edit texts, the undo stack, and colour counts in screenshots of the
 * paintbox.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AL4;
using EvviTor;
using Xunit;

namespace GalaxyModel.Tests
{
   /// <summary>The jobs of the main window: its paintbox drawn, dragged, flown, wheeled and keyed, as a user does it.</summary>
   public class MainWindowTests : IDisposable
   {
      readonly string F_dir = Path.Combine(Path.GetTempPath(), "galaxy-main-" + Guid.NewGuid().ToString("N"));

      public MainWindowTests()
      {
         Directory.CreateDirectory(F_dir);
         Program_init.Run(() =>
         {
            // Shift-scale mode, Ctrl to drag the centre and Ctrl to change parameters are on, and
            // rotating together is off; the zone and double-click results below depend on these
            // settings.
            P.F_Scale_up_shift = true;
            P.F_Control_drag_center = true;
            P.F_Control_to_change = true;
            P.F_Rotate_together = false;
            Combo.Do.M_Select(0);
            foreach (Ref_obj edit in new[] { P.F_Rotate_proj, P.F_Edit_tilt, P.F_Inclination }) ((C_Edit)edit.Obj).Do.M_Set_text("0");
            ((C_Edit)P.F_Eccentricity.Obj).Do.M_Set_text("0.5");
            M.F_ShiftX = M.F_ShiftY = 0;
            M.F_Offset_x = M.F_Offset_y = 0.5;
         });
      }

      public void Dispose()
      {
         Program_init.Run(() => M.Do.M_Clear_images());
         Directory.Delete(F_dir, true);
      }

      static C_Main_plasma_tides M { get { return Program_init.Main_form; } }
      static C_Satellite_param P { get { return Program_init.Parameters; } }
      static C_Combo Combo { get { return (C_Combo)P.F_Satellite_num.Obj; } }
      static Control Pbox { get { return ((C_Control)M.F_PBox.Obj).Native; } }
      static string Text_of(Ref_obj X_Edit) { return ((C_Edit)X_Edit.Obj).Do.M_Text(); }
      static double Real(Ref_obj X_Edit) { return C_Mathematics.M_Real(Text_of(X_Edit)); }

      /// <summary>What the framework sets for a mouse event on PBOX at the fractions X_Fx, X_Fy of the box, then the handler.</summary>
      static void Mouse(double X_Fx, double X_Fy, long X_Button, bool X_Ctrl, Action<Methods_C_Main_plasma_tides> X_Handler, bool X_Shift = false)
      {
         // Mouse_x and Mouse_y are in the client coordinates of the main window, so the point in
         // the paintbox is passed through screen coordinates to reach them.
         Point p = M.Window.PointToClient(Pbox.PointToScreen(new Point((int)(X_Fx * Pbox.Width), (int)(X_Fy * Pbox.Height))));
         M.Mouse_x = p.X;
         M.Mouse_y = p.Y;
         M.Mouse_button = X_Button;
         C_Form.St_key_info key = (C_Form.St_key_info)M.F_Key.Obj;
         key.f_Ctrl = X_Ctrl;
         key.f_Shift = X_Shift;
         // f_Special is cleared so that no key code left by a key test is seen.
         key.f_Special = 0;
         // The sender is set to the paintbox, as a real event from it would set it.
         AL4_object.Object_assign_weak(ref M.Write.F_sender_, (C_Control)M.F_PBox.Obj);
         X_Handler(M.Do);
      }

      /// <summary>A press at one point, a move to another, a release.</summary>
      static void Drag(double X_Fx, double X_Fy, double X_Tx, double X_Ty, long X_Button, bool X_Ctrl, bool X_Shift = false)
      {
         // All three events use the same button and modifiers, and the move and the release both
         // happen at the target point.
         Mouse(X_Fx, X_Fy, X_Button, X_Ctrl, d => d.M_mouse_down(), X_Shift);
         Mouse(X_Tx, X_Ty, X_Button, X_Ctrl, d => d.M_mouse_move(), X_Shift);
         Mouse(X_Tx, X_Ty, X_Button, X_Ctrl, d => d.M_mouse_up(), X_Shift);
      }

      static Bitmap Shot()
      {
         Bitmap shot = new Bitmap(Pbox.Width, Pbox.Height);
         // DrawToBitmap has the paintbox paint itself into the bitmap.
         Pbox.DrawToBitmap(shot, new Rectangle(0, 0, Pbox.Width, Pbox.Height));
         return shot;
      }

      /// <summary>The pixels of X_Area near X_Color (text is drawn smoothed).</summary>
      static int Count(Bitmap X_Shot, Rectangle X_Area, Color X_Color)
      {
         int n = 0;
         for (int y = X_Area.Top; y < X_Area.Bottom; y++)
            for (int x = X_Area.Left; x < X_Area.Right; x++)
            {
               Color c = X_Shot.GetPixel(x, y);
               // A pixel counts when the sum of its R, G and B distances is under 60, so smoothed
               // text edges count only when they are close to the colour.
               if (Math.Abs(c.R - X_Color.R) + Math.Abs(c.G - X_Color.G) + Math.Abs(c.B - X_Color.B) < 60) n++;
            }
         return n;
      }

      /// <summary>
      /// Blue is 0x2828C8 as an RGB number, which the hover test expects in F_Last_RGB.
      /// </summary>
      static readonly Color Red = Color.FromArgb(200, 40, 40), Blue = Color.FromArgb(40, 40, 200);

      /// <summary>Two plain images loaded under the model with the button of the parameters window: blue, then red (current).</summary>
      void Load_images()
      {
         // Blue is loaded first and red second, which leaves red current at index 1.
         M.Do.M_Clear_images();
         Load_image("blue", g => g.Clear(Blue));
         Load_image("red", g => g.Clear(Red));
      }

      /// <summary>An image X_Width x 200 painted by X_Paint, loaded under the model with the button of the parameters window.</summary>
      void Load_image(string X_Name, Action<Graphics> X_Paint, int X_Width = 300)
      {
         string file = Path.Combine(F_dir, X_Name + ".png");
         using (Bitmap b = new Bitmap(X_Width, 200))
         {
            using (Graphics g = Graphics.FromImage(b)) X_Paint(g);
            b.Save(file);
         }
         // Both flags are set so that any dialog the load raises is answered yes, and they are
         // reset in finally so later tests start with them off.
         Program_init.Screen.F_Fake_answer = Program_init.Screen.F_Answer_default = true;
         try
         {
            ((C_Dialog_file)P.F_Dialog_image.Obj).F_Filename = file;
            ((Button)((C_Control)P.F_Load_under_image.Obj).Native).PerformClick();
         }
         finally { Program_init.Screen.F_Fake_answer = Program_init.Screen.F_Answer_default = false; }
         // The window title shows this URL once the wheel test picks the image.
         M.F_All_img_URLs.set_str(M.F_Current_image, "http://example.org/" + X_Name);
      }

      [Fact]
      public void The_paintbox_draws_the_image_under_the_arms_and_the_size_after_a_resize()
      {
         Program_init.Run(() =>
         {
            Load_images();
            Size start = M.Window.Size;
            // Widening the window by 10 pixels resizes it, so the shot shows the paintbox after a
            // resize.
            M.Window.Size = new Size(start.Width + 10, start.Height);
            try
            {
               using (Bitmap shot = Shot())
               {
                  Rectangle all = new Rectangle(0, 0, shot.Width, shot.Height);
                  // More than half of the paintbox shows the red current image.
                  Assert.True(Count(shot, all, Red) > all.Width * all.Height / 2);
                  // Pure blue pixels in the top-left 200x40 area are the size overlay.
                  Assert.True(Count(shot, new Rectangle(0, 0, 200, 40), Color.Blue) > 20, "the size overlay");
               }
            }
            finally { M.Window.Size = start; }
         });
      }

      [Fact]
      public void A_plain_drag_moves_the_image_with_the_model_also_when_the_view_is_repainted()
      {
         Program_init.Run(() =>
         {
            M.Do.M_Clear_images();
            // The image is 600 pixels wide, blue on its left 300 and red on its right.
            Load_image("halves", g => { g.Clear(Red); using (Brush b = new SolidBrush(Blue)) g.FillRectangle(b, 0, 0, 300, 200); }, 600);
            // The red right half spans the view's width from the middle; a band of rows across the middle is inside the image.
            Func<int> red = () => { using (Bitmap shot = Shot()) return Count(shot, new Rectangle(0, shot.Height * 2 / 5, shot.Width, shot.Height / 5), Red); };
            int before = red();
            Drag(0.5, 0.5, 0.6, 0.5, 1, false);
            // F_ShiftX is a percent of the view width, so shift is the pan in pixels; lost is the
            // expected drop in red pixels, shift columns times a band of Pbox.Height/5 rows.
            double shift = ((C_Geometry.St_point)M.F_View_size.Obj).f_X * M.F_ShiftX / 100, lost = shift * (Pbox.Height / 5);
            int after = red();
            // The drop must be within 10 percent of the expected loss.
            Assert.InRange(before - after, lost * 0.9, lost * 1.1);
            // A second shot, after another paint, counts the same, so the pan survives a repaint.
            Assert.Equal(after, red());
         });
      }

      [Fact]
      public void Dragging_pans_the_view_moves_the_centre_and_turns_the_projection_each_press_an_undo_step()
      {
         Program_init.Run(() =>
         {
            // This is the undo count before the six drags below, each of which pushes one step.
            long undo = M.F_Stack_undo.Count;
            Drag(0.5, 0.5, 0.6, 0.5, 1, false);
            // A plain drag pans the view and leaves the centre at 0.5.
            Assert.True(M.F_ShiftX > 0 && M.F_Offset_x == 0.5);
            // With Ctrl, a press in the middle drags the centre, and moving up by 0.1 lowers
            // F_Offset_y.
            Drag(0.5, 0.5, 0.5, 0.4, 1, true);
            Assert.True(M.F_Offset_y < 0.5);
            C_Satellite_param.St_satellite_param sat = (C_Satellite_param.St_satellite_param)P.F_All_satellites.get_obj(Combo.Do.M_Current()).Obj;
            // The centre is also stored in the record of the current satellite.
            Assert.Equal(M.F_Offset_y, ((C_Geometry.St_point)sat.f_Center_gal.Obj).f_Y);
            // A Ctrl drag along the top turns the projection, and a quarter of the width gives
            // about 90 degrees.
            Drag(0.4, 0.1, 0.65, 0.1, 1, true);
            Assert.InRange(Real(P.F_Rotate_proj), 89, 90);
            // Along the bottom it changes the tilt, and 0.1 of the width to the left gives about
            // -36.
            Drag(0.4, 0.9, 0.3, 0.9, 1, true);
            Assert.InRange(Real(P.F_Edit_tilt), -36, -35);
            // On the right edge it changes the inclination, and 0.1 of the height downward gives
            // about 18.
            Drag(0.9, 0.5, 0.9, 0.6, 1, true);
            Assert.InRange(Real(P.F_Inclination), 17, 18);
            // On the left edge it changes the eccentricity, and 0.1 of the height upward raises
            // 0.5 to about 0.6.
            Drag(0.1, 0.5, 0.1, 0.4, 1, true);
            Assert.InRange(Real(P.F_Eccentricity), 0.595, 0.605);
            // Without Shift the eccentricity is kept to 4 decimals.
            Assert.Equal(Math.Round(Real(P.F_Eccentricity), 4), Real(P.F_Eccentricity), 10);
            Assert.Equal(undo + 6, M.F_Stack_undo.Count);
         });
      }

      [Fact]
      public void A_right_drag_in_the_tilt_zone_flies_the_camera_and_shows_its_angles()
      {
         Program_init.Run(() =>
         {
            // Flying with the right button is switched on for this test only and off again in
            // finally.
            P.F_Rmb_3D_fly = true;
            try
            {
               // The angles start from zero, so their values come from this drag alone.
               M.F_rotate_s = M.F_rotate_p = 0;
               ((C_Date_time.St_date_time)M.F_resize_time.Obj).f_dt = 0;
               // A right drag from the bottom zone, a quarter of the width across and 0.05 of the
               // height down, gives about 90 and 18 degrees.
               Drag(0.5, 0.9, 0.75, 0.95, 2, false);
               Assert.InRange(M.F_rotate_s, 89, 91);
               Assert.InRange(M.F_rotate_p, 17, 19);
               using (Bitmap shot = Shot())
                  Assert.True(Count(shot, new Rectangle(0, 0, 200, 40), Color.FromArgb(255, 153, 51)) > 20, "the camera overlay");
            }
            finally { P.F_Rmb_3D_fly = false; }
         });
      }

      [Fact]
      public void A_double_click_resets_the_pan_in_scale_up_shift_mode_except_with_the_right_button()
      {
         Program_init.Run(() =>
         {
            M.F_ShiftX = 12;
            // A double click with the right button leaves the pan as it was.
            Mouse(0.5, 0.5, 2, false, d => d.M_mouse_double_click());
            Assert.Equal(12, M.F_ShiftX);
            // A double click with the left button resets the pan, since Scale up shift is on.
            Mouse(0.5, 0.5, 1, false, d => d.M_mouse_double_click());
            Assert.Equal(0, M.F_ShiftX);
         });
      }

      [Fact]
      public void The_wheel_picks_the_satellite_and_with_Ctrl_the_loaded_image()
      {
         Program_init.Run(() =>
         {
            Load_images();
            // The wheel needs two satellites, so one is added with the Add button when it is
            // missing and deleted at the end.
            bool added = P.F_All_satellites.Count < 2;
            if (added)
            {
               ((C_Paint_turtle)P.F_Add_spiral.Obj).F_Current = "Add";
               AL4_object.Object_assign_weak(ref P.Write.F_sender_, (C_Control)P.F_Add_spiral.Obj);
               P.Do.M_click();
            }
            Combo.Do.M_Select(0);
            // A wheel value of -1 steps to the next satellite and +1 steps back.
            M.F_r_vertical_wheel = -1;
            Mouse(0.5, 0.5, 0, false, d => d.M_mouse_wheel());
            Assert.Equal(1, Combo.Do.M_Current());
            M.F_r_vertical_wheel = 1;
            Mouse(0.5, 0.5, 0, false, d => d.M_mouse_wheel());
            Assert.Equal(0, Combo.Do.M_Current());
            // With Ctrl the wheel steps through the images instead: +1 goes from red at index 1 to
            // blue at 0, and the title shows the file name and URL.
            Mouse(0.5, 0.5, 0, true, d => d.M_mouse_wheel());
            Assert.Equal(0, M.F_Current_image);
            Assert.Equal("blue.png URL: http://example.org/blue", M.Window.Text);
            M.F_r_vertical_wheel = -1;
            Mouse(0.5, 0.5, 0, true, d => d.M_mouse_wheel());
            Assert.Equal("red.png URL: http://example.org/red", M.Window.Text);
            // A satellite that was already there before the test is kept.
            if (!added) return;
            Combo.Do.M_Select(1);
            Program_init.Screen.F_Fake_answer = Program_init.Screen.F_Answer_default = true;
            // The menu alias selects the delete item, and the faked answers confirm its dialog.
            P.F_menu_alias = "DEL_SPIRAL";
            try { P.Do.M_menu_item(); }
            finally { Program_init.Screen.F_Fake_answer = Program_init.Screen.F_Answer_default = false; }
         });
      }

      [Fact]
      public void Ctrl_T_opens_the_transform_window_and_Ctrl_Z_undoes_and_Ctrl_Shift_Z_redoes()
      {
         Program_init.Run(() =>
         {
            C_Satellite_param.St_satellite_param sat = null;
            // The lambda presses a Ctrl key with the given code, then reads the current
            // satellite's record again so the asserts use the record that is current after that
            // key.
            Action<bool, long> key = (shift, code) =>
            {
               C_Form.St_key_info k = (C_Form.St_key_info)M.F_Key.Obj;
               k.f_Ctrl = true;
               k.f_Shift = shift;
               k.f_Special = code;
               M.Do.M_key_down();
               sat = (C_Satellite_param.St_satellite_param)P.F_All_satellites.get_obj(Combo.Do.M_Current()).Obj;
            };
            // A Ctrl drag along the top turns the projection and adds one undo step.
            Drag(0.4, 0.1, 0.65, 0.1, 1, true);
            string turned = Text_of(P.F_Rotate_proj);
            // Code 90 is Z, so Ctrl+Z sets the projection edit and the satellite's f_Rotate back
            // to 0.
            key(false, 90);
            Assert.Equal("0", Text_of(P.F_Rotate_proj));
            Assert.Equal(0, sat.f_Rotate);
            // Ctrl+Shift+Z redoes the turn in both the edit and the record.
            key(true, 90);
            Assert.Equal(turned, Text_of(P.F_Rotate_proj));
            Assert.Equal(Real(P.F_Rotate_proj), sat.f_Rotate);
            ((C_Form)P.F_Transform_model.Obj).Do.M_Hide();
            try
            {
               // The window was hidden first, so its visibility shows that 84, which is T, opened
               // it.
               key(false, 84);
               Assert.True(((C_Form)P.F_Transform_model.Obj).Do.M_Visible());
            }
            finally { ((C_Form)P.F_Transform_model.Obj).Do.M_Hide(); }
         });
      }

      [Fact]
      public void A_move_without_a_button_shows_the_hint_and_reads_the_image_pixel()
      {
         Program_init.Run(() =>
         {
            Load_images();
            // The shot is taken only so the paintbox has been drawn before the move.
            Shot().Dispose();
            ((C_Memo)P.F_LabelHint1.Obj).Do.M_Set_text("");
            // Both outputs are cleared first, so the asserts see only what the move wrote.
            M.F_Last_RGB = 0;
            Mouse(0.1, 0.1, 0, false, d => d.M_mouse_move());
            Assert.StartsWith("a = ", ((C_Memo)P.F_LabelHint1.Obj).Do.M_Text());
            // 0x2828C8 is the test's Blue: R and G are 0x28 and B is 0xC8.
            Assert.Equal(0x2828C8, M.F_Last_RGB);
         });
      }

      [Fact]
      public void The_press_point_picks_the_zone_and_a_right_press_outside_tilt_and_inclination_stops_the_camera()
      {
         Program_init.Run(() =>
         {
            Func<double, double, long, string> zone = (fx, fy, button) =>
            {
               M.F_rotate_s = 5;
               Mouse(fx, fy, button, true, d => d.M_mouse_down());
               string r = (M.F_drag_center ? "C" : "") + (M.F_rotate_proj ? "P" : "") + (M.F_change_tilt ? "T" : "") + (M.F_change_incl ? "I" : "") + (M.F_change_excen ? "E" : "") + (M.F_rotate_s == 0 ? "0" : "");
               Mouse(fx, fy, button, true, d => d.M_mouse_up());
               return r;
            };
            Assert.Equal(new[] { "C", "P", "T", "I", "E", "I", "E", "", "0", "P0", "T", "I" },
               new[] { zone(0.5, 0.5, 1), zone(0.5, 0.1, 1), zone(0.5, 0.9, 1), zone(0.9, 0.5, 1), zone(0.1, 0.5, 1), zone(0.9, 0.1, 1),
                  zone(0.1, 0.1, 1), zone(0.5, 0.3, 1), zone(0.5, 0.5, 2), zone(0.5, 0.1, 2), zone(0.5, 0.9, 2), zone(0.9, 0.5, 2) });
         });
      }

      [Fact]
      public void Eccentricity_offsets_and_pan_stay_in_their_ranges_and_Shift_keeps_fractions()
      {
         Program_init.Run(() =>
         {
            // Dragging far past the box clamps the eccentricity to 0.9999 at the top and to 0 at
            // the bottom.
            Drag(0.1, 0.5, 0.1, -2, 1, true);
            Assert.Equal("0.9999", Text_of(P.F_Eccentricity));
            Drag(0.1, 0.5, 0.1, 3, 1, true);
            Assert.Equal("0", Text_of(P.F_Eccentricity));
            // With Shift the change is the exact pixel fraction, not rounded: for a height of 400
            // it is (200 - 156) / 400 = 0.11, added to the 0 left by the drag before.
            Drag(0.1, 0.5, 0.1, 0.39, 1, true, true);
            Assert.Equal(((int)(0.5 * Pbox.Height) - (int)(0.39 * Pbox.Height)) / (double)Pbox.Height, Real(P.F_Eccentricity), 12);
            // Ctrl drags of the centre clamp the offsets to 1.5 and -0.5.
            Drag(0.5, 0.5, 9, -9, 1, true);
            Assert.Equal(new[] { 1.5, -0.5 }, new[] { M.F_Offset_x, M.F_Offset_y });
            // Plain pans clamp to -299 and 299.
            Drag(0.5, 0.5, -9, 9, 1, false);
            Assert.Equal(new[] { -299.0, 299.0 }, new[] { M.F_ShiftX, M.F_ShiftY });
         });
      }
   }
}
