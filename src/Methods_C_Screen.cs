/*
 * Methods_C_Screen holds C_Screen's behavior, and Noneclass_C_Satellite_param supplies do-nothing
 * behavior for C_Satellite_param placeholders. CONSTRUCT registers the screen with C_AL4_form.
 * M_Run chooses a main form, shows the forms and then hands control to the native loop. M_Message,
 * M_Ask and M_Menu_popup check the fake and custom switches before reaching native dialogs.
 * DESTRUCT closes the registered forms and resets the references. Fields are read through
 * THIS.hard_link.Obj but written through .write, so a write on the None screen reaches its Dummy.
 */
using System;
using System.Media;
using System.Drawing.Drawing2D;
using AL4;

namespace EvviTor{ 
/// <summary>
/// Each override does nothing; those that return a value give 0, false, an empty string, or the
/// None hard link of C_Bitmap, C_Bitmap_direct or St_satellite_param.
/// </summary>
public class Noneclass_C_Satellite_param : Methods_C_Satellite_param{
public Noneclass_C_Satellite_param(C_Satellite_param obj_this):base(obj_this){}
public override void Erase(){}
public override void M_before_CONSTRUCT(){}
public override void M_button_colors(){}
public override void M_after_CONSTRUCT(){}
public override void M_fill_combos(){}
public override void M_Fill_scale_rotate(){}
public override void M_moved(){}
public override void M_resize(){}
public override byte M_closing(){return 0;}
public override void M_selection_change(){}
public override void M_selected_satellite(){}
public override string M_hint_a(long X_i_s,bool X_set_hint){return "";}
public override void M_value_change(){}
public override Ref_obj M_auto_final_speed(Ref_obj X_s){return C_Satellite_param.St_satellite_param.NoneObj_St_satellite_param.hard_link;}
public override string M_After_satellite(){return "";}
public override void M_click(){}
public override string M_List_saved_positions(){return "";}
public override void M_Provide_stamp_param(){}
public override void M_Auto_stamp(){}
public override string M_caption_loc(){return "";}
public override void M_mouse_down(){}
public override void M_mouse_move(){}
public override void M_Copy_params_same_spiral(){}
public override void M_Change_hint(){}
public override void M_mouse_up(){}
public override void M_copy_to_table(){}
public override void M_paste_from_table(){}
public override void M_Show_transform_model(){}
public override void M_do_mirroring(){}
public override void M_menu_item(){}
public override void M_timer(){}
public override byte M_key_down(){return 0;}
public override void M_Undo(){}
public override void M_Redo(){}
public override Ref_obj M_draw_to(Ref_obj X_to){return C_Bitmap.NoneObj_C_Bitmap.hard_link;}
public override bool M_disabled(){return false;}
public override bool M_hidden_control(){return false;}
public override void M_Go_to_prev_image(){}
public override void M_Go_to_next_image(){}
public override void M_Go_to_another_image(){}
public override void M_Delete_current_image(){}
public override void M_Exchange_img(long X_From){}
public override void M_paint(){}
public override bool M_mouse_wheel(){return false;}
public override void M_no_lines_in_odd_rows(Ref_obj X_bmp){}
public override void M_no_lines_in_even_rows(Ref_obj X_bmp){}
public override void M_no_lines_in_odd_cols(Ref_obj X_bmp){}
public override void M_no_lines_in_even_cols(Ref_obj X_bmp){}
public override Ref_obj M_double_all_rows_with_no_lines_rows(Ref_obj X_bmp){return C_Bitmap.NoneObj_C_Bitmap.hard_link;}
public override Ref_obj M_gradient_lines_shot(Ref_obj X_bmp,long X_direction,long X_transparency,long X_delta_tr){return C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;}
public override Ref_obj M_line_around_of_spiral(long X_points,bool X_with_lines){return C_Bitmap.NoneObj_C_Bitmap.hard_link;}
}
public class Methods_C_Screen : Methods_AL4_object{
/// <summary>
/// An unbound behavior object falls back to the None screen, whose calls do nothing.
/// </summary>
public C_Screen THIS{get{if(This_obj==null){return C_Screen.NoneObj_C_Screen;} return((C_Screen)(This_obj));}}
public Methods_C_Screen(C_Screen obj_this){This_obj=obj_this;}
public Methods_C_Screen(){}
public override void CONSTRUCT(){base.CONSTRUCT();
C_AL4_form.M_Screen_created(THIS.hard_link);
}
public override void DESTRUCT(){long I=0;Ref_obj Temp_F=C_Form.NoneObj_C_Form.hard_link;
try{
I=(((C_Screen)(THIS.hard_link.Obj)).F_All_forms.Count)-(1);
for(long I_fin= 0-1,I_step=-1;I>I_fin;I+=I_step){
AL4_object.Object_assign_hard(ref Temp_F,((C_Screen)(THIS.hard_link.Obj)).F_All_forms.get_obj((int)(I)).Obj);
((C_Screen)(THIS.hard_link.Obj)).F_All_forms.Delete((int)(I));
((C_Form)(Temp_F.Obj)).Do.M_Close();}
}finally{
// These steps run even if a form's close throws: the list is emptied, both form links return to
// None and the long operation is released before the base destruction.
Temp_F.Ref_dec_hard();
THIS.F_All_forms.Clear();
AL4_object.Object_assign_weak(ref THIS.F_Main_form_,C_Form.NoneObj_C_Form);
AL4_object.Object_assign_weak(ref THIS.F_Form_operation_,C_Form.NoneObj_C_Form);
AL4_object.Object_assign_hard(ref THIS.F_long_operation_internal,C_Long_operation.NoneObj_C_Long_operation);
base.DESTRUCT();}
}
public virtual void M_Set_main_form(Ref_obj X_Value){
// The main form is held weakly, and its F_Handle is then passed to the native layer.
AL4_object.Object_assign_weak(ref ((C_Screen)(THIS.hard_link.Obj.write)).F_Main_form_,X_Value.Obj);
C_AL4_form.M_Set_main_form_handle(((C_Form)(((C_Screen)(THIS.hard_link.Obj)).F_Main_form_.Obj)).F_Handle);}
public virtual void M_Run(Ref_obj X_Form_main){
Ref_obj F=C_Form.NoneObj_C_Form.hard_link;
try{
// A form passed in replaces the current main form; without one and with no main form set, the
// first registered form becomes the main form.
if(AL4_system.Is_none(X_Form_main)==false){THIS.Do.M_Set_main_form(X_Form_main);}
if(AL4_system.Is_none(((C_Screen)(THIS.hard_link.Obj)).F_Main_form_)== true){THIS.Do.M_Set_main_form(((C_Screen)(THIS.hard_link.Obj)).F_All_forms.get_obj(0));}
// Non-hidden forms are shown here only on non-mobile screens.
if(C_AL4_form.M_Is_mobile_screen() == false){
for(long I=0,I_fin= ((C_Screen)(THIS.hard_link.Obj)).F_All_forms.Count;I<I_fin;I++){
AL4_object.Object_assign_hard(ref F,((C_Screen)(THIS.hard_link.Obj)).F_All_forms.get_obj((int)(I)).Obj);
if(((C_Form)(F.Obj)).Do.M_Hidden() == false){
((C_Form)(F.Obj)).Do.M_Show();}
}
}
// If the main form has already closed, the native loop is never entered.
if(((C_Form)(((C_Screen)(THIS.hard_link.Obj)).F_Main_form_.Obj)).F_Closed == true){return;}
C_AL4_form.M_Run_screen_forms(THIS.hard_link);
}finally{
F.Ref_dec_hard();
}
}
public virtual void M_Form_destroyed(Ref_obj X_F){
// Forms that are not in the list are ignored, so a repeated notice has no effect.
if(((C_Screen)(THIS.hard_link.Obj)).F_All_forms.IndexOf(X_F) < (0)){return;}
((C_Screen)(THIS.hard_link.Obj)).F_All_forms.Remove(X_F);}
/// <summary>
/// The call is forwarded to the long-operation object of F_Form_operation_; if no form was set,
/// that is the None form.
/// </summary>
public virtual void M_In_progress(string X_Stage,double X_Percent){
((C_Long_operation)(((C_Form)(((C_Screen)(THIS.hard_link.Obj)).F_Form_operation_.Obj)).Do.M_Long_operation().Obj)).Do.M_in_progress(X_Stage,X_Percent);}
public virtual void M_Message(Ref_obj X_Form_parent,string X_Text){
if(((C_Screen)(THIS.hard_link.Obj)).F_Fake_answer == true){return;}
if(((C_Screen)(THIS.hard_link.Obj)).F_Custom_messages == true){
// Custom messages use the same C_Form.M_do_ask as M_Ask, passing false where M_Ask passes true.
C_Form.M_do_ask(X_Form_parent,X_Text,false);}else{
C_AL4_form.M_Show_message(((C_Form)(X_Form_parent.Obj)).F_Handle,X_Text);}}
public virtual bool M_Ask(Ref_obj X_Form_parent,string X_A){
bool Result=false;
if(((C_Screen)(THIS.hard_link.Obj)).F_Fake_answer == true){
// F_Fake_answer takes priority over F_Custom_messages, and no dialog appears.
Result=((C_Screen)(THIS.hard_link.Obj)).F_Answer_default;return Result;}
if(((C_Screen)(THIS.hard_link.Obj)).F_Custom_messages == true){
Result=C_Form.M_do_ask(X_Form_parent,X_A,true);}else{
Result=C_AL4_form.M_Message_box_yes_no(((C_Form)(X_Form_parent.Obj)).F_Handle,X_A);
}
return Result;
}
public virtual void M_Menu_popup(Ref_obj X_Form_parent,string X_Menu_def){
// With a fake menu, X_Menu_def is ignored: the form's alias is swapped for F_Fake_menu,
// M_menu_item runs, and the saved alias is restored even if the handler throws.
if("".Equals(((C_Screen)(THIS.hard_link.Obj)).F_Fake_menu) == false){string Save=((C_Form)(X_Form_parent.Obj)).F_menu_alias;
try{
((C_Form)(((C_Form)(X_Form_parent.Obj.write)))).F_menu_alias=((C_Screen)(THIS.hard_link.Obj)).F_Fake_menu;
((C_Form)(X_Form_parent.Obj)).Do.M_menu_item();
}finally{
((C_Form)(((C_Form)(X_Form_parent.Obj.write)))).F_menu_alias=Save;}}else{
C_AL4_form.M_Popup_menu(X_Form_parent,X_Menu_def);}}
}
}
