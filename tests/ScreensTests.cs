/*
 * Runs each fact's body as a job through Program_init.Run, then reads the framework's wrapper
 * objects and the WinForms controls they hold. The facts cover the windows and drawn model after
 * start-up, a typed edit ending up in the satellite record, a popup menu built from a text
 * definition whose chosen alias is dispatched, and window bounds saved to and restored from
 * C_Config.
 */
using System.Drawing;
using System.Windows.Forms;
using AL4;
using EvviTor;
using Xunit;

namespace GalaxyModel.Tests
{
   /// <summary>The start and the rules of the forms framework, on the running program.</summary>
   public class ScreensTests
   {
      /// <summary>
      /// xUnit builds a new instance for each fact, so Run is called with no job before every test.
      /// </summary>
      public ScreensTests() { Program_init.Run(); }

      static C_Control Control_of(Ref_obj X_Control) { return (C_Control)X_Control.Obj; }

      [Fact]
      public void Start_shows_both_windows_and_the_model()
      {
         Program_init.Run(() =>
         {
            C_AL4_form.Window main = Program_init.Main_form.Window, parameters = Program_init.Parameters.Window;
            Assert.True(main.Visible && parameters.Visible);
            Assert.Equal("Emission model of spiral galaxy (tides on satellites of SMBH)", Program_init.Start_caption);
            Assert.Equal("Satellite parameters", parameters.Text);
            Assert.True(Control_of(Program_init.Parameters.F_Edit_name).Native.Visible);
            Control pbox = Control_of(Program_init.Main_form.F_PBox).Native;
            Assert.True(pbox.Width > 100 && pbox.Height > 100);
            using (Bitmap shot = new Bitmap(pbox.Width, pbox.Height))
            {
               pbox.DrawToBitmap(shot, new Rectangle(0, 0, pbox.Width, pbox.Height));
               Color background = shot.GetPixel(0, 0);
               int arms = 0;
               // Every second row and column is sampled, a quarter of the pixels, and each sample
               // unlike the corner pixel at 0,0 counts as drawn; a 200 by 200 box gives 10000
               // samples, of which more than 200 must differ.
               for (int y = 0; y < shot.Height; y += 2)
                  for (int x = 0; x < shot.Width; x += 2)
                     if (shot.GetPixel(x, y) != background) arms++;
               Assert.True(arms > 200, "pixels of the arms: " + arms);
            }
         });
      }

      [Fact]
      public void A_typed_edit_reaches_the_form_handler_as_its_sender()
      {
         Program_init.Run(() =>
         {
            C_Satellite_param p = Program_init.Parameters;
            Control_of(p.F_Edit_name).Native.Text = "Arm test";
            // Afterwards the form's sender field is back at NoneObj_C_Control, so the handler is
            // checked through its effect: the name stored in the record the satellite combo
            // selects.
            Assert.Equal(C_Control.NoneObj_C_Control, p.F_sender_.Obj);
            C_Satellite_param.St_satellite_param current = (C_Satellite_param.St_satellite_param)p.F_All_satellites.get_obj(((C_Combo)p.F_Satellite_num.Obj).Do.M_Current()).Obj;
            Assert.Equal("Arm test", current.f_Name);
         });
      }

      [Fact]
      public void A_popup_definition_gives_items_whose_alias_reaches_M_menu_item()
      {
         Program_init.Run(() =>
         {
            C_Satellite_param p = Program_init.Parameters;
            bool before = p.F_Bright_by_plasma_speed;
            // In the definition "(" after More opens its submenu and ")" closes it, "-" is a
            // separator and each entry ends with CR LF; this yields the top items Bright, More and
            // Copy, with Reset, a separator and the custom POS_0 entry under More.
            p.Do.M_popup_menu(C_Menu.M_Checked(C_Menu.M_Item("BRIGHT_BY_K", "Bright"), before)
               + C_Menu.M_Item("", "More") + "(\r\n" + C_Menu.M_Disabled(C_Menu.M_Item("RESET", "Reset"), true) + "-\r\n"
               + C_Menu.M_Custom("POS_0:1,2 3 x 4\r\n") + ")\r\n" + C_Menu.M_Hotkey(C_Menu.M_Item("COPY_TABLE", "Copy"), "F5"));
            ToolStripItemCollection items = C_AL4_form.Last_menu.Items;
            Assert.Equal(3, items.Count);
            ToolStripMenuItem more = (ToolStripMenuItem)items[1];
            // The separator carries no tag; the custom entry takes its alias from before the colon
            // and its text from after it.
            Assert.Equal(new object[] { "RESET", null, "POS_0" }, new[] { more.DropDownItems[0].Tag, more.DropDownItems[1].Tag, more.DropDownItems[2].Tag });
            Assert.False(more.DropDownItems[0].Enabled);
            Assert.Equal("1,2 3 x 4", more.DropDownItems[2].Text);
            Assert.Equal("F5", ((ToolStripMenuItem)items[2]).ShortcutKeyDisplayString);
            Assert.Equal(before, ((ToolStripMenuItem)items[0]).Checked);
            // The click stores the item's alias in F_menu_alias and flips the setting whose value
            // the check mark showed.
            items[0].PerformClick();
            C_AL4_form.Last_menu.Close();
            Assert.Equal("BRIGHT_BY_K", p.F_menu_alias);
            Assert.Equal(!before, p.F_Bright_by_plasma_speed);
         });
      }

      [Fact]
      public void A_moved_window_is_saved_and_restored()
      {
         Program_init.Run(() =>
         {
            C_Satellite_param p = Program_init.Parameters;
            Rectangle start = p.Window.Bounds;
            // Shifting by 7, 5 and widening by 11 changes both position and size, and the Bounds
            // config must already hold the new left and width.
            p.Window.Bounds = new Rectangle(start.X + 7, start.Y + 5, start.Width + 11, start.Height);
            Rectangle moved = p.Window.Bounds;
            Ref_obj config = C_Config.M_New_read_config(Program_init.Main_form.F_App_name, 0, "Bounds");
            Assert.Equal(moved.X, ((C_Config)config.Obj).Do.M_Int("Param_l"));
            Assert.Equal(moved.Width, ((C_Config)config.Obj).Do.M_Int("Param_w"));
            // Releases the config reference taken by M_New_read_config.
            config.Ref_dec_hard();
            // The final assertion needs the stored Param values to still hold moved after the
            // window is set back to start; the flag is raised only around these two steps.
            p.F_in_construct = true;
            p.Window.Bounds = start;
            p.Do.M_Restore_bounds(Program_init.Main_form.F_App_name, "Param", "whlt");
            p.F_in_construct = false;
            Assert.Equal(moved, p.Window.Bounds);
         });
      }
   }
}
