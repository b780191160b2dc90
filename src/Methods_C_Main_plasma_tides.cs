/*
 * Builds and runs the main window of the tides emission viewer. CONSTRUCT lays out the form with a
 * clear timer, a bottom-anchored paint box, a caption, the satellite parameter window and restored
 * bounds. Moving or resizing saves the bounds again, and a resize also stamps the time that
 * M_paint reads for its size overlay. M_paint draws the scene onto the paint box, then overlays
 * the size, camera angles or a busy label. Several overrides share a recursion counter that is
 * raised on entry and lowered in finally. M_Get_filters expands a filter string into 1-based
 * satellite numbers, and M_Find_by_name resolves names for it.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;
using al4 = AL4.AL4_system;
using al4gr = AL4.AL4_grobal;
using al4fio = AL4.AL4_file_io;
using al4obj = AL4.AL4_object;
using al4cms = AL4.AL4_commands;
using al4syn = AL4.AL4_syntax;
namespace EvviTor
{
using AL4;
public partial class Methods_C_Main_plasma_tides : Methods_C_Form_common
	{
#region //-- class Methods_C_Main_plasma_tides version 4.5.0 ---------------
	/// <summary>
	/// Falls back to the shared None object when no instance is attached, so callers never get null
	/// from THIS.
	/// </summary>
	public C_Main_plasma_tides THIS
	  { get { return This_obj == null ?
	                C_Main_plasma_tides.NoneObj_C_Main_plasma_tides :
	                (C_Main_plasma_tides)This_obj; } }

// _________________________ CONSTRUCT ________________________
public Methods_C_Main_plasma_tides( C_Main_plasma_tides obj_this ) { This_obj = obj_this;}

// _________________________ CONSTRUCT ________________________
public Methods_C_Main_plasma_tides(){}

// .M_before_CONSTRUCT

public virtual void M_before_CONSTRUCT(){ }
// _________________________ CONSTRUCT ________________________
public override void CONSTRUCT()
	  { 
		// The depth check throws before the counter is raised, so the finally below does not lower
		// it for this call.
		base.CONSTRUCT(); if (al4.Recursion_counter > al4.Max_recursion_deep) throw new TooDeepRecursionException();
		al4.Recursion_counter++;
		var X_sizes = C_Form.St_sizes_col.New() ;
		try { 
		// The previous flag is kept and restored in finally, so a nested CONSTRUCT does not clear
		// the outer call's in-construct state.
		bool F_prev_E = THIS.F_in_construct;
		try { THIS.F_in_construct = true ;
		al4obj.Object_assign_hard( ref X_sizes, C_Form.St_sizes_col.NoneObj_St_sizes_col.hard_link.Obj );
		THIS.Do.M_new_column(  "" , 0, X_sizes);
		// Ref_dec_hard right after the assignment gives back the count taken by the factory call,
		// leaving the field's hard link as the holder; the paint box below follows the same
		// pattern.
		al4obj.Object_assign_hard( ref THIS.F_Timer_clear, C_Timer.M_New_timer(  THIS.hard_link, "TIMER_CLEAR", 1000  ).Obj );
		THIS.F_Timer_clear.Ref_dec_hard( );
		al4obj.Object_assign_hard( ref THIS.F_PBox, C_Paintbox.M_New_paintbox(  THIS.hard_link, "PBOX", ""  ).Obj );
		THIS.F_PBox.Ref_dec_hard( );
		THIS.F_PBox.Obj.Do.M_Set_anchor_bottom(  true  );
		THIS.Do.M_Set_caption( "Emission model of spiral galaxy (tides on satellites of SMBH)" );
		THIS.F_Satellite_param.Obj.Do.M_Show( );
		// Uses the same application key and flag string that M_moved and M_resize pass to
		// M_Save_bounds.
		THIS.Do.M_Restore_bounds(  THIS.F_App_name,  "",  "whlt"  );
		 } //-. .finally
		finally { THIS.F_in_construct = F_prev_E;};
		 } catch(TooDeepRecursionException Ex){ al4.Any_exception(Ex);
		
		// Below the outermost level the exception is rethrown so it unwinds to the top; at the
		// outermost level it is only reported.
		if( al4.Recursion_counter>1 ) throw; return;}
		finally { al4.Recursion_counter--; X_sizes.Discard_struct();}
		}// CONSTRUCT

#region //.methods in class Methods_C_Main_plasma_tides

// .M_Update_caption

public virtual void M_Update_caption(  string X_New_cap  ){ 
		string X_file_n;
		long X_img_sepr;
		THIS.Do.M_Set_caption( X_New_cap );
		X_file_n = X_New_cap;
		// The marker must come after position 0 for the name to be cut. A caption that starts with
		// "URL: " is kept whole as the file name.
		X_img_sepr = X_file_n.IndexOf( "URL: " );
		if( X_img_sepr > 0 ) X_file_n = C_String_functions.M_Trim(AL4_system.Substring( X_file_n, 0, (int)(X_img_sepr -1) ));
		// The name is stored at the current image's slot and also shown in the satellite window's
		// file label, so both stay in step with the caption.
		THIS.F_All_img_names.set_str( (int)(THIS.F_Current_image), X_file_n );
		THIS.F_Satellite_param.Obj.F_Label_file.Obj.Do.M_Set_text(  X_file_n  );
	}// M_Update_caption

// .M_after_CONSTRUCT

public virtual void M_after_CONSTRUCT(){ 
		// Repeats the last two steps of CONSTRUCT: it shows the satellite window and restores
		// bounds with the same key and flags.
		THIS.F_Satellite_param.Obj.Do.M_Show( );
		THIS.Do.M_Restore_bounds(  THIS.F_App_name,  "",  "whlt"  );
	}// M_after_CONSTRUCT

// .M_moved

public override void M_moved(){ if (al4.Recursion_counter > al4.Max_recursion_deep) throw new TooDeepRecursionException();
		al4.Recursion_counter++; try { 
		THIS.Do.M_Save_bounds(  THIS.F_App_name,  "",  "whlt"  );
		 } catch(TooDeepRecursionException Ex){ al4.Any_exception(Ex);
		
		if( al4.Recursion_counter>1 ) throw; return;}
		finally { al4.Recursion_counter--;}}// M_moved

// .M_resize

public override void M_resize(){ if (al4.Recursion_counter > al4.Max_recursion_deep) throw new TooDeepRecursionException();
		al4.Recursion_counter++; try { 
		// M_paint compares this stamp against the current time to decide whether to draw the size
		// overlay.
		al4obj.Object_assign_hard( ref THIS.F_resize_time, C_Date_time.M_Now(  ).Obj );
		THIS.F_resize_time.Ref_dec_hard( );
		THIS.Do.M_Save_bounds(  THIS.F_App_name,  "",  "whlt"  );
		 } catch(TooDeepRecursionException Ex){ al4.Any_exception(Ex);
		
		if( al4.Recursion_counter>1 ) throw; return;}
		finally { al4.Recursion_counter--;}}// M_resize

// .M_Invalidate

public override void M_Invalidate(){ if (al4.Recursion_counter > al4.Max_recursion_deep) throw new TooDeepRecursionException();
		al4.Recursion_counter++; try { 
		base.M_Invalidate( );
		al4obj.Object_assign_hard( ref THIS.F_Cache_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj ); // to prevent mixing of radically different images
		THIS.F_PBox.Obj.Do.M_Invalidate_all(  );
		 } catch(TooDeepRecursionException Ex){ al4.Any_exception(Ex);
		
		if( al4.Recursion_counter>1 ) throw; return;}
		finally { al4.Recursion_counter--;}}// M_Invalidate

// .M_Rescale

public virtual void M_Rescale(){ 
		// Only the scaled bitmap is dropped; the source image and the cache image set by
		// M_Invalidate are left as they are.
		al4obj.Object_assign_hard( ref THIS.F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj ); // to prevent mixing of radically different images
	}// M_Rescale

// .M_Clear_images

public virtual void M_Clear_images(){ 
		// These lists are cleared together because they are indexed by the same image number.
		// Clearing only some of them would misalign names, URLs, scales and rotations.
		THIS.F_All_images.Clear();
		THIS.F_Checksums_of_images.Clear();
		THIS.F_Checksums2_of_images.Clear();
		THIS.F_All_scaled.Clear();
		THIS.F_All_img_names.Clear();
		THIS.F_All_img_URLs.Clear();
		THIS.F_All_scales.Clear();
		THIS.F_All_rotations.Clear();
		al4obj.Object_assign_hard( ref THIS.F_Image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj );
		al4obj.Object_assign_hard( ref THIS.F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj );
		THIS.F_Current_image = 0;
		// Passing an empty caption also blanks the file label in the satellite window through
		// M_Update_caption.
		THIS.Do.M_Update_caption( "" );
		THIS.F_PBox.Obj.Do.M_Invalidate_all( );
	}// M_Clear_images

// .M_paint

public override void M_paint(){ if (al4.Recursion_counter > al4.Max_recursion_deep) throw new TooDeepRecursionException();
		al4.Recursion_counter++;
		var X_cnv = C_Canvas.NoneObj_C_Canvas.hard_link ;
		var X_date1 = C_Date_time.St_date_time.New() ;
		var X_date2 = C_Date_time.St_date_time.New() ;
		string X_str = "";
		var X_p1 = C_Geometry.St_point.New() ;
		var X_p2 = C_Geometry.St_point.New() ;
		var X_date1r = C_Date_time.St_date_time.New() ;
		var X_date2r = C_Date_time.St_date_time.New() ;
		var X_p1r = C_Geometry.St_point.New() ;
		var X_p2r = C_Geometry.St_point.New() ;
		long X_i;
		var X_p = C_Geometry.St_point.New() ;
		double X_f1, X_f2;
		try { 
		// Only paints raised by the paint box get the overlays; any other sender falls through to
		// the base handler.
		switch(THIS.Do.M_sender_alias()){
		case "PBOX":
			THIS.F_drawn_dist = false;
			al4obj.Object_assign_hard( ref X_cnv, THIS.F_PBox.Obj.F_Canvas.Obj ); 

			// The scene is drawn first so that the text overlays land on top of it.
			THIS.Do.M_Paint_to(  X_cnv,  false  );
			al4obj.Object_assign_hard( ref X_date1, C_Date_time.M_Now().Obj);
			X_date1.Ref_dec_hard( );
			al4obj.Object_assign_hard( ref X_date1r, C_Date_time.M_Now().Obj);
			X_date1r.Ref_dec_hard( );
			al4obj.Object_assign_hard( ref X_date2, C_Date_time.M_Now().Obj);
			X_date2.Ref_dec_hard( );
			al4obj.Object_assign_hard( ref X_date2r, C_Date_time.M_Now().Obj);
			X_date2r.Ref_dec_hard( );
			// The size overlay shows while the time since the last resize is between 0 and 2
			// seconds, for example 1 second after a resize but not 3. It takes precedence over the
			// camera overlay in the else branch.
			if( 0 <= C_Date_time.M_Seconds_diff(X_date1,THIS.F_resize_time) && 
			C_Date_time.M_Seconds_diff(X_date1r,THIS.F_resize_time) <= 2) 
			{ // Image size if resized
			X_str = AL4_system.Str(C_Canvas.M_Points_to_pixels(THIS.F_PBox.Obj.Do.M_Width()))+" x ";
			X_str = X_str + AL4_system.Str(C_Canvas.M_Points_to_pixels(THIS.F_PBox.Obj.Do.M_Height()));
			// White text at (4,4) with red text at (2,2) drawn over it gives a shadowed label. The
			// font size is the box width divided by 500, times 10, so 1000 gives 20; the size is
			// restored in finally.
			X_cnv.Obj.F_Foreground = 0xffffffff;
			X_cnv.Obj.Do.M_Reset_transform();
			X_f1 = X_cnv.Obj.F_Font.Obj.F_Size;
			try { X_cnv.Obj.F_Font.Obj.F_Size = al4.Safe_div( THIS.F_PBox.Obj.Do.M_Width(),500) * 10;
			al4obj.Object_assign_hard( ref X_p1, C_Geometry.St_point.New().Obj );
			X_p1.Obj.f_X = 4;
			X_p1.Obj.f_Y = 4;
			X_cnv.Obj.Do.M_Text( X_p1, X_str );
			X_cnv.Obj.F_Foreground = 0xffff0000;
			al4obj.Object_assign_hard( ref X_p2, C_Geometry.St_point.New().Obj );
			X_p2.Obj.f_X = 2;
			X_p2.Obj.f_Y = 2;
			X_cnv.Obj.Do.M_Text( X_p2, X_str );
			} //---------------------------------------------------------
			finally {X_cnv.Obj.F_Font.Obj.F_Size = X_f1;}
			} //--if( 0 <= C_Date_time.M_Seconds_diff(X_date1,THIS.F_resize_time) && .
			else if( 0 <= C_Date_time.M_Seconds_diff(X_date2,THIS.F_last_camera_rot) && 
			C_Date_time.M_Seconds_diff(X_date2r,THIS.F_last_camera_rot) <= 2) 
			{ // Lattitude and longitude of camera
			// Both camera angles go through M_mod180 and are printed with two decimals; this block
			// shows only if no resize happened in the last 2 seconds.
			X_str = "S: "+C_Mathematics.M_S_float(C_Main_plasma_tides.M_mod180(THIS.F_rotate_s),2);
			X_str = X_str +" P: "+C_Mathematics.M_S_float(C_Main_plasma_tides.M_mod180(THIS.F_rotate_p),2);
			X_cnv.Obj.F_Foreground = 0xffffffff;
			X_cnv.Obj.Do.M_Reset_transform();
			X_f2 = X_cnv.Obj.F_Font.Obj.F_Size;
			try { X_cnv.Obj.F_Font.Obj.F_Size = al4.Safe_div( THIS.F_PBox.Obj.Do.M_Width(),500) * 10;
			al4obj.Object_assign_hard( ref X_p1r, C_Geometry.St_point.New().Obj );
			X_p1r.Obj.f_X = 4;
			X_p1r.Obj.f_Y = 4;
			X_cnv.Obj.Do.M_Text( X_p1r, X_str );
			X_cnv.Obj.F_Foreground = 0xff3399ff;
			al4obj.Object_assign_hard( ref X_p2r, C_Geometry.St_point.New().Obj );
			X_p2r.Obj.f_X = 2;
			X_p2r.Obj.f_Y = 2; 
			X_cnv.Obj.Do.M_Text( X_p2r, X_str );
			} //---------------------------------------------------------
			finally {X_cnv.Obj.F_Font.Obj.F_Size = X_f2;}
			} //--else if( 0 <= C_Date_time.M_Seconds_diff(X_date2,THIS.F_last_camera_rot) && .
			// While the stamp parameter reports execution, a localized label is drawn over any
			// other overlay. Its font is sized from the view width rather than the paint box
			// width.
			if( THIS.F_Satellite_param.Obj.F_Stamp_param.Obj.F_Executing > 0 )
			{
			long X_fore = X_cnv.Obj.F_Foreground;
			try { 
			X_cnv.Obj.F_Foreground = 0xff000000;
			double X_size = X_cnv.Obj.F_Font.Obj.F_Size;
			try { X_cnv.Obj.F_Font.Obj.F_Size = al4.Safe_div( THIS.F_View_size.Obj.f_X,500) * 10;
			// X_i runs 1 then 0: black text at (11,11) first, then blue at (10,10) on top, a
			// one-point shadow. Both the colour and the font size are restored in finally.
			for( X_i = 1; X_i >-1;--X_i ) { 
			X_f1 = 10 + X_i; X_f2 = 10 +X_i ;
			al4obj.Object_assign_hard( ref X_p, C_Geometry.St_point.New().Obj );
			X_p.Obj.f_X = X_f1 ;
			X_p.Obj.f_Y = X_f2 ; 
			X_cnv.Obj.Do.M_Text( X_p, AL4.AL4_system.Localize_str[C_Main_plasma_tides.First_localize_item_C_Main_plasma_tides] );
			X_cnv.Obj.F_Foreground = 0xff3399ff;
			} //-for
			} //---------------------------------------------------------
			finally { X_cnv.Obj.F_Font.Obj.F_Size = X_size;}
			}
			finally {X_cnv.Obj.F_Foreground = X_fore;}
			} //--if( THIS.F_Satellite_param.Obj.F_Stamp_param.Obj.F_Executing > 0 ) 
			break; //-----------------------------------------------
		default:
			base.M_paint();
			break; //-----------------------------------------------
		}// switch sender_alias
		 } catch(TooDeepRecursionException Ex){ al4.Any_exception(Ex);
		
		if( al4.Recursion_counter>1 ) throw; return;}
		finally { al4.Recursion_counter--;X_cnv.Ref_dec_hard();X_date1.Discard_struct();X_date2.Discard_struct();X_p1.Discard_struct();X_p2.Discard_struct();X_date1r.Discard_struct();X_date2r.Discard_struct();X_p1r.Discard_struct();X_p2r.Discard_struct();X_p.Discard_struct();}}// M_paint

#region // Logics 

// .M_Get_filters

public virtual void M_Get_filters(   AL4.ArrayStr X_Filt,   string X_From  ){ 
		long X_f;
		var X_spl = new AL4.DynAStr();
		long X_i;
		string X_rname;
		long X_start, X_end;
		long X_ind;
		try { 
		// "#" stands for the main image list. It yields one blank entry, the same placeholder used
		// when a range empties the list.
		if( "#".Equals(X_From )) // handle main images list from the very start
		{ 
		X_Filt.Add( " ");
		return;
		} // main images list if.
		C_String_functions.M_Split( X_Filt, X_From, " " ); // parse current filter
		// The loop walks backwards, so entries appended at the end or removed at X_f never shift
		// an index it has yet to visit, and new entries are not parsed again.
		for( X_f = X_Filt.Count - 1;X_f > -1; --X_f)
		{ // filters parse
		// "*" becomes the current satellite number. The entry then still goes through the range
		// and name checks below.
		if( "*".Equals( X_Filt.get_str((int)(X_f)) ))
		{
		X_Filt.set_str( (int)(X_f), THIS.F_Satellite_param.Obj.F_Satellite_num.Obj.Do.M_Text() );
		}//*if
		if( "-".Length > 0 && X_Filt.get_str((int)(X_f)).IndexOf("-") >= 0 )
		{ // range filter
		// The split buffer is emptied before each use, since it is reused for every range entry in
		// the list.
		X_spl.Delete_range( 0, int.MaxValue);
		C_String_functions.M_Split( X_spl, X_Filt.get_str((int)(X_f)), "-" );
		// A bound that does not read as a nonzero integer is treated as a name and resolved
		// through M_Find_by_name.
		if( AL4.AL4_system.Int( X_spl.get_str(0) ) == 0 )
		{ X_spl.set_str( 0, THIS.Do.M_Find_by_name( X_spl.get_str( 0)) ) ; }
		if( AL4.AL4_system.Int( X_spl.get_str(1) ) == 0 )
		{ X_spl.set_str( 1, THIS.Do.M_Find_by_name( X_spl.get_str( 1)) ) ; }
		// An open range such as "5-" becomes "5-5", so it yields only 5.
		if( "".Equals(X_spl.get_str(1)) )
		{ X_spl.set_str( 1, X_spl.get_str( 0) ) ; }
		X_start = AL4.AL4_system.Int( X_spl.get_str(0) );
		X_end = AL4.AL4_system.Int( X_spl.get_str(1) );
		// The end is raised by one to make the range inclusive: "3-5" appends 3, 4 and 5, then the
		// range entry itself is deleted.
		++X_end;
		for( X_i = X_start;X_i < X_end; ++X_i )
		{ X_Filt.Add( AL4.AL4_system.Str(X_i)); }
		X_Filt.Delete((int)(X_f));
		if( X_Filt.Count == 0 )
		{ X_Filt.Add( " " ); }
		} else if( AL4.AL4_system.Int( X_Filt.get_str((int)(X_f)) ) == 0 ) 
		{ // string name
		X_rname = X_Filt.get_str((int)(X_f));
		X_Filt.Delete((int)(X_f));
		for( X_ind = 0; X_ind <THIS.F_Satellite_param.Obj.F_All_satellites.Count; ++X_ind)
		{ if( AL4.AL4_system.like_str( THIS.F_Satellite_param.Obj.F_All_satellites.get_obj((int)(X_ind)).Obj.f_Name,
		X_rname) )
		{ X_Filt.Add( AL4.AL4_system.Str(X_ind + 1)); }
		}
		} //else if
		} //- for filters parse
		 } //-. .finally
		catch(System.OutOfMemoryException Ex){ al4.Any_exception(Ex);
		
		if( al4.Recursion_counter>1 ) throw; return;}
		finally {X_spl.Clear();}}// M_Get_filters

// .M_Find_by_name

public virtual string M_Find_by_name(   string X_Name  ){ string
		Fresult = "";
		long X_i;
		// "*" gives the current satellite number, the same substitution M_Get_filters makes.
		if( "*".Equals(X_Name) )
		{
		Fresult = THIS.F_Satellite_param.Obj.F_Satellite_num.Obj.Do.M_Text();
		return Fresult ;
		}
		if( "".Equals(X_Name) )
		{
		Fresult = "";
		return Fresult ;
		}
		// The first pass takes the first name that like_str accepts, returning its index plus one
		// so numbering starts at 1.
		for( X_i = 0; X_i <THIS.F_Satellite_param.Obj.F_All_satellites.Count; ++X_i)
		{ if( AL4.AL4_system.like_str( THIS.F_Satellite_param.Obj.F_All_satellites.get_obj((int)(X_i)).Obj.f_Name,
		X_Name) )
		{ 
		Fresult = AL4.AL4_system.Str(X_i + 1);
		return Fresult ;
		} //-if
		} //-for
		// The second pass is only reached when no pattern matched. It accepts the first name that
		// starts with the given text, ignoring case, so "ab" can match "Abc".
		for( X_i = 0; X_i <THIS.F_Satellite_param.Obj.F_All_satellites.Count; ++X_i)
		{ if( C_String_functions.M_Starting( C_String_functions.M_Lower(THIS.F_Satellite_param.Obj.F_All_satellites.get_obj((int)(X_i)).Obj.f_Name),
		C_String_functions.M_Lower(X_Name)) )
		{ 
		Fresult = AL4.AL4_system.Str(X_i + 1);
		return Fresult ;
		} //-if
		} //-for
		// When nothing matches, the input comes back unchanged, so the caller receives the name
		// itself instead of a number.
		Fresult = X_Name;
		
		return Fresult ;}// M_Find_by_name

#endregion // Logics 

#endregion //.methods in class Methods_C_Main_plasma_tides
#endregion //-- class Methods_C_Main_plasma_tides version 4.5.0 ---------------
	} // class Methods_C_Main_plasma_tides
} // namespace EvviTor.AL4
