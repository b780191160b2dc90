/*
 * Declares a linked object that holds numeric settings, flags and references to other objects. It
 * is built through New, which makes a hard and a weak link, points Write and Do.This_obj at the
 * new object and then fills in the defaults. init_class_C_Stamp3D must run before
 * NoneObj_C_Stamp3D or DummyObj_C_Stamp3D is read. It builds both objects without field setup and
 * gives each one a Noneclass_C_Stamp3D method set, whose overrides do nothing or return the NONE
 * bitmap.
 */
using AL4;
using static AL4.AL4_object;

using EvviTor;

namespace EvviTor
{
	public partial class Methods_C_Stamp3D : Methods_AL4_object
	{
		public override void DESTRUCT()
		{
			try
			{
			}
			finally
			{
				// F_Center is a struct made in Do_init_fields_not_simple, so it is discarded
				// rather than reassigned.
				THIS.F_Center.Discard_struct();
				// F_Source, F_Progress and F_File_stream are released with hard assignment;
				// F_Stamp_parameters_ and F_Main_ are released with weak assignment. Each field is
				// left pointing at its class's NONE object.
				Object_assign_hard(ref THIS.F_Source, C_Bitmap_direct.NoneObj_C_Bitmap_direct);
				Object_assign_hard(ref THIS.F_Progress, C_Progress.NoneObj_C_Progress);
				Object_assign_weak(ref THIS.F_Stamp_parameters_, C_Stamp_parameters.NoneObj_C_Stamp_parameters);
				Object_assign_weak(ref THIS.F_Main_, C_Main_plasma_tides.NoneObj_C_Main_plasma_tides);
				Object_assign_hard(ref THIS.F_File_stream, C_File_stream.NoneObj_C_File_stream);
				base.DESTRUCT();
			}
		}
	}//End of class Methods_C_Stamp3D

	public class C_Stamp3D : AL4_object
	{
		public static int First_localize_item_C_Stamp3D = 0; //compiled

		public static C_Stamp3D NoneObj_C_Stamp3D; //compiled
		public static C_Stamp3D DummyObj_C_Stamp3D; //compiled

		public static string[] Names_E_channel = new string[] {"'NONE'","'RED'","'GREEN'","'BLUE'"}; //compiled.

		public C_Stamp3D Write
		{
			get { return (C_Stamp3D)write; }
			set { write = value; }
		}

		public long F_Offset_X; //compiled
		public long F_Offset_Y; //compiled
		public long F_Value; //compiled
		public bool F_Stepwise; //compiled
		public bool F_Radial; //compiled
		public long F_Experimental; //compiled
		public bool F_Bitmaps_24; //compiled
		public Ref_obj F_Center; //compiled
		public long F_Shift; //compiled
		public long F_Convert_dist; //compiled
		public Ref_obj F_Source; //compiled
		public Ref_obj F_Progress; //compiled
		public bool F_Use_file; //compiled
		public Ref_obj F_Stamp_parameters_; //compiled same class C_Stamp_parameters
		public Ref_obj F_Main_; //compiled same class C_Main_plasma_tides
		public Ref_obj F_File_stream; //compiled
		public string F_File_src = ""; //compiled

		public static Ref_obj New()
		{
			var Result = new C_Stamp3D();
			// The hard link takes tag 0 and the weak link tag 1; New_nofields gives its hard link
			// tag 2 instead.
			Result.hard_link = new Ref_obj(Result, 0);
			Result.weak_link = new Ref_obj(Result, 1);
			Result.Write = Result;
			Result.Do.This_obj = Result.weak_link.Obj;
			// Simple fields are set before reference fields, and both calls happen after Write and
			// Do are wired.
			Do_init_fields_simple(Result);
			Do_init_fields_not_simple(Result);
			return Result.hard_link;
		}

		public static void Do_init_fields_simple(C_Stamp3D Result)
		{
			Result.F_Offset_X = 3;
			Result.F_Offset_Y = 3;
			Result.F_Value = 100;
			Result.F_Stepwise = false;
			Result.F_Radial = false;
			Result.F_Experimental = 0;
			Result.F_Bitmaps_24 = false;
			Result.F_Shift = 128;
			Result.F_Convert_dist = 0;
			Result.F_Use_file = false;
			Result.F_File_src = "";
		}

		public static void Do_init_fields_not_simple(C_Stamp3D Result)
		{
			Result.F_Center = C_Geometry.St_point.New();
			// Reference fields start at their class's NONE hard link, never null.
			Result.F_Source = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			Result.F_Progress = C_Progress.NoneObj_C_Progress.hard_link;
			Result.F_Stamp_parameters_ = C_Stamp_parameters.NoneObj_C_Stamp_parameters.hard_link;
			Result.F_Main_ = C_Main_plasma_tides.NoneObj_C_Main_plasma_tides.hard_link;
			Result.F_File_stream = C_File_stream.NoneObj_C_File_stream.hard_link;
		}


		/// <summary>
		/// Leaves every field at its C# default, so reference fields stay null; here it is used
		/// only to build the NONE and dummy objects.
		/// </summary>
		public static Ref_obj New_nofields()
		{
			var Result = new C_Stamp3D();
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
		}//End of New

		/// <summary>
		/// Clamps to 0..255: -5 gives 0, 300 gives 255, and 77 stays 77.
		/// </summary>
		public static long M_range255(long X_value)
		{
			long result = default(long);

			result = 0;
			if ((X_value < 0)) {
				result = 0;
			} else if ((X_value > 255)) {
				result = 255;
			} else {
				result = X_value;
			}
			return result;
		}//End of M_range255.

		public static void init_class_C_Stamp3D()
		{
			NoneObj_C_Stamp3D = (C_Stamp3D)New_nofields().Obj;
			// A count of -1 on the NONE hard link separates it from normal objects, which are also
			// flagged through Is_NONE_object.
			NoneObj_C_Stamp3D.hard_link.Count = -1;
			NoneObj_C_Stamp3D.Is_NONE_object = true;
			DummyObj_C_Stamp3D = (C_Stamp3D)New_nofields().Obj;
			// Writes through NONE's Write land on the dummy object, not on the NONE object itself.
			NoneObj_C_Stamp3D.write = DummyObj_C_Stamp3D;
			NoneObj_C_Stamp3D.DO = new Noneclass_C_Stamp3D(NoneObj_C_Stamp3D);
			DummyObj_C_Stamp3D.DO = new Noneclass_C_Stamp3D(DummyObj_C_Stamp3D);
		}

		public override AL4.AL4_object NONE_base_obj()
		{
			// No base object is returned here, while NONE_obj_instance returns the shared NONE
			// hard link.
			return null;
		}

		public override AL4.Ref_obj NONE_obj_instance()
		{
			return NoneObj_C_Stamp3D.hard_link;
		}

		public static FixAStr DATA = new FixAStr(new string[] {""});

		public new Methods_C_Stamp3D Do
		{
			get { return (Methods_C_Stamp3D)DO; }
		}

		public C_Stamp3D()
		{
			DO = new Methods_C_Stamp3D(this);
		}


	} //End of class C_Stamp3D

	//==Noneroutines of the class ==
	public class Noneclass_C_Stamp3D : Methods_C_Stamp3D
	{
		public Noneclass_C_Stamp3D(C_Stamp3D obj_this) : base(obj_this) { }

		public override void Erase() {}

		/// <summary>
		/// Returns the NONE bitmap instead of building one; the other overrides do nothing.
		/// </summary>
		public override Ref_obj M_Create()
		{
			return C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
		}
		public override void M_radial_stamp(Ref_obj X_bmp, Ref_obj X_src) {}
		public override void M_bitmap_to_file(Ref_obj X_bmp) {}
		public override void M_offset_stamp_via_file(Ref_obj X_bmp) {}
		public override void M_offset_stamp(Ref_obj X_bmp, Ref_obj X_src) {}
	}
}
