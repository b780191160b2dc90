/*
 * Handles a satellite-parameter form's timer ticks, keyboard shortcuts, undo and redo of the
 * selected satellite record, a parameter summary rendered into a bitmap, enabled and hidden states
 * of controls, and stepping through loaded images. State is shared through the form object behind
 * THIS.hard_link and the main window in F_Main_, which owns the undo and redo stacks and the
 * parallel image lists indexed by F_Current_image. M_Undo and M_Redo only set F_need_invalidate,
 * and the "TIMER_INVALIDATE" tick later clears it and repaints the main window. M_Go_to_prev_image
 * and M_Go_to_next_image save the current image, move the index, and then rely on
 * M_Go_to_another_image to swap the shown image and repaint.
 */
using System;
using AL4;

namespace EvviTor
{
public partial class Methods_C_Satellite_param:Methods_C_Form_common
{
//public C_Satellite_param THIS {get;}
public override void M_timer (){
// Recursion guard used by the overrides: the shared counter is raised here and lowered in finally.
// The throw sits before try, so an over-deep call neither increments nor decrements. The catch
// reports the exception and rethrows only while nested (counter above 1), so the outermost call
// swallows it.
if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();AL4_system.Recursion_counter=AL4_system.Recursion_counter+1L;
try{
  {
string alias;
// The sender alias tells which timer fired; the branches below dispatch on that string.
alias=THIS.Do.M_sender_alias();
if (alias=="TIMER_ACTIVATE_FILTER"){
(AL4_system.As_obj(THIS.Do.M_sender(), C_Timer.NoneObj_C_Timer.hard_link).Obj as C_Timer).Do.M_Set_active(false);
THIS.Do.M_Set_active((THIS.hard_link.Obj as C_Satellite_param).F_Filter_sat);
}
else
if (alias=="TIMER_INVALIDATE"){
// The flag is checked and cleared before the main window is invalidated, so any number of M_Undo
// or M_Redo calls between two ticks lead to a single repaint.
if ((THIS.hard_link.Obj as C_Satellite_param).F_need_invalidate){
((THIS.hard_link.Obj.write as C_Satellite_param)).F_need_invalidate=false;
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).Do.M_Invalidate();
}
}
else
base.M_timer();
}
}
catch (TooDeepRecursionException eTooDeepRecursion){AL4_system.Any_exception(eTooDeepRecursion);if (AL4_system.Recursion_counter>1L) throw;}
finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1L;}
}
/// <summary>
/// Reads the key record in F_Key. With Ctrl held, code 84 shows the transform model window and code
/// 90 runs redo with Shift or undo without it. Without Ctrl, code 116 copies to the table and code
/// 117 pastes from it. Other keys do nothing.
/// </summary>
public override byte M_key_down (){
if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();AL4_system.Recursion_counter=AL4_system.Recursion_counter+1L;
byte result=0;
try{
  {
if (((THIS.hard_link.Obj as C_Satellite_param).F_Key.Obj as C_Form.St_key_info).f_Ctrl){
long key_code;
key_code=((THIS.hard_link.Obj as C_Satellite_param).F_Key.Obj as C_Form.St_key_info).f_Special;
if (key_code==84L){
if (!((THIS.hard_link.Obj as C_Satellite_param).F_Transform_model.Obj as C_Transform_model).Do.M_Visible()){
// The model is built only once. Its weak links to the main window and screen are set before
// CONSTRUCT, so they are in place when CONSTRUCT runs, while the form itself holds the model
// through a hard link.
if (AL4_system.Is_none((THIS.hard_link.Obj as C_Satellite_param).F_Transform_model)){
AL4_object.Object_assign_hard(ref ((THIS.hard_link.Obj.write as C_Satellite_param)).F_Transform_model,C_Transform_model.New().Obj);
AL4_object.Object_assign_weak(ref ((THIS.hard_link.Obj as C_Satellite_param).F_Transform_model.Obj.write as C_Transform_model).F_Main_,(THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj);
AL4_object.Object_assign_weak(ref ((THIS.hard_link.Obj as C_Satellite_param).F_Transform_model.Obj.write as C_Transform_model).F_Screen_,(THIS.hard_link.Obj as C_Satellite_param).F_Screen_.Obj);
((THIS.hard_link.Obj as C_Satellite_param).F_Transform_model.Obj as C_Transform_model).Do.CONSTRUCT();
}
((THIS.hard_link.Obj as C_Satellite_param).F_Transform_model.Obj as C_Transform_model).Do.M_Show();
}
}
else
if (key_code==90L){
if (((THIS.hard_link.Obj as C_Satellite_param).F_Key.Obj as C_Form.St_key_info).f_Shift){
THIS.Do.M_Redo();
}
else {
THIS.Do.M_Undo();
}
}
}
else {
long special_key;
special_key=((THIS.hard_link.Obj as C_Satellite_param).F_Key.Obj as C_Form.St_key_info).f_Special;
switch (special_key){
case 116L:
THIS.Do.M_copy_to_table();
break;
case 117L:
THIS.Do.M_paste_from_table();
break;
}
}
}
// result is never changed, so every path returns 0.
return result;
}
catch (TooDeepRecursionException eTooDeepRecursion){AL4_system.Any_exception(eTooDeepRecursion);if (AL4_system.Recursion_counter>1L) throw;return 0;}
finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1L;}
}
/// <summary>
/// Swaps the selected satellite's record, indexed by the F_Satellite_num combo, with the top of the
/// undo stack. Example: undo holds [A, B] and the current record is C; afterwards redo gains C, the
/// current record is B and undo holds [A].
/// </summary>
public virtual void M_Undo (){
try{
// An empty stack returns early, which keeps the Count-1 index below from becoming -1.
if (((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Stack_undo.Count==0L)
return;
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj.write as C_Main_plasma_tides).F_Stack_redo.Add(((Structure_any)(((Structure_any)((THIS.hard_link.Obj as C_Satellite_param).F_All_satellites.get_obj(((int) ((C_Combo)((THIS.hard_link.Obj as C_Satellite_param).F_Satellite_num.Obj)).Do.M_Current())).Obj)).Clone().Obj)).Clone());
((THIS.hard_link.Obj.write as C_Satellite_param)).F_All_satellites.set_obj(((int) ((C_Combo)((THIS.hard_link.Obj as C_Satellite_param).F_Satellite_num.Obj)).Do.M_Current()),((Structure_any)(((Structure_any)(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Stack_undo.get_obj(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Stack_undo.Count-1).Obj)).Clone().Obj)).Clone());
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Stack_undo.Del_struc(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Stack_undo.Count-1);
// Runs after the record is replaced, so it sees the restored values.
THIS.Do.M_selected_satellite();
((THIS.hard_link.Obj.write as C_Satellite_param)).F_need_invalidate=true;
}
catch (System.OutOfMemoryException eOutOfMemory){AL4_system.Any_exception(eOutOfMemory);if (AL4_system.Recursion_counter>1L) throw;}
}
/// <summary>
/// Mirror of M_Undo: the current record goes onto the undo stack and the top of the redo stack
/// replaces it.
/// </summary>
public virtual void M_Redo (){
try{
if (((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Stack_redo.Count==0L)
return;
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj.write as C_Main_plasma_tides).F_Stack_undo.Add(((Structure_any)(((Structure_any)((THIS.hard_link.Obj as C_Satellite_param).F_All_satellites.get_obj(((int) ((C_Combo)((THIS.hard_link.Obj as C_Satellite_param).F_Satellite_num.Obj)).Do.M_Current())).Obj)).Clone().Obj)).Clone());
((THIS.hard_link.Obj.write as C_Satellite_param)).F_All_satellites.set_obj(((int) ((C_Combo)((THIS.hard_link.Obj as C_Satellite_param).F_Satellite_num.Obj)).Do.M_Current()),((Structure_any)(((Structure_any)(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Stack_redo.get_obj(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Stack_redo.Count-1).Obj)).Clone().Obj)).Clone());
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Stack_redo.Del_struc(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Stack_redo.Count-1);
// Same refresh and deferred repaint as in M_Undo.
THIS.Do.M_selected_satellite();
((THIS.hard_link.Obj.write as C_Satellite_param)).F_need_invalidate=true;
}
catch (System.OutOfMemoryException eOutOfMemory){AL4_system.Any_exception(eOutOfMemory);if (AL4_system.Recursion_counter>1L) throw;}
}
/// <summary>
/// Draws the visible parameters as rows on X_to's canvas. Each label and its value share a row:
/// labels are right-aligned text, and value controls get a framed box with left-aligned text. It
/// then creates a bitmap as wide as X_to and as tall as the rows drawn, calls X_to's M_Draw with
/// that bitmap's canvas at (0,0), and returns the bitmap.
/// </summary>
public virtual Ref_obj M_draw_to (Ref_obj X_to){
Ref_obj bitmap=C_Bitmap.NoneObj_C_Bitmap.hard_link;
Ref_obj canvas=C_Canvas.NoneObj_C_Canvas.hard_link;
DynAObjHard controls=new DynAObjHard(C_Control.NoneObj_C_Control.hard_link);
double y=0.0;
Ref_obj control=C_Control.NoneObj_C_Control.hard_link;
Ref_obj rect=C_Geometry.St_rect.New();
Ref_obj bounds=C_Geometry.St_rect.New();
Ref_obj combo_bounds=C_Geometry.St_rect.New();
double x_offset=0.0;
Ref_obj text_size=C_Geometry.St_rect.New();
Ref_obj text_pos=C_Geometry.St_point.New();
Ref_obj origin=C_Geometry.St_point.New();
try{
AL4_object.Object_assign_hard(ref canvas, (X_to.Obj as C_Bitmap).Do.M_Canvas().Obj);
canvas.Ref_dec_hard();
(canvas.Obj.write as C_Canvas).F_Background=4290822336L;
(canvas.Obj as C_Canvas).Do.M_Erase();
(canvas.Obj.write as C_Canvas).F_Background=4294967295L;
((canvas.Obj as C_Canvas).F_Font.Obj.write as C_Font).F_Size=12.0;
// Order of adding is the order of rows. Each label is followed by the control whose row it shares.
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_LabelSelectSpiral);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Satellite_num);
// The name row pair is left out when the name edit is empty.
if (!"".Equals(((THIS.hard_link.Obj as C_Satellite_param).F_Edit_name.Obj as C_Edit).Do.M_Text())){
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_LabelName);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Edit_name);
}
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_period);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Period_rot);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_Eccentricity);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Eccentricity);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_Mass);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Mass_BH);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_plasma_speed);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Plasma_speed);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_final_k);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Final_plasma_speed);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_deviation_angle);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Deviation_angle);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_final_deviation);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Final_deviation);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_cone_angle);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Cone_angle);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_rotate_proj);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Rotate_proj);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_inclination);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Inclination);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_starting_a);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Starting_angle);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_activity_time);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Activity_time);
// Activity rows appear only when the parsed text is positive; for example, "0" or a negative value
// hides the pair.
if (C_Mathematics.M_Real(((THIS.hard_link.Obj as C_Satellite_param).F_First_activity.Obj as C_Edit).Do.M_Text())>0.0){
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_first_activity);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_First_activity);
}
if (C_Mathematics.M_Real(((THIS.hard_link.Obj as C_Satellite_param).F_Last_activity.Obj as C_Edit).Do.M_Text())>0.0){
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Label_last_activity);
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_Last_activity);
}
// The hint label comes last. Being a label, it does not advance y inside the loop; the step after
// the loop accounts for it.
controls.Add((THIS.hard_link.Obj as C_Satellite_param).F_LabelHint1);
y=0.0;
int count=controls.Count;
int index=0;
// Only the X position and width of each control's bounds carry over. Y is replaced by the running
// y and the height is fixed at 16.
while (index<count){
AL4_object.Object_assign_hard(ref control, controls.get_obj(index).Obj);
AL4_object.Object_assign_hard(ref bounds, (control.Obj as C_Control).Do.M_Bounds().Obj);
bounds.Ref_dec_hard();
AL4_object.Object_assign_hard(ref combo_bounds, ((THIS.hard_link.Obj as C_Satellite_param).F_Satellite_num.Obj as C_Combo).Do.M_Bounds().Obj);
combo_bounds.Ref_dec_hard();
AL4_object.Object_assign_hard(ref rect, C_Geometry.M_Offset_rectangle_or_point(bounds,0.0,-C_Geometry.M_Top(combo_bounds)).Obj);
rect.Ref_dec_hard();
((rect.Obj as C_Geometry.St_rect).f_Loc.Obj.write as C_Geometry.St_point).f_Y=y;
(rect.Obj.write as C_Geometry.St_rect).f_Height=16.0;
// A non-label control gets a frame, text inset by 4, and y advances by 16 + 1 = 17 points. A label
// leaves y unchanged, so the next value control draws on the same row.
if (AL4_system.Is_none(AL4_system.As_obj(control, C_Label.NoneObj_C_Label.hard_link))){
(canvas.Obj as C_Canvas).Do.M_Rect(rect);
x_offset=4.0;
y=y+(rect.Obj as C_Geometry.St_rect).f_Height+1.0;
}
else
{
// Right-aligns label text. Example: rect width 120 and text width 50 give x_offset 66, so the text
// starts 68 points from the rect's left edge.
AL4_object.Object_assign_hard(ref text_size, (canvas.Obj as C_Canvas).Do.M_Measure((control.Obj as C_Control).Do.M_Text()).Obj);
text_size.Ref_dec_hard();
x_offset=(text_size.Obj as C_Geometry.St_rect).f_Width;
x_offset=(rect.Obj as C_Geometry.St_rect).f_Width-4.0-x_offset;
}
AL4_object.Object_assign_hard(ref text_pos, C_Geometry.M_Offset((rect.Obj as C_Geometry.St_rect).f_Loc,2.0+x_offset,2.0).Obj);
text_pos.Ref_dec_hard();
(canvas.Obj as C_Canvas).Do.M_Text(text_pos,(control.Obj as C_Control).Do.M_Text());
index=index+1;
}
// Adds the final row when the last control was a label. Example: two value rows plus the hint
// label give y = 17 * 3 = 51 points.
if (!AL4_system.Is_none(AL4_system.As_obj(control, C_Label.NoneObj_C_Label.hard_link)))
y=y+(rect.Obj as C_Geometry.St_rect).f_Height+1.0;
// Height is the total y converted from points to pixels.
AL4_object.Object_assign_hard(ref bitmap, C_Bitmap.M_New_bitmap((X_to.Obj as C_Bitmap).F_Width,C_Canvas.M_Points_to_pixels(y),32L).Obj);
bitmap.Ref_dec_hard();
AL4_object.Object_assign_hard(ref origin, C_Geometry.St_point.New().Obj);
(origin.Obj.write as C_Geometry.St_point).f_X=0.0;
(origin.Obj.write as C_Geometry.St_point).f_Y=0.0;
(X_to.Obj as C_Bitmap).Do.M_Draw((bitmap.Obj as C_Bitmap).Do.M_Canvas(),origin);
return bitmap;
}
catch (System.OutOfMemoryException eOutOfMemory){AL4_system.Any_exception(eOutOfMemory);if (AL4_system.Recursion_counter>1L) throw;return C_Bitmap.NoneObj_C_Bitmap.hard_link;}
finally{
canvas.Ref_dec_hard();
controls.Clear();
control.Ref_dec_hard();
rect.Discard_struct();
bounds.Discard_struct();
combo_bounds.Discard_struct();
text_size.Discard_struct();
text_pos.Discard_struct();
origin.Discard_struct();
}
}
/// <summary>
/// Decides, per sender alias, whether a control is disabled. Image actions are blocked while
/// F_Locked_images is set, and the filter controls follow their enabling flags. Unknown aliases are
/// enabled (false).
/// </summary>
public override bool M_disabled (){
if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();AL4_system.Recursion_counter=AL4_system.Recursion_counter+1L;
bool result=false;
try{
  {
string alias;
alias=THIS.Do.M_sender_alias();
switch (alias){
  case "MAKE_SCREENSHOT":
return (THIS.hard_link.Obj as C_Satellite_param).F_Locked_images;
  case "LOAD_UNDER_IMAGE":
return (THIS.hard_link.Obj as C_Satellite_param).F_Locked_images;
  case "OP_IMAGE":
// Besides the lock, the image operation is disabled only when F_All_images is empty and no F_Image
// is set. Having either one is enough to enable it.
return ((THIS.hard_link.Obj as C_Satellite_param).F_Locked_images||(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_images.Count<=0L&&AL4_system.Is_none(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Image)));
  case "FILTER_SPEED":
return !(THIS.hard_link.Obj as C_Satellite_param).F_Filtering_by_speed;
  case "FILTER_SAT":
return !(THIS.hard_link.Obj as C_Satellite_param).F_Enable_filtering;
}
}
return result;
}
catch (TooDeepRecursionException eTooDeepRecursion){AL4_system.Any_exception(eTooDeepRecursion);if (AL4_system.Recursion_counter>1L) throw;return false;}
finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1L;}
}
/// <summary>
/// Decides, per sender alias, whether a control is hidden. Unknown aliases stay visible (false).
/// </summary>
public override bool M_hidden_control (){
if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();AL4_system.Recursion_counter=AL4_system.Recursion_counter+1L;
bool result=false;
try{
  {
string alias;
alias=THIS.Do.M_sender_alias();
switch (alias){
  case "LABEL_FINAL_K":
  case "FINAL_PLASMA_SPEED":
// The final-speed pair hides only when deviations are not shown and the value is near zero. Text
// that parses to about 0 counts as zero.
return (!(THIS.hard_link.Obj as C_Satellite_param).F_Show_deviations&&C_Mathematics.M_Near(C_Mathematics.M_Real(((THIS.hard_link.Obj as C_Satellite_param).F_Final_plasma_speed.Obj as C_Edit).Do.M_Text()),0.0));
  case "LABEL_DEVIATION_ANGLE":
  case "LABEL_FINAL_DEVIATION":
  case "FINAL_DEVIATION":
  case "DEVIATION_ANGLE":
{
// While F_setting_spiral is set, the result cached on the last evaluation is returned unchanged,
// so these rows keep their visibility until it clears.
if ((THIS.hard_link.Obj as C_Satellite_param).F_setting_spiral)
return (THIS.hard_link.Obj as C_Satellite_param).F_last_hidden_dev;
// Hidden when deviations are not shown and the final deviation is empty or has the same text as
// the deviation angle. The comparison is textual, so "10" and "10.0" count as different.
result=(!(THIS.hard_link.Obj as C_Satellite_param).F_Show_deviations&&(((THIS.hard_link.Obj as C_Satellite_param).F_Final_deviation.Obj as C_Edit).Do.M_Text().Equals(((THIS.hard_link.Obj as C_Satellite_param).F_Deviation_angle.Obj as C_Edit).Do.M_Text())||"".Equals(((THIS.hard_link.Obj as C_Satellite_param).F_Final_deviation.Obj as C_Edit).Do.M_Text())));
(THIS.hard_link.Obj.write as C_Satellite_param).F_last_hidden_dev=result;
}
// The computed result falls through to the common return and is cached in F_last_hidden_dev.
break;
  case "LABEL_CONE_ANGLE":
  case "CONE_ANGLE":
{
// Same caching rule as the deviation rows, using F_last_hidden_cone.
if ((THIS.hard_link.Obj as C_Satellite_param).F_setting_spiral)
return (THIS.hard_link.Obj as C_Satellite_param).F_last_hidden_cone;
// Hidden only when F_Show_cone is off and the angle is at least 90; for example, "90" hides the
// pair and "89.9" shows it.
result=(!(THIS.hard_link.Obj as C_Satellite_param).F_Show_cone&&C_Mathematics.M_Real(((THIS.hard_link.Obj as C_Satellite_param).F_Cone_angle.Obj as C_Edit).Do.M_Text())>=90.0);
(THIS.hard_link.Obj.write as C_Satellite_param).F_last_hidden_cone=result;
}
// The cone result is cached in F_last_hidden_cone for use while F_setting_spiral is set.
break;
}
}
return result;
}
catch (TooDeepRecursionException eTooDeepRecursion){AL4_system.Any_exception(eTooDeepRecursion);if (AL4_system.Recursion_counter>1L) throw;return false;}
finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1L;}
}
/// <summary>
/// Saves the current image before checking bounds, so the save also happens when the index is
/// already 0.
/// </summary>
public virtual void M_Go_to_prev_image (){
  {
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).Do.M_Save_current_image(false);
// Index 0 is the first image; stepping stops there with nothing else changed.
if (((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image<=0L)
return;
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj.write as C_Main_plasma_tides).F_Current_image=((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image-1L;
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).Do.M_Update_caption(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_img_names.get_str((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image)+C_String_functions.M_if(!"".Equals(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_img_URLs.get_str((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image))," URL: "+((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_img_URLs.get_str((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image)));
// Swaps the displayed image and repaints for the new index.
THIS.Do.M_Go_to_another_image();
}
}
/// <summary>
/// Same as M_Go_to_prev_image but steps forward.
/// </summary>
public virtual void M_Go_to_next_image (){
  {
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).Do.M_Save_current_image(false);
// Upper bound is Count-1. With an empty list this is -1, so any index returns here without
// stepping.
if (((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image>=(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_images.Count-1L))
return;
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj.write as C_Main_plasma_tides).F_Current_image=((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image+1L;
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).Do.M_Update_caption(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_img_names.get_str((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image)+C_String_functions.M_if(!"".Equals(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_img_URLs.get_str((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image))," URL: "+((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_img_URLs.get_str((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image)));
// Swaps the displayed image and repaints for the new index.
THIS.Do.M_Go_to_another_image();
}
}
/// <summary>
/// Needs F_Current_image to be a valid index into the parallel lists F_All_images, F_All_scaled,
/// F_All_img_names and F_All_img_URLs. It takes the image and its scaled copy, sets the caption
/// (name, plus " URL: " and the URL when one is stored), and repaints the main window and
/// thumbnails.
/// </summary>
public virtual void M_Go_to_another_image (){
AL4_object.Object_assign_hard(ref ((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj.write as C_Main_plasma_tides).F_Image,((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_images.get_obj((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image).Obj);
AL4_object.Object_assign_hard(ref ((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj.write as C_Main_plasma_tides).F_Scaled_image,((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_scaled.get_obj((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image).Obj);
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).Do.M_Update_caption(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_img_names.get_str((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image)+C_String_functions.M_if(!"".Equals(((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_img_URLs.get_str((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image))," URL: "+((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_All_img_URLs.get_str((int)((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).F_Current_image)));
((THIS.hard_link.Obj as C_Satellite_param).F_Main_.Obj as C_Main_plasma_tides).Do.M_Invalidate();
((THIS.hard_link.Obj as C_Satellite_param).F_Thumbnails.Obj as C_Paintbox).Do.M_Invalidate_all();
}
}
}
