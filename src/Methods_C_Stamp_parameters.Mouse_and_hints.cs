/*
 * Drives the stamp-parameters form's mouse dragging, hint text, enabling of controls and closing.
 * A press on a caption whose alias begins with LABEL_ picks one edit box as the drag target and
 * fixes a numeric range for it. Later moves map the horizontal distance from the press point into
 * that range and write the clamped integer back, and a release ends the drag. These handlers share
 * F_editing, F_edit_fr, F_edit_to, F_edit_base and F_mouse_down on the form object. Hints come
 * either from the satellite's command list or from localized strings, with F_hint_cur taking
 * priority when it is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using AL4;
namespace EvviTor {
public partial class Methods_C_Stamp_parameters : Methods_C_Form_common {
//public C_Stamp_parameters THIS { get; }
public virtual void M_hint_from_commands() {
// Builds one bracketed hint line per satellite command. A CREATE command shows the parts from
// index 0 with bound 4, joined by spaces; any other command shows only its second ';'-separated
// field, so "MOVE;12;x" gives "[12]".
List<ArrayAny> tmp1_arr = ArrayAny.allocate_list_temps ();
string X_old_h = "";
string X_new_h = "";
DynAStr X_parts = new DynAStr ();
string X_shortened = "";
try {
for(int iter3=0, lim3=((C_Satellite_param)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Satellite_param.Obj)).F_Commands_s.Count; iter3<lim3; iter3++) {
X_old_h = ((C_Satellite_param)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Satellite_param.Obj)).F_Commands_s.get_str(((int)(iter3)));
// FixAStr.new_FixAStr registers its result in tmp1_arr, so the temporaries from the previous
// command are cleared here before they pile up.
ArrayAny.clear_list_temps (tmp1_arr);
// A positive F_Executing limits the list to that many commands: with 3, the loop breaks when iter3
// reaches 3, so commands 0 to 2 are shown. Zero or a negative value lists them all.
if(0L < ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Executing && ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Executing < iter3 + 1) {
break;
}
X_new_h = C_String_functions.M_Before(X_old_h, ";");
// X_parts is reused on every pass, so it is emptied before each split.
X_parts.Delete_range(0L, int.MaxValue);
C_String_functions.M_Split(X_parts, X_old_h, ";");
if("CREATE".Equals(X_new_h)) {
X_new_h = "[" + C_String_functions.M_Merge1(FixAStr.new_FixAStr(tmp1_arr, X_parts, 0L, 4L), " ") + "]";
} else {
X_new_h = "[" + X_parts.get_str(1L) + "]";
}
// Lines end in CR LF. After the loop the joined text goes to both F_hint_cur and F_Hint, and the
// hints paint box is invalidated and updated so it repaints at once.
X_shortened = X_shortened + X_new_h + '\r' + '\n';
}
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_hint_cur = X_shortened;
((C_Form_common)(THIS.hard_link.Obj.write)).F_Hint = X_shortened;
((C_Paintbox)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_P_Hints.Obj)).Do.M_Invalidate_all ();
((C_Paintbox)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_P_Hints.Obj)).Do.M_Update ();
} finally {
// Runs even if a step throws, so the parts buffer and the borrowed temp lists are always handed
// back.
X_parts.Clear ();
ArrayAny.release_temp_lists (tmp1_arr);
}
}
/// <summary>
/// Draws the current image into a new 32-bit bitmap the size of F_Image and sets every pixel's
/// alpha byte to one value taken from the transparency edit. F_Current_image is 1-based, hence the
/// minus one when indexing F_All_images.
/// </summary>
public virtual Ref_obj M_Make_scaled_prev2() {
Ref_obj Result_bitmap = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
long X_transp = 0L;
Ref_obj Pt = C_Geometry.St_point.New ();
long row = 0L;
long col = 0L;
long loc = 0L;
try {
// Converts percent to a 0..255 alpha: 40 gives 40*255 = 10200, and 10200/100 = 102.
X_transp = AL4_system.Safe_div_int(AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Transparency_percents.Obj)).Do.M_Text()) * 255L, 100L);
AL4_object.Object_assign_hard(ref Result_bitmap, C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Width, ((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).F_Height, 32L).Obj);
Result_bitmap.Ref_dec_hard();
AL4_object.Object_assign_hard(ref Pt, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)(Pt.Obj.write)).f_X = 0;
((C_Geometry.St_point)(Pt.Obj.write)).f_Y = 0;
((C_Bitmap)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_All_images.get_obj(((int)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image - 1L)))).Obj).Do.M_Draw(((C_Bitmap_direct)(Result_bitmap.Obj)).Do.M_Canvas(), Pt);
// Rows are locked one at a time, and loc restarts at 0 for each row, so offsets are relative to
// the locked row. Each pixel takes 4 bytes and byte 3 is written, e.g. column 2 writes byte 11.
for(row=0L; row<((C_Bitmap_direct)(Result_bitmap.Obj)).F_Height; row++) {
((C_Bitmap_direct)(Result_bitmap.Obj)).Do.M_Lock_rows(row, 1L, true);
loc = 0L;
for(col=0L; col<((C_Bitmap_direct)(Result_bitmap.Obj)).F_Width; col++) {
((C_Bitmap_direct)(Result_bitmap.Obj.write)).F_Pixels.set_byte(((int)(loc + 3L)), ((byte)(X_transp)));
loc = loc + 4L;
}
((C_Bitmap_direct)(Result_bitmap.Obj)).Do.M_Unlock(true);
}
// The bitmap is returned to the caller; only the temporary point is discarded in finally.
return Result_bitmap;
} finally {
Pt.Discard_struct ();
}
}
/// <summary>
/// Sets F_Cancelling so running work can see the form is closing, hides the form, deletes each
/// listed backup file that still exists and empties the list. It returns 1 on this path.
/// </summary>
public override byte M_closing() {
if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
throw new TooDeepRecursionException();
}
AL4_system.Recursion_counter ++;
byte result_ = 0;
long i = 0L;
try {
result_ = 1;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_Cancelling = true;
THIS.Do.M_Hide ();
for(i=0L; i<((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Back_file.Count; i++) {
if(C_File_path.M_Exists(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Back_file.get_str((int)i))) {
C_File_path.M_Delete_file(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Back_file.get_str((int)i));
}
}
((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Back_file.Clear ();
return result_;
}
catch(TooDeepRecursionException error_) {
// Too-deep recursion is reported, then rethrown while outer handlers are still counted, so only
// the outermost frame returns 0.
AL4_system.Any_exception (error_);
if(AL4_system.Recursion_counter > 1) {
throw;
}
return 0;
}
finally {
AL4_system.Recursion_counter --;
}

}
/// <summary>
/// A press inside the progress bar's bounds sets F_Cancelling. A press on a LABEL_ caption then
/// starts a drag edit whose range and start value are read by M_mouse_move.
/// </summary>
public override void M_mouse_down() {
if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
throw new TooDeepRecursionException();
}
AL4_system.Recursion_counter ++;
Ref_obj Prog_rect = C_Geometry.St_rect.New ();
Ref_obj Mouse = C_Geometry.St_point.New ();
long old_from = 0L;
long old_to = 0L;
try {
AL4_object.Object_assign_hard(ref Prog_rect, ((C_Progress)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Progress_1.Obj)).Do.M_Bounds().Obj);
Prog_rect.Ref_dec_hard();
AL4_object.Object_assign_hard(ref Mouse, THIS.Do.M_mouse().Obj);
Mouse.Ref_dec_hard();
if(C_Geometry.M_Contains(Prog_rect, Mouse)) {
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_Cancelling = true;
}
// Only senders whose alias begins with the LABEL_ prefix reach the label handling below.
if("".Equals("LABEL_") || AL4_system.Single_symbol("LABEL_", 0L).Equals(AL4_system.Single_symbol(THIS.Do.M_sender_alias(), 0L)) && AL4_system.CompareSubstrWithStr(THIS.Do.M_sender_alias(), 0L, ((int)(((long)("LABEL_".Length - 1)))), "LABEL_") == 0) {
int label_case = -1;
string alias = THIS.Do.M_sender_alias();
char first_symbol = (alias + '\0') [0]; if(first_symbol == 'L') {
if(alias == "LABEL_X_OFFSET") {
label_case = 0;
} else if(alias == "LABEL_Y_OFFSET") {
label_case = 1;
} else if(alias == "LABEL_VALUE") {
label_case = 2;
} else if(alias == "LABEL_SHIFT") {
label_case = 3;
} else if(alias == "LABEL_VIEW_TRANSPARENT") {
label_case = 4;
} else if(alias == "LABEL_MULTIPLIER") {
label_case = 5;
}
}
// Each case picks the edit that the drag will change and its [F_edit_fr, F_edit_to] range. An
// unmatched alias leaves label_case at -1 and changes neither.
switch(label_case) {
case 0: {
 // X offset range is 0..max(|v|*2, 10), with the lower end raised to a quarter of the upper once
 // that reaches 50. For v=40 that is 20..80, and for v=-40 the mirror -80..-20. A zero value uses
 // -10..10.
 AL4_object.Object_assign_hard(ref ((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_editing, ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_X_offset.Obj);
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = 0L;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = C_Sorting.M_Max1(C_Mathematics.M_Absolute_number(AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Text())) * 2L, 10L);
if(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_to >= 50) {
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = AL4_system.Safe_div_int(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_to, 4L);
}
if(AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Text()) == 0) {
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = -10L;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = 10L;
} else if(AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Text()) < 0) {
old_from = ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_fr;
old_to = ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_to;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = -old_to;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = -old_from;
}
break;}
// Same rules as the X offset: for v=3 the range is 0..max(6,10) = 0..10.
case 1: {
 AL4_object.Object_assign_hard(ref ((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_editing, ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Y_offset.Obj);
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = 0L;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = C_Sorting.M_Max1(C_Mathematics.M_Absolute_number(AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Text())) * 2L, 10L);
if(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_to >= 50) {
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = AL4_system.Safe_div_int(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_to, 4L);
}
if(AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Text()) == 0) {
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = -10L;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = 10L;
} else if(AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Text()) < 0) {
old_from = ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_fr;
old_to = ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_to;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = -old_to;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = -old_from;
}
break;}
case 2: {
 AL4_object.Object_assign_hard(ref ((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_editing, ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Value.Obj);
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = 1L;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = 1500L;
// A value at or above the 1500 limit widens the range to 5000, or to the value itself when larger;
// anything lower keeps the 1..1500 drag span.
if(AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Text()) >= 1500L) {
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = C_Sorting.M_Max1(AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Text()), 5000L);
}
break;}
case 3: {
 // Shift drags over 0..255, but a zero value gets -10..10 so it can move either way.
 AL4_object.Object_assign_hard(ref ((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_editing, ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Shift_final.Obj);
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = 0L;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = 255L;
if(AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Text()) == 0) {
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = -10L;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = 10L;
}
break;}
case 4: {
 // Transparency is a percentage, so its drag span is 0..100.
 AL4_object.Object_assign_hard(ref ((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_editing, ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Transparency_percents.Obj);
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = 0L;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = 100L;
break;}
case 5: {
 // The multiplier always drags over -10..10, whatever its current value.
 AL4_object.Object_assign_hard(ref ((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_editing, ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Edit_multiplier.Obj);
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_fr = -10L;
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_to = 10L;
break;}
}
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_edit_base = AL4_system.Int(((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Text());
// The start value is read just above and the press point is stored here; M_mouse_move measures
// every move from these two.
AL4_object.Object_assign_hard(ref ((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_mouse_down, THIS.Do.M_mouse().Obj);
((C_Stamp_parameters)(THIS.hard_link.Obj)).F_mouse_down.Ref_dec_hard();
}
}
catch(TooDeepRecursionException error_) {
AL4_system.Any_exception (error_);
if(AL4_system.Recursion_counter > 1) {
throw;
}
return ;
}
finally {
AL4_system.Recursion_counter --;
Prog_rect.Discard_struct ();
Mouse.Discard_struct ();
}

}
/// <summary>
/// Runs only while a drag edit is active. The pointer's horizontal distance from the press, divided
/// by the right edge of the edit's bounds, scales the range width and is added to the start value.
/// </summary>
public override void M_mouse_move() {
if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
throw new TooDeepRecursionException();
}
AL4_system.Recursion_counter ++;
Ref_obj Parent_rect = C_Geometry.St_rect.New ();
double Ch = 0;
Ref_obj Act_pos = C_Geometry.St_point.New ();
Ref_obj Bnd = C_Geometry.St_rect.New ();
double new_value = 0;
try {
if(!AL4_system.Is_none(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing)) {
AL4_object.Object_assign_hard(ref Parent_rect, ((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Bounds().Obj);
Parent_rect.Ref_dec_hard();
C_Geometry.M_Left(Parent_rect);
AL4_object.Object_assign_hard(ref Act_pos, THIS.Do.M_mouse().Obj);
Act_pos.Ref_dec_hard();
AL4_object.Object_assign_hard(ref Bnd, ((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Bounds().Obj);
Bnd.Ref_dec_hard();
// Example: base 20, range 0..100, right edge 200, moved 50 pixels: Ch = 0.25, giving 20 + 0.25*100
// = 45.
Ch = AL4_system.Safe_div(((C_Geometry.St_point)(Act_pos.Obj)).f_X - ((C_Geometry.St_point)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_mouse_down.Obj)).f_X, C_Geometry.M_Right(Bnd));
new_value = ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_base + Ch * (((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_to - ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_fr);
if(new_value < ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_fr) {
new_value = ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_fr;
} else if(new_value > ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_to) {
new_value = ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_edit_to;
}
((C_Edit)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_editing.Obj)).Do.M_Set_text(AL4_system.Str((double)(long)(Math.Truncate(new_value))));
}
// Runs whether or not a drag is in progress.
base.M_mouse_move();
}
catch(TooDeepRecursionException error_) {
AL4_system.Any_exception (error_);
if(AL4_system.Recursion_counter > 1) {
throw;
}
return ;
}
finally {
AL4_system.Recursion_counter --;
Parent_rect.Discard_struct ();
Act_pos.Discard_struct ();
Bnd.Discard_struct ();
}

}
/// <summary>
/// Setting F_editing to the none object ends the drag, so M_mouse_move stops changing any edit.
/// </summary>
public override void M_mouse_up() {
if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
throw new TooDeepRecursionException();
}
AL4_system.Recursion_counter ++;
try {
AL4_object.Object_assign_hard(ref ((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_editing, C_Edit.NoneObj_C_Edit.hard_link.Obj);
}
catch(TooDeepRecursionException error_) {
AL4_system.Any_exception (error_);
if(AL4_system.Recursion_counter > 1) {
throw;
}
return ;
}
finally {
AL4_system.Recursion_counter --;
}

}
/// <summary>
/// INC_DEC_SHIFT and COPY_BITMAP are disabled while the satellite's images are locked. USE_FILE is
/// disabled when the stamp type combo index is 1 or more, and any other alias is enabled.
/// </summary>
public override bool M_disabled() {
if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
throw new TooDeepRecursionException();
}
AL4_system.Recursion_counter ++;
bool result_ = false;
try {
int alias_case = -1;
string alias = THIS.Do.M_sender_alias();
// The '\0' suffix is added both to the alias and to every case label, so matching is still exact.
switch(alias + '\0') {
case "INC_DEC_SHIFT\0": case "COPY_BITMAP\0": {
 alias_case = 0;
break;}
case "USE_FILE\0": {
 alias_case = 1;
break;}
}
switch(alias_case) {
case 0: 
result_ = ((C_Satellite_param)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Satellite_param.Obj)).F_Locked_images;
break;
case 1: 
result_ = ((C_Combo)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Stamp_type.Obj)).Do.M_Current() >= 1L;
break;
}
return result_;
}
catch(TooDeepRecursionException error_) {
AL4_system.Any_exception (error_);
if(AL4_system.Recursion_counter > 1) {
throw;
}
return false;
}
finally {
AL4_system.Recursion_counter --;
}

}
/// <summary>
/// Sets a given hint text, stores it the same way as M_hint_from_commands and repaints the hints
/// box.
/// </summary>
public virtual void M_Hint_set(string X_new_h) {
((C_Stamp_parameters)(THIS.hard_link.Obj.write)).F_hint_cur = X_new_h;
((C_Form_common)(THIS.hard_link.Obj.write)).F_Hint = X_new_h;
((C_Paintbox)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_P_Hints.Obj)).Do.M_Invalidate_all ();
((C_Paintbox)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_P_Hints.Obj)).Do.M_Update ();
}
/// <summary>
/// A non-empty F_hint_cur, set by the hint methods above, overrides everything. Otherwise
/// COPY_BITMAP gets localized item 11 and any other control gets item 12, both offset by the form's
/// first localize index.
/// </summary>
public override string M_prefix_text_hint(Ref_obj X_c) {
if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
throw new TooDeepRecursionException();
}
AL4_system.Recursion_counter ++;
string result_ = "";
int alias_case = -1;
try {
if(!"".Equals(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_hint_cur)) {
result_ = ((C_Stamp_parameters)(THIS.hard_link.Obj)).F_hint_cur;
return result_;
}
string alias = ((C_Control)(X_c.Obj)).F_Alias;
char first_symbol = (alias + '\0') [0]; if(first_symbol == 'C' && alias == "COPY_BITMAP") {
alias_case = 0;
}
switch(alias_case) {
case 0: 
result_ = AL4_system.Localize_str[11 + C_Stamp_parameters.First_localize_item_C_Stamp_parameters];
break;
default: 
result_ = AL4_system.Localize_str[12 + C_Stamp_parameters.First_localize_item_C_Stamp_parameters];
break;
}
return result_;
}
catch(TooDeepRecursionException error_) {
AL4_system.Any_exception (error_);
if(AL4_system.Recursion_counter > 1) {
throw;
}
return "";
}
finally {
AL4_system.Recursion_counter --;
}

}
/// <summary>
/// A change in the transparency edit invalidates the main form's paint box so the preview is
/// redrawn. Other senders are ignored.
/// </summary>
public override void M_value_change() {
if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
throw new TooDeepRecursionException();
}
AL4_system.Recursion_counter ++;
try {
int alias_case = -1;
string alias = THIS.Do.M_sender_alias();
char first_symbol = (alias + '\0') [0]; if(first_symbol == 'T' && alias == "TRANSPARENCY_PERCENTS") {
alias_case = 0;
}
if(alias_case == 0) {
((C_Paintbox)(((C_Main_plasma_tides)(((C_Stamp_parameters)(THIS.hard_link.Obj)).F_Main_.Obj)).F_PBox.Obj)).Do.M_Invalidate_all ();
}
}
catch(TooDeepRecursionException error_) {
AL4_system.Any_exception (error_);
if(AL4_system.Recursion_counter > 1) {
throw;
}
return ;
}
finally {
AL4_system.Recursion_counter --;
}

}
}
}
