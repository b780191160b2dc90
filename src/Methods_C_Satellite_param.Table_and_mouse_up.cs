using System;
using System.Windows.Forms;
using AL4;

namespace EvviTor
{
public partial class Methods_C_Satellite_param: Methods_C_Form_common
{
#if PIECE_COPY_OF_THIS
public new C_Satellite_param THIS
{
    get
    {
        return __THIS == null ? null : ((C_Satellite_param)__THIS);
    }
}
#endif
public override void M_mouse_up()
{
// Every call is counted against the shared recursion limit, and the counter is always decremented
// in the finally block, even on early return.
if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
AL4_system.Recursion_counter ++;
try
{
// Re-entrancy guard: a mouse-up that arrives while one is already being processed is ignored.
if (((C_Satellite_param)THIS.hard_link.Obj).F_processing_mouse)
    {
    return ;
    }
// The previous flag is saved so the finally block restores it rather than forcing false, which
// keeps nesting intact.
bool processing_mouse_before = ((C_Satellite_param)THIS.hard_link.Obj).F_processing_mouse;
try
{
((C_Satellite_param)THIS.hard_link.Obj.write).F_processing_mouse = true;
if(!AL4_system.Not_none(((C_Satellite_param)THIS.hard_link.Obj).F_editing))
    {
    }
else
    {
    // Reads the edited value only when an edit box is active; an empty or non-numeric text goes
    // through C_Mathematics.M_Real as is, with no guard here.
    double val = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_editing.Obj).Do.M_Text());
    if (((C_Satellite_param)THIS.hard_link.Obj).F_is_0_360)
        {
        // Maps an angle from the 0..360 range onto -180..180. Example: 270 becomes -90, and 180
        // becomes -180. A value below -180, such as -200, is raised to 160. Only one step is
        // applied each way, so inputs beyond ±540 stay outside the range.
        if (val >= 180)
            {
            val = val - 360;
            }
        if (val < -180)
            {
            val = val + 360;
            }
        ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_editing.Obj).Do.M_Set_text(AL4_system.Str((double)Math.Truncate(val)));
        }
    }
// Dragging ends on any release, and the main window's left-button state is cleared to match.
AL4_object.Object_assign_hard(ref ((C_Satellite_param)THIS.hard_link.Obj.write).F_dragging, C_Label.NoneObj_C_Label.hard_link.Obj);
((C_Satellite_param)THIS.hard_link.Obj.write).F_need_invalidate = true;
((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_lmb_down = false;
// Releasing over one of these labels shows the hint for the satellite chosen in the combo and ends
// editing; any other sender only refreshes the hint.
if (AL4_system.ArrayContains(new string[] {"LABELHINT1", "PERIOD_ROT", "ECCENTRICITY", "MASS_BH" }, THIS.Do.M_sender_alias()))
    {
    THIS.Do.M_hint_a(((C_Combo)((C_Satellite_param)THIS.hard_link.Obj).F_Satellite_num.Obj).Do.M_Current(), true);
    //editing = none
    AL4_object.Object_assign_hard(ref ((C_Satellite_param)THIS.hard_link.Obj.write).F_editing, C_Edit.NoneObj_C_Edit.hard_link.Obj);
    }
else
    {
    THIS.Do.M_Change_hint();
    }
((C_Button)((C_Satellite_param)THIS.hard_link.Obj).F_Load_under_image.Obj).Do.M_Set_background(((uint)255 << 24) + ((uint)0 << 16) + ((uint)255 << 8) + 255);
((C_Button)((C_Satellite_param)THIS.hard_link.Obj).F_Load_under_image.Obj).Do.M_Set_foreground(((uint)255 << 24) + ((uint)0 << 16) + ((uint)128 << 8) + 0);
((C_Button)((C_Satellite_param)THIS.hard_link.Obj).F_Make_screenshot.Obj).Do.M_Set_background(((uint)255 << 24) + ((uint)0 << 16) + ((uint)255 << 8) + 0);
}
finally {((C_Satellite_param)THIS.hard_link.Obj.write).F_processing_mouse = processing_mouse_before;}
}
catch (TooDeepRecursionException e_TooDeepRecursionException)
    {
    AL4_system.Any_exception(e_TooDeepRecursionException);
    // Only the outermost call swallows the error after reporting it; nested calls rethrow so the
    // whole chain unwinds.
    if (AL4_system.Recursion_counter > 1) throw;
    
    return;
    }
finally
    {
    AL4_system.Recursion_counter --;
    }
}
/// <summary>
/// Builds a tab-separated table, one row per parameter and one column per satellite, and puts it on
/// the clipboard. The row order here must match the row indices read by M_paste_from_table.
/// </summary>
public virtual void M_copy_to_table()
{
DynAStr lines = new DynAStr( );
DynAStr index = new DynAStr( );
long j = 0;
string s = "";
string r = "";
string r2 = "";
string clip = "";
try
{
lines.Add("Parameter \\ Satellite");
lines.Add("Period");
lines.Add("e");
lines.Add("v1");
lines.Add("v2");
lines.Add("d1");
lines.Add("d2");
lines.Add("cone");
lines.Add("Rot projection");
lines.Add("Inclination");
lines.Add("Starting angle");
lines.Add("a");
lines.Add("q");
// Fills index with the satellite numbers allowed by the filter text; the numbers are 1-based
// strings, hence j + 1 below.
index.Delete_range(0, int.MaxValue);
((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Get_filters(index, ((C_Edit)((C_Satellite_param)THIS.hard_link.Obj).F_Filter_sat.Obj).Do.M_Text());
long last_satellite = ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count - 1;
for (j = 0;j <= last_satellite; j++)
    {
    if (((C_Satellite_param)THIS.hard_link.Obj).F_Enable_filtering ==  false || index.IndexOf(AL4_system.Str(j + 1)) >= 0)
        {
        // A satellite with an empty name is headed by its 1-based number instead.
        if ("".Equals(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_Name) ==  false)
            {
            lines.set_str(0, lines.get_str(0) + '\t' + ((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_Name);
            }
        else
            {
            lines.set_str(0, lines.get_str(0) + '\t' + AL4_system.Str(j + 1));
            }
        lines.set_str(1, lines.get_str(1) + '\t' + AL4_system.Str(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_Period));
        lines.set_str(2, lines.get_str(2) + '\t' + AL4_system.Str(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_Eccentricity));
        lines.set_str(3, lines.get_str(3) + '\t' + AL4_system.Str(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_SpeedK));
        lines.set_str(4, lines.get_str(4) + '\t' + AL4_system.Str(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_FinalK));
        lines.set_str(5, lines.get_str(5) + '\t' + AL4_system.Str(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_Deviation));
        lines.set_str(6, lines.get_str(6) + '\t' + AL4_system.Str(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_Deviation_final));
        lines.set_str(7, lines.get_str(7) + '\t' + AL4_system.Str(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_Cone_a));
        lines.set_str(8, lines.get_str(8) + '\t' + AL4_system.Str(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_Rotate));
        lines.set_str(9, lines.get_str(9) + '\t' + AL4_system.Str(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_Inclin));
        lines.set_str(10, lines.get_str(10) + '\t' + AL4_system.Str(((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).f_StartA));
        // The a and q distances are cut out of the hint text, not taken from fields. s holds the
        // text between "a =" and "q =" with "L.Y." removed, and r2 holds the text after "q =" up
        // to "L.Y.". If the hint wording changes, these rows break.
        s = THIS.Do.M_hint_a(j, false);
        r2 = C_String_functions.M_After(s, "q =");
        r2 = C_String_functions.M_Trim(AL4_system.Substring(r2, 0, r2.IndexOf("L.Y.") - 1));
        s = C_String_functions.M_Trim(C_String_functions.M_After(AL4_system.Substring(s, 0, s.IndexOf("q =") - 1), "a ="));
        s = C_String_functions.M_Trim(C_String_functions.M_Remove_ending(s, "L.Y."));
        lines.set_str(11, lines.get_str(11) + '\t' + s);//В текст таблицы записываем только текст расстояния
        lines.set_str(12, lines.get_str(12) + '\t' + r2);//В текст таблицы записываем только текст расстояния
        }
    }
for (long fr218_i = 0,fr218_end = lines.Count;fr218_i < fr218_end;fr218_i++)
    {
    r = lines.get_str((int)fr218_i);
    clip = clip + r + '\r' + '\n';
    }
C_Clipboard.M_Text_to_clipboard(clip);
}
catch (System.OutOfMemoryException e_OutOfMemoryException)
    {
    AL4_system.Any_exception(e_OutOfMemoryException);
    // Out-of-memory is reported, and rethrown only when nested inside another counted call.
    if (AL4_system.Recursion_counter > 1) throw;
    
    return;
    }
finally
    {
    lines.Clear();
    index.Clear();
    }
}
/// <summary>
/// Reads a table in the format written by M_paste_from_table's counterpart. Nothing is changed
/// unless the first cell is the exact header text. Rows 11 and 12 (a, q) are ignored on paste.
/// </summary>
public virtual void M_paste_from_table()
{
string clip = "";
DynAStr lines = new DynAStr( );
DynAStr w1 = new DynAStr( );
DynAStr p = new DynAStr( );
DynAStr e = new DynAStr( );
DynAStr v1 = new DynAStr( );
DynAStr v2 = new DynAStr( );
DynAStr d1 = new DynAStr( );
DynAStr d2 = new DynAStr( );
DynAStr cone = new DynAStr( );
DynAStr rot = new DynAStr( );
DynAStr inc = new DynAStr( );
DynAStr st_angle = new DynAStr( );
long i = 0;
long j = 0;
Ref_obj sat = C_Satellite_param.St_satellite_param.New();
try
{
clip = C_Clipboard.M_Text_from_clipboard();
lines.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(lines, clip, "\r\n");
w1.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(w1, lines.get_str(0), "\t");
if ("Parameter \\ Satellite" .Equals( w1.get_str(0)) ==  false)
    {
    return ;
    }
p.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(p, lines.get_str(1), "\t");
e.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(e, lines.get_str(2), "\t");
v1.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(v1, lines.get_str(3), "\t");
v2.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(v2, lines.get_str(4), "\t");
d1.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(d1, lines.get_str(5), "\t");
d2.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(d2, lines.get_str(6), "\t");
cone.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(cone, lines.get_str(7), "\t");
rot.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(rot, lines.get_str(8), "\t");
inc.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(inc, lines.get_str(9), "\t");
st_angle.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(st_angle, lines.get_str(10), "\t");
// F_setting_spiral stays set during the bulk update and is restored afterwards, even if parsing
// fails partway.
bool setting_spiral_before = ((C_Satellite_param)THIS.hard_link.Obj).F_setting_spiral;
try
{
((C_Satellite_param)THIS.hard_link.Obj.write).F_setting_spiral = true;
long last_column = w1.Count - 1;
for (i = 1;i <= last_column; i++)
    {
    // A column heading is matched against satellite names first, as the copy side writes names when
    // present; otherwise it is taken as a 1-based satellite number. Unmatched columns are skipped.
    j = -1;
    for (long k = 0; k < ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count; k++)
        {
        string nm = ((C_Satellite_param.St_satellite_param)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)k).Obj).f_Name;
        if ("".Equals(nm) == false && nm.Equals(w1.get_str((int)i)))
            {
            j = k;
            break;
            }
        }
    if (j < 0)
        {
        j = AL4_system.Int(w1.get_str((int)i)) - 1;
        }
    if (j < 0 || j >= ((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.Count)
        {
        continue;
        }
    // Each satellite is edited on a clone, and a fresh clone is stored back, so the list never
    // shares an instance with sat.
    AL4_object.Object_assign_hard(ref sat, ((AL4.Structure_any)((C_Satellite_param)THIS.hard_link.Obj).F_All_satellites.get_obj((int)j).Obj).Clone().Obj);
    sat.Ref_dec_hard();
    ((C_Satellite_param.St_satellite_param)sat.Obj.write).f_Period = C_Mathematics.M_Real(p.get_str((int)i));
    ((C_Satellite_param.St_satellite_param)sat.Obj.write).f_Eccentricity = C_Mathematics.M_Real(e.get_str((int)i));
    ((C_Satellite_param.St_satellite_param)sat.Obj.write).f_SpeedK = C_Mathematics.M_Real(v1.get_str((int)i));
    ((C_Satellite_param.St_satellite_param)sat.Obj.write).f_FinalK = C_Mathematics.M_Real(v2.get_str((int)i));
    ((C_Satellite_param.St_satellite_param)sat.Obj.write).f_Deviation = C_Mathematics.M_Real(d1.get_str((int)i));
    ((C_Satellite_param.St_satellite_param)sat.Obj.write).f_Deviation_final = C_Mathematics.M_Real(d2.get_str((int)i));
    ((C_Satellite_param.St_satellite_param)sat.Obj.write).f_Cone_a = C_Mathematics.M_Real(cone.get_str((int)i));
    ((C_Satellite_param.St_satellite_param)sat.Obj.write).f_Rotate = C_Mathematics.M_Real(rot.get_str((int)i));
    ((C_Satellite_param.St_satellite_param)sat.Obj.write).f_Inclin = C_Mathematics.M_Real(inc.get_str((int)i));
    ((C_Satellite_param.St_satellite_param)sat.Obj.write).f_StartA = C_Mathematics.M_Real(st_angle.get_str((int)i));
    ((C_Satellite_param)THIS.hard_link.Obj.write).F_All_satellites.set_obj((int)j, ((AL4.Structure_any)((AL4.Structure_any)sat.Obj).Clone().Obj).Clone());
    }
}
finally {((C_Satellite_param)THIS.hard_link.Obj.write).F_setting_spiral = setting_spiral_before;}
// The selection and the drawing are refreshed only once, after all columns have been applied.
THIS.Do.M_selected_satellite();
((C_Satellite_param)THIS.hard_link.Obj.write).F_need_invalidate = true;
((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Invalidate();
}
finally
    {
    lines.Clear();
    w1.Clear();
    p.Clear();
    e.Clear();
    v1.Clear();
    v2.Clear();
    d1.Clear();
    d2.Clear();
    cone.Clear();
    rot.Clear();
    inc.Clear();
    st_angle.Clear();
    sat.Discard_struct();
    }
}
/// <summary>
/// The transform dialog is created lazily on first use and reused afterwards. Its links to the main
/// and screen windows are weak, while this window holds the hard reference.
/// </summary>
public virtual void M_Show_transform_model()
{
if (AL4_system.Is_none(((C_Satellite_param)THIS.hard_link.Obj).F_Transform_model))
    {
    // The links are assigned before CONSTRUCT so the constructor can use them.
    AL4_object.Object_assign_hard(ref ((C_Satellite_param)THIS.hard_link.Obj.write).F_Transform_model, C_Transform_model.New().Obj);
    AL4_object.Object_assign_weak(ref ((C_Transform_model)((C_Satellite_param)THIS.hard_link.Obj).F_Transform_model.Obj.write).F_Main_, ((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj);
    AL4_object.Object_assign_weak(ref ((C_Transform_model)((C_Satellite_param)THIS.hard_link.Obj).F_Transform_model.Obj.write).F_Screen_, ((C_Satellite_param)THIS.hard_link.Obj).F_Screen_.Obj);
    ((C_Transform_model)((C_Satellite_param)THIS.hard_link.Obj).F_Transform_model.Obj).Do.CONSTRUCT();
    }
((C_Transform_model)((C_Satellite_param)THIS.hard_link.Obj).F_Transform_model.Obj).Do.M_Show();
}
/// <summary>
/// Mirrors the current background horizontally in place of the original and drops the cached scaled
/// copy so it is rebuilt.
/// </summary>
public virtual void M_do_mirroring()
{
AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Image, ((C_Bitmap)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Obj).Do.M_Rotate_flip(0, true, false).Obj);
((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image.Ref_dec_hard();
AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);

((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_images.set_obj((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image, ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Image);
((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_All_scales.set_real((int)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Current_image, 0);
((C_Paintbox)((C_Satellite_param)THIS.hard_link.Obj).F_Thumbnails.Obj).Do.M_Invalidate_all();
((C_Satellite_param)THIS.hard_link.Obj.write).F_need_invalidate = true;
((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Invalidate();
}
}
}
