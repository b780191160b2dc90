/*
 * Edits satellites through the parameters window the way a user does. Text goes into the native
 * edit so the framework raises its change event. Clicks and drags go through Program_init.Event
 * with a sender and keys, and menu commands call M_menu_item directly. Model replaces the list
 * with clones of the first satellite, each with its own name, period and activity, so results are
 * read from S(i) by index. Prompts are answered by the screen's fake answer, which is set only
 * inside Answering. Dispose resets the model with RESET and sets the caption, filter and option
 * flags back after each test.
 */
using System;
using AL4;
using EvviTor;
using Xunit;
using Sat = EvviTor.C_Satellite_param.St_satellite_param;

namespace GalaxyModel.Tests
{
   /// <summary>The satellites and their parameters in the parameters window, as a user edits them.</summary>
   public class SatellitesTests : IDisposable
   {
      /// <summary>
      /// Runs Program_init's static initialiser, which starts the program, before the first test.
      /// </summary>
      public SatellitesTests() { Program_init.Run(); }
      /// <summary>Back to the model and the settings of the start.</summary>
      public void Dispose()
      {
         Program_init.Run(() =>
         {
            // RESET asks before it resets; Answering(true) accepts.
            Answering(true, () => Menu("RESET"));
            P.Do.M_Set_caption("Satellite parameters");
            // The filter text and flags go to their start values; the flags are set as fields and
            // raise no event.
            Type(P.F_Filter_sat, "*");
            P.F_Enable_filtering = P.F_Filtering_by_speed = true;
            P.F_Auto_final_speed = P.F_Compensate_speed = P.F_Compensate_box = P.F_Compensate_periods = P.F_Rotate_together = P.F_Same_max_dist = false;
         });
      }

      static C_Satellite_param P { get { return Program_init.Parameters; } }
      static C_Combo Num { get { return (C_Combo)P.F_Satellite_num.Obj; } }
      /// <summary>
      /// The satellite record at list index i, 0-based.
      /// </summary>
      static Sat S(int i) { return (Sat)P.F_All_satellites.get_obj(i).Obj; }
      /// <summary>
      /// Native text, so it shows what the window displays, not the record.
      /// </summary>
      static string Text(Ref_obj X_Edit) { return ((C_Control)X_Edit.Obj).Native.Text; }
      /// <summary>The user types into an edit: the framework raises M_value_change.</summary>
      static void Type(Ref_obj X_Edit, string X_Text) { ((C_Control)X_Edit.Obj).Native.Text = X_Text; }

      /// <summary>An event of X_Sender (X_Part: the turtle button's part under the mouse) with the keys held.</summary>
      static void Act(Ref_obj X_Sender, Action<Methods_C_Satellite_param> X_Handler, string X_Part = null, bool X_Shift = false, bool X_Ctrl = false)
      {
         // The turtle button's part is set before the event, since its click handler asks which
         // part was hit.
         if (X_Part != null) ((C_Paint_turtle)X_Sender.Obj).F_Current = X_Part;
         Program_init.Event(P, X_Sender, X_Ctrl, X_Shift, () => X_Handler(P.Do));
      }
      static void Click(Ref_obj X_Button, string X_Part = null, bool X_Shift = false, bool X_Ctrl = false) { Act(X_Button, d => d.M_click(), X_Part, X_Shift, X_Ctrl); }
      /// <summary>
      /// Calls the handler only, unlike a raised menu event: grey and hidden states are not
      /// recomputed, which the filter test does by hand with Update_states.
      /// </summary>
      static void Menu(string X_Alias) { P.F_menu_alias = X_Alias; P.Do.M_menu_item(); }

      /// <summary>A model of satellites named X_Names, satellite i with period and activity 1000 (i + 1); the first is current.</summary>
      static void Model(params string[] X_Names)
      {
         // The first record is cloned before Clear empties the list and serves as the template for
         // every satellite.
         Ref_obj first = P.F_All_satellites.get_obj(0).Obj.Clone();
         P.F_All_satellites.Clear();
         string items = "";
         for (int i = 0; i < X_Names.Length; i++)
         {
            // Each satellite is its own clone, so a change to one does not reach another.
            Ref_obj s = ((Sat)first.Obj).Clone();
            ((Sat)s.Obj).f_Name = X_Names[i];
            ((Sat)s.Obj).f_Period = ((Sat)s.Obj).f_Activity = 1000 * (i + 1);
            P.F_All_satellites.Add(s);
            // One combo item per satellite, numbered from 1 and separated by CR LF.
            items += (i + 1) + "\r\n";
         }
         Num.Do.M_Set_items(items);
         Num.Do.M_Select(0);
         // Options that move linked values are turned off so typed values land unchanged.
         P.F_Auto_final_speed = P.F_Compensate_speed = P.F_Compensate_box = P.F_Compensate_periods = P.F_Rotate_together = false;
      }
      static string Names()
      {
         // Names joined by spaces with the ends trimmed: an empty name inside leaves a double
         // space, as in "a b  c", and an empty last name vanishes.
         string r = "";
         for (int i = 0; i < P.F_All_satellites.Count; i++) r += S(i).f_Name + " ";
         return r.Trim();
      }
      /// <summary>Runs X_Work with prompts answered X_Answer.</summary>
      static void Answering(bool X_Answer, Action X_Work)
      {
         C_Screen screen = Program_init.Screen;
         // The fake answer holds only during X_Work and is switched off in finally even if the
         // work throws.
         screen.F_Fake_answer = true;
         screen.F_Answer_default = X_Answer;
         try { X_Work(); }
         finally { screen.F_Fake_answer = false; screen.F_Answer_default = false; }
      }

      [Fact]
      public void Typed_parameters_are_stored_in_the_current_satellite()
      {
         Program_init.Run(() =>
         {
            // Satellites 0 and 2 share the name "a".
            Model("a", "b", "a");
            // Cleared so the check below shows that typing requests a repaint.
            P.F_need_invalidate = false;
            Type(P.F_Eccentricity, "0.25");
            ((C_Control)Program_init.Main_form.F_PBox.Obj).Native.Refresh();
            Type(P.F_Period_rot, "2500");
            Type(P.F_Inclination, "-40");
            Type(P.F_Activity_time, "7000");
            // Every typed value went to satellite 0, the current one.
            Assert.Equal(new[] { 2500, 0.25, -40, 7000 }, new[] { S(0).f_Period, S(0).f_Eccentricity, S(0).f_Inclin, S(0).f_Activity });
            Assert.True(P.F_need_invalidate);
            Assert.StartsWith("a = ", ((C_Control)P.F_LabelHint1.Obj).Native.Text);
            // A click released in the eccentricity edit shows that hint again.
            ((C_Control)P.F_LabelHint1.Obj).Native.Text = "";
            // The eccentricity edit is the sender of the mouse-up.
            Act(P.F_Eccentricity, d => d.M_mouse_up());
            Assert.StartsWith("a = ", ((C_Control)P.F_LabelHint1.Obj).Native.Text);
            // The satellite of the same name follows, the other does not; a name is the satellite's own.
            Assert.Equal(new[] { 2500, 2000.0 }, new[] { S(2).f_Period, S(1).f_Period });
            // Renaming touches only the current satellite: the third keeps "a".
            Type(P.F_Edit_name, "c");
            Assert.Equal("c b a", Names());
            // Not a number reads as 0.
            Type(P.F_Cone_angle, "wide");
            // A cone angle of "wide" stores 0.
            Assert.Equal(0, S(0).f_Cone_a);
            // With the automatic final speed on, the start speed sets the final one to speed (1 + e).
            P.F_Auto_final_speed = true;
            // With e = 0.25, a start speed of 0.5 gives 0.5 × 1.25 = 0.625.
            Type(P.F_Plasma_speed, "0.5");
            P.F_Auto_final_speed = false;
            Assert.Equal(0.625, S(0).f_FinalK, 9);
            // The edit shows the final speed with two decimals, "0.62".
            Assert.Equal("0.62", Text(P.F_Final_plasma_speed));
         });
      }

      [Fact]
      public void Selecting_a_satellite_shows_its_values_and_its_arm_colours_are_its_own()
      {
         Program_init.Run(() =>
         {
            Model("a", "b");
            // Values set on the record directly, not through the edits.
            S(1).f_ArmsColors = 3;
            S(1).f_Eccentricity = 0.25;
            // An entry is put on the undo stack so the check below can see the selection empty it.
            Program_init.Main_form.F_Stack_undo.Add(S(0).Clone());
            Num.Do.M_Select(1);
            Assert.Equal(new[] { "b", "2000", "0.25" }, new[] { Text(P.F_Edit_name), Text(P.F_Period_rot), Text(P.F_Eccentricity) });
            // The arm colours combo follows the selected satellite's value.
            Assert.Equal(3, ((C_Combo)P.F_Arm_colors.Obj).Do.M_Current());
            Assert.Equal(0, Program_init.Main_form.F_Stack_undo.Count);
            ((C_Combo)P.F_Arm_colors.Obj).Do.M_Select(5);
            // A colour choice goes only to the current satellite; satellite 0 keeps 0.
            Assert.Equal(new long[] { 0, 5 }, new[] { S(0).f_ArmsColors, S(1).f_ArmsColors });
         });
      }

      [Fact]
      public void Step_buttons_change_their_edits_and_so_the_satellite()
      {
         Program_init.Run(() =>
         {
            Model("a", "b");
            // From 137, Dec gives 50 and Inc then 100: the steps do not add a fixed amount to the
            // typed value.
            Type(P.F_Scale_image, "137");
            Click(P.F_Change_scale, "Dec");
            Assert.Equal("50", Text(P.F_Scale_image));
            Click(P.F_Change_scale, "Inc");
            Assert.Equal("100", Text(P.F_Scale_image));
            Type(P.F_Plasma_speed, "0.5");
            Click(P.F_Speed_switch, "Inc");
            // Inc adds 0.001 to the start speed: 0.5 gives 0.501.
            Assert.Equal(0.501, S(0).f_SpeedK, 9);
            // "1/0.2" switches between 1 and 0.2.
            Click(P.F_Speed_switch, "1/0.2");
            Assert.Equal(1, S(0).f_SpeedK);
            Click(P.F_Speed_switch, "1/0.2");
            Assert.Equal(0.2, S(0).f_SpeedK, 9);
            Type(P.F_Final_plasma_speed, "0.001");
            // At 0.001 the final speed goes no lower.
            Click(P.F_Speed_switch_2, "Dec");
            Assert.Equal(0.001, S(0).f_FinalK, 9);
            Click(P.F_Line_width_1);
            Assert.Equal("1", Text(P.F_Edit_line_w));
            Type(P.F_Mass_BH, "1000000");
            // The black hole mass switches between 1000000 and 4270000.
            Click(P.F_BH_mass_change);
            Assert.Equal("4270000", Text(P.F_Mass_BH));
            Click(P.F_BH_mass_change);
            Assert.Equal("1000000", Text(P.F_Mass_BH));
            // Back direction negates the period: 1000 becomes -1000.
            Click(P.F_Back_direction);
            Assert.Equal(-1000, S(0).f_Period);
            // Activity: a period more, 10 % of it less with Shift, not below one period.
            Type(P.F_Activity_time, "3000");
            // Inc adds one period's size: 3000 + 1000 = 4000, though the period is now -1000.
            Click(P.F_Add_to_activity, "Inc");
            Assert.Equal(4000, S(0).f_Activity);
            // Dec with Shift removes 10 % of the period: 4000 - 100 = 3900.
            Click(P.F_Add_to_activity, "Dec", X_Shift: true);
            Assert.Equal(3900, S(0).f_Activity);
            Click(P.F_Back_direction);
            Type(P.F_Activity_time, "1000");
            // An activity of one period, 1000, stays at 1000.
            Click(P.F_Add_to_activity, "Dec");
            Assert.Equal(1000, S(0).f_Activity);
         });
      }

      /// <summary>Presses the left button on X_Label at its middle, moves to X_To_x (client), releases.</summary>
      static void Drag(Ref_obj X_Label, double X_To_x, bool X_Shift = false)
      {
         // Bounds are in the parent's client coordinates, which is what the handlers read from
         // Mouse_x and Mouse_y.
         System.Drawing.Rectangle r = ((C_Control)X_Label.Obj).Native.Bounds;
         P.Mouse_button = 1;
         P.Mouse_x = r.Left + r.Width / 2;
         P.Mouse_y = r.Top + r.Height / 2;
         // Only the press carries Shift; the move and release run with no key, and each event
         // releases keys and sender after it.
         Act(X_Label, d => d.M_mouse_down(), X_Shift: X_Shift);
         P.Mouse_x = X_To_x;
         Act(X_Label, d => d.M_mouse_move());
         Act(X_Label, d => d.M_mouse_up());
         // Cleared so later events see no button held.
         P.Mouse_button = 0;
      }
      static double Right(Ref_obj X_Label) { return ((C_Control)X_Label.Obj).Native.Bounds.Right; }
      static double Left(Ref_obj X_Label) { return ((C_Control)X_Label.Obj).Native.Bounds.Left; }

      [Fact]
      public void Dragging_a_label_sets_its_value_within_the_range()
      {
         Program_init.Run(() =>
         {
            Model("a", "b");
            // The stack is emptied so the drag's record is entry 0.
            Program_init.Main_form.F_Stack_undo.Clear();
            Type(P.F_Eccentricity, "0.5");
            Drag(P.F_Label_Eccentricity, Left(P.F_Label_Eccentricity));
            // The label's left edge is the low end of the range, 0 for eccentricity.
            Assert.Equal(0, S(0).f_Eccentricity);
            // The undo entry holds the value from before the drag.
            Assert.Equal(0.5, ((Sat)Program_init.Main_form.F_Stack_undo.get_obj(0).Obj).f_Eccentricity);
            // The drag state is cleared at mouse-up.
            Assert.True(AL4_system.Is_none(P.F_dragging));
            // An angle goes to -180 at the left edge; 180 at the right edge is kept as -180.
            Type(P.F_Rotate_proj, "10");
            // From 10, the left edge gives -180.
            Drag(P.F_Label_rotate_proj, Left(P.F_Label_rotate_proj));
            Assert.Equal("-180", Text(P.F_Rotate_proj));
            // Rotate together: the other satellites turn by the same angle.
            P.F_Rotate_together = true;
            S(1).f_Rotate = 5;
            Type(P.F_Rotate_proj, "0");
            // The current satellite goes from 0 to the right edge, and its 180 is stored as -180;
            // satellite 1 turns by the same 180, 5 + 180 = 185, without wrapping.
            Drag(P.F_Label_rotate_proj, Right(P.F_Label_rotate_proj));
            P.F_Rotate_together = false;
            Assert.Equal(new[] { -180, 185.0 }, new[] { S(0).f_Rotate, S(1).f_Rotate });
         });
      }

      [Fact]
      public void Compensation_options_move_the_linked_values_in_a_drag()
      {
         Program_init.Run(() =>
         {
            Model("a");
            // The option toggles; chosen again after the drag, it is off.
            Menu("COMPENSATE_SPEED_BY_PERIOD");
            Assert.True(P.F_Compensate_speed);
            Type(P.F_Period_rot, "8000");
            Type(P.F_Activity_time, "16000");
            Type(P.F_Plasma_speed, "0.1");
            Type(P.F_Final_plasma_speed, "0.5");
            // Dragging to the right edge doubles the final speed, 0.5 to 1.
            Drag(P.F_Label_final_k, Right(P.F_Label_final_k));
            Menu("COMPENSATE_SPEED_BY_PERIOD");
            // The final speed doubles: the start speed doubles, the period and activity scale by 2^(-2/3).
            Assert.Equal(new[] { 1, 0.2 }, new[] { S(0).f_FinalK, Math.Round(S(0).f_SpeedK, 9) });
            // 8000 / 2^(2/3) ≈ 5039.7.
            Assert.Equal(8000 / Math.Pow(2, 2.0 / 3), S(0).f_Period, 6);
            // Activity keeps its ratio of 2 to the period.
            Assert.Equal(2 * S(0).f_Period, S(0).f_Activity, 6);
            // Mass and box width: the box scales by the cube root of the mass ratio; options exclude each other.
            Menu("COMPENSATE_PERIODS");
            // COMPENSATE_PERIODS is turned on first, then the box option turns it off.
            Menu("COMPENSATE_BOXWIDTH_MASSSMBH");
            Assert.True(P.F_Compensate_box && !P.F_Compensate_periods);
            Type(P.F_Box_width, "100000");
            Type(P.F_Mass_BH, "1000000");
            // The mass doubles to 2000000, and the box becomes 100000 × 2^(1/3) ≈ 125992.1, shown
            // as "125992".
            Drag(P.F_Label_Mass, Right(P.F_Label_Mass));
            Menu("COMPENSATE_BOXWIDTH_MASSSMBH");
            Assert.Equal("2000000", Text(P.F_Mass_BH));
            Assert.Equal("125992", Text(P.F_Box_width));
            // Compensate periods: a new box width rescales every period by (new/old)^(2/3).
            Menu("COMPENSATE_PERIODS");
            Type(P.F_Period_rot, "3000");
            // From 125992 to 1000000, the period 3000 is multiplied by (1000000 / 125992)^(2/3).
            Type(P.F_Box_width, "1000000");
            // A cleared box on the way to a new width applies no factor.
            Type(P.F_Box_width, "");
            // The cleared step and the retyped same width add no factor, so the expected period
            // has one factor only.
            Type(P.F_Box_width, "1000000");
            Menu("COMPENSATE_PERIODS");
            Assert.Equal(3000 * Math.Pow(1000000 / 125992.0, 2.0 / 3), S(0).f_Period, 6);
            // The same maximal distance: choosing another satellite keeps the edit.
            Model("a", "b");
            S(1).f_Max_dist = 77;
            Type(P.F_Max_dist, "55");
            Menu("SAME_MAX_DIST");
            // With the option on, selecting satellite 1 leaves "55" in the edit instead of 77.
            Num.Do.M_Select(1);
            Menu("SAME_MAX_DIST");
            Assert.Equal("55", Text(P.F_Max_dist));
         });
      }

      [Fact]
      public void Satellites_are_added_deleted_and_moved()
      {
         Program_init.Run(() =>
         {
            Model("a", "b", "c");
            // "Add" appends a satellite with an empty name, so Names still reads "a b c". It makes
            // the new one current at index 3, with a period of 1000, the first satellite's value
            // here.
            Click(P.F_Add_spiral, "Add");
            Assert.Equal("a b c", Names());
            Assert.Equal(new long[] { 4, 3 }, new[] { Num.Do.M_Count(), Num.Do.M_Current() });
            Assert.Equal("", Text(P.F_Edit_name));
            Assert.Equal(1000, S(3).f_Period);
            Num.Do.M_Select(1);
            // Shift+Add after "b" inserts a copy of it right after and makes the copy current.
            Click(P.F_Add_spiral, "Add", X_Shift: true);
            Assert.Equal("a b b c ", Names() + " ");
            Assert.Equal(2, Num.Do.M_Current());
            Answering(true, () =>
            {
               // The fake menu picks DEL_SPIRAL from the "Also" popup; the prompt is accepted and
               // the current copy is deleted.
               Program_init.Screen.F_Fake_menu = "DEL_SPIRAL";
               try { Click(P.F_Add_spiral, "Also"); }
               finally { Program_init.Screen.F_Fake_menu = ""; }
            });
            Assert.Equal("a b c", Names());
            // Four remain, a b c and the empty one; the position stays 2.
            Assert.Equal(new long[] { 4, 2 }, new[] { Num.Do.M_Count(), Num.Do.M_Current() });
            // MOVE_UP swaps the current satellite with the one before, and the position follows
            // it.
            Menu("MOVE_UP");
            Assert.Equal("a c b", Names());
            Assert.Equal(1, Num.Do.M_Current());
            Assert.Equal("c", Text(P.F_Edit_name));
            Menu("MOVE_DOWN");
            Assert.Equal("a b c", Names());
            Assert.Equal(2, Num.Do.M_Current());
            // AFTER_3 moves the current "c" after the fourth place: a, b, the empty one, c.
            Menu("AFTER_3");
            Assert.Equal("a b  c", Names());
            // AFTER_0 moves it right after the first: a, c, b, the empty one; position 1.
            Menu("AFTER_0");
            Assert.Equal("a c b", Names());
            Assert.Equal(new long[] { 1 }, new[] { Num.Do.M_Current() });
            Num.Do.M_Select(2);
            // Refused, DEL_RIGHT keeps all four.
            Answering(false, () => Menu("DEL_RIGHT"));
            Assert.Equal(4, P.F_All_satellites.Count);
            // Accepted, it deletes the current one and all after it: from position 2, b and the
            // empty one go.
            Answering(true, () => Menu("DEL_RIGHT"));
            Assert.Equal("a c", Names());
            Assert.Equal(new long[] { 2, 1 }, new[] { Num.Do.M_Count(), Num.Do.M_Current() });
         });
      }

      [Fact]
      public void The_popup_allows_deleting_and_moving_only_within_the_list()
      {
         Program_init.Run(() =>
         {
            // Reads an item's enabled state by Tag on the top level of the last popup; an unknown
            // alias throws with the alias as message.
            Func<string, bool> enabled = alias =>
            {
               foreach (System.Windows.Forms.ToolStripItem item in C_AL4_form.Last_menu.Items)
                  if (alias.Equals(item.Tag)) return item.Enabled;
               throw new InvalidOperationException(alias);
            };
            Model("a");
            // The popup is opened and closed; its items keep their states for reading.
            Click(P.F_Add_spiral, "Also");
            C_AL4_form.Last_menu.Close();
            // With one satellite, neither delete nor move is allowed.
            Assert.Equal(new[] { false, false, false, false }, new[] { enabled("DEL_SPIRAL"), enabled("DEL_RIGHT"), enabled("MOVE_UP"), enabled("MOVE_DOWN") });
            Model("a", "b", "c");
            Click(P.F_Add_spiral, "Also");
            C_AL4_form.Last_menu.Close();
            // At the first of three, only delete and move down are allowed.
            Assert.Equal(new[] { true, false, false, true }, new[] { enabled("DEL_SPIRAL"), enabled("DEL_RIGHT"), enabled("MOVE_UP"), enabled("MOVE_DOWN") });
            Num.Do.M_Select(2);
            Click(P.F_Add_spiral, "Also");
            C_AL4_form.Last_menu.Close();
            // At the last, delete right and move up are allowed, move down is not.
            Assert.Equal(new[] { true, true, false }, new[] { enabled("DEL_RIGHT"), enabled("MOVE_UP"), enabled("MOVE_DOWN") });
            // Deleting the last satellite makes the one before it current.
            Answering(true, () => Menu("DEL_SPIRAL"));
            Assert.Equal(new long[] { 2, 1 }, new[] { Num.Do.M_Count(), Num.Do.M_Current() });
            Assert.Equal("b", Text(P.F_Edit_name));
            // Deleting the first keeps the first place current.
            Num.Do.M_Select(0);
            Answering(true, () => Menu("DEL_SPIRAL"));
            Assert.Equal("b", Names());
            Assert.Equal("b", Text(P.F_Edit_name));
         });
      }

      [Fact]
      public void Centres_are_copied_pasted_and_moved_here()
      {
         Program_init.Run(() =>
         {
            Model("a", "b", "c");
            // The point object inside satellite 1's record, changed in place.
            C_Geometry.St_point centre = (C_Geometry.St_point)S(1).f_Center_gal.Obj;
            centre.f_X = 0.25;
            centre.f_Y = 0.75;
            Num.Do.M_Select(1);
            Menu("COPY_CENTER");
            // Changed after the copy, yet the paste below gives 0.25, so COPY_CENTER kept the
            // values rather than this point.
            centre.f_X = 0.5;
            Num.Do.M_Select(0);
            Menu("PASTE_CENTER");
            C_Geometry.St_point pasted = (C_Geometry.St_point)S(0).f_Center_gal.Obj;
            Assert.Equal(new[] { 0.25, 0.75 }, new[] { pasted.f_X, pasted.f_Y });
            // Pasting also moves the main picture's offset to the pasted centre.
            Assert.Equal(new[] { 0.25, 0.75 }, new[] { Program_init.Main_form.F_Offset_x, Program_init.Main_form.F_Offset_y });
            // Every other satellite gets the current centre, including satellite 1 with its
            // changed x.
            Menu("ALL_CENTERS_HERE");
            for (int i = 1; i < 3; i++)
               Assert.Equal(new[] { 0.25, 0.75 }, new[] { ((C_Geometry.St_point)S(i).f_Center_gal.Obj).f_X, ((C_Geometry.St_point)S(i).f_Center_gal.Obj).f_Y });
         });
      }

      [Fact]
      public void Reset_leaves_one_satellite_of_the_default_values()
      {
         Program_init.Run(() =>
         {
            Model("a", "b", "c");
            Num.Do.M_Select(1);
            Type(P.F_Period_rot, "4321");
            // Refused, RESET changes nothing.
            Answering(false, () => Menu("RESET"));
            Assert.Equal(3, P.F_All_satellites.Count);
            Answering(true, () => Menu("RESET"));
            // One satellite, one combo item, position 0.
            Assert.Equal(new long[] { 1, 1, 0 }, new[] { P.F_All_satellites.Count, Num.Do.M_Count(), Num.Do.M_Current() });
            // The defaults: period 100000 and eccentricity 0.5.
            Assert.Equal(new[] { 100000, 0.5 }, new[] { S(0).f_Period, S(0).f_Eccentricity });
            Assert.Equal("100000", Text(P.F_Period_rot));
            Assert.Equal("Satellite /galaxy parameters", P.Window.Text);
         });
      }

      /// <summary>Ctrl+Z (Shift: Ctrl+Shift+Z) on the parameters window.</summary>
      static void Ctrl_z(bool X_Shift)
      {
         ((C_Form.St_key_info)P.F_Key.Obj).f_Special = 90;
         // The key down goes to the satellite combo as sender with Ctrl held, and 90 is the code
         // read as Z.
         Act(P.F_Satellite_num, d => d.M_key_down(), X_Shift: X_Shift, X_Ctrl: true);
      }

      [Fact]
      public void Undo_and_redo_restore_the_satellite()
      {
         Program_init.Run(() =>
         {
            Model("a", "b");
            // Selecting satellite 1 also empties the undo stack.
            Num.Do.M_Select(1);
            Type(P.F_Eccentricity, "0.5");
            Drag(P.F_Label_Eccentricity, Left(P.F_Label_Eccentricity));
            Assert.Equal(0, S(1).f_Eccentricity);
            // Ctrl+Z brings back 0.5 in both the record and the edit.
            Ctrl_z(false);
            Assert.Equal(new[] { 0.5, 0.5 }, new[] { S(1).f_Eccentricity, C_Mathematics.M_Real(Text(P.F_Eccentricity)) });
            // Ctrl+Shift+Z redoes the drag.
            Ctrl_z(true);
            Assert.Equal(new[] { 0.0, 0 }, new[] { S(1).f_Eccentricity, C_Mathematics.M_Real(Text(P.F_Eccentricity)) });
            Ctrl_z(false);
            Assert.Equal(0.5, S(1).f_Eccentricity);
            // Nothing more to undo: the satellite stays.
            Ctrl_z(false);
            Assert.Equal(0.5, S(1).f_Eccentricity);
            // Satellite 1's period, 2000, is untouched by the undo steps.
            Assert.Equal(2000, S(1).f_Period);
         });
      }

      [Fact]
      public void The_filter_chooses_the_satellites_drawn()
      {
         Program_init.Run(() =>
         {
            // Reset to one satellite, then Add makes two.
            Answering(true, () => Menu("RESET"));
            Click(P.F_Add_spiral, "Add");
            Type(P.F_Filter_sat, "");
            P.F_Enable_filtering = false;
            P.F_Filtering_by_speed = false;
            // A click with filtering off turns it on and writes "*"; a second click writes "#".
            Click(P.F_Star_filter);
            Assert.True(P.F_Enable_filtering);
            Assert.Equal("*", Text(P.F_Filter_sat));
            Click(P.F_Star_filter);
            Assert.Equal("#", Text(P.F_Filter_sat));
            // Pixels for "#" against "1 2"; the filter numbers test shows "#" gives no satellite
            // number.
            int none = Arm_pixels();
            Type(P.F_Filter_sat, "1 2");
            int both = Arm_pixels();
            Assert.True(both > none + 200, none + " " + both);
            // A left click on the filter's label turns filtering off and greys the edit; its timer ends.
            P.Mouse_button = 1;
            Act(P.F_Label_Filter, d => d.M_mouse_down());
            Assert.False(P.F_Enable_filtering);
            // Called by hand because these events do not recompute the states that grey the edit.
            C_AL4_form.Update_states(P);
            Assert.False(((C_Control)P.F_Filter_sat.Obj).Native.Enabled);
            // The timer runs after the click; its tick handler stops it.
            Assert.True(C_AL4_drawing.Handle_of<System.Windows.Forms.Timer>(((C_Timer)P.F_Timer_activate_filter.Obj).F_Handle).Enabled);
            Act(P.F_Timer_activate_filter, d => d.M_timer());
            Assert.False(C_AL4_drawing.Handle_of<System.Windows.Forms.Timer>(((C_Timer)P.F_Timer_activate_filter.Obj).F_Handle).Enabled);
            // A right click on the speed filter's label turns filtering by speed on.
            P.Mouse_button = 2;
            Act(P.F_Label_speed_filter, d => d.M_mouse_down());
            P.Mouse_button = 0;
            Assert.True(P.F_Filtering_by_speed);
            // Flags cleared here; Dispose sets them on again.
            P.F_Filtering_by_speed = false;
            P.F_Enable_filtering = false;
         });
      }

      static int Arm_pixels()
      {
         System.Windows.Forms.Control pbox = ((C_Control)Program_init.Main_form.F_PBox.Obj).Native;
         using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(pbox.Width, pbox.Height))
         {
            pbox.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, pbox.Width, pbox.Height));
            // The top-left pixel is taken as the background colour.
            System.Drawing.Color background = shot.GetPixel(0, 0);
            int arms = 0;
            // Every second pixel of every second row, as in OptionsTests' Differences, so the
            // count is of sampled pixels.
            for (int y = 0; y < shot.Height; y += 2)
               for (int x = 0; x < shot.Width; x += 2)
                  if (shot.GetPixel(x, y) != background) arms++;
            return arms;
         }
      }

      [Fact]
      public void Filter_text_gives_satellite_numbers()
      {
         Program_init.Run(() =>
         {
            // Four satellites, the fourth unnamed; position 2 is number 3.
            Model("north", "Nile", "south", "");
            Num.Do.M_Select(2);
            // Joins the numbers M_Get_filters puts into the list, each followed by a comma.
            Func<string, string> numbers = text =>
            {
               DynAStr list = new DynAStr();
               Program_init.Main_form.Do.M_Get_filters(list, text);
               string r = "";
               for (int i = 0; i < list.Count; i++) r += list.get_str(i) + ",";
               return r;
            };
            // Numbers and ranges expand and may exceed the four satellites: "4-6" gives 4, 5, 6.
            Assert.Equal("2,4,5,6,", numbers("2 4-6"));
            // "*" is the current satellite, 3.
            Assert.Equal("3,", numbers("*"));
            // "#" gives one blank entry.
            Assert.Equal(" ,", numbers("#"));
            // "5-" gives just 5.
            Assert.Equal("5,", numbers("5-"));
            // A backward range gives the blank entry.
            Assert.Equal(" ,", numbers("3-1"));
            // "N*" matches names starting with n in either case.
            Assert.Equal("1,2,", numbers("N*"));
            // Names can bound a range: north to south is 1 to 3.
            Assert.Equal("1,2,3,", numbers("north-south"));
            // "ni" matches Nile as a prefix and "*" the current one: 2 to 3.
            Assert.Equal("2,3,", numbers("ni-*"));
            // Unmatched text gives no entry at all, unlike the blank entry of "#".
            Assert.Equal("", numbers("nothing"));
         });
      }
   }
}
