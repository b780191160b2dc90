/*
 * Tests the transform window and the brightness-difference window by driving them through the
 * program's own menu items, buttons, check boxes and mouse handlers, all on the program's thread
 * through Program_init.Run. The helpers Keep and Restore, With_added_satellite, With_band_image
 * and With_calculations each change shared program state and undo it in a finally block. The tests
 * share one running program and run one after another, so each later test sees the program as the
 * last one left it. Results are checked against field values or against screenshots of controls
 * compared pixel by pixel.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AL4;
using EvviTor;
using Xunit;

namespace GalaxyModel.Tests
{
   /// <summary>The transform window and the brightness-difference window, opened as the program opens them.</summary>
   public class TransformDiffTests
   {
      /// <summary>
      /// The empty Run is only a static member access: it forces Program_init's static initialiser,
      /// so the program is started and idle, or the initialiser has thrown, before any test body
      /// runs.
      /// </summary>
      public TransformDiffTests() { Program_init.Run(); }

      /// <summary>
      /// Unwraps the program's control object to its WinForms control, so tests can set Text, click
      /// it or read its bounds directly.
      /// </summary>
      static Control Native(Ref_obj X_Control) { return ((C_Control)X_Control.Obj).Native; }
      /// <summary>
      /// No range check here: X_i must be below F_All_satellites.Count.
      /// </summary>
      static C_Satellite_param.St_satellite_param Sat(int X_i) { return (C_Satellite_param.St_satellite_param)Program_init.Parameters.F_All_satellites.get_obj(X_i).Obj; }
      /// <summary>
      /// Tests write f_X and f_Y through this point to place a satellite and read them back after
      /// Apply.
      /// </summary>
      static C_Geometry.St_point Centre(int X_i) { return (C_Geometry.St_point)Sat(X_i).f_Center_gal.Obj; }

      /// <summary>Clones of the satellite records, to put back with Restore.</summary>
      static Ref_obj[] Keep()
      {
         // One entry per record, in list order, so Restore can put clone i back at index i.
         Ref_obj[] kept = new Ref_obj[Program_init.Parameters.F_All_satellites.Count];
         for (int i = 0; i < kept.Length; i++) kept[i] = ((Structure_any)Sat(i)).Clone();
         return kept;
      }
      static void Restore(Ref_obj[] X_Kept)
      {
         // For example, with 2 records kept and 3 now in the list, the loop first deletes index 2
         // and then puts the 2 clones back at indexes 0 and 1.
         DynAObjHard all = Program_init.Parameters.F_All_satellites;
         while (all.Count > X_Kept.Length) all.Del_struc(all.Count - 1);
         for (int i = 0; i < X_Kept.Length; i++) all.set_obj(i, X_Kept[i]);
      }

      /// <summary>The transform window as Additionally -> TRANSORM_MODEL shows it.</summary>
      static C_Transform_model Open_transform()
      {
         // M_menu_item picks its action from F_menu_alias, so the alias is set before the call, as
         // the menu does.
         Program_init.Parameters.F_menu_alias = "TRANSORM_MODEL";
         Program_init.Parameters.Do.M_menu_item();
         C_Transform_model t = (C_Transform_model)Program_init.Parameters.F_Transform_model.Obj;
         // Fails the test at once if the menu item did not show the window.
         Assert.True(t.Window.Visible);
         return t;
      }

      [Fact]
      public void Apply_turns_the_centres_around_the_first_shifts_them_and_divides_the_box_width()
      {
         Program_init.Run(() =>
         {
            C_Satellite_param p = Program_init.Parameters;
            C_Transform_model t = Open_transform();
            Ref_obj[] kept = Keep();
            string box = Native(p.F_Box_width).Text;
            try
            {
               while (p.F_All_satellites.Count < 3) p.F_All_satellites.Add(((Structure_any)Sat(0)).Clone());
               // The first is the pivot; a later one of the same name moves without turning and pivots the rest.
               double[] xy = { 0.5, 0.5, 0.2, 0.3, 0.4, 0.3 };
               // Index 1 shares index 0's name, so it is the one that moves without turning. Index
               // 2 has a different name.
               string[] names = { "A", "A", "B" };
               // Every rotate starts at 10, so the expected 100 is 10 plus the 90 entered below.
               for (int i = 0; i < 3; i++) { Sat(i).f_Name = names[i]; Sat(i).f_Rotate = 10; Centre(i).f_X = xy[2 * i]; Centre(i).f_Y = xy[2 * i + 1]; }
               // With scale 50 the box width should become 1000 / 0.5 = 2000.
               Native(p.F_Box_width).Text = "1000";
               Native(t.F_Rotation).Text = "90";
               Native(t.F_Scaleing).Text = "50";
               // The X offset is 0.1 above the neutral 0.5, so every centre should gain 0.1 in X.
               // Y stays at 0.5, so there is no Y shift.
               t.F_X_offset = 0.6;
               ((Button)Native(t.F_Apply)).PerformClick();
               // Traced: index 0 moves from (0.5, 0.5) to (0.6, 0.5). Index 1 moves from (0.2,
               // 0.3) to (0.3, 0.3). Index 2 sits 0.2 in X from index 1. Turned 90 degrees about
               // index 1, that becomes 0.2 in Y, giving (0.2, 0.5), and the shift gives (0.3,
               // 0.5).
               double[] want = { 0.6, 0.5, 0.3, 0.3, 0.3, 0.5 };
               for (int i = 0; i < 3; i++)
               {
                  Assert.Equal(want[2 * i], Centre(i).f_X, 9);
                  Assert.Equal(want[2 * i + 1], Centre(i).f_Y, 9);
                  Assert.Equal(100, Sat(i).f_Rotate, 9);
               }
               // The scale divides the box width: 1000 / 0.5 = 2000.
               Assert.Equal("2000", Native(p.F_Box_width).Text);
               // After Apply the window resets its inputs: rotation empty, scale 100, offsets 0.5.
               // A second click would therefore not repeat the transform.
               Assert.Equal(new object[] { "", "100", 0.5, 0.5 }, new object[] { Native(t.F_Rotation).Text, Native(t.F_Scaleing).Text, t.F_X_offset, t.F_Y_offset });
            }
            finally
            {
               // Closing comes first, so the restores below do not run while the window is still
               // active.
               t.Window.Close();
               Native(p.F_Box_width).Text = box;
               Restore(kept);
            }
            // Checks that Close hides the window.
            Assert.False(t.Window.Visible);
         });
      }

      [Fact]
      public void The_move_center_box_ends_above_the_Apply_button()
      {
         Program_init.Run(() =>
         {
            C_Transform_model t = Open_transform();
            // The size call below changes the bounds, so they are kept here to be put back.
            Rectangle bounds = t.Window.Bounds;
            // The size CONSTRUCT gives the window, set as it sets it: inside construction no bounds are saved.
            t.F_in_construct = true;
            try
            {
               // Assumed to lay out the children at 200 by 200, the size this test checks.
               t.Do.M_Set_size(200, 200, 0);
               Assert.False(Native(t.F_Bar).Bounds.IntersectsWith(Native(t.F_Apply).Bounds));
            }
            finally
            {
               // The bounds go back while F_in_construct is still true, so, per the comment above,
               // this restore is not saved either.
               t.Window.Bounds = bounds;
               t.F_in_construct = false;
               t.Window.Close();
            }
         });
      }

      /// <summary>
      /// Calls the protected OnMouse&lt;X_Event&gt; handler by reflection, raising the control's
      /// mouse event with one click and no wheel delta. No real cursor is used. X_Event must be a
      /// suffix such as "Down", "Move" or "Up".
      /// </summary>
      static void Mouse(Ref_obj X_Control, string X_Event, MouseButtons X_Button, int X_x, int X_y)
      {
         typeof(Control).GetMethod("OnMouse" + X_Event, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Native(X_Control), new object[] { new MouseEventArgs(X_Button, 1, X_x, X_y, 0) });
      }
      /// <summary>
      /// The handlers see a single jump from the start point to the end point, with no moves in
      /// between.
      /// </summary>
      static void Drag(Ref_obj X_Control, MouseButtons X_Button, int X_x0, int X_y0, int X_x, int X_y)
      {
         Mouse(X_Control, "Down", X_Button, X_x0, X_y0);
         Mouse(X_Control, "Move", X_Button, X_x, X_y);
         Mouse(X_Control, "Up", X_Button, X_x, X_y);
      }
      /// <summary>
      /// DrawToBitmap makes the control paint, so the program's drawing code runs for each shot.
      /// Results relies on this to trigger a measurement. The caller owns and disposes the bitmap.
      /// </summary>
      internal static Bitmap Shot(Ref_obj X_Control)
      {
         Control c = Native(X_Control);
         Bitmap shot = new Bitmap(c.Width, c.Height);
         c.DrawToBitmap(shot, new Rectangle(0, 0, c.Width, c.Height));
         return shot;
      }
      internal static int[] Pixels(Bitmap X_Shot)
      {
         // Locking as 32bpp ARGB makes each int equal to Color.ToArgb for that pixel. At 4 bytes
         // per pixel the rows have no padding, so one copy of Width*Height ints takes the whole
         // image.
         BitmapData data = X_Shot.LockBits(new Rectangle(Point.Empty, X_Shot.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
         int[] pixels = new int[X_Shot.Width * X_Shot.Height];
         Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
         X_Shot.UnlockBits(data);
         return pixels;
      }
      /// <summary>
      /// Counts the positions whose ARGB values differ. Both shots are expected to have the same
      /// size, because b is indexed by a's positions.
      /// </summary>
      static int Differ(Bitmap X_a, Bitmap X_b) { int[] b = Pixels(X_b); return Pixels(X_a).Where((v, i) => v != b[i]).Count(); }

      [Fact]
      public void Dragging_the_labels_and_the_box_previews_the_transform_while_active()
      {
         Program_init.Run(() =>
         {
            C_Satellite_param p = Program_init.Parameters;
            C_Transform_model t = Open_transform();
            CheckBox active = (CheckBox)Native(t.F_Active);
            try
            {
               // The reference picture is taken before any drag, while rotation and scale are
               // neutral.
               Bitmap plain = Shot(Program_init.Main_form.F_PBox);
               // A drag over the whole scale label adds half; half the rotate label turns 90 degrees.
               int w = Native(t.F_Label_scale).Width;
               // A drag over the full label width takes the scale from 100 to 150.
               Drag(t.F_Label_scale, MouseButtons.Left, 2, 2, 2 + w, 2);
               Assert.Equal("150", Native(t.F_Scaleing).Text);
               // While Active is checked, the drag redraws the main picture as a preview, so many
               // pixels change.
               Assert.True(Differ(plain, Shot(Program_init.Main_form.F_PBox)) > 100);
               w = Native(t.F_Label_rotate).Width;
               // A drag over half the label width gives 90 degrees.
               Drag(t.F_Label_rotate, MouseButtons.Left, 2, 2, 2 + w / 2, 2);
               Assert.Equal("90", Native(t.F_Rotation).Text);
               // In the box the right button sets the centre where it is, the left one moves it a tenth as fast as the mouse.
               Control bar = Native(t.F_Bar);
               // The right button takes the end point: for a 200 by 40 bar, (50, 20) gives offsets
               // 0.25 and 0.5. The integer divisions are repeated in the assertion so that both
               // sides match.
               Drag(t.F_Bar, MouseButtons.Right, 1, 1, bar.Width / 4, bar.Height / 2);
               Assert.Equal(new[] { (double)(bar.Width / 4) / bar.Width, (double)(bar.Height / 2) / bar.Height }, new[] { t.F_X_offset, t.F_Y_offset });
               // The left-button move is turned by the main image's rotation, read in degrees and
               // converted to radians.
               double x = t.F_X_offset, y = t.F_Y_offset, angle = C_Mathematics.M_Real(Native(p.F_Rotate_image).Text) * System.Math.PI / 180;
               Drag(t.F_Bar, MouseButtons.Left, 1, 1, bar.Width - 2, 1);
               // The bar.Width - 3 pixel move scales by 0.1 and by the bar's size. For example, at
               // angle 0 and width 200, X gains 197 * 0.1 / 200 = 0.0985 and Y is unchanged.
               Assert.Equal(x + System.Math.Cos(angle) * (bar.Width - 3) * 0.1 / bar.Width, t.F_X_offset, 9);
               Assert.Equal(y - System.Math.Sin(angle) * (bar.Width - 3) * 0.1 / bar.Height, t.F_Y_offset, 9);
               ((Button)Native(t.F_Reset_offsets)).PerformClick();
               // Reset puts both offsets back to the neutral 0.5.
               Assert.Equal(new[] { 0.5, 0.5 }, new[] { t.F_X_offset, t.F_Y_offset });
               // Not active: no drag, and the main window draws the model as it is.
               active.Checked = false;
               // With Active off, the same drag leaves the scale at 150.
               Drag(t.F_Label_scale, MouseButtons.Left, 2, 2, 2 + w, 2);
               Assert.Equal("150", Native(t.F_Scaleing).Text);
               Native(t.F_Rotation).Text = "";
               // Scale 150 is still entered, but with Active off and rotation cleared, no pixel
               // differs from the reference.
               Assert.Equal(0, Differ(plain, Shot(Program_init.Main_form.F_PBox)));
            }
            finally
            {
               // The inputs go back to neutral so that later tests start without a preview
               // transform.
               active.Checked = true;
               Native(t.F_Rotation).Text = "";
               Native(t.F_Scaleing).Text = "100";
               t.F_X_offset = t.F_Y_offset = 0.5;
               t.Window.Close();
            }
         });
      }

      /// <summary>Adds a satellite after the last as ADD_SPIRAL does, selects X_Current, runs X_Work, and deletes it again through DEL_RIGHT.</summary>
      static void With_added_satellite(long X_Current, System.Action<long> X_Work)
      {
         C_Satellite_param p = Program_init.Parameters;
         C_Combo num = (C_Combo)p.F_Satellite_num.Obj;
         long count = p.F_All_satellites.Count;
         // The new record is a clone of the first one. Its index equals the old count.
         p.F_All_satellites.Add(((Structure_any)Sat(0)).Clone());
         // Combo items are numbered from 1, so the new record's item reads count + 1.
         num.Do.M_Add_item(AL4_system.Str(count + 1));
         // A negative X_Current selects the new record itself.
         num.Do.M_Select(X_Current < 0 ? count : X_Current);
         try { X_Work(count); }
         finally
         {
            // The fake answer, set to true by default, is switched on only around DEL_RIGHT and
            // off again after it.
            Program_init.Screen.F_Fake_answer = true;
            Program_init.Screen.F_Answer_default = true;
            // The new record is selected first, since the count assertion expects DEL_RIGHT to
            // remove it.
            num.Do.M_Select(count);
            p.F_menu_alias = "DEL_RIGHT";
            p.Do.M_menu_item();
            Program_init.Screen.F_Fake_answer = false;
         }
         Assert.Equal(count, p.F_All_satellites.Count);
      }

      [Fact]
      public void The_wheel_over_the_transform_window_selects_a_satellite()
      {
         Program_init.Run(() => With_added_satellite(-1, count =>
         {
            C_Satellite_param p = Program_init.Parameters;
            C_Combo num = (C_Combo)p.F_Satellite_num.Obj;
            // Ctrl and this special code are set before M_key_down, which is expected to show the
            // transform window, as the first assertion in the try block checks.
            p.F_Key.Obj.write.f_Ctrl = true;
            p.F_Key.Obj.write.f_Special = 84;
            p.Do.M_key_down();
            // Ctrl is released at once so later handlers do not see it held.
            p.F_Key.Obj.write.f_Ctrl = false;
            C_Transform_model t = (C_Transform_model)p.F_Transform_model.Obj;
            MethodInfo wheel = typeof(Control).GetMethod("OnMouseWheel", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
               Assert.True(t.Window.Visible);
               // Starting on the new record at index count, a +120 wheel step selects count - 1.
               wheel.Invoke(t.Window, new object[] { new MouseEventArgs(MouseButtons.None, 0, 5, 5, 120) });
               Assert.Equal(count - 1, num.Do.M_Current());
               // A -120 step over the bar selects the next record again, so the wheel works over
               // the child as well as over the window.
               wheel.Invoke(Native(t.F_Bar), new object[] { new MouseEventArgs(MouseButtons.None, 0, 5, 5, -120) });
               Assert.Equal(count, num.Do.M_Current());
            }
            finally { t.Window.Close(); }
         }));
      }

      /// <summary>Loads an image of X_Back with a white upright band right of the middle as a user does, runs X_Work, then takes it off again.</summary>
      static void With_band_image(Color X_Back, System.Action X_Work)
      {
         C_Main_plasma_tides m = Program_init.Main_form;
         // The process id keeps the file name apart from other test runs on the machine.
         string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "band_" + System.Diagnostics.Process.GetCurrentProcess().Id + ".png");
         using (Bitmap band = new Bitmap(400, 300))
         {
            // The band covers x 200 to 240 of 400, just right of the middle, at full height.
            using (Graphics g = Graphics.FromImage(band)) { g.Clear(X_Back); g.FillRectangle(Brushes.White, 200, 0, 40, 300); }
            band.Save(file, System.Drawing.Imaging.ImageFormat.Png);
         }
         // The image count before loading decides how the finally block removes the image.
         long images = m.F_All_images.Count;
         string caption = m.Window.Text;
         Program_init.Screen.F_Fake_answer = true;
         Program_init.Screen.F_Answer_default = true;
         try
         {
            ((C_Dialog_file)Program_init.Parameters.F_Dialog_image.Obj).F_Filename = file;
            ((Button)Native(Program_init.Parameters.F_Load_under_image)).PerformClick();
            // A width of 400 confirms that the band image is the one now loaded.
            Assert.Equal(400, ((C_Bitmap)m.F_Image.Obj).F_Width);
            X_Work();
         }
         finally
         {
            Program_init.Screen.F_Fake_answer = false;
            // With no images before, all images are cleared. Otherwise only the current image, the
            // band, is deleted.
            if (images == 0) m.Do.M_Clear_images(); else Program_init.Parameters.Do.M_Delete_current_image();
            // Loading changed the caption, so the caption is set back.
            m.Do.M_Set_caption(caption);
            System.IO.File.Delete(file);
         }
      }

      /// <summary>Switches CALC_DIFF on as the menu does, runs X_Work with the new window and closes it.</summary>
      static void With_calculations(System.Action<C_Calculations_diff> X_Work)
      {
         C_Satellite_param p = Program_init.Parameters;
         // CALC_DIFF switches the flag, so it is forced off first to make the menu item switch it
         // on.
         p.F_Calc_bright_diff = false;
         p.F_menu_alias = "CALC_DIFF";
         p.Do.M_menu_item();
         C_Calculations_diff d = (C_Calculations_diff)Program_init.Main_form.F_Calculations_diff.Obj;
         try
         {
            Assert.True(d.Window.Visible);
            X_Work(d);
         }
         finally { d.Window.Close(); }
         // Closing the window switches the calculations off and drops the reference to the window.
         Assert.False(p.F_Calc_bright_diff);
         Assert.True(AL4_system.Is_none(Program_init.Main_form.F_Calculations_diff));
      }

      [Fact]
      public void Switching_CALC_DIFF_off_again_closes_the_differences_window()
      {
         Program_init.Run(() => With_calculations(d =>
         {
            // A second CALC_DIFF switches the calculations off again, so no form of that type
            // stays open.
            Program_init.Parameters.F_menu_alias = "CALC_DIFF";
            Program_init.Parameters.Do.M_menu_item();
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => ((C_AL4_form.Window)f).Owner is C_Calculations_diff);
         }));
      }

      static string[] Results(C_Calculations_diff X_d)
      {
         // Only the paint matters: drawing the picture runs the measurement that fills the result
         // fields.
         Shot(Program_init.Main_form.F_PBox).Dispose();
         return new[] { X_d.F_Count_p, X_d.F_Sum_bright_diff, X_d.F_Avg_bright_diff, X_d.F_Count_diff_passed, X_d.F_Avg_threshold_passed, X_d.F_Count_check_passed, X_d.F_Avg_check_passed }.Select(e => Native(e).Text).ToArray();
      }
      static int Green(Bitmap X_Shot) { return Pixels(X_Shot).Count(v => v == Color.Lime.ToArgb()); }

      [Fact]
      public void Calculations_measure_the_brightness_difference_across_the_arm()
      {
         // The first satellite is current and the filter shows both, so the other one is painted after the measured one.
         Program_init.Run(() => With_band_image(Color.Black, () => With_added_satellite(0, n => With_calculations(d =>
         {
            // Both satellites are shown, so the added one is painted after the current one.
            Native(Program_init.Parameters.F_Filter_sat).Text = "1-2";
            try
            {
               ((CheckBox)Native(d.F_Do_calculations)).Checked = true;
               Native(d.F_Step_points).Text = "2";
               Native(d.F_Diff_threshold).Text = "99";
               string[] r = Results(d);
               Assert.Equal(r, Results(d)); // the next paint of the same picture measures the same
               // Only windows across the band's edge reach 99: their spread is 255 of 256 levels.
               long count = long.Parse(r[0]), passed = long.Parse(r[3].Split(' ')[0]);
               // Fewer than half the points pass, because only the windows across the band's edges
               // pass.
               Assert.True(count > 100 && passed > 5 && passed < count / 2, string.Join(" | ", r));
               // The average is the sum divided by the count, formatted with one decimal.
               Assert.Equal(C_Mathematics.M_S_float(double.Parse(r[1], System.Globalization.CultureInfo.InvariantCulture) / count, 1), r[2]);
               // The passed field reads "n (p%)", with the percentage of all counted points.
               Assert.Equal(passed + " (" + C_Mathematics.M_S_float(passed * 100.0 / count, 1) + "%)", r[3]);
               // A spread of 255 of 256 levels is 99.609 percent, shown as 99.6.
               Assert.Equal("99.6", r[4]);
               // A wider step sees the edge from more points; a threshold above the spread passes none.
               Native(d.F_Step_points).Text = "3";
               Assert.True(long.Parse(Results(d)[3].Split(' ')[0]) > passed);
               Native(d.F_Diff_threshold).Text = "99.7";
               // 99.7 is above the 99.6 spread, so no point passes.
               Assert.Equal("0 (0.0%)", Results(d)[3]);
               // Marks: none, all dots, or only the dots that passed.
               Native(d.F_Diff_threshold).Text = "99";
               // Until Draw additionally is checked, no lime marks are painted.
               Assert.Equal(0, Green(Shot(Program_init.Main_form.F_PBox)));
               ((CheckBox)Native(d.F_Draw_additionally)).Checked = true;
               int all = Green(Shot(Program_init.Main_form.F_PBox));
               ((C_Combo)d.F_Combo_draw_additionally.Obj).Do.M_Select(1);
               // Item 1 draws only the points that passed, so it draws fewer marks than item 0 but
               // more than none.
               int some = Green(Shot(Program_init.Main_form.F_PBox));
               Assert.True(all > some && some > 0, all + " " + some);
            }
            finally
            {
               Native(Program_init.Parameters.F_Filter_sat).Text = "*";
               Native(d.F_Step_points).Text = "2";
               Native(d.F_Diff_threshold).Text = "15";
            }
         }))));
      }

      [Fact]
      public void The_info_box_shows_the_pixel_under_the_mouse()
      {
         Program_init.Run(() => With_band_image(Color.FromArgb(0x12, 0x34, 0x56), () => With_calculations(d =>
         {
            C_Main_plasma_tides m = Program_init.Main_form;
            // The paint sets F_d_o, the image rectangle that the coordinates below are read from.
            Shot(m.F_PBox).Dispose();
            C_Geometry.St_rect image = (C_Geometry.St_rect)m.F_d_o.Obj;
            // A tenth of the width from the left falls on the background, well left of the band at
            // the middle.
            int x = (int)(C_Geometry.M_Left(m.F_d_o) + image.f_Width / 10), y = (int)(C_Geometry.M_Top(m.F_d_o) + image.f_Height / 2);
            Mouse(m.F_PBox, "Move", MouseButtons.None, x, y);
            string text = "X=" + C_Canvas.M_Points_to_pixels(x - C_Geometry.M_Left(m.F_d_o)) + " Y=" + C_Canvas.M_Points_to_pixels(y - C_Geometry.M_Top(m.F_d_o)) + " RGB=563412";
            // The canvas writes Arial 10 px, black on white, at 1,1; the value is the program's colour, red in the low byte.
            Bitmap shot = Shot(d.F_Pbox_info);
            using (Bitmap want = new Bitmap(shot.Width, shot.Height))
            using (Graphics g = Graphics.FromImage(want))
            using (Font arial = new Font("Arial", 10, GraphicsUnit.Pixel))
            {
               g.Clear(Color.White);
               g.DrawString(text, arial, Brushes.Black, 1, 1);
               // Only the text's width is compared pixel by pixel. The area right of it is checked
               // separately.
               int w = (int)g.MeasureString(text, arial).Width;
               for (int i = 0; i < w; i++)
                  for (int j = 0; j < shot.Height; j++)
                     Assert.Equal(want.GetPixel(i, j), shot.GetPixel(i, j));
               // Four pixels right of the text, at mid height, the box shows the pixel's own
               // colour, the background colour the image was drawn with.
               Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), shot.GetPixel(w + 4, shot.Height / 2).ToArgb());
            }
         })));
      }
   }
}
