/*
 * Turns a horizontal mouse drag on the satellite parameter form into a new value for the text box
 * being edited. The drag distance from the start point F_mouse_pos0 is scaled linearly over the
 * dragged control's bounds, so the left edge gives F_range_fr and the right edge gives F_range_to.
 * The result is clamped, rounded and written back, and may change the rotation of other satellites
 * or the plasma speed, period, activity or box-width fields. M_Copy_params_same_spiral then copies
 * the current satellite's parameters to satellites with the same name, and the picture box is
 * redrawn and reprocessed. M_Change_hint rotates through 19 localized hint strings.
 */
using System;
using System.Windows.Forms;
using AL4;

namespace EvviTor {
public partial class Methods_C_Satellite_param : Methods_C_Form_common
{
//public C_Satellite_param THIS {get; }
// override
public override void M_mouse_move()
{
// This check throws before the try block, so the counter is not incremented here and the finally
// block below does not decrement it.
if ( AL4_system.Recursion_counter > AL4_system.Max_recursion_deep ) throw new TooDeepRecursionException() ;
AL4_system.Recursion_counter++;
double delta_step = 0 ;
Ref_obj pnt_under_mouse = C_Geometry.St_point.New() ;
Ref_obj new_pos_left = C_Geometry.St_point.New() ;
Ref_obj rect_left = C_Geometry.St_rect.New() ;
Ref_obj new_pos_right = C_Geometry.St_point.New() ;
Ref_obj rect_right = C_Geometry.St_rect.New() ;
Ref_obj pnt_under_mouse2 = C_Geometry.St_point.New() ;
Ref_obj new_pos_left2 = C_Geometry.St_point.New() ;
Ref_obj rect_left2 = C_Geometry.St_rect.New() ;
Ref_obj new_pos_right2 = C_Geometry.St_point.New() ;
Ref_obj rect_right2 = C_Geometry.St_rect.New() ;
try
{
if ( THIS.hard_link.Obj.F_processing_mouse ) return ; // защита от повторного входа
// The line above has already returned if the flag was set, so es is false here; the finally block
// at the end puts that value back.
bool es = THIS.hard_link.Obj.F_processing_mouse ;
try
{
THIS.hard_link.Obj.write.F_processing_mouse = true ;
// If nothing is being dragged or the global left button is up, nothing changes; this return still
// passes through the finally block that restores F_processing_mouse.
if ( AL4_system.Is_none( THIS.hard_link.Obj.F_dragging ) || ! THIS.hard_link.Obj.F_Main_.Obj.Do.M_Global_L_button() ) return ;
// Inv_1 selects magnitude-based stepping for a negative starting value on every field except the
// three deviation and inclination fields.
var Inv_1 = THIS.hard_link.Obj.F_value_start < 0 && ( THIS.hard_link.Obj.F_Deviation_angle.Obj != THIS.hard_link.Obj.F_editing.Obj && THIS.hard_link.Obj.F_editing.Obj != THIS.hard_link.Obj.F_Inclination.Obj && THIS.hard_link.Obj.F_Final_deviation.Obj != THIS.hard_link.Obj.F_editing.Obj ) ;
// Inv_2 marks a full circular range of -180..180, where the value wraps instead of staying at the
// edge.
var Inv_2 = C_Mathematics.M_Near( THIS.hard_link.Obj.F_range_fr , -180 ) && C_Mathematics.M_Near( THIS.hard_link.Obj.F_range_to , 180 ) ;
// Negative start on a non-circular range: the code interpolates on absolute values and negates the
// result at the end, so dragging right increases the magnitude.
if ( Inv_1 && ! Inv_2 )
{
	AL4_object.Object_assign_hard( ref pnt_under_mouse , THIS.Do.M_mouse().Obj ) ;
	pnt_under_mouse.Ref_dec_hard() ;
	if ( ((C_Geometry.St_point) pnt_under_mouse.Obj).f_X < THIS.hard_link.Obj.F_mouse_pos0.Obj.f_X )
	{ ;
		AL4_object.Object_assign_hard( ref new_pos_left , THIS.Do.M_mouse().Obj ) ;
		new_pos_left.Ref_dec_hard() ;
		AL4_object.Object_assign_hard( ref rect_left , THIS.hard_link.Obj.F_dragging.Obj.Do.M_Bounds().Obj ) ;
		rect_left.Ref_dec_hard() ;
		// Dragging left interpolates from |start| down to |range_fr| across the space between the
		// start x and the control's left edge. Example: start -50, range 0..100, start x 100, left
		// edge 0, mouse x 50 gives 50 - 50*50/100 = 25, which later becomes -25.
		delta_step = C_Mathematics.M_abs( THIS.hard_link.Obj.F_value_start ) - AL4_system.Safe_div( ( C_Mathematics.M_abs( THIS.hard_link.Obj.F_value_start ) - C_Mathematics.M_abs( THIS.hard_link.Obj.F_range_fr ) ) * ( THIS.hard_link.Obj.F_mouse_pos0.Obj.f_X - ((C_Geometry.St_point) new_pos_left.Obj).f_X ) , ( THIS.hard_link.Obj.F_mouse_pos0.Obj.f_X - C_Geometry.M_Left( rect_left ) ) ) ;
	}
	else
	{ ;
		AL4_object.Object_assign_hard( ref new_pos_right , THIS.Do.M_mouse().Obj ) ;
		new_pos_right.Ref_dec_hard() ;
		AL4_object.Object_assign_hard( ref rect_right , THIS.hard_link.Obj.F_dragging.Obj.Do.M_Bounds().Obj ) ;
		rect_right.Ref_dec_hard() ;
		// Dragging right interpolates from |start| up to |range_to| across the space between the
		// start x and the control's right edge.
		delta_step = C_Mathematics.M_abs( THIS.hard_link.Obj.F_value_start ) + AL4_system.Safe_div( ( C_Mathematics.M_abs( THIS.hard_link.Obj.F_range_to ) - C_Mathematics.M_abs( THIS.hard_link.Obj.F_value_start ) ) * ( ((C_Geometry.St_point) new_pos_right.Obj).f_X - THIS.hard_link.Obj.F_mouse_pos0.Obj.f_X ) , ( C_Geometry.M_Right( rect_right ) - THIS.hard_link.Obj.F_mouse_pos0.Obj.f_X ) ) ;
	} ;// if
	// The clamp uses magnitudes because the sign is restored only on the next step.
	if ( delta_step < C_Mathematics.M_abs( THIS.hard_link.Obj.F_range_fr ) ) delta_step = C_Mathematics.M_abs( THIS.hard_link.Obj.F_range_fr ) ;
	else if ( delta_step > C_Mathematics.M_abs( THIS.hard_link.Obj.F_range_to ) ) delta_step = C_Mathematics.M_abs( THIS.hard_link.Obj.F_range_to ) ;
	// Puts back the negative sign that the magnitude arithmetic removed.
	delta_step = - delta_step ;
}
else
{ ;
	var v1 = THIS.hard_link.Obj.F_value_start ;

	AL4_object.Object_assign_hard( ref pnt_under_mouse2 , THIS.Do.M_mouse().Obj ) ;
	pnt_under_mouse2.Ref_dec_hard() ;
	if ( ((C_Geometry.St_point) pnt_under_mouse2.Obj).f_X < THIS.hard_link.Obj.F_mouse_pos0.Obj.f_X )
	{ ;
		// On a circular range, a start at -180 used for a leftward drag is treated as +180, so the
		// value moves down through the range instead of being clamped.
		if ( Inv_2 && C_Mathematics.M_Near( v1 , -180 ) ) v1 = 180 ;
		AL4_object.Object_assign_hard( ref new_pos_left2 , THIS.Do.M_mouse().Obj ) ;
		new_pos_left2.Ref_dec_hard() ;
		AL4_object.Object_assign_hard( ref rect_left2 , THIS.hard_link.Obj.F_dragging.Obj.Do.M_Bounds().Obj ) ;
		rect_left2.Ref_dec_hard() ;
		// Signed linear interpolation from v1 toward range_fr. Safe_div guards the case where the
		// mouse started exactly on the left edge.
		delta_step = v1 - AL4_system.Safe_div( ( v1 - THIS.hard_link.Obj.F_range_fr ) * ( THIS.hard_link.Obj.F_mouse_pos0.Obj.f_X - ((C_Geometry.St_point) new_pos_left2.Obj).f_X ) , ( THIS.hard_link.Obj.F_mouse_pos0.Obj.f_X - C_Geometry.M_Left( rect_left2 ) ) ) ;
	}
	else
	{ ;
		// A rightward drag from +180 on a circular range starts from -180. Example: range
		// -180..180, start x 100, right edge 300, mouse x 150 gives -180 + 360*50/200 = -90.
		if ( Inv_2 && C_Mathematics.M_Near( v1 , 180 ) ) v1 = -180 ;
		AL4_object.Object_assign_hard( ref new_pos_right2 , THIS.Do.M_mouse().Obj ) ;
		new_pos_right2.Ref_dec_hard() ;
		AL4_object.Object_assign_hard( ref rect_right2 , THIS.hard_link.Obj.F_dragging.Obj.Do.M_Bounds().Obj ) ;
		rect_right2.Ref_dec_hard() ;
		delta_step = v1 + AL4_system.Safe_div( ( THIS.hard_link.Obj.F_range_to - v1 ) * ( ((C_Geometry.St_point) new_pos_right2.Obj).f_X - THIS.hard_link.Obj.F_mouse_pos0.Obj.f_X ) , ( C_Geometry.M_Right( rect_right2 ) - THIS.hard_link.Obj.F_mouse_pos0.Obj.f_X ) ) ;
	} ;// if
	// Even with wrapping, the result is held inside [range_fr, range_to].
	if ( delta_step < THIS.hard_link.Obj.F_range_fr ) delta_step = THIS.hard_link.Obj.F_range_fr ;
	else if ( delta_step > THIS.hard_link.Obj.F_range_to ) delta_step = THIS.hard_link.Obj.F_range_to ;
} ;// if
// Saves the current F_sender_ so the finally block can restore it after each M_Set_text call runs
// with the edited control as sender.
var cnt = C_Control.NoneObj_C_Control.hard_link ;
AL4_object.Object_assign_hard( ref cnt , THIS.hard_link.Obj.F_sender_.Obj ) ;
try
{
	AL4_object.Object_assign_weak( ref THIS.Write.F_sender_ , THIS.hard_link.Obj.F_editing.Obj ) ;
	if ( ! THIS.hard_link.Obj.F_down_with_shift )
	{
		// Unless Shift was held at mouse-down, the value is truncated toward zero. Line width
		// keeps 1 decimal, the plasma speeds keep 3, eccentricity and filter speed keep 4, and all
		// other fields become whole numbers. Example: 12.34567 becomes 12.3, 12.345 or 12.3456.
		if ( THIS.hard_link.Obj.F_editing.Obj == THIS.hard_link.Obj.F_Edit_line_w.Obj ) delta_step = AL4_system.Safe_div( Math.Truncate( delta_step * 10 ) , 10 ) ;
		else if ( THIS.hard_link.Obj.F_Final_plasma_speed.Obj == THIS.hard_link.Obj.F_editing.Obj || THIS.hard_link.Obj.F_editing.Obj == THIS.hard_link.Obj.F_Plasma_speed.Obj ) delta_step = AL4_system.Safe_div( Math.Truncate( delta_step * 1000 ) , 1000 ) ;
		else if ( THIS.hard_link.Obj.F_editing.Obj == THIS.hard_link.Obj.F_Eccentricity.Obj || THIS.hard_link.Obj.F_editing.Obj == THIS.hard_link.Obj.F_Filter_speed.Obj ) delta_step = AL4_system.Safe_div( Math.Truncate( delta_step * 10000 ) , 10000 ) ;
		else delta_step = Math.Truncate( delta_step ) ;
	} ;// if
	if ( THIS.hard_link.Obj.F_editing.Obj == THIS.hard_link.Obj.F_Rotate_proj.Obj )
	{
		// Projection rotation is shown in the range (-180, 180]. Example: 270 becomes -90.
		if ( delta_step > 180 ) delta_step = delta_step - 360 ;
		if ( THIS.hard_link.Obj.F_Rotate_together )
		{ ;
			// The delta is measured against the text still shown, so it must be taken before
			// M_Set_text below overwrites it.
			double delta = delta_step - C_Mathematics.M_Real( THIS.hard_link.Obj.F_editing.Obj.Do.M_Text() ) ;
			// Every satellite except the current one is turned by the same delta, so the
			// satellites keep their relative rotations.
			for ( long i1 = 0 , FOR_END = THIS.hard_link.Obj.F_All_satellites.Count - 1 ; i1 <= FOR_END ; i1 ++ )
			{
				if ( i1 != THIS.hard_link.Obj.F_Satellite_num.Obj.Do.M_Current() )
				{
					((C_Satellite_param.St_satellite_param) THIS.hard_link.Obj.F_All_satellites.get_obj( (int) ( i1 ) ).Obj.write ).f_Rotate = ((C_Satellite_param.St_satellite_param) THIS.hard_link.Obj.F_All_satellites.get_obj( (int) ( i1 ) ).Obj ).f_Rotate + delta ;
					THIS.hard_link.Obj.write.F_All_satellites.set_obj( (int) ( i1 ) , THIS.hard_link.Obj.F_All_satellites.get_obj( (int) ( i1 ) ).Obj.Clone().Obj.Clone() ) ;
				} ;// if
			} ;// for
		} ;// if
	} ;// if
	// Writes the final value into the edited field while F_sender_ points at that field.
	THIS.hard_link.Obj.F_editing.Obj.Do.M_Set_text( AL4_system.Str( delta_step ) ) ;
	if ( THIS.hard_link.Obj.F_Compensate_speed && THIS.hard_link.Obj.F_editing.Obj == THIS.hard_link.Obj.F_Final_plasma_speed.Obj )
	{
		// v2 is the ratio of the new final plasma speed to its value at mouse-down. A ratio near
		// zero skips the compensation.
		double v2 = AL4_system.Safe_div( delta_step , THIS.hard_link.Obj.F_value_start ) ;
		if ( ! C_Mathematics.M_Near( v2 , 0 ) )
		{
			// Plasma speed is scaled by the same ratio.
			var val = THIS.hard_link.Obj.F_start_value_plasma_speed * v2 ;
			var cnt3 = C_Control.NoneObj_C_Control.hard_link ;
			AL4_object.Object_assign_hard( ref cnt3 , THIS.hard_link.Obj.F_sender_.Obj ) ;
			try
			{
				AL4_object.Object_assign_weak( ref THIS.Write.F_sender_ , THIS.hard_link.Obj.F_Plasma_speed.Obj ) ;
				THIS.hard_link.Obj.F_Plasma_speed.Obj.Do.M_Set_text( AL4_system.Str( val ) ) ;
			}
			finally
			{
				AL4_object.Object_assign_weak( ref THIS.Write.F_sender_ , cnt3.Obj ) ;
			} ;// try
			// The period is scaled by v2^(-2/3). Example: v2 = 8 divides the start period by 4.
			var W_Tg = AL4_system.Safe_div( THIS.hard_link.Obj.F_start_value_period , C_Mathematics.M_Pow( v2 , AL4_system.Safe_div( 2.0 , 3.0 ) ) ) ;
			var cnt4 = C_Control.NoneObj_C_Control.hard_link ;
			AL4_object.Object_assign_hard( ref cnt4 , THIS.hard_link.Obj.F_sender_.Obj ) ;
			try
			{
				AL4_object.Object_assign_weak( ref THIS.Write.F_sender_ , THIS.hard_link.Obj.F_Period_rot.Obj ) ;
				THIS.hard_link.Obj.F_Period_rot.Obj.Do.M_Set_text( AL4_system.Str( W_Tg ) ) ;
			}
			finally
			{
				AL4_object.Object_assign_weak( ref THIS.Write.F_sender_ , cnt4.Obj ) ;
			} ;// try
			// Activity time keeps its start ratio to the period, so it shrinks by the same factor
			// as the period.
			var W_Tt = AL4_system.Safe_div( THIS.hard_link.Obj.F_start_value_activity , THIS.hard_link.Obj.F_start_value_period ) * W_Tg ;
			var cnt5 = C_Control.NoneObj_C_Control.hard_link ;
			AL4_object.Object_assign_hard( ref cnt5 , THIS.hard_link.Obj.F_sender_.Obj ) ;
			try
			{
				AL4_object.Object_assign_weak( ref THIS.Write.F_sender_ , THIS.hard_link.Obj.F_Activity_time.Obj ) ;
				THIS.hard_link.Obj.F_Activity_time.Obj.Do.M_Set_text( AL4_system.Str( W_Tt ) ) ;
			}
			finally
			{
				AL4_object.Object_assign_weak( ref THIS.Write.F_sender_ , cnt5.Obj ) ;
			} ;// try
		} ;// if
	}
	else if ( THIS.hard_link.Obj.F_Compensate_box && THIS.hard_link.Obj.F_editing.Obj == THIS.hard_link.Obj.F_Mass_BH.Obj )
	{
		double v2 = AL4_system.Safe_div( delta_step , THIS.hard_link.Obj.F_value_start ) ;
		if ( ! C_Mathematics.M_Near( v2 , 0 ) )
		{
			// Box width follows the cube root of the black hole mass ratio and is truncated.
			// Example: a mass ratio of 8 doubles the start box width.
			var val = THIS.hard_link.Obj.F_start_value_box_width * C_Mathematics.M_Pow( v2 , AL4_system.Safe_div( 1.0 , 3.0 ) ) ;
			THIS.hard_link.Obj.F_Box_width.Obj.Do.M_Set_text( AL4_system.Str( Math.Truncate( val ) ) ) ;
		} ;// if

	} ;// if
}
finally
{
	// Restores the sender saved before the edited field was set, including when an exception
	// occurs.
	AL4_object.Object_assign_weak( ref THIS.Write.F_sender_ , cnt.Obj ) ;
} ;// try
// Runs only after all the text boxes are updated, so satellites with the same name get the new
// values. Then the picture box is invalidated and M_Process recalculates.
THIS.Do.M_Copy_params_same_spiral() ;
THIS.hard_link.Obj.F_Main_.Obj.F_PBox.Obj.Do.M_Invalidate_all() ;
THIS.hard_link.Obj.F_Main_.Obj.Do.M_Process() ;
} // try
finally
{
THIS.hard_link.Obj.write.F_processing_mouse = es ;
} ;// try
} catch ( TooDeepRecursionException ex ) { AL4_system.Any_exception( ex ); if(AL4_system.Recursion_counter>1) throw; return;}
finally
{
// Runs on every exit from the try, including early returns, and releases all ten temporary
// structs.
AL4_system.Recursion_counter--;
pnt_under_mouse.Discard_struct() ;
new_pos_left.Discard_struct() ;
rect_left.Discard_struct() ;
new_pos_right.Discard_struct() ;
rect_right.Discard_struct() ;
pnt_under_mouse2.Discard_struct() ;
new_pos_left2.Discard_struct() ;
rect_left2.Discard_struct() ;
new_pos_right2.Discard_struct() ;
rect_right2.Discard_struct() ;
}

} // M_mouse_move
/// <summary>
/// Copies the period, eccentricity, Cone_a, tilt, rotation, inclination, StartA, both deviations,
/// activity and Center_gal from the current satellite to every other satellite with the same
/// f_Name. Satellites with an empty name are never linked to others.
/// </summary>
public virtual void M_Copy_params_same_spiral()
{
Ref_obj cur_satellite = C_Satellite_param.St_satellite_param.New() ;
Ref_obj another_sat = C_Satellite_param.St_satellite_param.New() ;
try
{
var source_sat = (long) ( THIS.hard_link.Obj.F_Satellite_num.Obj.Do.M_Current() ) ;
// The source is cloned once before the loop, so writes inside the loop cannot change it.
AL4_object.Object_assign_hard( ref cur_satellite , THIS.hard_link.Obj.F_All_satellites.get_obj( (int) ( source_sat ) ).Obj.Clone().Obj ) ;
cur_satellite.Ref_dec_hard() ;
for ( long i = 0 , FOR_END = THIS.hard_link.Obj.F_All_satellites.Count - 1 ; i <= FOR_END ; i ++ )
{
	AL4_object.Object_assign_hard( ref another_sat , THIS.hard_link.Obj.F_All_satellites.get_obj( (int) ( i ) ).Obj.Clone().Obj ) ;
	another_sat.Ref_dec_hard() ;
	// The loop skips the current index itself and any pair where either name is empty.
	if ( i != source_sat && ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Name.Equals( ((C_Satellite_param.St_satellite_param) another_sat.Obj).f_Name ) && ! "".Equals( ((C_Satellite_param.St_satellite_param) another_sat.Obj).f_Name ) && ! "".Equals( ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Name ) )
	{ ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_Period = ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Period ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_Eccentricity = ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Eccentricity ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_Cone_a = ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Cone_a ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_Tilt = ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Tilt ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_Rotate = ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Rotate ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_Inclin = ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Inclin ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_StartA = ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_StartA ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_Deviation = ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Deviation ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_Deviation_final = ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Deviation_final ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_Activity = ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Activity ;
		// Center_gal is cloned so the two satellites never share one center object.
		AL4_object.Object_assign_hard( ref ((C_Satellite_param.St_satellite_param) another_sat.Obj.write).f_Center_gal , ((C_Satellite_param.St_satellite_param) cur_satellite.Obj).f_Center_gal.Obj.Clone().Obj ) ;
		((C_Satellite_param.St_satellite_param) another_sat.Obj).f_Center_gal.Ref_dec_hard() ;
		// The edited copy is cloned again before it is stored back into F_All_satellites.
		THIS.hard_link.Obj.write.F_All_satellites.set_obj( (int) ( i ) , another_sat.Obj.Clone().Obj.Clone() ) ;
	} ;// if
} ;// for
}
finally
{
cur_satellite.Discard_struct() ;
another_sat.Discard_struct() ;
} ;// try

} // M_Copy_params_same_spiral
public virtual void M_Change_hint()
{
// Moves to the next hint and wraps after 19. Example: F_hint_n 18 becomes 0.
THIS.hard_link.Obj.write.F_hint_n = AL4_system.Safe_rest( THIS.hard_link.Obj.F_hint_n + 1 , 19 ) ;
switch ( (long)(THIS.hard_link.Obj.F_hint_n) ) 
{
	case  0 : 
		// Each case n shows the localized string at offset 148 + n from this class's first
		// localized item, so the hints use offsets 148 to 166.
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 148 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  1 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 149 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  2 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 150 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  3 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 151 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  4 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 152 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  5 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 153 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  6 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 154 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  7 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 155 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  8 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 156 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  9 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 157 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  10 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 158 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  11 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 159 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  12 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 160 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  13 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 161 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  14 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 162 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  15 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 163 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  16 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 164 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  17 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 165 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 
	case  18 : 
		THIS.hard_link.Obj.F_LabelHint1.Obj.Do.M_Set_text( AL4_system.Localize_str[ 166 + C_Satellite_param.First_localize_item_C_Satellite_param ] ) ; break; 

} ;// switch


} // M_Change_hint
} // Methods_C_Satellite_param


} // EvviTor
