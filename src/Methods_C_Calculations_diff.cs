/*
 * Builds and runs a tool window that shows brightness-difference statistics kept on the main
 * object reached through THIS.hard_link.Obj.F_Main_. CONSTRUCT creates the labelled edits, a
 * checkbox, a combo and a paintbox, seeds the two editable fields from the main object and
 * restores the saved window bounds. M_Update copies the main object's counters into the read-only
 * edits. M_value_change and M_selection_change write user input back or repaint the main paintbox,
 * and M_closing detaches the form from the main object. Most handlers share a Recursion_counter
 * guard that throws TooDeepRecursionException above Max_recursion_deep.
 */
using System;
using AL4;
using static AL4.AL4_system;
using static AL4.AL4_object;

namespace EvviTor
{

//FORM.

public class Methods_C_Calculations_diff : Methods_C_Form_common
{
/// <summary>
/// Casts This_obj to the form type, or falls back to the NoneObj_C_Calculations_diff instance when
/// This_obj is null, so callers get an object rather than null.
/// </summary>
public C_Calculations_diff THIS {get{ return This_obj!=null ? (C_Calculations_diff)This_obj : C_Calculations_diff.NoneObj_C_Calculations_diff;}}

/// <summary>
/// Binds the methods object to the form instance that every THIS access then reads and writes.
/// </summary>
public Methods_C_Calculations_diff(C_Calculations_diff obj_this)
{
This_obj = obj_this;
}

/// <summary>
/// Leaves This_obj unset, so THIS yields the none object until This_obj is assigned elsewhere.
/// </summary>
public Methods_C_Calculations_diff()
{
}

public virtual void M_before_CONSTRUCT()
{
}

/// <summary>
/// Builds every control after the base form exists, then sizes, titles and positions the window;
/// base.CONSTRUCT runs first, before the recursion guard.
/// </summary>
public override void CONSTRUCT()
{
base.CONSTRUCT();
if (Recursion_counter>Max_recursion_deep) throw new TooDeepRecursionException();
Recursion_counter++;
Ref_obj my_column = C_Form.St_sizes_col.New();
try
{
try
{
// F_in_construct stays true while controls are built, and the finally restores the previous value
// rather than false, so a nested construct does not clear an outer one's flag.
bool Old_in_construct=THIS.hard_link.Obj.F_in_construct; try{THIS.hard_link.Obj.write.F_in_construct=true;
Object_assign_hard(ref my_column, C_Form.St_sizes_col.New().Obj);
// The column gets f_Label 200.0 and right alignment before M_new_column registers it, so the
// labels added after it use these settings.
my_column.Obj.write.f_Label = 200.0;
my_column.Obj.write.f_Align_right = true;

THIS.Do.M_new_column("",0,my_column);

// Factory-made controls are stored with Object_assign_hard and then get Ref_dec_hard, which
// offsets the reference the new object arrived with so the field's hard link is the one left.
Object_assign_hard(ref THIS.Write.F_Do_calculations, C_Checkbox.M_New_checkbox(THIS.hard_link,"DO_CALCULATIONS", "Do calculations").Obj);
THIS.hard_link.Obj.F_Do_calculations.Ref_dec_hard();
// Plain labels are wired by hand: a weak F_Form_ back-link to this form, an alias, CONSTRUCT, and
// then the text, which is set only after CONSTRUCT.
Object_assign_hard(ref THIS.Write.F_Label_count_p, C_Label.New().Obj);
Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_count_p.Obj.write).F_Form_,THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_count_p.Obj.write.F_Alias = "LABEL_COUNT_P";
THIS.hard_link.Obj.F_Label_count_p.Obj.Do.CONSTRUCT();
THIS.hard_link.Obj.F_Label_count_p.Obj.Do.M_Set_text("Count points:");
Object_assign_hard(ref THIS.Write.F_Count_p, C_Edit.M_New_read_only_edit(THIS.hard_link, "COUNT_P").Obj);
THIS.hard_link.Obj.F_Count_p.Ref_dec_hard();
Object_assign_hard(ref THIS.Write.F_Label_sum_bright_diff, C_Label.New().Obj);
Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_sum_bright_diff.Obj.write).F_Form_,THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_sum_bright_diff.Obj.write.F_Alias = "LABEL_SUM_DIFF";
THIS.hard_link.Obj.F_Label_sum_bright_diff.Obj.Do.CONSTRUCT();
THIS.hard_link.Obj.F_Label_sum_bright_diff.Obj.Do.M_Set_text("Sum diff:");
Object_assign_hard(ref THIS.Write.F_Sum_bright_diff, C_Edit.M_New_read_only_edit(THIS.hard_link, "SUM_BRIGHT_DIFF").Obj);
THIS.hard_link.Obj.F_Sum_bright_diff.Ref_dec_hard();
Object_assign_hard(ref THIS.Write.F_Label_avg_bright_diff, C_Label.New().Obj);
Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_avg_bright_diff.Obj.write).F_Form_,THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_avg_bright_diff.Obj.write.F_Alias = "LABEL_AVG_BRIGHT_DIFF";
THIS.hard_link.Obj.F_Label_avg_bright_diff.Obj.Do.CONSTRUCT();
THIS.hard_link.Obj.F_Label_avg_bright_diff.Obj.Do.M_Set_text("Avg bright difference:");
Object_assign_hard(ref THIS.Write.F_Avg_bright_diff, C_Edit.M_New_read_only_edit(THIS.hard_link, "AVG_BRIGHT_DIFF").Obj);
THIS.hard_link.Obj.F_Avg_bright_diff.Ref_dec_hard();
Object_assign_hard(ref THIS.Write.F_Label_diff_threshold, C_Label.New().Obj);
Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_diff_threshold.Obj.write).F_Form_,THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_diff_threshold.Obj.write.F_Alias = "LABEL_DIFF_THRESHOLD";
THIS.hard_link.Obj.F_Label_diff_threshold.Obj.Do.CONSTRUCT();
THIS.hard_link.Obj.F_Label_diff_threshold.Obj.Do.M_Set_text("Difference threshold (0-100):");
Object_assign_hard(ref THIS.Write.F_Diff_threshold, C_Edit.M_New_text_edit(THIS.hard_link, "DIFF_THRESHOLD","N").Obj);
THIS.hard_link.Obj.F_Diff_threshold.Ref_dec_hard();

Object_assign_hard(ref THIS.Write.F_Label_count_diff_passed, C_Label.New().Obj);
Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_count_diff_passed.Obj.write).F_Form_,THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_count_diff_passed.Obj.write.F_Alias = "LABEL_COUNT_DIFF_PASSED";
THIS.hard_link.Obj.F_Label_count_diff_passed.Obj.Do.CONSTRUCT();
THIS.hard_link.Obj.F_Label_count_diff_passed.Obj.Do.M_Set_text("Count points passed:");
Object_assign_hard(ref THIS.Write.F_Count_diff_passed, C_Edit.M_New_read_only_edit(THIS.hard_link, "COUNT_DIFF_PASSED").Obj);
THIS.hard_link.Obj.F_Count_diff_passed.Ref_dec_hard();
Object_assign_hard(ref THIS.Write.F_Label_avg_threshold_percents, C_Label.New().Obj);
Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_avg_threshold_percents.Obj.write).F_Form_,THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_avg_threshold_percents.Obj.write.F_Alias = "LABEL_AVG_THRESHOLD_PERCENTS";
THIS.hard_link.Obj.F_Label_avg_threshold_percents.Obj.Do.CONSTRUCT();
THIS.hard_link.Obj.F_Label_avg_threshold_percents.Obj.Do.M_Set_text("Avg threshold passed:");
Object_assign_hard(ref THIS.Write.F_Avg_threshold_passed, C_Edit.M_New_read_only_edit(THIS.hard_link, "AVG_THRESHOLD_PASSED").Obj);
THIS.hard_link.Obj.F_Avg_threshold_passed.Ref_dec_hard();

Object_assign_hard(ref THIS.Write.F_Label_step_points, C_Label.New().Obj);
Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_step_points.Obj.write).F_Form_,THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_step_points.Obj.write.F_Alias = "Label_step_points";
THIS.hard_link.Obj.F_Label_step_points.Obj.Do.CONSTRUCT();
THIS.hard_link.Obj.F_Label_step_points.Obj.Do.M_Set_text("Step points(0-100):");
Object_assign_hard(ref THIS.Write.F_Step_points, C_Edit.M_New_edit(THIS.hard_link, "STEP_POINTS").Obj);
THIS.hard_link.Obj.F_Step_points.Ref_dec_hard();

Object_assign_hard(ref THIS.Write.F_Label_count_passed_2, C_Label.New().Obj);
Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_count_passed_2.Obj.write).F_Form_,THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_count_passed_2.Obj.write.F_Alias = "LABEL_1";
THIS.hard_link.Obj.F_Label_count_passed_2.Obj.Do.CONSTRUCT();
THIS.hard_link.Obj.F_Label_count_passed_2.Obj.Do.M_Set_text("Count passed 2nd check:");
Object_assign_hard(ref THIS.Write.F_Count_check_passed, C_Edit.M_New_read_only_edit(THIS.hard_link, "COUNT_CHECK_PASSED").Obj);
THIS.hard_link.Obj.F_Count_check_passed.Ref_dec_hard();
Object_assign_hard(ref THIS.Write.F_Label_Avg_check_passed, C_Label.New().Obj);
Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.F_Label_Avg_check_passed.Obj.write).F_Form_,THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_Avg_check_passed.Obj.write.F_Alias = "LABEL_1";
THIS.hard_link.Obj.F_Label_Avg_check_passed.Obj.Do.CONSTRUCT();
THIS.hard_link.Obj.F_Label_Avg_check_passed.Obj.Do.M_Set_text("Avg check passed:");
Object_assign_hard(ref THIS.Write.F_Avg_check_passed, C_Edit.M_New_read_only_edit(THIS.hard_link, "AVG_CHECK_PASSED").Obj);
THIS.hard_link.Obj.F_Avg_check_passed.Ref_dec_hard();

Object_assign_hard(ref THIS.Write.F_Draw_additionally, C_Checkbox.M_New_checkbox(THIS.hard_link,"DRAW_ADDITIONALLY", "Draw additionally:").Obj);
THIS.hard_link.Obj.F_Draw_additionally.Ref_dec_hard();
// The combo items are separated by CRLF, and index 0 ("All dots") is selected once building is
// done.
Object_assign_hard(ref THIS.Write.F_Combo_draw_additionally, C_Combo.M_New_combo(THIS.hard_link,"COMBO_DRAW_ADDITIONALLY", "All dots\r\nAll passed dots\r\nAll passed areas\r\nAll check passed dots\r\n").Obj);
THIS.hard_link.Obj.F_Combo_draw_additionally.Ref_dec_hard();

Object_assign_hard(ref THIS.Write.F_Pbox_info, C_Paintbox.M_New_paintbox(THIS.hard_link,"PBOX_INFO", "").Obj);
THIS.hard_link.Obj.F_Pbox_info.Ref_dec_hard();
THIS.hard_link.Obj.F_Pbox_info.Obj.Do.M_Set_height(20);


// Height is passed as 0 here because M_Auto_height at the end computes it after every control has
// been added.
THIS.Do.M_Set_size(260,0);
THIS.Do.M_Set_caption("Differences calculations");
// Bounds are restored under the app name, "Calculations" and "whlt", the same keys that M_moved
// and M_resize save under.
THIS.Do.M_Restore_bounds(THIS.hard_link.Obj.F_Main_.Obj.F_App_name, "Calculations", "whlt");
// The edits are seeded from the main object's current values, so the form opens showing the
// threshold and step already in use.
THIS.hard_link.Obj.F_Diff_threshold.Obj.Do.M_Set_text(Str(THIS.hard_link.Obj.F_Main_.Obj.F_Diff_threshold));
THIS.hard_link.Obj.F_Step_points.Obj.Do.M_Set_text(Str(THIS.hard_link.Obj.F_Main_.Obj.F_Step_points));
THIS.hard_link.Obj.F_Combo_draw_additionally.Obj.Do.M_Select(0);
THIS.Do.M_Auto_height();

}finally{THIS.hard_link.Obj.write.F_in_construct=Old_in_construct;}
}
catch (TooDeepRecursionException e)//overflow
{
// Any_exception reports the overflow, and the rethrow only happens when Recursion_counter is above
// 1, meaning an outer guarded call is still active; the outermost call (counter 1) returns
// quietly.
Any_exception(e);
if (Recursion_counter>1) throw; return;
}
}
finally{Recursion_counter--;my_column.Discard_struct();}
}

/// <summary>
/// Repeats the bounds restore, edit seeding and combo selection from CONSTRUCT, without the
/// recursion guard.
/// </summary>
public virtual void M_after_CONSTRUCT()
{
THIS.Do.M_Restore_bounds(THIS.hard_link.Obj.F_Main_.Obj.F_App_name, "Calculations", "whlt");
THIS.hard_link.Obj.F_Diff_threshold.Obj.Do.M_Set_text(Str(THIS.hard_link.Obj.F_Main_.Obj.F_Diff_threshold));
THIS.hard_link.Obj.F_Step_points.Obj.Do.M_Set_text(Str(THIS.hard_link.Obj.F_Main_.Obj.F_Step_points));
THIS.hard_link.Obj.F_Combo_draw_additionally.Obj.Do.M_Select(0);
}

/// <summary>
/// Saves the window bounds on each move so the next CONSTRUCT can restore them.
/// </summary>
public override void M_moved()
{
if (Recursion_counter>Max_recursion_deep) throw new TooDeepRecursionException();
Recursion_counter++;
try
{
try
{
THIS.Do.M_Save_bounds(THIS.hard_link.Obj.F_Main_.Obj.F_App_name, "Calculations", "whlt");
}
catch (TooDeepRecursionException e)//overflow
{
Any_exception(e);
if (Recursion_counter>1) throw; return;
}
}
finally{Recursion_counter--;}
}

/// <summary>
/// Saves the window bounds on each resize under the same keys as M_moved.
/// </summary>
public override void M_resize()
{
if (Recursion_counter>Max_recursion_deep) throw new TooDeepRecursionException();
Recursion_counter++;
try
{
try
{
THIS.Do.M_Save_bounds(THIS.hard_link.Obj.F_Main_.Obj.F_App_name, "Calculations", "whlt");
}
catch (TooDeepRecursionException e)//overflow
{
Any_exception(e);
if (Recursion_counter>1) throw; return;
}
}
finally{Recursion_counter--;}
}

/// <summary>
/// Each statistic is formatted from the main object and written only when it differs from the
/// edit's current text, so unchanged fields are left alone.
/// </summary>
public virtual void M_Update()
{
string Value;
string Add_str;

Value = Str(THIS.hard_link.Obj.F_Main_.Obj.F_Count_p); if (!THIS.hard_link.Obj.F_Count_p.Obj.Do.M_Text().Equals(Value)) THIS.hard_link.Obj.F_Count_p.Obj.Do.M_Set_text(Value);
Value = Str(THIS.hard_link.Obj.F_Main_.Obj.F_Sum_bright_diff);	if (!THIS.hard_link.Obj.F_Sum_bright_diff.Obj.Do.M_Text().Equals(Value)) THIS.hard_link.Obj.F_Sum_bright_diff.Obj.Do.M_Set_text(Value);
Value = C_Mathematics.M_S_float(THIS.hard_link.Obj.F_Main_.Obj.F_Avg_bright_diff, 1); if (!THIS.hard_link.Obj.F_Avg_bright_diff.Obj.Do.M_Text().Equals(Value)) THIS.hard_link.Obj.F_Avg_bright_diff.Obj.Do.M_Set_text(Value);

// The percentage is passed*100.0 divided by F_Count_p through Safe_div; for example, 25 passed of
// 200 points gives 2500/200 = 12.5 and the suffix " (12.5%)".
Add_str = " (" + C_Mathematics.M_S_float(Safe_div(THIS.hard_link.Obj.F_Main_.Obj.F_Count_diff_passed*100.0, THIS.hard_link.Obj.F_Main_.Obj.F_Count_p), 1) + "%)";
Value = Str(THIS.hard_link.Obj.F_Main_.Obj.F_Count_diff_passed) + Add_str; if (!THIS.hard_link.Obj.F_Count_diff_passed.Obj.Do.M_Text().Equals(Value)) THIS.hard_link.Obj.F_Count_diff_passed.Obj.Do.M_Set_text(Value);
Value = C_Mathematics.M_S_float(THIS.hard_link.Obj.F_Main_.Obj.F_Avg_threshold_passed, 1); if (!THIS.hard_link.Obj.F_Avg_threshold_passed.Obj.Do.M_Text().Equals(Value)) THIS.hard_link.Obj.F_Avg_threshold_passed.Obj.Do.M_Set_text(Value);

// The second check uses the same F_Count_p denominator as the first, so both percentages are
// shares of all points.
Add_str = " (" + C_Mathematics.M_S_float(Safe_div(THIS.hard_link.Obj.F_Main_.Obj.F_Count_check_passed*100.0, THIS.hard_link.Obj.F_Main_.Obj.F_Count_p), 1) + "%)";
Value = Str(THIS.hard_link.Obj.F_Main_.Obj.F_Count_check_passed) + Add_str; if (!THIS.hard_link.Obj.F_Count_check_passed.Obj.Do.M_Text().Equals(Value)) THIS.hard_link.Obj.F_Count_check_passed.Obj.Do.M_Set_text(Value);
Value = C_Mathematics.M_S_float(THIS.hard_link.Obj.F_Main_.Obj.F_Avg_check_passed, 1); if (!THIS.hard_link.Obj.F_Avg_check_passed.Obj.Do.M_Text().Equals(Value)) THIS.hard_link.Obj.F_Avg_check_passed.Obj.Do.M_Set_text(Value);



}

/// <summary>
/// On closing, the main object's F_Calculations_diff is pointed at the none form and
/// F_Calc_bright_diff is switched off on the satellite parameters.
/// </summary>
public override byte M_closing()
{
if (Recursion_counter>Max_recursion_deep) throw new TooDeepRecursionException();
Recursion_counter++;
try
{
Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.F_Main_.Obj.write).F_Calculations_diff, C_Calculations_diff.NoneObj_C_Calculations_diff.hard_link.Obj);
THIS.hard_link.Obj.F_Main_.Obj.F_Satellite_param.Obj.write.F_Calc_bright_diff = false;

return 0;
}
catch (TooDeepRecursionException e)//overflow
{
Any_exception(e);
if (Recursion_counter>1) throw; return 0;
}
finally{Recursion_counter--;}
}

/// <summary>
/// Maps the sender alias to an index with a switch on the first character and then a full string
/// compare, and acts on that index.
/// </summary>
public override void M_value_change()
{
if (Recursion_counter>Max_recursion_deep) throw new TooDeepRecursionException();
Recursion_counter++;
try
{
try
{
int index=-1;
string sender_alias = THIS.Do.M_sender_alias();

// Appending "\0" keeps the indexing valid for an empty alias: "" + "\0" gives '\0', which matches
// no case, so index stays -1 and nothing happens.
switch((sender_alias + "\0")[0])
{
case 'D':
if (sender_alias == "DRAW_ADDITIONALLY") index=0;
else if (sender_alias == "DIFF_THRESHOLD") index=1;
break;
case 'S':
if (sender_alias == "STEP_POINTS") index=2;
break;
}

switch(index)
{
case 0:
// Toggling DRAW_ADDITIONALLY only repaints the main paintbox; the checkbox state is not copied
// anywhere here.
THIS.hard_link.Obj.F_Main_.Obj.F_PBox.Obj.Do.M_Invalidate_all();
break;
case 1:
// The threshold text is parsed with M_Real into the main object's F_Diff_threshold on every
// change, with no range check in this method.
THIS.hard_link.Obj.F_Main_.Obj.write.F_Diff_threshold = C_Mathematics.M_Real(((C_Edit)(THIS.hard_link.Obj.F_Diff_threshold.Obj)).Do.M_Text());
break;
case 2:
// Unlike a threshold change, a step change also replaces both brightness matrices on the main
// object with the none matrix.
THIS.hard_link.Obj.F_Main_.Obj.write.F_Step_points = C_Mathematics.M_Real(((C_Edit)(THIS.hard_link.Obj.F_Step_points.Obj)).Do.M_Text());
Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.F_Main_.Obj.write).F_Brightness_min, C_Matrix.NoneObj_C_Matrix.hard_link.Obj);//invalidate..
Object_assign_hard(ref ((C_Main_plasma_tides)THIS.hard_link.Obj.F_Main_.Obj.write).F_Brightness_max, C_Matrix.NoneObj_C_Matrix.hard_link.Obj);//invalidate..
break;
}

}
catch (TooDeepRecursionException e)//overflow
{
Any_exception(e);
if (Recursion_counter>1) throw; return;
}
}
finally{Recursion_counter--;}
}

/// <summary>
/// Only COMBO_DRAW_ADDITIONALLY is handled, and it repaints the main paintbox; any other alias
/// leaves index at -1.
/// </summary>
public override void M_selection_change()
{
if (Recursion_counter>Max_recursion_deep) throw new TooDeepRecursionException();
Recursion_counter++;
try
{
try
{
int index=-1;
string sender_alias = THIS.Do.M_sender_alias();
switch((sender_alias + "\0")[0])
{
case 'C':
if (sender_alias == "COMBO_DRAW_ADDITIONALLY") index=0;
break;
}

switch(index)
{
case 0:
THIS.hard_link.Obj.F_Main_.Obj.F_PBox.Obj.Do.M_Invalidate_all();
break;
}

}
catch (TooDeepRecursionException e)//overflow
{
Any_exception(e);
if (Recursion_counter>1) throw; return;
}
}
finally{Recursion_counter--;}
}

/// <summary>
/// For PBOX_INFO, draws the last mouse position in pixels and the last RGB as six hex digits, then
/// a rectangle in that colour to the right of the text; other senders go to base.M_paint.
/// </summary>
public override void M_paint()
{
if (Recursion_counter>Max_recursion_deep) throw new TooDeepRecursionException();
Recursion_counter++;
// my_canvas starts as the none canvas's link, so the Ref_dec_hard in the finally always has a link
// to release, even when no paint happens.
Ref_obj my_canvas = C_Canvas.NoneObj_C_Canvas.hard_link;
string str;
Ref_obj point=C_Geometry.St_point.New();
Ref_obj rect=C_Geometry.St_rect.New();
Ref_obj rect_h=C_Geometry.St_rect.New();
try
{
try
{
int index=-1;
string sender_alias = THIS.Do.M_sender_alias();
switch((sender_alias + "\0")[0])
{
case 'P':
if (sender_alias == "PBOX_INFO") index=0;
break;
}

switch(index)
{
case 0:

Object_assign_hard(ref my_canvas, THIS.hard_link.Obj.F_Pbox_info.Obj.F_Canvas.Obj);

my_canvas.Obj.Do.M_Clear();
str =
"X=" + Str(C_Canvas.M_Points_to_pixels(THIS.hard_link.Obj.F_Main_.Obj.F_Last_mouse_pt.Obj.f_X)) +
" Y=" + Str(C_Canvas.M_Points_to_pixels(THIS.hard_link.Obj.F_Main_.Obj.F_Last_mouse_pt.Obj.f_Y)) +
" RGB=" + C_String_functions.M_Hex(THIS.hard_link.Obj.F_Main_.Obj.F_Last_RGB, 6);

Object_assign_hard(ref point, C_Geometry.St_point.New().Obj);
point.Obj.write.f_X = 1;
point.Obj.write.f_Y = 1;
my_canvas.Obj.Do.M_Text(point, str);

// The measured text rectangle supplies the width used to place the colour rectangle.
Object_assign_hard(ref rect, my_canvas.Obj.Do.M_Measure(str).Obj); rect.Ref_dec_hard();

// Background and pen style are saved and restored in nested finally blocks, so the shared canvas
// leaves M_paint with its previous state even if drawing throws.
long Old_color = my_canvas.Obj.F_Background;
try
{
// OR-ing with 0xFF000000 forces the top byte of the colour to FF on top of the 24-bit F_Last_RGB.
my_canvas.Obj.write.F_Background = THIS.hard_link.Obj.F_Main_.Obj.F_Last_RGB | unchecked((int)0xFF000000);
byte Old_style = my_canvas.Obj.F_Pen_style;
try
{
my_canvas.Obj.write.F_Pen_style = 1;
Object_assign_hard(ref rect_h, C_Geometry.St_rect.New().Obj);
// The colour rectangle starts 2 units right of the text width at y 0, and it takes the full
// paintbox width and height.
Object_assign_hard(ref ((C_Geometry.St_rect)rect_h.Obj.write).f_Loc, C_Geometry.M_Pt(rect.Obj.f_Width+2, 0).Obj);
rect_h.Obj.f_Loc.Ref_dec_hard();

rect_h.Obj.write.f_Width = THIS.hard_link.Obj.F_Pbox_info.Obj.Do.M_Width();
rect_h.Obj.write.f_Height = THIS.hard_link.Obj.F_Pbox_info.Obj.Do.M_Height();
my_canvas.Obj.Do.M_Rect(rect_h);
}
finally{my_canvas.Obj.write.F_Pen_style = Old_style;}
}
finally{my_canvas.Obj.write.F_Background = Old_color;}
// Returning here skips base.M_paint for PBOX_INFO; only other senders reach the base call.
return;
}
base.M_paint();
}
catch (TooDeepRecursionException e)//overflow
{
Any_exception(e);
if (Recursion_counter>1) throw; return;
}
}
finally{Recursion_counter--;my_canvas.Ref_dec_hard();
// The three geometry structs are discarded in the finally, so they are released on every exit
// path.
point.Discard_struct();
rect.Discard_struct();
rect_h.Discard_struct();
}
}

/// <summary>
/// Releases the weak main link and every hard control field by pointing each at its type's none
/// object, and only then runs base.DESTRUCT.
/// </summary>
public override void DESTRUCT()
{
Object_assign_weak(ref THIS.F_Main_, C_Main_plasma_tides.NoneObj_C_Main_plasma_tides);
Object_assign_hard(ref THIS.F_Label_count_p, C_Label.NoneObj_C_Label);
Object_assign_hard(ref THIS.F_Count_p, C_Edit.NoneObj_C_Edit);
Object_assign_hard(ref THIS.F_Label_sum_bright_diff, C_Label.NoneObj_C_Label);
Object_assign_hard(ref THIS.F_Sum_bright_diff, C_Edit.NoneObj_C_Edit);
Object_assign_hard(ref THIS.F_Label_avg_bright_diff, C_Label.NoneObj_C_Label);
Object_assign_hard(ref THIS.F_Avg_bright_diff, C_Edit.NoneObj_C_Edit);

Object_assign_hard(ref THIS.F_Label_diff_threshold, C_Label.NoneObj_C_Label);
Object_assign_hard(ref THIS.F_Diff_threshold, C_Edit.NoneObj_C_Edit);
Object_assign_hard(ref THIS.F_Label_count_diff_passed, C_Label.NoneObj_C_Label);
Object_assign_hard(ref THIS.F_Count_diff_passed, C_Edit.NoneObj_C_Edit);
Object_assign_hard(ref THIS.F_Label_avg_threshold_percents, C_Label.NoneObj_C_Label);
Object_assign_hard(ref THIS.F_Avg_threshold_passed, C_Edit.NoneObj_C_Edit);

Object_assign_hard(ref THIS.F_Label_step_points, C_Label.NoneObj_C_Label);
Object_assign_hard(ref THIS.F_Step_points, C_Edit.NoneObj_C_Edit);
Object_assign_hard(ref THIS.F_Draw_additionally, C_Checkbox.NoneObj_C_Checkbox);
Object_assign_hard(ref THIS.F_Combo_draw_additionally, C_Combo.NoneObj_C_Combo);

Object_assign_hard(ref THIS.F_Label_count_passed_2, C_Label.NoneObj_C_Label);
Object_assign_hard(ref THIS.F_Count_check_passed, C_Edit.NoneObj_C_Edit);
Object_assign_hard(ref THIS.F_Label_Avg_check_passed, C_Label.NoneObj_C_Label);
Object_assign_hard(ref THIS.F_Avg_check_passed, C_Edit.NoneObj_C_Edit);
Object_assign_hard(ref THIS.F_Pbox_info, C_Paintbox.NoneObj_C_Paintbox);

Object_assign_hard(ref THIS.F_Do_calculations, C_Checkbox.NoneObj_C_Checkbox);
base.DESTRUCT();
}
}

}//namespace
