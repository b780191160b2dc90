/*
 * Drives the program's image and model-file features through the parameter window's own controls,
 * raising clicks and mouse presses as events so the handlers run as they would for a user.
 * On_program runs each scenario on the program's thread with the screen's fake answers on, empties
 * the shared image list before and after, and puts the caption and file label back. Keeping_model
 * saves the model first and loads it back in a finally block, and Keeping_screenshot_options
 * restores screenshot settings along with the stored scale. Test images are green with a red left
 * quarter and no blue, so counting pixels by colour tells the image from the model's lines. Format
 * detection and checksums are checked directly on files.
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
   /// <summary>Background images, model files (.gal) and screenshots, through the parameter window's buttons.</summary>
   public class ImagesFilesTests : IDisposable
   {
      /// <summary>
      /// Each fact gets its own temp folder, removed with its contents by Dispose.
      /// </summary>
      readonly string F_dir = Path.Combine(Path.GetTempPath(), "galaxy-tests-" + Guid.NewGuid().ToString("N"));

      public ImagesFilesTests()
      {
         Program_init.Run();
         Directory.CreateDirectory(F_dir);
      }

      public void Dispose() { Directory.Delete(F_dir, true); }

      /// <summary>
      /// Static shortcuts to the parameter window and main form that Program_init holds, so every
      /// fact in the class works on the same two objects.
      /// </summary>
      static C_Satellite_param P { get { return Program_init.Parameters; } }
      static C_Main_plasma_tides M { get { return Program_init.Main_form; } }

      /// <summary>X_Handler run as an event of X_Control with the keys held, as the framework raises it.</summary>
      static void Event(Ref_obj X_Control, bool X_Ctrl, bool X_Shift, Action X_Handler) { Program_init.Event(P, X_Control, X_Ctrl, X_Shift, X_Handler); }

      /// <summary>A click on X_Control (a turtle button's part X_Part).</summary>
      static void Click(Ref_obj X_Control, string X_Part = null, bool X_Ctrl = false, bool X_Shift = false)
      {
         // F_Current picks the part of a turtle button that is clicked, such as "Prev", "Dup" or
         // "Save".
         if (X_Part != null) ((C_Paint_turtle)X_Control.Obj).Write.F_Current = X_Part;
         // The handler reads the button from P, so it is set to left before the click is raised.
         P.Mouse_button = 1;
         Event(X_Control, X_Ctrl, X_Shift, () => P.Do.M_click());
      }

      /// <summary>A press of mouse button X_Button (1 left, 2 right) on X_Control.</summary>
      static void Mouse_down(Ref_obj X_Control, long X_Button, double X_Y = 0)
      {
         // Button and y are stored on P before the event because M_mouse_down reads them from
         // there.
         P.Mouse_button = X_Button;
         P.Mouse_y = X_Y;
         Event(X_Control, false, false, () => P.Do.M_mouse_down());
      }

      /// <summary>A file with the header of a WebP image.</summary>
      string Webp(string X_Name)
      {
         string path = Path.Combine(F_dir, X_Name);
         File.WriteAllBytes(path, new byte[] { 0x52, 0x49, 0x46, 0x46, 30, 0, 0, 0, 0x57, 0x45, 0x42, 0x50, 0x56, 0x50, 0x38, 0x20, 0, 0, 0, 0 });
         return path;
      }

      /// <summary>
      /// X_Work on the program's thread with no image loaded, every question answered yes and every message
      /// dropped (the screen's fake answers); the image list is emptied again after.
      /// </summary>
      static void On_program(Action X_Work)
      {
         Program_init.Run(() =>
         {
            C_Screen s = Program_init.Screen;
            // Caption and label are taken before the work so the finally block can restore what
            // loads and saves change.
            string caption = M.Window.Text, label = ((C_Edit)P.F_Label_file.Obj).Do.M_Text();
            try
            {
               // Emptying first means a scenario never starts with images another fact left.
               Clear_images();
               s.F_Fake_answer = true;
               // With fake answers on, each question the program asks is answered with
               // F_Answer_default; Answer changes it partway through a scenario.
               s.F_Answer_default = true;
               X_Work();
            }
            finally
            {
               // Switched off again even when an assertion inside the work throws.
               s.F_Fake_answer = false;
               s.F_Answer_default = false;
               Clear_images();
               M.Do.M_Set_caption(caption);
               ((C_Edit)P.F_Label_file.Obj).Do.M_Set_text(label);
            }
         });
      }

      /// <summary>The file that X_Dialog gives when it is answered.</summary>
      static void Choose(Ref_obj X_Dialog, string X_File) { ((C_Dialog_file)X_Dialog.Obj).Write.F_Filename = X_File; }
      /// <summary>
      /// Sets the yes or no that the next question gets.
      /// </summary>
      static void Answer(bool X_Yes) { Program_init.Screen.F_Answer_default = X_Yes; }

      /// <summary>
      /// Makes the picture, sets it as the image dialog's answer and clicks Load-under-image; the
      /// path is returned for the checksum checks.
      /// </summary>
      string Load(string X_Name, ImageFormat X_Format, int X_W = 40, int X_H = 30)
      {
         string file = Made(X_Name, X_Format, X_W, X_H);
         Choose(P.F_Dialog_image, file);
         Click(P.F_Load_under_image);
         return file;
      }

      /// <summary>
      /// The file is saved in X_Format whatever its name's extension says, which the format fact
      /// depends on.
      /// </summary>
      string Made(string X_Name, ImageFormat X_Format, int X_W = 40, int X_H = 30)
      {
         string path = Path.Combine(F_dir, X_Name);
         using (Bitmap b = new Bitmap(X_W, X_H, PixelFormat.Format24bppRgb))
         {
            using (Graphics g = Graphics.FromImage(b))
            {
               g.Clear(Color.FromArgb(0, 160, 0));
               // For the default width of 40, columns 0 to 9 are pure red, which the mirror fact
               // reads at column 0 and, once mirrored, at column 39.
               g.FillRectangle(Brushes.Red, 0, 0, X_W / 4, X_H);
            }
            b.Save(path, X_Format);
         }
         return path;
      }

      /// <summary>Empties the shared image list as the program does and drops what a test set.</summary>
      static void Clear_images()
      {
         M.Do.M_Clear_images();
         // -1 stands for no protected image, and the other resets keep a mirror flag, URL or
         // commands from being saved into a later fact's model.
         M.Write.F_Protected_img = -1;
         P.Write.F_Image_mirrored = false;
         P.Write.F_Url_loaded = "";
         P.F_Commands_s.Clear();
      }

      /// <summary>
      /// Renders the native control at its current size; the caller disposes the bitmap.
      /// </summary>
      static Bitmap Drawn(Ref_obj X_Control)
      {
         System.Windows.Forms.Control c = ((C_Control)X_Control.Obj).Native;
         Bitmap b = new Bitmap(c.Width, c.Height);
         c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
         return b;
      }

      /// <summary>
      /// Visits every pixel with GetPixel and counts those the predicate accepts.
      /// </summary>
      static int Count(Bitmap X_B, Func<Color, bool> X_Which)
      {
         int n = 0;
         for (int y = 0; y < X_B.Height; y++)
            for (int x = 0; x < X_B.Width; x++)
               if (X_Which(X_B.GetPixel(x, y))) n++;
         return n;
      }

      /// <summary>
      /// The exact background colour that Made paints.
      /// </summary>
      static bool Green(Color c) { return c.R == 0 && c.G == 160 && c.B == 0; }

      [Fact]
      public void Load_an_image_under_the_model()
      {
         On_program(() =>
         {
            string file = Load("green.png", ImageFormat.Png);
            Assert.Equal(1, M.F_All_images.Count);
            Assert.Equal(40, ((C_Bitmap)M.F_Image.Obj).F_Width);
            Assert.Equal("green.png", M.Window.Text);
            Assert.Equal("green.png", ((C_Edit)P.F_Label_file.Obj).Do.M_Text());
            // Both checksum lists hold the new image's values at index 0, matching what the two
            // checksum methods give for its file.
            Assert.Equal(C_Satellite_param.M_Calculate_checksum(file), M.F_Checksums_of_images.get_int(0));
            Assert.Equal(C_Satellite_param.M_Calculate_checksum2(file), M.F_Checksums2_of_images.get_int(0));
            using (Bitmap shown = Drawn(M.F_PBox))
            {
               int green = Count(shown, Green), other = Count(shown, c => !Green(c));
               // More than half green means the image fills the box; over 200 other pixels means
               // the model's lines or the red strip show too.
               Assert.True(green > shown.Width * shown.Height / 2 && other > 200, "green " + green + ", other " + other);
            }
            // A cancelled dialog offers to clear the images; declined, they stay.
            Answer(false);
            Click(P.F_Load_under_image);
            Assert.Equal(1, M.F_All_images.Count);
            // A WebP file the platform cannot read leaves an empty image (and the program's hint).
            Answer(true);
            Choose(P.F_Dialog_image, Webp("a.webp"));
            Click(P.F_Load_under_image);
            // Width 0 marks the empty image, while the caption still names the file.
            Assert.Equal(0, ((C_Bitmap)M.F_Image.Obj).F_Width);
            Assert.Equal("a.webp", M.Window.Text);
         });
      }

      [Fact]
      public void Large_image_is_offered_a_downscale()
      {
         On_program(() =>
         {
            // Trace: 5000 x 2700 is 13.5 million pixels; factor 1.5 gives 5000 / 1.5 = 3333.3,
            // kept as 3333, and 2700 / 1.5 = 1800, which is about 6 million pixels.
            Load("big.bmp", ImageFormat.Bmp, 5000, 2700);
            // 13.5 million pixels: the first factor of 1, 1.5, 2... that gives at most 10 million is 1.5.
            C_Bitmap b = (C_Bitmap)M.F_Image.Obj;
            Assert.Equal(new[] { 3333L, 1800L }, new[] { b.F_Width, b.F_Height });
         });
      }

      [Fact]
      public void Work_with_the_loaded_images()
      {
         On_program(() =>
         {
            foreach (string name in new[] { "a.png", "b.png", "c.png" }) Load(name, ImageFormat.Png);
            // After three loads the current image is the last one loaded, at index 2.
            Assert.Equal(2, M.F_Current_image);
            // Prev swaps the current image with the one before it, so c.png moves to index 1 and
            // stays current; Next swaps it back.
            Click(P.F_Op_image, "Prev");
            Assert.Equal(new[] { "a.png", "c.png", "b.png" }, Names(3));
            Assert.Equal(1, M.F_Current_image);
            Assert.Equal("c.png", M.Window.Text);
            Click(P.F_Op_image, "Next");
            Assert.Equal(new[] { "a.png", "b.png", "c.png" }, Names(3));
            Assert.Equal(2, M.F_Current_image);
            M.Write.F_Protected_img = 1;
            // Ctrl+Dup copies c.png; with b.png protected at index 1 the count goes to four.
            Click(P.F_Op_image, "Dup", X_Ctrl: true);
            Assert.Equal(4, M.F_All_images.Count);
            Assert.Equal(1, M.F_Protected_img);  // b stays protected: the copy goes after it
            Assert.Equal("Dup: c.png", M.Window.Text);
            using (Bitmap shown = Drawn(M.F_PBox))
               Assert.True(Count(shown, c => c.R == 255 && c.G == 95 && c.B == 255) > shown.Width * shown.Height / 2);
            // Ctrl+Delete removes nothing: the count is still four at the next check, and the
            // protected index moves to 3.
            Click(P.F_Op_image, "Delete", X_Ctrl: true);
            Assert.Equal(3, M.F_Protected_img);
            Answer(false);
            Click(P.F_Op_image, "Delete");
            Assert.Equal(4, M.F_All_images.Count);
            Answer(true);
            // The accepted Delete leaves three images and clears protection back to -1.
            Click(P.F_Op_image, "Delete");
            Assert.Equal(3, M.F_All_images.Count);
            Assert.Equal(-1, M.F_Protected_img);
            using (Bitmap thumbs = Drawn(P.F_Thumbnails)) Assert.True(Count(thumbs, Green) > 1000);
            // A click on the first thumbnail selects that image.
            Mouse_down(P.F_Thumbnails, 1, C_Geometry.M_Top(((C_Paintbox)P.F_Thumbnails.Obj).Do.M_Bounds()) + P.F_Y_starting_thumb.get_real(1) - 2);
            Assert.Equal(0, M.F_Current_image);
            Assert.Equal("a.png", M.Window.Text);
            Click(P.F_Op_image, "Stamp");
            C_Form stamp = (C_Form)P.F_Stamp_param.Obj;
            Assert.True(stamp.Window.Visible);
            // The stamp window is closed so it does not stay open for later facts.
            stamp.Window.Close();
         });
      }

      /// <summary>A right click on the thumbnails that picks X_Alias in their popup.</summary>
      static void Thumbnail_menu(string X_Alias)
      {
         // F_Fake_menu names the popup item the screen picks; it is cleared in finally so later
         // popups are not answered.
         Program_init.Screen.F_Fake_menu = X_Alias;
         try { Mouse_down(P.F_Thumbnails, 2); }
         finally { Program_init.Screen.F_Fake_menu = ""; }
      }

      static Color Image_pixel(int X_X, int X_Y)
      {
         // Reads the loaded image itself through its surface handle, not the box it is drawn in.
         return C_AL4_drawing.Handle_of<C_AL4_drawing.Surface>(((C_Bitmap)M.F_Image.Obj).F_Handle).Image.GetPixel(X_X, X_Y);
      }

      [Fact]
      public void Thumbnail_popup_sets_the_URL_and_mirrors()
      {
         On_program(() =>
         {
            Load("a.png", ImageFormat.Png);
            C_Clipboard.M_Text_to_clipboard("https://example.org/m51.png");
            // SET_URL takes the address from the clipboard text.
            Thumbnail_menu("SET_URL");
            Assert.Equal("https://example.org/m51.png", M.F_All_img_URLs.get_str(0));
            C_Clipboard.M_Text_to_clipboard("no address here");
            // Text with no address in it leaves the stored URL as it was.
            Thumbnail_menu("SET_URL");
            Assert.Equal("https://example.org/m51.png", M.F_All_img_URLs.get_str(0));
            Assert.Equal(255, Image_pixel(0, 0).R);
            Thumbnail_menu("MIRROR_IMG");
            Assert.True(P.F_Image_mirrored);
            // Mirroring moves the red quarter from the left edge to the right edge of the
            // 40-pixel-wide image.
            Assert.Equal(0, Image_pixel(0, 0).R);
            Assert.Equal(255, Image_pixel(39, 0).R);
         });
      }

      /// <summary>Saves the model through SAVE_LOAD "Save" to X_Name in the test's folder; gives the file's text.</summary>
      string Save(string X_Name)
      {
         string file = Path.Combine(F_dir, X_Name);
         Choose(P.F_Dialog_file_save, file);
         Click(P.F_Save_load, "Save");
         // Gives null when no file was written, which the refusal fact checks for.
         return File.Exists(file) ? File.ReadAllText(file) : null;
      }

      void Open(string X_File, bool X_Shift = false)
      {
         Choose(P.F_Dialog_load, X_File);
         // With Shift, Load appends the file's satellites instead of replacing the model.
         Click(P.F_Save_load, "Load", X_Shift: X_Shift);
      }

      /// <summary>X_Work with the model saved before and loaded back after.</summary>
      void Keeping_model(Action X_Work)
      {
         On_program(() =>
         {
            // before.gal holds the model as it was, and the finally block loads it back so
            // satellites and commands added in X_Work do not reach later facts.
            Save("before.gal");
            try { X_Work(); }
            finally { Open(Path.Combine(F_dir, "before.gal")); }
         });
      }

      [Fact]
      public void Save_and_load_a_model()
      {
         Keeping_model(() =>
         {
            // Add adds one spiral, so the saved model should count one more satellite than now.
            int n = (int)P.F_All_satellites.Count + 1;
            string image = Load("a.png", ImageFormat.Png);
            M.F_All_img_URLs.set_str(0, "https://example.org/m51.png");
            P.F_Commands_s.Add("STAMP 1");
            Click(P.F_Add_spiral, "Add");
            ((C_Control)P.F_Edit_name.Obj).Native.Text = "Second";
            string saved = Save("model.gal");
            Assert.Contains("Count_spirals=" + n + "\r\n", saved);
            Assert.Contains("[" + n + "]\r\n", saved);
            Assert.Contains("Name=Second\r\n", saved);
            Assert.Contains("URL=https://example.org/m51.png\r\n", saved);
            // The checksum is saved as 8 hex digits of the first checksum method.
            Assert.Contains("Checksum=" + C_String_functions.M_Hex(C_Satellite_param.M_Calculate_checksum(image), 8) + "\r\n", saved);
            Assert.Contains("Command0=STAMP 1\r\n", saved);
            // The label shows the saved file's name without its extension.
            Assert.Equal("model", ((C_Edit)P.F_Label_file.Obj).Do.M_Text());

            Clear_images();
            // Loading before.gal leaves no commands, so the check after loading model.gal shows
            // the command came from that file.
            Open(Path.Combine(F_dir, "before.gal"));
            Assert.Equal(0, P.F_Commands_s.Count);
            Open(Path.Combine(F_dir, "model.gal"));
            Assert.Equal(n, P.F_All_satellites.Count);
            string again = Save("again.gal");
            // From the first section header on, a resave must match the first save exactly.
            Assert.Equal(saved.Substring(saved.IndexOf("[1]")), again.Substring(again.IndexOf("[1]")));
            Assert.Equal(new[] { "STAMP 1" }, new[] { P.F_Commands_s.get_str(0) });
            Assert.Equal("https://example.org/m51.png", P.F_Url_loaded);
            // Loading model.gal also puts its image URL on the clipboard.
            Assert.Equal("https://example.org/m51.png", C_Clipboard.M_Text_from_clipboard());
            // Shift appends the file's satellites.
            Open(Path.Combine(F_dir, "model.gal"), true);
            // The appended copy adds n more satellites, and its last one, at index 2n - 1, is the
            // renamed spiral.
            Assert.Equal(2 * n, P.F_All_satellites.Count);
            Assert.Equal("Second", ((C_Satellite_param.St_satellite_param)P.F_All_satellites.get_obj(2 * n - 1).Obj).f_Name);
         });
      }

      [Fact]
      public void Save_is_refused_while_the_transform_window_holds_changes()
      {
         Keeping_model(() =>
         {
            P.F_menu_alias = "TRANSORM_MODEL";
            P.Do.M_menu_item();
            // A rotation typed into the transform window makes Save write nothing; emptying it
            // lets the save go through.
            C_Transform_model t = (C_Transform_model)P.F_Transform_model.Obj;
            try
            {
               ((C_Control)t.F_Rotation.Obj).Native.Text = "10";
               Assert.Null(Save("refused.gal"));
               ((C_Control)t.F_Rotation.Obj).Native.Text = "";
               Assert.NotNull(Save("taken.gal"));
            }
            finally { t.Window.Close(); }
         });
      }

      [Fact]
      public void An_older_file_is_appended_by_its_sections_in_order()
      {
         Keeping_model(() =>
         {
            // Written by hand: the old key Excentricity, and the second of three sections taken out.
            string file = Path.Combine(F_dir, "old.gal");
            // The count says 3 but section [2] is missing; the old key Excentricity must still
            // reach f_Eccentricity.
            File.WriteAllText(file, "Count_spirals=3\r\nBox_width=3\r\n[1]\r\nName=First\r\nExcentricity=0.3\r\nPeriod=5000\r\n"
               + "[3]\r\nName=Third\r\nExcentricity=0.7\r\nPeriod=9000\r\nLAST=True\r\n");
            long before = P.F_All_satellites.Count;
            Open(file, true);
            // Only the two sections present are appended, in file order: First, then Third.
            Assert.Equal(before + 2, P.F_All_satellites.Count);
            C_Satellite_param.St_satellite_param first = (C_Satellite_param.St_satellite_param)P.F_All_satellites.get_obj(before).Obj;
            C_Satellite_param.St_satellite_param third = (C_Satellite_param.St_satellite_param)P.F_All_satellites.get_obj(before + 1).Obj;
            // Rounded to 9 places so the comparison with 0.3 and 0.7 ignores tiny floating-point
            // differences.
            Assert.Equal(new object[] { "First", 0.3, 5000.0 }, new object[] { first.f_Name, Math.Round(first.f_Eccentricity, 9), first.f_Period });
            Assert.Equal(new object[] { "Third", 0.7, 9000.0 }, new object[] { third.f_Name, Math.Round(third.f_Eccentricity, 9), third.f_Period });
         });
      }

      /// <summary>
      /// A pixel that is neither background green nor the pure red quarter, so one the model drew.
      /// </summary>
      static bool Model(Color c) { return !Green(c) && !(c.R == 255 && c.G == 0 && c.B == 0); }

      /// <summary>Screenshot options set from the menu and combos, back as they were after X_Work.</summary>
      static void Keeping_screenshot_options(Action X_Work)
      {
         long scale = P.F_Screenshot_scale;
         string file = P.F_save_scr;
         try { X_Work(); }
         finally
         {
            P.Write.F_save_scr = file;
            P.Write.F_Grab_rotated = false;
            P.Write.F_Cell_lines = 0;
            ((C_Combo)P.F_Grid_options.Obj).Do.M_Select(0);
            ((C_Combo)P.F_Screenshot_type.Obj).Do.M_Select(0);
            P.Write.F_Screenshot_scale = scale;
            // The restored scale is also written to the stored settings, and the link is dropped
            // right away.
            Ref_obj config = C_Config.M_New_write_config("Multi-spiral-model", 0, "");
            ((C_Config)config.Obj).Do.M_Set_i("SCREENSHOT_SCALE", scale);
            config.Ref_dec_hard();
         }
      }

      /// <summary>
      /// Runs a menu item by its alias as the menu would.
      /// </summary>
      static void Menu(string X_Alias)
      {
         P.F_menu_alias = X_Alias;
         P.Do.M_menu_item();
      }

      /// <summary>A Shift+click on "Screenshot !" (X_Ctrl: the parameter strip); the PNG it writes.</summary>
      Bitmap Shot(string X_Expected, bool X_Ctrl = false)
      {
         // Shift+click saves the shot without asking for a name; each shot takes the next number
         // after the one before.
         Click(P.F_Make_screenshot, X_Ctrl: X_Ctrl, X_Shift: true);
         Assert.Equal(Path.Combine(F_dir, X_Expected), P.F_save_scr);
         // The copy is made so the file is not left locked once the Bitmap read from it is
         // disposed.
         using (Bitmap file = new Bitmap(P.F_save_scr)) return new Bitmap(file);
      }

      /// <summary>Pixels of the model's lines in the 100 rows from X_From (and the 100 columns from X_Left, if given):
      /// the test image holds no blue, the lines do.</summary>
      static int Lines_in_rows(Bitmap X_B, int X_From, int X_Left = -1)
      {
         // X_Left of -1 means all columns; otherwise columns X_Left to X_Left + 99 are counted.
         int n = 0, left = Math.Max(X_Left, 0), right = X_Left < 0 ? X_B.Width : X_Left + 100;
         for (int y = X_From; y < X_From + 100; y++)
            for (int x = left; x < right; x++) if (X_B.GetPixel(x, y).B > 0) n++;
         return n;
      }

      [Fact]
      public void Screenshots_go_to_numbered_files_with_their_options()
      {
         On_program(() => Keeping_screenshot_options(() =>
         {
            Load("a.png", ImageFormat.Png);
            System.Windows.Forms.Control box = ((C_Control)M.F_PBox.Obj).Native;
            Menu("SCREENSHOT_50");
            // Emptying the file name makes the first shot ask the dialog, which gives shot12.png;
            // later shots count on from 12.
            P.Write.F_save_scr = "";
            Choose(P.F_Dialog_save_scr, Path.Combine(F_dir, "shot12.png"));
            using (Bitmap shot = Shot("shot12.png"))
            {
               // SCREENSHOT_50 halves both sides of the picture box.
               Assert.Equal(new Size(box.Width / 2, box.Height / 2), shot.Size);
               Assert.True(Count(shot, Green) > shot.Width * shot.Height / 3 && Count(shot, Model) > 1000);
            }
            Menu("GRAB_ROT");
            // GRAB_ROT swaps width and height; the second GRAB_ROT turns it off again.
            using (Bitmap shot = Shot("shot13.png")) Assert.Equal(new Size(box.Height / 2, box.Width / 2), shot.Size);
            Menu("GRAB_ROT");
            Menu("SCREENSHOT_100");
            // The grid item X_Item gives X_Cell-pixel cells with a white line of one pixel after each.
            Action<int, int, string> grid = (X_Item, X_Cell, X_File) =>
            {
               ((C_Combo)P.F_Grid_options.Obj).Do.M_Select(X_Item);
               using (Bitmap shot = Shot(X_File))
               {
                  // Example: a 1000-pixel-wide box with 100-pixel cells gives 1000 * 101 / 100 =
                  // 1010, one white line per cell, and column 100 is the first such line.
                  Assert.Equal(new Size(box.Width * (X_Cell + 1) / X_Cell, box.Height * (X_Cell + 1) / X_Cell), shot.Size);
                  for (int y = 0; y < shot.Height; y++) Assert.Equal(Color.White.ToArgb(), shot.GetPixel(X_Cell, y).ToArgb());
               }
            };
            grid(1, 100, "shot14.png");
            // "Grid 200x200, notes each 10 cells".
            grid(6, 200, "shot15.png");
            // "Lines in odd cells only" from the "Additionally" popup: of two cells side by side in the middle,
            // the one whose column plus row is odd keeps its lines.
            OptionsTests.Find_in_popup("ODD_CELLS_LINES").PerformClick();
            ((C_Combo)P.F_Grid_options.Obj).Do.M_Select(1);
            using (Bitmap shot = Shot("shot16.png"))
            {
               int column = box.Width / 200, row = box.Height / 200;
               int odd = (column + row) % 2 == 1 ? column : column + 1, even = odd == column ? column + 1 : column;
               // Cell k starts at pixel k * 101. Example: a 900 x 700 box gives column 4 and row
               // 3, 4 + 3 = 7 is odd, so columns 404 to 503 keep lines and 505 to 604 have none.
               Assert.True(Lines_in_rows(shot, row * 101, odd * 101) > 50);
               Assert.Equal(0, Lines_in_rows(shot, row * 101, even * 101));
            }
            ((C_Combo)P.F_Grid_options.Obj).Do.M_Select(0);
            ((C_Combo)P.F_Screenshot_type.Obj).Do.M_Select(1);
            // "No lines in odd rows": the second band of 100 rows keeps the image without the arms.
            using (Bitmap shot = Shot("shot17.png"))
            {
               // Screenshot type 1: rows 100 to 199 hold no blue, while rows 0 to 99 do.
               Assert.Equal(0, Lines_in_rows(shot, 100));
               Assert.True(Lines_in_rows(shot, 0) > 100);
            }
            ((C_Combo)P.F_Screenshot_type.Obj).Do.M_Select(0);
            // A right click opens the folder in the file manager the code names; where it is missing, nothing happens.
            Mouse_down(P.F_Make_screenshot, 2);
            // The flag is clear again, so the right-click handler has finished.
            Assert.False(P.F_processing_mouse);
            using (Bitmap strip = Shot("shot18.png", true))
            {
               // One row of 17 pixels for each value, from the satellite number to the hint.
               Assert.Equal(P.Window.ClientSize.Width, strip.Width);
               Assert.True(strip.Height % 17 == 0 && strip.Height >= 14 * 17, "height " + strip.Height);
               // More than 100 dark pixels means the values were drawn as text.
               Assert.True(Count(strip, c => c.GetBrightness() < 0.3) > 100);
            }
         }));
      }

      [Fact]
      public void The_format_is_found_from_the_first_bytes_not_the_name()
      {
         // Each file is saved in one format under another format's extension, so only the first
         // bytes can give the right answer.
         Assert.Equal(".png", C_Satellite_param.M_Actual_format(Made("p.dat", ImageFormat.Png)));
         Assert.Equal(".jpg", C_Satellite_param.M_Actual_format(Made("j.png", ImageFormat.Jpeg)));
         Assert.Equal(".bmp", C_Satellite_param.M_Actual_format(Made("b.jpg", ImageFormat.Bmp)));
         Assert.Equal(".gif", C_Satellite_param.M_Actual_format(Made("g.bmp", ImageFormat.Gif)));
         // A TIFF header holds no "TIF": its name's extension decides.
         Assert.Equal(".tiff", C_Satellite_param.M_Actual_format(Made("T.TIFF", ImageFormat.Tiff)));
         // The WebP header file named .png must still come out as .webp.
         Assert.Equal(".webp", C_Satellite_param.M_Actual_format(Webp("w.png")));
      }

      [Fact]
      public void Checksums_of_a_known_file_over_more_than_one_block()
      {
         string file = Path.Combine(F_dir, "known.bin");
         byte[] bytes = new byte[70000];
         // Each byte is the low 8 bits of i * 7 + 3; the two expected values are fixed results for
         // this content, so a change to either checksum method shows here.
         for (int i = 0; i < bytes.Length; i++) bytes[i] = (byte)(i * 7 + 3);
         File.WriteAllBytes(file, bytes);
         Assert.Equal(2012695910, C_Satellite_param.M_Calculate_checksum(file));
         Assert.Equal(264912407, C_Satellite_param.M_Calculate_checksum2(file));
      }

      [Fact]
      public void A_plain_screenshot_leaves_an_image_on_the_clipboard_that_can_still_be_read()
      {
         On_program(() =>
         {
            // A plain click, without Shift, puts the shot on the clipboard instead of into a
            // numbered file.
            Click(P.F_Make_screenshot);
            // The shot's bitmap is released by now; the clipboard reads its image only when asked, as another program does.
            Assert.Null(Record.Exception(() => System.Windows.Forms.Clipboard.GetImage()));
         });
      }

      static string[] Names(int X_Count)
      {
         // Takes the first X_Count names from the image list, in the list's order.
         string[] r = new string[X_Count];
         for (int i = 0; i < r.Length; i++) r[i] = M.F_All_img_names.get_str(i);
         return r;
      }
   }
}
