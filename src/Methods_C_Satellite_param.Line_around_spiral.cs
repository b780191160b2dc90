using AL4;

namespace EvviTor
  {
  /// <summary>
  /// Groups generated method bodies for the C_Satellite_param class. Every member is reached
  /// through THIS, so behaviour depends on the state of the instance and its F_Main_ object at call
  /// time.
  /// </summary>
  public partial class Methods_C_Satellite_param : Methods_C_Form_common
    {
    /// <summary>
    /// The instance whose fields are read and temporarily changed. Every override made during a
    /// call is restored through finally blocks, so the instance ends with the settings it had
    /// before the call, even when an exception escapes.
    /// </summary>
    //public C_Satellite_param THIS {get;}
    public virtual Ref_obj M_line_around_of_spiral(long X_points, bool X_with_lines)
      {
      /* Z */ Ref_obj _bitmap_line = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
      /* Z */ Ref_obj _canvas_direct = C_Bitmap_direct.NoneObj_C_Bitmap_direct.hard_link;
      /* Z */ Ref_obj _St_rect = C_Geometry.St_rect.New();
      /* Z */ Ref_obj _bitmap = C_Bitmap.NoneObj_C_Bitmap.hard_link;
      /* Z */ Ref_obj _canvas_el_cur = C_Bitmap.NoneObj_C_Bitmap.hard_link;
      /* Z */ Ref_obj _line = C_Bitmap.NoneObj_C_Bitmap.hard_link;
      /* Z */ Ref_obj _xy_cur = C_Geometry.St_point.New();
      /* Z */ long _p = 0;
      /* Z */ Ref_obj _xy_mid = C_Geometry.St_point.New();
      /* Z */ Ref_obj _xy_cur_next = C_Geometry.St_point.New();
      /* Z */ Ref_obj _xy_relat = C_Geometry.St_point.New();
      /* Z */ double _dist_cur_next = 0;
      /* Z */ double _alfa = 0;
      /* Z */ bool _dist_stop = false;
      /* Z */ double _x_progress_saved = 0;
      /* Z */ long _all_dots3_count = 0;
      /* Z */ Ref_obj _off1 = C_Geometry.St_point.New();
      /* Z */ Ref_obj _off2 = C_Geometry.St_point.New();
      /* Z */ Ref_obj _off_line = C_Geometry.St_point.New();
      /* Z */ double _el_cur_nume_x = 0;
      /* Z */ double _el_cur_nume_y = 0;
      /* Z */ double _el_next_nume_x = 0;
      /* Z */ double _el_next_nume_y = 0;
      /* Z */ double _off1x = 0;
      /* Z */ double _off1y = 0;
      /* Z */ double _off2x = 0;
      /* Z */ double _off2y = 0;
      /* Z */ double _off_startx = 0;
      /* Z */ double _off_starty = 0;
      /* Z */ double _off_skald_x = 0;
      /* Z */ double _off_skald_y = 0;

      /* B */ try{

      /* B */ AL4_object.Object_assign_hard(ref _bitmap_line, C_Bitmap_direct.M_New_bitmap_direct(C_Canvas.M_Points_to_pixels(((C_Paintbox)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Width()), C_Canvas.M_Points_to_pixels(((C_Paintbox)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Height()), (long)24).Obj);
      /* B */ _bitmap_line.Ref_dec_hard();

      /* B */ bool _No_lines_saved_local1 = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_No_lines;
      /* B */ try{
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_No_lines = true;
      /* B */ if (X_with_lines) {((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_No_lines = false;}/* C */
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Paint_to(((C_Bitmap_direct)_bitmap_line.Obj).Do.M_Canvas(), true);
      /* B */ }finally{
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_No_lines = _No_lines_saved_local1;}/* C */

      /* B */ AL4_object.Object_assign_hard(ref _bitmap, C_Bitmap.M_New_bitmap(((C_Bitmap_direct)_bitmap_line.Obj).F_Width, ((C_Bitmap_direct)_bitmap_line.Obj).F_Height * 2, (long)24).Obj);
      /* B */ _bitmap.Ref_dec_hard();
      /* B */ ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj.write).F_Background = 0xFFFFFFFFL;
      /* B */ ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj).Do.M_Erase();

      /* B */ byte _Units_saved_local1 = ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj).F_Units;
      /* B */ try{
      /* B */ ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj.write).F_Units = 1;

      /* B */ long _Foreground_saved_local1 = ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj).F_Foreground;
      /* B */ try{
      /* B */ ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj.write).F_Foreground = 0xFF0000FFL;
      /* B */ double _Pen_width_saved_local1 = ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj).F_Pen_width;
      /* B */ try{
      /* B */ ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj.write).F_Pen_width = 5;
      /* B */ AL4_object.Object_assign_hard(ref _St_rect, C_Geometry.St_rect.New().Obj);
      /* B */ AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)_St_rect.Obj.write).f_Loc, C_Geometry.M_Pt(AL4_system.Safe_div_int(((C_Bitmap)_bitmap.Obj).F_Width, 2) - 500, AL4_system.Safe_div_int(((C_Bitmap)_bitmap.Obj).F_Height, 2) - 500).Obj);
      /* B */ ((C_Geometry.St_rect)_St_rect.Obj).f_Loc.Ref_dec_hard();
      /* B */ ((C_Geometry.St_rect)_St_rect.Obj.write).f_Width = 1000;
      /* B */ ((C_Geometry.St_rect)_St_rect.Obj.write).f_Height = 1000;
      /* B */ ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj).Do.M_Ellipse(_St_rect);
      /* B */ }finally{
      /* B */ ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj.write).F_Pen_width = _Pen_width_saved_local1;}/* C */
      /* B */ }finally{
      /* B */ ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj.write).F_Foreground = _Foreground_saved_local1;}/* C */

      /* B */ AL4_object.Object_assign_hard(ref _line, C_Bitmap.M_New_bitmap(((C_Bitmap_direct)_bitmap_line.Obj).F_Width, ((C_Bitmap_direct)_bitmap_line.Obj).F_Height, (long)24).Obj);
      /* B */ _line.Ref_dec_hard();
      /* B */ ((C_Canvas)((C_Bitmap)_line.Obj).Do.M_Canvas().Obj.write).F_Units = 1;

      /* B */ AL4_object.Object_assign_hard(ref _canvas_direct, C_Bitmap_direct.M_New_bitmap_direct(C_Canvas.M_Points_to_pixels(X_points) * 2, C_Canvas.M_Points_to_pixels(X_points) * 2, (long)24).Obj);
      /* B */ _canvas_direct.Ref_dec_hard();
      /* B */ ((C_Canvas)((C_Bitmap_direct)_canvas_direct.Obj).Do.M_Canvas().Obj.write).F_Units = 1;
      /* B */ ((C_Canvas)((C_Bitmap_direct)_canvas_direct.Obj).Do.M_Canvas().Obj.write).F_Quality = 2;

      /* B */ AL4_object.Object_assign_hard(ref _canvas_el_cur, C_Bitmap.M_New_bitmap(C_Canvas.M_Points_to_pixels(X_points), C_Canvas.M_Points_to_pixels(X_points), (long)24).Obj);
      /* B */ _canvas_el_cur.Ref_dec_hard();
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj.write).F_Units = 1;

      /* B */ AL4_object.Object_assign_hard(ref _xy_mid, C_Geometry.M_Pt(AL4_system.Safe_div_int(((C_Bitmap)_bitmap.Obj).F_Width, 2), AL4_system.Safe_div_int(((C_Bitmap)_bitmap.Obj).F_Height, 2)).Obj);
      /* B */ _xy_mid.Ref_dec_hard();

      /* B */ _p = 1;
      /* B */ bool _Draw_background_image_saved_local1 = ((C_Satellite_param)THIS.hard_link.Obj).F_Draw_background_image;
      /* B */ try{

      /* B */ ((C_Satellite_param)THIS.hard_link.Obj.write).F_Draw_background_image = false;
      /* B */ bool _Store_dots_saved_local1 = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Store_dots;
      /* B */ try{
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Store_dots = true;

      /* B */ long _Which_spirals_saved_local1 = ((C_Satellite_param)THIS.hard_link.Obj).F_Which_spirals;
      /* B */ try{
      /* B */ ((C_Satellite_param)THIS.hard_link.Obj.write).F_Which_spirals = 1;

      /* B */ AL4_object.Object_assign_hard(ref _xy_cur, C_Geometry.St_point.New().Obj);
      /* B */ AL4_object.Object_assign_hard(ref _xy_cur_next, C_Geometry.St_point.New().Obj);
      /* B */ AL4_object.Object_assign_hard(ref _xy_relat, C_Geometry.St_point.New().Obj);

      /* B */ _dist_cur_next = 0;
      /* B */ _alfa = 0;
      /* B */ _x_progress_saved = 0;

      /* B */ bool _Only_cur_saved_local1 = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Only_cur;
      /* B */ try{
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Only_cur = true;
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Paint_to(((C_Bitmap)_line.Obj).Do.M_Canvas(), true);
      /* B */ }finally{
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Only_cur = _Only_cur_saved_local1;}/* C */
      /* B */ _dist_stop = false;

      /* B */ _all_dots3_count = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_dots.Count;

      /* B */ for(long _eli = _all_dots3_count - 1; _eli > 0; _eli--){
      /* B */ if (AL4_system.Safe_rest(_eli, 100) == 0) {((C_Progress)((C_Satellite_param)THIS.hard_link.Obj).F_Progress_long.Obj).Do.M_Set_progress(_x_progress_saved + AL4_system.Safe_div_int((_all_dots3_count - _eli) * 50, _all_dots3_count)); ((C_Long_operation)THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);}/* C */
      /* B */ if (!_dist_stop) {
      /* B */ _el_cur_nume_x = C_Canvas.M_Points_to_pixels(((C_Geometry.St_point)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_dots.get_obj((int)_eli).Obj).f_X);
      /* B */ _el_cur_nume_y = C_Canvas.M_Points_to_pixels(((C_Geometry.St_point)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_dots.get_obj((int)_eli).Obj).f_Y);
      /* B */ AL4_object.Object_assign_hard(ref _xy_cur, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_xy_cur.Obj.write).f_X = _el_cur_nume_x;
      /* B */ ((C_Geometry.St_point)_xy_cur.Obj.write).f_Y = _el_cur_nume_y;
      /* B */ }else {_dist_stop = false;}/* C */
      /* B */ _el_next_nume_x = C_Canvas.M_Points_to_pixels(((C_Geometry.St_point)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_dots.get_obj((int)(_eli - 1)).Obj).f_X);
      /* B */ _el_next_nume_y = C_Canvas.M_Points_to_pixels(((C_Geometry.St_point)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_dots.get_obj((int)(_eli - 1)).Obj).f_Y);
      /* B */ AL4_object.Object_assign_hard(ref _xy_cur_next, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_xy_cur_next.Obj.write).f_X = _el_next_nume_x;
      /* B */ ((C_Geometry.St_point)_xy_cur_next.Obj.write).f_Y = _el_next_nume_y;
      /* B */ _off_skald_x = ((C_Geometry.St_point)_xy_cur_next.Obj).f_X - ((C_Geometry.St_point)_xy_cur.Obj).f_X;
      /* B */ _off_skald_y = ((C_Geometry.St_point)_xy_cur_next.Obj).f_Y - ((C_Geometry.St_point)_xy_cur.Obj).f_Y;
      /* B */ AL4_object.Object_assign_hard(ref _xy_relat, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_xy_relat.Obj.write).f_X = _off_skald_x;
      /* B */ ((C_Geometry.St_point)_xy_relat.Obj.write).f_Y = _off_skald_y;
      /* B */ _dist_cur_next = C_Mathematics.M_sqrt(C_Main_plasma_tides.M_qq(((C_Geometry.St_point)_xy_relat.Obj).f_X) + C_Main_plasma_tides.M_qq(((C_Geometry.St_point)_xy_relat.Obj).f_Y));
      /* B */ if (_dist_cur_next <= 0.001) {/* B */ _dist_stop = true;/* B */ }else{
      /* B */ _alfa = AL4_system.Safe_div(C_Mathematics.M_atan2(AL4_system.Safe_div(-((C_Geometry.St_point)_xy_relat.Obj).f_Y, _dist_cur_next), AL4_system.Safe_div(((C_Geometry.St_point)_xy_relat.Obj).f_X, _dist_cur_next)) * 180, C_Mathematics.M_pi());
      /* B */ if (_p < 0) {_alfa += 180;}/* C */
      /* B */ _off2x = -((C_Geometry.St_point)_xy_cur.Obj).f_X + AL4_system.Safe_div_int(((C_Bitmap_direct)_canvas_direct.Obj).F_Width, 2);
      /* B */ _off2y = -((C_Geometry.St_point)_xy_cur.Obj).f_Y + AL4_system.Safe_div_int(((C_Bitmap_direct)_canvas_direct.Obj).F_Height, 2);
      /* B */ AL4_object.Object_assign_hard(ref _off2, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_off2.Obj.write).f_X = _off2x;
      /* B */ ((C_Geometry.St_point)_off2.Obj.write).f_Y = _off2y;
      /* B */ ((C_Bitmap_direct)_bitmap_line.Obj).Do.M_Draw(((C_Bitmap_direct)_canvas_direct.Obj).Do.M_Canvas(), _off2);
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj).Do.M_Offset(((C_Bitmap)_canvas_el_cur.Obj).F_Width * 0.5, ((C_Bitmap)_canvas_el_cur.Obj).F_Height * 0.5);
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj).Do.M_Rotate(_alfa);
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj).Do.M_Offset(-((C_Bitmap)_canvas_el_cur.Obj).F_Width * 0.5, -((C_Bitmap)_canvas_el_cur.Obj).F_Height * 0.5);
      /* B */ _off1x = AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Width, 2);
      /* B */ _off1y = AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Height, 2);
      /* B */ AL4_object.Object_assign_hard(ref _off1, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_off1.Obj.write).f_X = _off1x;
      /* B */ ((C_Geometry.St_point)_off1.Obj.write).f_Y = _off1y;
      /* B */ ((C_Bitmap_direct)_canvas_direct.Obj).Do.M_Draw(((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas(), _off1);
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
      /* B */ AL4_object.Object_assign_hard(ref _off_line, C_Geometry.M_Offset(_xy_mid, AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Width, 2), AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Height, 2)).Obj);
      /* B */ _off_line.Ref_dec_hard();
      /* B */ ((C_Bitmap)_canvas_el_cur.Obj).Do.M_Draw(((C_Bitmap)_bitmap.Obj).Do.M_Canvas(), _off_line);

      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = ((C_Geometry.St_point)_xy_mid.Obj).f_X + _p * _dist_cur_next;
      /* B */ if(_p > 0 && ((C_Geometry.St_point)_xy_mid.Obj).f_X >= ((C_Bitmap)_bitmap.Obj).F_Width - _dist_cur_next) {
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = 0;
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_Y = ((C_Geometry.St_point)_xy_mid.Obj).f_Y + (((C_Bitmap)_canvas_el_cur.Obj).F_Height + 2);

      /* B */ if(((C_Geometry.St_point)_xy_mid.Obj).f_Y >= ((C_Bitmap)_bitmap.Obj).F_Height) {break;}/* C */

      /* B */ AL4_object.Object_assign_hard(ref _off_line, C_Geometry.M_Offset(_xy_mid, AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Width, 2), AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Height, 2)).Obj);
      /* B */ _off_line.Ref_dec_hard();
      /* B */ ((C_Bitmap)_canvas_el_cur.Obj).Do.M_Draw(((C_Bitmap)_bitmap.Obj).Do.M_Canvas(), _off_line);
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = ((C_Geometry.St_point)_xy_mid.Obj).f_X + _p * _dist_cur_next;

      /* B */ }else{/* B */ if(_p < 0 && ((C_Geometry.St_point)_xy_mid.Obj).f_X <= 0) {
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = ((C_Bitmap)_bitmap.Obj).F_Width - ((C_Bitmap)_canvas_el_cur.Obj).F_Width;
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_Y = ((C_Geometry.St_point)_xy_mid.Obj).f_Y - (((C_Bitmap)_canvas_el_cur.Obj).F_Height + 2);

      /* B */ if(((C_Geometry.St_point)_xy_mid.Obj).f_Y <= 0) {break;}/* C */

      /* B */ AL4_object.Object_assign_hard(ref _off_line, C_Geometry.M_Offset(_xy_mid, AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Width, 2), AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Height, 2)).Obj);
      /* B */ _off_line.Ref_dec_hard();
      /* B */ ((C_Bitmap)_canvas_el_cur.Obj).Do.M_Draw(((C_Bitmap)_bitmap.Obj).Do.M_Canvas(), _off_line);
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = ((C_Geometry.St_point)_xy_mid.Obj).f_X + _p * _dist_cur_next;
      /* B */ }/* B */ }/* C */

      /* B */ }/* B */ }/* C */

      /* B */ ((C_Satellite_param)THIS.hard_link.Obj.write).F_Which_spirals = 2;

      /* B */ _p = -1;

      /* B */ _off_startx = AL4_system.Safe_div_int(((C_Bitmap)_bitmap.Obj).F_Width, 2);
      /* B */ _off_starty = AL4_system.Safe_div_int(((C_Bitmap)_bitmap.Obj).F_Height, 2);
      /* B */ AL4_object.Object_assign_hard(ref _xy_mid, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = _off_startx;
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_Y = _off_starty;

      /* B */ _x_progress_saved = 50;

      /* B */ bool _Only_cur_saved_local2 = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_Only_cur;
      /* B */ try{
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Only_cur = true;
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Paint_to(((C_Bitmap)_line.Obj).Do.M_Canvas(), true);
      /* B */ }finally{
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Only_cur = _Only_cur_saved_local2;}/* C */
      /* B */ _dist_stop = false;

      /* B */ _all_dots3_count = ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_dots.Count;
      /* B */ for(long _eli = _all_dots3_count - 1; _eli > 0; _eli--){
      /* B */ if (AL4_system.Safe_rest(_eli, 100) == 0) {((C_Progress)((C_Satellite_param)THIS.hard_link.Obj).F_Progress_long.Obj).Do.M_Set_progress(_x_progress_saved + AL4_system.Safe_div_int((_all_dots3_count - _eli) * 50, _all_dots3_count)); ((C_Long_operation)THIS.Do.M_Long_operation().Obj).Do.M_Indicate(true);}/* C */
      /* B */ if (!_dist_stop) {
      /* B */ _el_cur_nume_x = C_Canvas.M_Points_to_pixels(((C_Geometry.St_point)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_dots.get_obj((int)_eli).Obj).f_X);
      /* B */ _el_cur_nume_y = C_Canvas.M_Points_to_pixels(((C_Geometry.St_point)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_dots.get_obj((int)_eli).Obj).f_Y);
      /* B */ AL4_object.Object_assign_hard(ref _xy_cur, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_xy_cur.Obj.write).f_X = _el_cur_nume_x;
      /* B */ ((C_Geometry.St_point)_xy_cur.Obj.write).f_Y = _el_cur_nume_y;
      /* B */ }else {_dist_stop = false;}/* C */
      /* B */ _el_next_nume_x = C_Canvas.M_Points_to_pixels(((C_Geometry.St_point)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_dots.get_obj((int)(_eli - 1)).Obj).f_X);
      /* B */ _el_next_nume_y = C_Canvas.M_Points_to_pixels(((C_Geometry.St_point)((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj).F_All_dots.get_obj((int)(_eli - 1)).Obj).f_Y);
      /* B */ AL4_object.Object_assign_hard(ref _xy_cur_next, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_xy_cur_next.Obj.write).f_X = _el_next_nume_x;
      /* B */ ((C_Geometry.St_point)_xy_cur_next.Obj.write).f_Y = _el_next_nume_y;
      /* B */ _off_skald_x = ((C_Geometry.St_point)_xy_cur_next.Obj).f_X - ((C_Geometry.St_point)_xy_cur.Obj).f_X;
      /* B */ _off_skald_y = ((C_Geometry.St_point)_xy_cur_next.Obj).f_Y - ((C_Geometry.St_point)_xy_cur.Obj).f_Y;
      /* B */ AL4_object.Object_assign_hard(ref _xy_relat, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_xy_relat.Obj.write).f_X = _off_skald_x;
      /* B */ ((C_Geometry.St_point)_xy_relat.Obj.write).f_Y = _off_skald_y;
      /* B */ _dist_cur_next = C_Mathematics.M_sqrt(C_Main_plasma_tides.M_qq(((C_Geometry.St_point)_xy_relat.Obj).f_X) + C_Main_plasma_tides.M_qq(((C_Geometry.St_point)_xy_relat.Obj).f_Y));
      /* B */ if (_dist_cur_next <= 0.001) {
      /* B */ _dist_stop = true;
      /* B */ }else{
      /* B */ _alfa = AL4_system.Safe_div(C_Mathematics.M_atan2(AL4_system.Safe_div(-((C_Geometry.St_point)_xy_relat.Obj).f_Y, _dist_cur_next), AL4_system.Safe_div(((C_Geometry.St_point)_xy_relat.Obj).f_X, _dist_cur_next)) * 180, C_Mathematics.M_pi());
      /* B */ if (_p < 0) {_alfa += 180;}/* C */
      /* B */ _off2x = -((C_Geometry.St_point)_xy_cur.Obj).f_X + AL4_system.Safe_div_int(((C_Bitmap_direct)_canvas_direct.Obj).F_Width, 2);
      /* B */ _off2y = -((C_Geometry.St_point)_xy_cur.Obj).f_Y + AL4_system.Safe_div_int(((C_Bitmap_direct)_canvas_direct.Obj).F_Height, 2);
      /* B */ AL4_object.Object_assign_hard(ref _off2, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_off2.Obj.write).f_X = _off2x;
      /* B */ ((C_Geometry.St_point)_off2.Obj.write).f_Y = _off2y;
      /* B */ ((C_Bitmap_direct)_bitmap_line.Obj).Do.M_Draw(((C_Bitmap_direct)_canvas_direct.Obj).Do.M_Canvas(), _off2);
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj).Do.M_Offset(((C_Bitmap)_canvas_el_cur.Obj).F_Width * 0.5, ((C_Bitmap)_canvas_el_cur.Obj).F_Height * 0.5);
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj).Do.M_Rotate(_alfa);
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj).Do.M_Offset(-((C_Bitmap)_canvas_el_cur.Obj).F_Width * 0.5, -((C_Bitmap)_canvas_el_cur.Obj).F_Height * 0.5);
      /* B */ _off1x = AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Width, 2);
      /* B */ _off1y = AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Height, 2);
      /* B */ AL4_object.Object_assign_hard(ref _off1, C_Geometry.St_point.New().Obj);
      /* B */ ((C_Geometry.St_point)_off1.Obj.write).f_X = _off1x;
      /* B */ ((C_Geometry.St_point)_off1.Obj.write).f_Y = _off1y;
      /* B */ ((C_Bitmap_direct)_canvas_direct.Obj).Do.M_Draw(((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas(), _off1);
      /* B */ ((C_Canvas)((C_Bitmap)_canvas_el_cur.Obj).Do.M_Canvas().Obj).Do.M_Reset_transform();
      /* B */ AL4_object.Object_assign_hard(ref _off_line, C_Geometry.M_Offset(_xy_mid, AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Width, 2), AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Height, 2)).Obj);
      /* B */ _off_line.Ref_dec_hard();
      /* B */ ((C_Bitmap)_canvas_el_cur.Obj).Do.M_Draw(((C_Bitmap)_bitmap.Obj).Do.M_Canvas(), _off_line);

      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = ((C_Geometry.St_point)_xy_mid.Obj).f_X + _p * _dist_cur_next;
      /* B */ if(_p > 0 && ((C_Geometry.St_point)_xy_mid.Obj).f_X >= ((C_Bitmap)_bitmap.Obj).F_Width - _dist_cur_next) {
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = 0;
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_Y = ((C_Geometry.St_point)_xy_mid.Obj).f_Y + (((C_Bitmap)_canvas_el_cur.Obj).F_Height + 2);

      /* B */ if(((C_Geometry.St_point)_xy_mid.Obj).f_Y >= ((C_Bitmap)_bitmap.Obj).F_Height) {break;}/* C */

      /* B */ AL4_object.Object_assign_hard(ref _off_line, C_Geometry.M_Offset(_xy_mid, AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Width, 2), AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Height, 2)).Obj);
      /* B */ _off_line.Ref_dec_hard();
      /* B */ ((C_Bitmap)_canvas_el_cur.Obj).Do.M_Draw(((C_Bitmap)_bitmap.Obj).Do.M_Canvas(), _off_line);
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = ((C_Geometry.St_point)_xy_mid.Obj).f_X + _p * _dist_cur_next;

      /* B */ }else{/* B */ if(_p < 0 && ((C_Geometry.St_point)_xy_mid.Obj).f_X <= 0) {
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = ((C_Bitmap)_bitmap.Obj).F_Width - ((C_Bitmap)_canvas_el_cur.Obj).F_Width;
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_Y = ((C_Geometry.St_point)_xy_mid.Obj).f_Y - (((C_Bitmap)_canvas_el_cur.Obj).F_Height + 2);

      /* B */ if(((C_Geometry.St_point)_xy_mid.Obj).f_Y <= 0) {break;}/* C */

      /* B */ AL4_object.Object_assign_hard(ref _off_line, C_Geometry.M_Offset(_xy_mid, AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Width, 2), AL4_system.Safe_div_int(-((C_Bitmap)_canvas_el_cur.Obj).F_Height, 2)).Obj);
      /* B */ _off_line.Ref_dec_hard();
      /* B */ ((C_Bitmap)_canvas_el_cur.Obj).Do.M_Draw(((C_Bitmap)_bitmap.Obj).Do.M_Canvas(), _off_line);
      /* B */ ((C_Geometry.St_point)_xy_mid.Obj.write).f_X = ((C_Geometry.St_point)_xy_mid.Obj).f_X + _p * _dist_cur_next;

      /* B */ }/* B */ }/* C */
      /* B */ }/* B */ }/* C */
      /* B */ ((C_Progress)((C_Satellite_param)THIS.hard_link.Obj).F_Progress_long.Obj).Do.M_Set_progress(0);
      /* B */ }finally{
      /* B */ ((C_Satellite_param)THIS.hard_link.Obj.write).F_Which_spirals = _Which_spirals_saved_local1;}/* C */
      /* B */ }finally{
      /* B */ ((C_Main_plasma_tides)((C_Satellite_param)THIS.hard_link.Obj).F_Main_.Obj.write).F_Store_dots = _Store_dots_saved_local1;}/* C */
      /* B */ }finally{
      /* B */ ((C_Satellite_param)THIS.hard_link.Obj.write).F_Draw_background_image = _Draw_background_image_saved_local1;}/* C */
      /* B */ }finally{
      /* B */ ((C_Canvas)((C_Bitmap)_bitmap.Obj).Do.M_Canvas().Obj.write).F_Units = _Units_saved_local1;}/* C */

      /* B */ return _bitmap;

      /* B */ }finally{
      /* B */ _bitmap_line.Ref_dec_hard();
      /* B */ _St_rect.Discard_struct();
      /* B */ _line.Ref_dec_hard();
      /* B */ _canvas_direct.Ref_dec_hard();
      /* B */ _canvas_el_cur.Ref_dec_hard();
      /* B */ _xy_mid.Discard_struct();
      /* B */ _xy_cur.Discard_struct();
      /* B */ _xy_cur_next.Discard_struct();
      /* B */ _xy_relat.Discard_struct();
      /* B */ _off2.Discard_struct();
      /* B */ _off1.Discard_struct();
      /* B */ _off_line.Discard_struct();}/* C */
      }
    }
  }
