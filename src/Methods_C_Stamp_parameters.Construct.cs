/*
 * Builds the stamp-parameters form by creating its child controls one by one inside CONSTRUCT and
 * storing each in a field reached through THIS.Write. The form gets a column layout, a save-file
 * dialog, labelled edit fields, combo lists, checkboxes, turtle-drawn buttons, paintboxes and a
 * progress bar, and then its size and caption. M_after_CONSTRUCT runs last. While all of this
 * runs, the form's F_in_construct flag is raised, and it is restored afterwards. A shared
 * Recursion_counter limits how deeply constructions can nest, and it decides whether a caught
 * failure is passed up to the caller or ends here.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AL4;
using static AL4.AL4_debugging;
using static AL4.AL4_encoding;
using static AL4.AL4_file;
using static AL4.AL4_graph;
using static AL4.AL4_localize;
using static AL4.AL4_object;
using static AL4.AL4_mouse;
using static AL4.AL4_draw;
using static AL4.AL4_system;
//using static EvviTor.S_Arr_UInt2D_metapixels;
using static AL4.AL4_virtual;

namespace EvviTor {
//NAMESPACE_BEGIN(EvviTor)

#region Methods_C_Stamp_parameters
public partial class Methods_C_Stamp_parameters:Methods_C_Form_common {

/// <summary>
/// Creates and configures every child control of the form in a fixed order, and the order also
/// fixes the order in which the controls are added. Label texts and the caption are read from
/// Localize_str at offsets 0 through 10 after First_localize_item_C_Stamp_parameters, so the form
/// needs eleven consecutive localized entries. A few labels use fixed English text instead.
/// </summary>
public override void CONSTRUCT() {
base.CONSTRUCT();
// The check runs before the increment and outside the try. If Max_recursion_deep is 10, a call
// that finds the counter at 10 passes and raises it to 11. The next nested call finds 11 and
// throws before its own increment, so that call needs no decrement and its catch blocks do not
// run. The exception reaches the enclosing CONSTRUCT's catch.
if (AL4_system.Recursion_counter > Max_recursion_deep) {
	throw(new TooDeepRecursionException());}
// The matching decrement is in the outer finally, so the counter is lowered on every exit path
// once this line has run.
Recursion_counter+= 1;
// St_sizes_col1 is a local column-size holder. The outer finally releases it with Discard_struct,
// whether construction succeeds or fails.
Ref_obj St_sizes_col1 = C_Form.St_sizes_col.New();
try {
// The previous flag value is kept so that a nested construction restores its caller's state
// instead of clearing the flag.
bool old_in_construct = THIS.hard_link.Obj.F_in_construct;
try {
THIS.hard_link.Obj.write.F_in_construct = true;
AL4_object.Object_assign_hard(ref St_sizes_col1, C_Form.St_sizes_col.New().Obj);
// The label value and the right alignment are set on the holder before M_new_column receives it,
// so the new column is created with these settings.
St_sizes_col1.Obj.write.f_Label = 160D; //0
St_sizes_col1.Obj.write.f_Align_right = true; //4
THIS.Do.M_new_column("",(int)(0),St_sizes_col1);

// Each factory-made control is stored in its field with a hard assignment and is then followed by
// one Ref_dec_hard on that same field. This pairing is repeated for every control below that a
// factory creates.
AL4_object.Object_assign_hard(ref THIS.Write.F_Dialog_file_save, C_Dialog_file.M_New_dialog_save(THIS.hard_link, "DIALOG_FILE").Obj);
THIS.hard_link.Obj.F_Dialog_file_save.Ref_dec_hard();
// The filter has a single entry that matches both .png and .jpg files. The default extension is
// set to png.
THIS.hard_link.Obj.F_Dialog_file_save.Obj.write.F_Filter =
"All images|*.png;*.jpg" //0
;
THIS.hard_link.Obj.F_Dialog_file_save.Obj.write.F_Default_ext = "png"; //0

// Labels are not made by a factory. Each one is made with C_Label.New() and wired by hand: a form
// link, an alias, then CONSTRUCT, then its text. Unlike factory-made controls, the hard assignment
// of a label is not followed by Ref_dec_hard.
AL4_object.Object_assign_hard(ref THIS.Write.F_Label_x_offset, C_Label.New().Obj);
// The cast to C_Control reaches the label's F_Form_ field. The label points back to the form only
// through a weak assignment, while the form holds the label hard.
AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.write.F_Label_x_offset.Obj.write).F_Form_, THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_x_offset.Obj.write.F_Alias = "LABEL_X_OFFSET";
// CONSTRUCT is called only after the form link and the alias are set, so the label is built with
// both already in place.
THIS.hard_link.Obj.F_Label_x_offset.Obj.Do.CONSTRUCT();

// Offset 0 is the first of the eleven localized entries this method uses.
THIS.hard_link.Obj.F_Label_x_offset.Obj.Do.M_Set_text(Localize_str[C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]);

AL4_object.Object_assign_hard(ref THIS.Write.F_X_offset, C_Edit.M_New_edit(THIS.hard_link, "X_OFFSET").Obj);
THIS.hard_link.Obj.F_X_offset.Ref_dec_hard();

// The X offset field starts with the text "4", and the Y offset below does the same.
THIS.hard_link.Obj.F_X_offset.Obj.Do.M_Set_text(
"4" //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Label_y_offset, C_Label.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.write.F_Label_y_offset.Obj.write).F_Form_, THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_y_offset.Obj.write.F_Alias = "LABEL_Y_OFFSET";
THIS.hard_link.Obj.F_Label_y_offset.Obj.Do.CONSTRUCT();

THIS.hard_link.Obj.F_Label_y_offset.Obj.Do.M_Set_text(Localize_str[1+C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]);

AL4_object.Object_assign_hard(ref THIS.Write.F_Y_offset, C_Edit.M_New_edit(THIS.hard_link, "Y_OFFSET").Obj);
THIS.hard_link.Obj.F_Y_offset.Ref_dec_hard();

THIS.hard_link.Obj.F_Y_offset.Obj.Do.M_Set_text(
"4" //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Label_value, C_Label.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.write.F_Label_value.Obj.write).F_Form_, THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_value.Obj.write.F_Alias = "LABEL_VALUE";
THIS.hard_link.Obj.F_Label_value.Obj.Do.CONSTRUCT();

THIS.hard_link.Obj.F_Label_value.Obj.Do.M_Set_text(Localize_str[2+C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]);

AL4_object.Object_assign_hard(ref THIS.Write.F_Value, C_Edit.M_New_edit(THIS.hard_link, "VALUE").Obj);
THIS.hard_link.Obj.F_Value.Ref_dec_hard();

// The value field starts with "5000". Like the other edit fields, it holds text, not a number.
THIS.hard_link.Obj.F_Value.Obj.Do.M_Set_text(
"5000" //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Label_shift, C_Label.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.write.F_Label_shift.Obj.write).F_Form_, THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_shift.Obj.write.F_Alias = "LABEL_SHIFT";
THIS.hard_link.Obj.F_Label_shift.Obj.Do.CONSTRUCT();

THIS.hard_link.Obj.F_Label_shift.Obj.Do.M_Set_text(Localize_str[3+C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]);

AL4_object.Object_assign_hard(ref THIS.Write.F_Shift_final, C_Edit.M_New_edit(THIS.hard_link, "SHIFT_FINAL").Obj);
THIS.hard_link.Obj.F_Shift_final.Ref_dec_hard();

THIS.hard_link.Obj.F_Shift_final.Obj.Do.M_Set_text(
"0" //0
);

// The third argument is the drawing command string for the button's face. This button is added to
// F_grayable, as are USE_FILE and COPY_BITMAP. No other control in this method is added to that
// list.
AL4_object.Object_assign_hard(ref THIS.Write.F_Inc_dec_shift, C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link, "INC_DEC_SHIFT", "20R30DLL60B30RR30B60 B30RR30 U45 D60").Obj);
THIS.hard_link.Obj.F_grayable.Add(THIS.hard_link.Obj.F_Inc_dec_shift);
THIS.hard_link.Obj.F_Inc_dec_shift.Ref_dec_hard();

THIS.hard_link.Obj.F_Inc_dec_shift.Obj.Do.M_Set_width(
36D //0
);

THIS.hard_link.Obj.F_Inc_dec_shift.Obj.Do.M_Set_height(
18D //0
);

// The comma-separated list gives this button two parts, Incr and Decr, in that order.
THIS.hard_link.Obj.F_Inc_dec_shift.Obj.Do.M_Set_multi_button(
"Incr,Decr" //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Label_stamp_type, C_Label.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.write.F_Label_stamp_type.Obj.write).F_Form_, THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_stamp_type.Obj.write.F_Alias = "LABEL_STAMP_TYPE";
THIS.hard_link.Obj.F_Label_stamp_type.Obj.Do.CONSTRUCT();

THIS.hard_link.Obj.F_Label_stamp_type.Obj.Do.M_Set_text(Localize_str[4+C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]);

// The items are joined with "\r\n", one item per line. The trailing comments give each item's
// index, from 0 for "Flat stamp" to 8 for "Avg square border stamp".
AL4_object.Object_assign_hard(ref THIS.Write.F_Stamp_type,C_Combo.M_New_combo(THIS.hard_link,"STAMP_TYPE",
"Flat stamp" //0
+"\r\n"+
"Radial stamp" //1
+"\r\n"+
"Serie of flat stamps" //2
+"\r\n"+
"Serie of radial stamps" //3
+"\r\n"+
"Square border stamp" //4
+"\r\n"+
"Square fill stamp" //5
+"\r\n"+
"Circle border stamp" //6
+"\r\n"+
"Star rays stamp" //7
+"\r\n"+
"Avg square border stamp" //8
).Obj);
THIS.hard_link.Obj.F_Stamp_type.Ref_dec_hard();

// In this list, each item's text begins with its own index, so item 13 reads "13:Gradiental". This
// is different from the post-processing lists below.
AL4_object.Object_assign_hard(ref THIS.Write.F_Convert_colors,C_Combo.M_New_combo(THIS.hard_link,"CONVERT_COLORS",
"0:Not convert" //0
+"\r\n"+
"1:Distance from shift" //1
+"\r\n"+
"2:Below shift only" //2
+"\r\n"+
"3:Above shift only" //3
+"\r\n"+
"4:Anti-distance from shift" //4
+"\r\n"+
"5:Inverted anti-distance" //5
+"\r\n"+
"6:Anti-qudratic distance" //6
+"\r\n"+
"7:Inverted anti-quadratic distance" //7
+"\r\n"+
"8:Anti-squared distance" //8
+"\r\n"+
"9:Inverted anti-squared distance" //9
+"\r\n"+
"10:Distance from shift sin" //10
+"\r\n"+
"11:Distance from shift sin-powered-2" //11
+"\r\n"+
"12:Distance from shift sin-squared^1/2" //12
+"\r\n"+
"13:Gradiental" //13
).Obj);
THIS.hard_link.Obj.F_Convert_colors.Ref_dec_hard();

AL4_object.Object_assign_hard(ref THIS.Write.F_Use_file, C_Checkbox.M_New_checkbox(THIS.hard_link, "USE_FILE", "Use external file (to handle large images)").Obj);
THIS.hard_link.Obj.F_grayable.Add(THIS.hard_link.Obj.F_Use_file);
THIS.hard_link.Obj.F_Use_file.Ref_dec_hard();

AL4_object.Object_assign_hard(ref THIS.Write.F_Remove_old_stamp, C_Checkbox.M_New_checkbox(THIS.hard_link, "REMOVE_OLD_STAMP", "Replace previous stamp").Obj);
THIS.hard_link.Obj.F_Remove_old_stamp.Ref_dec_hard();

// "Replace previous stamp" starts checked, and so does "Recenter" below.
THIS.hard_link.Obj.F_Remove_old_stamp.Obj.Do.M_Set_check(
true //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Recenter, C_Checkbox.M_New_checkbox(THIS.hard_link, "RECENTER", "Recenter (after flat samp)").Obj);
THIS.hard_link.Obj.F_Recenter.Ref_dec_hard();

THIS.hard_link.Obj.F_Recenter.Obj.Do.M_Set_check(
true //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Label_1, C_Label.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.write.F_Label_1.Obj.write).F_Form_, THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_1.Obj.write.F_Alias = "LABEL_1";
THIS.hard_link.Obj.F_Label_1.Obj.Do.CONSTRUCT();

// This label's text is fixed English text, not a Localize_str entry.
THIS.hard_link.Obj.F_Label_1.Obj.Do.M_Set_text(
"First downscale:");

// There are four choices, from "No" at index 0 to "1/4" at index 3.
AL4_object.Object_assign_hard(ref THIS.Write.F_Downscale_first,C_Combo.M_New_combo(THIS.hard_link,"DOWNSCALE_FIRST",
"No" //0
+"\r\n"+
"1/2" //1
+"\r\n"+
"1/3" //2
+"\r\n"+
"1/4" //3
).Obj);
THIS.hard_link.Obj.F_Downscale_first.Ref_dec_hard();

AL4_object.Object_assign_hard(ref THIS.Write.F_Button_stamp, C_Button.M_New_button(THIS.hard_link, "BUTTON_STAMP", Localize_str[5+C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]).Obj);
THIS.hard_link.Obj.F_Button_stamp.Ref_dec_hard();

// This button is made the form's default button after its localized text (offset 5) has been set.
THIS.hard_link.Obj.F_Button_stamp.Obj.Do.M_Make_default();

// This is a second grayable turtle button, sized 18 by 16.
AL4_object.Object_assign_hard(ref THIS.Write.F_Copy_bitmap, C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link, "COPY_BITMAP", "5RD(60LL)4 UL30 RD(60LL)4").Obj);
THIS.hard_link.Obj.F_grayable.Add(THIS.hard_link.Obj.F_Copy_bitmap);
THIS.hard_link.Obj.F_Copy_bitmap.Ref_dec_hard();

THIS.hard_link.Obj.F_Copy_bitmap.Obj.Do.M_Set_width(
18D //0
);

THIS.hard_link.Obj.F_Copy_bitmap.Obj.Do.M_Set_height(
16D //0
);

// The paintbox is created with empty text and given a height of 10. PAINTBOX_2 below is created
// the same way.
AL4_object.Object_assign_hard(ref THIS.Write.F_Paintbox_1, C_Paintbox.M_New_paintbox(THIS.hard_link, "PAINTBOX_1", "").Obj);
THIS.hard_link.Obj.F_Paintbox_1.Ref_dec_hard();

THIS.hard_link.Obj.F_Paintbox_1.Obj.Do.M_Set_height(
10D //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_LabelPostProcess, C_Label.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.write.F_LabelPostProcess.Obj.write).F_Form_, THIS.hard_link.Obj);
THIS.hard_link.Obj.F_LabelPostProcess.Obj.write.F_Alias = "LABELPOSTPROCESS";
THIS.hard_link.Obj.F_LabelPostProcess.Obj.Do.CONSTRUCT();

THIS.hard_link.Obj.F_LabelPostProcess.Obj.Do.M_Set_text(Localize_str[6+C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]);

// The display numbers start at 1 while the indexes start at 0, so "1: Shift color by Multiplier"
// is index 0 and "20. Average all next from current" is index 19.
AL4_object.Object_assign_hard(ref THIS.Write.F_Post_processing_1,C_Combo.M_New_combo(THIS.hard_link,"POST_PROCESSING_1",
"1: Shift color by Multiplier" //0
+"\r\n"+
"2: Grayscale" //1
+"\r\n"+
"3: Darken 25%" //2
+"\r\n"+
"4: Darken 50% high part only" //3
+"\r\n"+
"5: Lighten 25%" //4
+"\r\n"+
"6: Lighten 50%" //5
+"\r\n"+
"7: Contrast up 25%" //6
+"\r\n"+
"8: Contrast up 50%" //7
+"\r\n"+
"9: Contrast down 25%" //8
+"\r\n"+
"10: Contrast down 50%" //9
+"\r\n"+
"11: Union two images 50/50 (second inverted)" //10
+"\r\n"+
"12: curves r,g,b #iterations" //11
+"\r\n"+
"13: Downscale 1/2" //12
+"\r\n"+
"14: Downscale 1/3" //13
+"\r\n"+
"15: Downscale 1/5" //14
+"\r\n"+
"16: Blur (d=|Multiplier|)" //15
+"\r\n"+
"17: To most dark neighbour" //16
+"\r\n"+
"18. Contrast dynamic (d=|Multiplier|)" //17
+"\r\n"+
"19: Retouch" //18
+"\r\n"+
"20. Average all next from current" //19
).Obj);
THIS.hard_link.Obj.F_Post_processing_1.Ref_dec_hard();

// Each post-processing combo is followed by a run button with the same face string, a size of 54
// by 18, and a fill value. The button has three parts: Processing, Grayscale and Undo.
AL4_object.Object_assign_hard(ref THIS.Write.F_Run_post_process_1, C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link, "RUN_POST_PROCESS_1", 
"10L30DFR40RR40BL80NRRU70R15LD50RR50NRRF50RR50 NURR110D DFL15BL30NB15RR30(RR50)2" //0
).Obj);
THIS.hard_link.Obj.F_Run_post_process_1.Ref_dec_hard();

THIS.hard_link.Obj.F_Run_post_process_1.Obj.Do.M_Set_width(
54D //0
);

THIS.hard_link.Obj.F_Run_post_process_1.Obj.Do.M_Set_height(
18D //0
);

THIS.hard_link.Obj.F_Run_post_process_1.Obj.Do.M_Set_multi_button(
"Processing,Grayscale,Undo" //0
);

THIS.hard_link.Obj.F_Run_post_process_1.Obj.Do.M_Set_fill(
4278190080L //0
);

// This list has the same twenty entries, in the same order, as POST_PROCESSING_1.
AL4_object.Object_assign_hard(ref THIS.Write.F_Post_processing_2,C_Combo.M_New_combo(THIS.hard_link,"POST_PROCESSING_2",
"1: Shift color by Multiplier" //0
+"\r\n"+
"2: Grayscale" //1
+"\r\n"+
"3: Darken 25%" //2
+"\r\n"+
"4: Darken 50% high part only" //3
+"\r\n"+
"5: Lighten 25%" //4
+"\r\n"+
"6: Lighten 50%" //5
+"\r\n"+
"7: Contrast up 25%" //6
+"\r\n"+
"8: Contrast up 50%" //7
+"\r\n"+
"9: Contrast down 25%" //8
+"\r\n"+
"10: Contrast down 50%" //9
+"\r\n"+
"11: Union two images 50/50 (second inverted)" //10
+"\r\n"+
"12: curves r,g,b #iterations" //11
+"\r\n"+
"13: Downscale 1/2" //12
+"\r\n"+
"14: Downscale 1/3" //13
+"\r\n"+
"15: Downscale 1/5" //14
+"\r\n"+
"16: Blur (d=|Multiplier|)" //15
+"\r\n"+
"17: To most dark neighbour" //16
+"\r\n"+
"18. Contrast dynamic (d=|Multiplier|)" //17
+"\r\n"+
"19: Retouch" //18
+"\r\n"+
"20. Average all next from current" //19
).Obj);
THIS.hard_link.Obj.F_Post_processing_2.Ref_dec_hard();

// This is the run button for the second post-processing combo. It is configured exactly like
// RUN_POST_PROCESS_1.
AL4_object.Object_assign_hard(ref THIS.Write.F_Run_post_process_2, C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link, "RUN_POST_PROCESS_2", 
"10L30DFR40RR40BL80NRRU70R15LD50RR50NRRF50RR50 NURR110D DFL15BL30NB15RR30(RR50)2" //0
).Obj);
THIS.hard_link.Obj.F_Run_post_process_2.Ref_dec_hard();

THIS.hard_link.Obj.F_Run_post_process_2.Obj.Do.M_Set_width(
54D //0
);

THIS.hard_link.Obj.F_Run_post_process_2.Obj.Do.M_Set_height(
18D //0
);

THIS.hard_link.Obj.F_Run_post_process_2.Obj.Do.M_Set_multi_button(
"Processing,Grayscale,Undo" //0
);

THIS.hard_link.Obj.F_Run_post_process_2.Obj.Do.M_Set_fill(
4278190080L //0
);

// This is the third copy of the post-processing list. Only the spelling of the text at index 16
// differs from the other two lists.
AL4_object.Object_assign_hard(ref THIS.Write.F_Post_processing_3,C_Combo.M_New_combo(THIS.hard_link,"POST_PROCESSING_3",
"1: Shift color by Multiplier" //0
+"\r\n"+
"2: Grayscale" //1
+"\r\n"+
"3: Darken 25%" //2
+"\r\n"+
"4: Darken 50% high part only" //3
+"\r\n"+
"5: Lighten 25%" //4
+"\r\n"+
"6: Lighten 50%" //5
+"\r\n"+
"7: Contrast up 25%" //6
+"\r\n"+
"8: Contrast up 50%" //7
+"\r\n"+
"9: Contrast down 25%" //8
+"\r\n"+
"10: Contrast down 50%" //9
+"\r\n"+
"11: Union two images 50/50 (second inverted)" //10
+"\r\n"+
"12: curves r,g,b #iterations" //11
+"\r\n"+
"13: Downscale 1/2" //12
+"\r\n"+
"14: Downscale 1/3" //13
+"\r\n"+
"15: Downscale 1/5" //14
+"\r\n"+
"16: Blur (d=|Multiplier|)" //15
+"\r\n"+
"17: To most dark neighbor" //16
+"\r\n"+
"18. Contrast dynamic (d=|Multiplier|)" //17
+"\r\n"+
"19: Retouch" //18
+"\r\n"+
"20. Average all next from current" //19
).Obj);
THIS.hard_link.Obj.F_Post_processing_3.Ref_dec_hard();

// This is the run button for the third post-processing combo. It has the same size, parts and fill
// as the other two run buttons.
AL4_object.Object_assign_hard(ref THIS.Write.F_Run_post_process_3, C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link, "RUN_POST_PROCESS_3", 
"10L30DFR40RR40BL80NRRU70R15LD50RR50NRRF50RR50 NURR110D DFL15BL30NB15RR30(RR50)2" //0
).Obj);
THIS.hard_link.Obj.F_Run_post_process_3.Ref_dec_hard();

THIS.hard_link.Obj.F_Run_post_process_3.Obj.Do.M_Set_width(
54D //0
);

THIS.hard_link.Obj.F_Run_post_process_3.Obj.Do.M_Set_height(
18D //0
);

THIS.hard_link.Obj.F_Run_post_process_3.Obj.Do.M_Set_multi_button(
"Processing,Grayscale,Undo" //0
);

THIS.hard_link.Obj.F_Run_post_process_3.Obj.Do.M_Set_fill(
4278190080L //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Label_multiplier, C_Label.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.write.F_Label_multiplier.Obj.write).F_Form_, THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_multiplier.Obj.write.F_Alias = "LABEL_MULTIPLIER";
THIS.hard_link.Obj.F_Label_multiplier.Obj.Do.CONSTRUCT();

THIS.hard_link.Obj.F_Label_multiplier.Obj.Do.M_Set_text(
"Multiplier:");

// The multiplier field starts with the text "2".
AL4_object.Object_assign_hard(ref THIS.Write.F_Edit_multiplier, C_Edit.M_New_edit(THIS.hard_link, "EDIT_MULTIPLIER").Obj);
THIS.hard_link.Obj.F_Edit_multiplier.Ref_dec_hard();

THIS.hard_link.Obj.F_Edit_multiplier.Obj.Do.M_Set_text(
"2" //0
);

// This button is 80 by 20 and has four parts: Left, Right, Up and Down, in that order.
AL4_object.Object_assign_hard(ref THIS.Write.F_Shift_commands, C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link, "SHIFT_COMMANDS", "10L60BLD40LL40 UL60D L40LL40BU80 L1LL30DR40RR40 UL20 LL20DBL40LL40").Obj);
THIS.hard_link.Obj.F_Shift_commands.Ref_dec_hard();

THIS.hard_link.Obj.F_Shift_commands.Obj.Do.M_Set_width(
80D //0
);

THIS.hard_link.Obj.F_Shift_commands.Obj.Do.M_Set_height(
20D //0
);

THIS.hard_link.Obj.F_Shift_commands.Obj.Do.M_Set_multi_button(
"Left,Right,Up,Down" //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Paintbox_2, C_Paintbox.M_New_paintbox(THIS.hard_link, "PAINTBOX_2", "").Obj);
THIS.hard_link.Obj.F_Paintbox_2.Ref_dec_hard();

THIS.hard_link.Obj.F_Paintbox_2.Obj.Do.M_Set_height(
10D //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Label_iterations, C_Label.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.write.F_Label_iterations.Obj.write).F_Form_, THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_iterations.Obj.write.F_Alias = "LABEL_ITERATIONS";
THIS.hard_link.Obj.F_Label_iterations.Obj.Do.CONSTRUCT();

THIS.hard_link.Obj.F_Label_iterations.Obj.Do.M_Set_text(Localize_str[7+C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]);

AL4_object.Object_assign_hard(ref THIS.Write.F_Iterations_count1, C_Edit.M_New_edit(THIS.hard_link, "ITERATIONS_COUNT1").Obj);
THIS.hard_link.Obj.F_Iterations_count1.Ref_dec_hard();

// The default is a single string of space-separated tokens, set as the field's text.
THIS.hard_link.Obj.F_Iterations_count1.Obj.Do.M_Set_text(
"26 1 1 ^2 3 2 3 8 *2.5 13" //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Label_View_transparent, C_Label.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Control)THIS.hard_link.Obj.write.F_Label_View_transparent.Obj.write).F_Form_, THIS.hard_link.Obj);
THIS.hard_link.Obj.F_Label_View_transparent.Obj.write.F_Alias = "LABEL_VIEW_TRANSPARENT";
THIS.hard_link.Obj.F_Label_View_transparent.Obj.Do.CONSTRUCT();

THIS.hard_link.Obj.F_Label_View_transparent.Obj.Do.M_Set_text(Localize_str[8+C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]);

AL4_object.Object_assign_hard(ref THIS.Write.F_Transparency_percents, C_Edit.M_New_edit(THIS.hard_link, "TRANSPARENCY_PERCENTS").Obj);
THIS.hard_link.Obj.F_Transparency_percents.Ref_dec_hard();

// The transparency percentage starts at "0". The 18 by 18 turtle button below is placed right
// after this field.
THIS.hard_link.Obj.F_Transparency_percents.Obj.Do.M_Set_text(
"0" //0
);

AL4_object.Object_assign_hard(ref THIS.Write.F_Transparency_on_off, C_Paint_turtle.M_New_paint_turtle_button(THIS.hard_link, "TRANSPARENCY_ON_OFF", "20LD40B20LL40R30B80BLU60D (20R5R8)4").Obj);
THIS.hard_link.Obj.F_Transparency_on_off.Ref_dec_hard();

THIS.hard_link.Obj.F_Transparency_on_off.Obj.Do.M_Set_width(
18D //0
);

THIS.hard_link.Obj.F_Transparency_on_off.Obj.Do.M_Set_height(
18D //0
);

// The checkbox text comes from localized offset 9.
AL4_object.Object_assign_hard(ref THIS.Write.F_Scale_transparent, C_Checkbox.M_New_checkbox(THIS.hard_link, "SCALE_TRANSPARENT", Localize_str[9+C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]).Obj);
THIS.hard_link.Obj.F_Scale_transparent.Ref_dec_hard();

AL4_object.Object_assign_hard(ref THIS.Write.F_Progress_1, C_Progress.M_New_progress(THIS.hard_link, "PROGRESS_1").Obj);
THIS.hard_link.Obj.F_Progress_1.Ref_dec_hard();

// The hints paintbox is anchored to the bottom and given a height of 38. It is the last child
// control created.
AL4_object.Object_assign_hard(ref THIS.Write.F_P_Hints, C_Paintbox.M_New_paintbox(THIS.hard_link, "P_HINTS", "").Obj);
THIS.hard_link.Obj.F_P_Hints.Ref_dec_hard();

THIS.hard_link.Obj.F_P_Hints.Obj.Do.M_Set_anchor_bottom(
true //0
);

THIS.hard_link.Obj.F_P_Hints.Obj.Do.M_Set_height(
38D //0
);


// The form size is set only after all children exist. The arguments are 300, 0 and an integer 0.
THIS.Do.M_Set_size(
300D //0
,0D //1
,(int)(0) //2
);

// The caption uses localized offset 10, the last of the eleven entries.
THIS.Do.M_Set_caption(Localize_str[10+C_Stamp_parameters.First_localize_item_C_Stamp_parameters+0]);

// M_after_CONSTRUCT runs after all children and the caption are set, and still inside the
// F_in_construct window.
THIS.Do.M_after_CONSTRUCT();

} finally {
// This restores the saved flag even when a child's construction throws, before the outer catch
// blocks see the exception.
THIS.hard_link.Obj.write.F_in_construct = old_in_construct;
}
} catch (OutOfMemoryException E) {
// The counter still includes this call's increment here. A call that started with the counter at 0
// sees 1, reports the error through Any_exception and returns normally. A nested call sees 2 or
// more, reports and rethrows to the enclosing CONSTRUCT.
Any_exception(E);
if (AL4_system.Recursion_counter > 1) {throw;};
return;
} catch(TooDeepRecursionException E) {
// This handles a too-deep recursion thrown by a nested CONSTRUCT. It follows the same rule as
// above: report, then rethrow only if this call is itself nested.
Any_exception(E);
if (AL4_system.Recursion_counter > 1) {throw;};
return;
} finally { Recursion_counter-=1; St_sizes_col1.Discard_struct(); }
}
}
#endregion Methods_C_Stamp_parameters

//NAMESPACE_END(EvviTor)

} //Close namespace EvviTor
