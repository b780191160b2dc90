/*
 * Wraps a platform edit box as a control. C_Edit holds the options, read-only flag, length limit
 * and password character, and Methods_C_Edit, reached through Do, turns them into calls on
 * C_AL4_form by handle. The three factories differ only in how they fill F_options and F_read_only
 * around CONSTRUCT. M_create_control passes the password character and read-only flag to
 * M_Create_edit and stores the handle that the selection and max-length methods use. Like
 * C_Dialog_file, init_class_C_Edit must run first, since every factory starts from NoneObj_C_Edit.
 */
namespace EvviTor
{
/*------------------------------------------------------------------------------------
class Methods_C_Edit
------------------------------------------------------------------------------------*/
public class Methods_C_Edit : Methods_C_Control
{
/// <summary>
/// Returns NoneObj_C_Edit when unbound, so field reads here never hit null.
/// </summary>
public C_Edit THIS
{
get
  {
    if(This_obj == null){return C_Edit.NoneObj_C_Edit;}
    return (C_Edit)This_obj;
  }
}
public Methods_C_Edit( C_Edit obj_this ){This_obj = obj_this;}
public Methods_C_Edit(){}
/* METHODS */

public override void M_create_control()
{
// Same guard as the dialog methods: it throws before the increment, reports and rethrows only
// while an outer guarded call is active, and lowers the counter in finally.
if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep){throw new AL4.TooDeepRecursionException();}
AL4.AL4_system.Recursion_counter++;
 // Marks the edit as able to anchor to the bottom before the handle exists. F_Password_char and
 // F_read_only must already be set, since they reach M_Create_edit only at this point.
 try {


((C_Control)THIS.hard_link.Obj.write).F_Can_anchor_bottom = true;
((C_Control)THIS.hard_link.Obj.write).F_Handle = C_AL4_form.M_Create_edit(THIS.hard_link,((C_Edit)THIS.hard_link.Obj).F_Password_char,((C_Edit)THIS.hard_link.Obj).F_read_only);
} // try
catch(AL4.TooDeepRecursionException RecEx_obj)
  {
  AL4.AL4_system.Any_exception(RecEx_obj);
  if(AL4.AL4_system.Recursion_counter > 1){throw;}
  return;
  }
finally { AL4.AL4_system.Recursion_counter--; }
}//------------------------------------------------------------------------------------

//-------------------------------------------------------------------------------------------
public override string M_Get_selection()
{
if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep){throw new AL4.TooDeepRecursionException();}
AL4.AL4_system.Recursion_counter++;
// Starts as an empty string, the same value the outermost recursion catch returns.
string Result="";

 try {


// Reads from the live control by F_Handle, so the answer is the control's own selection rather
// than a stored field.
Result = C_AL4_form.M_Get_edit_selection(((C_Edit)THIS.hard_link.Obj).F_Handle);

return Result;
} // try
catch(AL4.TooDeepRecursionException RecEx_obj)
  {
  AL4.AL4_system.Any_exception(RecEx_obj);
  if(AL4.AL4_system.Recursion_counter > 1){throw;}
  return ("");
  }
finally { AL4.AL4_system.Recursion_counter--; }
}//------------------------------------------------------------------------------------

//-------------------------------------------------------------------------------------------
public override void M_Replace_selection( string X_T)
{
if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep){throw new AL4.TooDeepRecursionException();}
AL4.AL4_system.Recursion_counter++;
 try {


// Pushes X_T straight to the control by handle; nothing is kept on the object.
C_AL4_form.M_Set_edit_selection(((C_Edit)THIS.hard_link.Obj).F_Handle,X_T);
} // try
catch(AL4.TooDeepRecursionException RecEx_obj)
  {
  AL4.AL4_system.Any_exception(RecEx_obj);
  if(AL4.AL4_system.Recursion_counter > 1){throw;}
  return;
  }
finally { AL4.AL4_system.Recursion_counter--; }
}//------------------------------------------------------------------------------------

//-------------------------------------------------------------------------------------------
// D Set_max_len =======
public virtual void M_Set_max_len( long X_Value)
{
((C_Edit)THIS.hard_link.Obj.write).F_Max_len = X_Value;
// The field is written before the platform call, so F_Max_len already holds X_Value whatever that
// call does. Unlike the other methods here, this one has no recursion guard.
C_AL4_form.M_Set_edit_max_len(THIS.F_Handle,X_Value);
}
//------------------------------------------------------------------------------------

} // class Methods_C_Edit

/**************************************************************************************
class C_Edit (Edit)
**************************************************************************************/
public class C_Edit : C_Control
{
public static int First_localize_item_C_Edit;
public static C_Edit NoneObj_C_Edit;
public static C_Edit DummyObj_C_Edit;
public static AL4.FixAStr DATA;
/// <summary>
/// Same construction as C_Dialog_file.New: hard link count 0, weak link 1, the object as its own
/// write target, the method object rebound, then both initializers.
/// </summary>
public static AL4.Ref_obj New()
{
C_Edit Result= new C_Edit();
Result.hard_link = new AL4.Ref_obj(Result,0);
Result.weak_link = new AL4.Ref_obj(Result,1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
  Do_init_fields_simple(Result);
  Do_init_fields_not_simple(Result);
return Result.hard_link;
}


//-------------------------------------------------------------------------------------------
public static void Do_init_fields_simple(C_Edit Result)
{
  Result.F_Alias = "";
  Result.F_Handle = 0;
  Result.F_Parent_column = "";
  Result.F_local_caption = "";
  Result.F_local_hidden = false;
  Result.F_local_disabled = false;
  Result.F_local_foreground = 0L;
  Result.F_local_background = 0L;
  Result.F_local_font_face = "";
  Result.F_local_font_size = 0D;
  Result.F_local_font_styles = "";
  Result.F_last_set_w = 0D;
  Result.F_last_set_h = 0D;
  Result.F_Can_anchor_bottom = false;
  Result.F_Anchor_bottom = false;
  Result.F_Wrap = false;
  Result.F_Foreground = -1;
  Result.F_Background = -2;
  Result.F_Custom_background = false;
  Result.F_stop_handling = false;
  Result.F_debug_suspend = 0;
  Result.F_options = "";
  Result.F_read_only = false;
  // 0 is the starting limit; M_Set_max_len is the only shown path that changes it.
  Result.F_Max_len = 0L;
  Result.F_Password_char = "";
}//------------------------------------------------------------------------------------


//-------------------------------------------------------------------------------------------
public static void Do_init_fields_not_simple(C_Edit Result)
{
  // A NONE form link instead of null, and a fresh bounds rect for each instance.
  Result.F_Form_ = C_Form.NoneObj_C_Form.hard_link;
  Result.F_local_bounds = C_Geometry.St_rect.New();
}//------------------------------------------------------------------------------------
//===========================================================================================

public static AL4.Ref_obj New_nofields()
{
C_Edit Result= new C_Edit();
Result.hard_link = new AL4.Ref_obj(Result,2);
Result.weak_link = new AL4.Ref_obj(Result,1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
return Result.hard_link;
}


public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
{
AL4.Ref_obj result = New();
result.Obj.Owned_by(owner);
return result;
}



public static void init_class_C_Edit()
{
// Builds NONE and dummy the same way as the dialog class. Writes through NONE go to the dummy, and
// both use Noneclass_C_Edit, so their methods are no-ops.
NoneObj_C_Edit = (C_Edit)New_nofields().Obj;
NoneObj_C_Edit.hard_link.Count = -1;
NoneObj_C_Edit.Is_NONE_object = true;
DummyObj_C_Edit = (C_Edit)New_nofields().Obj;
NoneObj_C_Edit.write = DummyObj_C_Edit;
NoneObj_C_Edit.DO = new Noneclass_C_Edit(NoneObj_C_Edit);
DummyObj_C_Edit.DO = new Noneclass_C_Edit(DummyObj_C_Edit);
}
//===========================================================================================

public override AL4.AL4_object NONE_base_obj()
{
return C_Control.NoneObj_C_Control;
}

public override AL4.Ref_obj NONE_obj_instance()
{
return NoneObj_C_Edit.hard_link;
}

public C_Edit Write
{
get { return(C_Edit)write; }
set { write = value; }
}

public Methods_C_Edit Do
{
get { return (Methods_C_Edit)this.DO; }
}

/// <summary>
/// Option letters. M_New_text_edit treats any capital R as read-only; the other factories store
/// "Suggestions" or leave it empty.
/// </summary>
public string F_options = "";
public bool F_read_only;
public long F_Max_len;
public string F_Password_char = "";

// CONSTRUCTOR
public C_Edit()
{
DO = new Methods_C_Edit(this);
}

static C_Edit()
{
First_localize_item_C_Edit = 0;
string[] Data_items = new string[1];
Data_items[0] = "";
DATA = new AL4.FixAStr(Data_items);
}

/* static new */

public static AL4.Ref_obj M_New_edit( AL4.Ref_obj X_Parent, string X_Alias)
{
// Uses the "Suggestions" option and leaves F_read_only false from initialization.
AL4.Ref_obj Result = NoneObj_C_Edit.hard_link;
AL4.AL4_object.Object_assign_hard(ref Result,New().Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Edit)Result.Obj.write).F_Form_,X_Parent.Obj);
((C_Edit)Result.Obj.write).F_Alias = X_Alias;
((C_Edit)Result.Obj.write).F_options = "Suggestions";
((C_Control)Result.Obj).Do.CONSTRUCT();
return Result;
}
//-------------------------------------------------------------------------------------------

public static AL4.Ref_obj M_New_text_edit( AL4.Ref_obj X_Parent, string X_Alias, string X_Options)
{
// Read-only is derived from the options: "R" or "RW" gives true, "" or "w" gives false. The
// "R".Length operand is always true, so only IndexOf decides.
AL4.Ref_obj Result = NoneObj_C_Edit.hard_link;
AL4.AL4_object.Object_assign_hard(ref Result,New().Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Edit)Result.Obj.write).F_Form_,X_Parent.Obj);
((C_Edit)Result.Obj.write).F_Alias = X_Alias;
((C_Edit)Result.Obj.write).F_options = X_Options;
((C_Edit)Result.Obj.write).F_read_only = "R".Length > 0 && !(X_Options.IndexOf("R") < 0);
((C_Control)Result.Obj).Do.CONSTRUCT();
// The fallback to "Suggestions" for empty options is applied after CONSTRUCT, so construction
// itself still sees an empty F_options.
if("".Equals(X_Options)){((C_Edit)Result.Obj.write).F_options = "Suggestions";}
return Result;
}
//-------------------------------------------------------------------------------------------

public static AL4.Ref_obj M_New_read_only_edit( AL4.Ref_obj X_Parent, string X_Alias)
{
// Sets F_read_only before CONSTRUCT and leaves F_options empty, unlike the other two factories.
AL4.Ref_obj Result = NoneObj_C_Edit.hard_link;
AL4.AL4_object.Object_assign_hard(ref Result,New().Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Edit)Result.Obj.write).F_Form_,X_Parent.Obj);
((C_Edit)Result.Obj.write).F_read_only = true;
((C_Edit)Result.Obj.write).F_Alias = X_Alias;
((C_Control)Result.Obj).Do.CONSTRUCT();
return Result;
}
//-------------------------------------------------------------------------------------------

/* METHODS */

} // class C_Edit

/// <summary>
/// Do-nothing method object for NONE and dummy edits: a selection read gives an empty string, and
/// no override reaches C_AL4_form.
/// </summary>
public class Noneclass_C_Edit : Methods_C_Edit
{
public Noneclass_C_Edit( C_Edit obj_this ):base(obj_this){}
public override void Erase()
{
return;
} // Erase

public override void M_create_control()
{
return;
}
public override string M_Get_selection()
{
return ("");
}
public override void M_Replace_selection( string X_T)
{
return;
}
public override void M_Set_max_len( long X_Value)
{
return;
}

} // class Noneclass_C_Edit

} // end namespace
