/*
 * Wraps a System.Drawing.Font behind a face name and a size so that canvases can draw text, and
 * sets up the NONE and dummy objects that the AL4 object model expects for C_Font and C_AL4_font.
 * M_New_font builds a C_Font through New, sets F_Face and F_Size, then calls M_Update_handle.
 * M_Update_handle rebuilds the native font only when the face or size differs from the values it
 * was last made with. DESTRUCT disposes that native font. The NONE and dummy objects get a method
 * set whose M_Update_handle and DESTRUCT do nothing. init_class_C_Font must run before M_New_font,
 * because M_New_font starts from the NONE object's link.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods of C_Font: the native font behind it.
   /// </summary>
   public class Methods_C_Font : AL4.Methods_AL4_object
   {
      /// <summary>
      /// Binds the method set to its object; C_Font's constructor uses this, and New later resets
      /// This_obj to the object behind the weak link.
      /// </summary>
      public Methods_C_Font(C_Font obj_this) { This_obj = obj_this; }
      public Methods_C_Font() : base() { }
      /// <summary>
      /// Falls back to the NONE font when no object is bound, so calls on an unbound method set act
      /// on NONE instead of failing.
      /// </summary>
      public C_Font THIS { get { if (This_obj == null) { return C_Font.NoneObj_C_Font; } else return (C_Font)This_obj; } }
      /// <summary>Makes the native font again when F_Face or F_Size changed since the last call.</summary>
      public virtual void M_Update_handle()
      {
         C_Font f = THIS;
         // Returns early only when a native font exists and both face and size match the values it
         // was made with; for example, face Arial at size 12 twice in a row makes the font once.
         if (f.F_Native != null && f.F_Native_face == f.F_Face && f.F_Native_size == f.F_Size) return;
         // The old native font is disposed before it is replaced, so each C_Font holds at most
         // one.
         if (f.F_Native != null) f.F_Native.Dispose();
         // The requested values are recorded, not the size actually used: with F_Size -3 the
         // native size stays -3 while the font is made at 10, so a repeat call with -3 still
         // matches and returns early.
         f.F_Native_face = f.F_Face;
         f.F_Native_size = f.F_Size;
         // A size of 0 or less takes the default size, 10.
         f.F_Native = new System.Drawing.Font(f.F_Face, (float)(f.F_Size > 0 ? f.F_Size : 10.0), System.Drawing.GraphicsUnit.Pixel);
      }
      /// <summary>
      /// Disposes the native font and clears the reference before the base teardown; with F_Native
      /// null, a later M_Update_handle builds a new font instead of reusing the disposed one.
      /// </summary>
      public override void DESTRUCT()
      {
         if (THIS.F_Native != null) THIS.F_Native.Dispose();
         THIS.F_Native = null;
         base.DESTRUCT();
      }
   }

   /// <summary>
   /// A font by face and size; canvases draw text with it.
   /// </summary>
   public partial class C_Font : AL4.AL4_object
   {
      /// <summary>
      /// Face name handed as it is to System.Drawing.Font; New sets Arial, while New_nofields
      /// leaves it null.
      /// </summary>
      public string F_Face;
      /// <summary>In points (pixels).</summary>
      public double F_Size;
      /// <summary>The native font, and the face and size it was made with.</summary>
      internal System.Drawing.Font F_Native;
      /// <summary>
      /// Both are written only by M_Update_handle and compared there against F_Face and F_Size.
      /// </summary>
      internal string F_Native_face;
      internal double F_Native_size;
      public static int First_localize_item_C_Font = (0);
      /// <summary>
      /// Shared objects made by init_class_C_Font; NONE stands for no font, and its writes go to
      /// the dummy.
      /// </summary>
      public static C_Font NoneObj_C_Font;
      public static C_Font DummyObj_C_Font;

      /// <summary>
      /// Makes a font with its fields at their defaults; no native font exists until
      /// M_Update_handle runs. The method set is pointed at the object through its weak link, and
      /// the hard link is what the caller gets.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_Font Result = new C_Font();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Font Result)
      {
         // Default face Arial at size 10; M_New_font overwrites both.
         Result.F_Face = "Arial";
         Result.F_Size = 10.0;
      }
      public static void Do_init_fields_not_simple(C_Font Result)
      {
      }
      /// <summary>
      /// Same as New but skips field initialisation, so F_Face stays null and F_Size 0;
      /// init_class_C_Font uses it for the NONE and dummy objects, and the hard link here is made
      /// with 2 instead of 0.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Font Result = new C_Font();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      /// <summary>
      /// New followed by Owned_by, so the owner is set before the caller gets the link.
      /// </summary>
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Font()
      {
         // The NONE font's hard link gets a count of -1 and the object is flagged as NONE; its
         // write target is the dummy, so anything written through NONE.Write lands on the dummy
         // and leaves NONE unchanged.
         NoneObj_C_Font = (C_Font)New_nofields().Obj; NoneObj_C_Font.hard_link.Count = -1;
         NoneObj_C_Font.Is_NONE_object = true;
         DummyObj_C_Font = (C_Font)New_nofields().Obj;
         NoneObj_C_Font.write = DummyObj_C_Font;
         // Both shared objects get the Noneclass method set, so neither ever makes or disposes a
         // native font.
         NoneObj_C_Font.DO = new Noneclass_C_Font(NoneObj_C_Font);
         DummyObj_C_Font.DO = new Noneclass_C_Font(DummyObj_C_Font);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Font.hard_link; }
      public new Methods_C_Font Do { get { return (Methods_C_Font)DO; } }
      public new C_Font Write { get { return (C_Font)write; } set { write = value; } }
      public C_Font() : base()
      {
         DO = new Methods_C_Font(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });

      /// <summary>A new font, with its native font made.</summary>
      public static AL4.Ref_obj M_New_font(string X_Face, double X_Size)
      {
         // Result starts as the NONE font's link and is then assigned the new object with
         // Object_assign_hard, so init_class_C_Font must have run first.
         AL4.Ref_obj Result = NoneObj_C_Font.hard_link;
         AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
         ((C_Font)Result.Obj).F_Face = X_Face;
         ((C_Font)Result.Obj).F_Size = X_Size;
         ((C_Font)Result.Obj).Do.M_Update_handle();
         // The native font is already made when the caller gets this link.
         return Result;
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Font objects.
   /// </summary>
   public class Noneclass_C_Font : Methods_C_Font
   {
      public Noneclass_C_Font(EvviTor.C_Font obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
      /// <summary>
      /// These no-ops keep the NONE and dummy fonts without a native font.
      /// </summary>
      public override void M_Update_handle() { }
      public override void DESTRUCT() { }
   }

   /// <summary>
   /// Methods object for C_AL4_font.
   /// </summary>
   public class Methods_C_AL4_font : AL4.Methods_AL4_object
   {
      public Methods_C_AL4_font(C_AL4_font obj_this) { This_obj = obj_this; }
      public Methods_C_AL4_font() : base() { }
      public C_AL4_font THIS { get { if (This_obj == null) { return C_AL4_font.NoneObj_C_AL4_font; } else return (C_AL4_font)This_obj; } }
   }

   /// <summary>
   /// The back end's font holder; C_Font keeps its native font itself.
   /// </summary>
   public partial class C_AL4_font : AL4.AL4_object
   {
      public static int First_localize_item_C_AL4_font = (0);
      public static C_AL4_font NoneObj_C_AL4_font;
      public static C_AL4_font DummyObj_C_AL4_font;

      /// <summary>
      /// Same construction as C_Font.New; the class has no fields, so both init steps do nothing.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_AL4_font Result = new C_AL4_font();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_AL4_font Result)
      {
      }
      public static void Do_init_fields_not_simple(C_AL4_font Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_AL4_font Result = new C_AL4_font();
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
      public static void init_class_C_AL4_font()
      {
         // NONE and dummy are set up the same way as for C_Font: count -1, the NONE flag, writes
         // redirected to the dummy, and the Noneclass method set.
         NoneObj_C_AL4_font = (C_AL4_font)New_nofields().Obj; NoneObj_C_AL4_font.hard_link.Count = -1;
         NoneObj_C_AL4_font.Is_NONE_object = true;
         DummyObj_C_AL4_font = (C_AL4_font)New_nofields().Obj;
         NoneObj_C_AL4_font.write = DummyObj_C_AL4_font;
         NoneObj_C_AL4_font.DO = new Noneclass_C_AL4_font(NoneObj_C_AL4_font);
         DummyObj_C_AL4_font.DO = new Noneclass_C_AL4_font(DummyObj_C_AL4_font);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_AL4_font.hard_link; }
      public new Methods_C_AL4_font Do { get { return (Methods_C_AL4_font)DO; } }
      public new C_AL4_font Write { get { return (C_AL4_font)write; } set { write = value; } }
      public C_AL4_font() : base()
      {
         DO = new Methods_C_AL4_font(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_AL4_font objects.
   /// </summary>
   public class Noneclass_C_AL4_font : Methods_C_AL4_font
   {
      public Noneclass_C_AL4_font(EvviTor.C_AL4_font obj_this) : base(obj_this) {; }
      public override void Erase()
      {
      }
   }
}
