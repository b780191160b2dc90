/*
 * Drives options of the parameters window inside the running program and checks fields, controls,
 * clipboard text, stored settings and the painted picture. All work runs on the program's thread
 * through Program_init.Run. Menu sets F_menu_alias and raises M_menu_item. Key sends a special key
 * code, and Find_in_popup clicks SAVE_LOAD to open its popup. Model snapshots the main picture box
 * and Differences counts sampled pixels that changed, so an option that reaches the painter shows
 * up as a pixel count. Changed options are put back in finally blocks, often by choosing a
 * toggling alias again. Keeping_current and With_test_language restore the current satellite and
 * the language setup around their work.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AL4;
using EvviTor;
using Xunit;

namespace GalaxyModel.Tests
{
   /// <summary>The parameters window's options, table clipboard, positions, language, font and settings.</summary>
   public class OptionsTests
   {
      /// <summary>
      /// Calling Program_init.Run, which does nothing itself, makes the runtime run Program_init's
      /// static initialiser first, so the program has started before any test of this class runs.
      /// </summary>
      public OptionsTests() { Program_init.Run(); }

      static C_Satellite_param P { get { return Program_init.Parameters; } }
      static C_Main_plasma_tides Main { get { return Program_init.Main_form; } }

      /// <summary>The menu items X_Aliases chosen one after another: the framework runs M_menu_item as an event, then asks the grey and hidden states.</summary>
      static void Menu(params string[] X_Aliases)
      {
         // Aliases are applied in the given order; many are toggles or exclude each other, so the
         // order decides the resulting state.
         foreach (string alias in X_Aliases)
         {
            P.F_menu_alias = alias;
            C_AL4_form.Raise(P, null, d => d.M_menu_item());
         }
      }

      /// <summary>
      /// Sends X_Code to the parameters window as a plain press: Ctrl and Shift are cleared first
      /// so the handler does not take it for a combination. The tests below send 116 and 117, which
      /// their name calls F5 and F6.
      /// </summary>
      static void Key(long X_Code)
      {
         C_Form.St_key_info key = (C_Form.St_key_info)P.F_Key.Obj;
         key.f_Ctrl = key.f_Shift = false;
         key.f_Special = X_Code;
         P.Do.M_key_down();
      }

      /// <summary>
      /// The WinForms control wrapped by a framework control reference, needed for bounds, fonts
      /// and screenshots.
      /// </summary>
      static Control Native(Ref_obj X_Control) { return ((C_Control)X_Control.Obj).Native; }

      /// <summary>
      /// Renders the main picture box into a new bitmap of the box's size; the caller owns and
      /// disposes it. DrawToBitmap paints the control now, so the image reflects the options set
      /// just before.
      /// </summary>
      static Bitmap Model()
      {
         Control pbox = Native(Main.F_PBox);
         Bitmap shot = new Bitmap(pbox.Width, pbox.Height);
         pbox.DrawToBitmap(shot, new Rectangle(0, 0, pbox.Width, pbox.Height));
         return shot;
      }

      /// <summary>
      /// Compares every second pixel of every second row, a quarter of the picture: a 400×300 box
      /// gives 200×150 = 30000 samples, so thresholds such as 50 or 200 count those samples. X_B
      /// must be at least as large as X_A, which holds for two snapshots of the same box.
      /// </summary>
      static int Differences(Bitmap X_A, Bitmap X_B)
      {
         int n = 0;
         for (int y = 0; y < X_A.Height; y += 2)
            for (int x = 0; x < X_A.Width; x += 2)
               if (X_A.GetPixel(x, y) != X_B.GetPixel(x, y)) n++;
         return n;
      }

      /// <summary>
      /// Reads the check mark from a popup opened afresh, so it shows the state the menu computes
      /// at the moment of opening.
      /// </summary>
      static bool Checked_in_popup(string X_Alias) { return Find_in_popup(X_Alias).Checked; }

      /// <summary>The item X_Alias of the "Additionally" popup of SAVE_LOAD.</summary>
      internal static ToolStripMenuItem Find_in_popup(string X_Alias)
      {
         ((C_Paint_turtle)P.F_Save_load.Obj).Write.F_Current = "Additionally";
         // Choosing the "Additionally" part before the click makes SAVE_LOAD open that popup;
         // Event sets the sender and releases keys and sender afterwards.
         Program_init.Event(P, P.F_Save_load, false, false, () => P.Do.M_click());
         // Last_menu is the popup the click just showed.
         ToolStripMenuItem found = Find(C_AL4_form.Last_menu.Items, X_Alias);
         // The popup is closed before returning so the next call opens it anew; the found item is
         // still read after closing.
         C_AL4_form.Last_menu.Close();
         return found;
      }

      /// <summary>
      /// Depth-first search by Tag, descending into each submenu before moving to the next item.
      /// Non-menu items such as separators are skipped, and an alias found nowhere gives null.
      /// </summary>
      static ToolStripMenuItem Find(ToolStripItemCollection X_Items, string X_Alias)
      {
         foreach (ToolStripItem item in X_Items)
         {
            ToolStripMenuItem menu = item as ToolStripMenuItem;
            if (menu == null) continue;
            if (X_Alias.Equals(menu.Tag)) return menu;
            ToolStripMenuItem inner = Find(menu.DropDownItems, X_Alias);
            if (inner != null) return inner;
         }
         return null;
      }

      [Fact]
      public void Spirals_combo_transparency_and_line_width_are_read_at_paint()
      {
         Program_init.Run(() =>
         {
            C_Combo spirals = (C_Combo)P.F_Show_spirals.Obj, transparency = (C_Combo)P.F_Transparency_sel.Obj;
            C_Edit width = (C_Edit)P.F_Edit_line_w.Obj;
            string width_before = width.Do.M_Text();
            // The three controls are put back in finally even when an assertion fails, since later
            // tests share the same window.
            try
            {
               // A known drawing mode and a baseline of first spiral option, no transparency and
               // width 1, against which each later snapshot is compared.
               Menu("DRAW_LINES", "EACH_0");
               spirals.Do.M_Select(0);
               transparency.Do.M_Select(0);
               width.Do.M_Set_text("1");
               using (Bitmap plain = Model())
               {
                  transparency.Do.M_Select(3);
                  // Transparency entry 3 is expected to give F_Transp 50; entry 4 gives 40 in the
                  // settings test.
                  Assert.Equal(50, P.F_Transp);
                  using (Bitmap transparent = Model()) Assert.True(Differences(plain, transparent) > 50);
                  // Each variant is compared with the same plain snapshot, and the option just
                  // changed is reset before the next, so only one setting differs at a time.
                  transparency.Do.M_Select(0);
                  width.Do.M_Set_text("4");
                  using (Bitmap wide = Model()) Assert.True(Differences(plain, wide) > 200);
                  width.Do.M_Set_text("1");
                  // Spirals entry 8 is the last variant; the snapshot's name calls it none.
                  spirals.Do.M_Select(8);
                  using (Bitmap none = Model()) Assert.True(Differences(plain, none) > 200);
               }
            }
            finally { spirals.Do.M_Select(0); transparency.Do.M_Select(0); width.Do.M_Set_text(width_before); }
         });
      }

      [Fact]
      public void Cone_and_deviation_rows_and_the_image_scale_modes()
      {
         Keeping_current(() =>
         {
            C_Edit cone = (C_Edit)P.F_Cone_angle.Obj, deviation = (C_Edit)P.F_Final_deviation.Obj, scale = (C_Edit)P.F_Scale_image.Obj;
            bool show_cone = P.F_Show_cone, show_deviations = P.F_Show_deviations, scale_rotate = P.F_Scale_rotate_spirals;
            try
            {
               // Both rows are switched off first if they were on, so the toggles below start from
               // a known state.
               if (show_cone) Menu("SHOW_CONE");
               if (show_deviations) Menu("SHOW_DEVIATION");
               // A cone of 95 and a final deviation equal to the deviation angle are set before
               // the rows are hidden and shown again.
               cone.Do.M_Set_text("95");
               deviation.Do.M_Set_text(((C_Edit)P.F_Deviation_angle.Obj).Do.M_Text());
               // An empty alias chooses no item, but raising M_menu_item still recomputes the grey
               // and hidden states, which hides the rows here with both options off.
               Menu("");
               Assert.True(cone.F_local_hidden && deviation.F_local_hidden);
               Menu("SHOW_CONE");
               Menu("SHOW_DEVIATION");
               Assert.False(cone.F_local_hidden || deviation.F_local_hidden);
               Assert.True(Checked_in_popup("SHOW_CONE") && Checked_in_popup("SHOW_DEVIATION"));

               // SCALE_ROTATE_ALL is made on first so the check below can see SCALEUP_SHIFT turn
               // it off: the two options exclude each other.
               if (!P.F_Scale_rotate_spirals) Menu("SCALE_ROTATE_ALL");
               Menu("SCALEUP_SHIFT");
               Assert.True(P.F_Scale_up_shift && !P.F_Scale_rotate_spirals);
               // While scale-up shift is on, the drag-centre item is greyed.
               Assert.False(Find_in_popup("CONTROL_TO_DRAG_CENTER").Enabled);
               Menu("SCALEUP_SHIFT");

               // Going from scale 400 back to 100 is a factor 4, and the expected period is
               // divided by 8 = 4^(3/2).
               double period = Current().f_Period;
               scale.Do.M_Set_text("400");
               Menu("UNSCALE_IMAGE");
               Assert.Equal("100", scale.Do.M_Text());
               Assert.Equal(period / 8, Current().f_Period, 6);
            }
            finally
            {
               // A toggle is chosen again only where its state differs from the saved one, because
               // a menu choice flips rather than sets.
               if (P.F_Show_cone != show_cone) Menu("SHOW_CONE");
               if (P.F_Show_deviations != show_deviations) Menu("SHOW_DEVIATION");
               if (P.F_Scale_rotate_spirals != scale_rotate) Menu("SCALE_ROTATE_ALL");
            }
         });
      }

      /// <summary>A drag with the button X_Button (1 left, 2 right) on the main picture from (X_X, X_Y) X_Dx pixels to the right.</summary>
      static void Drag(long X_Button, double X_X, double X_Y, double X_Dx)
      {
         // The button and position are set on the main form before each handler, which reads them
         // from there; Mouse_button is cleared at the end so later events see no button held.
         Main.Mouse_x = X_X; Main.Mouse_y = X_Y; Main.Mouse_button = X_Button;
         Main.Do.M_mouse_down();
         Main.Mouse_x += X_Dx;
         Main.Do.M_mouse_move();
         Main.Do.M_mouse_up();
         Main.Mouse_button = 0;
      }

      [Fact]
      public void Interaction_options_change_what_a_drag_on_the_picture_does()
      {
         Keeping_current(() =>
         {
            C_Edit tilt = (C_Edit)P.F_Edit_tilt.Obj, rotation = (C_Edit)P.F_Rotate_proj.Obj;
            // Saved states of the interaction options; the ones that are toggled are restored in
            // finally.
            bool fly = P.F_Rmb_3D_fly, ctrl = P.F_Control_to_change, together = P.F_Rotate_together, drag = P.F_Control_drag_center;
            double w = ((C_Control)Main.F_PBox.Obj).Do.M_Width(), h = ((C_Control)Main.F_PBox.Obj).Do.M_Height();
            // A copy of the current satellite is appended so a second satellite exists whose
            // rotation can follow; it is removed as the last entry in finally.
            P.F_All_satellites.Add(((Structure_any)Current()).Clone());
            try
            {
               // Start state: right-button 3D fly off and Ctrl-to-change on.
               if (fly) Menu("3D_FLY_RMB");
               if (!ctrl) Menu("CTRL_TO_CHANGE");
               tilt.Do.M_Set_text("0");
               // A left drag near the bottom edge (h - 3) over an eighth of the width; with
               // Ctrl-to-change on and Ctrl not held it must leave the tilt at 0.
               Drag(1, w / 2, h - 3, w / 8);
               Assert.Equal("0", tilt.Do.M_Text());
               // After the toggle, the same drag without Ctrl changes the tilt.
               Menu("CTRL_TO_CHANGE");
               Drag(1, w / 2, h - 3, w / 8);
               Assert.NotEqual("0", tilt.Do.M_Text());

               tilt.Do.M_Set_text("0");
               // With 3D fly on, a right drag of an eighth of the width must give F_rotate_s 45
               // and leave the tilt alone; F_rotate_s is zeroed first so the value is the drag's
               // alone.
               Menu("3D_FLY_RMB");
               Main.F_rotate_s = 0;
               Drag(2, w / 2, h - 3, w / 8);
               Assert.Equal("0", tilt.Do.M_Text());
               Assert.Equal(45, Main.F_rotate_s, 3);
               Assert.True(Checked_in_popup("3D_FLY_RMB") && !Checked_in_popup("CTRL_TO_CHANGE"));

               // Rotate-together is switched off first if it was on.
               if (P.F_Rotate_together) Menu("ROT_TOGETHER");
               // Reads the rotation of the appended satellite, the last in the list.
               Func<double> other = () => ((C_Satellite_param.St_satellite_param)P.F_All_satellites.get_obj(P.F_All_satellites.Count - 1).Obj).f_Rotate;
               double before = other();
               rotation.Do.M_Set_text("0");
               // A left drag near the top edge (y = 3) changes the current rotation; the appended
               // satellite must not move while rotate-together is off.
               Drag(1, w / 2, 3, w / 8);
               Assert.Equal(before, other());
               Menu("ROT_TOGETHER");
               rotation.Do.M_Set_text("0");
               Drag(1, w / 2, 3, w / 8);
               Assert.NotEqual("0", rotation.Do.M_Text());
               // With rotate-together on, the appended satellite turns by the angle the current
               // one gained from 0, e.g. a change to "20" gives before + 20.
               Assert.Equal(before + AL4_system.Int(rotation.Do.M_Text()), other());

               // Chosen twice: the first choice must flip the flag, the second restores it.
               Menu("CONTROL_TO_DRAG_CENTER");
               Assert.NotEqual(drag, P.F_Control_drag_center);
               Menu("CONTROL_TO_DRAG_CENTER");
            }
            finally
            {
               // The appended satellite goes first, while it is still the last entry.
               P.F_All_satellites.Del_struc(P.F_All_satellites.Count - 1);
               if (P.F_Rmb_3D_fly != fly) Menu("3D_FLY_RMB");
               if (P.F_Control_to_change != ctrl) Menu("CTRL_TO_CHANGE");
               if (P.F_Rotate_together != together) Menu("ROT_TOGETHER");
            }
         });
      }

      static string Clip() { return C_Clipboard.M_Text_from_clipboard(); }

      /// <summary>Runs X_Work on the program's thread; the current satellite's record and edits are back after it.</summary>
      static void Keeping_current(Action X_Work)
      {
         Program_init.Run(() =>
         {
            // The combo's position is taken as the list index of the current satellite.
            int index = (int)((C_Combo)P.F_Satellite_num.Obj).Do.M_Current();
            // A clone, so changes the work makes to the live record do not reach the saved copy.
            Ref_obj saved = ((Structure_any)Current()).Clone();
            try { X_Work(); }
            finally
            {
               // The clone replaces whatever record sits at that index after the work, even if the
               // work threw.
               P.F_All_satellites.set_obj(index, saved);
               // Releases the reference Clone returned once set_obj has placed the record in the
               // list.
               saved.Ref_dec_hard();
               // Reloads the window's edits from the restored record, so the text shown matches
               // the record again.
               P.Do.M_selected_satellite();
            }
         });
      }

      [Fact]
      public void F5_copies_the_table_F6_pastes_it_and_a_click_on_the_hint_copies_part_of_it()
      {
         Keeping_current(() =>
         {
            double period = Current().f_Period;
            bool filtering = P.F_Enable_filtering;
            try
            {
               // Filtering is off so the copied table covers every satellite; the name is cleared
               // so the current column is headed by its number.
               P.F_Enable_filtering = false;
               Current().f_Name = "";
               // F5 copies the table to the clipboard as tab-separated rows joined by CR LF.
               Key(116);
               string[] rows = Clip().Split(new[] { "\r\n" }, StringSplitOptions.None);
               // 14 pieces after splitting on CR LF.
               Assert.Equal(14, rows.Length);
               Assert.Equal("Parameter \\ Satellite", rows[0].Split('\t')[0]);
               // One column per satellite plus the label column.
               Assert.Equal(P.F_All_satellites.Count + 1, rows[0].Split('\t').Length);
               long column = ((C_Combo)P.F_Satellite_num.Obj).Do.M_Current() + 1;
               // Columns are 1-based in the header: combo position 2 gives column 3, headed "3".
               Assert.Equal(column.ToString(), rows[0].Split('\t')[column]);
               Assert.Equal(new[] { "Period", AL4_system.Str(period) }, new[] { rows[1].Split('\t')[0], rows[1].Split('\t')[column] });
               // Row 11 starts with the "a" parameter; rows 11 and 12 carry no "L.Y." unit, unlike
               // the hint checked below.
               Assert.StartsWith("a\t", rows[11]);
               Assert.DoesNotContain("L.Y.", rows[11] + rows[12]);

               // A table in the layout F5 produces, with only the current column: header, then
               // Period, e, v1, v2, d1, d2, cone, Rot projection, Inclination and Starting angle.
               C_Clipboard.M_Text_to_clipboard("Parameter \\ Satellite\t" + column + "\r\nPeriod\t123456\r\ne\t0.25\r\nv1\t0.5\r\nv2\t0.1\r\nd1\t0\r\nd2\t0\r\ncone\t30\r\nRot projection\t10\r\nInclination\t20\r\nStarting angle\t5\r\n");
               // F6 pastes the values into the current satellite and its edits.
               Key(117);
               Assert.Equal(123456, Current().f_Period);
               Assert.Equal(new[] { 0.25, 30, 10, 20, 5 }, new[] { Current().f_Eccentricity, Current().f_Cone_a, Current().f_Rotate, Current().f_Inclin, Current().f_StartA });
               Assert.Equal("123456", ((C_Edit)P.F_Period_rot.Obj).Do.M_Text());

               // COPY_TABLE from the menu gives the same layout, so the pasted period shows in the
               // current column.
               Menu("COPY_TABLE");
               Assert.Equal("123456", Clip().Split(new[] { "\r\n" }, StringSplitOptions.None)[1].Split('\t')[column]);

               // A paint of the picture is made, and its image disposed at once, before the hint
               // is clicked.
               Model().Dispose();
               C_Memo hint = (C_Memo)P.F_LabelHint1.Obj;
               // The hint's point (3, 3) is converted to the parameters window's client
               // coordinates, which the mouse handler reads.
               Point left = P.Window.PointToClient(hint.Native.PointToScreen(new Point(3, 3)));
               // The hint is made the event's sender, as the framework does for a click on it.
               AL4_object.Object_assign_weak(ref P.Write.F_sender_, hint);
               P.Mouse_x = left.X; P.Mouse_y = left.Y; P.Mouse_button = 1;
               P.Do.M_mouse_down();
               // M_hint_a takes a 0-based satellite index, hence column - 1.
               string full = P.Do.M_hint_a(column - 1, false);
               // A click near the hint's left edge copies the part before "q", a single "a = ...
               // L.Y. " entry.
               Assert.Equal(full.Substring(0, full.IndexOf("q")), Clip());
               Assert.Matches(@"^a = [0-9.]+ L\.Y\. $", Clip());
               // A click 6 pixels inside the right edge copies the part starting at "q = ".
               P.Mouse_x = left.X + hint.Native.Width - 6;
               P.Do.M_mouse_down();
               Assert.StartsWith("q = ", Clip());
            }
            finally
            {
               // Sender, button and filtering are put back because the parameters window stays
               // shared with later tests.
               AL4_object.Object_assign_weak(ref P.Write.F_sender_, C_Control.NoneObj_C_Control);
               P.Mouse_button = 0;
               P.F_Enable_filtering = filtering;
            }
         });
      }

      [Fact]
      public void A_pasted_table_needs_its_header_takes_named_or_numbered_columns_and_reads_a_missing_cell_as_0()
      {
         Keeping_current(() =>
         {
            double period = Current().f_Period;
            long column = ((C_Combo)P.F_Satellite_num.Obj).Do.M_Current() + 1, count = P.F_All_satellites.Count;
            // The header "Parameter" lacks "\ Satellite", so F6 must paste nothing and the period
            // stays.
            C_Clipboard.M_Text_to_clipboard("Parameter\t" + column + "\r\nPeriod\t4321\r\n");
            Key(117);
            Assert.Equal(period, Current().f_Period);

            // Two value columns: "Arm", a name no satellite has here, and the current number; the
            // "e" row has no cells.
            C_Clipboard.M_Text_to_clipboard("Parameter \\ Satellite\tArm\t" + column + "\r\nPeriod\t777\t4321\r\ne\r\nv1\t1\t1\r\nv2\t1\t1\r\nd1\t0\t0\r\nd2\t0\t0\r\ncone\t90\t90\r\nRot projection\t0\t0\r\nInclination\t0\t0\r\nStarting angle\t0\t0\r\n");
            Menu("PASTE_TABLE");
            // Pasting adds no satellite, even for an unmatched column.
            Assert.Equal(count, P.F_All_satellites.Count);
            // The missing e cell reads as 0, and the period comes from the numbered column.
            Assert.Equal(new[] { 4321, 0.0 }, new[] { Current().f_Period, Current().f_Eccentricity });
            Assert.Equal("0", ((C_Edit)P.F_Eccentricity.Obj).Do.M_Text());
            // The 777 of the unmatched column is found in no satellite.
            Assert.DoesNotContain(777.0, Enumerable.Range(0, (int)count).Select(i => ((C_Satellite_param.St_satellite_param)P.F_All_satellites.get_obj(i).Obj).f_Period));
            // A named satellite's column, as F5 heads it, goes back to that satellite.
            Current().f_Name = "Arm";
            // Once the current satellite is named Arm, a column headed Arm fills it.
            C_Clipboard.M_Text_to_clipboard("Parameter \\ Satellite\tArm\r\nPeriod\t777\r\n");
            Menu("PASTE_TABLE");
            Assert.Equal(777, Current().f_Period);
         });
      }

      [Fact]
      public void SAVE_POS_keeps_the_main_window_position_and_POS_n_restores_it()
      {
         Program_init.Run(() =>
         {
            Form main = Main.Window;
            Control pbox = Native(Main.F_PBox);
            // The window's bounds at the start, put back in finally.
            Rectangle start = main.Bounds;
            try
            {
               // A first size; the picture box size that results is what SAVE_POS stores.
               main.Bounds = new Rectangle(41, 33, 520, 430);
               Size saved = pbox.Size;
               // Two saves: the later goes to POS_0 and the earlier moves to POS_1, so POS_1 holds
               // the first bounds.
               Menu("SAVE_POS");
               main.Bounds = new Rectangle(45, 37, 500, 400);
               Menu("SAVE_POS");
               // Reads the "sizes" section the saves wrote: location, then picture box width and
               // height, separated by spaces.
               Ref_obj config = C_Config.M_New_read_config("PlasmaTides", 0, "sizes");
               Assert.Equal("41 33 " + saved.Width + " " + saved.Height, ((C_Config)config.Obj).Do.M_Str("POS_1"));
               Assert.StartsWith("45 37 ", ((C_Config)config.Obj).Do.M_Str("POS_0"));
               config.Ref_dec_hard();
               // The popup lists the same entry as "x,y w x h".
               Assert.Equal("41,33 " + saved.Width + " x " + saved.Height, Find_in_popup("POS_1").Text);

               // POS_1 moves the window back and restores the picture box size, not the window
               // size.
               Menu("POS_1");
               Assert.Equal(new Point(41, 33), main.Location);
               Assert.Equal(saved, pbox.Size);
            }
            finally { main.Bounds = start; }
         });
      }

      [Fact]
      public void Ctrl_wheel_changes_the_font_and_lays_the_columns_out_again()
      {
         Program_init.Run(() =>
         {
            C_Form.St_key_info key = (C_Form.St_key_info)P.F_Key.Obj;
            Control edit = Native(P.F_Max_dist), label = Native(P.F_Label_max_dist);
            double size = P.F_font_size;
            int top = edit.Top;
            try
            {
               // With Ctrl held and a wheel of -1, each M_mouse_wheel call raises F_font_size by
               // 1, so two calls give size + 2.
               key.f_Ctrl = true;
               P.F_r_vertical_wheel = -1;
               P.Do.M_mouse_wheel();
               P.Do.M_mouse_wheel();
               Assert.Equal(size + 2, P.F_font_size);
               Assert.Equal(size + 2, edit.Font.Size, 1);
               // Labels keep their size; only edits follow the font.
               Assert.Equal(size, label.Font.Size, 1);
               // The larger edits push the rows down when the columns are laid out again.
               Assert.True(edit.Top > top, edit.Top + " > " + top);
               P.F_r_vertical_wheel = 1;
               // A wheel of +1 lowers the font one step per call. From 10 the font is 12, and 10 -
               // 5 = 5 calls would reach 7; the expected 8 shows the size stops at 8.
               for (int i = 0; i < size - 5; i++) P.Do.M_mouse_wheel();
               Assert.Equal(8, P.F_font_size);
               // Without Ctrl the wheel leaves the font as it is.
               key.f_Ctrl = false;
               P.Do.M_mouse_wheel();
               Assert.Equal(8, P.F_font_size);
            }
            finally
            {
               // The font is raised back to at least the starting size, and Ctrl is released
               // afterwards.
               key.f_Ctrl = true;
               P.F_r_vertical_wheel = -1;
               while (P.F_font_size < size) P.Do.M_mouse_wheel();
               key.f_Ctrl = false;
            }
         });
      }

      /// <summary>The start's reading of the settings: M_after_CONSTRUCT, inside CONSTRUCT as the start runs it.</summary>
      static void Start_reading()
      {
         // The language list is emptied, as it is at the start, before the reading fills it.
         P.F_all_languages.Clear();
         // F_in_construct is set only for the call and cleared in finally even if the reading
         // throws.
         P.F_in_construct = true;
         try { P.Do.M_after_CONSTRUCT(); }
         finally { P.F_in_construct = false; }
      }

      /// <summary>
      /// Runs X_Work with a language folder of its own holding "Testlang_TL.lng", listed as the start
      /// lists it (M_after_CONSTRUCT); then the program's own folder, strings and stored language are back.
      /// </summary>
      static void With_test_language(Action<C_Combo> X_Work)
      {
         // A fresh folder per call, named with a GUID, so runs share no files; the program's own
         // folder is kept to be set back.
         string folder = Path.Combine(Path.GetTempPath(), "options-lang-" + Guid.NewGuid().ToString("N")), own = C_Localize_str.M_Get_directory_lang();
         Directory.CreateDirectory(folder);
         // Two entries of the form number=text, each number an offset from
         // First_localize_item_C_Satellite_param: 18 for the language label and 85 for the
         // BRIGHT_BY_K menu item, as the test below checks.
         File.WriteAllLines(Path.Combine(folder, "Testlang_TL.lng"), new[] { (18 + C_Satellite_param.First_localize_item_C_Satellite_param) + "=Sprache", (85 + C_Satellite_param.First_localize_item_C_Satellite_param) + "=Hell nach Geschwindigkeit" });
         Ref_obj config = C_Config.M_New_write_config("Multi-spiral-model", 0, "");
         C_Config settings = (C_Config)config.Obj;
         // The stored "current_lang", or null when there was none, so finally can restore either
         // case.
         string stored = settings.Do.M_Present("current_lang") ? settings.Do.M_Str("current_lang") : null;
         try
         {
            C_Localize_str.M_Set_directory_lang(folder);
            // With no stored language the reading starts without a choice, and the combo lists
            // only the test file.
            settings.Do.M_Delete_value("current_lang");
            Start_reading();
            X_Work((C_Combo)P.F_List_lang.Obj);
         }
         finally
         {
            // A value that was missing is deleted again, not written as an empty string.
            if (stored == null) settings.Do.M_Delete_value("current_lang"); else settings.Do.M_Set_s("current_lang", stored);
            config.Ref_dec_hard();
            C_Localize_str.M_Set_directory_lang(own);
            // The strings go back to English and the combos are filled again, since the work may
            // have switched language.
            C_Localize_str.M_Localize("EN", "", false);
            P.Do.M_fill_combos();
            // The folder and its file go last, after the program points at its own folder again.
            Directory.Delete(folder, true);
         }
      }

      [Fact]
      public void LIST_LANG_lists_the_language_files_switches_the_strings_and_stores_the_choice()
      {
         Program_init.Run(() => With_test_language(languages =>
         {
            // Only "Testlang_TL.lng" is in the folder, so there is one entry, named without
            // ".lng".
            Assert.Equal(1, languages.Do.M_Count());
            languages.Do.M_Select(0);
            Assert.Equal("Testlang_TL", languages.Do.M_Text());
            // The label shows the translated text followed by its English name in parentheses.
            Assert.Equal("Sprache (Language):", ((C_Label)P.F_LabelXLang.Obj).Do.M_Text());
            Assert.Equal("Hell nach Geschwindigkeit", Find_in_popup("BRIGHT_BY_K").Text);
            // Selecting the language stored it under "current_lang" at once.
            Ref_obj config = C_Config.M_New_read_config("Multi-spiral-model", 0, "");
            Assert.Equal("Testlang_TL", ((C_Config)config.Obj).Do.M_Str("current_lang"));
            config.Ref_dec_hard();
         }));
      }

      [Fact]
      public void The_settings_written_at_a_menu_exit_are_read_back_at_the_start()
      {
         Program_init.Run(() => With_test_language(languages =>
         {
            C_Edit width = (C_Edit)P.F_Edit_line_w.Obj;
            C_Combo transparency = (C_Combo)P.F_Transparency_sel.Obj;
            string width_before = width.Do.M_Text();
            long scale = P.F_Screenshot_scale, transparent = transparency.Do.M_Current();
            try
            {
               // SCREENSHOT_150 is the menu exit that writes the settings chosen just before it.
               languages.Do.M_Select(0);
               width.Do.M_Set_text("2.5");
               transparency.Do.M_Select(4);
               Menu("SCREENSHOT_150");
               // The values change after the write and the strings go to English, so the reading
               // below must bring the written ones back.
               width.Do.M_Set_text("1");
               transparency.Do.M_Select(0);
               P.F_Screenshot_scale = 100;
               C_Localize_str.M_Localize("EN", "", false);
               Start_reading();
               Assert.Equal("2.5", width.Do.M_Text());
               Assert.Equal(4, transparency.Do.M_Current());
               // Transparency entry 4 gives F_Transp 40.
               Assert.Equal(40, P.F_Transp);
               Assert.Equal(150, P.F_Screenshot_scale);
               Assert.Equal("Testlang_TL", languages.Do.M_Text());
               Assert.Equal("Sprache (Language):", ((C_Label)P.F_LabelXLang.Obj).Do.M_Text());
            }
            finally
            {
               width.Do.M_Set_text(width_before);
               transparency.Do.M_Select(transparent);
               P.F_Screenshot_scale = scale;
               // Raising an empty alias refreshes the menu states for the restored values.
               Menu("");
            }
         }));
      }

      /// <summary>
      /// The record at the satellite combo's current position.
      /// </summary>
      static C_Satellite_param.St_satellite_param Current()
      {
         return (C_Satellite_param.St_satellite_param)P.F_All_satellites.get_obj(((C_Combo)P.F_Satellite_num.Obj).Do.M_Current()).Obj;
      }

      [Fact]
      public void Drawing_options_set_what_the_painter_reads_and_repaint_the_model()
      {
         Program_init.Run(() =>
         {
            // Saved and written back directly in finally.
            long draw_as = P.F_Draw_as, each = P.F_Each_10000_years, glove = P.F_Glove, which = P.F_Which_spirals, orbits = P.F_Draw_orbits, speed = P.F_Show_speed;
            double crossing = P.F_Show_crossing;
            try
            {
               // Baseline: lines, both spirals, no glove, every 5000 years, no orbits.
               Menu("DRAW_LINES", "BOTH", "NO_GLOVE", "EACH_5000_Y", "NO_ORBITS");
               using (Bitmap lines = Model())
               {
                  Menu("DRAW_DOTS");
                  // DRAW_DOTS sets F_Draw_as to 1 and changes more than 50 sampled pixels.
                  Assert.Equal(1, P.F_Draw_as);
                  Assert.True(Checked_in_popup("DRAW_DOTS"));
                  using (Bitmap dots = Model()) Assert.True(Differences(lines, dots) > 50);
               }
               // Each row is an alias, a reader of the field it sets and the expected value,
               // chosen in order. Repeated aliases cycle: SPEED_ONLY_SECOND gives 2 then 0, and
               // CROSSED_TOO_X2 then CROSSED_TOO twice gives 2, 0.5, 0. The distance aliases store
               // negative values (-500, -4000), the year aliases positive ones.
               var expected = new (string, Func<double>, double)[]
               {
                  ("DRAW_DOTS_AND_LINES", () => P.F_Draw_as, -1), ("AS_POLUGONS", () => P.F_Draw_as, 2), ("AS_ZIGZAG", () => P.F_Draw_as, 3), ("AS_ZIFZAG_5", () => P.F_Draw_as, 4),
                  ("EACH_10000_Y", () => P.F_Each_10000_years, 10000), ("EACH_1000_Y", () => P.F_Each_10000_years, 1000), ("500_LY", () => P.F_Each_10000_years, -500), ("1000_3000_LY", () => P.F_Each_10000_years, -4000),
                  ("GLOVE_CUR", () => P.F_Glove, 2), ("DARK_SHADOW", () => P.F_Glove, 5), ("TWO", () => P.F_Which_spirals, 2), ("BOTH_2ND_LIGHTENED", () => P.F_Which_spirals, 3),
                  ("ALL_ORBITS", () => P.F_Draw_orbits, 2), ("CUR_ORBIT", () => P.F_Draw_orbits, 1), ("SPEED_ONLY_SECOND", () => P.F_Show_speed, 2), ("SPEED_ONLY_SECOND", () => P.F_Show_speed, 0),
                  ("CROSSED_TOO_X2", () => P.F_Show_crossing, 2), ("CROSSED_TOO", () => P.F_Show_crossing, 0.5), ("CROSSED_TOO", () => P.F_Show_crossing, 0),
               };
               foreach (var (alias, field, value) in expected)
               {
                  Menu(alias);
                  // The message names the alias and the value found.
                  Assert.True(value == field(), alias + " gives " + field());
               }
               // After the loop, the last glove and spirals choices carry the check marks.
               Assert.True(Checked_in_popup("DARK_SHADOW") && Checked_in_popup("BOTH_2ND_LIGHTENED"));
               bool dark = P.F_Dont_draw_dark, markers = P.F_Grab_markers, retro = P.F_Retrospective;
               // Three toggles chosen once flip their flags; chosen again they restore them.
               Menu("DONT_DRAW_DARK", "GRAB_MARKERS", "RETROSPECTIVE");
               Assert.Equal(new[] { !dark, !markers, !retro }, new[] { P.F_Dont_draw_dark, P.F_Grab_markers, P.F_Retrospective });
               Menu("DONT_DRAW_DARK", "GRAB_MARKERS", "RETROSPECTIVE");
            }
            finally
            {
               P.F_Draw_as = draw_as; P.F_Each_10000_years = each; P.F_Glove = glove; P.F_Which_spirals = which; P.F_Draw_orbits = orbits; P.F_Show_speed = speed; P.F_Show_crossing = crossing;
               // The fields are set directly, so an empty alias is raised to refresh the menu
               // states.
               Menu("");
            }
         });
      }
   }
}
