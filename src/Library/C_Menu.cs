/*
 * Builds and reads the text of popup menu definitions, and sets up the AL4 object scaffolding for
 * C_Menu and C_Long_operation. The M_ helpers return plain strings that callers join into one
 * definition, and Parse reads one item line of that text back into an Item. For each class, New
 * creates an object with a hard and a weak link and runs both field initialisers, while
 * New_nofields skips the initialisers. init_class builds the class's NONE and dummy objects and
 * gives them a Noneclass method set. It must run before THIS falls back to the NONE object and
 * before NONE_obj_instance is called, because both read the static field it fills.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Menu.
   /// </summary>
   public class Methods_C_Menu : AL4.Methods_AL4_object
   {
      public Methods_C_Menu(C_Menu obj_this) { This_obj = obj_this; }
      public Methods_C_Menu() : base() { }
      /// <summary>
      /// When This_obj is unset, THIS falls back to NoneObj_C_Menu, and that field stays null until
      /// init_class_C_Menu has run.
      /// </summary>
      public new C_Menu THIS { get { if (This_obj == null) { return C_Menu.NoneObj_C_Menu; } else return (C_Menu)This_obj; } }
   }


   /// <summary>
   /// Popup menu definitions: one line an item, "alias:caption", with "*" before it for a check mark, "~" for a disabled item and a tab and a key after it; "(" after an item opens its submenu, ")" closes it, "-" is a separator.
   /// </summary>
   public partial class C_Menu : AL4.AL4_object
   {
      public static int First_localize_item_C_Menu = (0);
      public static C_Menu NoneObj_C_Menu;
      public static C_Menu DummyObj_C_Menu;
      /// <summary>
      /// Ends each item with CR LF so items can be joined one after another; M_Item("save", "Save")
      /// returns "save:Save\r\n". Parse splits at the first colon, so a caption may hold colons but
      /// a colon in the alias would move the split.
      /// </summary>
      public static string M_Item(string X_Alias, string X_Caption) { return X_Alias + ":" + X_Caption + "\r\n"; }
      /// <summary>
      /// Prefixes stack at the front of the item, and Parse accepts them in any order, so
      /// M_Checked(M_Disabled(x, true), true) puts "*~" before the item and both flags come back
      /// set.
      /// </summary>
      public static string M_Checked(string X_Item, bool X_Checked) { return (X_Checked ? "*" : "") + X_Item; }
      public static string M_Disabled(string X_Item, bool X_Disabled) { return (X_Disabled ? "~" : "") + X_Item; }
      /// <summary>Shows X_Key beside the item; the key itself is handled by the form.</summary>
      public static string M_Hotkey(string X_Item, string X_Key) { return X_Item.TrimEnd('\r', '\n') + "\t" + X_Key + "\r\n"; }
      /// <summary>Lines made elsewhere ("alias:caption" each), put in as they are.</summary>
      public static string M_Custom(string X_Lines) { return X_Lines; }

      /// <summary>
      /// Hotkey starts as an empty string, so an item without a tab gets "" rather than null; Parse
      /// always assigns Alias and Caption.
      /// </summary>
      internal class Item { public string Alias, Caption, Hotkey = ""; public bool Checked, Disabled; }
      /// <summary>One item line of a definition.</summary>
      internal static Item Parse(string X_Line)
      {
         Item r = new Item();
         // Strips leading "*" and "~" one character at a time: each "*" sets Checked and each "~"
         // sets Disabled. A repeated prefix only sets the same flag again, and the loop stops at
         // the first other character or when the line runs out.
         for (; X_Line.Length > 0 && (X_Line[0] == '*' || X_Line[0] == '~'); X_Line = X_Line.Substring(1))
            if (X_Line[0] == '*') r.Checked = true; else r.Disabled = true;
         // The hotkey is cut off before the colon is searched for, so a colon inside the key text
         // is never taken as the separator. For example, "*save:Save file\tCtrl+S" leaves
         // "save:Save file", with Hotkey "Ctrl+S" and Checked set.
         int tab = X_Line.IndexOf('\t');
         if (tab >= 0) { r.Hotkey = X_Line.Substring(tab + 1); X_Line = X_Line.Substring(0, tab); }
         int colon = X_Line.IndexOf(':');
         // Without a colon the whole remaining text becomes both the alias and the caption, so an
         // empty line gives "" for both.
         r.Alias = colon < 0 ? X_Line : X_Line.Substring(0, colon);
         // Only the caption is trimmed, so spaces after the colon are dropped while any spaces
         // around the alias are kept.
         r.Caption = colon < 0 ? X_Line : X_Line.Substring(colon + 1).Trim();
         return r;
      }

      public static AL4.Ref_obj New()
      {
         C_Menu Result = new C_Menu();
         // The hard link is created with 0 and the weak link with 1; New_nofields passes 2 for the
         // hard link instead.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         // The object becomes its own Write target; only the NONE object is given another target,
         // in init_class_C_Menu.
         Result.Write = Result;
         // The constructor pointed the methods object at this; from here on it points at the
         // object reached through the weak link.
         Result.Do.This_obj = Result.weak_link.Obj;
         // Both initialisers are empty for C_Menu, but New still calls them, simple fields first.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Menu Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Menu Result)
      {
      }
      /// <summary>
      /// Links the object exactly as New does but runs neither field initialiser; init_class_C_Menu
      /// builds the NONE and dummy objects with it.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Menu Result = new C_Menu();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      /// <summary>
      /// Owned_by is called only after New has fully set up the object, and the hard link from New
      /// is what the caller gets back.
      /// </summary>
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Menu()
      {
         // The NONE object's hard link count is set to -1, a value that New never gives.
         NoneObj_C_Menu = (C_Menu)New_nofields().Obj; NoneObj_C_Menu.hard_link.Count = -1;
         NoneObj_C_Menu.Is_NONE_object = true;
         // The dummy is created before the next line so that the NONE object's Write can return
         // the dummy instead of the NONE object itself.
         DummyObj_C_Menu = (C_Menu)New_nofields().Obj;
         NoneObj_C_Menu.write = DummyObj_C_Menu;
         // Replacing DO swaps out the Methods_C_Menu that the constructor made, so Erase on the
         // NONE or dummy object does nothing; the Do cast still succeeds because Noneclass_C_Menu
         // derives from Methods_C_Menu.
         NoneObj_C_Menu.DO = new Noneclass_C_Menu(NoneObj_C_Menu);
         DummyObj_C_Menu.DO = new Noneclass_C_Menu(DummyObj_C_Menu);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Menu.hard_link; }
      public new Methods_C_Menu Do { get { return (Methods_C_Menu)DO; } }
      public new C_Menu Write { get { return (C_Menu)write; } set { write = value; } }
      public C_Menu() : base()
      {
         DO = new Methods_C_Menu(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Menu objects.
   /// </summary>
   public class Noneclass_C_Menu : Methods_C_Menu
   {
      public Noneclass_C_Menu(EvviTor.C_Menu obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }


   /// <summary>
   /// Methods object for C_Long_operation.
   /// </summary>
   public class Methods_C_Long_operation : AL4.Methods_AL4_object
   {
      public Methods_C_Long_operation(C_Long_operation obj_this) { This_obj = obj_this; }
      public Methods_C_Long_operation() : base() { }
      public new C_Long_operation THIS { get { if (This_obj == null) { return C_Long_operation.NoneObj_C_Long_operation; } else return (C_Long_operation)This_obj; } }
      /// <summary>An operation is going on: the wait cursor shows, and the waiting events run (a press may cancel the operation).</summary>
      public virtual void M_Indicate(bool X_On)
      {
         // The cursor is set on every call: the wait cursor for true, the default cursor for
         // false.
         System.Windows.Forms.Cursor.Current = X_On ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default;
         // DoEvents runs only when turning on. It processes pending window messages, so other
         // handlers, including one that cancels, can run in the middle of the caller's operation,
         // and callers must expect to be re-entered here.
         if (X_On) System.Windows.Forms.Application.DoEvents();
      }
      /// <summary>The stage X_Stage is X_Percent done.</summary>
      public virtual void M_in_progress(string X_Stage, double X_Percent)
      {
         // Stage and percent are ignored. The call goes through THIS.Do so that the object's own
         // method set decides what happens, and an unset This_obj reaches the NONE object, whose
         // M_Indicate does nothing.
         THIS.Do.M_Indicate(true);
      }
   }


   /// <summary>
   /// The long-operation indicator of a form (C_Form.M_Long_operation).
   /// </summary>
   public partial class C_Long_operation : AL4.AL4_object
   {
      public static int First_localize_item_C_Long_operation = (0);
      public static C_Long_operation NoneObj_C_Long_operation;
      public static C_Long_operation DummyObj_C_Long_operation;
      /// <summary>
      /// Set by New to C_Form's NONE hard link; New_nofields leaves it null, so the NONE and dummy
      /// objects carry no form reference.
      /// </summary>
      public Ref_obj F_Form_;

      public static AL4.Ref_obj New()
      {
         C_Long_operation Result = new C_Long_operation();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Long_operation Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Long_operation Result)
      {
         // Reads C_Form.NoneObj_C_Form, so C_Form's class initialisation must run before
         // C_Long_operation.New, or this line throws NullReferenceException.
         Result.F_Form_ = C_Form.NoneObj_C_Form.hard_link;
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Long_operation Result = new C_Long_operation();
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
      public static void init_class_C_Long_operation()
      {
         // NONE is built with New_nofields, so it skips the F_Form_ assignment above, and its hard
         // link count is set to -1.
         NoneObj_C_Long_operation = (C_Long_operation)New_nofields().Obj; NoneObj_C_Long_operation.hard_link.Count = -1;
         NoneObj_C_Long_operation.Is_NONE_object = true;
         DummyObj_C_Long_operation = (C_Long_operation)New_nofields().Obj;
         // The NONE object's Write now returns the dummy, while New makes every new object its own
         // write target.
         NoneObj_C_Long_operation.write = DummyObj_C_Long_operation;
         // With this method set in place, progress calls on the NONE object neither change the
         // cursor nor pump messages.
         NoneObj_C_Long_operation.DO = new Noneclass_C_Long_operation(NoneObj_C_Long_operation);
         DummyObj_C_Long_operation.DO = new Noneclass_C_Long_operation(DummyObj_C_Long_operation);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Long_operation.hard_link; }
      public new Methods_C_Long_operation Do { get { return (Methods_C_Long_operation)DO; } }
      public new C_Long_operation Write { get { return (C_Long_operation)write; } set { write = value; } }
      public C_Long_operation() : base()
      {
         DO = new Methods_C_Long_operation(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Long_operation objects.
   /// </summary>
   public class Noneclass_C_Long_operation : Methods_C_Long_operation
   {
      public Noneclass_C_Long_operation(EvviTor.C_Long_operation obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      /// <summary>
      /// Empty so that the NONE and dummy objects never touch the cursor or call DoEvents.
      /// </summary>
      public override void M_Indicate(bool X_On) { }
      public override void M_in_progress(string X_Stage, double X_Percent) { }
   }
}
