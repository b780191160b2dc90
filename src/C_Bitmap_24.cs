/*
 * Defines a 24-bit bitmap type and a bitmap-loading type, both built with one object pattern.
 * Static New makes an instance with hard and weak Ref_obj links, points Write at itself, binds the
 * method object DO to the weak link's object and then sets field defaults. The init_class methods
 * create each type's shared NONE and Dummy instances, whose DO is a Noneclass variant with empty
 * overrides. The factory methods start results at a NONE link, assign through Object_assign_hard
 * and release temporaries with Ref_dec_hard, repeating that release in finally blocks.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace EvviTor
{
	public class C_Bitmap_24 : C_Bitmap_direct
	{
		public static Int32 First_localize_item_C_Bitmap_24;
		public Methods_C_Bitmap_24 Do{get{return (Methods_C_Bitmap_24)DO;}}

		public AL4.Ref_obj F_cache_out_;
		public AL4.Ref_obj F_Holder_;
		public C_Bitmap_24 Write {get{return (C_Bitmap_24)write;} set{write = value;}}
		public static AL4.Ref_obj New()
		{
			C_Bitmap_24 Result = new C_Bitmap_24();
			Result.hard_link = new AL4.Ref_obj(Result , 0);
			Result.weak_link = new AL4.Ref_obj(Result , 1);
			Result.Write = Result;
			// The method object reaches its instance through the weak link's Obj, not through the
			// constructor's reference alone.
			Result.Do.This_obj = Result.weak_link.Obj;
			Do_init_fields_simple(Result);
			Do_init_fields_not_simple(Result);
			return Result.hard_link;
		}
		public static void Do_init_fields_simple(C_Bitmap_24 Result)
		{
			Result.F_Handle = 0;
			// Width and Height default to 1 while every other numeric field starts at zero.
			Result.F_Width = 1;
			Result.F_Height = 1;
			Result.F_initial_bits_per_pixel = 0;
			Result.F_Locked = false;
			Result.F_Row_width = 0;
			Result.F_Bpp = 0;
			Result.F_Locked_Y = 0;
			Result.F_Locked_h = 0;
		}
		public static void Do_init_fields_not_simple(C_Bitmap_24 Result)
		{
			// Reference fields start at the NONE objects of their types rather than null, so those
			// types' NONE objects must already exist or these lines throw NullReferenceException.
			Result.F_draw_canvas = C_Canvas.NoneObj_C_Canvas.hard_link;
			Result.F_saved_canvas = C_Canvas.NoneObj_C_Canvas.hard_link;
			Result.F_Pixels = new AL4.FixAByte(0);
			Result.F_cache_out_ = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
			Result.F_Holder_ = C_Holder_bitmaps.NoneObj_C_Holder_bitmaps.hard_link;
		}
		public static AL4.Ref_obj New_nofields()
		{
			C_Bitmap_24 Result = new C_Bitmap_24();
			// Unlike New, this passes 2 rather than 0 for the hard link and sets no fields; it is
			// used only to build the NONE and Dummy instances.
			Result.hard_link = new AL4.Ref_obj(Result , 2);
			Result.weak_link = new AL4.Ref_obj(Result , 1);
			Result.Write = Result;
			Result.Do.This_obj = Result.weak_link.Obj;
			return Result.hard_link;
		}
		public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
		{
			AL4.Ref_obj Result = New();
			// The object is fully initialised by New before Owned_by registers the owner.
			Result.Obj.Owned_by(owner);
			return Result;
		}
		public static void init_class_C_Bitmap_24()
		{
			NoneObj_C_Bitmap_24 = (C_Bitmap_24)New_nofields().Obj;
			// The NONE instance gets a hard-link count of -1 and is flagged with Is_NONE_object.
			NoneObj_C_Bitmap_24.hard_link.Count = -1;
			NoneObj_C_Bitmap_24.Is_NONE_object = true;
			DummyObj_C_Bitmap_24 = (C_Bitmap_24)New_nofields().Obj;
			// Writes made through NONE's write reference land on the Dummy instance, so the shared
			// NONE object's own fields are not changed.
			NoneObj_C_Bitmap_24.write = DummyObj_C_Bitmap_24;
			NoneObj_C_Bitmap_24.DO = new Noneclass_C_Bitmap_24(NoneObj_C_Bitmap_24);
			DummyObj_C_Bitmap_24.DO = new Noneclass_C_Bitmap_24(DummyObj_C_Bitmap_24);
		}
		public C_Bitmap_24()
		{
			DO = new Methods_C_Bitmap_24(this);
		}
		public static C_Bitmap_24 NoneObj_C_Bitmap_24;
		public static C_Bitmap_24 DummyObj_C_Bitmap_24;
		public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Bitmap_24.hard_link ; }
		/// <summary>
		/// Names the base class's NONE object; C_Bmp returns null here because it derives directly
		/// from AL4_object.
		/// </summary>
		public override AL4.AL4_object NONE_base_obj() { return C_Bitmap_direct.NoneObj_C_Bitmap_direct ; }
		public static AL4.Ref_obj M_New_bitmap_24(long X_W , long X_H , AL4.Ref_obj X_Holder_bitmaps)
		{
			AL4.Ref_obj Result = NoneObj_C_Bitmap_24.hard_link;
			// Result begins as this class's NONE link and is replaced by the new object, so
			// callers always receive an AL4 link.
			AL4.AL4_object.Object_assign_hard(ref Result ,New().Obj);
			((C_Bitmap_24)Result.Obj.write).F_initial_bits_per_pixel = 24;
			((C_Bitmap_24)Result.Obj.write).F_Bpp = 24;
			((C_Bitmap_24)Result.Obj.write).F_Width = X_W;
			((C_Bitmap_24)Result.Obj.write).F_Height = X_H;
			// The holder is stored through a weak assignment, unlike the hard assignment used for
			// the bitmap itself.
			AL4.AL4_object.Object_assign_weak(ref ((C_Bitmap_24)Result.Obj.write).F_Holder_ , X_Holder_bitmaps.Obj);
			((C_Bitmap)Result.Obj).Do.CONSTRUCT();
			return Result;
		}
		public static AL4.FixAStr DATA;
		static C_Bitmap_24()
		{
			First_localize_item_C_Bitmap_24 = 0;
			// DATA holds a single empty string, and the localisation index starts at 0.
			string[] Result = new string []	{""};
			DATA = new AL4.FixAStr(Result);
		}
	}
	/// <summary>
	/// Every drawing, locking and export call on a NONE or Dummy 24-bit bitmap does nothing, and
	/// M_To_clipboard reports false.
	/// </summary>
	public class Noneclass_C_Bitmap_24: Methods_C_Bitmap_24
	{
		public Noneclass_C_Bitmap_24(C_Bitmap_24 obj_this):base(obj_this){}
		public override void Erase(){}
		public override void M_provide_cache_out(){}
		public override void M_Draw(AL4.Ref_obj X_Dest , AL4.Ref_obj X_Point_dest){}
		public override void M_Copy_to(AL4.Ref_obj X_C){}
		public override void M_Stretch_draw(AL4.Ref_obj X_Dest , AL4.Ref_obj X_Rect){}
		public override void M_Lock(bool X_Read){}
		public override void M_Lock_rows(long X_Y , long X_Height_rows , bool X_Read){}
		public override void M_Unlock(bool X_Write){}
		public override void M_To_png(string X_Path){}
		public override bool M_To_clipboard()
		{
			return false;
		}
	}
	public class Noneclass_C_Bitmap_direct: Methods_C_Bitmap_direct
	{
		public Noneclass_C_Bitmap_direct(C_Bitmap_direct obj_this):base(obj_this){}
		public override void Erase(){}
		public override void M_Lock(bool X_Read){}
		public override void M_Lock_rows(long X_Y , long X_Height_rows , bool X_Read){}
		public override void M_Unlock(bool X_Write){}
	}
	public class Methods_C_Bmp: AL4.Methods_AL4_object
	{
		/// <summary>
		/// Falls back to the NONE instance when no object is bound.
		/// </summary>
		public C_Bmp THIS{get{return This_obj==null?C_Bmp.NoneObj_C_Bmp:(C_Bmp)This_obj;}}
		public Methods_C_Bmp(C_Bmp obj_this){This_obj=obj_this;}
		public Methods_C_Bmp(){}
	}
	public class C_Bmp:AL4.AL4_object
	{
		public static Int32 First_localize_item_C_Bmp;
		public Methods_C_Bmp Do{get{return (Methods_C_Bmp)DO;}}

		public C_Bmp Write {get{return (C_Bmp)write;} set{write = value;}}
		public static AL4.Ref_obj New()
		{
			C_Bmp Result = new C_Bmp();
			Result.hard_link = new AL4.Ref_obj(Result , 0);
			Result.weak_link = new AL4.Ref_obj(Result , 1);
			Result.Write = Result;
			Result.Do.This_obj = Result.weak_link.Obj;
			Do_init_fields_simple(Result);
			Do_init_fields_not_simple(Result);
			return Result.hard_link;
		}
		public static void Do_init_fields_simple(C_Bmp Result)
		{
		}
		public static void Do_init_fields_not_simple(C_Bmp Result)
		{
		}
		public static AL4.Ref_obj New_nofields()
		{
			C_Bmp Result = new C_Bmp();
			Result.hard_link = new AL4.Ref_obj(Result , 2);
			Result.weak_link = new AL4.Ref_obj(Result , 1);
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
		public static void init_class_C_Bmp()
		{
			NoneObj_C_Bmp = (C_Bmp)New_nofields().Obj;
			NoneObj_C_Bmp.hard_link.Count = -1;
			NoneObj_C_Bmp.Is_NONE_object = true;
			DummyObj_C_Bmp = (C_Bmp)New_nofields().Obj;
			NoneObj_C_Bmp.write = DummyObj_C_Bmp;
			NoneObj_C_Bmp.DO = new Noneclass_C_Bmp(NoneObj_C_Bmp);
			DummyObj_C_Bmp.DO = new Noneclass_C_Bmp(DummyObj_C_Bmp);
		}
		public C_Bmp()
		{
			DO = new Methods_C_Bmp(this);
		}
		public static C_Bmp NoneObj_C_Bmp;
		public static C_Bmp DummyObj_C_Bmp;
		public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Bmp.hard_link ; }
		public override AL4.AL4_object NONE_base_obj() { return null; }
		public static AL4.Ref_obj M_From_file(string X_Path)
		{
			// The result defaults to the C_Bitmap NONE link, so a failed load yields that object
			// rather than null.
			AL4.Ref_obj Result = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			AL4.Ref_obj T1 = C_File_stream.NoneObj_C_File_stream.hard_link;
			try
			{
				#region s(v(T1),m(C_File_stream,M_Read_file_stream,v(X_Path)))
				AL4.AL4_object.Object_assign_hard(ref T1 ,C_File_stream.M_Read_file_stream(X_Path).Obj);
				#endregion
				#region c(v(T1))
				// Each hard assignment here is followed by Ref_dec_hard, and T1 receives one more
				// in finally, which runs on normal return and on exceptions.
				T1.Ref_dec_hard();
				#endregion
				#region s(v(Result),m(C_Bmp,M_From_stream,v(T1)))
				AL4.AL4_object.Object_assign_hard(ref Result ,M_From_stream(T1).Obj);
				#endregion
				#region c(v(Result))
				Result.Ref_dec_hard();
				#endregion
				return Result;
			}
			finally
			{
				T1.Ref_dec_hard();
			}
		}
		public static AL4.Ref_obj M_From_stream(AL4.Ref_obj X_S)
		{
			AL4.Ref_obj Result = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			AL4.Ref_obj T1 = C_Bitmap.NoneObj_C_Bitmap.hard_link;
			try
			{
				#region s(v(T1),m(C_Bitmap,M_New_bitmap,l(1),l(1),l(0)))
				// A 1×1 bitmap, created with 0 as its third argument, is made first so its
				// F_Handle can be filled by the stream decoder.
				AL4.AL4_object.Object_assign_hard(ref T1 ,C_Bitmap.M_New_bitmap(1 , 1 , 0).Obj);
				#endregion
				#region c(v(T1))
				T1.Ref_dec_hard();
				#endregion
				#region if
				// Result takes T1 only when decoding returns true; on false the C_Bitmap NONE link
				// is returned, and the finally block still releases T1.
				if (C_AL4_drawing.M_Get_bitmap_from_stream(X_S , ((C_Bitmap)T1.Obj).F_Handle))
				{
					#region s(v(Result),v(T1))
					AL4.AL4_object.Object_assign_hard(ref Result ,T1.Obj);
					#endregion
				}
				#endregion
				return Result;
			}
			finally
			{
				T1.Ref_dec_hard();
			}
		}
		public static AL4.FixAStr DATA;
		static C_Bmp()
		{
			First_localize_item_C_Bmp = 0;
			string[] Result = new string []	{""};
			DATA = new AL4.FixAStr(Result);
		}
	}
	public class Noneclass_C_Bmp: Methods_C_Bmp
	{
		public Noneclass_C_Bmp(C_Bmp obj_this):base(obj_this){}
		/// <summary>
		/// Only Erase is overridden, so a NONE C_Bmp has no other behaviour to suppress.
		/// </summary>
		public override void Erase(){}
	}
}
