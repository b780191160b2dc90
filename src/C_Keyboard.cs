/*
 * C_Keyboard has no fields and no methods of its own; this code only gives it the common object
 * plumbing. New builds an instance whose hard and weak links are bound to its methods object.
 * init_class_C_Keyboard sets up the none object with a dummy write target, and that none object
 * uses Noneclass_C_Keyboard, whose Erase does nothing.
 */
using AL4;

namespace EvviTor
{
   public class Methods_C_Keyboard : AL4.Methods_AL4_object 
   {
      public Methods_C_Keyboard( C_Keyboard obj_this ) { This_obj = obj_this; }
      public Methods_C_Keyboard() : base(){}
      public    C_Keyboard THIS {get { if (This_obj == null) { return C_Keyboard.NoneObj_C_Keyboard;} else return (C_Keyboard)This_obj; }}
      /// <summary>
      /// Adds nothing to base.CONSTRUCT.
      /// </summary>
      public override void CONSTRUCT() 
      { 
         base.CONSTRUCT();
      }
   }
   public partial class C_Keyboard : AL4.AL4_object 
   {
      public static AL4.Ref_obj New()
      {
         C_Keyboard Result = new C_Keyboard();
         Result.hard_link=new AL4.Ref_obj(Result,0);
         Result.weak_link=new AL4.Ref_obj(Result,1);
         Result.Write=Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static int First_localize_item_C_Keyboard = (0);
      public static void Do_init_fields_simple(C_Keyboard Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Keyboard Result)
      {
      }
      /// <summary>
      /// Unlike New, skips field setup; init_class_C_Keyboard uses it for the none and dummy
      /// objects.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Keyboard Result = new C_Keyboard();
         Result.hard_link=new AL4.Ref_obj(Result,2);
         Result.weak_link=new AL4.Ref_obj(Result,1);
         Result.Write=Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static C_Keyboard NoneObj_C_Keyboard;
      public static C_Keyboard DummyObj_C_Keyboard;
      /// <summary>
      /// Must run before THIS can fall back to NoneObj_C_Keyboard, which is null until then.
      /// </summary>
      public static void init_class_C_Keyboard()       {
         NoneObj_C_Keyboard = (C_Keyboard)New_nofields().Obj; NoneObj_C_Keyboard.hard_link.Count=-1;
         NoneObj_C_Keyboard.Is_NONE_object=true;
         DummyObj_C_Keyboard = (C_Keyboard)New_nofields().Obj;
         NoneObj_C_Keyboard.write = DummyObj_C_Keyboard;
         NoneObj_C_Keyboard.DO = new Noneclass_C_Keyboard(NoneObj_C_Keyboard);
         DummyObj_C_Keyboard.DO = new Noneclass_C_Keyboard(DummyObj_C_Keyboard);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Keyboard.hard_link; }
      public Methods_C_Keyboard Do {get { return (Methods_C_Keyboard)DO; }}
      public C_Keyboard Write
      {
         get
         {
            return (C_Keyboard)write;
         }
         set
         {
            write = value;
         }
      }
      #region Constructors and destructors
      public C_Keyboard() : base ()
      {
         DO = new Methods_C_Keyboard(this);
      }
      #endregion
      #region SharpFactoryPas methods
      #endregion
      #region SharpFactoryPas local classes
      #endregion
      #region SharpFactoryPas global routines
      #endregion
      #region SharpFactoryPas Global variables
      #endregion
   } // C_Keyboard
   #region SharpFactoryPas Global variable definitions
   public partial class C_Keyboard : AL4.AL4_object 
   {
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   } // C_Keyboard
   #endregion

   public class Noneclass_C_Keyboard : Methods_C_Keyboard
   {
       public Noneclass_C_Keyboard(EvviTor.C_Keyboard obj_this) : base(obj_this){;}
      public override void Erase()
      {
      }
   } // Noneclass_C_Keyboard
}
