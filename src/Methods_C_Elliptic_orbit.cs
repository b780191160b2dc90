/*
 * Samples one full elliptic orbit into F_Points when the object is constructed. CONSTRUCT picks a
 * sample count and lays points at equal steps of the parameter angle from 0 to 2π, on an ellipse
 * whose centre is shifted along x by a·F_Eccentric. Each point gets a distance, angle, direction,
 * a speed from sqrt(k·(2/r − 1/a)), and a time accumulated as chord length over speed. Two later
 * passes rescale the times, the last so the whole span becomes 100000, and then the entry at index
 * s is removed. DESTRUCT clears the list before the base teardown.
 */
namespace EvviTor
{
/*------------------------------------------------------------------------------------
class Methods_C_Elliptic_orbit
------------------------------------------------------------------------------------*/
public class Methods_C_Elliptic_orbit : AL4.Methods_AL4_object
{
public C_Elliptic_orbit THIS
{
get
  {
    if(This_obj == null){return C_Elliptic_orbit.NoneObj_C_Elliptic_orbit;}
    return (C_Elliptic_orbit)This_obj;
  }
}
public Methods_C_Elliptic_orbit( C_Elliptic_orbit obj_this ){This_obj = obj_this;}
public Methods_C_Elliptic_orbit(){}
/* METHODS */

public override void CONSTRUCT()
{
// F_Want_points and F_Eccentric are read straight after the base call, so they must be set before
// CONSTRUCT.
base.CONSTRUCT();
long Local_s = 0L;
double Local_t_ang = 0D;
double Local_a = 0D;
double Local_b = 0D;
AL4.Ref_obj Local_a_point_hard = C_Elliptic_orbit.St_e_point.New();
long Local_i = 0L;
AL4.Ref_obj Local_eo_point_hard = C_Elliptic_orbit.St_e_point.New();
double Local_R = 0D;
double Local_disp = 0D;
double Local_t_fact = 0D;
double Local_x_v = 0D;
double Local_y_v = 0D;
try {

// Sample count s: a positive F_Want_points wins. Otherwise F_Eccentric at or above 0.999 gives
// 1440, above 0.9 gives 720, anything else 360. For example, e = 0.95 gives 720, and 721 slots are
// allocated because the loop also writes the closing sample.
if(((C_Elliptic_orbit)THIS.hard_link.Obj).F_Want_points > 0L){Local_s = ((C_Elliptic_orbit)THIS.hard_link.Obj).F_Want_points;}
else if(((C_Elliptic_orbit)THIS.hard_link.Obj).F_Eccentric >= 0.999D){Local_s = 1440L;}
else if(((C_Elliptic_orbit)THIS.hard_link.Obj).F_Eccentric > 0.9D){Local_s = 720L;}
else {Local_s = 360L;}
((C_Elliptic_orbit)THIS.hard_link.Obj).F_Points.Allocate((int)Local_s + 1);
Local_t_ang = 0D;
// a is derived only from constants through Safe_div, M_qq and a cube root, so every orbit shares
// the same a and differs only by F_Eccentric.
Local_a = AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(1.3198907361402612623047e51,4D),C_Main_plasma_tides.M_qq(C_Mathematics.M_pi()));
Local_a = C_Mathematics.M_Pow(Local_a,AL4.AL4_system.Safe_div(1D,3D));
((C_Elliptic_orbit)THIS.hard_link.Obj.write).F_Q_min = Local_a * (1D - ((C_Elliptic_orbit)THIS.hard_link.Obj).F_Eccentric);
((C_Elliptic_orbit)THIS.hard_link.Obj.write).F_Q_max = Local_a * (1D + ((C_Elliptic_orbit)THIS.hard_link.Obj).F_Eccentric);
// F_Q_min and F_Q_max, set just above, are a·(1 − e) and a·(1 + e); with e = 0.5 they are 0.5·a
// and 1.5·a. b scales a by M_sqrt of 1 minus M_qq of the eccentricity.
Local_b = Local_a * C_Mathematics.M_sqrt(1D - C_Main_plasma_tides.M_qq(((C_Elliptic_orbit)THIS.hard_link.Obj).F_Eccentric));
// Holds the previous sample's X, Y and T, so each step can measure the chord and extend the
// running time.
AL4.AL4_object.Object_assign_hard(ref Local_a_point_hard,C_Elliptic_orbit.St_e_point.New().Obj);
Local_i=0L;
// Inclusive of s: the last sample sits at angle s·(2π/s), which returns to the starting point up
// to rounding.
for(  ; Local_i < Local_s + 1L; Local_i++)
  {
  AL4.AL4_object.Object_assign_hard(ref Local_eo_point_hard,C_Elliptic_orbit.St_e_point.New().Obj);
  ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_X = Local_a * (C_Mathematics.M_cos(Local_t_ang) - ((C_Elliptic_orbit)THIS.hard_link.Obj).F_Eccentric);
  ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_Y = Local_b * C_Mathematics.M_sin(Local_t_ang);
  ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_R = C_Mathematics.M_sqrt(C_Main_plasma_tides.M_qq(Local_a) * C_Main_plasma_tides.M_qq(C_Mathematics.M_cos(Local_t_ang) - ((C_Elliptic_orbit)THIS.hard_link.Obj).F_Eccentric) + C_Main_plasma_tides.M_qq(Local_b) * C_Main_plasma_tides.M_qq(C_Mathematics.M_sin(Local_t_ang)));
  ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_A = AL4.AL4_system.Safe_div(C_Mathematics.M_atan2(((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_Y,((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_X) * 180D,C_Mathematics.M_pi());
  ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_X_LY = AL4.AL4_system.Safe_div(((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_X,9.46E15D);
  ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_Y_LY = AL4.AL4_system.Safe_div(((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_Y,9.46E15D);
  // Local_R recomputes the distance from the stored X and Y, and f_Dir is X and Y each divided by
  // it.
  Local_R = C_Mathematics.M_sqrt(C_Main_plasma_tides.M_qq(((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_X) + C_Main_plasma_tides.M_qq(((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_Y));
  Local_x_v = AL4.AL4_system.Safe_div(((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_X,Local_R);
  Local_y_v = AL4.AL4_system.Safe_div(((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_Y,Local_R);
  AL4.AL4_object.Object_assign_hard(ref ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_Dir,C_Geometry.St_point.New().Obj);
  ((C_Geometry.St_point)((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_Dir.Obj.write).f_X = Local_x_v;
  ((C_Geometry.St_point)((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_Dir.Obj.write).f_Y = Local_y_v;
  ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_V = C_Mathematics.M_sqrt(1.32716453209999978616E26 * (AL4.AL4_system.Safe_div(2D,((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_R) - AL4.AL4_system.Safe_div(1D,Local_a)));
  // Running maximum of f_V. F_Maximal_speed keeps the unscaled value, because the third loop
  // rescales only the stored points.
  if(((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_V > ((C_Elliptic_orbit)THIS.hard_link.Obj).F_Maximal_speed){((C_Elliptic_orbit)THIS.hard_link.Obj.write).F_Maximal_speed = ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_V;}
  // The first sample gets no time step and keeps the f_T a fresh St_e_point starts with. Each
  // later one adds chord length divided by its own speed to the previous time.
  if(Local_i > 0L)
    {
    Local_disp = C_Mathematics.M_sqrt((((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_X  - ((C_Elliptic_orbit.St_e_point)Local_a_point_hard.Obj).f_X) * (((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_X  - ((C_Elliptic_orbit.St_e_point)Local_a_point_hard.Obj).f_X ) +  (((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_Y  - ((C_Elliptic_orbit.St_e_point)Local_a_point_hard.Obj).f_Y) * (((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_Y  - ((C_Elliptic_orbit.St_e_point)Local_a_point_hard.Obj).f_Y));
    ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_T = ((C_Elliptic_orbit.St_e_point)Local_a_point_hard.Obj).f_T + AL4.AL4_system.Safe_div(Local_disp,((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_V);
    }
  ((C_Elliptic_orbit)THIS.hard_link.Obj.write).F_Points.set_obj((int)Local_i,((AL4.Structure_any)((AL4.Structure_any)Local_eo_point_hard.Obj).Clone().Obj).Clone());
  ((C_Elliptic_orbit.St_e_point)Local_a_point_hard.Obj.write).f_T = ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_T;
  ((C_Elliptic_orbit.St_e_point)Local_a_point_hard.Obj.write).f_X = ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_X;
  ((C_Elliptic_orbit.St_e_point)Local_a_point_hard.Obj.write).f_Y = ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_Y;
  // The angle grows by 2π/s each step, for example one degree in radians when s is 360.
  Local_t_ang = Local_t_ang + AL4.AL4_system.Safe_div(2D * C_Mathematics.M_pi(),Local_s);
  } // for
// The second pass divides every stored time by 31536000. Points are cloned out, changed and cloned
// back rather than edited in place.
Local_i=0L;
for(  ; Local_i < Local_s + 1L; Local_i++)
  {
  AL4.AL4_object.Object_assign_hard(ref Local_eo_point_hard,((AL4.Structure_any)((C_Elliptic_orbit)THIS.hard_link.Obj).F_Points.get_obj((int)Local_i).Obj).Clone().Obj);
  Local_eo_point_hard.Ref_dec_hard();
  ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_T = AL4.AL4_system.Safe_div(((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_T,31536000D);
  ((C_Elliptic_orbit)THIS.hard_link.Obj.write).F_Points.set_obj((int)Local_i,((AL4.Structure_any)((AL4.Structure_any)Local_eo_point_hard.Obj).Clone().Obj).Clone());
  } // for
// Span between the closing sample and the first; t_fact = 100000 / span, so a span of 250 gives a
// factor of 400. Times and speeds are multiplied by that same factor.
Local_disp = ((C_Elliptic_orbit.St_e_point)((C_Elliptic_orbit)THIS.hard_link.Obj).F_Points.get_obj((int)Local_s).Obj).f_T - ((C_Elliptic_orbit.St_e_point)((C_Elliptic_orbit)THIS.hard_link.Obj).F_Points.get_obj(0).Obj).f_T;
Local_t_fact = AL4.AL4_system.Safe_div(100000D,Local_disp);
Local_i=0L;
// F_Total_time is read from the last entry (Count − 1) after this pass, before the entry at index
// s is removed.
for(  ; Local_i < Local_s + 1L; Local_i++)
  {
  AL4.AL4_object.Object_assign_hard(ref Local_eo_point_hard,((AL4.Structure_any)((C_Elliptic_orbit)THIS.hard_link.Obj).F_Points.get_obj((int)Local_i).Obj).Clone().Obj);
  Local_eo_point_hard.Ref_dec_hard();
  ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_T = ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_T * Local_t_fact;
  ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj.write).f_V = ((C_Elliptic_orbit.St_e_point)Local_eo_point_hard.Obj).f_V * Local_t_fact;
  ((C_Elliptic_orbit)THIS.hard_link.Obj.write).F_Points.set_obj((int)Local_i,((AL4.Structure_any)((AL4.Structure_any)Local_eo_point_hard.Obj).Clone().Obj).Clone());
  } // for
((C_Elliptic_orbit)THIS.hard_link.Obj.write).F_Total_time = ((C_Elliptic_orbit.St_e_point)((C_Elliptic_orbit)THIS.hard_link.Obj).F_Points.get_obj(((C_Elliptic_orbit)THIS.hard_link.Obj).F_Points.Count - 1).Obj).f_T;
((C_Elliptic_orbit)THIS.hard_link.Obj).F_Points.Del_struc((int)Local_s);
} // try
finally { Local_a_point_hard.Discard_struct(); Local_eo_point_hard.Discard_struct(); }
}//------------------------------------------------------------------------------------

/// <summary>
/// Clears F_Points before the base DESTRUCT. The try is empty, so the finally holds all of the
/// teardown.
/// </summary>
public override void DESTRUCT()
{
try {
} finally {
THIS.F_Points.Clear();
base.DESTRUCT();
} // finally
}//------------------------------------------------------------------------------------

};//class Methods_C_Elliptic_orbit
} // end namespace
