/*
 * Methods object given to the None and Dummy instances of C_Calculations_diff: each overridden
 * lifecycle and event hook has an empty body, and M_closing returns 0.
 */
using AL4;
namespace EvviTor {
public class Noneclass_C_Calculations_diff:Methods_C_Calculations_diff {
public Noneclass_C_Calculations_diff(C_Calculations_diff obj_this):base(obj_this) {}
public override void Erase () {
}
public override void M_before_CONSTRUCT () {
}
public override void M_after_CONSTRUCT () {
}
public override void M_moved () {
}
public override void M_resize () {
}
public override void M_Update () {
}
public override byte M_closing () {
       byte Result= 0;
return Result;
}
public override void M_value_change () {
}
public override void M_selection_change () {
}
public override void M_paint () {
}
}
}
