/*
 * Declares C_Colors with no fields or methods of its own, only the object plumbing shared by the
 * library's classes. New links a fresh object to its methods object, New_owned also hands it to an
 * owner, and init_class_C_Colors builds the NONE and dummy objects, whose method set does nothing
 * on Erase.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Colors.
   /// </summary>
   public class Methods_C_Colors : AL4.Methods_AL4_object
   {
      public Methods_C_Colors(C_Colors obj_this) { This_obj = obj_this; }
      public Methods_C_Colors() : base() { }
      /// <summary>
      /// Returns the NONE object while no object is attached, so callers get a fallback rather than
      /// null once init_class_C_Colors has run.
      /// </summary>
      public C_Colors THIS { get { if (This_obj == null) { return C_Colors.NoneObj_C_Colors; } else return (C_Colors)This_obj; } }
   }

   /// <summary>
   /// Colours; no member is used.
   /// </summary>
   public partial class C_Colors : AL4.AL4_object
   {
      public static int First_localize_item_C_Colors = (0);
      public static C_Colors NoneObj_C_Colors;
      public static C_Colors DummyObj_C_Colors;

      public static AL4.Ref_obj New()
      {
         C_Colors Result = new C_Colors();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Colors Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Colors Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Colors Result = new C_Colors();
         // Unlike New, this runs no field initialisers. With no fields here, the two differ only
         // in the value given with the hard link: 2 instead of 0.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // The object is built fully through New before the owner gets it, so the owner receives a
         // linked object.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Colors()
      {
         NoneObj_C_Colors = (C_Colors)New_nofields().Obj; NoneObj_C_Colors.hard_link.Count = -1;
         NoneObj_C_Colors.Is_NONE_object = true;
         DummyObj_C_Colors = (C_Colors)New_nofields().Obj;
         // From here on, writes through the NONE object go to the dummy; the Erase override below
         // is empty, so erasing either one does nothing.
         NoneObj_C_Colors.write = DummyObj_C_Colors;
         NoneObj_C_Colors.DO = new Noneclass_C_Colors(NoneObj_C_Colors);
         DummyObj_C_Colors.DO = new Noneclass_C_Colors(DummyObj_C_Colors);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Colors.hard_link; }
      public new Methods_C_Colors Do { get { return (Methods_C_Colors)DO; } }
      public new C_Colors Write { get { return (C_Colors)write; } set { write = value; } }
      public C_Colors() : base()
      {
         DO = new Methods_C_Colors(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Colors objects.
   /// </summary>
   public class Noneclass_C_Colors : Methods_C_Colors
   {
      public Noneclass_C_Colors(EvviTor.C_Colors obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
