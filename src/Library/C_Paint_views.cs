/*
 * Defines four paint classes (lines, table, tabs, tree) on the AL4 object model, plus four nested
 * structures: column, drawing item and table row inside the table, and tree node inside the tree.
 * Each paint class pairs with a methods object reached through Do, and with a Noneclass variant
 * that is installed on its shared NONE and dummy objects. Creation runs New → constructor (builds
 * the methods object) → link wiring → the two field-initialiser hooks, and hands back the hard
 * Ref_obj rather than the object. Each init_class_ method must run before THIS or
 * NONE_obj_instance is used, because both read a static NONE field that stays null until then.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Paint_lines.
   /// </summary>
   public class Methods_C_Paint_lines : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Binds This_obj straight to the object; New then overwrites it with the weak link's Obj, so
      /// objects made through New end up reaching themselves via the weak link.
      /// </summary>
      public Methods_C_Paint_lines(C_Paint_lines obj_this) { This_obj = obj_this; }
      /// <summary>
      /// Leaves This_obj as the base constructor sets it; if that is null, THIS falls back to the
      /// NONE object.
      /// </summary>
      public Methods_C_Paint_lines() : base() { }
      /// <summary>
      /// Returns NoneObj_C_Paint_lines when This_obj is null, so callers get the shared placeholder
      /// instead of null; before init_class_C_Paint_lines runs, that fallback is itself null. The
      /// cast throws InvalidCastException if This_obj holds some other type.
      /// </summary>
      public C_Paint_lines THIS { get { if (This_obj == null) { return C_Paint_lines.NoneObj_C_Paint_lines; } else return (C_Paint_lines)This_obj; } }
   }

   /// <summary>
   /// Painted line views; only Main's initialisation names it.
   /// </summary>
   public partial class C_Paint_lines : AL4.AL4_object
   {
      /// <summary>
      /// Set to 0 here; nothing in this file changes it.
      /// </summary>
      public static int First_localize_item_C_Paint_lines = (0);
      /// <summary>
      /// Shared placeholder built by init_class_C_Paint_lines: flagged Is_NONE_object, hard-link
      /// Count forced to -1, writes redirected to the dummy, and methods swapped for
      /// Noneclass_C_Paint_lines.
      /// </summary>
      public static C_Paint_lines NoneObj_C_Paint_lines;
      /// <summary>
      /// Target of writes aimed at the NONE object, so code that writes through NoneObj.Write
      /// changes this object instead.
      /// </summary>
      public static C_Paint_lines DummyObj_C_Paint_lines;

      /// <summary>
      /// Order matters. The links must exist before Do.This_obj is read from weak_link.Obj, and
      /// both hooks run last so they see a fully wired object. Callers get the hard Ref_obj and
      /// reach the object through its Obj.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_Paint_lines Result = new C_Paint_lines();
         // The hard link gets 0 here but 2 in New_nofields; the weak link gets 1 in both.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         // Every object starts writing to itself; only init_class redirects the NONE object's
         // write to the dummy.
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         // Both hooks are empty in this class, so New differs from New_nofields only in the hard
         // link's second argument and in calling these hooks.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Paint_lines Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Paint_lines Result)
      {
      }
      /// <summary>
      /// Same wiring as New but skips both hooks; init_class uses it to build the NONE and dummy
      /// objects.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Paint_lines Result = new C_Paint_lines();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      /// <summary>
      /// Runs the full New, then passes owner unchanged to Owned_by. What happens with a null or
      /// NONE owner is decided by Owned_by.
      /// </summary>
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      /// <summary>
      /// Call once before any THIS or NONE_obj_instance access. A second call replaces both
      /// statics, while references already handed out keep the old objects.
      /// </summary>
      public static void init_class_C_Paint_lines()
      {
         // Count is overwritten with -1 after New_nofields has already built the link with 2.
         NoneObj_C_Paint_lines = (C_Paint_lines)New_nofields().Obj; NoneObj_C_Paint_lines.hard_link.Count = -1;
         NoneObj_C_Paint_lines.Is_NONE_object = true;
         DummyObj_C_Paint_lines = (C_Paint_lines)New_nofields().Obj;
         // Sets the lowercase field directly, so the Write getter on the NONE object returns the
         // dummy.
         NoneObj_C_Paint_lines.write = DummyObj_C_Paint_lines;
         // The NONE and dummy objects both get a Noneclass method set whose Erase does nothing.
         // Its constructor binds This_obj to the object itself rather than to a weak link's Obj.
         NoneObj_C_Paint_lines.DO = new Noneclass_C_Paint_lines(NoneObj_C_Paint_lines);
         DummyObj_C_Paint_lines.DO = new Noneclass_C_Paint_lines(DummyObj_C_Paint_lines);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException if init_class_C_Paint_lines has not run, because
      /// NoneObj_C_Paint_lines is still null.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Paint_lines.hard_link; }
      /// <summary>
      /// Hides the base Do and casts DO. The cast also succeeds for NONE and dummy objects, because
      /// Noneclass_C_Paint_lines derives from Methods_C_Paint_lines.
      /// </summary>
      public new Methods_C_Paint_lines Do { get { return (Methods_C_Paint_lines)DO; } }
      /// <summary>
      /// The getter casts the base field, so setting write to an object of another type makes later
      /// reads throw InvalidCastException.
      /// </summary>
      public new C_Paint_lines Write { get { return (C_Paint_lines)write; } set { write = value; } }
      /// <summary>
      /// DO is created here, before New sets any links, so Result.Do is already non-null when New
      /// assigns its This_obj.
      /// </summary>
      public C_Paint_lines() : base()
      {
         DO = new Methods_C_Paint_lines(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Paint_lines objects.
   /// </summary>
   public class Noneclass_C_Paint_lines : Methods_C_Paint_lines
   {
      /// <summary>
      /// Passes the object to the base constructor, which stores it directly in This_obj.
      /// </summary>
      public Noneclass_C_Paint_lines(EvviTor.C_Paint_lines obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty override, so Erase on the NONE or dummy object returns without acting.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_Paint_table.
   /// </summary>
   public class Methods_C_Paint_table : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Same binding as the lines methods object; New later replaces This_obj with the table's
      /// weak-link Obj.
      /// </summary>
      public Methods_C_Paint_table(C_Paint_table obj_this) { This_obj = obj_this; }
      public Methods_C_Paint_table() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_Paint_table when This_obj is null; that fallback is null until
      /// init_class_C_Paint_table has run.
      /// </summary>
      public C_Paint_table THIS { get { if (This_obj == null) { return C_Paint_table.NoneObj_C_Paint_table; } else return (C_Paint_table)This_obj; } }
   }

   /// <summary>
   /// Painted tables; only Main's initialisation names it.
   /// </summary>
   public partial class C_Paint_table : AL4.AL4_object
   {
      public static int First_localize_item_C_Paint_table = (0);
      /// <summary>
      /// Shared table placeholder, flagged Is_NONE_object with hard-link Count -1, which redirects
      /// writes to DummyObj_C_Paint_table.
      /// </summary>
      public static C_Paint_table NoneObj_C_Paint_table;
      public static C_Paint_table DummyObj_C_Paint_table;

      /// <summary>
      /// Same sequence as the lines factory: links first, then Write and Do.This_obj, then the two
      /// empty hooks. It returns the hard link.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_Paint_table Result = new C_Paint_table();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Paint_table Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Paint_table Result)
      {
      }
      /// <summary>
      /// Skips the hooks and builds the hard link with 2 instead of 0.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Paint_table Result = new C_Paint_table();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      /// <summary>
      /// Full New followed by Owned_by(owner) on the new table.
      /// </summary>
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      /// <summary>
      /// Must run before THIS or NONE_obj_instance on tables. It does not call the init_class
      /// methods of the nested structures, which have their own.
      /// </summary>
      public static void init_class_C_Paint_table()
      {
         NoneObj_C_Paint_table = (C_Paint_table)New_nofields().Obj; NoneObj_C_Paint_table.hard_link.Count = -1;
         NoneObj_C_Paint_table.Is_NONE_object = true;
         DummyObj_C_Paint_table = (C_Paint_table)New_nofields().Obj;
         NoneObj_C_Paint_table.write = DummyObj_C_Paint_table;
         // Only the outer class swaps DO; the nested structures have no methods object to replace.
         NoneObj_C_Paint_table.DO = new Noneclass_C_Paint_table(NoneObj_C_Paint_table);
         DummyObj_C_Paint_table.DO = new Noneclass_C_Paint_table(DummyObj_C_Paint_table);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException before init_class_C_Paint_table has run.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Paint_table.hard_link; }
      public new Methods_C_Paint_table Do { get { return (Methods_C_Paint_table)DO; } }
      public new C_Paint_table Write { get { return (C_Paint_table)write; } set { write = value; } }
      /// <summary>
      /// Builds the methods object ahead of New's link wiring, so Do is usable inside New.
      /// </summary>
      public C_Paint_table() : base()
      {
         DO = new Methods_C_Paint_table(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// A table column; only Main's initialisation names it.
      /// </summary>
      public class St_column : Structure_any
      {
         /// <summary>
         /// Placeholder column built by init_class_St_column, flagged NONE with hard-link Count -1.
         /// </summary>
         public static St_column NoneObj_St_column;
         public static St_column DummyObj_St_column;
         /// <summary>
         /// Unlike the outer classes, this is not marked new; the getter casts the base write
         /// field.
         /// </summary>
         public St_column Write { get { return (St_column)write; } set { write = value; } }
         /// <summary>
         /// Both links get 1, and no methods object is wired, since Structure_any here has no Do.
         /// Returns the hard link after the empty hooks.
         /// </summary>
         public static Ref_obj New()
         {
            St_column Result = new St_column();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_column Result)
         {
         }
         public static void Do_init_fields_not_simple(St_column Result)
         {
         }
         /// <summary>
         /// Builds links exactly as New does and only skips the hooks, unlike the outer classes,
         /// whose New_nofields uses a different hard-link argument.
         /// </summary>
         public static Ref_obj New_nofields()
         {
            St_column Result = new St_column();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         /// <summary>
         /// Full New, then Owned_by(owner) on the column.
         /// </summary>
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         /// <summary>
         /// Sets up the column's NONE and dummy objects without touching DO. Run it before
         /// NONE_obj_instance is read.
         /// </summary>
         public static void init_class_St_column()
         {
            NoneObj_St_column = (St_column)New_nofields().Obj;
            // Count is forced to -1 after the link was built with 1.
            NoneObj_St_column.hard_link.Count = -1; NoneObj_St_column.Is_NONE_object = true;
            DummyObj_St_column = (St_column)New_nofields().Obj;
            NoneObj_St_column.write = DummyObj_St_column;
         }
         public override AL4_object NONE_base_obj() { return null; }
         /// <summary>
         /// Throws NullReferenceException before init_class_St_column has run.
         /// </summary>
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_column.hard_link; }
      }

      /// <summary>
      /// A table drawing item; only Main's initialisation names it.
      /// </summary>
      public class St_drawing_item : Structure_any
      {
         /// <summary>
         /// Placeholder drawing item; it gets its NONE flag and Count -1 in
         /// init_class_St_drawing_item.
         /// </summary>
         public static St_drawing_item NoneObj_St_drawing_item;
         public static St_drawing_item DummyObj_St_drawing_item;
         public St_drawing_item Write { get { return (St_drawing_item)write; } set { write = value; } }
         /// <summary>
         /// Same shape as the column factory: both links with 1, Write to itself, then the two
         /// empty hooks.
         /// </summary>
         public static Ref_obj New()
         {
            St_drawing_item Result = new St_drawing_item();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_drawing_item Result)
         {
         }
         public static void Do_init_fields_not_simple(St_drawing_item Result)
         {
         }
         /// <summary>
         /// Link setup matches New; only the hooks are skipped.
         /// </summary>
         public static Ref_obj New_nofields()
         {
            St_drawing_item Result = new St_drawing_item();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         /// <summary>
         /// Full New, then Owned_by(owner) on the drawing item.
         /// </summary>
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         /// <summary>
         /// Builds the NONE and dummy drawing items and points the NONE object's write at the
         /// dummy.
         /// </summary>
         public static void init_class_St_drawing_item()
         {
            NoneObj_St_drawing_item = (St_drawing_item)New_nofields().Obj;
            NoneObj_St_drawing_item.hard_link.Count = -1; NoneObj_St_drawing_item.Is_NONE_object = true;
            DummyObj_St_drawing_item = (St_drawing_item)New_nofields().Obj;
            NoneObj_St_drawing_item.write = DummyObj_St_drawing_item;
         }
         public override AL4_object NONE_base_obj() { return null; }
         /// <summary>
         /// Throws NullReferenceException before init_class_St_drawing_item has run.
         /// </summary>
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_drawing_item.hard_link; }
      }

      /// <summary>
      /// A table row; only Main's initialisation names it.
      /// </summary>
      public class St_table_row : Structure_any
      {
         /// <summary>
         /// Placeholder table row, marked NONE with Count -1 by init_class_St_table_row.
         /// </summary>
         public static St_table_row NoneObj_St_table_row;
         public static St_table_row DummyObj_St_table_row;
         public St_table_row Write { get { return (St_table_row)write; } set { write = value; } }
         /// <summary>
         /// Both links get 1, Write points to itself, then the empty hooks run. No methods object
         /// is involved.
         /// </summary>
         public static Ref_obj New()
         {
            St_table_row Result = new St_table_row();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_table_row Result)
         {
         }
         public static void Do_init_fields_not_simple(St_table_row Result)
         {
         }
         /// <summary>
         /// Same links as New, without the hooks.
         /// </summary>
         public static Ref_obj New_nofields()
         {
            St_table_row Result = new St_table_row();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         /// <summary>
         /// Full New, then Owned_by(owner) on the row.
         /// </summary>
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         /// <summary>
         /// Builds the NONE and dummy rows; it is independent of init_class_C_Paint_table and must
         /// be called separately.
         /// </summary>
         public static void init_class_St_table_row()
         {
            NoneObj_St_table_row = (St_table_row)New_nofields().Obj;
            NoneObj_St_table_row.hard_link.Count = -1; NoneObj_St_table_row.Is_NONE_object = true;
            DummyObj_St_table_row = (St_table_row)New_nofields().Obj;
            NoneObj_St_table_row.write = DummyObj_St_table_row;
         }
         public override AL4_object NONE_base_obj() { return null; }
         /// <summary>
         /// Throws NullReferenceException before init_class_St_table_row has run.
         /// </summary>
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_table_row.hard_link; }
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Paint_table objects.
   /// </summary>
   public class Noneclass_C_Paint_table : Methods_C_Paint_table
   {
      /// <summary>
      /// Stores the tabs object directly in This_obj through the base constructor.
      /// </summary>
      public Noneclass_C_Paint_table(EvviTor.C_Paint_table obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty override, so Erase on the NONE or dummy table returns without acting.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_Paint_tabs.
   /// </summary>
   public class Methods_C_Paint_tabs : AL4.Methods_AL4_object
   {
      public Methods_C_Paint_tabs(C_Paint_tabs obj_this) { This_obj = obj_this; }
      public Methods_C_Paint_tabs() : base() { }
      /// <summary>
      /// Returns NoneObj_C_Paint_tabs when This_obj is null; that fallback is null until
      /// init_class_C_Paint_tabs has run.
      /// </summary>
      public C_Paint_tabs THIS { get { if (This_obj == null) { return C_Paint_tabs.NoneObj_C_Paint_tabs; } else return (C_Paint_tabs)This_obj; } }
   }

   /// <summary>
   /// Painted tabs; only Main's initialisation names it.
   /// </summary>
   public partial class C_Paint_tabs : AL4.AL4_object
   {
      public static int First_localize_item_C_Paint_tabs = (0);
      /// <summary>
      /// Shared tabs placeholder whose writes land on DummyObj_C_Paint_tabs.
      /// </summary>
      public static C_Paint_tabs NoneObj_C_Paint_tabs;
      public static C_Paint_tabs DummyObj_C_Paint_tabs;

      /// <summary>
      /// Same wiring order as the other paint classes; the hooks run last and are empty.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_Paint_tabs Result = new C_Paint_tabs();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Paint_tabs Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Paint_tabs Result)
      {
      }
      /// <summary>
      /// Hard link with 2 and no hooks; init_class_C_Paint_tabs uses it for both static objects.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Paint_tabs Result = new C_Paint_tabs();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      /// <summary>
      /// Full New, then Owned_by(owner) on the tabs object.
      /// </summary>
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      /// <summary>
      /// Must run before THIS or NONE_obj_instance on tabs. It installs Noneclass_C_Paint_tabs on
      /// both static objects.
      /// </summary>
      public static void init_class_C_Paint_tabs()
      {
         NoneObj_C_Paint_tabs = (C_Paint_tabs)New_nofields().Obj; NoneObj_C_Paint_tabs.hard_link.Count = -1;
         NoneObj_C_Paint_tabs.Is_NONE_object = true;
         DummyObj_C_Paint_tabs = (C_Paint_tabs)New_nofields().Obj;
         NoneObj_C_Paint_tabs.write = DummyObj_C_Paint_tabs;
         NoneObj_C_Paint_tabs.DO = new Noneclass_C_Paint_tabs(NoneObj_C_Paint_tabs);
         DummyObj_C_Paint_tabs.DO = new Noneclass_C_Paint_tabs(DummyObj_C_Paint_tabs);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException before init_class_C_Paint_tabs has run.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Paint_tabs.hard_link; }
      public new Methods_C_Paint_tabs Do { get { return (Methods_C_Paint_tabs)DO; } }
      public new C_Paint_tabs Write { get { return (C_Paint_tabs)write; } set { write = value; } }
      /// <summary>
      /// Creates the methods object so that New can set its This_obj.
      /// </summary>
      public C_Paint_tabs() : base()
      {
         DO = new Methods_C_Paint_tabs(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Paint_tabs objects.
   /// </summary>
   public class Noneclass_C_Paint_tabs : Methods_C_Paint_tabs
   {
      /// <summary>
      /// Binds This_obj directly to the given tabs object.
      /// </summary>
      public Noneclass_C_Paint_tabs(EvviTor.C_Paint_tabs obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty override, so Erase on the NONE or dummy tabs object does nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_Paint_tree.
   /// </summary>
   public class Methods_C_Paint_tree : AL4.Methods_AL4_object
   {
      public Methods_C_Paint_tree(C_Paint_tree obj_this) { This_obj = obj_this; }
      public Methods_C_Paint_tree() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_Paint_tree when This_obj is null; that fallback is null before
      /// init_class_C_Paint_tree.
      /// </summary>
      public C_Paint_tree THIS { get { if (This_obj == null) { return C_Paint_tree.NoneObj_C_Paint_tree; } else return (C_Paint_tree)This_obj; } }
   }

   /// <summary>
   /// Painted trees; only Main's initialisation names it.
   /// </summary>
   public partial class C_Paint_tree : AL4.AL4_object
   {
      public static int First_localize_item_C_Paint_tree = (0);
      /// <summary>
      /// Shared tree placeholder, flagged NONE with hard-link Count -1, which writes to
      /// DummyObj_C_Paint_tree.
      /// </summary>
      public static C_Paint_tree NoneObj_C_Paint_tree;
      public static C_Paint_tree DummyObj_C_Paint_tree;

      /// <summary>
      /// Links first, then Write and Do.This_obj, then the two empty hooks. The hard link is
      /// returned.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_Paint_tree Result = new C_Paint_tree();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Paint_tree Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Paint_tree Result)
      {
      }
      /// <summary>
      /// Hard link with 2 and no hooks; used only for the static NONE and dummy objects here.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Paint_tree Result = new C_Paint_tree();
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
      /// <summary>
      /// Does not set up St_tree_node's static objects; init_class_St_tree_node does that
      /// separately.
      /// </summary>
      public static void init_class_C_Paint_tree()
      {
         NoneObj_C_Paint_tree = (C_Paint_tree)New_nofields().Obj; NoneObj_C_Paint_tree.hard_link.Count = -1;
         NoneObj_C_Paint_tree.Is_NONE_object = true;
         DummyObj_C_Paint_tree = (C_Paint_tree)New_nofields().Obj;
         NoneObj_C_Paint_tree.write = DummyObj_C_Paint_tree;
         NoneObj_C_Paint_tree.DO = new Noneclass_C_Paint_tree(NoneObj_C_Paint_tree);
         DummyObj_C_Paint_tree.DO = new Noneclass_C_Paint_tree(DummyObj_C_Paint_tree);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException before init_class_C_Paint_tree has run.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Paint_tree.hard_link; }
      public new Methods_C_Paint_tree Do { get { return (Methods_C_Paint_tree)DO; } }
      public new C_Paint_tree Write { get { return (C_Paint_tree)write; } set { write = value; } }
      public C_Paint_tree() : base()
      {
         DO = new Methods_C_Paint_tree(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// A tree node; only Main's initialisation names it.
      /// </summary>
      public class St_tree_node : Structure_any
      {
         /// <summary>
         /// Placeholder tree node, marked NONE with Count -1 by init_class_St_tree_node.
         /// </summary>
         public static St_tree_node NoneObj_St_tree_node;
         public static St_tree_node DummyObj_St_tree_node;
         public St_tree_node Write { get { return (St_tree_node)write; } set { write = value; } }
         /// <summary>
         /// Both links get 1, Write points to itself, then the empty hooks run. Structures carry no
         /// methods object.
         /// </summary>
         public static Ref_obj New()
         {
            St_tree_node Result = new St_tree_node();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_tree_node Result)
         {
         }
         public static void Do_init_fields_not_simple(St_tree_node Result)
         {
         }
         /// <summary>
         /// Same links as New, without the hooks.
         /// </summary>
         public static Ref_obj New_nofields()
         {
            St_tree_node Result = new St_tree_node();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         /// <summary>
         /// Full New, then Owned_by(owner) on the node.
         /// </summary>
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         /// <summary>
         /// Builds the NONE and dummy nodes and points the NONE node's write at the dummy.
         /// </summary>
         public static void init_class_St_tree_node()
         {
            NoneObj_St_tree_node = (St_tree_node)New_nofields().Obj;
            NoneObj_St_tree_node.hard_link.Count = -1; NoneObj_St_tree_node.Is_NONE_object = true;
            DummyObj_St_tree_node = (St_tree_node)New_nofields().Obj;
            NoneObj_St_tree_node.write = DummyObj_St_tree_node;
         }
         public override AL4_object NONE_base_obj() { return null; }
         /// <summary>
         /// Throws NullReferenceException before init_class_St_tree_node has run.
         /// </summary>
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_tree_node.hard_link; }
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Paint_tree objects.
   /// </summary>
   public class Noneclass_C_Paint_tree : Methods_C_Paint_tree
   {
      /// <summary>
      /// Stores the tree object directly in This_obj.
      /// </summary>
      public Noneclass_C_Paint_tree(EvviTor.C_Paint_tree obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty override, so Erase on the NONE or dummy tree does nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
