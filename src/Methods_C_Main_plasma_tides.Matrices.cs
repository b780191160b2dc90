/*
 * Builds a set of 3x3 rotation matrices from satellite parameters and form inputs, and closes off
 * drawn rounds of points on a canvas. M_provide_matrices stores the tilt, inclination, projection
 * and start matrices in fields of the C_Main_plasma_tides object behind THIS, then multiplies them
 * into F_M_transform; it gets the start matrix from M_provide_matrix_start. M_finish_round works
 * on the two point lists F_prev_round and F_curr_round. It either fills the strip between the
 * previous and current round on the canvas and empties both lists, or moves the current round into
 * the previous one for the next call.
 */
using System;
using System.Windows.Forms;
using AL4;

namespace EvviTor
{
public partial class Methods_C_Main_plasma_tides : Methods_C_Form_common
{
//public C_Main_plasma_tides THIS { get { return (C_Main_plasma_tides)hard_link.Obj; } }

public virtual void M_finish_round(Ref_obj X_c, long X_fill, long X_pass)
{
long      r = 0;
// arr starts bound to the none point link and is replaced before drawing; the outer finally clears
// whichever FixAObj it holds at that point, even when drawing throws.
FixAObj   arr = new FixAObj(C_Geometry.St_point.NoneObj_St_point.hard_link);
try{

try
    {
    // Draws and resets only when a previous round exists and either X_pass is 1 or 3 or F_round is
    // positive; otherwise the current round is moved into the previous one. For example, with
    // F_prev_round empty, every pass takes the else branch.
    if(((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_prev_round.Count > 0 && (AL4_system.ArrayContains(new long[]{1,3}, X_pass) || ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_round > 0))
        {
        // Appends the current round backwards, so the point list runs along the previous round and
        // returns along the current one, giving one outline. The loop stops at r = 1, so element 0
        // is not appended: with 5 current points, indices 4, 3, 2 and 1 are added.
        for(r = ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_curr_round.Count - 1; r > 1 - 1; r--)
            ((C_Main_plasma_tides)(THIS.hard_link.Obj.write)).F_prev_round.Add(((Structure_any)((Structure_any)(((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_curr_round.get_obj(((int)(r))).Obj)).Clone().Obj).Clone());

        // & binds tighter than |, so the fill keeps only the low 24 bits of X_fill (0xFFFFFF) and
        // then ORs in F_transp_mask; 0x12345678 gives 0x345678 | mask. Background and pen style
        // are restored in nested finally blocks, so a failing M_Poly leaves the canvas settings
        // unchanged.
        long el = ((C_Canvas)(X_c.Obj)).F_Background;
        try
            {
            ((C_Canvas)(X_c.Obj.write)).F_Background = X_fill & 16777215 | ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_transp_mask;
            byte pstyle = ((C_Canvas)(X_c.Obj)).F_Pen_style;
            try
                {
                ((C_Canvas)(X_c.Obj.write)).F_Pen_style = 1;
                // The previous FixAObj is disposed before a new one is built over F_prev_round
                // with the arguments 1 and Count - 1, and that one is passed to M_Poly with true.
                arr.Dispose(); arr = new FixAObj(((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_prev_round, 1, ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_prev_round.Count - 1);
                ((C_Canvas)(X_c.Obj)).Do.M_Poly(arr, true);
                }
            finally
                {
                ((C_Canvas)(X_c.Obj.write)).F_Pen_style = pstyle;
                }
            }
        finally
            {
            ((C_Canvas)(X_c.Obj.write)).F_Background = el;
            }
        ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_curr_round.Clear();
        ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_prev_round.Clear();
        }
    else
        {
        ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_prev_round.Clear();
        // Copies in forward order and includes index 0, so on the next call the previous round
        // keeps its original point order.
        for(r = 0; r <= ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_curr_round.Count - 1; r++)
            ((C_Main_plasma_tides)(THIS.hard_link.Obj.write)).F_prev_round.Add(((Structure_any)((Structure_any)(((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_curr_round.get_obj(((int)(r))).Obj)).Clone().Obj).Clone());

        ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_curr_round.Clear();
        }
    }
catch(OutOfMemoryException ex)
    {
    // Out-of-memory is reported through Any_exception and rethrown only when Recursion_counter is
    // above 1; otherwise it is swallowed, and the lists keep whatever state they had reached.
    AL4_system.Any_exception(ex);
    if(AL4_system.Recursion_counter > 1)
        throw;
    }

}
finally
{
arr?.Clear();
}
}


/// <summary>
/// Recomputes F_M_tilt, F_M_incl, F_M_rot_proj, F_M_start and F_M_transform. F_mat_rotate_p and
/// F_mat_rotate_s are recomputed only when an extra view rotation is set. Angles arrive in degrees
/// and are converted as angle * pi / 180. Each matrix is built from three row vectors, and the
/// third row is read back from the components of another row.
/// </summary>
public virtual void M_provide_matrices(Ref_obj X_sat)
{
double    angle = 0;
Ref_obj   row_1 = C_Vector.NoneObj_C_Vector.hard_link;
Ref_obj   row_2 = C_Vector.NoneObj_C_Vector.hard_link;
Ref_obj   row_3 = C_Vector.NoneObj_C_Vector.hard_link;
double    scale = 0;
try
    {
    angle = 0;
    // All three row holders get a value before any step can fail, so the finally block always has
    // something to release.
    AL4_object.Object_assign_hard(ref row_1, C_Vector.NoneObj_C_Vector.hard_link.Obj);
    AL4_object.Object_assign_hard(ref row_2, C_Vector.NoneObj_C_Vector.hard_link.Obj);
    AL4_object.Object_assign_hard(ref row_3, C_Vector.NoneObj_C_Vector.hard_link.Obj);

    // tilt around the y axis
    angle = AL4_system.Safe_div(((C_Satellite_param.St_satellite_param)(X_sat.Obj)).f_Tilt * C_Mathematics.M_pi(), 180.0);
    // The tilt rows are (0,1,0), (cos a, 0, sin a) and (-sin a, 0, cos a). For example, a tilt of
    // 90 gives a = pi/2, a row 2 of about (0,0,1) and a row 3 of about (-1,0,0).
    AL4_object.Object_assign_hard(ref row_1, C_Vector.M_Vector_3(0.0, 1.0, 0.0).Obj);
    // Each Object_assign_hard of a freshly made vector or matrix is paired with a Ref_dec_hard on
    // the same holder; keep that pairing when adding rows or matrices.
    row_1.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref row_2, C_Vector.M_Vector_3(C_Mathematics.M_cos(angle), 0.0, C_Mathematics.M_sin(angle)).Obj);
    row_2.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref row_3, C_Vector.M_Vector_3(-((C_Vector)(row_2.Obj)).Do.M_(2), 0.0, ((C_Vector)(row_2.Obj)).Do.M_(0)).Obj);
    row_3.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(THIS.hard_link.Obj.write)).F_M_tilt, C_Matrix.M_New_matrix_3x3(row_1, row_2, row_3).Obj);
    ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_M_tilt.Ref_dec_hard();

    // inclination around the x axis, reversed for negative period
    angle = AL4_system.Safe_div(((C_Satellite_param.St_satellite_param)(X_sat.Obj)).f_Inclin * C_Mathematics.M_pi(), 180.0);
    // A negative f_Period adds pi, which flips the sign of cos and sin in the inclination rows: an
    // inclination of 30 becomes 210 degrees.
    if(((C_Satellite_param.St_satellite_param)(X_sat.Obj)).f_Period < 0.0)
        angle += C_Mathematics.M_pi();

    // The rows are (1,0,0), (0, cos a, sin a) and (0, -sin a, cos a).
    AL4_object.Object_assign_hard(ref row_1, C_Vector.M_Vector_3(1.0, 0.0, 0.0).Obj);
    row_1.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref row_2, C_Vector.M_Vector_3(0.0, C_Mathematics.M_cos(angle), C_Mathematics.M_sin(angle)).Obj);
    row_2.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref row_3, C_Vector.M_Vector_3(0.0, -((C_Vector)(row_2.Obj)).Do.M_(2), ((C_Vector)(row_2.Obj)).Do.M_(1)).Obj);
    row_3.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(THIS.hard_link.Obj.write)).F_M_incl, C_Matrix.M_New_matrix_3x3(row_1, row_2, row_3).Obj);
    ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_M_incl.Ref_dec_hard();

    // rotation of the projection with optional spiral scaling
    angle = AL4_system.Safe_div(-((C_Satellite_param.St_satellite_param)(X_sat.Obj)).f_Rotate * C_Mathematics.M_pi(), 180.0);
    // scale stays 1 unless spiral scaling is on. In that case the image rotation text adds its
    // degrees to the angle, and the scale text is read as a percent, so "50" gives 0.5.
    scale = 1.0;
    C_Satellite_param sat_param = (C_Satellite_param)(((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_Satellite_param.Obj);
    if(sat_param.F_Scale_rotate_spirals)
        {
        angle += AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)(sat_param.F_Rotate_image.Obj)).Do.M_Text()) * C_Mathematics.M_pi(), 180.0);
        scale = AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)(sat_param.F_Scale_image.Obj)).Do.M_Text()), 100.0);
        }
    C_Transform_model transform_model = (C_Transform_model)(sat_param.F_Transform_model.Obj);
    // A visible transform model whose Active box is checked subtracts its rotation field, in
    // degrees, from the angle.
    if(transform_model.Do.M_Visible() && ((C_Checkbox)(transform_model.F_Active.Obj)).Do.M_Checked())
        angle -= AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)(transform_model.F_Rotation.Obj)).Do.M_Text()), 180.0) * C_Mathematics.M_pi();

    // The rows are (s cos a, s sin a, 0), (-s sin a, s cos a, 0) and (0, 0, s), so scale
    // multiplies all three axes.
    AL4_object.Object_assign_hard(ref row_1, C_Vector.M_Vector_3(C_Mathematics.M_cos(angle) * scale, C_Mathematics.M_sin(angle) * scale, 0.0).Obj);
    row_1.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref row_2, C_Vector.M_Vector_3(-((C_Vector)(row_1.Obj)).Do.M_(1), ((C_Vector)(row_1.Obj)).Do.M_(0), 0.0).Obj);
    row_2.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref row_3, C_Vector.M_Vector_3(0.0, 0.0, scale).Obj);
    row_3.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(THIS.hard_link.Obj.write)).F_M_rot_proj, C_Matrix.M_New_matrix_3x3(row_1, row_2, row_3).Obj);
    ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_M_rot_proj.Ref_dec_hard();

    // The start matrix is built from the negated f_StartA.
    AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(THIS.hard_link.Obj.write)).F_M_start, THIS.Do.M_provide_matrix_start(-((C_Satellite_param.St_satellite_param)(X_sat.Obj)).f_StartA).Obj);
    ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_M_start.Ref_dec_hard();

    scale = 1.0;
    C_Main_plasma_tides main = (C_Main_plasma_tides)(THIS.hard_link.Obj);
    // The extra view rotations enter the product only when F_rotate_p or F_rotate_s is not near
    // zero. Otherwise F_mat_rotate_p and F_mat_rotate_s keep their earlier values and are left out
    // of the product.
    if(!C_Mathematics.M_Near(main.F_rotate_p, 0.0) || !C_Mathematics.M_Near(main.F_rotate_s, 0.0))
        {
        // extra view rotation around the x axis
        angle = AL4_system.Safe_div(((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_rotate_p * C_Mathematics.M_pi(), 180.0);
        AL4_object.Object_assign_hard(ref row_1, C_Vector.M_Vector_3(1.0, 0.0, 0.0).Obj);
        row_1.Ref_dec_hard();
        AL4_object.Object_assign_hard(ref row_2, C_Vector.M_Vector_3(0.0, C_Mathematics.M_cos(angle), C_Mathematics.M_sin(angle)).Obj);
        row_2.Ref_dec_hard();
        AL4_object.Object_assign_hard(ref row_3, C_Vector.M_Vector_3(0.0, -((C_Vector)(row_2.Obj)).Do.M_(2), ((C_Vector)(row_2.Obj)).Do.M_(1)).Obj);
        row_3.Ref_dec_hard();
        AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(THIS.hard_link.Obj.write)).F_mat_rotate_p, C_Matrix.M_New_matrix_3x3(row_1, row_2, row_3).Obj);
        ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_mat_rotate_p.Ref_dec_hard();

        // extra view rotation around the y axis
        angle = AL4_system.Safe_div(-((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_rotate_s * C_Mathematics.M_pi(), 180.0);
        // The rows are (cos a, 0, sin a), (0,1,0) and (-sin a, 0, cos a), with a taken from the
        // negated F_rotate_s.
        AL4_object.Object_assign_hard(ref row_1, C_Vector.M_Vector_3(C_Mathematics.M_cos(angle), 0.0, C_Mathematics.M_sin(angle)).Obj);
        row_1.Ref_dec_hard();
        AL4_object.Object_assign_hard(ref row_2, C_Vector.M_Vector_3(0.0, 1.0, 0.0).Obj);
        row_2.Ref_dec_hard();
        AL4_object.Object_assign_hard(ref row_3, C_Vector.M_Vector_3(-((C_Vector)(row_1.Obj)).Do.M_(2), 0.0, ((C_Vector)(row_1.Obj)).Do.M_(0)).Obj);
        row_3.Ref_dec_hard();
        AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(THIS.hard_link.Obj.write)).F_mat_rotate_s, C_Matrix.M_New_matrix_3x3(row_1, row_2, row_3).Obj);
        ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_mat_rotate_s.Ref_dec_hard();

        main = (C_Main_plasma_tides)(THIS.hard_link.Obj);
        // The product is chained as tilt, start, incl and rot_proj, then rotate_s and rotate_p.
        // Rotations generally do not commute, so the else branch must keep the same order for its
        // first four factors.
        Ref_obj combined = C_Matrix.M__Multiply4(main.F_M_tilt, main.F_M_start);
        combined = C_Matrix.M__Multiply4(combined, main.F_M_incl);
        combined = C_Matrix.M__Multiply4(combined, main.F_M_rot_proj);
        combined = C_Matrix.M__Multiply4(combined, main.F_mat_rotate_s);
        combined = C_Matrix.M__Multiply4(combined, main.F_mat_rotate_p);
        AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(THIS.hard_link.Obj.write)).F_M_transform, combined.Obj);
        ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_M_transform.Ref_dec_hard();
        }
    else
        {
        main = (C_Main_plasma_tides)(THIS.hard_link.Obj);
        Ref_obj combined = C_Matrix.M__Multiply4(main.F_M_tilt, main.F_M_start);
        combined = C_Matrix.M__Multiply4(combined, main.F_M_incl);
        combined = C_Matrix.M__Multiply4(combined, main.F_M_rot_proj);
        AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(THIS.hard_link.Obj.write)).F_M_transform, combined.Obj);
        ((C_Main_plasma_tides)(THIS.hard_link.Obj)).F_M_transform.Ref_dec_hard();
        }
    }
finally
    {
    // Releases the three row holders on every exit, including when a matrix step throws.
    row_1.Ref_dec_hard();
    row_2.Ref_dec_hard();
    row_3.Ref_dec_hard();
    }
}


/// <summary>
/// Returns a rotation about the z axis by X_start_a degrees, with rows (cos a, sin a, 0), (-sin a,
/// cos a, 0) and (0,0,1). For example, 90 gives rows of about (0,1,0), (-1,0,0) and (0,0,1).
/// M_provide_matrices passes the negated start angle.
/// </summary>
public virtual Ref_obj M_provide_matrix_start(double X_start_a)
{
Ref_obj   result = C_Matrix.NoneObj_C_Matrix.hard_link;
double    angle = 0;
Ref_obj   row_1 = C_Vector.NoneObj_C_Vector.hard_link;
Ref_obj   row_2 = C_Vector.NoneObj_C_Vector.hard_link;
Ref_obj   row_3 = C_Vector.NoneObj_C_Vector.hard_link;
try
    {
    angle = 0;
    AL4_object.Object_assign_hard(ref row_1, C_Vector.NoneObj_C_Vector.hard_link.Obj);
    AL4_object.Object_assign_hard(ref row_2, C_Vector.NoneObj_C_Vector.hard_link.Obj);
    AL4_object.Object_assign_hard(ref row_3, C_Vector.NoneObj_C_Vector.hard_link.Obj);

    // rotation around the z axis by the start angle
    angle = AL4_system.Safe_div(X_start_a * C_Mathematics.M_pi(), 180.0);
    AL4_object.Object_assign_hard(ref row_1, C_Vector.M_Vector_3(C_Mathematics.M_cos(angle), C_Mathematics.M_sin(angle), 0.0).Obj);
    row_1.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref row_2, C_Vector.M_Vector_3(-((C_Vector)(row_1.Obj)).Do.M_(1), ((C_Vector)(row_1.Obj)).Do.M_(0), 0.0).Obj);
    row_2.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref row_3, C_Vector.M_Vector_3(0.0, 0.0, 1.0).Obj);
    row_3.Ref_dec_hard();
    AL4_object.Object_assign_hard(ref result, C_Matrix.M_New_matrix_3x3(row_1, row_2, row_3).Obj);
    result.Ref_dec_hard();
    // result is returned after its paired Ref_dec_hard. The finally block still runs before
    // control leaves, and it releases only the row holders.
    return result;
    }
finally
    {
    row_1.Ref_dec_hard();
    row_2.Ref_dec_hard();
    row_3.Ref_dec_hard();
    }
}

}
}
