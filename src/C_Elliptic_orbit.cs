/*
 * Declares the data of an elliptic orbit object and of its nested point record, together with the
 * runtime plumbing both need: constructors that set up links and method tables, field
 * initialisation, and the NONE and Dummy instances. New builds an object and fills its plain
 * fields before its linked ones. The linked step reads St_e_point's NONE link, so
 * init_class_St_e_point has to run before any C_Elliptic_orbit is made. A NONE object redirects
 * its writes to its Dummy and gets a method table whose lifecycle calls do nothing.
 */
using AL4;
using static AL4.AL4_object;

using EvviTor;

namespace EvviTor
{
	/// <summary>A sampled Kepler orbit of one eccentricity: its points, nearest and farthest distance, top speed and round time.</summary>
	public class C_Elliptic_orbit : AL4_object
	{
		public static int First_localize_item_C_Elliptic_orbit = 0;

		public static C_Elliptic_orbit NoneObj_C_Elliptic_orbit;
		public static C_Elliptic_orbit DummyObj_C_Elliptic_orbit;

		/// <summary>One orbit point: position (also in light years), distance, angle, direction, speed and time.</summary>
		public class St_e_point : Structure_any
		{
			public double f_X;
			public double f_Y;
			public double f_R;
			public double f_A;
			public double f_X_LY;
			public double f_Y_LY;
			/// <summary>
			/// f_Dir is the only field of the point that links another record. New gives it a fresh
			/// C_Geometry point, so each orbit point holds its own direction record.
			/// </summary>
			public Ref_obj f_Dir;
			public double f_V;
			public double f_T;
			public static St_e_point NoneObj_St_e_point;
			public static St_e_point DummyObj_St_e_point;

			public St_e_point() : base() { }

			/// <summary>
			/// Builds the copy field by field instead of through the reflective base Clone, so a
			/// field added to St_e_point must also be copied here or the copy keeps that field's
			/// default.
			/// </summary>
			public override Ref_obj Clone()
			{
				St_e_point Result = new St_e_point();
				Result.hard_link = new Ref_obj(Result, 1);
				Result.weak_link = new Ref_obj(Result, 1);
				Result.Write = Result;
				Result.f_X = f_X;
				Result.f_Y = f_Y;
				Result.f_R = f_R;
				Result.f_A = f_A;
				Result.f_X_LY = f_X_LY;
				Result.f_Y_LY = f_Y_LY;
				// The direction is cloned, not shared, so changing the copy's direction leaves the
				// original unchanged. f_Dir must be set, as New does.
				Result.f_Dir = ((Structure_any)(f_Dir.Obj)).Clone();
				Result.f_V = f_V;
				Result.f_T = f_T;
				return Result.hard_link;
			}

			public St_e_point Write
			{
				get { return (St_e_point)write; }
				set { write = value; }
			}

			public static Ref_obj New()
			{
				St_e_point Result = new St_e_point();
				// Records start at one hard reference, so a single Discard_struct or array removal
				// brings the count to 0 and destructs the record.
				Result.hard_link = new Ref_obj(Result, 1);
				Result.weak_link = new Ref_obj(Result, 1);
				Result.Write = Result;
				Do_init_fields_simple(Result);
				Do_init_fields_not_simple(Result);
				return Result.hard_link;
			}

			public static void Do_init_fields_simple(St_e_point Result)
			{
				Result.f_X = 0.0;
				Result.f_Y = 0.0;
				Result.f_R = 0.0;
				Result.f_A = 0.0;
				Result.f_X_LY = 0.0;
				Result.f_Y_LY = 0.0;
				Result.f_V = 0.0;
				Result.f_T = 0.0;
			}

			public static void Do_init_fields_not_simple(St_e_point Result)
			{
				Result.f_Dir = C_Geometry.St_point.New();
			}

			public static Ref_obj New_nofields()
			{
				St_e_point Result = new St_e_point();
				Result.hard_link = new Ref_obj(Result, 1);
				Result.weak_link = new Ref_obj(Result, 1);
				Result.Write = Result;
				return Result.hard_link;
			}

			public static Ref_obj New_owned(Ref_obj owner)
			{
				Ref_obj Result = St_e_point.New();
				Result.Obj.Owned_by(owner);
				return Result;
			}

			public static void init_class_St_e_point()
			{
				NoneObj_St_e_point = (St_e_point)New_nofields().Obj;
				// A count of -1 makes Ref_inc_hard and Ref_dec_hard ignore this link, so the
				// shared NONE record is never destructed.
				NoneObj_St_e_point.hard_link.Count = -1;
				NoneObj_St_e_point.Is_NONE_object = true;
				DummyObj_St_e_point = (St_e_point)New_nofields().Obj;
				// Writes made through the NONE record's Write land on the Dummy, so the NONE
				// record itself keeps its default fields.
				NoneObj_St_e_point.write = DummyObj_St_e_point;
			}

			public override AL4_object NONE_base_obj() { return null; }
			public override Ref_obj NONE_obj_instance() { return St_e_point.NoneObj_St_e_point.hard_link; }
		}

		public C_Elliptic_orbit Write
		{
			get { return (C_Elliptic_orbit)write; }
			set { write = value; }
		}

		public double F_Eccentric;
		public long F_Want_points;
		public DynAObjHard F_Points;
		public double F_Q_min;
		public double F_Q_max;
		public double F_Maximal_speed;
		public double F_Total_time;

		public static Ref_obj New()
		{
			var Result = new C_Elliptic_orbit();
			// The hard count starts at 0. The first Object_assign_hard raises it to 1, and
			// releasing that holder drops it back to 0 and destructs the orbit.
			Result.hard_link = new Ref_obj(Result, 0);
			Result.weak_link = new Ref_obj(Result, 1);
			Result.Write = Result;
			Result.Do.This_obj = Result.weak_link.Obj;
			Do_init_fields_simple(Result);
			Do_init_fields_not_simple(Result);
			return Result.hard_link;
		}

		public static void Do_init_fields_simple(C_Elliptic_orbit Result)
		{
			Result.F_Eccentric = 0.0;
			Result.F_Want_points = 0;
			Result.F_Q_min = 0.0;
			Result.F_Q_max = 0.0;
			Result.F_Maximal_speed = 0.0;
			Result.F_Total_time = 0.0;
		}

		public static void Do_init_fields_not_simple(C_Elliptic_orbit Result)
		{
			// Out-of-range reads of F_Points yield the NONE point, so
			// St_e_point.NoneObj_St_e_point must already exist when this runs.
			Result.F_Points = new DynAObjHard(St_e_point.NoneObj_St_e_point.hard_link);
		}

		public static Ref_obj New_nofields()
		{
			var Result = new C_Elliptic_orbit();
			// With a count of 2, a single release leaves 1, so an object made here is not
			// destructed by one stray release.
			Result.hard_link = new Ref_obj(Result, 2);
			Result.weak_link = new Ref_obj(Result, 1);
			Result.Write = Result;
			Result.Do.This_obj = Result.weak_link.Obj;
			return Result.hard_link;
		}

		public static Ref_obj New_owned(Ref_obj owner)
		{
			var Result = New();
			Result.Obj.Owned_by(owner);
			return Result;
		}

		public static void init_class_C_Elliptic_orbit()
		{
			NoneObj_C_Elliptic_orbit = (C_Elliptic_orbit)New_nofields().Obj;
			NoneObj_C_Elliptic_orbit.hard_link.Count = -1;
			NoneObj_C_Elliptic_orbit.Is_NONE_object = true;
			DummyObj_C_Elliptic_orbit = (C_Elliptic_orbit)New_nofields().Obj;
			NoneObj_C_Elliptic_orbit.write = DummyObj_C_Elliptic_orbit;
			// Replaces the method table that the constructor created, so DESTRUCT and Erase on
			// these two objects do nothing.
			NoneObj_C_Elliptic_orbit.DO = new Noneclass_C_Elliptic_orbit(NoneObj_C_Elliptic_orbit);
			DummyObj_C_Elliptic_orbit.DO = new Noneclass_C_Elliptic_orbit(DummyObj_C_Elliptic_orbit);
		}

		public override AL4.AL4_object NONE_base_obj()
		{
			return null;
		}

		public override AL4.Ref_obj NONE_obj_instance()
		{
			return NoneObj_C_Elliptic_orbit.hard_link;
		}

		public static FixAStr DATA = new FixAStr(new string[] {""});

		public new Methods_C_Elliptic_orbit Do
		{
			get { return (Methods_C_Elliptic_orbit)DO; }
		}

		public C_Elliptic_orbit()
		{
			DO = new Methods_C_Elliptic_orbit(this);
		}
	} //End of class C_Elliptic_orbit

	/// <summary>Method table for the NONE and Dummy orbits: every method does nothing.</summary>
	public class Noneclass_C_Elliptic_orbit : Methods_C_Elliptic_orbit
	{
		public Noneclass_C_Elliptic_orbit(C_Elliptic_orbit obj_this) : base(obj_this) { }

		public override void Erase() {}
		public override void CONSTRUCT() {}
		public override void DESTRUCT() {}
	}
}
