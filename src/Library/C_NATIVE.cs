/*
 * Declares the AL4 object scaffolding for a set of native-side classes, none of which has fields
 * or methods of its own here. Every class follows one pattern: a Methods_ class whose THIS falls
 * back to the class's NONE object, the object class with New, New_nofields, New_owned and
 * init_class, and a Noneclass_ method set whose Erase does nothing. New links the object and calls
 * the empty field initialisers. init_class builds the NONE and dummy objects with New_nofields and
 * must run before THIS or NONE_obj_instance is used, because both read the static NONE field it
 * fills.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_NATIVE_Alien_windows.
   /// </summary>
   public class Methods_C_NATIVE_Alien_windows : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Holds the object directly at first; New and New_nofields later point This_obj at the
      /// object behind the weak link.
      /// </summary>
      public Methods_C_NATIVE_Alien_windows(C_NATIVE_Alien_windows obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Alien_windows() : base() { }
      /// <summary>
      /// Falls back to NoneObj_C_NATIVE_Alien_windows when This_obj is null, but that field is
      /// itself null until init_class_C_NATIVE_Alien_windows has run, so THIS can return null that
      /// early.
      /// </summary>
      public C_NATIVE_Alien_windows THIS { get { if (This_obj == null) { return C_NATIVE_Alien_windows.NoneObj_C_NATIVE_Alien_windows; } else return (C_NATIVE_Alien_windows)This_obj; } }
   }

   /// <summary>
   /// Native side of other programs' windows; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Alien_windows : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Alien_windows = (0);
      public static C_NATIVE_Alien_windows NoneObj_C_NATIVE_Alien_windows;
      public static C_NATIVE_Alien_windows DummyObj_C_NATIVE_Alien_windows;

      /// <summary>
      /// Returns the hard link, not the object; callers reach the object through its Obj, as
      /// New_owned does.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_NATIVE_Alien_windows Result = new C_NATIVE_Alien_windows();
         // The hard link is created with 0 here, while New_nofields uses 2; the weak link takes 1
         // in both.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         // Through the Write setter the object becomes its own write target; only the NONE object
         // is redirected, to the dummy.
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         // Both initialisers are empty for this class, yet New still calls them in this order,
         // simple fields first.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_NATIVE_Alien_windows Result)
      {
      }
      public static void Do_init_fields_not_simple(C_NATIVE_Alien_windows Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_Alien_windows Result = new C_NATIVE_Alien_windows();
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
      public static void init_class_C_NATIVE_Alien_windows()
      {
         // The NONE object is built with New_nofields rather than New, so no field initialiser
         // runs for it, and its hard link count is then set to -1.
         NoneObj_C_NATIVE_Alien_windows = (C_NATIVE_Alien_windows)New_nofields().Obj; NoneObj_C_NATIVE_Alien_windows.hard_link.Count = -1;
         NoneObj_C_NATIVE_Alien_windows.Is_NONE_object = true;
         DummyObj_C_NATIVE_Alien_windows = (C_NATIVE_Alien_windows)New_nofields().Obj;
         // The dummy must already exist at this point, because this line makes the NONE object's
         // Write return it.
         NoneObj_C_NATIVE_Alien_windows.write = DummyObj_C_NATIVE_Alien_windows;
         // Swapping DO after construction replaces the Methods object that the constructor made,
         // so Erase on the NONE and dummy objects does nothing.
         NoneObj_C_NATIVE_Alien_windows.DO = new Noneclass_C_NATIVE_Alien_windows(NoneObj_C_NATIVE_Alien_windows);
         DummyObj_C_NATIVE_Alien_windows.DO = new Noneclass_C_NATIVE_Alien_windows(DummyObj_C_NATIVE_Alien_windows);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Alien_windows.hard_link; }
      public new Methods_C_NATIVE_Alien_windows Do { get { return (Methods_C_NATIVE_Alien_windows)DO; } }
      public new C_NATIVE_Alien_windows Write { get { return (C_NATIVE_Alien_windows)write; } set { write = value; } }
      public C_NATIVE_Alien_windows() : base()
      {
         // The methods object gets this class's own methods type, which the Do property casts DO
         // back to.
         DO = new Methods_C_NATIVE_Alien_windows(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Alien_windows objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Alien_windows : Methods_C_NATIVE_Alien_windows
   {
      /// <summary>
      /// Passes the object to the base constructor, which stores it as This_obj.
      /// </summary>
      public Noneclass_C_NATIVE_Alien_windows(EvviTor.C_NATIVE_Alien_windows obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Clipboard.
   /// </summary>
   public class Methods_C_NATIVE_Clipboard : AL4.Methods_AL4_object
   {
      public Methods_C_NATIVE_Clipboard(C_NATIVE_Clipboard obj_this) { This_obj = obj_this; }
      /// <summary>
      /// Leaves This_obj unset, so THIS on such a methods object returns the NONE clipboard object.
      /// </summary>
      public Methods_C_NATIVE_Clipboard() : base() { }
      public C_NATIVE_Clipboard THIS { get { if (This_obj == null) { return C_NATIVE_Clipboard.NoneObj_C_NATIVE_Clipboard; } else return (C_NATIVE_Clipboard)This_obj; } }
   }

   /// <summary>
   /// Native side of the clipboard; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Clipboard : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Clipboard = (0);
      /// <summary>
      /// Filled only by init_class_C_NATIVE_Clipboard, and null before that call.
      /// </summary>
      public static C_NATIVE_Clipboard NoneObj_C_NATIVE_Clipboard;
      /// <summary>
      /// The NONE object's write target; it also gets Noneclass methods, but it is not marked as a
      /// NONE object.
      /// </summary>
      public static C_NATIVE_Clipboard DummyObj_C_NATIVE_Clipboard;

      public static AL4.Ref_obj New()
      {
         C_NATIVE_Clipboard Result = new C_NATIVE_Clipboard();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // The methods object's target becomes the weak link's Obj rather than Result itself.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_NATIVE_Clipboard Result)
      {
      }
      public static void Do_init_fields_not_simple(C_NATIVE_Clipboard Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         // Creates and links the object as New does, but runs neither field initialiser.
         C_NATIVE_Clipboard Result = new C_NATIVE_Clipboard();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // New runs in full first, so Owned_by sees an object whose links and fields are already
         // set; the caller gets back the hard link from New.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_Clipboard()
      {
         // Only the NONE object has its hard link count set to -1; no factory sets that value.
         NoneObj_C_NATIVE_Clipboard = (C_NATIVE_Clipboard)New_nofields().Obj; NoneObj_C_NATIVE_Clipboard.hard_link.Count = -1;
         // Only the NONE object gets this flag; the dummy made next keeps its default.
         NoneObj_C_NATIVE_Clipboard.Is_NONE_object = true;
         DummyObj_C_NATIVE_Clipboard = (C_NATIVE_Clipboard)New_nofields().Obj;
         NoneObj_C_NATIVE_Clipboard.write = DummyObj_C_NATIVE_Clipboard;
         NoneObj_C_NATIVE_Clipboard.DO = new Noneclass_C_NATIVE_Clipboard(NoneObj_C_NATIVE_Clipboard);
         DummyObj_C_NATIVE_Clipboard.DO = new Noneclass_C_NATIVE_Clipboard(DummyObj_C_NATIVE_Clipboard);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Reads the static NONE field, so calling it before init_class_C_NATIVE_Clipboard throws
      /// NullReferenceException.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Clipboard.hard_link; }
      public new Methods_C_NATIVE_Clipboard Do { get { return (Methods_C_NATIVE_Clipboard)DO; } }
      public new C_NATIVE_Clipboard Write { get { return (C_NATIVE_Clipboard)write; } set { write = value; } }
      public C_NATIVE_Clipboard() : base()
      {
         DO = new Methods_C_NATIVE_Clipboard(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Clipboard objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Clipboard : Methods_C_NATIVE_Clipboard
   {
      /// <summary>
      /// Passing the object on means THIS on this method set returns that object, not the NONE
      /// fallback.
      /// </summary>
      public Noneclass_C_NATIVE_Clipboard(EvviTor.C_NATIVE_Clipboard obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Configuration.
   /// </summary>
   public class Methods_C_NATIVE_Configuration : AL4.Methods_AL4_object
   {
      public Methods_C_NATIVE_Configuration(C_NATIVE_Configuration obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Configuration() : base() { }
      /// <summary>
      /// Casts This_obj to C_NATIVE_Configuration and uses the NONE object only when This_obj is
      /// null.
      /// </summary>
      public C_NATIVE_Configuration THIS { get { if (This_obj == null) { return C_NATIVE_Configuration.NoneObj_C_NATIVE_Configuration; } else return (C_NATIVE_Configuration)This_obj; } }
   }

   /// <summary>
   /// Native side of the configuration; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Configuration : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Configuration = (0);
      public static C_NATIVE_Configuration NoneObj_C_NATIVE_Configuration;
      public static C_NATIVE_Configuration DummyObj_C_NATIVE_Configuration;

      /// <summary>
      /// The only factory here that runs the field initialisers; New_owned reuses it.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_NATIVE_Configuration Result = new C_NATIVE_Configuration();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      /// <summary>
      /// Has nothing to set for this class; New still calls it before the not-simple step.
      /// </summary>
      public static void Do_init_fields_simple(C_NATIVE_Configuration Result)
      {
      }
      public static void Do_init_fields_not_simple(C_NATIVE_Configuration Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_Configuration Result = new C_NATIVE_Configuration();
         // 2 for the hard link marks the one difference in link creation from New, which passes 0.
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
      /// Calling this again builds fresh NONE and dummy objects and overwrites both static fields;
      /// references taken earlier keep pointing at the old objects.
      /// </summary>
      public static void init_class_C_NATIVE_Configuration()
      {
         NoneObj_C_NATIVE_Configuration = (C_NATIVE_Configuration)New_nofields().Obj; NoneObj_C_NATIVE_Configuration.hard_link.Count = -1;
         NoneObj_C_NATIVE_Configuration.Is_NONE_object = true;
         DummyObj_C_NATIVE_Configuration = (C_NATIVE_Configuration)New_nofields().Obj;
         // Sets the field behind Write directly, so the NONE object's Write returns the dummy,
         // while New makes each new object its own write target.
         NoneObj_C_NATIVE_Configuration.write = DummyObj_C_NATIVE_Configuration;
         NoneObj_C_NATIVE_Configuration.DO = new Noneclass_C_NATIVE_Configuration(NoneObj_C_NATIVE_Configuration);
         DummyObj_C_NATIVE_Configuration.DO = new Noneclass_C_NATIVE_Configuration(DummyObj_C_NATIVE_Configuration);
      }
      /// <summary>
      /// Returns null for this class.
      /// </summary>
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Configuration.hard_link; }
      /// <summary>
      /// Casts DO to this class's methods type. After init_class the NONE and dummy objects hold a
      /// Noneclass_C_NATIVE_Configuration there, which derives from that type, so the cast still
      /// succeeds.
      /// </summary>
      public new Methods_C_NATIVE_Configuration Do { get { return (Methods_C_NATIVE_Configuration)DO; } }
      /// <summary>
      /// The getter casts the stored write target back to this class; the setter stores the given
      /// value.
      /// </summary>
      public new C_NATIVE_Configuration Write { get { return (C_NATIVE_Configuration)write; } set { write = value; } }
      public C_NATIVE_Configuration() : base()
      {
         DO = new Methods_C_NATIVE_Configuration(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Configuration objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Configuration : Methods_C_NATIVE_Configuration
   {
      public Noneclass_C_NATIVE_Configuration(EvviTor.C_NATIVE_Configuration obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty, so erasing the NONE or dummy configuration object changes nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Console.
   /// </summary>
   public class Methods_C_NATIVE_Console : AL4.Methods_AL4_object
   {
      /// <summary>
      /// New and New_nofields later overwrite This_obj with the object reached through the weak
      /// link.
      /// </summary>
      public Methods_C_NATIVE_Console(C_NATIVE_Console obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Console() : base() { }
      /// <summary>
      /// The fallback holds only after init_class_C_NATIVE_Console has filled
      /// NoneObj_C_NATIVE_Console.
      /// </summary>
      public C_NATIVE_Console THIS { get { if (This_obj == null) { return C_NATIVE_Console.NoneObj_C_NATIVE_Console; } else return (C_NATIVE_Console)This_obj; } }
   }

   /// <summary>
   /// Native side of the console; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Console : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Console = (0);
      public static C_NATIVE_Console NoneObj_C_NATIVE_Console;
      public static C_NATIVE_Console DummyObj_C_NATIVE_Console;

      /// <summary>
      /// Constructs the object, links it, points its methods object at it and runs both
      /// initialisers, in that order.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_NATIVE_Console Result = new C_NATIVE_Console();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // This must come after the weak link is created on the line above, because it reads that
         // link's Obj.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_NATIVE_Console Result)
      {
      }
      /// <summary>
      /// Empty for this class; C_Long_operation shows what this step can do, assigning a reference
      /// field there.
      /// </summary>
      public static void Do_init_fields_not_simple(C_NATIVE_Console Result)
      {
      }
      /// <summary>
      /// Builds a linked object with no field initialisation, used only by
      /// init_class_C_NATIVE_Console in this class.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_Console Result = new C_NATIVE_Console();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      /// <summary>
      /// New does the construction, so an owned console object has the same links and fields as one
      /// from New.
      /// </summary>
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_Console()
      {
         // The NONE object's hard link count is set to -1 right after creation.
         NoneObj_C_NATIVE_Console = (C_NATIVE_Console)New_nofields().Obj; NoneObj_C_NATIVE_Console.hard_link.Count = -1;
         NoneObj_C_NATIVE_Console.Is_NONE_object = true;
         // The dummy comes from the same factory as the NONE object, but it keeps the hard link
         // count that New_nofields gave it.
         DummyObj_C_NATIVE_Console = (C_NATIVE_Console)New_nofields().Obj;
         NoneObj_C_NATIVE_Console.write = DummyObj_C_NATIVE_Console;
         // Until this line, the NONE object still carries the plain Methods_C_NATIVE_Console that
         // its constructor made.
         NoneObj_C_NATIVE_Console.DO = new Noneclass_C_NATIVE_Console(NoneObj_C_NATIVE_Console);
         DummyObj_C_NATIVE_Console.DO = new Noneclass_C_NATIVE_Console(DummyObj_C_NATIVE_Console);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Returns the hard link of the class's NONE object, not a new object.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Console.hard_link; }
      public new Methods_C_NATIVE_Console Do { get { return (Methods_C_NATIVE_Console)DO; } }
      public new C_NATIVE_Console Write { get { return (C_NATIVE_Console)write; } set { write = value; } }
      public C_NATIVE_Console() : base()
      {
         // DO is filled before New or New_nofields reads it through the Do property.
         DO = new Methods_C_NATIVE_Console(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Console objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Console : Methods_C_NATIVE_Console
   {
      public Noneclass_C_NATIVE_Console(EvviTor.C_NATIVE_Console obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erase on the NONE or dummy console object returns without doing anything.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Date_time.
   /// </summary>
   public class Methods_C_NATIVE_Date_time : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Stores the object directly; the factories then retarget This_obj to the weak link's
      /// object.
      /// </summary>
      public Methods_C_NATIVE_Date_time(C_NATIVE_Date_time obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Date_time() : base() { }
      /// <summary>
      /// Before init_class_C_NATIVE_Date_time, the fallback value is null as well.
      /// </summary>
      public C_NATIVE_Date_time THIS { get { if (This_obj == null) { return C_NATIVE_Date_time.NoneObj_C_NATIVE_Date_time; } else return (C_NATIVE_Date_time)This_obj; } }
   }

   /// <summary>
   /// Native side of dates and times; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Date_time : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Date_time = (0);
      public static C_NATIVE_Date_time NoneObj_C_NATIVE_Date_time;
      public static C_NATIVE_Date_time DummyObj_C_NATIVE_Date_time;

      public static AL4.Ref_obj New()
      {
         // The constructor has already given the object its methods object, which the lines below
         // retarget.
         C_NATIVE_Date_time Result = new C_NATIVE_Date_time();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         // Both factories create the weak link with 1; only the hard link's second argument
         // differs between them.
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         // Runs after the simple step; both are empty for this class.
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_NATIVE_Date_time Result)
      {
      }
      public static void Do_init_fields_not_simple(C_NATIVE_Date_time Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_Date_time Result = new C_NATIVE_Date_time();
         // The hard link takes 2 here, unlike New's 0.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         // Ownership is set on the object behind the hard link that New returned.
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_Date_time()
      {
         // Creates the NONE object without field initialisation and sets its hard link count to
         // -1.
         NoneObj_C_NATIVE_Date_time = (C_NATIVE_Date_time)New_nofields().Obj; NoneObj_C_NATIVE_Date_time.hard_link.Count = -1;
         NoneObj_C_NATIVE_Date_time.Is_NONE_object = true;
         DummyObj_C_NATIVE_Date_time = (C_NATIVE_Date_time)New_nofields().Obj;
         // From here on, the NONE object's Write returns the dummy.
         NoneObj_C_NATIVE_Date_time.write = DummyObj_C_NATIVE_Date_time;
         // The NONE and dummy objects each get their own Noneclass instance, bound to that object.
         NoneObj_C_NATIVE_Date_time.DO = new Noneclass_C_NATIVE_Date_time(NoneObj_C_NATIVE_Date_time);
         DummyObj_C_NATIVE_Date_time.DO = new Noneclass_C_NATIVE_Date_time(DummyObj_C_NATIVE_Date_time);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException if called before init_class_C_NATIVE_Date_time has set the
      /// NONE object.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Date_time.hard_link; }
      /// <summary>
      /// After init_class the cast also accepts the Noneclass method set, because it derives from
      /// Methods_C_NATIVE_Date_time.
      /// </summary>
      public new Methods_C_NATIVE_Date_time Do { get { return (Methods_C_NATIVE_Date_time)DO; } }
      public new C_NATIVE_Date_time Write { get { return (C_NATIVE_Date_time)write; } set { write = value; } }
      public C_NATIVE_Date_time() : base()
      {
         DO = new Methods_C_NATIVE_Date_time(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Date_time objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Date_time : Methods_C_NATIVE_Date_time
   {
      /// <summary>
      /// Binds the Noneclass method set to the given NONE or dummy object.
      /// </summary>
      public Noneclass_C_NATIVE_Date_time(EvviTor.C_NATIVE_Date_time obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Errors.
   /// </summary>
   public class Methods_C_NATIVE_Errors : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Keeps the object as This_obj until New or New_nofields points it at the weak link's
      /// object.
      /// </summary>
      public Methods_C_NATIVE_Errors(C_NATIVE_Errors obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Errors() : base() { }
      /// <summary>
      /// A methods object made with the parameterless constructor reaches the NONE object here.
      /// </summary>
      public C_NATIVE_Errors THIS { get { if (This_obj == null) { return C_NATIVE_Errors.NoneObj_C_NATIVE_Errors; } else return (C_NATIVE_Errors)This_obj; } }
   }

   /// <summary>
   /// Native side of errors; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Errors : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Errors = (0);
      public static C_NATIVE_Errors NoneObj_C_NATIVE_Errors;
      public static C_NATIVE_Errors DummyObj_C_NATIVE_Errors;

      public static AL4.Ref_obj New()
      {
         // Constructing the object also creates its Methods_C_NATIVE_Errors through the
         // constructor.
         C_NATIVE_Errors Result = new C_NATIVE_Errors();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // The methods object is reached through the Do property, which casts DO to
         // Methods_C_NATIVE_Errors.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      /// <summary>
      /// Has no fields to set for this class; New calls it first.
      /// </summary>
      public static void Do_init_fields_simple(C_NATIVE_Errors Result)
      {
      }
      public static void Do_init_fields_not_simple(C_NATIVE_Errors Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         // The same construction as in New, without the two initialiser calls that follow there.
         C_NATIVE_Errors Result = new C_NATIVE_Errors();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Ownership is attached only after New has returned a fully built object.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_Errors()
      {
         // NONE is built first; its hard link count of -1 is the value set here.
         NoneObj_C_NATIVE_Errors = (C_NATIVE_Errors)New_nofields().Obj; NoneObj_C_NATIVE_Errors.hard_link.Count = -1;
         // Marks the NONE object only; the dummy is left unmarked.
         NoneObj_C_NATIVE_Errors.Is_NONE_object = true;
         // The dummy must exist before the next line assigns it as the NONE object's write target.
         DummyObj_C_NATIVE_Errors = (C_NATIVE_Errors)New_nofields().Obj;
         NoneObj_C_NATIVE_Errors.write = DummyObj_C_NATIVE_Errors;
         // Erase on NONE becomes the empty override from Noneclass_C_NATIVE_Errors.
         NoneObj_C_NATIVE_Errors.DO = new Noneclass_C_NATIVE_Errors(NoneObj_C_NATIVE_Errors);
         DummyObj_C_NATIVE_Errors.DO = new Noneclass_C_NATIVE_Errors(DummyObj_C_NATIVE_Errors);
      }
      /// <summary>
      /// Returns null for this class.
      /// </summary>
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Errors.hard_link; }
      public new Methods_C_NATIVE_Errors Do { get { return (Methods_C_NATIVE_Errors)DO; } }
      public new C_NATIVE_Errors Write { get { return (C_NATIVE_Errors)write; } set { write = value; } }
      public C_NATIVE_Errors() : base()
      {
         // The constructor's methods object is later replaced only on the NONE and dummy objects,
         // by init_class_C_NATIVE_Errors.
         DO = new Methods_C_NATIVE_Errors(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Errors objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Errors : Methods_C_NATIVE_Errors
   {
      public Noneclass_C_NATIVE_Errors(EvviTor.C_NATIVE_Errors obj_this) : base(obj_this) {; }
      /// <summary>
      /// Does nothing, so the NONE and dummy error objects are left as they are.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_File_stream.
   /// </summary>
   public class Methods_C_NATIVE_File_stream : AL4.Methods_AL4_object
   {
      /// <summary>
      /// The object given here is replaced as This_obj by the weak link's object during New and
      /// New_nofields.
      /// </summary>
      public Methods_C_NATIVE_File_stream(C_NATIVE_File_stream obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_File_stream() : base() { }
      /// <summary>
      /// Casts This_obj to C_NATIVE_File_stream; it falls back to the NONE object only when
      /// This_obj is null.
      /// </summary>
      public C_NATIVE_File_stream THIS { get { if (This_obj == null) { return C_NATIVE_File_stream.NoneObj_C_NATIVE_File_stream; } else return (C_NATIVE_File_stream)This_obj; } }
   }

   /// <summary>
   /// Native side of file streams; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_File_stream : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_File_stream = (0);
      public static C_NATIVE_File_stream NoneObj_C_NATIVE_File_stream;
      public static C_NATIVE_File_stream DummyObj_C_NATIVE_File_stream;

      /// <summary>
      /// The caller gets the hard link back and reaches the object through its Obj.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_NATIVE_File_stream Result = new C_NATIVE_File_stream();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         // Setting Write to the object itself means writes through Write reach the same object,
         // unlike on the NONE object.
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_NATIVE_File_stream Result)
      {
      }
      /// <summary>
      /// Empty here, so no reference field is set up for a file stream object.
      /// </summary>
      public static void Do_init_fields_not_simple(C_NATIVE_File_stream Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         // Used for the NONE and dummy objects, which must not run field initialisers.
         C_NATIVE_File_stream Result = new C_NATIVE_File_stream();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Owned_by is reached through the hard link's Obj once New has finished.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_File_stream()
      {
         // The NONE object's hard link count is set to -1, which New never does.
         NoneObj_C_NATIVE_File_stream = (C_NATIVE_File_stream)New_nofields().Obj; NoneObj_C_NATIVE_File_stream.hard_link.Count = -1;
         NoneObj_C_NATIVE_File_stream.Is_NONE_object = true;
         DummyObj_C_NATIVE_File_stream = (C_NATIVE_File_stream)New_nofields().Obj;
         // Once this runs, the NONE object's Write returns the dummy rather than the NONE object.
         NoneObj_C_NATIVE_File_stream.write = DummyObj_C_NATIVE_File_stream;
         // Replacing DO after construction leaves the NONE object with an Erase that does nothing.
         NoneObj_C_NATIVE_File_stream.DO = new Noneclass_C_NATIVE_File_stream(NoneObj_C_NATIVE_File_stream);
         DummyObj_C_NATIVE_File_stream.DO = new Noneclass_C_NATIVE_File_stream(DummyObj_C_NATIVE_File_stream);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Reads NoneObj_C_NATIVE_File_stream, so it depends on init_class_C_NATIVE_File_stream
      /// having run.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_File_stream.hard_link; }
      public new Methods_C_NATIVE_File_stream Do { get { return (Methods_C_NATIVE_File_stream)DO; } }
      /// <summary>
      /// The setter stores the target as given, and the getter casts it back to
      /// C_NATIVE_File_stream.
      /// </summary>
      public new C_NATIVE_File_stream Write { get { return (C_NATIVE_File_stream)write; } set { write = value; } }
      public C_NATIVE_File_stream() : base()
      {
         DO = new Methods_C_NATIVE_File_stream(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_File_stream objects.
   /// </summary>
   public class Noneclass_C_NATIVE_File_stream : Methods_C_NATIVE_File_stream
   {
      public Noneclass_C_NATIVE_File_stream(EvviTor.C_NATIVE_File_stream obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty, so Erase on the NONE or dummy file stream object has no effect.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Hardware.
   /// </summary>
   public class Methods_C_NATIVE_Hardware : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Binds the methods object to a hardware object; New and New_nofields then move This_obj to
      /// the weak link's object.
      /// </summary>
      public Methods_C_NATIVE_Hardware(C_NATIVE_Hardware obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Hardware() : base() { }
      /// <summary>
      /// When This_obj is null, this falls back to NoneObj_C_NATIVE_Hardware, which is null until
      /// init_class_C_NATIVE_Hardware runs.
      /// </summary>
      public C_NATIVE_Hardware THIS { get { if (This_obj == null) { return C_NATIVE_Hardware.NoneObj_C_NATIVE_Hardware; } else return (C_NATIVE_Hardware)This_obj; } }
   }

   /// <summary>
   /// Native side of hardware information; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Hardware : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Hardware = (0);
      public static C_NATIVE_Hardware NoneObj_C_NATIVE_Hardware;
      public static C_NATIVE_Hardware DummyObj_C_NATIVE_Hardware;

      /// <summary>
      /// Sets up links, the write target and the methods target, then calls both initialisers.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_NATIVE_Hardware Result = new C_NATIVE_Hardware();
         // The hard link is created with 0 here and with 2 in New_nofields.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         // Both initialisers are empty here, and New calls the simple one first.
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_NATIVE_Hardware Result)
      {
      }
      public static void Do_init_fields_not_simple(C_NATIVE_Hardware Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_Hardware Result = new C_NATIVE_Hardware();
         // The hard link's second argument is 2 here, compared with New's 0.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Calls New, then ties the new object to owner through Owned_by.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_Hardware()
      {
         // The NONE object comes from New_nofields, and its hard link count is then set to -1.
         NoneObj_C_NATIVE_Hardware = (C_NATIVE_Hardware)New_nofields().Obj; NoneObj_C_NATIVE_Hardware.hard_link.Count = -1;
         NoneObj_C_NATIVE_Hardware.Is_NONE_object = true;
         DummyObj_C_NATIVE_Hardware = (C_NATIVE_Hardware)New_nofields().Obj;
         // The assignment needs the dummy from the line above; it makes the NONE object's Write
         // return the dummy.
         NoneObj_C_NATIVE_Hardware.write = DummyObj_C_NATIVE_Hardware;
         NoneObj_C_NATIVE_Hardware.DO = new Noneclass_C_NATIVE_Hardware(NoneObj_C_NATIVE_Hardware);
         // The dummy also gets the Noneclass method set, so its Erase does nothing either.
         DummyObj_C_NATIVE_Hardware.DO = new Noneclass_C_NATIVE_Hardware(DummyObj_C_NATIVE_Hardware);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Hardware.hard_link; }
      /// <summary>
      /// Casts DO to Methods_C_NATIVE_Hardware; the Noneclass set on the NONE and dummy objects
      /// derives from it, so the cast holds there too.
      /// </summary>
      public new Methods_C_NATIVE_Hardware Do { get { return (Methods_C_NATIVE_Hardware)DO; } }
      public new C_NATIVE_Hardware Write { get { return (C_NATIVE_Hardware)write; } set { write = value; } }
      public C_NATIVE_Hardware() : base()
      {
         // The methods object made here stays on every object built by New.
         DO = new Methods_C_NATIVE_Hardware(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Hardware objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Hardware : Methods_C_NATIVE_Hardware
   {
      public Noneclass_C_NATIVE_Hardware(EvviTor.C_NATIVE_Hardware obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Localize_str.
   /// </summary>
   public class Methods_C_NATIVE_Localize_str : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Holds this object until the factories point This_obj at the weak link's object.
      /// </summary>
      public Methods_C_NATIVE_Localize_str(C_NATIVE_Localize_str obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Localize_str() : base() { }
      /// <summary>
      /// Returns the NONE object when This_obj is null, which is still null before class
      /// initialisation.
      /// </summary>
      public C_NATIVE_Localize_str THIS { get { if (This_obj == null) { return C_NATIVE_Localize_str.NoneObj_C_NATIVE_Localize_str; } else return (C_NATIVE_Localize_str)This_obj; } }
   }

   /// <summary>
   /// Native side of language strings; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Localize_str : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Localize_str = (0);
      public static C_NATIVE_Localize_str NoneObj_C_NATIVE_Localize_str;
      public static C_NATIVE_Localize_str DummyObj_C_NATIVE_Localize_str;

      public static AL4.Ref_obj New()
      {
         // The object's constructor has already made its methods object before the links are
         // created.
         C_NATIVE_Localize_str Result = new C_NATIVE_Localize_str();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Must follow the weak link's creation, because it reads that link's Obj.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_NATIVE_Localize_str Result)
      {
      }
      /// <summary>
      /// Empty for this class; New calls it after the simple step.
      /// </summary>
      public static void Do_init_fields_not_simple(C_NATIVE_Localize_str Result)
      {
      }
      /// <summary>
      /// Skips both field initialisers; only the class initialiser uses this factory in this class.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_Localize_str Result = new C_NATIVE_Localize_str();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // New fully builds the object before Owned_by attaches the owner.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_Localize_str()
      {
         // After creating the NONE object, its hard link count is set to -1.
         NoneObj_C_NATIVE_Localize_str = (C_NATIVE_Localize_str)New_nofields().Obj; NoneObj_C_NATIVE_Localize_str.hard_link.Count = -1;
         // Only the NONE object is flagged; the dummy keeps its default.
         NoneObj_C_NATIVE_Localize_str.Is_NONE_object = true;
         DummyObj_C_NATIVE_Localize_str = (C_NATIVE_Localize_str)New_nofields().Obj;
         // From this line on, the NONE object's Write returns the dummy.
         NoneObj_C_NATIVE_Localize_str.write = DummyObj_C_NATIVE_Localize_str;
         NoneObj_C_NATIVE_Localize_str.DO = new Noneclass_C_NATIVE_Localize_str(NoneObj_C_NATIVE_Localize_str);
         DummyObj_C_NATIVE_Localize_str.DO = new Noneclass_C_NATIVE_Localize_str(DummyObj_C_NATIVE_Localize_str);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Calling this before init_class_C_NATIVE_Localize_str throws NullReferenceException,
      /// because the NONE field is still null.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Localize_str.hard_link; }
      public new Methods_C_NATIVE_Localize_str Do { get { return (Methods_C_NATIVE_Localize_str)DO; } }
      public new C_NATIVE_Localize_str Write { get { return (C_NATIVE_Localize_str)write; } set { write = value; } }
      public C_NATIVE_Localize_str() : base()
      {
         DO = new Methods_C_NATIVE_Localize_str(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Localize_str objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Localize_str : Methods_C_NATIVE_Localize_str
   {
      /// <summary>
      /// Stores the given NONE or dummy object as This_obj through the base constructor.
      /// </summary>
      public Noneclass_C_NATIVE_Localize_str(EvviTor.C_NATIVE_Localize_str obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Long_int.
   /// </summary>
   public class Methods_C_NATIVE_Long_int : AL4.Methods_AL4_object
   {
      /// <summary>
      /// The factories later replace this This_obj with the weak link's object.
      /// </summary>
      public Methods_C_NATIVE_Long_int(C_NATIVE_Long_int obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Long_int() : base() { }
      /// <summary>
      /// The fallback to NoneObj_C_NATIVE_Long_int gives null until init_class_C_NATIVE_Long_int
      /// has run.
      /// </summary>
      public C_NATIVE_Long_int THIS { get { if (This_obj == null) { return C_NATIVE_Long_int.NoneObj_C_NATIVE_Long_int; } else return (C_NATIVE_Long_int)This_obj; } }
   }

   /// <summary>
   /// Native side of long integers; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Long_int : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Long_int = (0);
      public static C_NATIVE_Long_int NoneObj_C_NATIVE_Long_int;
      public static C_NATIVE_Long_int DummyObj_C_NATIVE_Long_int;

      /// <summary>
      /// Builds, links and initialises a long-int object and returns its hard link.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_NATIVE_Long_int Result = new C_NATIVE_Long_int();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Points the methods object at the weak link's object.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      /// <summary>
      /// Has nothing to assign for this class, yet New still calls it.
      /// </summary>
      public static void Do_init_fields_simple(C_NATIVE_Long_int Result)
      {
      }
      public static void Do_init_fields_not_simple(C_NATIVE_Long_int Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_Long_int Result = new C_NATIVE_Long_int();
         // The hard link is created with 2 here, where New passes 0.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Uses New, so the owned object is linked and initialised before Owned_by runs.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_Long_int()
      {
         // Builds the NONE object without initialisers, then sets its hard link count to -1.
         NoneObj_C_NATIVE_Long_int = (C_NATIVE_Long_int)New_nofields().Obj; NoneObj_C_NATIVE_Long_int.hard_link.Count = -1;
         NoneObj_C_NATIVE_Long_int.Is_NONE_object = true;
         DummyObj_C_NATIVE_Long_int = (C_NATIVE_Long_int)New_nofields().Obj;
         // Makes the NONE object's Write return the dummy, which must exist first.
         NoneObj_C_NATIVE_Long_int.write = DummyObj_C_NATIVE_Long_int;
         // Swaps in the Noneclass method set, so Erase on NONE is empty.
         NoneObj_C_NATIVE_Long_int.DO = new Noneclass_C_NATIVE_Long_int(NoneObj_C_NATIVE_Long_int);
         DummyObj_C_NATIVE_Long_int.DO = new Noneclass_C_NATIVE_Long_int(DummyObj_C_NATIVE_Long_int);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Returns the NONE object's hard link and needs the class initialisation to have run.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Long_int.hard_link; }
      public new Methods_C_NATIVE_Long_int Do { get { return (Methods_C_NATIVE_Long_int)DO; } }
      public new C_NATIVE_Long_int Write { get { return (C_NATIVE_Long_int)write; } set { write = value; } }
      public C_NATIVE_Long_int() : base()
      {
         DO = new Methods_C_NATIVE_Long_int(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Long_int objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Long_int : Methods_C_NATIVE_Long_int
   {
      public Noneclass_C_NATIVE_Long_int(EvviTor.C_NATIVE_Long_int obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty, so erasing either of these special objects changes nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Mathematics.
   /// </summary>
   public class Methods_C_NATIVE_Mathematics : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Binds the object until New or New_nofields retargets This_obj to the weak link's object.
      /// </summary>
      public Methods_C_NATIVE_Mathematics(C_NATIVE_Mathematics obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Mathematics() : base() { }
      /// <summary>
      /// Returns the NONE object when This_obj is null, and null before
      /// init_class_C_NATIVE_Mathematics.
      /// </summary>
      public C_NATIVE_Mathematics THIS { get { if (This_obj == null) { return C_NATIVE_Mathematics.NoneObj_C_NATIVE_Mathematics; } else return (C_NATIVE_Mathematics)This_obj; } }
   }

   /// <summary>
   /// Native side of mathematics; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Mathematics : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Mathematics = (0);
      public static C_NATIVE_Mathematics NoneObj_C_NATIVE_Mathematics;
      public static C_NATIVE_Mathematics DummyObj_C_NATIVE_Mathematics;

      public static AL4.Ref_obj New()
      {
         // The constructor has already set DO, which the Do property reads a few lines down.
         C_NATIVE_Mathematics Result = new C_NATIVE_Mathematics();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         // The new object becomes its own write target, unlike the NONE object.
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_NATIVE_Mathematics Result)
      {
      }
      /// <summary>
      /// Empty here; New calls it last.
      /// </summary>
      public static void Do_init_fields_not_simple(C_NATIVE_Mathematics Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_Mathematics Result = new C_NATIVE_Mathematics();
         // 2 here instead of New's 0 for the hard link, with the weak link at 1 in both.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Builds the object in full with New before Owned_by ties it to owner.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_Mathematics()
      {
         // The NONE object is built without field initialisation and given a hard link count of
         // -1.
         NoneObj_C_NATIVE_Mathematics = (C_NATIVE_Mathematics)New_nofields().Obj; NoneObj_C_NATIVE_Mathematics.hard_link.Count = -1;
         NoneObj_C_NATIVE_Mathematics.Is_NONE_object = true;
         // The dummy must come before the NONE object's write target is set to it.
         DummyObj_C_NATIVE_Mathematics = (C_NATIVE_Mathematics)New_nofields().Obj;
         NoneObj_C_NATIVE_Mathematics.write = DummyObj_C_NATIVE_Mathematics;
         // Replaces the constructor-made methods object on NONE with the Noneclass set.
         NoneObj_C_NATIVE_Mathematics.DO = new Noneclass_C_NATIVE_Mathematics(NoneObj_C_NATIVE_Mathematics);
         DummyObj_C_NATIVE_Mathematics.DO = new Noneclass_C_NATIVE_Mathematics(DummyObj_C_NATIVE_Mathematics);
      }
      /// <summary>
      /// Returns null for this class.
      /// </summary>
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Mathematics.hard_link; }
      public new Methods_C_NATIVE_Mathematics Do { get { return (Methods_C_NATIVE_Mathematics)DO; } }
      public new C_NATIVE_Mathematics Write { get { return (C_NATIVE_Mathematics)write; } set { write = value; } }
      public C_NATIVE_Mathematics() : base()
      {
         // Each object gets a fresh Methods_C_NATIVE_Mathematics bound to it here.
         DO = new Methods_C_NATIVE_Mathematics(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Mathematics objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Mathematics : Methods_C_NATIVE_Mathematics
   {
      public Noneclass_C_NATIVE_Mathematics(EvviTor.C_NATIVE_Mathematics obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty, so Erase on the NONE or dummy mathematics object does nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Random_soft.
   /// </summary>
   public class Methods_C_NATIVE_Random_soft : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Stores the object; the factories then move This_obj to the weak link's object.
      /// </summary>
      public Methods_C_NATIVE_Random_soft(C_NATIVE_Random_soft obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Random_soft() : base() { }
      /// <summary>
      /// Casts This_obj, or returns the NONE object when This_obj is null; that object is null
      /// until class initialisation.
      /// </summary>
      public C_NATIVE_Random_soft THIS { get { if (This_obj == null) { return C_NATIVE_Random_soft.NoneObj_C_NATIVE_Random_soft; } else return (C_NATIVE_Random_soft)This_obj; } }
   }

   /// <summary>
   /// Native side of software random numbers; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Random_soft : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Random_soft = (0);
      public static C_NATIVE_Random_soft NoneObj_C_NATIVE_Random_soft;
      public static C_NATIVE_Random_soft DummyObj_C_NATIVE_Random_soft;

      /// <summary>
      /// Links the object, sets its write and methods targets, and runs both initialisers.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_NATIVE_Random_soft Result = new C_NATIVE_Random_soft();
         // The hard link is created with 0 and the weak link with 1.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         // The not-simple step comes after the simple one; both are empty for this class.
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_NATIVE_Random_soft Result)
      {
      }
      public static void Do_init_fields_not_simple(C_NATIVE_Random_soft Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_Random_soft Result = new C_NATIVE_Random_soft();
         // The hard link is created with 2 here rather than New's 0.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Owned_by runs on an object that New has already fully set up.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_Random_soft()
      {
         // After creating the NONE object, its hard link count is set to -1.
         NoneObj_C_NATIVE_Random_soft = (C_NATIVE_Random_soft)New_nofields().Obj; NoneObj_C_NATIVE_Random_soft.hard_link.Count = -1;
         // Flags only the NONE object, not the dummy built next.
         NoneObj_C_NATIVE_Random_soft.Is_NONE_object = true;
         DummyObj_C_NATIVE_Random_soft = (C_NATIVE_Random_soft)New_nofields().Obj;
         // The NONE object's Write returns the dummy from here on.
         NoneObj_C_NATIVE_Random_soft.write = DummyObj_C_NATIVE_Random_soft;
         NoneObj_C_NATIVE_Random_soft.DO = new Noneclass_C_NATIVE_Random_soft(NoneObj_C_NATIVE_Random_soft);
         DummyObj_C_NATIVE_Random_soft.DO = new Noneclass_C_NATIVE_Random_soft(DummyObj_C_NATIVE_Random_soft);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Depends on init_class_C_NATIVE_Random_soft having set the NONE field, or it throws
      /// NullReferenceException.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Random_soft.hard_link; }
      public new Methods_C_NATIVE_Random_soft Do { get { return (Methods_C_NATIVE_Random_soft)DO; } }
      public new C_NATIVE_Random_soft Write { get { return (C_NATIVE_Random_soft)write; } set { write = value; } }
      public C_NATIVE_Random_soft() : base()
      {
         DO = new Methods_C_NATIVE_Random_soft(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Random_soft objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Random_soft : Methods_C_NATIVE_Random_soft
   {
      /// <summary>
      /// Hands the object to the base constructor, which stores it as This_obj.
      /// </summary>
      public Noneclass_C_NATIVE_Random_soft(EvviTor.C_NATIVE_Random_soft obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_Stream_on_C_Stream.
   /// </summary>
   public class Methods_C_NATIVE_Stream_on_C_Stream : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Kept as This_obj until New or New_nofields points it at the weak link's object.
      /// </summary>
      public Methods_C_NATIVE_Stream_on_C_Stream(C_NATIVE_Stream_on_C_Stream obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_Stream_on_C_Stream() : base() { }
      /// <summary>
      /// Falls back to the NONE object, which stays null until
      /// init_class_C_NATIVE_Stream_on_C_Stream has run.
      /// </summary>
      public C_NATIVE_Stream_on_C_Stream THIS { get { if (This_obj == null) { return C_NATIVE_Stream_on_C_Stream.NoneObj_C_NATIVE_Stream_on_C_Stream; } else return (C_NATIVE_Stream_on_C_Stream)This_obj; } }
   }

   /// <summary>
   /// Native side of streams over a C_Stream; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_Stream_on_C_Stream : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_Stream_on_C_Stream = (0);
      public static C_NATIVE_Stream_on_C_Stream NoneObj_C_NATIVE_Stream_on_C_Stream;
      public static C_NATIVE_Stream_on_C_Stream DummyObj_C_NATIVE_Stream_on_C_Stream;

      public static AL4.Ref_obj New()
      {
         // The constructor's methods object exists before any link is made.
         C_NATIVE_Stream_on_C_Stream Result = new C_NATIVE_Stream_on_C_Stream();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // Reads the weak link's Obj, so it must come after the weak link is created.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      /// <summary>
      /// Has nothing to set here; New still calls it, before the not-simple step.
      /// </summary>
      public static void Do_init_fields_simple(C_NATIVE_Stream_on_C_Stream Result)
      {
      }
      public static void Do_init_fields_not_simple(C_NATIVE_Stream_on_C_Stream Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_Stream_on_C_Stream Result = new C_NATIVE_Stream_on_C_Stream();
         // Differs from New only in the 2 passed for the hard link and in skipping the
         // initialisers.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // The owner is attached only after New returns a fully linked and initialised object.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_Stream_on_C_Stream()
      {
         // The NONE object is created without initialisers and given a hard link count of -1.
         NoneObj_C_NATIVE_Stream_on_C_Stream = (C_NATIVE_Stream_on_C_Stream)New_nofields().Obj; NoneObj_C_NATIVE_Stream_on_C_Stream.hard_link.Count = -1;
         NoneObj_C_NATIVE_Stream_on_C_Stream.Is_NONE_object = true;
         // The dummy is built here so that the next line can make it the NONE object's write
         // target.
         DummyObj_C_NATIVE_Stream_on_C_Stream = (C_NATIVE_Stream_on_C_Stream)New_nofields().Obj;
         NoneObj_C_NATIVE_Stream_on_C_Stream.write = DummyObj_C_NATIVE_Stream_on_C_Stream;
         // After this, Erase on the NONE object is the empty Noneclass override.
         NoneObj_C_NATIVE_Stream_on_C_Stream.DO = new Noneclass_C_NATIVE_Stream_on_C_Stream(NoneObj_C_NATIVE_Stream_on_C_Stream);
         DummyObj_C_NATIVE_Stream_on_C_Stream.DO = new Noneclass_C_NATIVE_Stream_on_C_Stream(DummyObj_C_NATIVE_Stream_on_C_Stream);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_Stream_on_C_Stream.hard_link; }
      /// <summary>
      /// After init_class the Noneclass method set also passes this cast, because it derives from
      /// Methods_C_NATIVE_Stream_on_C_Stream.
      /// </summary>
      public new Methods_C_NATIVE_Stream_on_C_Stream Do { get { return (Methods_C_NATIVE_Stream_on_C_Stream)DO; } }
      public new C_NATIVE_Stream_on_C_Stream Write { get { return (C_NATIVE_Stream_on_C_Stream)write; } set { write = value; } }
      public C_NATIVE_Stream_on_C_Stream() : base()
      {
         DO = new Methods_C_NATIVE_Stream_on_C_Stream(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_Stream_on_C_Stream objects.
   /// </summary>
   public class Noneclass_C_NATIVE_Stream_on_C_Stream : Methods_C_NATIVE_Stream_on_C_Stream
   {
      public Noneclass_C_NATIVE_Stream_on_C_Stream(EvviTor.C_NATIVE_Stream_on_C_Stream obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty, so erasing the NONE or dummy object leaves it unchanged.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_NATIVE_String_functions.
   /// </summary>
   public class Methods_C_NATIVE_String_functions : AL4.Methods_AL4_object
   {
      /// <summary>
      /// This_obj starts as this object and is later replaced with the weak link's object by the
      /// factories.
      /// </summary>
      public Methods_C_NATIVE_String_functions(C_NATIVE_String_functions obj_this) { This_obj = obj_this; }
      public Methods_C_NATIVE_String_functions() : base() { }
      /// <summary>
      /// Returns the NONE object for a null This_obj; before init_class_C_NATIVE_String_functions
      /// that is null too.
      /// </summary>
      public C_NATIVE_String_functions THIS { get { if (This_obj == null) { return C_NATIVE_String_functions.NoneObj_C_NATIVE_String_functions; } else return (C_NATIVE_String_functions)This_obj; } }
   }

   /// <summary>
   /// Native side of string functions; only Main's initialisation names it.
   /// </summary>
   public partial class C_NATIVE_String_functions : AL4.AL4_object
   {
      public static int First_localize_item_C_NATIVE_String_functions = (0);
      public static C_NATIVE_String_functions NoneObj_C_NATIVE_String_functions;
      public static C_NATIVE_String_functions DummyObj_C_NATIVE_String_functions;

      public static AL4.Ref_obj New()
      {
         // The constructor gives the object its methods object before the links are created.
         C_NATIVE_String_functions Result = new C_NATIVE_String_functions();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // The methods object now targets the weak link's object rather than the new object
         // directly.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_NATIVE_String_functions Result)
      {
      }
      /// <summary>
      /// Empty for this class; New calls it after the simple step.
      /// </summary>
      public static void Do_init_fields_not_simple(C_NATIVE_String_functions Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_NATIVE_String_functions Result = new C_NATIVE_String_functions();
         // The hard link takes 2 here, compared with New's 0.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Calls New, then ties the fully built object to owner.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_NATIVE_String_functions()
      {
         // Builds the NONE object without initialisers and sets its hard link count to -1.
         NoneObj_C_NATIVE_String_functions = (C_NATIVE_String_functions)New_nofields().Obj; NoneObj_C_NATIVE_String_functions.hard_link.Count = -1;
         NoneObj_C_NATIVE_String_functions.Is_NONE_object = true;
         DummyObj_C_NATIVE_String_functions = (C_NATIVE_String_functions)New_nofields().Obj;
         // The NONE object's Write returns the dummy from this point on.
         NoneObj_C_NATIVE_String_functions.write = DummyObj_C_NATIVE_String_functions;
         // Both the NONE and dummy objects get Noneclass method sets, whose Erase is empty.
         NoneObj_C_NATIVE_String_functions.DO = new Noneclass_C_NATIVE_String_functions(NoneObj_C_NATIVE_String_functions);
         DummyObj_C_NATIVE_String_functions.DO = new Noneclass_C_NATIVE_String_functions(DummyObj_C_NATIVE_String_functions);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Returns the hard link of the NONE object and throws NullReferenceException if called
      /// before class initialisation.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_NATIVE_String_functions.hard_link; }
      public new Methods_C_NATIVE_String_functions Do { get { return (Methods_C_NATIVE_String_functions)DO; } }
      public new C_NATIVE_String_functions Write { get { return (C_NATIVE_String_functions)write; } set { write = value; } }
      public C_NATIVE_String_functions() : base()
      {
         DO = new Methods_C_NATIVE_String_functions(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_NATIVE_String_functions objects.
   /// </summary>
   public class Noneclass_C_NATIVE_String_functions : Methods_C_NATIVE_String_functions
   {
      public Noneclass_C_NATIVE_String_functions(EvviTor.C_NATIVE_String_functions obj_this) : base(obj_this) {; }
      /// <summary>
      /// Does nothing, so Erase on the NONE or dummy string-functions object has no effect.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
