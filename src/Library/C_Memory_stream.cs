/*
 * Defines two AL4 object types, C_Memory_stream and C_Memory_stream_contig. Each has a methods
 * class, the object class with New, New_nofields and New_owned factories and NONE setup, and a
 * Noneclass method set whose Erase does nothing. New returns the hard Ref_obj of a fresh object
 * whose methods object is bound through its weak link. Each init_class method must run once before
 * its type's NONE or dummy object is read through THIS, NONE_obj_instance or the static field.
 */
using AL4;

namespace EvviTor
{
   /// <summary>
   /// Methods object for C_Memory_stream.
   /// </summary>
   public class Methods_C_Memory_stream : AL4.Methods_AL4_object
   {
      public Methods_C_Memory_stream(C_Memory_stream obj_this) { This_obj = obj_this; }
      public Methods_C_Memory_stream() : base() { }
      /// <summary>
      /// Returns NoneObj_C_Memory_stream when unbound; that field is null until
      /// init_class_C_Memory_stream runs.
      /// </summary>
      public C_Memory_stream THIS { get { if (This_obj == null) { return C_Memory_stream.NoneObj_C_Memory_stream; } else return (C_Memory_stream)This_obj; } }
   }

   /// <summary>
   /// Streams in memory; only Main's initialisation names it.
   /// </summary>
   public partial class C_Memory_stream : AL4.AL4_object
   {
      public static int First_localize_item_C_Memory_stream = (0);
      public static C_Memory_stream NoneObj_C_Memory_stream;
      public static C_Memory_stream DummyObj_C_Memory_stream;

      public static AL4.Ref_obj New()
      {
         C_Memory_stream Result = new C_Memory_stream();
         // The links are created before Write and Do are touched, because Do.This_obj is taken
         // from weak_link.
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Memory_stream Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Memory_stream Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Memory_stream Result = new C_Memory_stream();
         // Passes 2 where New passes 0, and skips the init hooks.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         // Owned_by runs after New has finished, on the same object whose hard link is returned.
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Memory_stream()
      {
         // NONE's hard link Count is set to -1 right after creation, then the object is flagged as
         // NONE.
         NoneObj_C_Memory_stream = (C_Memory_stream)New_nofields().Obj; NoneObj_C_Memory_stream.hard_link.Count = -1;
         NoneObj_C_Memory_stream.Is_NONE_object = true;
         DummyObj_C_Memory_stream = (C_Memory_stream)New_nofields().Obj;
         // Fields written through NONE's Write end up on the dummy.
         NoneObj_C_Memory_stream.write = DummyObj_C_Memory_stream;
         NoneObj_C_Memory_stream.DO = new Noneclass_C_Memory_stream(NoneObj_C_Memory_stream);
         DummyObj_C_Memory_stream.DO = new Noneclass_C_Memory_stream(DummyObj_C_Memory_stream);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      /// <summary>
      /// Throws NullReferenceException if called before init_class_C_Memory_stream.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Memory_stream.hard_link; }
      public new Methods_C_Memory_stream Do { get { return (Methods_C_Memory_stream)DO; } }
      public new C_Memory_stream Write { get { return (C_Memory_stream)write; } set { write = value; } }
      public C_Memory_stream() : base()
      {
         DO = new Methods_C_Memory_stream(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Memory_stream objects.
   /// </summary>
   public class Noneclass_C_Memory_stream : Methods_C_Memory_stream
   {
      public Noneclass_C_Memory_stream(EvviTor.C_Memory_stream obj_this) : base(obj_this) {; }
      /// <summary>
      /// Empty: Erase on the NONE or dummy stream does nothing.
      /// </summary>
      public override void Erase()
      {
      }
   }

   /// <summary>
   /// Methods object for C_Memory_stream_contig.
   /// </summary>
   public class Methods_C_Memory_stream_contig : AL4.Methods_AL4_object
   {
      public Methods_C_Memory_stream_contig(C_Memory_stream_contig obj_this) { This_obj = obj_this; }
      public Methods_C_Memory_stream_contig() : base() { }
      /// <summary>
      /// An unbound methods object yields the shared NONE object here instead of null.
      /// </summary>
      public C_Memory_stream_contig THIS { get { if (This_obj == null) { return C_Memory_stream_contig.NoneObj_C_Memory_stream_contig; } else return (C_Memory_stream_contig)This_obj; } }
   }

   /// <summary>
   /// Streams in one contiguous memory block; only Main's initialisation names it.
   /// </summary>
   public partial class C_Memory_stream_contig : AL4.AL4_object
   {
      public static int First_localize_item_C_Memory_stream_contig = (0);
      public static C_Memory_stream_contig NoneObj_C_Memory_stream_contig;
      public static C_Memory_stream_contig DummyObj_C_Memory_stream_contig;

      public static AL4.Ref_obj New()
      {
         C_Memory_stream_contig Result = new C_Memory_stream_contig();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         // The methods object's target is reset to weak_link.Obj, overriding the this that the
         // constructor passed.
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static void Do_init_fields_simple(C_Memory_stream_contig Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Memory_stream_contig Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Memory_stream_contig Result = new C_Memory_stream_contig();
         // NONE and the dummy get 2 for their hard link, while ordinary objects get 0 from New.
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         // Builds through New, so the init hooks run, then hands the object to owner via Owned_by.
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static void init_class_C_Memory_stream_contig()
      {
         // The -1 Count is set before Is_NONE_object and before the dummy exists.
         NoneObj_C_Memory_stream_contig = (C_Memory_stream_contig)New_nofields().Obj; NoneObj_C_Memory_stream_contig.hard_link.Count = -1;
         NoneObj_C_Memory_stream_contig.Is_NONE_object = true;
         DummyObj_C_Memory_stream_contig = (C_Memory_stream_contig)New_nofields().Obj;
         NoneObj_C_Memory_stream_contig.write = DummyObj_C_Memory_stream_contig;
         NoneObj_C_Memory_stream_contig.DO = new Noneclass_C_Memory_stream_contig(NoneObj_C_Memory_stream_contig);
         // Both NONE and the dummy get a Noneclass set, replacing the
         // Methods_C_Memory_stream_contig from the constructor.
         DummyObj_C_Memory_stream_contig.DO = new Noneclass_C_Memory_stream_contig(DummyObj_C_Memory_stream_contig);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Memory_stream_contig.hard_link; }
      public new Methods_C_Memory_stream_contig Do { get { return (Methods_C_Memory_stream_contig)DO; } }
      /// <summary>
      /// For an ordinary object this returns the object itself, as New sets it; for NONE it returns
      /// the dummy.
      /// </summary>
      public new C_Memory_stream_contig Write { get { return (C_Memory_stream_contig)write; } set { write = value; } }
      public C_Memory_stream_contig() : base()
      {
         // DO is bound straight to the new object; the factories rebind its target through the
         // weak link afterwards.
         DO = new Methods_C_Memory_stream_contig(this);
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   }


   /// <summary>
   /// The method set for the NONE and dummy C_Memory_stream_contig objects.
   /// </summary>
   public class Noneclass_C_Memory_stream_contig : Methods_C_Memory_stream_contig
   {
      public Noneclass_C_Memory_stream_contig(EvviTor.C_Memory_stream_contig obj_this) : base(obj_this) {; }
      /// <summary>
      /// Does nothing for NONE or the dummy.
      /// </summary>
      public override void Erase()
      {
      }
   }
}
