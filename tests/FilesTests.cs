/*
 * Exercises the program's file layer: sectioned model files through C_In_file_config, per-program
 * settings in the current user's registry through C_Config, UTF-8 text files, folder listings and
 * byte streams. Each fact gets its own folder under the temp path, made in the constructor after
 * Program_init.Run and removed with everything in it by Dispose, so no fact sees another's files.
 * The settings fact keeps nothing on disk and removes its registry key in a finally block instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using AL4;
using EvviTor;
using Microsoft.Win32;
using Xunit;

namespace GalaxyModel.Tests
{
   /// <summary>Model files (C_In_file_config), settings (C_Config), text files, folder listings and file streams.</summary>
   public class FilesTests : IDisposable
   {
      /// <summary>
      /// The Guid in "N" format is 32 hex digits with no hyphens, so every instance, one per fact,
      /// gets a fresh folder name.
      /// </summary>
      readonly string F_dir = Path.Combine(Path.GetTempPath(), "galaxy-tests-" + Guid.NewGuid().ToString("N"));

      public FilesTests()
      {
         Program_init.Run();
         Directory.CreateDirectory(F_dir);
      }

      /// <summary>
      /// A recursive delete, so files a fact left behind do not stop the folder from going.
      /// </summary>
      public void Dispose() { Directory.Delete(F_dir, true); }

      /// <summary>
      /// The cast throws InvalidCastException if the link holds any other kind of object.
      /// </summary>
      static C_In_file_config Cfg(Ref_obj r) { return (C_In_file_config)r.Obj; }

      [Fact]
      public void A_model_file_written_in_one_batch_reads_back_by_section()
      {
         string path = Path.Combine(F_dir, "model.gal");
         Ref_obj w = C_In_file_config.M_New_write_in_file_config(path, "");
         // While F_No_write is true, sets stay in memory, so the file is still absent at the check
         // below until M_Update runs.
         Cfg(w).Write.F_No_write = true;
         Cfg(w).Do.M_Set_r("Box_width", 2.5);
         Cfg(w).Do.M_Set_i("Count_spirals", 3);
         Cfg(w).Do.M_Set_b("Mirrored", true);
         for (int i = 1; i <= 3; i++)
         {
            // Str of 1.0, 2.0 and 3.0 must give "1", "2" and "3", since the file is expected to
            // hold the header "[1]".
            Cfg(w).Write.F_Section = AL4_system.Str((double)i);
            Cfg(w).Do.M_Set_s("Name", "Arm " + i);
            Cfg(w).Do.M_Set_r("Period", i * 10);
         }
         Assert.False(File.Exists(path));   // nothing is written during the batch
         Cfg(w).Write.F_No_write = false;
         Cfg(w).Do.M_Update();
         // Top-level keys go to line 0, so they come out in reverse order of writing.
         Assert.Equal(new[] { "Mirrored=TRUE", "Count_spirals=3", "Box_width=2.5", "[1]", "Period=10", "Name=Arm 1" },
            File.ReadAllLines(path).Take(6));

         // An empty section name means keys are read from the top level until F_Section is set.
         Ref_obj r = C_In_file_config.M_New_read_in_file_config(path, "");
         Assert.Equal(2.5, Cfg(r).Do.M_Real("Box_width"));
         Assert.Equal(3, Cfg(r).Do.M_Int("Count_spirals"));
         Assert.True(Cfg(r).Do.M_Bool("Mirrored"));
         Assert.False(Cfg(r).Do.M_Present("Name"));   // only in the sections
         Cfg(r).Write.F_Section = "2";
         Assert.Equal("Arm 2", Cfg(r).Do.M_Str("Name"));
         Assert.Equal(20, Cfg(r).Do.M_Real("Period"));
         // An absent key gives an empty string and throws nothing.
         Assert.Equal("", Cfg(r).Do.M_Str("Missing"));

         // Renumbering the sections: reading "8" finds what "2" held.
         ArrayStr names = new DynAStr();
         Cfg(r).Do.M_List_subkeys(names);
         Assert.Equal(3, names.Count);
         // Renaming goes by position: the first listed section becomes "7", the second "8" and the
         // third "9".
         Cfg(r).Do.M_Rename_subkeys(new FixAStr(new[] { "7", "8", "9" }));
         Cfg(r).Write.F_Section = "8";
         Assert.Equal("Arm 2", Cfg(r).Do.M_Str("Name"));
         // A read config changes only in memory.
         Cfg(r).Do.M_Set_s("Name", "changed");
         // The header "[1]" is still in the file, so neither the rename nor the set reached the
         // disk.
         Assert.Contains("[1]", File.ReadAllLines(path));
      }

      [Fact]
      public void Booleans_read_TRUE_and_1_as_true_and_empty_as_the_default()
      {
         string path = Path.Combine(F_dir, "flags.gal");
         // The lines cover TRUE in lower case, 1, an empty value, an unknown word, spaces around
         // "=", and a section key A that must not change the top-level A.
         File.WriteAllLines(path, new[] { "A=true", "B=1", "C=", "D=yes", "E = 7", "[1]", "A=0" });
         Ref_obj r = C_In_file_config.M_New_read_in_file_config(path, "");
         // The default covers both an empty value (C) and an absent key.
         Cfg(r).Write.F_default_bool = true;
         Assert.True(Cfg(r).Do.M_Bool("A"));
         Assert.True(Cfg(r).Do.M_Bool("B"));
         Assert.True(Cfg(r).Do.M_Bool("C"));
         // "yes" is not one of the accepted forms, so it reads as false even though the default is
         // true.
         Assert.False(Cfg(r).Do.M_Bool("D"));
         Assert.True(Cfg(r).Do.M_Bool("missing"));
         Assert.Equal(7, Cfg(r).Do.M_Int("E"));   // the name is trimmed, the value " 7" read as a number
      }

      [Fact]
      public void A_write_outside_a_batch_rewrites_the_file_a_new_section_is_appended_and_a_deleted_one_goes_whole()
      {
         string path = Path.Combine(F_dir, "direct.gal");
         // The writer starts in section "5", so the first key brings the header "[5]" with it.
         Ref_obj w = C_In_file_config.M_New_write_in_file_config(path, "5");
         Cfg(w).Do.M_Set_s("Name", "x");
         // A second set of the same key replaces its line and does not add one, so the file holds
         // a single Name line.
         Cfg(w).Do.M_Set_s("Name", "y");
         Assert.Equal(new[] { "[5]", "Name=y" }, File.ReadAllLines(path));

         // The named section goes, header and keys; the current one and those after it stay.
         Cfg(w).Write.F_Section = "6";
         Cfg(w).Do.M_Set_s("Name", "z");
         Cfg(w).Write.F_Section = "7";
         Cfg(w).Do.M_Set_s("Name", "w");
         Cfg(w).Do.M_Delete_subkey("6");
         Assert.Equal(new[] { "[5]", "Name=y", "[7]", "Name=w" }, File.ReadAllLines(path));
      }

      [Fact]
      public void Settings_are_kept_per_program_and_a_read_store_refuses_writes()
      {
         // The settings land under HKCU\Software\GalaxyModel-tests; false lets the cleanup pass
         // even if the key was never made.
         const string app = "GalaxyModel-tests";
         try
         {
            // The 0 and "sizes" arguments pick the store; the read with "other" below finds none
            // of these values.
            Ref_obj w = C_Config.M_New_write_config(app, 0, "sizes");
            ((C_Config)w.Obj).Do.M_Set_s("POS_0", "10 20 300 400");
            ((C_Config)w.Obj).Do.M_Set_i("SCREENSHOT_SCALE", 150);
            ((C_Config)w.Obj).Do.M_Set_r("LINE_WIDTH", 1.5);

            Ref_obj r = C_Config.M_New_read_config(app, 0, "sizes");
            C_Config c = (C_Config)r.Obj;
            Assert.Equal("10 20 300 400", c.Do.M_Str("POS_0"));
            Assert.Equal(150, c.Do.M_Int("SCREENSHOT_SCALE"));
            Assert.Equal(1.5, c.Do.M_Real("LINE_WIDTH"));
            Assert.False(c.Do.M_Present("POS_1"));
            // A store opened for reading ignores the set, so the next check still sees the old
            // value.
            c.Do.M_Set_s("POS_0", "0 0 1 1");
            Assert.Equal("10 20 300 400", c.Do.M_Str("POS_0"));
            Assert.False(((C_Config)C_Config.M_New_read_config(app, 0, "other").Obj).Do.M_Present("POS_0"));
         }
         finally
         {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + app, false);
         }
      }

      [Fact]
      public void Text_files_keep_non_ASCII_text_in_UTF8_and_a_missing_file_gives_no_lines()
      {
         string path = Path.Combine(F_dir, "text.txt");
         DynAStr lines = new DynAStr();
         lines.Add("Zoë Ångström");
         lines.Add("галактика 銀河");
         C_Text_file.M_To_text_file(lines, path, 2);
         // The file is read back with a UTF-8 encoding that has no byte order mark, and every line
         // ends in CRLF, the last one included.
         Assert.Equal("Zoë Ångström\r\nгалактика 銀河\r\n", File.ReadAllText(path, new UTF8Encoding(false)));

         DynAStr back = new DynAStr();
         // "old" is put in first to show that reading replaces the list's contents: the count
         // afterwards is 2, not 3.
         back.Add("old");
         C_Text_file.M_From_text_file(back, path, 2);
         Assert.Equal(new[] { "Zoë Ångström", "галактика 銀河" }, new[] { back.get_str(0), back.get_str(1) });
         Assert.Equal(2, back.Count);
         // A missing file empties the list and throws nothing.
         C_Text_file.M_From_text_file(back, Path.Combine(F_dir, "none.txt"), 2);
         Assert.Equal(0, back.Count);
      }

      [Fact]
      public void A_folder_lists_its_files_by_name_or_by_pattern()
      {
         foreach (string name in new[] { "German_DE.lng", "English_EN.lng", "notes.txt" }) File.WriteAllText(Path.Combine(F_dir, name), "");
         // A folder named like a language file shows that folders are left out of both listings.
         Directory.CreateDirectory(Path.Combine(F_dir, "sub.lng"));
         DynAStr all = new DynAStr();
         // With a trailing separator every file in the folder is listed, in name order: English
         // before German.
         C_File_path.M_Get_cat(all, C_String_functions.M_Trailing_slash(F_dir));
         Assert.Equal(new[] { "English_EN.lng", "German_DE.lng", "notes.txt" }, new[] { all.get_str(0), all.get_str(1), all.get_str(2) });
         Assert.Equal(3, all.Count);
         DynAStr lng = new DynAStr();
         // The pattern keeps only the two .lng files; the sub.lng folder is not counted.
         C_File_path.M_Get_cat(lng, Path.Combine(F_dir, "*.lng"));
         Assert.Equal(2, lng.Count);
         Assert.Equal("English_EN", C_File_path.M_Change_ext(lng.get_str(0), ""));
      }

      [Fact]
      public void A_write_stream_reads_back_what_it_wrote_from_a_position()
      {
         string path = Path.Combine(F_dir, "3d-0.tmp");
         Ref_obj s = C_File_stream.M_Write_file_stream(path, true);
         DynAByte row = new DynAByte();
         // set_byte at index i grows the dynamic array, so the row holds the bytes 1 to 6.
         for (int i = 0; i < 6; i++) row.set_byte(i, (byte)(i + 1));
         ((C_File_stream)s.Obj).Do.M_Save_bytes(row);
         ((C_File_stream)s.Obj).Do.M_Set_pos(C_Long_int.M_To_long_from_int(2), 0);
         FixAByte buffer = new FixAByte(3);
         // The read gives the number of bytes taken, here the buffer's full length of 3.
         Assert.Equal(3, ((C_File_stream)s.Obj).Do.M_Read_bytes(buffer));
         Assert.Equal(new byte[] { 3, 4, 5 }, new[] { buffer.get_byte(0), buffer.get_byte(1), buffer.get_byte(2) });
         Assert.Equal(6, C_Long_int.M_To_int(((C_File_stream)s.Obj).Do.M_Size()));
         // Dropping the last link closes the file; otherwise File.Delete would fail on the open
         // handle.
         s.Ref_dec_hard();   // the last link closes the file
         File.Delete(path);
         // A read stream on a file that no longer exists gives a none link, not an exception.
         Assert.True(AL4_system.Is_none(C_File_stream.M_Read_file_stream(path)));
      }
   }
}
