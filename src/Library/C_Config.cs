/*
 * Keeps named settings for one program under the current user's registry key
 * Software\<app>[\<subkey>], as strings, integers, reals, booleans and raw bytes.
 * M_New_read_config and M_New_write_config fill in the path and the read switch, then construct
 * the object. Every typed getter and setter funnels into M_Value_s, which opens the key, reads the
 * old value and stores the new one only when allowed and different. Each call opens and disposes
 * its own RegistryKey, so no key stays open between calls. The NONE and dummy stores read empty
 * values and never write.
 */
using System.Globalization;
using System.Text;
using Microsoft.Win32;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods of C_Config, a store of named settings. This one keeps them in the registry of the
   /// current user under Software\<app>\<subkey> (area 0); C_In_file_config keeps them in a text file.
   /// </summary>
   public class Methods_C_Config : AL4.Methods_AL4_object
   {
      public Methods_C_Config(C_Config obj_this) { This_obj = obj_this; }
      public Methods_C_Config() : base() { }
      public C_Config THIS { get { if (This_obj == null) { return C_Config.NoneObj_C_Config; } else return (C_Config)This_obj; } }

      /// <summary>The registry key of this store, or null when it is missing and X_Create is false.</summary>
      RegistryKey Open_key(bool X_Create)
      {
         // CreateSubKey creates every missing key on the path and opens it for writing. OpenSubKey
         // opens read-only and gives null when the path is absent; each caller that passes false
         // checks for that null.
         return X_Create ? Registry.CurrentUser.CreateSubKey(THIS.F_Path) : Registry.CurrentUser.OpenSubKey(THIS.F_Path);
      }

      /// <summary>
      /// Reads the value X_Name ("" when missing) and, when X_Set is true and the store is not
      /// read-only, stores X_New in its place at once. The old value is returned.
      /// </summary>
      public virtual string M_Value_s(string X_Name, string X_New, bool X_Set)
      {
         string Result = "";
         bool present = false;
         using (RegistryKey key = Open_key(false))
         {
            // A missing key and a missing value both leave present false and Result "".
            object value = key == null ? null : key.GetValue(X_Name);
            present = value != null;
            // Non-string registry values such as DWORDs become text with the invariant culture, so
            // a DWORD 5 reads as "5" in any locale.
            if (present) Result = System.Convert.ToString(value, CultureInfo.InvariantCulture);
         }
         // Writes only when asked, when the store is writable, and when the value is missing or
         // differs. Setting "Blue" over a stored "Blue" touches nothing, while setting "" over a
         // missing value still creates an empty string.
         if (X_Set && !THIS.F_Read && !(present && Result == X_New))
         {
            // The key is opened for writing only here, after the read key has been disposed, and
            // CreateSubKey makes the path if it was missing.
            using (RegistryKey key = Open_key(true)) key.SetValue(X_Name, X_New);
         }
         return Result;
      }

      public virtual long M_Value_i(string X_Name, long X_New, bool X_Set)
      {
         // Converts through text both ways, so an integer setting is stored as a string value
         // rather than a DWORD. The number returned is the old value parsed by AL4_system.Int.
         return AL4_system.Int(THIS.Do.M_Value_s(X_Name, AL4_system.Str((double)X_New), X_Set));
      }

      /// <summary>"TRUE" or "1" in any case read as true, an empty or missing value as F_default_bool, anything else as false.</summary>
      public virtual bool M_Value_b(string X_Name, bool X_New, bool X_Set)
      {
         // Upper-casing lets "true", "True" and "TRUE" all match. The old value is read before
         // X_New is stored, so the result reflects what was there before the call.
         string value = C_String_functions.M_Upper(THIS.Do.M_Value_s(X_Name, AL4_system.Str(X_New), X_Set));
         // An empty stored string counts as missing here, so a value set to "" also reads as
         // F_default_bool.
         if (value == "") return THIS.F_default_bool;
         return value == "TRUE" || value == "1";
      }

      public virtual double M_Value_r(string X_Name, double X_New, bool X_Set)
      {
         return C_Mathematics.M_Real(THIS.Do.M_Value_s(X_Name, AL4_system.Str(X_New), X_Set));
      }

      public virtual bool M_Present(string X_Name)
      {
         using (RegistryKey key = Open_key(false)) return key != null && key.GetValue(X_Name) != null;
      }

      public virtual void M_List_values(ArrayStr X_List)
      {
         // Names are appended to X_List without clearing it first, and an absent key adds nothing.
         using (RegistryKey key = Open_key(false))
            if (key != null) foreach (string name in key.GetValueNames()) X_List.Add(name);
      }

      public virtual void M_Delete_value(string X_Name)
      {
         if (THIS.F_Read) return;
         // Passing false to DeleteValue makes a missing value a no-op. Open_key(true) creates the
         // store's key if it did not yet exist.
         using (RegistryKey key = Open_key(true)) key.DeleteValue(X_Name, false);
      }

      public virtual void M_List_subkeys(ArrayStr X_List)
      {
         using (RegistryKey key = Open_key(false))
            if (key != null) foreach (string name in key.GetSubKeyNames()) X_List.Add(name);
      }

      public virtual void M_Delete_subkey(string X_Name)
      {
         if (THIS.F_Read) return;
         // Removes the subkey with everything below it; a missing subkey is ignored because the
         // second argument is false.
         using (RegistryKey key = Open_key(true)) key.DeleteSubKeyTree(X_Name, false);
      }

      /// <summary>A binary value as a string of its bytes, one character a byte.</summary>
      public virtual string M_Binary(string X_Name)
      {
         // Only byte-array values qualify; a string or DWORD value, a missing value or a missing
         // key gives "".
         using (RegistryKey key = Open_key(false))
            return key != null && key.GetValue(X_Name) is byte[] bytes ? Encoding.GetEncoding(28591).GetString(bytes) : "";
      }

      /// <summary>
      /// These shortcuts call through THIS.Do, so on the NONE store they reach the do-nothing
      /// overrides. The getters pass X_Set false, so reading never writes, and the setters drop the
      /// old value the core method returns.
      /// </summary>
      public string M_Str(string X_Name) { return THIS.Do.M_Value_s(X_Name, "", false); }
      public long M_Int(string X_Name) { return THIS.Do.M_Value_i(X_Name, 0, false); }
      public double M_Real(string X_Name) { return THIS.Do.M_Value_r(X_Name, 0, false); }
      public bool M_Bool(string X_Name) { return THIS.Do.M_Value_b(X_Name, false, false); }
      public void M_Set_s(string X_Name, string X_Value) { THIS.Do.M_Value_s(X_Name, X_Value, true); }
      public void M_Set_i(string X_Name, long X_Value) { THIS.Do.M_Value_i(X_Name, X_Value, true); }
      public void M_Set_r(string X_Name, double X_Value) { THIS.Do.M_Value_r(X_Name, X_Value, true); }
      public void M_Set_b(string X_Name, bool X_Value) { THIS.Do.M_Value_b(X_Name, X_Value, true); }
   }

   /// <summary>
   /// A store of named settings, opened for reading or for writing.
   /// </summary>
   public partial class C_Config : AL4.AL4_object
   {
      public long F_Handle;
      public string F_Name = "";
      public string F_Path = "";
      public long F_Area;
      public bool F_Read;
      public bool F_Can_create;
      public bool F_default_bool;
      public static int First_localize_item_C_Config = (0);
      public static C_Config NoneObj_C_Config;
      public static C_Config DummyObj_C_Config;

      public static AL4.Ref_obj New()
      {
         C_Config Result = new C_Config();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Config Result)
      {
         Result.F_Handle = 0;
         Result.F_Name = "";
         Result.F_Path = "";
         Result.F_Area = 0;
         Result.F_Read = false;
         Result.F_Can_create = false;
         Result.F_default_bool = false;
      }
      public static void Do_init_fields_not_simple(C_Config Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Config Result = new C_Config();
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
      public static void init_class_C_Config()
      {
         NoneObj_C_Config = (C_Config)New_nofields().Obj; NoneObj_C_Config.hard_link.Count = -1;
         NoneObj_C_Config.Is_NONE_object = true;
         DummyObj_C_Config = (C_Config)New_nofields().Obj;
         NoneObj_C_Config.write = DummyObj_C_Config;
         NoneObj_C_Config.DO = new Noneclass_C_Config(NoneObj_C_Config);
         DummyObj_C_Config.DO = new Noneclass_C_Config(DummyObj_C_Config);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Config.hard_link; }
      public new Methods_C_Config Do { get { return (Methods_C_Config)DO; } }
      public new C_Config Write { get { return (C_Config)write; } set { write = value; } }
      public C_Config() : base()
      {
         DO = new Methods_C_Config(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      static AL4.Ref_obj New_config(string X_App, long X_Area, string X_Subkey, bool X_Read)
      {
         // Starts from the NONE link and assigns the new object to it as a hard reference. The
         // fields are then set through write, so they hold their final values when CONSTRUCT runs.
         AL4.Ref_obj Result = NoneObj_C_Config.hard_link; AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
         ((C_Config)Result.Obj.write).F_Name = X_App;
         ((C_Config)Result.Obj.write).F_Area = X_Area;
         ((C_Config)Result.Obj.write).F_Path = @"Software\" + X_App + (X_Subkey == "" ? "" : @"\" + X_Subkey);
         ((C_Config)Result.Obj.write).F_Read = X_Read;
         ((C_Config)Result.Obj.write).F_Can_create = !X_Read;
         ((C_Config)Result.Obj).Do.CONSTRUCT();
         return Result;
      }

      /// <summary>The settings of program X_App under X_Subkey ("" for the top), read only; holds one reference.</summary>
      public static AL4.Ref_obj M_New_read_config(string X_App, long X_Area, string X_Subkey)
      {
         // For X_App "Notes" and X_Subkey "" the path is Software\Notes; with X_Subkey "Recent" it
         // is Software\Notes\Recent.
         return New_config(X_App, X_Area, X_Subkey, true);
      }

      /// <summary>The same settings opened for writing; each change is stored at once.</summary>
      public static AL4.Ref_obj M_New_write_config(string X_App, long X_Area, string X_Subkey)
      {
         return New_config(X_App, X_Area, X_Subkey, false);
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy stores: nothing is read or written.
   /// </summary>
   public class Noneclass_C_Config : Methods_C_Config
   {
      public Noneclass_C_Config(EvviTor.C_Config obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      /// <summary>
      /// Each override returns its type's empty value and ignores X_Set, so no registry key is
      /// opened or created. M_Value_b here gives false whatever F_default_bool holds.
      /// </summary>
      public override string M_Value_s(string X_Name, string X_New, bool X_Set) { return ""; }
      public override long M_Value_i(string X_Name, long X_New, bool X_Set) { return 0; }
      public override bool M_Value_b(string X_Name, bool X_New, bool X_Set) { return false; }
      public override double M_Value_r(string X_Name, double X_New, bool X_Set) { return 0; }
      public override bool M_Present(string X_Name) { return false; }
      public override void M_List_values(ArrayStr X_List) { }
      public override void M_Delete_value(string X_Name) { }
      public override void M_List_subkeys(ArrayStr X_List) { }
      public override void M_Delete_subkey(string X_Name) { }
      public override string M_Binary(string X_Name) { return ""; }
   }
}
