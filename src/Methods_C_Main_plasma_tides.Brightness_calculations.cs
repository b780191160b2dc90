/*
 * Measures how sharply brightness changes along a ray from a center point X_c through a point
 * X_dest, and gathers per-sample statistics in shared fields that a final pass turns into
 * averages. Each call to M_calculations_one_point samples the minimum and maximum brightness
 * matrices at points a few steps before and beyond X_dest. It merges these with up to two earlier
 * samples kept in four history lists, updates running counts and sums, and may mark the previous
 * kept sample on the canvas. M_final_calculations runs after a series of such calls, divides the
 * sums by their counts and refreshes the F_Calculations_diff object. DESTRUCT releases the
 * structure, list and object fields it names before calling the base class.
 */
using System;
//using ALCA1;
//using AL_H;
using AL4;
//using WELREVIK.Common_ext;

namespace EvviTor
{
 public partial class Methods_C_Main_plasma_tides : Methods_C_Form_common
 {
 /// <summary>
 /// Results go only into shared fields: counters and sums read later by M_final_calculations, four
 /// history lists that act as a three-sample window, and the F_prev_out/F_prev_inn pair drawn on
 /// the next call. A sample that fails a bounds check returns early and changes none of these.
 /// </summary>
 public virtual void M_calculations_one_point(Ref_obj X_dest,Ref_obj X_c,Ref_obj X_Canv)
 {
 AL4.Ref_obj pt_ins = C_Geometry.St_point.New();
 AL4.Ref_obj pt_out = C_Geometry.St_point.New();
 double t;
 long min_x;
 long min_y;
 bool b_out;
 double v_ins;

 AL4.Ref_obj pt_c_out = C_Geometry.St_point.New();
 AL4.Ref_obj pt_c_ins = C_Geometry.St_point.New();
 double v_min;
 double v_max;
 double v_inn;

 bool b_in;
 bool b_inn_short;
 double v;
 AL4.Ref_obj rct_lt = C_Geometry.St_rect.New();
 AL4.Ref_obj rct_rt = C_Geometry.St_rect.New();
 AL4.Ref_obj rct_lb = C_Geometry.St_rect.New();
 AL4.Ref_obj rct_rb = C_Geometry.St_rect.New();

 try{
 THIS.F_dist=C_Geometry.M_Distance(X_dest,X_c);
 // Points closer than 0.01 to the center give no usable direction and would make the ratios below
 // very large, so they are skipped.
 if(THIS.F_dist < 0.01)return;
 AL4.AL4_object.Object_assign_hard(ref pt_ins,C_Geometry.St_point.New().Obj);
 AL4.AL4_object.Object_assign_hard(ref pt_out,C_Geometry.St_point.New().Obj);
 // t scales the center-to-destination vector so the result lies two steps past X_dest: with dist
 // 100 and F_Step_points 5, t = 110/100 = 1.1 and pt_out is 10 units beyond X_dest on the same
 // line.
 t=AL4.AL4_system.Safe_div(THIS.F_dist+THIS.F_Step_points * 2,THIS.F_dist);
 // The origin of F_d_o, truncated, is subtracted from image coordinates below to turn them into
 // matrix indices.
 min_x=(long)Math.Truncate(C_Geometry.M_Left(THIS.F_d_o));
 min_y=(long)Math.Truncate(C_Geometry.M_Top(THIS.F_d_o));
 var m_x =(((C_Geometry.St_point)X_c.Obj).f_X + (((C_Geometry.St_point)X_dest.Obj).f_X -((C_Geometry.St_point)X_c.Obj).f_X)* t);
 var m_y =(((C_Geometry.St_point)X_c.Obj).f_Y + (((C_Geometry.St_point)X_dest.Obj).f_Y -((C_Geometry.St_point)X_c.Obj).f_Y)* t);
 AL4.AL4_object.Object_assign_hard(ref pt_out,C_Geometry.St_point.New().Obj);
 ((C_Geometry.St_point)pt_out.Obj.write).f_X=m_x;
 ((C_Geometry.St_point)pt_out.Obj.write).f_Y=m_y;
 b_out=false;
 // The sample is abandoned when pt_out falls outside [0, NColumns) by [0, NRows) of the
 // minimum-brightness matrix; because the return comes before any counter or history update, the
 // sample leaves no trace in the statistics.
 if(!(0<=((C_Geometry.St_point)pt_out.Obj).f_X&&((C_Geometry.St_point)pt_out.Obj).f_X<((C_Matrix)THIS.F_Brightness_min.Obj).F_NColumns))return;
 if(!(0<=((C_Geometry.St_point)pt_out.Obj).f_Y&&((C_Geometry.St_point)pt_out.Obj).f_Y<((C_Matrix)THIS.F_Brightness_min.Obj).F_NRows))return;
 // With the same dist 100 and step 5, t = 95/100 = 0.95, which places pt_ins 5 units short of
 // X_dest, on the center side.
 t=AL4.AL4_system.Safe_div(THIS.F_dist-THIS.F_Step_points,THIS.F_dist);
 m_x=(((C_Geometry.St_point)X_c.Obj).f_X + (((C_Geometry.St_point)X_dest.Obj).f_X -((C_Geometry.St_point)X_c.Obj).f_X)* t);
 m_y=(((C_Geometry.St_point)X_c.Obj).f_Y + (((C_Geometry.St_point)X_dest.Obj).f_Y -((C_Geometry.St_point)X_c.Obj).f_Y)* t);
 AL4.AL4_object.Object_assign_hard(ref pt_ins,C_Geometry.St_point.New().Obj);
 ((C_Geometry.St_point)pt_ins.Obj.write).f_X=m_x;
 ((C_Geometry.St_point)pt_ins.Obj.write).f_Y=m_y;
 if(!(0<=((C_Geometry.St_point)pt_ins.Obj).f_X&&((C_Geometry.St_point)pt_ins.Obj).f_X<((C_Matrix)THIS.F_Brightness_min.Obj).F_NColumns))return;
 if(!(0<=((C_Geometry.St_point)pt_ins.Obj).f_Y&&((C_Geometry.St_point)pt_ins.Obj).f_Y<((C_Matrix)THIS.F_Brightness_min.Obj).F_NRows))return;
 b_in=true;
 // Coordinates are truncated and shifted by the origin before indexing. v_min is the smallest
 // minimum-brightness value among pt_out, pt_ins and, on the next line, X_dest.
 v_min=C_Sorting.M_Minimum_of_two_values(((C_Matrix)THIS.F_Brightness_min.Obj).Do.M_((long)Math.Truncate(((C_Geometry.St_point)pt_out.Obj).f_X)- min_x,(long)Math.Truncate(((C_Geometry.St_point)pt_out.Obj).f_Y)- min_y),((C_Matrix)THIS.F_Brightness_min.Obj).Do.M_((long)Math.Truncate(((C_Geometry.St_point)pt_ins.Obj).f_X)- min_x,(long)Math.Truncate(((C_Geometry.St_point)pt_ins.Obj).f_Y)- min_y));
 // b_in is set true just above, so the cell at X_dest always joins the minimum here and the
 // maximum below.
 if(b_in)v_min=C_Sorting.M_Minimum_of_two_values(v_min,((C_Matrix)THIS.F_Brightness_min.Obj).Do.M_((long)Math.Truncate(((C_Geometry.St_point)X_dest.Obj).f_X)- min_x,(long)Math.Truncate(((C_Geometry.St_point)X_dest.Obj).f_Y)- min_y));
 // v_max takes the largest value from the maximum-brightness matrix at the same three points, so
 // v_max minus v_min spans the brightness range across the point.
 v_max=C_Sorting.M_Maximum_of_two_values(((C_Matrix)THIS.F_Brightness_max.Obj).Do.M_((long)Math.Truncate(((C_Geometry.St_point)pt_out.Obj).f_X)- min_x,(long)Math.Truncate(((C_Geometry.St_point)pt_out.Obj).f_Y)- min_y),((C_Matrix)THIS.F_Brightness_max.Obj).Do.M_((long)Math.Truncate(((C_Geometry.St_point)pt_ins.Obj).f_X)- min_x,(long)Math.Truncate(((C_Geometry.St_point)pt_ins.Obj).f_Y)- min_y));
 if(b_in)v_max=C_Sorting.M_Maximum_of_two_values(v_max,((C_Matrix)THIS.F_Brightness_max.Obj).Do.M_((long)Math.Truncate(((C_Geometry.St_point)X_dest.Obj).f_X)- min_x,(long)Math.Truncate(((C_Geometry.St_point)X_dest.Obj).f_Y)- min_y));
 // pt_c_out is computed with this t (four steps beyond X_dest); pt_c_ins lies two steps beyond
 // X_dest.
 t=AL4.AL4_system.Safe_div(THIS.F_dist + THIS.F_Step_points *4,THIS.F_dist);
 AL4.AL4_object.Object_assign_hard(ref pt_c_ins,C_Geometry.St_point.New().Obj);
 AL4.AL4_object.Object_assign_hard(ref pt_c_out,C_Geometry.St_point.New().Obj);
 var pt_c_out_X=(((C_Geometry.St_point)X_c.Obj).f_X + (((C_Geometry.St_point)X_dest.Obj).f_X -((C_Geometry.St_point)X_c.Obj).f_X)* t);
 var pt_c_out_Y=(((C_Geometry.St_point)X_c.Obj).f_Y + (((C_Geometry.St_point)X_dest.Obj).f_Y -((C_Geometry.St_point)X_c.Obj).f_Y)* t);
 AL4.AL4_object.Object_assign_hard(ref pt_c_out,C_Geometry.St_point.New().Obj);
 ((C_Geometry.St_point)pt_c_out.Obj.write).f_X=pt_c_out_X;
 ((C_Geometry.St_point)pt_c_out.Obj.write).f_Y=pt_c_out_Y;
 // With this t, pt_c_ins lands on the same spot as pt_out, so the check band runs from two to four
 // steps beyond X_dest.
 t=AL4.AL4_system.Safe_div(THIS.F_dist+THIS.F_Step_points * 2,THIS.F_dist);
 m_x=(((C_Geometry.St_point)X_c.Obj).f_X + (((C_Geometry.St_point)X_dest.Obj).f_X -((C_Geometry.St_point)X_c.Obj).f_X)* t);
 m_y=(((C_Geometry.St_point)X_c.Obj).f_Y + (((C_Geometry.St_point)X_dest.Obj).f_Y -((C_Geometry.St_point)X_c.Obj).f_Y)* t);

 AL4.AL4_object.Object_assign_hard(ref pt_c_ins,C_Geometry.St_point.New().Obj);
 ((C_Geometry.St_point)pt_c_ins.Obj.write).f_X=m_x;
 ((C_Geometry.St_point)pt_c_ins.Obj.write).f_Y=m_y;
 b_inn_short=false;
 // v_inn and v_ins are the lowest and highest brightness within that outer band; their spread is
 // compared with the threshold in the pass test below.
 v_inn=C_Sorting.M_Minimum_of_two_values(((C_Matrix)THIS.F_Brightness_min.Obj).Do.M_((long)Math.Truncate(((C_Geometry.St_point)pt_c_out.Obj).f_X)- min_x,(long)Math.Truncate(((C_Geometry.St_point)pt_c_out.Obj).f_Y)- min_y),((C_Matrix)THIS.F_Brightness_min.Obj).Do.M_((long)Math.Truncate(((C_Geometry.St_point)pt_c_ins.Obj).f_X)- min_x,(long)Math.Truncate(((C_Geometry.St_point)pt_c_ins.Obj).f_Y)- min_y));
 v_ins=C_Sorting.M_Maximum_of_two_values(((C_Matrix)THIS.F_Brightness_max.Obj).Do.M_((long)Math.Truncate(((C_Geometry.St_point)pt_c_out.Obj).f_X)- min_x,(long)Math.Truncate(((C_Geometry.St_point)pt_c_out.Obj).f_Y)- min_y),((C_Matrix)THIS.F_Brightness_max.Obj).Do.M_((long)Math.Truncate(((C_Geometry.St_point)pt_c_ins.Obj).f_X)- min_x,(long)Math.Truncate(((C_Geometry.St_point)pt_c_ins.Obj).f_Y)- min_y));
 // Only samples that passed both bounds checks are counted, and this count is the divisor of
 // F_Avg_bright_diff.
 THIS.F_Count_p=THIS.F_Count_p+ 1;
 THIS.F_diff_last_min.Add(v_min);
 THIS.F_diff_last_max.Add(v_max);
 THIS.F_check_last_min.Add(v_inn);
 THIS.F_check_last_max.Add(v_ins);
 // Together with the next block this forms a window of up to three samples. On the first call
 // nothing is merged, and on the second call the entry at index 0 is merged. From the third call
 // on, entries 0 and 1 are merged and the oldest is deleted, leaving two entries for the next
 // call.
 if(THIS.F_diff_last_min.Count > 1)
 {
 v_min=C_Sorting.M_Minimum_of_two_values(v_min,THIS.F_diff_last_min[ 0]);
 v_max=C_Sorting.M_Maximum_of_two_values(v_max,THIS.F_diff_last_max[ 0]);
 v_inn=C_Sorting.M_Minimum_of_two_values(v_inn,THIS.F_check_last_min[ 0]);
 v_ins=C_Sorting.M_Maximum_of_two_values(v_ins,THIS.F_check_last_max[ 0]);
 }
 if(THIS.F_diff_last_min.Count > 2)
 {
 v_min=C_Sorting.M_Minimum_of_two_values(v_min,THIS.F_diff_last_min[ 1]);
 v_max=C_Sorting.M_Maximum_of_two_values(v_max,THIS.F_diff_last_max[ 1]);
 v_inn=C_Sorting.M_Minimum_of_two_values(v_inn,THIS.F_check_last_min[ 1]);
 v_ins=C_Sorting.M_Maximum_of_two_values(v_ins,THIS.F_check_last_max[ 1]);
 THIS.F_diff_last_min.Delete(0);
 THIS.F_diff_last_max.Delete(0);
 THIS.F_check_last_min.Delete(0);
 THIS.F_check_last_max.Delete(0);
 }
 // v is the brightness range over the window; every counted sample adds it to F_Sum_bright_diff,
 // whether it passes or not.
 v=v_max-v_min;
 THIS.F_Sum_bright_diff=THIS.F_Sum_bright_diff+ v;
 // A sample passes when its range reaches F_Diff_threshold, and it also passes the check when the
 // band beyond it varies by at most the same threshold. For example, threshold 20, v 35 and v_ins
 // minus v_inn 12 pass both.
 if(v>=THIS.F_Diff_threshold)
 {
 b_out=true;
 THIS.F_Count_diff_passed=THIS.F_Count_diff_passed+ 1;
 THIS.F_Sum_threshold_passed=THIS.F_Sum_threshold_passed+ v;
 if(v_ins-v_inn <= THIS.F_Diff_threshold)
 {
 b_inn_short=true;
 THIS.F_Count_check_passed=THIS.F_Count_check_passed+ 1;
 THIS.F_Sum_check_passed=THIS.F_Sum_check_passed+ v;
 }
 }
 // Drawing marks the points stored by the previous call, not the current ones, and only when that
 // call left F_has_prev_in_out set.
 if(THIS.F_has_prev_in_out)
 {
 double canvas_pen_width;
 // Each canvas setting changed below is saved first and restored in a finally block, so the canvas
 // gets back its pen width, brush and foreground even if drawing throws.
 canvas_pen_width=((C_Canvas)X_Canv.Obj).F_Pen_width;
 try{
 ((C_Canvas)X_Canv.Obj.write).F_Pen_width=1;
 long draw_mode;
 draw_mode=THIS.F_draw_additionally;
 // Modes outside 0 to 3 draw nothing, but they still feed the flag logic that follows the drawing.
 if(draw_mode<=3 && draw_mode>=0){
 switch((int)draw_mode){
 case 0:
 case 1:
 case 3:
 byte canvas_brush;
 canvas_brush=((C_Canvas)X_Canv.Obj).F_Brush;
 try{
 ((C_Canvas)X_Canv.Obj.write).F_Brush=1;
 long canvas_foreground;
 canvas_foreground=((C_Canvas)X_Canv.Obj).F_Foreground;
 try{
 ((C_Canvas)X_Canv.Obj.write).F_Foreground=4278255360;
 // A 1×1 rectangle offset by −0.5 on both axes is centered on the previous outer point. The
 // previous inner point gets the same mark with the second foreground value.
 AL4.AL4_object.Object_assign_hard(ref rct_lt,C_Geometry.St_rect.New().Obj);
 AL4.AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)rct_lt.Obj.write).f_Loc,C_Geometry.M_Offset(THIS.F_prev_out,-0.5,-0.5).Obj);
 ((C_Geometry.St_rect)rct_lt.Obj).f_Loc.Ref_dec_hard();
 ((C_Geometry.St_rect)rct_lt.Obj.write).f_Width=1;
 ((C_Geometry.St_rect)rct_lt.Obj.write).f_Height=1;
 ((C_Canvas)X_Canv.Obj).Do.M_Rect(rct_lt);
 }finally{
 ((C_Canvas)X_Canv.Obj.write).F_Foreground=canvas_foreground;
 }
 long canvas_foreground2;
 canvas_foreground2=((C_Canvas)X_Canv.Obj).F_Foreground;
 try{
 ((C_Canvas)X_Canv.Obj.write).F_Foreground=4278255615;
 AL4.AL4_object.Object_assign_hard(ref rct_rt,C_Geometry.St_rect.New().Obj);
 AL4.AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)rct_rt.Obj.write).f_Loc,C_Geometry.M_Offset(THIS.F_prev_inn,-0.5,-0.5).Obj);
 ((C_Geometry.St_rect)rct_rt.Obj).f_Loc.Ref_dec_hard();
 ((C_Geometry.St_rect)rct_rt.Obj.write).f_Width=1;
 ((C_Geometry.St_rect)rct_rt.Obj.write).f_Height=1;
 ((C_Canvas)X_Canv.Obj).Do.M_Rect(rct_rt);
 }finally{
 ((C_Canvas)X_Canv.Obj.write).F_Foreground=canvas_foreground2;
 }
 }finally{
 ((C_Canvas)X_Canv.Obj.write).F_Brush=canvas_brush;
 }
 break;
 case 2:
 byte canvas_brush2;
 canvas_brush2=((C_Canvas)X_Canv.Obj).F_Brush;
 try{
 ((C_Canvas)X_Canv.Obj.write).F_Brush=1;
 long canvas_foreground3;
 canvas_foreground3=((C_Canvas)X_Canv.Obj).F_Foreground;
 try{
 ((C_Canvas)X_Canv.Obj.write).F_Foreground=4278255360;
 AL4.AL4_object.Object_assign_hard(ref rct_lb,C_Geometry.St_rect.New().Obj);
 // Here the mark is a square of side 2×F_Step_points centered on the point: with step 5 and a
 // point at (40, 30), it spans (35, 25) to (45, 35).
 AL4.AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)rct_lb.Obj.write).f_Loc,C_Geometry.M_Offset(THIS.F_prev_out,-THIS.F_Step_points,-THIS.F_Step_points).Obj);
 ((C_Geometry.St_rect)rct_lb.Obj).f_Loc.Ref_dec_hard();
 ((C_Geometry.St_rect)rct_lb.Obj.write).f_Width=2 * THIS.F_Step_points;
 ((C_Geometry.St_rect)rct_lb.Obj.write).f_Height=2 * THIS.F_Step_points;
 ((C_Canvas)X_Canv.Obj).Do.M_Rect(rct_lb);
 }finally{
 ((C_Canvas)X_Canv.Obj.write).F_Foreground=canvas_foreground3;
 }
 long canvas_foreground4;
 canvas_foreground4=((C_Canvas)X_Canv.Obj).F_Foreground;
 try{
 ((C_Canvas)X_Canv.Obj.write).F_Foreground=4278255615;
 AL4.AL4_object.Object_assign_hard(ref rct_rb,C_Geometry.St_rect.New().Obj);
 AL4.AL4_object.Object_assign_hard(ref ((C_Geometry.St_rect)rct_rb.Obj.write).f_Loc,C_Geometry.M_Offset(THIS.F_prev_inn,-THIS.F_Step_points,-THIS.F_Step_points).Obj);
 ((C_Geometry.St_rect)rct_rb.Obj).f_Loc.Ref_dec_hard();
 ((C_Geometry.St_rect)rct_rb.Obj.write).f_Width=2 * THIS.F_Step_points;
 ((C_Geometry.St_rect)rct_rb.Obj.write).f_Height=2 * THIS.F_Step_points;
 ((C_Canvas)X_Canv.Obj).Do.M_Rect(rct_rb);
 }finally{
 ((C_Canvas)X_Canv.Obj.write).F_Foreground=canvas_foreground4;
 }
 }finally{
 ((C_Canvas)X_Canv.Obj.write).F_Brush=canvas_brush2;
 }
 break;
 }
 }
 }finally{
 ((C_Canvas)X_Canv.Obj.write).F_Pen_width=canvas_pen_width;
 }
 }
 // The current pt_out and pt_ins are cloned into the shared fields because the locals are
 // discarded in the finally block.
 THIS.F_has_prev_in_out=true;
 AL4.AL4_object.Object_assign_hard(ref THIS.F_prev_out,((AL4.Structure_any)pt_out.Obj).Clone().Obj);
 THIS.F_prev_out.Ref_dec_hard();
 AL4.AL4_object.Object_assign_hard(ref THIS.F_prev_inn,((AL4.Structure_any)pt_ins.Obj).Clone().Obj);
 THIS.F_prev_inn.Ref_dec_hard();
 // This flag decides whether the next call draws the sample just stored. Mode 0 keeps every
 // sample, modes 1 and 2 keep only samples that passed the threshold, and mode 3 and above also
 // require the check to have passed.
 if(THIS.F_draw_additionally> 0)if(! b_out)THIS.F_has_prev_in_out=false;
 if(THIS.F_draw_additionally>= 3)
 {
 if(! b_out ||! b_inn_short)THIS.F_has_prev_in_out=false;
 }
 }catch(OutOfMemoryException ex){
 // Only out-of-memory is handled here. It is reported and rethrown when the recursion counter
 // exceeds 1; otherwise the call ends without finishing the sample.
 AL4.AL4_system.Any_exception(ex);
 if(AL4.AL4_system.Recursion_counter > 1)throw ;
 return ;
 }
 finally{
 // This runs on every exit, including the early returns, so the local points and rectangles are
 // released on each call.
 pt_ins.Discard_struct();
 pt_out.Discard_struct();
 pt_c_out.Discard_struct();
 pt_c_ins.Discard_struct();
 rct_lt.Discard_struct();
 rct_rt.Discard_struct();
 rct_lb.Discard_struct();
 rct_rb.Discard_struct();
 }
 }

 /// <summary>
 /// Turns the sums gathered by the calls above into averages and refreshes the F_Calculations_diff
 /// object. With no counted samples it returns at once and leaves the earlier averages as they
 /// were.
 /// </summary>
 public virtual void M_final_calculations()
 {
 if(THIS.F_Count_p ==0)return;
 THIS.F_Avg_bright_diff=AL4.AL4_system.Safe_div(THIS.F_Sum_bright_diff,THIS.F_Count_p);
 // Max1 keeps the divisor at 1 or more. For example, 3 passing samples with a sum of 90 give 30,
 // and with no passing samples the divisor becomes 1 instead of 0.
 THIS.F_Avg_threshold_passed=AL4.AL4_system.Safe_div(THIS.F_Sum_threshold_passed,C_Sorting.M_Max1(THIS.F_Count_diff_passed,1));
 THIS.F_Avg_check_passed=AL4.AL4_system.Safe_div(THIS.F_Sum_check_passed,C_Sorting.M_Max1(THIS.F_Count_check_passed,1));
 ((C_Calculations_diff)THIS.F_Calculations_diff.Obj).Do.M_Update();
 }

 /// <summary>
 /// Object references are replaced with their None objects, structures are discarded and lists
 /// cleared, all inside a finally block. base.DESTRUCT runs last, so the base class is torn down
 /// only after these fields are released.
 /// </summary>
 public override void DESTRUCT()
 {
 try{
 }
 finally{
 AL4.AL4_object.Object_assign_hard(ref THIS.F_PBox,C_Paintbox.NoneObj_C_Paintbox);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_Timer_clear,C_Timer.NoneObj_C_Timer);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_Satellite_param,C_Satellite_param.NoneObj_C_Satellite_param);
 THIS.F_resize_time.Discard_struct();
 THIS.F_All_images.Clear();
 THIS.F_Checksums_of_images.Clear();
 THIS.F_Checksums2_of_images.Clear();
 THIS.F_All_scaled.Clear();
 THIS.F_All_img_names.Clear();
 THIS.F_All_img_URLs.Clear();
 THIS.F_All_scales.Clear();
 THIS.F_All_rotations.Clear();
 AL4.AL4_object.Object_assign_hard(ref THIS.F_Image,C_Bitmap.NoneObj_C_Bitmap);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_Scaled_image,C_Bitmap.NoneObj_C_Bitmap);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_Cache_image,C_Bitmap.NoneObj_C_Bitmap);
 THIS.F_Cache_im_d_o.Discard_struct();
 THIS.F_Cache_shift.Discard_struct();
 THIS.F_d_o.Discard_struct();
 THIS.F_dwo.Discard_struct();
 AL4.AL4_object.Object_assign_hard(ref THIS.F_Scaled_prev,C_Bitmap_direct.NoneObj_C_Bitmap_direct);
 THIS.F_center_pt.Discard_struct();
 THIS.F_center_pt0.Discard_struct();
 THIS.F_View_size.Discard_struct();
 THIS.F_sat.Discard_struct();
 AL4.AL4_object.Object_assign_hard(ref THIS.F_v,C_Vector.NoneObj_C_Vector);
 THIS.F_sun.Discard_struct();
 THIS.F_prev.Discard_struct();
 THIS.F_prev_round.Clear();
 THIS.F_curr_round.Clear();
 THIS.F_All_dots.Clear();
 THIS.F_Last_pt_change.Discard_struct();
 THIS.F_last_camera_rot.Discard_struct();
 AL4.AL4_object.Object_assign_hard(ref THIS.F_M_rot_proj,C_Matrix.NoneObj_C_Matrix);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_M_incl,C_Matrix.NoneObj_C_Matrix);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_M_tilt,C_Matrix.NoneObj_C_Matrix);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_M_start,C_Matrix.NoneObj_C_Matrix);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_M_transform,C_Matrix.NoneObj_C_Matrix);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_mat_rotate_s,C_Matrix.NoneObj_C_Matrix);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_mat_rotate_p,C_Matrix.NoneObj_C_Matrix);
 THIS.F_mouse_down0.Discard_struct();
 THIS.F_mouse_down_rmb.Discard_struct();
 THIS.F_offset0.Discard_struct();
 THIS.F_shift0.Discard_struct();
 THIS.F_last_mouse_shift.Discard_struct();
 THIS.F_Last_mouse_pt.Discard_struct();
 AL4.AL4_object.Object_assign_hard(ref THIS.F_Last_pixel,C_Bitmap_direct.NoneObj_C_Bitmap_direct);
 THIS.F_orbits.Clear();
 THIS.F_Stack_undo.Clear();
 THIS.F_Stack_redo.Clear();
 AL4.AL4_object.Object_assign_hard(ref THIS.F_Brightness_min,C_Matrix.NoneObj_C_Matrix);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_Brightness_max,C_Matrix.NoneObj_C_Matrix);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_Calculations_diff,C_Calculations_diff.NoneObj_C_Calculations_diff);
 AL4.AL4_object.Object_assign_hard(ref THIS.F_temp_bmp,C_Bitmap_direct.NoneObj_C_Bitmap_direct);
 THIS.F_diff_last_min.Clear();
 THIS.F_diff_last_max.Clear();
 THIS.F_check_last_min.Clear();
 THIS.F_check_last_max.Clear();
 THIS.F_prev_out.Discard_struct();
 THIS.F_prev_inn.Discard_struct();
 base.DESTRUCT();
 }
 }
 }
}
