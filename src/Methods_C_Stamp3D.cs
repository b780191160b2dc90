/*
 * Copies the instance's source bitmap into a new result bitmap, then hands it to an offset,
 * file-based offset or radial stamping routine chosen by the instance's flags. On the in-memory
 * path a second bitmap, bmp2, also gets a copy of the source. M_Create drives the whole sequence.
 * M_bitmap_to_file sets the shared F_File_src and F_File_stream fields, and M_Create later closes
 * that stream and deletes the file. THIS stands in the none object when no instance is attached.
 */
using AL4;

namespace EvviTor {
public partial class Methods_C_Stamp3D : AL4.Methods_AL4_object {
/// <summary>
/// Returns the shared none object instead of null when no instance is bound.
/// </summary>
public C_Stamp3D THIS {get{ if (This_obj==null) { return (C_Stamp3D)C_Stamp3D.NoneObj_C_Stamp3D; } 
return (C_Stamp3D)This_obj;}}
public Methods_C_Stamp3D (C_Stamp3D obj_this) {This_obj = obj_this;}
public Methods_C_Stamp3D () {}
/// <summary>
/// Returns a hard reference to bmp; bmp2 is filled only when the file path is not taken.
/// </summary>
public virtual AL4.Ref_obj M_Create () {
AL4.Ref_obj ResultVar = (AL4.Ref_obj) C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
AL4.Ref_obj bmp = (AL4.Ref_obj) C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
AL4.Ref_obj bmp_nw = (AL4.Ref_obj) C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
AL4.Ref_obj p_pt = (AL4.Ref_obj) C_Geometry.St_point.New();
AL4.Ref_obj bmp2 = (AL4.Ref_obj) C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
AL4.Ref_obj bmp_nw2 = (AL4.Ref_obj) C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link;
AL4.Ref_obj p_pt2 = (AL4.Ref_obj) C_Geometry.St_point.New();
AL4.Ref_obj p_pt3 = (AL4.Ref_obj) C_Geometry.St_point.New();
try {
// With 24-bit bitmaps the holder comes from the stamp parameters; otherwise a direct bitmap of 24
// bits per pixel is made, both sized like the source.
if (((C_Stamp3D)THIS.hard_link.Obj).F_Bitmaps_24) {
AL4.AL4_object.Object_assign_hard(ref bmp_nw, (C_Bitmap_24.M_New_bitmap_24(((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).F_Width, ((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).F_Height,((C_Stamp_parameters)((C_Stamp3D)THIS.hard_link.Obj).F_Stamp_parameters_.Obj).F_Holder).Obj));
bmp_nw.Ref_dec_hard();
AL4.AL4_object.Object_assign_hard(ref bmp, bmp_nw.Obj);
}
else {
AL4.AL4_object.Object_assign_hard(ref bmp, (C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).F_Width, ((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).F_Height,24).Obj));
bmp.Ref_dec_hard();
}
AL4.AL4_object.Object_assign_hard(ref p_pt, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)p_pt.Obj.write).f_X = 0;
((C_Geometry.St_point)p_pt.Obj.write).f_Y = 0;
((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).Do.M_Draw(((C_Bitmap_direct)bmp.Obj).Do.M_Canvas(),p_pt);
// Spooling to file needs a non-radial, non-stepwise run; every other case clears F_Use_file, so
// from here on that flag means the file was written.
if (((C_Stamp3D)THIS.hard_link.Obj).F_Use_file && (!((C_Stamp3D)THIS.hard_link.Obj).F_Radial) && (!((C_Stamp3D)THIS.hard_link.Obj).F_Stepwise)) {
THIS.Do.M_bitmap_to_file(bmp);
}
else {
((C_Stamp3D)THIS.hard_link.Obj.write).F_Use_file = false;
if (((C_Stamp3D)THIS.hard_link.Obj).F_Bitmaps_24) {
AL4.AL4_object.Object_assign_hard(ref bmp_nw2, (C_Bitmap_24.M_New_bitmap_24(((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).F_Width, ((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).F_Height,((C_Stamp_parameters)((C_Stamp3D)THIS.hard_link.Obj).F_Stamp_parameters_.Obj).F_Holder).Obj));
bmp_nw2.Ref_dec_hard();
AL4.AL4_object.Object_assign_hard(ref bmp2, bmp_nw2.Obj);
// A source that is itself a 24-bit bitmap is copied with M_Copy_to; any other source is drawn at
// the origin instead.
if (!(AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(((C_Stamp3D)THIS.hard_link.Obj).F_Source,C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link)))) {
((C_Bitmap_24)AL4.AL4_system.As_obj(((C_Stamp3D)THIS.hard_link.Obj).F_Source, C_Bitmap_24.NoneObj_C_Bitmap_24.hard_link).Obj).Do.M_Copy_to(((C_Bitmap_direct)bmp2.Obj).Do.M_Canvas());
}
else {
AL4.AL4_object.Object_assign_hard(ref p_pt2, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)p_pt2.Obj.write).f_X = 0;
((C_Geometry.St_point)p_pt2.Obj.write).f_Y = 0;
((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).Do.M_Draw(((C_Bitmap_direct)bmp2.Obj).Do.M_Canvas(),p_pt2);
}
}
else {
AL4.AL4_object.Object_assign_hard(ref bmp2, (C_Bitmap_direct.M_New_bitmap_direct(((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).F_Width, ((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).F_Height,24).Obj));
bmp2.Ref_dec_hard();
AL4.AL4_object.Object_assign_hard(ref p_pt3, C_Geometry.St_point.New().Obj);
((C_Geometry.St_point)p_pt3.Obj.write).f_X = 0;
((C_Geometry.St_point)p_pt3.Obj.write).f_Y = 0;
((C_Bitmap_direct)((C_Stamp3D)THIS.hard_link.Obj).F_Source.Obj).Do.M_Draw(((C_Bitmap_direct)bmp2.Obj).Do.M_Canvas(),p_pt3);
}
}
// F_Experimental of 4 or more sends the run to M_radial_stamp even without F_Radial; e.g.
// F_Experimental 5 with F_Use_file true skips the file-based routine.
if ((((C_Stamp3D)THIS.hard_link.Obj).F_Use_file) && ((!(((C_Stamp3D)THIS.hard_link.Obj).F_Radial)) && (((C_Stamp3D)THIS.hard_link.Obj).F_Experimental < 4))) {
THIS.Do.M_offset_stamp_via_file(bmp);
}
else {
if ((((C_Stamp3D)THIS.hard_link.Obj).F_Radial) || (((C_Stamp3D)THIS.hard_link.Obj).F_Experimental >= 4)) {
THIS.Do.M_radial_stamp(bmp,bmp2);
}
else {
THIS.Do.M_offset_stamp(bmp,bmp2);
}
}
// The stream is closed before its file is deleted, and the field is reset to the none stream so
// later code sees that rather than a closed stream.
if (((C_Stamp3D)THIS.hard_link.Obj).F_Use_file) {
((C_File_stream)((C_Stamp3D)THIS.hard_link.Obj).F_File_stream.Obj).Do.M_Close();
AL4.AL4_object.Object_assign_hard(ref ((C_Stamp3D)THIS.hard_link.Obj.write).F_File_stream,C_File_stream.NoneObj_C_File_stream.hard_link.Obj);
C_File_path.M_Delete_file(((C_Stamp3D)THIS.hard_link.Obj).F_File_src);
}
// ResultVar takes its own hard reference, so the result outlives the releases in the finally
// block.
AL4.AL4_object.Object_assign_hard(ref ResultVar, bmp.Obj);
return  (AL4.Ref_obj)(ResultVar);
}
finally {
// Runs on every exit, exceptions included, releasing each local reference and discarding the point
// structures.
bmp.Ref_dec_hard();
bmp_nw.Ref_dec_hard();
p_pt.Discard_struct();
bmp2.Ref_dec_hard();
bmp_nw2.Ref_dec_hard();
p_pt2.Discard_struct();
p_pt3.Discard_struct();}
}
/// <summary>
/// Writes X_bmp row by row to a fresh temp file and leaves the stream open in F_File_stream for the
/// caller.
/// </summary>
public virtual void M_bitmap_to_file (AL4.Ref_obj X_bmp) {
string f_temp_dir = "";
long v_name = 0;
long v_row = 0;
f_temp_dir = C_System_functions.M_Get_temp_dir();
// Tries 3d-0.tmp, 3d-1.tmp and so on, stopping at the first name that does not exist; if every
// name up to 2147483646 exists, that last name is used anyway.
for (v_name = (long)0;v_name < ((long)2147483646)+1;v_name++) {
((C_Stamp3D)THIS.hard_link.Obj.write).F_File_src = (f_temp_dir + "3d-") + AL4.AL4_system.Str(v_name) + ".tmp";
if (!(C_File_path.M_Exists(((C_Stamp3D)THIS.hard_link.Obj).F_File_src))) {
break;
}}
AL4.AL4_object.Object_assign_hard(ref ((C_Stamp3D)THIS.hard_link.Obj.write).F_File_stream, C_File_stream.M_Write_file_stream(((C_Stamp3D)THIS.hard_link.Obj).F_File_src,true).Obj);
((C_Stamp3D)THIS.hard_link.Obj).F_File_stream.Ref_dec_hard();
// Each row is locked alone, so F_Pixels holds just that row when saved; e.g. a height of 3 writes
// rows 0, 1 and 2 in order.
for (v_row = (long)0;v_row < ((C_Bitmap_direct)X_bmp.Obj).F_Height-1+1;v_row++) {
((C_Bitmap_direct)X_bmp.Obj).Do.M_Lock_rows(v_row,1,true);
((C_File_stream)((C_Stamp3D)THIS.hard_link.Obj).F_File_stream.Obj).Do.M_Save_bytes(((C_Bitmap_direct)X_bmp.Obj).F_Pixels);
((C_Bitmap_direct)X_bmp.Obj).Do.M_Unlock(false);
}
}
}
}
