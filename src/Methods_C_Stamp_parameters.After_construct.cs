/*
 * Sets up the stamp-parameter form once it is constructed, and keeps its window bounds saved
 * whenever it moves or is resized. The setup shows the application button, restores the saved
 * bounds, puts each combo at a starting index and creates a new bitmap holder. Both event handlers
 * save the bounds under the same keys the setup restores from, inside a guard on the shared
 * AL4_system recursion counter.
 */
using AL4;using System;using System.Drawing;using System.Windows.Forms;
namespace EvviTor {
    public partial class Methods_C_Stamp_parameters : Methods_C_Form_common {
        //public C_Stamp_parameters THIS { get { return (C_Stamp_parameters)param;}}
        public virtual void M_after_CONSTRUCT(){
            THIS.Do.M_Show_application_button(true);
            // The restore uses the same app name, "Stamp_param" and "whlt" arguments as the saves
            // in M_moved and M_resize, so changing one means changing all three.
            THIS.Do.M_Restore_bounds(AL4_object.To_C_Object(THIS.hard_link.Obj.F_Main_.Obj, C_Main_plasma_tides.type_definition).F_App_name,
                "Stamp_param", "whlt");
            // Combo defaults are chosen by index only, so reordering a combo's items changes which
            // option starts selected.
            AL4_object.To_C_Combo(THIS.hard_link.Obj.F_Stamp_type.Obj, C_Combo.type_definition).Do.M_Select(0);
             AL4_object.To_C_Combo(THIS.hard_link.Obj.F_Downscale_first.Obj, C_Combo.type_definition).Do.M_Select(0);
            AL4_object.To_C_Combo(THIS.hard_link.Obj.F_Convert_colors.Obj, C_Combo.type_definition).Do.M_Select(0);
            AL4_object.To_C_Combo(THIS.hard_link.Obj.F_Post_processing_1.Obj, C_Combo.type_definition).Do.M_Select(3);
            AL4_object.To_C_Combo(THIS.hard_link.Obj.F_Post_processing_2.Obj, C_Combo.type_definition).Do.M_Select(6);
            AL4_object.To_C_Combo(THIS.hard_link.Obj.F_Post_processing_3.Obj, C_Combo.type_definition).Do.M_Select(16);
            AL4_object.Object_assign_hard(ref THIS.Write.F_Holder, C_Holder_bitmaps.New().Obj);           
        }
        public override void M_moved(){
            // The depth check runs before the increment, so throwing here leaves the counter
            // untouched and nothing needs undoing.
            if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;          
            try{ //B_1:
                try{ //B_2:
                    THIS.Do.M_Save_bounds(AL4_object.To_C_Object(THIS.hard_link.Obj.F_Main_.Obj, C_Main_plasma_tides.type_definition).F_App_name,
                        "Stamp_param", "whlt");
                }catch(TooDeepRecursionException AL4_ex){ //B_1_C_1:
                    AL4_system.Any_exception(AL4_ex);
                    // At a counter above 1 the call is nested, so the exception is rethrown
                    // outward; only the outermost call reports it and returns quietly.
                    if(AL4_system.Recursion_counter > 1)throw;
                    return;
                }//end of B_2:
            }finally{//B_1_F:
                // Runs on every exit, normal, returned or rethrown, so each increment is matched
                // by one decrement.
                AL4_system.Recursion_counter--;
            }//end of B_1:
        }
        public override void M_resize(){
            if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;          
            try{ //B_1:
                try{ //B_2:
                    // Same save as M_moved, so a resize also stores the current bounds.
                    THIS.Do.M_Save_bounds(AL4_object.To_C_Object(THIS.hard_link.Obj.F_Main_.Obj, C_Main_plasma_tides.type_definition).F_App_name,
                        "Stamp_param", "whlt");
                }catch(TooDeepRecursionException AL4_ex){ //B_1_C_1:
                    AL4_system.Any_exception(AL4_ex);
                    if(AL4_system.Recursion_counter > 1)throw;
                    return;
                }//end of B_2:
            }finally{//B_1_F:
                AL4_system.Recursion_counter--;
            }//end of B_1:
        }
    }//end of class Methods_C_Stamp_parameters
}//end of namespace EvviTor
