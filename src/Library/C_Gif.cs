/*
 * Keeps the path of a GIF file. M_Load makes a new C_Gif holding the path without touching the
 * file. Later, the methods object's M_Bitmap hands that path to C_Bmp.M_From_file, so every read
 * of the file happens there. The NONE and dummy C_Gif objects carry the Noneclass_C_Gif method
 * set, whose M_Bitmap returns the C_Bitmap NONE link without reading anything. The nested records
 * and C_Lzw hold no fields of their own; they carry only the same creation and NONE/dummy setup as
 * the other classes. Each init_class_ method must run before M_Load, THIS or NONE_obj_instance
 * read the statics it fills.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods of C_Gif.
   /// </summary>
   public class Methods_C_Gif : AL4.Methods_AL4_object
   {
      public Methods_C_Gif(C_Gif obj_this) { This_obj = obj_this; }
      public Methods_C_Gif() : base() { }
      /// <summary>
      /// THIS falls back to NoneObj_C_Gif when This_obj is null. M_Bitmap in that state passes the
      /// NONE object's F_Path, which is null because New_nofields never sets it.
      /// </summary>
      public C_Gif THIS { get { if (This_obj == null) { return C_Gif.NoneObj_C_Gif; } else return (C_Gif)This_obj; } }
      /// <summary>The first frame as a new bitmap at 24/32 bits; the NONE bitmap when the file cannot be read.</summary>
      public virtual AL4.Ref_obj M_Bitmap()
      {
         // F_Path is read at call time, so changing it after M_Load changes which file is read.
         // Each call goes to M_From_file again and returns whatever link that gives.
         return C_Bmp.M_From_file(THIS.F_Path);
      }
   }

   /// <summary>
   /// GIF files.
   /// </summary>
   public partial class C_Gif : AL4.AL4_object
   {
      /// <summary>
      /// M_Load stores the caller's path here unchanged. New sets it to "", and New_nofields leaves
      /// it null.
      /// </summary>
      public string F_Path;
      public static int First_localize_item_C_Gif = (0);
      public static C_Gif NoneObj_C_Gif;
      public static C_Gif DummyObj_C_Gif;

      /// <summary>
      /// Callers get the hard link (made with 0). The weak link's Obj is then given to the methods
      /// object as This_obj, replacing what the constructor stored, before the initializers run.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_Gif Result = new C_Gif();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Gif Result)
      {
         // Only New runs this, so a C_Gif from New starts with an empty path rather than null.
         Result.F_Path = "";
      }
      public static void Do_init_fields_not_simple(C_Gif Result)
      {
      }
      /// <summary>
      /// Neither initializer runs and the hard link is made with 2. Objects built here keep a null
      /// F_Path.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Gif Result = new C_Gif();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // The object is tied to owner through Owned_by before its link is returned.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Gif()
      {
         // A count of -1 marks the NONE object's hard link apart from those New makes.
         NoneObj_C_Gif = (C_Gif)New_nofields().Obj; NoneObj_C_Gif.hard_link.Count = -1;
         NoneObj_C_Gif.Is_NONE_object = true;
         DummyObj_C_Gif = (C_Gif)New_nofields().Obj;
         // Writes through NONE's Write go to the dummy instead of the NONE object.
         NoneObj_C_Gif.write = DummyObj_C_Gif;
         // With this method set, M_Bitmap on the NONE or dummy object never reads a file, and
         // Erase does nothing.
         NoneObj_C_Gif.DO = new Noneclass_C_Gif(NoneObj_C_Gif);
         DummyObj_C_Gif.DO = new Noneclass_C_Gif(DummyObj_C_Gif);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException until init_class_C_Gif has filled NoneObj_C_Gif.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Gif.hard_link; }
      public new Methods_C_Gif Do { get { return (Methods_C_Gif)DO; } }
      public new C_Gif Write { get { return (C_Gif)write; } set { write = value; } }
      public C_Gif() : base()
      {
         // New later replaces This_obj on this methods object with the weak link's Obj.
         DO = new Methods_C_Gif(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
      /// <summary>
      /// A part of a GIF file; no member of it is used.
      /// </summary>
      public class St_extension : Structure_any
      {
         public static St_extension NoneObj_St_extension;
         public static St_extension DummyObj_St_extension;
         public St_extension Write { get { return (St_extension)write; } set { write = value; } }
         /// <summary>
         /// Both field initializers are empty, so New and New_nofields build the same kind of
         /// record; for nested records both make the hard link with 1.
         /// </summary>
         public static Ref_obj New()
         {
            St_extension Result = new St_extension();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_extension Result)
         {
         }
         public static void Do_init_fields_not_simple(St_extension Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_extension Result = new St_extension();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_extension()
         {
            // init_class_C_Gif does not call this, so it has to be run separately before
            // NoneObj_St_extension is read.
            NoneObj_St_extension = (St_extension)New_nofields().Obj;
            NoneObj_St_extension.hard_link.Count = -1; NoneObj_St_extension.Is_NONE_object = true;
            DummyObj_St_extension = (St_extension)New_nofields().Obj;
            NoneObj_St_extension.write = DummyObj_St_extension;
         }
         public override AL4_object NONE_base_obj() { return null; }
         /// <summary>
         /// Reads a static that stays null until init_class_St_extension runs.
         /// </summary>
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_extension.hard_link; }
      }

      /// <summary>
      /// A part of a GIF file; no member of it is used.
      /// </summary>
      public class St_extensions : Structure_any
      {
         public static St_extensions NoneObj_St_extensions;
         public static St_extensions DummyObj_St_extensions;
         public St_extensions Write { get { return (St_extensions)write; } set { write = value; } }
         /// <summary>
         /// This record has no fields, so the two initializer calls add nothing.
         /// </summary>
         public static Ref_obj New()
         {
            St_extensions Result = new St_extensions();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_extensions Result)
         {
         }
         public static void Do_init_fields_not_simple(St_extensions Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_extensions Result = new St_extensions();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_extensions()
         {
            // Not called from init_class_C_Gif; the NONE and dummy records exist only after this
            // runs.
            NoneObj_St_extensions = (St_extensions)New_nofields().Obj;
            NoneObj_St_extensions.hard_link.Count = -1; NoneObj_St_extensions.Is_NONE_object = true;
            DummyObj_St_extensions = (St_extensions)New_nofields().Obj;
            NoneObj_St_extensions.write = DummyObj_St_extensions;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_extensions.hard_link; }
      }

      /// <summary>
      /// A part of a GIF file; no member of it is used.
      /// </summary>
      public class St_color_item : Structure_any
      {
         public static St_color_item NoneObj_St_color_item;
         public static St_color_item DummyObj_St_color_item;
         public St_color_item Write { get { return (St_color_item)write; } set { write = value; } }
         /// <summary>
         /// Same creation steps as the other records; with no fields, there is nothing to set.
         /// </summary>
         public static Ref_obj New()
         {
            St_color_item Result = new St_color_item();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_color_item Result)
         {
         }
         public static void Do_init_fields_not_simple(St_color_item Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_color_item Result = new St_color_item();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_color_item()
         {
            // Must be run separately; until then, NONE_obj_instance for this type throws
            // NullReferenceException.
            NoneObj_St_color_item = (St_color_item)New_nofields().Obj;
            NoneObj_St_color_item.hard_link.Count = -1; NoneObj_St_color_item.Is_NONE_object = true;
            DummyObj_St_color_item = (St_color_item)New_nofields().Obj;
            NoneObj_St_color_item.write = DummyObj_St_color_item;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_color_item.hard_link; }
      }

      /// <summary>
      /// A part of a GIF file; no member of it is used.
      /// </summary>
      public class St_gif_frame : Structure_any
      {
         public static St_gif_frame NoneObj_St_gif_frame;
         public static St_gif_frame DummyObj_St_gif_frame;
         public St_gif_frame Write { get { return (St_gif_frame)write; } set { write = value; } }
         /// <summary>
         /// An empty record, built like the others with both links made with 1.
         /// </summary>
         public static Ref_obj New()
         {
            St_gif_frame Result = new St_gif_frame();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_gif_frame Result)
         {
         }
         public static void Do_init_fields_not_simple(St_gif_frame Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_gif_frame Result = new St_gif_frame();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_gif_frame()
         {
            // Run separately from init_class_C_Gif; the NONE record's Write then points at the
            // dummy.
            NoneObj_St_gif_frame = (St_gif_frame)New_nofields().Obj;
            NoneObj_St_gif_frame.hard_link.Count = -1; NoneObj_St_gif_frame.Is_NONE_object = true;
            DummyObj_St_gif_frame = (St_gif_frame)New_nofields().Obj;
            NoneObj_St_gif_frame.write = DummyObj_St_gif_frame;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_gif_frame.hard_link; }
      }

      /// <summary>
      /// A part of a GIF file; no member of it is used.
      /// </summary>
      public class St_screen_descriptor : Structure_any
      {
         public static St_screen_descriptor NoneObj_St_screen_descriptor;
         public static St_screen_descriptor DummyObj_St_screen_descriptor;
         public St_screen_descriptor Write { get { return (St_screen_descriptor)write; } set { write = value; } }
         /// <summary>
         /// With no fields, New differs from New_nofields only by the two empty initializer calls.
         /// </summary>
         public static Ref_obj New()
         {
            St_screen_descriptor Result = new St_screen_descriptor();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
         }
         public static void Do_init_fields_simple(St_screen_descriptor Result)
         {
         }
         public static void Do_init_fields_not_simple(St_screen_descriptor Result)
         {
         }
         public static Ref_obj New_nofields()
         {
            St_screen_descriptor Result = new St_screen_descriptor();
            Result.hard_link = new Ref_obj(Result, 1); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
         }
         public static Ref_obj New_owned(Ref_obj owner)
         {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
         }
         public static void init_class_St_screen_descriptor()
         {
            // Fills the NONE and dummy statics for this record; nothing in init_class_C_Gif does
            // it.
            NoneObj_St_screen_descriptor = (St_screen_descriptor)New_nofields().Obj;
            NoneObj_St_screen_descriptor.hard_link.Count = -1; NoneObj_St_screen_descriptor.Is_NONE_object = true;
            DummyObj_St_screen_descriptor = (St_screen_descriptor)New_nofields().Obj;
            NoneObj_St_screen_descriptor.write = DummyObj_St_screen_descriptor;
         }
         public override AL4_object NONE_base_obj() { return null; }
         public override Ref_obj NONE_obj_instance() { return NoneObj_St_screen_descriptor.hard_link; }
      }


      /// <summary>A GIF file to be read by M_Bitmap.</summary>
      public static AL4.Ref_obj M_Load(string X_Path)
      {
         // Starts from the NONE hard link, so NoneObj_C_Gif must already exist or this throws
         // NullReferenceException.
         AL4.Ref_obj Result = NoneObj_C_Gif.hard_link;
         // Object_assign_hard replaces Result with a link for the new object built by New.
         AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
         ((C_Gif)Result.Obj).F_Path = X_Path;
         return Result;
      }
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Gif objects.
   /// </summary>
   public class Noneclass_C_Gif : Methods_C_Gif
   {
      public Noneclass_C_Gif(EvviTor.C_Gif obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erase on the NONE or dummy C_Gif does nothing.
      /// </summary>
      public override void Erase()
      {
      }
      /// <summary>
      /// Ignores F_Path and returns C_Bitmap's NONE hard link, so NoneObj_C_Bitmap must already be
      /// set or this throws NullReferenceException.
      /// </summary>
      public override AL4.Ref_obj M_Bitmap() { return C_Bitmap.NoneObj_C_Bitmap.hard_link; }
   }

   /// <summary>
   /// Methods object for C_Lzw.
   /// </summary>
   public class Methods_C_Lzw : AL4.Methods_AL4_object
   {
      public Methods_C_Lzw(C_Lzw obj_this) { This_obj = obj_this; }
      public Methods_C_Lzw() : base() { }
      /// <summary>
      /// When This_obj is null, THIS gives NoneObj_C_Lzw, which is null until init_class_C_Lzw has
      /// run.
      /// </summary>
      public C_Lzw THIS { get { if (This_obj == null) { return C_Lzw.NoneObj_C_Lzw; } else return (C_Lzw)This_obj; } }
   }

   /// <summary>
   /// The GIF compression; GDI+ decodes GIF files itself.
   /// </summary>
   public partial class C_Lzw : AL4.AL4_object
   {
      public static int First_localize_item_C_Lzw = (0);
      public static C_Lzw NoneObj_C_Lzw;
      public static C_Lzw DummyObj_C_Lzw;

      /// <summary>
      /// C_Lzw has no fields, so only the link setup and the methods object's This_obj matter here.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_Lzw Result = new C_Lzw();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Lzw Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Lzw Result)
      {
      }
      /// <summary>
      /// The hard link is made with 2; only init_class_C_Lzw uses this, for its special objects.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_Lzw Result = new C_Lzw();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Ties the new C_Lzw to owner through Owned_by before returning its link.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Lzw()
      {
         // Marks the NONE object with a -1 hard link count and the NONE flag.
         NoneObj_C_Lzw = (C_Lzw)New_nofields().Obj; NoneObj_C_Lzw.hard_link.Count = -1;
         NoneObj_C_Lzw.Is_NONE_object = true;
         DummyObj_C_Lzw = (C_Lzw)New_nofields().Obj;
         NoneObj_C_Lzw.write = DummyObj_C_Lzw;
         // The NONE and dummy C_Lzw objects share the Noneclass method set, so Erase on them does
         // nothing.
         NoneObj_C_Lzw.DO = new Noneclass_C_Lzw(NoneObj_C_Lzw);
         DummyObj_C_Lzw.DO = new Noneclass_C_Lzw(DummyObj_C_Lzw);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException until init_class_C_Lzw has run.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Lzw.hard_link; }
      public new Methods_C_Lzw Do { get { return (Methods_C_Lzw)DO; } }
      public new C_Lzw Write { get { return (C_Lzw)write; } set { write = value; } }
      public C_Lzw() : base()
      {
         // New replaces This_obj on this methods object afterwards with the weak link's Obj.
         DO = new Methods_C_Lzw(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Lzw objects.
   /// </summary>
   public class Noneclass_C_Lzw : Methods_C_Lzw
   {
      public Noneclass_C_Lzw(EvviTor.C_Lzw obj_this) : base(obj_this) {; }
      /// <summary>
      /// Erase on the NONE or dummy C_Lzw does nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
