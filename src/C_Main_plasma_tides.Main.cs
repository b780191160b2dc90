/*
 * Starts the main window and provides two angle helpers. M_Main picks the language directory, then
 * builds the screen, the main form and the form's satellite-parameter object in that order, giving
 * each later object weak links back to the earlier ones before its CONSTRUCT runs. It then hands
 * the form to the screen's M_Run and releases both local hard references in finally.
 */
using AL4;

namespace EvviTor {
partial class C_Main_plasma_tides {
public static void M_Main() {
Ref_obj  Screen = C_Screen.NoneObj_C_Screen.hard_link;
Ref_obj  Form_1 = NoneObj_C_Main_plasma_tides.hard_link;
try {
string dir_with = C_System_functions.M_Start_dir();
// Looks for English_EN.lng one folder above the start directory; if it is there, that parent
// folder becomes the language directory.
if (C_File_path.M_Exists(dir_with + C_String_functions.M_Trailing_slash("..") + "English_EN.lng")) { //*
C_Localize_str.M_Set_directory_lang(C_System_functions.M_Start_dir() + ".." );
}
else C_Localize_str.M_Set_directory_lang(C_System_functions.M_Start_dir());
C_Localize_str.M_Save_untranslated("EN", "English" );
AL4_object.Object_assign_hard(ref Screen, C_Screen.New().Obj);
((C_Screen)Screen.Obj).Do.CONSTRUCT();
((C_Screen)Screen.Obj.write).F_Default_font_face = "Arial";
((C_Screen)Screen.Obj.write).F_Default_font_size = 12;
AL4_object.Object_assign_hard(ref Form_1, New().Obj);
// The weak screen link is stored before the form's CONSTRUCT, so construction already sees the
// real screen rather than the none placeholder.
AL4_object.Object_assign_weak(ref ((C_Main_plasma_tides)Form_1.Obj.write).F_Screen_, Screen.Obj);
((C_Main_plasma_tides)Form_1.Obj).Do.CONSTRUCT();
AL4_object.Object_assign_hard(ref ((C_Main_plasma_tides)Form_1.Obj.write).F_Satellite_param, C_Satellite_param.New().Obj);
AL4_object.Object_assign_weak(ref ((C_Satellite_param)((C_Main_plasma_tides)Form_1.Obj).F_Satellite_param.Obj.write).F_Screen_, Screen.Obj);
AL4_object.Object_assign_weak(ref ((C_Satellite_param)((C_Main_plasma_tides)Form_1.Obj).F_Satellite_param.Obj.write).F_Main_, Form_1.Obj);
((C_Satellite_param)((C_Main_plasma_tides)Form_1.Obj).F_Satellite_param.Obj).Do.CONSTRUCT();
((C_Screen)Screen.Obj).Do.M_Run(Form_1); //run as function
}
finally {
Screen.Ref_dec_hard();
Form_1.Ref_dec_hard();
}
} //F_Main

public static double M_qq(double X_Q) {
double Result = 0;
Result/*?XR*/ = X_Q * X_Q;
return Result;
} //F_qq

public static double M_mod360(double X_v) {
double Result = 0;
long  I = 0;
Result/*?XR*/ = X_v;
long  mod4_from = 1, mod4_to = 10;
mod4_to/*LXCS.15.4137*/++;
for (I = mod4_from; I < mod4_to; I++) { //$cycle mod4
if (Result/*?XR*/ < 0)Result/*?XR*/ = Result/*?XR*/ + 360; else if (Result/*?XR*/ > 360)Result/*?XR*/ = Result/*?XR*/ - 360; else break;
} //$cycle mod4
return Result;
} //MOD360

public static double M_mod180(double X_V) {
double Result = 0;
Result/*?XR*/ = M_mod360(X_V);
// Folds the upper half down: 330 from M_mod360 becomes -30, while exactly 180 stays 180.
if (Result/*?XR*/ > 180) Result/*?XR*/ = Result/*?XR*/ - 360;
if (Result/*?XR*/ < -180) Result/*?XR*/ = Result/*?XR*/ + 360;
return Result;
} //F_mod180

}
} //along
