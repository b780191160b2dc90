using System;
using System.Reflection;

namespace AL4
{
   /// <summary>
   /// Root of every generated class. An object is reached through links (Ref_obj): hard_link
   /// carries the reference count, weak_link points at the object without owning it. Writes go
   /// through write, which is the object itself, or the Dummy object for a NONE object.
   /// </summary>
   public class AL4_object
   {
      public Ref_obj hard_link;
      public Ref_obj weak_link;
      public dynamic write;
      public Methods_AL4_object DO;
      public bool Is_NONE_object;
      public Ref_obj F_Owner;
      public static Type type_definition = typeof(AL4_object);
      internal bool F_destructed;

      public Methods_AL4_object Do { get { return DO; } }

      public virtual AL4_object NONE_base_obj() { return null; }
      public virtual Ref_obj NONE_obj_instance() { return null; }

      /// <summary>
      /// Deep copy: every field is copied, and each field that links a record (Structure_any) gets
      /// a clone of that record. The copy comes back through a new hard link holding 1 reference.
      /// </summary>
      public virtual Ref_obj Clone()
      {
         AL4_object Result = (AL4_object)MemberwiseClone();
         Result.hard_link = new Ref_obj(Result, 1);
         Result.weak_link = new Ref_obj(Result, 1);
         Result.write = Result;
         Result.Is_NONE_object = false;
         Result.F_destructed = false;
         for (Type t = GetType(); t != typeof(AL4_object); t = t.BaseType)
         {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
               if (f.FieldType != typeof(Ref_obj)) continue;
               Ref_obj r = (Ref_obj)f.GetValue(this);
               if (r != null && r.Obj is Structure_any && !((AL4_object)r.Obj).Is_NONE_object)
                  f.SetValue(Result, ((AL4_object)r.Obj).Clone());
            }
         }
         return Result.hard_link;
      }

      public void Owned_by(Ref_obj owner) { F_Owner = owner; }

      public T As<T>() where T : class { return (T)(object)this; }

      /// <summary>
      /// Hard assignment: the target takes a reference on src, then the link it held before is
      /// released (its object is destructed when that was the last hard reference).
      /// </summary>
      public static void Object_assign_hard(ref Ref_obj target, AL4_object src)
      {
         Ref_obj old = target;
         target = src.hard_link;
         target.Ref_inc_hard();
         if (old != null) old.Ref_dec_hard();
      }

      /// <summary>Weak assignment: the target points at src without owning it.</summary>
      public static void Object_assign_weak(ref Ref_obj target, AL4_object src)
      {
         Ref_obj old = target;
         target = src.weak_link;
         if (old != null) old.Ref_dec_hard();
      }

      public static void init_class_AL4_object() { }

      public static dynamic To_C_Combo(AL4_object o, Type type_definition) { return o; }
      public static dynamic To_C_Object(AL4_object o, Type type_definition) { return o; }

      /// <summary>Runs when the last hard link is released: DESTRUCT, then Erase, once.</summary>
      internal void Destruct()
      {
         if (F_destructed || Is_NONE_object) return;
         F_destructed = true;
         if (DO != null)
         {
            DO.DESTRUCT();
            DO.Erase();
         }
      }
   }

   /// <summary>Base of every St_ record.</summary>
   public class Structure_any : AL4_object
   {
      public Structure_any() : base() { }
   }

   /// <summary>Base of every method table; This_obj is the object the methods work on.</summary>
   public class Methods_AL4_object
   {
      public object This_obj;
      public virtual void CONSTRUCT() { }
      public virtual void DESTRUCT() { }
      public virtual void Erase() { }
   }

   /// <summary>
   /// A link to an object. The hard link of an object carries its reference count: 0 for an object
   /// just made by New (the first hard assignment takes the reference), 1 for records, clones and
   /// weak links, 2 for New_nofields, -1 for a NONE object, which is never counted.
   /// </summary>
   public class Ref_obj
   {
      private readonly AL4_object F_obj;
      public int Count;

      public Ref_obj(AL4_object obj, int count)
      {
         F_obj = obj;
         Count = count;
      }

      public dynamic Obj { get { return F_obj; } }

      public dynamic get() { return F_obj; }

      /// <summary>Takes one hard reference (a weak link or a NONE object is not counted).</summary>
      public void Ref_inc_hard()
      {
         if (F_obj != null && ReferenceEquals(F_obj.hard_link, this) && Count >= 0) Count++;
      }

      /// <summary>Drops one hard reference; the object is destructed when none is left.</summary>
      public void Ref_dec_hard(object unused = null)
      {
         if (F_obj == null || !ReferenceEquals(F_obj.hard_link, this) || Count < 0) return;
         if (Count > 0) Count--;
         if (Count == 0) F_obj.Destruct();
      }

      /// <summary>Releases a record local or field (records start with one reference).</summary>
      public void Discard_struct()
      {
         Ref_dec_hard();
      }
   }

   public class TooDeepRecursionException : Exception
   {
      public TooDeepRecursionException() : base("Too deep recursion") { }
   }

   /// <summary>Stops the program; an empty Stop_message is a quiet stop.</summary>
   public class Stop : Exception
   {
      public string Stop_message = "";
      public Stop(string message = "") : base(message) { Stop_message = message; }
   }
}
