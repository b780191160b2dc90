using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using AL4;
using CT=EvviTor.C_Satellite_param;

namespace EvviTor
{
public partial class Methods_C_Satellite_param: Methods_C_Form_common
{
#if PIECE_COPY_OF_THIS
public C_Satellite_param THIS
         {  get
                {  return (C_Satellite_param)(hard_link);  }
				
         }
#endif

public virtual void M_Fill_scale_rotate()
            {bool sav__in_construct = THIS.F_in_construct;
             // Marks the form as under construction while the labels change, so handlers that
             // check F_in_construct ignore these updates. The previous value is restored in
             // finally.
             try {THIS.write.F_in_construct = true;
                  // Scale_rotate_spirals takes priority over Scale_up_shift. Each mode uses its
                  // own pair of localized strings, at offsets 73-74, 75-76 and 77-78.
                  if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_rotate_spirals)
                     {((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_RotateImage.Obj)).Do.M_Set_text(((string)(AL4_system.Localize_str[C_Satellite_param.First_localize_item_C_Satellite_param+73])));
                      ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_ScaleImage.Obj)).Do.M_Set_text(((string)(AL4_system.Localize_str[C_Satellite_param.First_localize_item_C_Satellite_param+74])));
                     }
                  else if (((C_Satellite_param)(THIS.hard_link.Obj)).F_Scale_up_shift)
                     {((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_RotateImage.Obj)).Do.M_Set_text(((string)(AL4_system.Localize_str[C_Satellite_param.First_localize_item_C_Satellite_param+75])));
                      ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_ScaleImage.Obj)).Do.M_Set_text(((string)(AL4_system.Localize_str[C_Satellite_param.First_localize_item_C_Satellite_param+76])));
                     }
                  else
                     {((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_RotateImage.Obj)).Do.M_Set_text(((string)(AL4_system.Localize_str[C_Satellite_param.First_localize_item_C_Satellite_param+77])));
                      ((C_Label)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Label_ScaleImage.Obj)).Do.M_Set_text(((string)(AL4_system.Localize_str[C_Satellite_param.First_localize_item_C_Satellite_param+78])));
                     };
                 }
             finally {THIS.write.F_in_construct = sav__in_construct;};
            }

public override void M_moved()
         { if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) 
              throw new TooDeepRecursionException();
           AL4_system.Recursion_counter++;
           // The window bounds are saved under the application name, section "Param", and field
           // set "whlt" on every move.
           try { /*with*/ try { THIS.Do.M_Save_bounds(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_App_name,"Param",(string)("whlt")); }
                                catch (TooDeepRecursionException E)
                                   {AL4_system.Any_exception((TooDeepRecursionException)E);
                                    if (AL4_system.Recursion_counter>1) throw;
                                    return;
                                   };
                         }
           finally {AL4_system.Recursion_counter--;}
         }

public override void M_resize()
         { if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) 
              throw new TooDeepRecursionException();
           AL4_system.Recursion_counter++;
           // The same bounds record as in M_moved, so size and position are stored together.
           try { /*with*/ try { THIS.Do.M_Save_bounds(((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_App_name,"Param",(string)("whlt")); }
                                catch (TooDeepRecursionException E)
                                   {AL4_system.Any_exception((TooDeepRecursionException)E);
                                    if (AL4_system.Recursion_counter>1) throw;
                                    return;
                                   };
                         }
           finally {AL4_system.Recursion_counter--;}
         }

public override byte M_closing()
         { byte Result = 0;
           if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) 
              throw new TooDeepRecursionException();
           AL4_system.Recursion_counter++;
           // Returns 1 after asking the main form to close. 0 comes back only when the outermost
           // level swallowed a recursion error.
           try { Result = (byte)(1);
                 ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Close();
                 return Result;
               }
           catch (TooDeepRecursionException E)
              {AL4_system.Any_exception((TooDeepRecursionException)E);
               if (AL4_system.Recursion_counter>1) throw;
               return (byte)(0);
              }
           finally {AL4_system.Recursion_counter--;}
         }

// <M_selection_change>

public override void M_selection_change()
         { if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) 
              throw new TooDeepRecursionException();
           AL4_system.Recursion_counter++;
           string Str_alias = "";
           Ref_obj Config_o = C_Config.NoneObj_C_Config.hard_link;
           // Changes made from code, while a satellite is being loaded or the form is being built,
           // must not be treated as user edits. A return here still runs the finally block, so the
           // counter goes back down.
           try { if (((C_Satellite_param)(THIS.hard_link.Obj)).F_setting_spiral || ((C_Satellite_param)(THIS.hard_link.Obj)).F_in_construct)
                          return;
                       int Switch_2=-1 ;
                       // SCREENSHOT_TYPE and SHOW_SPIRALS get numbers with no case below, and
                       // unknown senders stay at -1. For all of these only the final repaint
                       // happens.
                       switch (THIS.Do.M_sender_alias())
                         {
                          case "GRID_OPTIONS": Switch_2=1 ; break;
                          case "SCREENSHOT_TYPE": Switch_2=0 ; break;
                          case "TRANSPARENCY_SEL": Switch_2=2 ; break;
                          case "LIST_LANG": Switch_2=3 ; break;
                          case "SHOW_SPIRALS": Switch_2=4 ; break;
                          case "SATELLITE_NUM": Switch_2=5 ; break;
                          case "ARM_COLORS": Switch_2=6 ; break;
                         };
                       switch (Switch_2)
                         { case 1: 
                                THIS.write.F_NxN_in_source = false;
                                THIS.write.F_Grid_letters = (int)(0);
                                // Options 0-2 snap to 0/100/200 with no letters. Options 3-4 add
                                // letters mode 1, and options 5-6 use letters mode 2. Options 7-10
                                // also set NxN_in_source, with snap steps 100 to 400.
                                switch ((long)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Grid_options.Obj)).Do.M_Current()))
{  case 0: THIS.write.F_Grab_to_grid = (int)(0);
            break;
   case 1: THIS.write.F_Grab_to_grid = (int)(100);
            break;
   case 2: THIS.write.F_Grab_to_grid = (int)(200);
            break;
   case 3: THIS.write.F_Grab_to_grid = (int)(100);
            THIS.write.F_Grid_letters = (int)(1);
            break;
   case 4: THIS.write.F_Grab_to_grid = (int)(200);
            THIS.write.F_Grid_letters = (int)(1);
            break;
   case 5: THIS.write.F_Grab_to_grid = (int)(100);
            THIS.write.F_Grid_letters = (int)(2);
            break;
   case 6: THIS.write.F_Grab_to_grid = (int)(200);
            THIS.write.F_Grid_letters = (int)(2);
            break;
   case 7: THIS.write.F_Grab_to_grid = (int)(100);
            THIS.write.F_NxN_in_source = true;
            THIS.write.F_Grid_letters = (int)(1);
            break;
   case 8: THIS.write.F_Grab_to_grid = (int)(200);
            THIS.write.F_NxN_in_source = true;
            THIS.write.F_Grid_letters = (int)(1);
            break;
   case 9: THIS.write.F_Grab_to_grid = (int)(300);
            THIS.write.F_NxN_in_source = true;
            THIS.write.F_Grid_letters = (int)(1);
            break;
   case 10: THIS.write.F_Grab_to_grid = (int)(400);
            THIS.write.F_NxN_in_source = true;
            THIS.write.F_Grid_letters = (int)(1);
            break;
};
                    break;
                   
                   
                    case 2: 
// The transparency value is parsed from the combo's visible text, not from its index.
THIS.write.F_Transp = (int)(AL4_system.Int(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Transparency_sel.Obj)).Do.M_Text()));
                    break;
                    case 3: 
// The combo index is used as the index into F_all_languages, so both lists must keep the same
// order.
THIS.write.F_current_lang = (string)(((C_Satellite_param)(THIS.hard_link.Obj)).F_all_languages.get_str((int)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_List_lang.Obj)).Do.M_Current())));
                                // The directory has to be set before M_Localize loads the strings.
                                // M_fill_combos then runs after that, so the combos are refilled
                                // with the new language.
                                C_Localize_str.M_Set_directory_lang(((string)(C_File_path.M_Extract_path(((C_Satellite_param)(THIS.hard_link.Obj)).F_current_lang))));
                                Str_alias = ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_List_lang.Obj)).Do.M_Text();
                                // Only the part of the shown name after "_" is passed as the
                                // language key.
                                C_Localize_str.M_Localize(C_String_functions.M_After(Str_alias,"_"),"",false);
                                THIS.Do.M_fill_combos();
                                AL4_object.Object_assign_hard(ref Config_o,C_Config.M_New_write_config("Multi-spiral-model",(int)(0),(string)("")).Obj);
                                Config_o.Ref_dec_hard();
                                ((C_Config)(Config_o.Obj)).Do.M_Set_s("current_lang",(string)(Str_alias));
                     break;
                    case 5: 
// The undo and redo stacks are emptied every time another satellite is chosen.
THIS.Do.M_selected_satellite();
                                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Stack_undo.Clear();
                                ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_Stack_redo.Clear();
                     break;
                    // The chosen arm colour is written straight into the stored satellite entry,
                    // not into a copy.
                    case 6: if (!((C_Satellite_param)(THIS.hard_link.Obj)).F_setting_spiral)
                              ((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current())).Obj)).write.f_ArmsColors = (int)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Arm_colors.Obj)).Do.M_Current());
                    break;
                   };
                 ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_Invalidate();
                }
           catch (TooDeepRecursionException E)
              {AL4_system.Any_exception((TooDeepRecursionException)E);
               // Only the outermost handler swallows the overflow. Nested levels pass it up so
               // that every level unwinds.
               if (AL4_system.Recursion_counter>1) throw;
               return;
              }
           finally {AL4_system.Recursion_counter--;
                    // Config_o is released on every path. Unless the language branch ran, it still
                    // holds the shared empty config.
                    Config_o.Ref_dec_hard();
                   }
         }
// </M_selection_change>

public virtual void M_selected_satellite()
            {Ref_obj o1 = C_Satellite_param.St_satellite_param.New();
             try {if (((C_Satellite_param)(THIS.hard_link.Obj)).F_setting_spiral || ((C_Satellite_param)(THIS.hard_link.Obj)).F_in_construct)
                     return;
                  bool sav_setting_spiral = THIS.F_setting_spiral;
                  // The flag stays set while the controls are filled, so the change events they
                  // raise return early in M_selection_change. The old value is restored
                  // afterwards.
                  try { THIS.write.F_setting_spiral = true;
                        AL4_object.Object_assign_hard(ref o1,C_Satellite_param.St_satellite_param.New().Obj);
                        // The new satellite is read from a clone, and the edits below only display
                        // its values.
                        AL4_object.Object_assign_hard(ref o1,((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Satellite_num.Obj)).Do.M_Current())).Obj)).Clone().Obj);
                        o1.Ref_dec_hard();
                        ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).write.F_Offset_x = (double)(((C_Geometry.St_point)(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Center_gal.Obj)).f_X);
                        ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).write.F_Offset_y = (double)(((C_Geometry.St_point)(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Center_gal.Obj)).f_Y);
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Edit_name.Obj)).Do.M_Set_text(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Name);
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Period_rot.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Period));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Eccentricity.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Eccentricity));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Cone_angle.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Cone_a));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Plasma_speed.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_SpeedK));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Final_plasma_speed.Obj)).Do.M_Set_text(((string)(C_String_functions.M_if_else(C_Mathematics.M_Near(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_FinalK,(double)(0)),(string)(""),AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_FinalK)))));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Filter_speed.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Filter_speed));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Deviation_angle.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Deviation));
						((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Final_deviation.Obj)).Do.M_Set_text(((string)(C_String_functions.M_if_else(C_Mathematics.M_Near(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Deviation_final,(double)(0)),(string)(""),AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Deviation_final)))));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Activity_time.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Activity));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_First_activity.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_First_ac));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Last_activity.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Last_act));
                        // When F_Same_max_dist is set, the max-distance box keeps its current text
                        // instead of taking the satellite's own value.
                        if (!((C_Satellite_param)(THIS.hard_link.Obj)).F_Same_max_dist)
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Max_dist.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Max_dist));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Edit_tilt.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Tilt));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Rotate_proj.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Rotate));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Inclination.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_Inclin));
                        ((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Starting_angle.Obj)).Do.M_Set_text(AL4_system.Str(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_StartA));
                        ((C_Combo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Arm_colors.Obj)).Do.M_Select(((C_Satellite_param.St_satellite_param)(o1.Obj)).f_ArmsColors);
                      }
                  finally {THIS.write.F_setting_spiral = sav_setting_spiral;};
                 }
            finally {o1.Discard_struct();}
            }

public virtual string M_hint_a(long X_i_s,bool X_set_hint)
            {string Result = "";
             Ref_obj o1 = C_Elliptic_orbit.NoneObj_C_Elliptic_orbit.hard_link;
			 double speedx = (double)(0);
             double dist_hr = (double)(0);
             double mass_kg = (double)(0);
             Ref_obj o2 = C_Satellite_param.St_satellite_param.New();
             double speed = (double)(0);
             string hint_str = "";
             Ref_obj Tilt_v = C_Vector.NoneObj_C_Vector.hard_link;
             double tilt_deg = (double)(0);
             // The orbit starts as the shared empty object, so if M_get_orbit gives nothing back
             // the hint stays an empty string and the memo is left untouched.
             try {AL4_object.Object_assign_hard(ref o1,C_Elliptic_orbit.NoneObj_C_Elliptic_orbit.hard_link.Obj);
                  speedx = (double)(0);
                  dist_hr = (double)(0);
                  mass_kg = (double)(0);
                  // Works on a clone of the satellite at index X_i_s, so nothing computed for the
                  // hint is written back into F_All_satellites.
                  AL4_object.Object_assign_hard(ref o2,((C_Satellite_param.St_satellite_param)(((C_Satellite_param)(THIS.hard_link.Obj)).F_All_satellites.get_obj((int)(X_i_s)).Obj)).Clone().Obj);
                  o2.Ref_dec_hard();
                  AL4_object.Object_assign_hard(ref o1,((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_get_orbit((double)(((C_Satellite_param.St_satellite_param)(o2.Obj)).f_Eccentricity),false,(long)(0)).Obj);
                  o1.Ref_dec_hard();
                  if (!AL4_system.Is_none((Ref_obj)(o1)))
                     {dist_hr = (double)(AL4_system.Safe_div(((C_Satellite_param.St_satellite_param)(o2.Obj)).f_Period,100000d));
                      // Multiplying by one solar mass in kg and dividing by a million solar masses
                      // leaves the mass text in units of 10^6 suns. For example, 4000000 gives 4.
                      mass_kg = (double)(AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Mass_BH.Obj)).Do.M_Text())*1.98847e+30,1.98847e+36d));
                      // Cube root of M_qq(dist_hr) times that mass, then halved. This is the
                      // factor that turns orbit units Q_min and Q_max into metres below.
                      speedx = (double)(AL4_system.Safe_div(C_Mathematics.M_Pow(C_Main_plasma_tides.M_qq((double)(dist_hr))*mass_kg,AL4_system.Safe_div(1d,3d)),2d));
                      speed = (double)(((C_Elliptic_orbit)(o1.Obj)).F_Maximal_speed);
                      // Peak speed is divided by the cube root of the same scaled period and
                      // multiplied by the cube root of the same scaled mass. With period 800000
                      // and mass 8000000, it is divided by 2 and multiplied by 2.
                      speed = ((double)(AL4_system.Safe_div(speed,C_Mathematics.M_Pow(AL4_system.Safe_div(((C_Satellite_param.St_satellite_param)(o2.Obj)).f_Period,100000d),AL4_system.Safe_div(1d,3d)))));
                      speed *= C_Mathematics.M_Pow(AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Mass_BH.Obj)).Do.M_Text()),1000000d),AL4_system.Safe_div(1d,3d));
                      // Metres become light-years through 9.46e15. "a" is the sum of the closest
                      // and farthest orbit values times speedx. Speed is shown in whole km/s,
                      // truncated toward zero, so 229999 m/s prints as 229.
                      hint_str = ((string)("a = "+C_Mathematics.M_S_float((double)(AL4_system.Safe_div((((C_Elliptic_orbit)(o1.Obj)).F_Q_min+((C_Elliptic_orbit)(o1.Obj)).F_Q_max)*speedx,9.46e+15)),(long)(4))+" L.Y. q = "+C_Mathematics.M_S_float((double)(AL4_system.Safe_div(((C_Elliptic_orbit)(o1.Obj)).F_Q_min*speedx,9.46e+15)),(long)(4))+" L.Y. v.max="+AL4_system.Str((double)((long)(System.Math.Truncate((double)(AL4_system.Safe_div(speed,1000d))))))+" km/s"));
                      ((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).Do.M_provide_matrices(o2);
                      // The unit Z axis goes through the satellite's transform, and the Z
                      // component of the result gives the angle to the original axis.
                      AL4_object.Object_assign_hard(ref Tilt_v,C_Matrix.M__Multiply3(C_Vector.M_Vector_3((double)(0),(double)(0),(double)(1)),((C_Main_plasma_tides)(((C_Satellite_param)(THIS.hard_link.Obj)).F_Main_.Obj)).F_M_transform).Obj);
                      Tilt_v.Ref_dec_hard();
                      // acos returns 0..180 degrees.
                      tilt_deg = (double)(AL4_system.Safe_div(C_Mathematics.M_acos(((C_Vector)(Tilt_v.Obj)).Do.M_((long)(2)))*180d,C_Mathematics.M_pi()));
                      // Angles above 90 are folded to a negative tilt, so 120 becomes -60. Exactly
                      // 90 is kept as 90.
                      if (180d>=tilt_deg && tilt_deg>90d)
                      tilt_deg -= 180d;
                      hint_str += " tilt:"+C_Mathematics.M_S_float((double)(tilt_deg),(long)(1));
                      // With X_set_hint false the text is only returned, which lets callers build
                      // hints without changing the label.
                      if (X_set_hint)
                      ((C_Memo)(((C_Satellite_param)(THIS.hard_link.Obj)).F_LabelHint1.Obj)).Do.M_Set_text(((string)(hint_str)));
                      Result = hint_str;
                     };
                 }
             finally {o1.Ref_dec_hard();
                      // Each hard reference taken in this method is released here, also when an
                      // exception leaves early.
                      o2.Discard_struct();
                      Tilt_v.Ref_dec_hard();
                     }
             return Result;
            }
}
}
