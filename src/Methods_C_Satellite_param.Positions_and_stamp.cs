using AL4;
using System.Drawing;
using System.Windows.Forms;
namespace EvviTor
{
public partial class Methods_C_Satellite_param : Methods_C_Form_common
{
#if PIECE_COPY_OF_THIS
public C_Satellite_param THIS
{
get{return ((C_Satellite_param)(M_this(typeof(C_Satellite_param))));}
}
#endif
public virtual string M_List_saved_positions()
{string a = "";
Ref_obj b = C_Config.NoneObj_C_Config.hard_link;
long d = 0;
DynAStr e = new DynAStr();
try
{
AL4_object.Object_assign_hard(ref b, C_Config.M_New_read_config("PlasmaTides", 0, "sizes").Obj);
// Drops the extra hard reference the read config still holds after the assignment, leaving b as
// the owner released in finally.
b.Ref_dec_hard();
long h = 0;
// i starts at 9 and the loop pre-increments it to 10, so keys POS_0 to POS_9 are read, at most ten
// entries.
long i = 9;
for (i++ ; h != i; h++ )
{d = h;
// Stops at the first missing index, so a gap hides every later position even if stored.
if (!(((C_Config)(b.Obj)).Do.M_Present("POS_"+AL4_system.Str((double)(d)))))
{break;}
// Clears the split buffer so fields from the previous entry never leak into this one.
e.Delete_range(0, int.MaxValue);
C_String_functions.M_Split(e, ((C_Config)(b.Obj)).Do.M_Str("POS_"+AL4_system.Str((double)(d))), " ");
// Each value is split on spaces as x, y, width, height; e.g. "10 20 640 480" gives "POS_0:10,20
// 640 x 480" followed by CR LF.
a = a+"POS_"+AL4_system.Str((double)(d))+":"+e.get_str(0)+","+e.get_str(1)+" "+e.get_str(2)+" x "+e.get_str(3)+((char)(13)).ToString()+((char)(10)).ToString();}
return a;}
finally
{b.Ref_dec_hard();
e.Clear();}}
public virtual void M_Provide_stamp_param()
{
// Creates the stamping window only when none exists, wiring its main and screen links weakly
// before CONSTRUCT.
if (AL4_system.Is_none(((C_Satellite_param)(THIS.hard_link.Obj)).F_Stamp_param))
{AL4_object.Object_assign_hard(ref ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Stamp_param, C_Stamp_parameters.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Stamp_parameters)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Stamp_param.Obj.write)).F_Main_, ((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj);
AL4_object.Object_assign_weak(ref ((C_Stamp_parameters)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Stamp_param.Obj.write)).F_Screen_, ((C_Satellite_param)(THIS.hard_link.Obj)).F_Screen_.Obj);
((C_Stamp_parameters)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Stamp_param.Obj)).Do.CONSTRUCT();}
}
public virtual void M_Auto_stamp()
{
if (((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_All_images.Count == 1)
{
// Matches on the first checksum, or, only when the first recorded checksum is zero, on a nonzero
// second checksum.
if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Checksum_img_loaded == ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Checksums_of_images.get_int((int)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image)) || ((C_Satellite_param)(THIS.hard_link.Obj)).F_Checksum_img_loaded == 0 && 0L != ((C_Satellite_param)(THIS.hard_link.Obj)).F_Checksum2_img_loaded && ((C_Satellite_param)(THIS.hard_link.Obj)).F_Checksum2_img_loaded == ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Checksums2_of_images.get_int((int)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image)))
{
if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Image_mirrored && THIS.Do.M_ask("Image loaded marked as 'mirrored'. Mirror it now? (Ask NO if it was mirrored already)."))
{AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Image, ((C_Bitmap)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Obj)).Do.M_Rotate_flip(0, true, false).Obj);
((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image.Ref_dec_hard();
// Resets the scaled copy so it is rebuilt from the flipped image instead of showing the old one.
AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_Scaled_image, C_Bitmap.NoneObj_C_Bitmap.hard_link.Obj);
((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_All_images.set_obj((int)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image), ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Image);
((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj.write)).F_All_scales.set_real((int)(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Current_image), 0);
((C_Paintbox)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Thumbnails.Obj)).Do.M_Invalidate_all();
((C_Satellite_param)(THIS.hard_link.Obj.write)).F_need_invalidate = true;
((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Invalidate();}
if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Commands_s.Count > 0)
{
// Declining stops here, leaving the existing stamping window untouched.
if (!(THIS.Do.M_ask(AL4_system.Localize_str[146+C_Satellite_param.First_localize_item_C_Satellite_param])))
{return;}
((C_Stamp_parameters)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Stamp_param.Obj)).Do.M_Close();
// The old window is closed and the field reset to the none object first, so the provider call
// below always builds a fresh one.
AL4_object.Object_assign_hard(ref ((C_Satellite_param)(THIS.hard_link.Obj.write)).F_Stamp_param, ((C_Stamp_parameters)(C_Stamp_parameters.NoneObj_C_Stamp_parameters)).hard_link.Obj);
THIS.Do.M_Provide_stamp_param();
((C_Stamp_parameters)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Stamp_param.Obj)).Do.M_Show_no_activate();
((C_Stamp_parameters)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Stamp_param.Obj)).Do.M_Execute_commands(((C_Satellite_param)(THIS.hard_link.Obj)).F_Commands_s);}
}
}
}
public virtual string M_caption_loc()
{string a = "";
a = AL4_system.Localize_str[147+C_Satellite_param.First_localize_item_C_Satellite_param];
return a;}
}
}
