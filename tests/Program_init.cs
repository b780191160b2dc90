using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvviTor;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GalaxyModel.Tests
{
   /// <summary>
   /// Starts the program once, through C_Main_plasma_tides.Main on its own thread, as a user starts it,
   /// and waits until its event loop is idle. Work on the forms runs on that thread (Run).
   /// </summary>
   public static class Program_init
   {
      public static C_Main_plasma_tides Main_form;
      public static C_Satellite_param Parameters;
      public static C_Screen Screen;
      /// <summary>The main window's caption when the loop first went idle (later tests change it).</summary>
      public static string Start_caption;
      static Form Main_window;

      static Program_init()
      {
         // The event loop's thread waits while this initialiser runs, so it touches only locals.
         ManualResetEventSlim ready = new ManualResetEventSlim();
         Exception failed = null;
         Form window = null;
         string caption = null;
         Thread ui = new Thread(() =>
         {
            EventHandler idle = null;
            idle = (s, e) =>
            {
               Application.Idle -= idle;
               foreach (Form f in Application.OpenForms)
                  if (((C_AL4_form.Window)f).Owner is C_Main_plasma_tides) { window = f; caption = f.Text; }
               ready.Set();
            };
            Application.Idle += idle;
            try { typeof(C_Main_plasma_tides).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] }); }
            catch (Exception e) { failed = e; ready.Set(); }
         });
         ui.SetApartmentState(ApartmentState.STA);
         ui.IsBackground = true;
         ui.Start();
         if (!ready.Wait(120000) || window == null) throw new InvalidOperationException("The program did not start", failed);
         Main_window = window;
         Start_caption = caption;
         Main_form = (C_Main_plasma_tides)((C_AL4_form.Window)window).Owner;
         Parameters = (C_Satellite_param)Main_form.F_Satellite_param.Obj;
         Screen = (C_Screen)Main_form.F_Screen_.Obj;
      }

      public static void Run() { }
      /// <summary>X_Work on the program's thread.</summary>
      public static void Run(Action X_Work) { Main_window.Invoke((Action)(() => { Release_keys(); X_Work(); })); }
      public static T Run<T>(Func<T> X_Work) { return (T)Main_window.Invoke((Func<T>)(() => { Release_keys(); return X_Work(); })); }

      /// <summary>Each piece of work starts as a user's action does, with no key held and no sender: what a test left on a form goes.</summary>
      static void Release_keys()
      {
         foreach (Form f in Application.OpenForms) Release(((C_AL4_form.Window)f).Owner);
      }

      static void Release(C_Form X_Form)
      {
         AL4.AL4_object.Object_assign_weak(ref X_Form.Write.F_sender_, C_Control.NoneObj_C_Control);
         C_Form.St_key_info key = (C_Form.St_key_info)X_Form.F_Key.Obj;
         key.f_Ctrl = key.f_Shift = key.f_Alt = false;
         key.f_Special = 0;
      }

      /// <summary>X_Handler run as an event of X_Sender on X_Form with Ctrl and Shift as given, as the framework raises it; no key and no sender after.</summary>
      public static void Event(C_Form X_Form, AL4.Ref_obj X_Sender, bool X_Ctrl, bool X_Shift, Action X_Handler)
      {
         AL4.AL4_object.Object_assign_weak(ref X_Form.Write.F_sender_, (AL4.AL4_object)X_Sender.Obj);
         C_Form.St_key_info key = (C_Form.St_key_info)X_Form.F_Key.Obj;
         key.f_Ctrl = X_Ctrl;
         key.f_Shift = X_Shift;
         try { X_Handler(); }
         finally { Release(X_Form); }
      }
   }
}
