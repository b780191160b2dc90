/*
 * Wraps a platform file dialog as a control object. C_Dialog_file holds the dialog settings and
 * the result fields, and Methods_C_Dialog_file, reached through Do, carries its behaviour.
 * M_New_dialog_open and M_New_dialog_save link the owning form, fix F_Save_dialog and run
 * CONSTRUCT. M_create_control turns that flag into a handle, and M_Select_file shows the dialog
 * through C_AL4_file_dialog. init_class_C_Dialog_file must run before any factory, because the
 * factories and THIS start from NoneObj_C_Dialog_file, whose methods are replaced by the
 * do-nothing Noneclass_C_Dialog_file.
 */
namespace EvviTor
{
/*------------------------------------------------------------------------------------
class Methods_C_Dialog_file
------------------------------------------------------------------------------------*/
public class Methods_C_Dialog_file : Methods_C_Control
{
/// <summary>
/// Falls back to the shared NONE object when no instance is bound, so calls through an unbound
/// method object read NONE fields instead of failing on null.
/// </summary>
public C_Dialog_file THIS
{
get
  {
    if(This_obj == null){return C_Dialog_file.NoneObj_C_Dialog_file;}
    return (C_Dialog_file)This_obj;
  }
}
public Methods_C_Dialog_file( C_Dialog_file obj_this ){This_obj = obj_this;}
public Methods_C_Dialog_file(){}
/* METHODS */

public override bool M_visual()
{
// Recursion guard: the depth check throws before the counter is raised, so the exception lands in
// the caller's catch. Each catch reports it and rethrows while an outer guarded call is still
// active (counter above 1), and only the outermost one swallows it and returns a default. The
// finally lowers the counter on every exit path.
if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep){throw new AL4.TooDeepRecursionException();}
AL4.AL4_system.Recursion_counter++;
try  {
bool Result = false;

// The result is always false for a file dialog object.
Result = false;
return Result;
} // try
catch(AL4.TooDeepRecursionException RecEx_obj)
  {
  AL4.AL4_system.Any_exception(RecEx_obj);
  if(AL4.AL4_system.Recursion_counter > 1){throw;}
  return false;
  }
finally { AL4.AL4_system.Recursion_counter--; }
}//------------------------------------------------------------------------------------

public override void M_create_control()
{
if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep){throw new AL4.TooDeepRecursionException();}
AL4.AL4_system.Recursion_counter++;
 // F_Save_dialog is passed on here to choose the dialog kind. Writes go through .write, so on the
 // NONE object they land in the dummy instead.
 try {

((C_Control)THIS.hard_link.Obj.write).F_Handle = C_AL4_file_dialog.M_Create_file_dialog(THIS.hard_link,((C_Dialog_file)THIS.hard_link.Obj).F_Save_dialog);
} // try
catch(AL4.TooDeepRecursionException RecEx_obj)
  {
  AL4.AL4_system.Any_exception(RecEx_obj);
  if(AL4.AL4_system.Recursion_counter > 1){throw;}
  return;
  }
finally { AL4.AL4_system.Recursion_counter--; }
}//------------------------------------------------------------------------------------

public virtual bool M_Select_file()
{
bool Result = false;
// A non-empty start path is normalized first: M_Replace_all collapses doubled path separators into
// one, then M_Trailing_slash is applied. An empty path is passed on untouched.
if(!"".Equals(((C_Dialog_file)THIS.hard_link.Obj).F_Initial_path))
  {
  ((C_Dialog_file)THIS.hard_link.Obj.write).F_Initial_path = C_String_functions.M_Replace_all(((C_Dialog_file)THIS.hard_link.Obj).F_Initial_path,C_String_functions.M_Path_sep() + C_String_functions.M_Path_sep(),C_String_functions.M_Path_sep());
  ((C_Dialog_file)THIS.hard_link.Obj.write).F_Initial_path = C_String_functions.M_Trailing_slash(((C_Dialog_file)THIS.hard_link.Obj).F_Initial_path);
  }
// Saves the form's current F_sender_ in a hard reference. Whatever the dialog's handling stores
// there, the finally puts the previous sender back once the dialog returns or throws.
AL4.Ref_obj Sender_hard = C_Control.NoneObj_C_Control.hard_link;
AL4.AL4_object.Object_assign_hard(ref Sender_hard,((C_Form)((C_Dialog_file)THIS.hard_link.Obj).F_Form_.Obj).F_sender_.Obj);
// The result of M_Show_file_dialog is returned as is, and this method has no recursion guard.
try{Result = C_AL4_file_dialog.M_Show_file_dialog(THIS.hard_link);
}finally{ AL4.AL4_object.Object_assign_weak(ref ((C_Form)((C_Dialog_file)THIS.hard_link.Obj).F_Form_.Obj.write).F_sender_,Sender_hard.Obj); }

return Result;
}//------------------------------------------------------------------------------------

public override AL4.Ref_obj M_Bounds()
{
if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep){throw new AL4.TooDeepRecursionException();}
AL4.AL4_system.Recursion_counter++;
// On the normal path the answer is this fresh rect from St_rect.New; only the recursion catch
// returns the shared NONE rect instead.
AL4.Ref_obj Local_none_rect = C_Geometry.St_rect.New();
 try {


return Local_none_rect;
} // try
catch(AL4.TooDeepRecursionException RecEx_obj)
  {
  AL4.AL4_system.Any_exception(RecEx_obj);
  if(AL4.AL4_system.Recursion_counter > 1){throw;}
  return C_Geometry.St_rect.NoneObj_St_rect.hard_link;
  }
finally { AL4.AL4_system.Recursion_counter--; }
}//------------------------------------------------------------------------------------

} // class Methods_C_Dialog_file

/**************************************************************************************
class C_Dialog_file (File dialog)
**************************************************************************************/
public class C_Dialog_file : C_Control
{
public static int First_localize_item_C_Dialog_file;
public static C_Dialog_file NoneObj_C_Dialog_file;
public static C_Dialog_file DummyObj_C_Dialog_file;
public static AL4.FixAStr DATA;
/// <summary>
/// The hard link starts with count 0 and the weak link with 1. Write points the object at itself,
/// and the method object is rebound to the weak link's object before both field initializers run.
/// </summary>
public static AL4.Ref_obj New()
{
C_Dialog_file Result= new C_Dialog_file();
Result.hard_link = new AL4.Ref_obj(Result,0);
Result.weak_link = new AL4.Ref_obj(Result,1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
  Do_init_fields_simple(Result);
  Do_init_fields_not_simple(Result);
return Result.hard_link;
}


//-------------------------------------------------------------------------------------------
public static void Do_init_fields_simple(C_Dialog_file Result)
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
  // Open dialog by default; only M_New_dialog_save sets it to true.
  Result.F_Save_dialog = false;
  Result.F_Title = "";
  Result.F_Initial_path = "";
  Result.F_Default_ext = "";
  Result.F_Filter = "";
  Result.F_Filename = "";
  Result.F_Multiselect = false;
}//------------------------------------------------------------------------------------


//-------------------------------------------------------------------------------------------
public static void Do_init_fields_not_simple(C_Dialog_file Result)
{
  // F_Form_ starts at the NONE form link rather than null, so F_Form_.Obj can be read before a
  // form is linked.
  Result.F_Form_ = C_Form.NoneObj_C_Form.hard_link;
  Result.F_local_bounds = C_Geometry.St_rect.New();
}//------------------------------------------------------------------------------------
//===========================================================================================

public static AL4.Ref_obj New_nofields()
{
// Skips both field initializers; init_class_C_Dialog_file uses it to build the NONE and dummy
// objects.
C_Dialog_file Result= new C_Dialog_file();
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



public static void init_class_C_Dialog_file()
{
// Order matters. NONE is created first, its hard link count is set to -1 and it is flagged. The
// dummy then becomes NONE's write target, so writes made through NONE.write change the dummy and
// leave NONE unchanged. Last, both get Noneclass method objects.
NoneObj_C_Dialog_file = (C_Dialog_file)New_nofields().Obj;
NoneObj_C_Dialog_file.hard_link.Count = -1;
NoneObj_C_Dialog_file.Is_NONE_object = true;
DummyObj_C_Dialog_file = (C_Dialog_file)New_nofields().Obj;
NoneObj_C_Dialog_file.write = DummyObj_C_Dialog_file;
NoneObj_C_Dialog_file.DO = new Noneclass_C_Dialog_file(NoneObj_C_Dialog_file);
DummyObj_C_Dialog_file.DO = new Noneclass_C_Dialog_file(DummyObj_C_Dialog_file);
}
//===========================================================================================

public override AL4.AL4_object NONE_base_obj()
{
return C_Control.NoneObj_C_Control;
}

public override AL4.Ref_obj NONE_obj_instance()
{
return NoneObj_C_Dialog_file.hard_link;
}

public C_Dialog_file Write
{
get { return(C_Dialog_file)write; }
set { write = value; }
}

public Methods_C_Dialog_file Do
{
get { return (Methods_C_Dialog_file)this.DO; }
}

public bool F_Save_dialog;
public bool F_Multiselect;
public string F_Title = ""; // ( Title of the dialog box )
public string F_Initial_path = ""; // ( Default path of the file)
public string F_Default_ext = ""; // ( Default extension of the file)
public string F_Filter = "";
public string F_Filename = ""; // ( Resulting filename)

// CONSTRUCTOR
public C_Dialog_file()
{
// Each instance gets its own method object here; New later resets its This_obj to the weak link's
// object, which is this same instance.
DO = new Methods_C_Dialog_file(this);
}

static C_Dialog_file()
{
First_localize_item_C_Dialog_file = 0;
string[] Data_items = new string[1];
Data_items[0] = "";
DATA = new AL4.FixAStr(Data_items);
}


/* static new */
// and call C_Control.Do.construct
public static AL4.Ref_obj M_New_dialog_open( AL4.Ref_obj X_F, string X_A)
{
// Starts as the NONE link and is replaced by the new object through Object_assign_hard. The form
// is linked only weakly into F_Form_, and alias and the false save flag are set before CONSTRUCT
// runs.
AL4.Ref_obj New_object_hard = NoneObj_C_Dialog_file.hard_link;
AL4.AL4_object.Object_assign_hard(ref New_object_hard,New().Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Dialog_file)New_object_hard.Obj.write).F_Form_,X_F.Obj);
((C_Dialog_file)New_object_hard.Obj.write).F_Alias = X_A;
((C_Dialog_file)New_object_hard.Obj.write).F_Save_dialog = false;
((C_Control)New_object_hard.Obj).Do.CONSTRUCT();
return New_object_hard;
}
//-------------------------------------------------------------------------------------------
// and call C_Control.Do.construct
public static AL4.Ref_obj M_New_dialog_save( AL4.Ref_obj X_F, string X_A)
{
// Same sequence as M_New_dialog_open except that F_Save_dialog is true, which M_create_control
// passes to M_Create_file_dialog.
AL4.Ref_obj New_object_hard = NoneObj_C_Dialog_file.hard_link;
AL4.AL4_object.Object_assign_hard(ref New_object_hard,New().Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Dialog_file)New_object_hard.Obj.write).F_Form_,X_F.Obj);
((C_Dialog_file)New_object_hard.Obj.write).F_Alias = X_A;
((C_Dialog_file)New_object_hard.Obj.write).F_Save_dialog = true;
((C_Control)New_object_hard.Obj).Do.CONSTRUCT();
return New_object_hard;
}
//-------------------------------------------------------------------------------------------

/* METHODS */

} // class C_Dialog_file

/// <summary>
/// Method object installed on the NONE and dummy dialogs. Every override does nothing or returns
/// false or the NONE rect, so nothing reaches C_AL4_file_dialog.
/// </summary>
public class Noneclass_C_Dialog_file : Methods_C_Dialog_file
{
public Noneclass_C_Dialog_file( C_Dialog_file obj_this ):base(obj_this){}
public override void Erase()
{
return;
} // Erase

public override bool M_visual()
{
return false;
}
public override void M_create_control()
{
return;
}

public override bool M_Select_file()
{
return false;
}
public override AL4.Ref_obj M_Bounds()
{
return C_Geometry.St_rect.NoneObj_St_rect.hard_link;
}

} // class Noneclass_C_Dialog_file

} // end namespace
