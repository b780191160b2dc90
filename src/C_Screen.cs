/*
 * C_Screen is the reference-counted application object that keeps the program's forms and the
 * switches governing messages, questions and popup menus. New builds an instance with a hard and a
 * weak link, binds its Methods_C_Screen behavior object and sets every reference field to a
 * placeholder form or long operation. init_class_C_Screen builds the None and Dummy placeholders,
 * whose Noneclass behavior turns each overridden call into a no-op. The static members pass
 * monitor and user-activity queries straight to C_AL4_form.
 */
using System.Media;
using System.Drawing.Drawing2D;
using AL4;

namespace EvviTor{
/// <summary>
/// Holds every form made before it runs by hard reference, plus weak references to the main form and the form that
/// reports progress.
/// </summary>
public class C_Screen : AL4_object{
/// <summary>
/// Later code shows every form in this list that is not hidden, closes them from last to first on
/// destruction, and removes a form when it reports being destroyed.
/// </summary>
public DynAObjHard F_All_forms;
public Ref_obj F_Main_form_;
public string F_Default_font_face="";
public double F_Default_font_size;
public bool F_In_menu;
public Ref_obj F_Form_operation_;
public Ref_obj F_long_operation_internal;
/// <summary>
/// When true, M_Message shows nothing and M_Ask returns F_Answer_default without prompting.
/// </summary>
public bool F_Fake_answer;
public bool F_Answer_default;
/// <summary>
/// When true, messages and questions go through C_Form.M_do_ask instead of the native message
/// boxes.
/// </summary>
public bool F_Custom_messages;
/// <summary>
/// A non-empty value makes M_Menu_popup run the form's menu handler under this alias instead of
/// showing a menu.
/// </summary>
public string F_Fake_menu="";

public static int First_localize_item_C_Screen;
public static C_Screen NoneObj_C_Screen;
public static C_Screen DummyObj_C_Screen;

public C_Screen() {
 DO = new Methods_C_Screen(this);
}

/// <summary>
/// The hard link gets tag 0 and the weak link tag 1, and the behavior object is bound through the
/// weak link. Simple fields are set before reference fields, and the hard link is returned.
/// </summary>
public static Ref_obj New() { C_Screen Result = new C_Screen();
 Result.hard_link = new Ref_obj(Result, 0);
 Result.weak_link = new Ref_obj(Result, 1);
 Result.Write = Result;
 Result.Do.This_obj = Result.weak_link.Obj;
 Do_init_fields_simple(Result);
 Do_init_fields_not_simple(Result);

 return Result.hard_link;
}
public static void Do_init_fields_simple(C_Screen Result) {
Result.F_Default_font_size=0.0;
Result.F_Default_font_face="";
Result.F_In_menu=false;
Result.F_Fake_answer=false;
Result.F_Answer_default=false;
Result.F_Custom_messages=false;
Result.F_Fake_menu="";
}
public static void Do_init_fields_not_simple(C_Screen Result) {
// This reads C_Form.NoneObj_C_Form and C_Long_operation.NoneObj_C_Long_operation, so both classes
// must already be initialized.
Result.F_All_forms=new DynAObjHard(C_Form.NoneObj_C_Form.hard_link);
Result.F_Main_form_=C_Form.NoneObj_C_Form.hard_link;
Result.F_Form_operation_=C_Form.NoneObj_C_Form.hard_link;
Result.F_long_operation_internal=C_Long_operation.NoneObj_C_Long_operation.hard_link;
}

/// <summary>
/// Field initialization is skipped and the hard link gets tag 2; init_class_C_Screen builds its
/// placeholders this way.
/// </summary>
public static Ref_obj New_nofields() { C_Screen Result = new C_Screen();
 Result.hard_link = new Ref_obj(Result, 2);
 Result.weak_link = new Ref_obj(Result, 1);
 Result.Write = Result;
 Result.Do.This_obj = Result.weak_link.Obj;
 return Result.hard_link;
}

public static Ref_obj New_owned(Ref_obj owner) { Ref_obj Result = New();
 Result.Obj.Owned_by(owner);
 return Result;
}

public static void init_class_C_Screen() {
 NoneObj_C_Screen = (C_Screen)New_nofields().Obj;
 // A hard count of -1 marks the None object, and because its write target is the Dummy object,
 // writes made through Write land on Dummy.
 NoneObj_C_Screen.hard_link.Count = -1;
 NoneObj_C_Screen.Is_NONE_object = true;

 DummyObj_C_Screen = (C_Screen)New_nofields().Obj;
 NoneObj_C_Screen.write = DummyObj_C_Screen;

 NoneObj_C_Screen.DO = new Noneclass_C_Screen(NoneObj_C_Screen);
 DummyObj_C_Screen.DO = new Noneclass_C_Screen(DummyObj_C_Screen);
}

public override AL4_object NONE_base_obj() {
 return null;
}

public override Ref_obj NONE_obj_instance() {
 return NoneObj_C_Screen.hard_link;
}

public Methods_C_Screen Do { get { return (Methods_C_Screen)DO; } }
public C_Screen Write {
get { return (C_Screen)write; }set { write = value; } }

public static void M_List_monitors(){
C_AL4_form.M_List_screen_monitors(0);
}
public static long M_Count_monitors(){
long Result=0;
Result=C_AL4_form.M_Count_screen_monitors(0);
return Result;
}
public static Ref_obj M_Monitor(long X_Index){
Ref_obj Result=C_Geometry.St_rect.New();
// Result starts as a new rect, is pointed at the object returned for screen 0 and this index, and
// one hard reference is released before returning.
AL4_object.Object_assign_hard(ref Result,C_AL4_form.M_Get_screen_monitor(0,X_Index).Obj);
Result.Ref_dec_hard();
return Result;
}
public static Ref_obj M_Last_time(){
// Result is first set to the None date-time, then replaced by a new date-time whose f_dt receives
// the raw activity value.
Ref_obj Result=C_Date_time.St_date_time.New();
double Activity=0.0;
AL4_object.Object_assign_hard(ref Result,C_Date_time.St_date_time.NoneObj_St_date_time.hard_link.Obj);
Activity=C_AL4_form.M_get_Last_time_activity();
AL4_object.Object_assign_hard(ref Result,C_Date_time.St_date_time.New().Obj);
((C_Date_time.St_date_time)(Result.Obj.write)).f_dt=Activity;
return Result;
}
public static void M_Last_time_set(){
C_AL4_form.M_do_Last_time_set();
}

public static FixAStr DATA=new FixAStr(new string[]{
""});
static C_Screen() {
   First_localize_item_C_Screen = 0;
}
}
public class Noneclass_C_Screen : Methods_C_Screen{
public Noneclass_C_Screen(C_Screen obj_this):base(obj_this){}
public override void Erase(){}
public override void M_Set_main_form(Ref_obj X_Value){}
public override void M_Run(Ref_obj X_Form_main){}
public override void M_Form_destroyed(Ref_obj X_F){}
public override void M_In_progress(string X_Stage,double X_Percent){}
public override void M_Message(Ref_obj X_Form_parent,string X_Text){}
public override bool M_Ask(Ref_obj X_Form_parent,string X_A){return false;}
public override void M_Menu_popup(Ref_obj X_Form_parent,string X_Menu_def){}
}
}
