using System;
using System.Collections.Generic;

namespace AL4
{
   /// <summary>
   /// Base of the AL4 arrays. Indices are long; a read outside the array gives the element
   /// type's empty value, a write past the end of a dynamic array extends it. Ranges are
   /// inclusive and clamped, so Delete_range(0, 2147483647) empties the array.
   /// </summary>
   public abstract class ArrayAny
   {
      public abstract int Count { get; }
      public abstract void Clear();
      public abstract void Delete(long i);
      public abstract void Delete_range(long from, long to);
      public abstract void Allocate(long n);

      /// <summary>A list that holds the temporary views a routine makes while it runs.</summary>
      public static List<ArrayAny> allocate_list_temps() { return new List<ArrayAny>(); }
      public static void clear_list_temps(List<ArrayAny> temps) { temps.Clear(); }
      public static void release_temp_lists(List<ArrayAny> temps) { temps.Clear(); }
   }

   /// <summary>Arrays kept in a List: strings, reals, integers, booleans, links.</summary>
   public abstract class ArrayList_any<T> : ArrayAny
   {
      protected readonly List<T> F_items = new List<T>();
      protected virtual T Empty_value() { return default(T); }
      protected virtual void Taken(T v) { }
      protected virtual void Released(T v) { }

      public override int Count { get { return F_items.Count; } }

      protected T Get(long i) { return i >= 0 && i < F_items.Count ? F_items[(int)i] : Empty_value(); }

      protected void Set(long i, T v)
      {
         if (i < 0) return;
         if (F_items.Count <= i) Allocate(i + 1);
         Taken(v);
         T old = F_items[(int)i];
         F_items[(int)i] = v;
         Released(old);
      }

      protected void Add_item(T v) { Taken(v); F_items.Add(v); }

      protected void Insert_item(long i, T v)
      {
         Taken(v);
         F_items.Insert((int)Math.Max(0, Math.Min(i, F_items.Count)), v);
      }

      public override void Clear() { Delete_range(0, F_items.Count - 1); }
      public override void Delete(long i) { Delete_range(i, i); }

      public override void Delete_range(long from, long to)
      {
         from = Math.Max(0, from);
         to = Math.Min(to, F_items.Count - 1);
         if (to < from) return;
         List<T> gone = F_items.GetRange((int)from, (int)(to - from + 1));
         F_items.RemoveRange((int)from, (int)(to - from + 1));
         foreach (T v in gone) Released(v);
      }

      public override void Allocate(long n)
      {
         if (n < F_items.Count) Delete_range(n, F_items.Count - 1);
         while (F_items.Count < n) Add_item(Empty_value());
      }

      protected void Copy_from(ArrayList_any<T> src, long from, long to)
      {
         for (long i = Math.Max(0, from); i <= Math.Min(to, src.Count - 1); i++) Add_item(src.F_items[(int)i]);
      }
   }

   public class ArrayStr : ArrayList_any<string>
   {
      protected override string Empty_value() { return ""; }
      public string get_str(long i) { return Get(i); }
      public void set_str(long i, string v) { Set(i, v); }
      public void Add(string v) { Add_item(v); }
      public void Insert(long i, string v) { Insert_item(i, v); }
      public long IndexOf(string v) { return F_items.IndexOf(v); }
   }

   public class DynAStr : ArrayStr { }

   public class FixAStr : ArrayStr
   {
      public FixAStr(string[] items) { F_items.AddRange(items); }
      private FixAStr() { }

      /// <summary>The items from..to (inclusive) of src, registered in temps.</summary>
      public static FixAStr new_FixAStr(List<ArrayAny> temps, ArrayStr src, long from, long to)
      {
         FixAStr Result = new FixAStr();
         Result.Copy_from(src, from, to);
         temps.Add(Result);
         return Result;
      }
   }

   public class DynAReal : ArrayList_any<double>
   {
      public double get_real(long i) { return Get(i); }
      public void set_real(long i, double v) { Set(i, v); }
      public double this[long i] { get { return Get(i); } set { Set(i, value); } }
      public void Add(double v) { Add_item(v); }
      public void Insert(long i, double v) { Insert_item(i, v); }
   }

   public class DynAInt : ArrayList_any<long>
   {
      public long get_int(long i) { return Get(i); }
      public void set_int(long i, long v) { Set(i, v); }
      public void Add(long v) { Add_item(v); }
      public void Insert(long i, long v) { Insert_item(i, v); }
   }

   public class DynABool : ArrayList_any<bool>
   {
      public bool get_bool(long i) { return Get(i); }
      public void set_bool(long i, bool v) { Set(i, v); }
      public void Add(bool v) { Add_item(v); }
   }

   /// <summary>
   /// Hard links: an element takes a reference when it is stored and gives it back when it is
   /// removed. A missing element reads as the NONE link of the element class.
   /// </summary>
   public class ArrayObjHard : ArrayList_any<Ref_obj>
   {
      protected internal readonly Ref_obj F_none_element;
      protected ArrayObjHard(Ref_obj none_element) { F_none_element = none_element; }
      protected override Ref_obj Empty_value() { return F_none_element; }
      protected override void Taken(Ref_obj v) { if (v != null) v.Ref_inc_hard(); }
      protected override void Released(Ref_obj v) { if (v != null) v.Ref_dec_hard(); }

      /// <summary>An element is kept by its object's hard link, whichever link it came through.</summary>
      static Ref_obj Hard(Ref_obj v) { return v == null || v.Obj == null ? v : ((AL4_object)v.Obj).hard_link; }

      public Ref_obj get_obj(long i) { return Get(i); }
      public void set_obj(long i, Ref_obj v) { Set(i, Hard(v)); }
      public void Add(Ref_obj v) { Add_item(Hard(v)); }
      public void Insert(long i, Ref_obj v) { Insert_item(i, Hard(v)); }
      public long IndexOf(Ref_obj v) { return F_items.IndexOf(Hard(v)); }
      public void Remove(Ref_obj v) { long i = IndexOf(v); if (i >= 0) Delete(i); }
      /// <summary>Removes a record element and discards it.</summary>
      public void Del_struc(long i) { Delete(i); }
   }

   public class DynAObjHard : ArrayObjHard
   {
      public DynAObjHard(Ref_obj none_element) : base(none_element) { }
   }

   public class FixAObj : ArrayObjHard, IDisposable
   {
      public FixAObj(Ref_obj none_element) : base(none_element) { }

      /// <summary>The elements from..to (inclusive) of src.</summary>
      public FixAObj(ArrayObjHard src, long from, long to) : base(src.F_none_element) { Copy_from(src, from, to); }

      public void Dispose() { Clear(); }
   }

   /// <summary>
   /// Bytes live in an array that views share: a FixAByte made by new_FixAByte reads and writes
   /// the storage of its source.
   /// </summary>
   public abstract class ArrayByte : ArrayAny
   {
      protected internal byte[] F_data = new byte[0];
      protected internal int F_offset;
      protected internal int F_count;

      public override int Count { get { return F_count; } }

      public byte get_byte(long i) { return (ulong)i < (ulong)F_count ? F_data[F_offset + i] : (byte)0; }

      public void set_byte(long i, byte v)
      {
         if ((ulong)i < (ulong)F_count) F_data[F_offset + i] = v;
         else Grow_to(i + 1, i, v);
      }

      protected virtual void Grow_to(long n, long i, byte v) { }

      public override void Clear() { Delete_range(0, F_count - 1); }
      public override void Delete(long i) { Delete_range(i, i); }
      public override void Delete_range(long from, long to) { }
      public override void Allocate(long n) { }
   }

   public class DynAByte : ArrayByte
   {
      protected override void Grow_to(long n, long i, byte v)
      {
         if (i < 0) return;
         Allocate(n);
         F_data[i] = v;
      }

      public override void Delete_range(long from, long to)
      {
         from = Math.Max(0, from);
         to = Math.Min(to, F_count - 1);
         if (to < from) return;
         Array.Copy(F_data, to + 1, F_data, from, F_count - to - 1);
         F_count -= (int)(to - from + 1);
      }

      public override void Allocate(long n)
      {
         if (n > F_data.Length) Array.Resize(ref F_data, (int)Math.Max(n, F_data.Length * 2L));
         if (n > F_count) Array.Clear(F_data, F_count, (int)n - F_count);
         F_count = (int)Math.Max(0, n);
      }
   }

   public class FixAByte : ArrayByte
   {
      public FixAByte(long n)
      {
         F_data = new byte[n];
         F_count = (int)n;
      }

      /// <summary>A view onto the bytes from..to (inclusive) of src, registered in temps.</summary>
      public static FixAByte new_FixAByte(List<ArrayAny> temps, ArrayByte src, long from, long to)
      {
         FixAByte Result = new FixAByte(0);
         from = Math.Max(0, from);
         to = Math.Min(to, src.Count - 1);
         Result.F_data = src.F_data;
         Result.F_offset = src.F_offset + (int)from;
         Result.F_count = (int)Math.Max(0, to - from + 1);
         temps.Add(Result);
         return Result;
      }
   }
}
