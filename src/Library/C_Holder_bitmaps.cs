/*
 * Keeps a list of bitmaps under hard links and releases them one at a time or all at once.
 * M_Delete removes a bitmap from F_Bitmaps. When the bitmap is a C_Bitmap_24, it also removes that
 * bitmap's cache from the list and resets its cache field to the NONE C_Bitmap_direct. DESTRUCT
 * empties the list before the base teardown. New builds the list from C_Bitmap's NONE hard link,
 * so that NONE object must already exist.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods of C_Holder_bitmaps.
   /// </summary>
   public class Methods_C_Holder_bitmaps : AL4.Methods_AL4_object
   {
      public Methods_C_Holder_bitmaps(C_Holder_bitmaps obj_this) { This_obj = obj_this; }
      public Methods_C_Holder_bitmaps() : base() { }
      public C_Holder_bitmaps THIS { get { if (This_obj == null) { return C_Holder_bitmaps.NoneObj_C_Holder_bitmaps; } else return (C_Holder_bitmaps)This_obj; } }
      /// <summary>
      /// The holder lets go of X_Bmp and, for a 24-bit bitmap, of its drawing cache, which is made
      /// again when it is drawn next.
      /// </summary>
      public virtual void M_Delete(AL4.Ref_obj X_Bmp)
      {
         // For any other bitmap type the cast gives null and only X_Bmp is removed; a cache that
         // is already NONE is left alone.
         C_Bitmap_24 b24 = X_Bmp.Obj as C_Bitmap_24;
         if (b24 != null && !AL4.AL4_system.Is_none(b24.F_cache_out_))
         {
            // The cache is removed before the field is reset, since after Object_assign_weak the
            // field no longer reaches it.
            THIS.F_Bitmaps.Remove(b24.F_cache_out_);
            AL4.AL4_object.Object_assign_weak(ref b24.F_cache_out_, C_Bitmap_direct.NoneObj_C_Bitmap_direct);
         }
         THIS.F_Bitmaps.Remove(X_Bmp);
      }
      public override void DESTRUCT()
      {
         // The list is emptied before the base DESTRUCT runs.
         THIS.F_Bitmaps.Clear();
         base.DESTRUCT();
      }
   }

   /// <summary>
   /// Owns the bitmaps it holds (hard links): the drawing caches of the stamp window's 24-bit images.
   /// </summary>
   public partial class C_Holder_bitmaps : AL4.AL4_object
   {
      public AL4.DynAObjHard F_Bitmaps;
      public static int First_localize_item_C_Holder_bitmaps = (0);
      public static C_Holder_bitmaps NoneObj_C_Holder_bitmaps;
      public static C_Holder_bitmaps DummyObj_C_Holder_bitmaps;

      public static AL4.Ref_obj New()
      {
         C_Holder_bitmaps Result = new C_Holder_bitmaps();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Holder_bitmaps Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Holder_bitmaps Result)
      {
         // The list is created from C_Bitmap's NONE hard link, which throws if C_Bitmap's NONE
         // object has not been built yet.
         Result.F_Bitmaps = new AL4.DynAObjHard(C_Bitmap.NoneObj_C_Bitmap.hard_link);
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Holder_bitmaps Result = new C_Holder_bitmaps();
         // New_nofields skips Do_init_fields_not_simple, so the NONE and dummy holders keep a null
         // F_Bitmaps.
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
      public static void init_class_C_Holder_bitmaps()
      {
         NoneObj_C_Holder_bitmaps = (C_Holder_bitmaps)New_nofields().Obj; NoneObj_C_Holder_bitmaps.hard_link.Count = -1;
         NoneObj_C_Holder_bitmaps.Is_NONE_object = true;
         DummyObj_C_Holder_bitmaps = (C_Holder_bitmaps)New_nofields().Obj;
         NoneObj_C_Holder_bitmaps.write = DummyObj_C_Holder_bitmaps;
         // Both shared holders get Noneclass_C_Holder_bitmaps, whose M_Delete and DESTRUCT never
         // touch their null F_Bitmaps.
         NoneObj_C_Holder_bitmaps.DO = new Noneclass_C_Holder_bitmaps(NoneObj_C_Holder_bitmaps);
         DummyObj_C_Holder_bitmaps.DO = new Noneclass_C_Holder_bitmaps(DummyObj_C_Holder_bitmaps);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Holder_bitmaps.hard_link; }
      public new Methods_C_Holder_bitmaps Do { get { return (Methods_C_Holder_bitmaps)DO; } }
      public new C_Holder_bitmaps Write { get { return (C_Holder_bitmaps)write; } set { write = value; } }
      public C_Holder_bitmaps() : base()
      {
         DO = new Methods_C_Holder_bitmaps(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Holder_bitmaps objects.
   /// </summary>
   public class Noneclass_C_Holder_bitmaps : Methods_C_Holder_bitmaps
   {
      public Noneclass_C_Holder_bitmaps(EvviTor.C_Holder_bitmaps obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      /// <summary>
      /// These empty overrides are needed because Remove or Clear on the null list of a NONE or
      /// dummy holder would throw a NullReferenceException.
      /// </summary>
      public override void M_Delete(AL4.Ref_obj X_Bmp) { }
      public override void DESTRUCT() { }
   }
}
