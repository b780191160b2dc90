/*
 * Reads and writes plain text on the Windows Forms clipboard through two static methods. Each
 * wraps the clipboard call in a try block, so any exception turns into a neutral result ("" or
 * false) instead of reaching the caller. The rest is the library's object plumbing: New builds a
 * linked instance, and init_class_C_Clipboard makes the NONE and dummy objects with a method set
 * whose Erase does nothing.
 */
using System.Windows.Forms;
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Clipboard. It adds only THIS with its fallback to NONE.
   /// </summary>
   public class Methods_C_Clipboard : AL4.Methods_AL4_object
   {
      public Methods_C_Clipboard(C_Clipboard obj_this) { This_obj = obj_this; }
      public Methods_C_Clipboard() : base() { }
      /// <summary>
      /// Falls back to the NONE clipboard while no object is attached, so once
      /// init_class_C_Clipboard has run THIS is not null.
      /// </summary>
      public C_Clipboard THIS { get { if (This_obj == null) { return C_Clipboard.NoneObj_C_Clipboard; } else return (C_Clipboard)This_obj; } }
   }

   /// <summary>
   /// Text to and from the system clipboard. Without a display there is no clipboard: reads give
   /// "" and writes false.
   /// </summary>
   public partial class C_Clipboard : AL4.AL4_object
   {
      public static int First_localize_item_C_Clipboard = (0);
      public static C_Clipboard NoneObj_C_Clipboard;
      public static C_Clipboard DummyObj_C_Clipboard;

      public static AL4.Ref_obj New()
      {
         C_Clipboard Result = new C_Clipboard();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Clipboard Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Clipboard Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Clipboard Result = new C_Clipboard();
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
      public static void init_class_C_Clipboard()
      {
         NoneObj_C_Clipboard = (C_Clipboard)New_nofields().Obj; NoneObj_C_Clipboard.hard_link.Count = -1;
         NoneObj_C_Clipboard.Is_NONE_object = true;
         DummyObj_C_Clipboard = (C_Clipboard)New_nofields().Obj;
         // From here on, writes made through the NONE object's write link land on the dummy, so
         // the NONE object itself stays unchanged.
         NoneObj_C_Clipboard.write = DummyObj_C_Clipboard;
         NoneObj_C_Clipboard.DO = new Noneclass_C_Clipboard(NoneObj_C_Clipboard);
         DummyObj_C_Clipboard.DO = new Noneclass_C_Clipboard(DummyObj_C_Clipboard);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Clipboard.hard_link; }
      public new Methods_C_Clipboard Do { get { return (Methods_C_Clipboard)DO; } }
      public new C_Clipboard Write { get { return (C_Clipboard)write; } set { write = value; } }
      public C_Clipboard() : base()
      {
         DO = new Methods_C_Clipboard(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      public static string M_Text_from_clipboard()
      {
         try
         {
            // Non-text content such as an image reads as "". A failure to reach the clipboard, for
            // example from a thread that is not single-threaded apartment, is caught below and
            // also gives "".
            return Clipboard.ContainsText() ? Clipboard.GetText() : "";
         }
         catch (System.Exception)
         {
            return "";
         }
      }

      public static bool M_Text_to_clipboard(string X_Text)
      {
         try
         {
            // An empty string clears the clipboard instead of storing empty text. Other text is
            // stored with copy set to true, so it stays on the clipboard after the program exits.
            // A null X_Text throws on Length inside the try and so yields false.
            if (X_Text.Length == 0) Clipboard.Clear();
            else Clipboard.SetDataObject(X_Text, true);
            return true;
         }
         catch (System.Exception)
         {
            return false;
         }
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Clipboard objects.
   /// </summary>
   public class Noneclass_C_Clipboard : Methods_C_Clipboard
   {
      public Noneclass_C_Clipboard(EvviTor.C_Clipboard obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
