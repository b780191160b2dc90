/*
 * Answers whether Shift, Ctrl or Alt is held at the moment of the call. It maps the virtual key
 * code to a Windows Forms modifier flag and tests the state that Control.ModifierKeys reports. The
 * rest is the library's object plumbing: New and New_nofields build linked objects, and
 * init_class_C_Console makes the NONE and dummy objects, whose shared method set does nothing on
 * Erase.
 */
using System.Windows.Forms;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Console. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_Console : AL4.Methods_AL4_object
   {
      public Methods_C_Console(C_Console obj_this) { This_obj = obj_this; }
      public Methods_C_Console() : base() { }
      public C_Console THIS { get { if (This_obj == null) { return C_Console.NoneObj_C_Console; } else return (C_Console)This_obj; } }
   }

   /// <summary>
   /// The state of the keyboard's modifier keys.
   /// </summary>
   public partial class C_Console : AL4.AL4_object
   {
      public static int First_localize_item_C_Console = (0);
      public static C_Console NoneObj_C_Console;
      public static C_Console DummyObj_C_Console;

      public static AL4.Ref_obj New()
      {
         C_Console Result = new C_Console();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Console Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Console Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Console Result = new C_Console();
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
      public static void init_class_C_Console()
      {
         NoneObj_C_Console = (C_Console)New_nofields().Obj; NoneObj_C_Console.hard_link.Count = -1;
         NoneObj_C_Console.Is_NONE_object = true;
         DummyObj_C_Console = (C_Console)New_nofields().Obj;
         // Writes through the NONE object go to this dummy from here on.
         NoneObj_C_Console.write = DummyObj_C_Console;
         NoneObj_C_Console.DO = new Noneclass_C_Console(NoneObj_C_Console);
         DummyObj_C_Console.DO = new Noneclass_C_Console(DummyObj_C_Console);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Console.hard_link; }
      public new Methods_C_Console Do { get { return (Methods_C_Console)DO; } }
      public new C_Console Write { get { return (C_Console)write; } set { write = value; } }
      public C_Console() : base()
      {
         DO = new Methods_C_Console(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>True while the key with virtual key code X_Vk is held: 16 Shift, 17 Ctrl, 18 Alt.</summary>
      public static bool M_Key_pressed(long X_Vk)
      {
         // Only these three codes map to a flag; any other code, such as 65, becomes Keys.None.
         Keys key = X_Vk == 16 ? Keys.Shift : X_Vk == 17 ? Keys.Control : X_Vk == 18 ? Keys.Alt : Keys.None;
         // The && short-circuits, so an unmapped code returns false without reading the keyboard.
         // The mask test allows other modifiers as well: with Ctrl and Shift both held, X_Vk 16
         // gives (Shift|Control) & Shift == Shift, which is true.
         return key != Keys.None && (Control.ModifierKeys & key) == key;
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Console objects.
   /// </summary>
   public class Noneclass_C_Console : Methods_C_Console
   {
      public Noneclass_C_Console(EvviTor.C_Console obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
