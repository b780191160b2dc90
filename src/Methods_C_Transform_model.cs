/*
 * Runs the transform tool window for the main plasma-tides form. CONSTRUCT builds the controls in
 * two columns and restores the saved window bounds. The mouse handlers turn drags into values
 * shared through fields on the form object: drags on the rotate or scale label set the Rotation
 * and Scaleing edits, and drags on the BAR paintbox set F_X_offset and F_Y_offset, which M_paint
 * draws as a cross. M_click APPLY writes these values into every satellite in the main form's
 * satellite list and the box width, then resets them. Every handler uses the same global recursion
 * counter guard.
 */
using System;
using AL4;
using AL4.AL4_collection;
using EvviTor;
using System.Runtime.CompilerServices;
namespace EvviTor
{
	/// <summary>
	/// Event methods of the transform form; each reaches its data through THIS.hard_link.Obj cast
	/// to C_Transform_model.
	/// </summary>
	public class Methods_C_Transform_model : EvviTor.Methods_C_Form_common
	{
		/// <summary>
		/// Returns the shared NoneObj placeholder instead of null when no form object is bound, so
		/// members can still be reached on it.
		/// </summary>
		public C_Transform_model THIS
		{
			get
			{
				if (This_obj == null)
				{
					return C_Transform_model.NoneObj_C_Transform_model;
				}
				return (C_Transform_model)(This_obj);
			}
		}

		/// <summary>
		/// Binds the methods to the given form object; THIS reads the stored This_obj.
		/// </summary>
		public Methods_C_Transform_model(C_Transform_model obj_this):base()
		{
			This_obj = obj_this;
		}

			/// <summary>
			/// Leaves This_obj unset, so THIS yields the NoneObj placeholder until an object is
			/// bound.
			/// </summary>
			public Methods_C_Transform_model():base()
		{
		}

		///<summary>Code will be executed before construction</summary>
		public virtual void M_before_CONSTRUCT()
		{
		}

		///<summary>Code will be executed after construction</summary>
		public override void CONSTRUCT()
		{
			// The base construction runs first, so the form exists before the columns and controls
			// are added.
			base.CONSTRUCT();
			// Shared recursion guard: a call past Max_recursion_deep throws before the counter is
			// raised, and the catch blocks below pass the exception up until the outermost guarded
			// frame, where the counter is 1, reports it and returns.
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			// Every increment here is matched by the decrement in the outer finally, including on
			// early returns and exceptions.
			AL4.AL4_system.Recursion_counter++;
			// Column size records, released by Discard_struct in the finally whatever path the
			// method takes.
			AL4.Ref_obj l_left_col_sizes = C_Form.St_sizes_col.New();
			AL4.Ref_obj l_right_col_sizes = C_Form.St_sizes_col.New();
		// F_in_construct is true while the controls are built and then set back to its earlier
		// value, so a nested construction does not clear the flag early.
		try
		{
			//in_construct:=true
				bool l_in_construct_saved = ((C_Transform_model)THIS.hard_link.Obj).F_in_construct;
		try
			{
				((C_Transform_model)THIS.hard_link.Obj.write).F_in_construct = true;
				//left column
				AL4.AL4_object.Object_assign_hard(ref l_left_col_sizes, EvviTor.C_Form.St_sizes_col.New().Obj);
				((C_Form.St_sizes_col)l_left_col_sizes.Obj.write).f_Label = 120;
				// Controls created after this call go into the left column; 120 is stored in the
				// column's f_Label size.
				THIS.Do.M_new_column("", 0, l_left_col_sizes);
				// Each control from a factory is assigned hard to its field, and Ref_dec_hard is
				// then called on that field; the same pairing follows every assignment from a
				// returned link in this file.
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Active, EvviTor.C_Checkbox.M_New_checkbox(THIS.hard_link, "ACTIVE", "Active").Obj);
				((C_Transform_model)THIS.hard_link.Obj).F_Active.Ref_dec_hard();
				((C_Checkbox)((C_Transform_model)THIS.hard_link.Obj).F_Active.Obj).Do.M_Set_check(true);
				// Labels are built in steps: create, weakly link back to this form, set the alias,
				// run CONSTRUCT, then set the text.
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Label_rotate, EvviTor.C_Label.New().Obj);
				// The label keeps only a weak link to the form, while the form keeps the label
				// through a hard field.
				AL4.AL4_object.Object_assign_weak(ref ((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_rotate.Obj.write).F_Form_, THIS.hard_link.Obj);
				((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_rotate.Obj.write).F_Alias = "LABEL_ROTATE";
				((C_Control)((C_Transform_model)THIS.hard_link.Obj).F_Label_rotate.Obj).Do.CONSTRUCT();
				((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_rotate.Obj).Do.M_Set_text("Rotate (degrees):");
				// The ROTATION edit starts empty; M_mouse_move, M_value_change and M_click all
				// read its text as a number of degrees.
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Rotation, EvviTor.C_Edit.M_New_edit(THIS.hard_link, "ROTATION").Obj);
				((C_Transform_model)THIS.hard_link.Obj).F_Rotation.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Label_scale, EvviTor.C_Label.New().Obj);
				AL4.AL4_object.Object_assign_weak(ref ((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_scale.Obj.write).F_Form_, THIS.hard_link.Obj);
				((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_scale.Obj.write).F_Alias = "LABEL_SCALE";
				((C_Control)((C_Transform_model)THIS.hard_link.Obj).F_Label_scale.Obj).Do.CONSTRUCT();
				((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_scale.Obj).Do.M_Set_text("Scale (%)");
				// The SCALEING edit starts at "100", which is the same value M_click restores
				// after applying.
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Scaleing, EvviTor.C_Edit.M_New_edit(THIS.hard_link, "SCALEING").Obj);
				((C_Transform_model)THIS.hard_link.Obj).F_Scaleing.Ref_dec_hard();
				((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Scaleing.Obj).Do.M_Set_text("100");
				// Label for the BAR paintbox below it, where dragging moves the centre.
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Label_3, EvviTor.C_Label.New().Obj);
				AL4.AL4_object.Object_assign_weak(ref ((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_3.Obj.write).F_Form_, THIS.hard_link.Obj);
				((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_3.Obj.write).F_Alias = "LABEL_3";
				((C_Control)((C_Transform_model)THIS.hard_link.Obj).F_Label_3.Obj).Do.CONSTRUCT();
				((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_3.Obj).Do.M_Set_text("Move center:");
				// BAR is the paintbox M_paint draws the cross on and the mouse handlers test
				// against; it is anchored to the bottom edge.
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Bar, EvviTor.C_Paintbox.M_New_paintbox(THIS.hard_link, "BAR", "").Obj);
				((C_Transform_model)THIS.hard_link.Obj).F_Bar.Ref_dec_hard();
				((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Set_anchor_bottom(true);
				//right column
				AL4.AL4_object.Object_assign_hard(ref l_right_col_sizes, EvviTor.C_Form.St_sizes_col.NoneObj_St_sizes_col.hard_link.Obj);
				// Buttons and the hint label below go into the "COL_1" column.
				THIS.Do.M_new_column("COL_1", 4, l_right_col_sizes);
				// The alias "APPLY" is the key M_click matches to run the apply branch.
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Apply, EvviTor.C_Button.M_New_button(THIS.hard_link, "APPLY", "Apply").Obj);
				((C_Transform_model)THIS.hard_link.Obj).F_Apply.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Reset_offsets, EvviTor.C_Button.M_New_button(THIS.hard_link, "RESET_OFFSETS", "Reset offsets").Obj);
				((C_Transform_model)THIS.hard_link.Obj).F_Reset_offsets.Ref_dec_hard();
				// Hint label, set up in the same steps as the labels in the left column.
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Label_4, EvviTor.C_Label.New().Obj);
				AL4.AL4_object.Object_assign_weak(ref ((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_4.Obj.write).F_Form_, THIS.hard_link.Obj);
				((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_4.Obj.write).F_Alias = "LABEL_4";
				((C_Control)((C_Transform_model)THIS.hard_link.Obj).F_Label_4.Obj).Do.CONSTRUCT();
				((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_4.Obj).Do.M_Set_text("Control+T shows me");
				// Default size, applied before M_Restore_bounds so that saved bounds, where
				// present, replace it.
				THIS.Do.M_Set_size(200, 200, 0);
				THIS.Do.M_Set_caption("Transform model");
				THIS.Do.M_Show_application_button(true);
				// The key made of the main form's app name, "Transform_model" and "whlt" must
				// match the one M_Save_bounds uses in M_moved and M_resize.
				THIS.Do.M_Restore_bounds(((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_App_name, "Transform_model", "whlt");
			}
			finally
			{
				((C_Transform_model)THIS.hard_link.Obj.write).F_in_construct = l_in_construct_saved;
			}
			}
			catch(AL4.TooDeepRecursionException l_rec_ex)
			{
				// The exception is reported at every level. Only the outermost frame, where the
				// counter is still 1 during the catch, swallows it; inner frames rethrow.
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return; 
			}
			finally
			{
				// Decrement first, so the counter is restored even when a release call below
				// throws.
				AL4.AL4_system.Recursion_counter--;
				// Both size records are discarded here, including the one that was reassigned
				// inside the try.
				l_left_col_sizes.Discard_struct();
				l_right_col_sizes.Discard_struct();
			}
		}

			///<summary>Code will be executed after construction</summary>
		public virtual void M_after_CONSTRUCT()
		{
			// Repeats the last two steps of CONSTRUCT with the same bounds key.
			THIS.Do.M_Show_application_button(true);
			THIS.Do.M_Restore_bounds(((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_App_name, "Transform_model", "whlt");
		}

			///<summary>Code will be executed if the form is moved</summary>
		public override void M_moved()
		{
			// Same recursion guard as in CONSTRUCT.
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
		try
		{
			// Saves the bounds on every move under the key that CONSTRUCT restores from.
			THIS.Do.M_Save_bounds(((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_App_name, "Transform_model", "whlt");
		}
			catch(AL4.TooDeepRecursionException l_rec_ex)
			{
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return; 
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
			}
		}

			///<summary>Code will be executed if the form is resized</summary>
		public override void M_resize()
		{
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
		try
		{
			// Resizes save under the same key as moves, so whichever event comes last decides the
			// stored bounds.
			THIS.Do.M_Save_bounds(((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_App_name, "Transform_model", "whlt");
		}
			catch(AL4.TooDeepRecursionException l_rec_ex)
			{
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return; 
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
			}
		}

			///<summary>Code will be executed before closing the form</summary>
		public override byte M_closing()
		{
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			// Stays 0 when the recursion catch returns, so only the normal path returns 1.
			byte l_keep_open = 0;
		try
		{
			// The form is hidden and the method returns 1, so closing only hides the window;
			// Control+T, named in the hint label, is the shortcut shown to the user.
			l_keep_open = 1;
			//hide
			THIS.Do.M_Hide();
			return l_keep_open;
		}
			catch(AL4.TooDeepRecursionException l_rec_ex)
			{
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return 0;
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
			}
		}

			///<summary>Code will be executed when a form object value is changed</summary>
		public override void M_value_change()
		{
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
		try
		{
			int l_branch = -1;
			// The alias of the control that raised the event picks the branch.
			string l_sender = THIS.Do.M_sender_alias();
			// Appending '\0' makes an empty alias switch on '\0' instead of throwing on index 0;
			// the first character only narrows the search before the exact string tests.
			switch ((l_sender + '\0')[0])
			{
				case 'S':
					if (l_sender == "SCALE_RELATIVE")
					{
					l_branch = 0;
					}
					else if (l_sender == "SCALEING")
					{
					l_branch = 0;
					}
				break;
				
				case 'R':
					if (l_sender == "ROTATION")
					{
					l_branch = 0;
					}
				break;
				
			}
			// Changes to SCALE_RELATIVE, SCALEING or ROTATION repaint the main form's F_PBox
			// paintbox; any other alias does nothing.
			switch (l_branch)
			{
				case 0:
					((C_Paintbox)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Invalidate_all();
				break;
				
			}
			}
			catch(AL4.TooDeepRecursionException l_rec_ex)
			{
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return; 
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
			}
		}

			///<summary>Code will be executed for painting</summary>
		public override void M_paint()
		{
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			// Starts as the canvas placeholder's link; the finally calls Ref_dec_hard on it
			// whether or not BAR was painted.
			AL4.Ref_obj l_canvas = EvviTor.C_Canvas.NoneObj_C_Canvas.hard_link;
			AL4.Ref_obj l_vert_top = C_Geometry.St_point.New();
			AL4.Ref_obj l_vert_bottom = C_Geometry.St_point.New();
			AL4.Ref_obj l_horz_left = C_Geometry.St_point.New();
			AL4.Ref_obj l_horz_right = C_Geometry.St_point.New();
			double l_horz_right_x = 0;
			double l_horz_right_y = 0;
			double l_horz_left_y = 0;
			double l_vert_bottom_x = 0;
			double l_vert_bottom_y = 0;
			double l_vert_top_x = 0;
		try
		{
			int l_branch = -1;
			string l_sender = THIS.Do.M_sender_alias();
			// Only the BAR paintbox is drawn here; every other sender goes to base.M_paint.
			switch ((l_sender + '\0')[0])
			{
				case 'B':
					if (l_sender == "BAR")
					{
					l_branch = 0;
					}
				break;
				
			}
			// The BAR branch erases the canvas with its background colour and draws one vertical
			// and one horizontal line through the current offsets.
			switch (l_branch)
			{
				case 0:
					//Canvas with a cross in it
					AL4.AL4_object.Object_assign_hard(ref l_canvas, ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).F_Canvas.Obj);
					((C_Canvas)l_canvas.Obj.write).F_Foreground = 0xFFFFFFFF;
					((C_Canvas)l_canvas.Obj.write).F_Background = 0xFF800000;
					((C_Canvas)l_canvas.Obj).Do.M_Erase();
					// The offsets are fractions of the bar size: with width 200 and F_X_offset
					// 0.25 the vertical line is at x = 50, and 0.5 puts it at the centre.
					l_vert_top_x = ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Width() * ((C_Transform_model)THIS.hard_link.Obj).F_X_offset;
					AL4.AL4_object.Object_assign_hard(ref l_vert_top, C_Geometry.St_point.New().Obj);
					((C_Geometry.St_point)l_vert_top.Obj.write).f_X = l_vert_top_x;
					((C_Geometry.St_point)l_vert_top.Obj.write).f_Y = 0;
					// The bottom end uses the same x as the top, so the line is vertical and spans
					// the full height.
					l_vert_bottom_x = ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Width() * ((C_Transform_model)THIS.hard_link.Obj).F_X_offset;
					l_vert_bottom_y = ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Height();
					AL4.AL4_object.Object_assign_hard(ref l_vert_bottom, C_Geometry.St_point.New().Obj);
					((C_Geometry.St_point)l_vert_bottom.Obj.write).f_X = l_vert_bottom_x;
					((C_Geometry.St_point)l_vert_bottom.Obj.write).f_Y = l_vert_bottom_y;
					((C_Canvas)l_canvas.Obj).Do.M_Line(l_vert_top, l_vert_bottom);
					// The horizontal line's y is the bar height times F_Y_offset, from x = 0 to x
					// = width.
					l_horz_left_y = ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Height() * ((C_Transform_model)THIS.hard_link.Obj).F_Y_offset;
					AL4.AL4_object.Object_assign_hard(ref l_horz_left, C_Geometry.St_point.New().Obj);
					((C_Geometry.St_point)l_horz_left.Obj.write).f_X = 0;
					((C_Geometry.St_point)l_horz_left.Obj.write).f_Y = l_horz_left_y;
					// Width and height are read again for each point; they are not cached.
					l_horz_right_x = ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Width();
					l_horz_right_y = ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Height() * ((C_Transform_model)THIS.hard_link.Obj).F_Y_offset;
					AL4.AL4_object.Object_assign_hard(ref l_horz_right, C_Geometry.St_point.New().Obj);
					((C_Geometry.St_point)l_horz_right.Obj.write).f_X = l_horz_right_x;
					((C_Geometry.St_point)l_horz_right.Obj.write).f_Y = l_horz_right_y;
					((C_Canvas)l_canvas.Obj).Do.M_Line(l_horz_left, l_horz_right);
				break;
				
				// A sender with no branch here is painted by the base class.
				default:
					{
						base.M_paint();
					}
				break;
				
			}
			}
			catch(AL4.TooDeepRecursionException l_rec_ex)
			{
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return; 
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
				l_canvas.Ref_dec_hard();
				l_vert_top.Discard_struct();
				l_vert_bottom.Discard_struct();
				l_horz_left.Discard_struct();
				l_horz_right.Discard_struct();
			}
		}

			///<summary>Code will be executed when a form picture is clicked by mouse</summary>
		public override void M_click()
		{
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			long l_41 = 0;
			AL4.Ref_obj l_rel = C_Geometry.St_point.New();
			double l_angle = 0;
			AL4.Ref_obj l_pos = C_Geometry.St_point.New();
			AL4.Ref_obj l_center = C_Geometry.St_point.New();
			double l_old_box_width = 0;
			double l_dx = 0;
			double l_dy = 0;
		try
		{
			int l_branch = -1;
			string l_sender = THIS.Do.M_sender_alias();
			// APPLY maps to branch 0 and RESET_OFFSETS to branch 1; other aliases do nothing.
			switch ((l_sender + '\0')[0])
			{
				case 'A':
					if (l_sender == "APPLY")
					{
					l_branch = 0;
					}
				break;
				
				case 'R':
					if (l_sender == "RESET_OFFSETS")
					{
					l_branch = 1;
					}
				break;
				
			}
			switch (l_branch)
			{
				case 0:
					// F_Applying blocks a second apply while one is running; the saved value is
					// restored in the finally.
					if (((C_Transform_model)THIS.hard_link.Obj).F_Applying)
					{
						return;
					}
					{
						bool l_applying_saved = ((C_Transform_model)THIS.hard_link.Obj).F_Applying;
					try
					{
						((C_Transform_model)THIS.hard_link.Obj.write).F_Applying = true;
						//rotate all satellites
						{
							long l_sat_i = 0;
							// The end index is taken from Count once; after the increment on the
							// next line it equals Count, so an empty list skips the loop.
							long l_sat_end = ((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.Count - 1;
						// Inside the loop each satellite's f_Rotate gains the Rotation value and
						// is truncated to one decimal: 12.37 + 5 gives 17.37, times 10 is 173.7,
						// truncated to 173, divided by 10 is 17.3; negative sums truncate toward
						// zero.
						for (l_sat_end++;l_sat_i != l_sat_end;l_sat_i++)
						{
							((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj.write).f_Rotate = System.Math.Truncate((((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj).f_Rotate + C_Mathematics.M_Real(((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Rotation.Obj).Do.M_Text())) * (10)) / (10.0);
							AL4.AL4_object.Object_assign_hard(ref l_rel, C_Geometry.St_point.New().Obj);
							// The next step sets pos to the satellite's f_Center_gal shifted by
							// each offset minus 0.5, so offsets of 0.5 leave the centre where it
							// is.
							l_angle = 0;
							//pos := center of the satellite moved by the offsets
							AL4.AL4_object.Object_assign_hard(ref l_pos, C_Geometry.M_Pt(((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj).f_Center_gal.Obj).f_X + ((C_Transform_model)THIS.hard_link.Obj).F_X_offset - 0.5, ((C_Geometry.St_point)((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj).f_Center_gal.Obj).f_Y + ((C_Transform_model)THIS.hard_link.Obj).F_Y_offset - 0.5).Obj);
							l_pos.Ref_dec_hard();
							// Satellite 0, and any satellite whose f_Name equals satellite 0's
							// non-empty name, becomes the pivot. Its shifted position is stored as
							// center and it is not rotated. Every other satellite is rotated
							// around the last pivot set.
							if (l_sat_i == 0 || ((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj(0).Obj).f_Name.Equals(((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj).f_Name) && !"".Equals(((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj(0).Obj).f_Name))
							{
									//center := pos
									AL4.AL4_object.Object_assign_hard(ref l_center, ((AL4.Structure_any)l_pos.Obj).Clone().Obj);
									// Ref_dec_hard follows the assignment of the clone, as after
									// the other factory results.
									l_center.Ref_dec_hard();
								}
								else
								{
								//dx := pos.X - center.X
								l_dx = ((C_Geometry.St_point)l_pos.Obj).f_X - ((C_Geometry.St_point)l_center.Obj).f_X;
								//dy := pos.Y - center.Y
								l_dy = ((C_Geometry.St_point)l_pos.Obj).f_Y - ((C_Geometry.St_point)l_center.Obj).f_Y;
								//rel := Pt(dx, dy)
								AL4.AL4_object.Object_assign_hard(ref l_rel, C_Geometry.St_point.New().Obj);
								((C_Geometry.St_point)l_rel.Obj.write).f_X = l_dx;
								((C_Geometry.St_point)l_rel.Obj.write).f_Y = l_dy;
								//if Rotation != ""
								if (!"".Equals(((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Rotation.Obj).Do.M_Text()))
								{
									// Only satellites that are not pivots reach this rotation, and
									// only when the Rotation text is not empty.
									l_angle = C_Mathematics.M_Real(((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Rotation.Obj).Do.M_Text());
									// Degrees become negated radians: 90 gives -π/2.
									l_angle = (-l_angle) / (180) * C_Mathematics.M_pi();
									// With the negated angle, rel is turned by the entered degrees
									// from x toward y: for 90, rel (1, 0) has cos 0 and sin -1 and
									// becomes (0, 1).
									AL4.AL4_object.Object_assign_hard(ref l_rel, C_Geometry.M_Pt(C_Mathematics.M_cos(l_angle) * ((C_Geometry.St_point)l_rel.Obj).f_X + C_Mathematics.M_sin(l_angle) * ((C_Geometry.St_point)l_rel.Obj).f_Y, -C_Mathematics.M_sin(l_angle) * ((C_Geometry.St_point)l_rel.Obj).f_X + C_Mathematics.M_cos(l_angle) * ((C_Geometry.St_point)l_rel.Obj).f_Y).Obj);
									l_rel.Ref_dec_hard();
								}
								//pos := center + rel
								AL4.AL4_object.Object_assign_hard(ref l_pos, C_Geometry.M_Offset(l_center, ((C_Geometry.St_point)l_rel.Obj).f_X, ((C_Geometry.St_point)l_rel.Obj).f_Y).Obj);
								// After the rotation, pos is the pivot plus the turned offset.
								l_pos.Ref_dec_hard();
							}
							// The new centre is stored on the list element, and the element is
							// then written back to the list with set_obj.
							AL4.AL4_object.Object_assign_hard(ref ((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj.write).f_Center_gal, ((AL4.Structure_any)l_pos.Obj).Clone().Obj);
							((C_Satellite_param.St_satellite_param)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj).f_Center_gal.Ref_dec_hard();
							((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj.write).F_All_satellites.set_obj((int)l_sat_i, ((AL4.Structure_any)((AL4.Structure_any)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_All_satellites.get_obj((int)l_sat_i).Obj).Clone().Obj).Clone());
						}
						}
						// Box width is read before it is changed so the new width is derived from
						// it.
						l_old_box_width = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_Box_width.Obj).Do.M_Text());
						// Box width becomes the old width divided by scale/100, truncated: 400 at
						// scale 200 gives 200, so a larger scale shrinks the box. Afterwards
						// Rotation is cleared, Scaleing goes back to "100", both offsets to 0.5,
						// and both paintboxes repaint.
						if (!"".Equals(((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Scaleing.Obj).Do.M_Text()))
						{
							((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_Box_width.Obj).Do.M_Set_text(AL4.AL4_system.Str(System.Math.Truncate(AL4.AL4_system.Safe_div(l_old_box_width, AL4.AL4_system.Safe_div(C_Mathematics.M_Real(((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Scaleing.Obj).Do.M_Text()), 100)))));
						}
						((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Rotation.Obj).Do.M_Set_text("");
						((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Scaleing.Obj).Do.M_Set_text("100");
						((C_Transform_model)THIS.hard_link.Obj.write).F_X_offset = 0.5;
						((C_Transform_model)THIS.hard_link.Obj.write).F_Y_offset = 0.5;
						((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Invalidate_all();
						((C_Paintbox)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Invalidate_all();
					}
					finally
					{
						((C_Transform_model)THIS.hard_link.Obj.write).F_Applying = l_applying_saved;
					}
					}
				break;
				
				// Puts the cross back at the centre without touching the satellites, then repaints
				// the bar and the main view.
				case 1:
					((C_Transform_model)THIS.hard_link.Obj.write).F_X_offset = 0.5;
					((C_Transform_model)THIS.hard_link.Obj.write).F_Y_offset = 0.5;
					((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Invalidate_all();
					((C_Paintbox)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Invalidate_all();
				break;
				
			}
			}
			catch(AL4.TooDeepRecursionException l_rec_ex)
			{
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return; 
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
				l_rel.Discard_struct();
				l_pos.Discard_struct();
				l_center.Discard_struct();
			}
		}

			///<summary>Code will be executed when a form picture receives mouse down event</summary>
		public override void M_mouse_down()
		{
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			AL4.Ref_obj l_bar_bounds = C_Geometry.St_rect.New();
			AL4.Ref_obj l_mouse = C_Geometry.St_point.New();
			AL4.Ref_obj l_scale_label_bounds = C_Geometry.St_rect.New();
			AL4.Ref_obj l_scale_mouse = C_Geometry.St_point.New();
			AL4.Ref_obj l_rotate_label_bounds = C_Geometry.St_rect.New();
			AL4.Ref_obj l_rotate_mouse = C_Geometry.St_point.New();
		try
		{
			// Ignored while Active is unchecked. Otherwise the scale and rotation values and the
			// mouse position at the press are recorded as the start point for M_mouse_move.
			if (!((C_Checkbox)((C_Transform_model)THIS.hard_link.Obj).F_Active.Obj).Do.M_Checked())
			{
				return;
			}
			((C_Transform_model)THIS.hard_link.Obj.write).F_change_scale = false;
			((C_Transform_model)THIS.hard_link.Obj.write).F_change_rotate = false;
			((C_Transform_model)THIS.hard_link.Obj.write).F_scale_0 = C_Mathematics.M_Real(((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Scaleing.Obj).Do.M_Text());
			((C_Transform_model)THIS.hard_link.Obj.write).F_rotate_0 = C_Mathematics.M_Real(((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Rotation.Obj).Do.M_Text());
			//Down_pos := mouse
			AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_Down_pos, THIS.Do.M_mouse().Obj);
			((C_Transform_model)THIS.hard_link.Obj).F_Down_pos.Ref_dec_hard();
			AL4.AL4_object.Object_assign_hard(ref l_bar_bounds, ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Bounds().Obj);
			l_bar_bounds.Ref_dec_hard();
			AL4.AL4_object.Object_assign_hard(ref l_mouse, THIS.Do.M_mouse().Obj);
			l_mouse.Ref_dec_hard();
			// A press inside the bar copies the current offsets into F_XY, the base that
			// left-drags add to. Outside the bar the press is tested against the two labels.
			// F_L_down and F_R_down are then set from mouse button 1 or 2.
			if (C_Geometry.M_Contains(l_bar_bounds, l_mouse))
			{
				//XY := Pt(X_offset, Y_offset)
				AL4.AL4_object.Object_assign_hard(ref ((C_Transform_model)THIS.hard_link.Obj.write).F_XY, C_Geometry.St_point.New().Obj);
				((C_Geometry.St_point)((C_Transform_model)THIS.hard_link.Obj).F_XY.Obj.write).f_X = ((C_Transform_model)THIS.hard_link.Obj).F_X_offset;
				((C_Geometry.St_point)((C_Transform_model)THIS.hard_link.Obj).F_XY.Obj.write).f_Y = ((C_Transform_model)THIS.hard_link.Obj).F_Y_offset;
			}
			else
			{
				// Label bounds are fetched fresh at each press, so the test follows the current
				// layout.
				AL4.AL4_object.Object_assign_hard(ref l_scale_label_bounds, ((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_scale.Obj).Do.M_Bounds().Obj);
				l_scale_label_bounds.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref l_scale_mouse, THIS.Do.M_mouse().Obj);
				l_scale_mouse.Ref_dec_hard();
				((C_Transform_model)THIS.hard_link.Obj.write).F_change_scale = ((C_Geometry.St_point)l_scale_mouse.Obj).f_X >= ((C_Geometry.St_point)((C_Geometry.St_rect)l_scale_label_bounds.Obj).f_Loc.Obj).f_X && ((C_Geometry.St_point)l_scale_mouse.Obj).f_Y >= ((C_Geometry.St_point)((C_Geometry.St_rect)l_scale_label_bounds.Obj).f_Loc.Obj).f_Y && ((C_Geometry.St_point)l_scale_mouse.Obj).f_X <= ((C_Geometry.St_point)((C_Geometry.St_rect)l_scale_label_bounds.Obj).f_Loc.Obj).f_X + ((C_Geometry.St_rect)l_scale_label_bounds.Obj).f_Width && ((C_Geometry.St_point)l_scale_mouse.Obj).f_Y <= ((C_Geometry.St_point)((C_Geometry.St_rect)l_scale_label_bounds.Obj).f_Loc.Obj).f_Y + ((C_Geometry.St_rect)l_scale_label_bounds.Obj).f_Height;
				// The rotate label gets the same inclusive test; both flags can be true, and
				// M_mouse_move checks rotation first.
				AL4.AL4_object.Object_assign_hard(ref l_rotate_label_bounds, ((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_rotate.Obj).Do.M_Bounds().Obj);
				l_rotate_label_bounds.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref l_rotate_mouse, THIS.Do.M_mouse().Obj);
				l_rotate_mouse.Ref_dec_hard();
				((C_Transform_model)THIS.hard_link.Obj.write).F_change_rotate = ((C_Geometry.St_point)l_rotate_mouse.Obj).f_X >= ((C_Geometry.St_point)((C_Geometry.St_rect)l_rotate_label_bounds.Obj).f_Loc.Obj).f_X && ((C_Geometry.St_point)l_rotate_mouse.Obj).f_Y >= ((C_Geometry.St_point)((C_Geometry.St_rect)l_rotate_label_bounds.Obj).f_Loc.Obj).f_Y && ((C_Geometry.St_point)l_rotate_mouse.Obj).f_X <= ((C_Geometry.St_point)((C_Geometry.St_rect)l_rotate_label_bounds.Obj).f_Loc.Obj).f_X + ((C_Geometry.St_rect)l_rotate_label_bounds.Obj).f_Width && ((C_Geometry.St_point)l_rotate_mouse.Obj).f_Y <= ((C_Geometry.St_point)((C_Geometry.St_rect)l_rotate_label_bounds.Obj).f_Loc.Obj).f_Y + ((C_Geometry.St_rect)l_rotate_label_bounds.Obj).f_Height;
				if (!((C_Transform_model)THIS.hard_link.Obj).F_change_rotate && !((C_Transform_model)THIS.hard_link.Obj).F_change_rotate)
				{
					return;
				}
			}
			((C_Transform_model)THIS.hard_link.Obj.write).F_L_down = THIS.Do.M_mouse_button() == 1;
			((C_Transform_model)THIS.hard_link.Obj.write).F_R_down = THIS.Do.M_mouse_button() == 2;
		}
			catch(AL4.TooDeepRecursionException l_rec_ex)
			{
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return; 
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
				l_bar_bounds.Discard_struct();
				l_mouse.Discard_struct();
				l_scale_label_bounds.Discard_struct();
				l_scale_mouse.Discard_struct();
				l_rotate_label_bounds.Discard_struct();
				l_rotate_mouse.Discard_struct();
		}
		}

			///<summary>Code will be executed when a form picture receives mouse move event</summary>
		public override void M_mouse_move()
		{
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			double l_new_value = 0;
			AL4.Ref_obj l_scale_mouse = C_Geometry.St_point.New();
			AL4.Ref_obj l_rotate_mouse = C_Geometry.St_point.New();
			AL4.Ref_obj l_34 = C_Geometry.St_point.New();
			AL4.Ref_obj l_bar_bounds = C_Geometry.St_rect.New();
			AL4.Ref_obj l_mouse = C_Geometry.St_point.New();
			AL4.Ref_obj l_x_mouse = C_Geometry.St_point.New();
			AL4.Ref_obj l_x_bounds = C_Geometry.St_rect.New();
			AL4.Ref_obj l_y_mouse = C_Geometry.St_point.New();
			AL4.Ref_obj l_y_bounds = C_Geometry.St_rect.New();
			double l_speed = 0;
			double l_dx = 0;
			AL4.Ref_obj l_dx_mouse = C_Geometry.St_point.New();
			double l_dy = 0;
			AL4.Ref_obj l_dy_mouse = C_Geometry.St_point.New();
			double l_image_angle = 0;
			double l_cos = 0;
			double l_sin = 0;
		try
		{
			// Drags do nothing while Active is unchecked, the same rule as in M_mouse_down.
			if (!((C_Checkbox)((C_Transform_model)THIS.hard_link.Obj).F_Active.Obj).Do.M_Checked())
			{
				return;
			}
			// The bar bounds and mouse position are used only by the bar branch; the label drags
			// read the mouse on their own.
			AL4.AL4_object.Object_assign_hard(ref l_bar_bounds, ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Bounds().Obj);
			l_bar_bounds.Ref_dec_hard();
			AL4.AL4_object.Object_assign_hard(ref l_mouse, THIS.Do.M_mouse().Obj);
			l_mouse.Ref_dec_hard();
			// Rotate drag takes precedence over scale drag, and either one ignores where the
			// pointer is. Any branch that changes a value repaints the bar and the main view and
			// then calls the main form's M_Process.
			if (((C_Transform_model)THIS.hard_link.Obj).F_change_rotate)
			{
				AL4.AL4_object.Object_assign_hard(ref l_rotate_mouse, THIS.Do.M_mouse().Obj);
				l_rotate_mouse.Ref_dec_hard();
				// Moving across the full label width adds 180 degrees: with width 120, a 60-pixel
				// drag from rotate_0 = 10 gives 10 + 60 × 180 / 120 = 100.
				l_new_value = ((C_Transform_model)THIS.hard_link.Obj).F_rotate_0 + AL4.AL4_system.Safe_div((((C_Geometry.St_point)l_rotate_mouse.Obj).f_X - ((C_Geometry.St_point)((C_Transform_model)THIS.hard_link.Obj).F_Down_pos.Obj).f_X) * 180, ((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_rotate.Obj).Do.M_Width());
				// The value is multiplied by 10, truncated to a long, divided by 10 through
				// Safe_div, and then passed to M_mod180 before it is written to the edit.
				l_new_value = C_Main_plasma_tides.M_mod180(AL4.AL4_system.Safe_div((long)System.Math.Truncate(l_new_value * 10), 10));
				((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Rotation.Obj).Do.M_Set_text(AL4.AL4_system.Str(l_new_value));
			}
			else if (((C_Transform_model)THIS.hard_link.Obj).F_change_scale)
			{
				AL4.AL4_object.Object_assign_hard(ref l_scale_mouse, THIS.Do.M_mouse().Obj);
				l_scale_mouse.Ref_dec_hard();
				// Dragging across the full label width raises the scale by half its starting
				// value: with scale_0 = 100 and width 120, a 60-pixel drag gives 100 + (60 × 100 /
				// 120) / 2 = 125. A start value of 0 does not change.
				l_new_value = ((C_Transform_model)THIS.hard_link.Obj).F_scale_0 + AL4.AL4_system.Safe_div((AL4.AL4_system.Safe_div((((C_Geometry.St_point)l_scale_mouse.Obj).f_X - ((C_Geometry.St_point)((C_Transform_model)THIS.hard_link.Obj).F_Down_pos.Obj).f_X) * ((C_Transform_model)THIS.hard_link.Obj).F_scale_0, ((C_Label)((C_Transform_model)THIS.hard_link.Obj).F_Label_scale.Obj).Do.M_Width())), 2);
				// The same truncation by tens is applied as in the rotate branch, but without
				// M_mod180.
				l_new_value = AL4.AL4_system.Safe_div((long)System.Math.Truncate(l_new_value * 10), 10);
				((C_Edit)((C_Transform_model)THIS.hard_link.Obj).F_Scaleing.Obj).Do.M_Set_text(AL4.AL4_system.Str(l_new_value));
			}
			else
			{
				// Offset drags are only followed while the pointer is over the bar.
				if (!C_Geometry.M_Contains(l_bar_bounds, l_mouse))
				{
					return;
				}
				// With the right button the cross jumps to the pointer: with the bar left edge at
				// 50, width 200 and mouse x 150, the offset is (150 − 50) / 200 = 0.5; y works the
				// same way with the bar height.
				if (((C_Transform_model)THIS.hard_link.Obj).F_R_down)
				{
					AL4.AL4_object.Object_assign_hard(ref l_x_mouse, THIS.Do.M_mouse().Obj);
					l_x_mouse.Ref_dec_hard();
					AL4.AL4_object.Object_assign_hard(ref l_x_bounds, ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Bounds().Obj);
					l_x_bounds.Ref_dec_hard();
					((C_Transform_model)THIS.hard_link.Obj.write).F_X_offset = AL4.AL4_system.Safe_div((((C_Geometry.St_point)l_x_mouse.Obj).f_X - ((C_Geometry.St_point)((C_Geometry.St_rect)l_x_bounds.Obj).f_Loc.Obj).f_X) * 1, ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Width());
					AL4.AL4_object.Object_assign_hard(ref l_y_mouse, THIS.Do.M_mouse().Obj);
					l_y_mouse.Ref_dec_hard();
					AL4.AL4_object.Object_assign_hard(ref l_y_bounds, ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Bounds().Obj);
					l_y_bounds.Ref_dec_hard();
					((C_Transform_model)THIS.hard_link.Obj.write).F_Y_offset = AL4.AL4_system.Safe_div((((C_Geometry.St_point)l_y_mouse.Obj).f_Y - ((C_Geometry.St_point)((C_Geometry.St_rect)l_y_bounds.Obj).f_Loc.Obj).f_Y) * 1, ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Height());
				}
				else if (((C_Transform_model)THIS.hard_link.Obj).F_L_down)
				{
					// With the left button the offsets move relative to F_XY from the press, at
					// one tenth of the pointer movement, or at full speed while key code 17 is
					// held.
					l_speed = 0.1;
					AL4.AL4_object.Object_assign_hard(ref l_dx_mouse, THIS.Do.M_mouse().Obj);
					l_dx_mouse.Ref_dec_hard();
					l_dx = ((C_Geometry.St_point)l_dx_mouse.Obj).f_X - ((C_Geometry.St_point)((C_Transform_model)THIS.hard_link.Obj).F_Down_pos.Obj).f_X;
					AL4.AL4_object.Object_assign_hard(ref l_dy_mouse, THIS.Do.M_mouse().Obj);
					l_dy_mouse.Ref_dec_hard();
					l_dy = ((C_Geometry.St_point)l_dy_mouse.Obj).f_Y - ((C_Geometry.St_point)((C_Transform_model)THIS.hard_link.Obj).F_Down_pos.Obj).f_Y;
					// The drag is turned by the image rotation from the satellite parameters, so
					// it follows the screen direction of the rotated image.
					l_image_angle = C_Mathematics.M_Real(((C_Edit)((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).F_Rotate_image.Obj).Do.M_Text());
					// cos and sin of the image angle in radians; at 0 degrees, dx goes only into X
					// and dy only into Y.
					l_cos = C_Mathematics.M_cos(AL4.AL4_system.Safe_div((l_image_angle * C_Mathematics.M_pi()), 180));
					l_sin = C_Mathematics.M_sin(AL4.AL4_system.Safe_div((l_image_angle * C_Mathematics.M_pi()), 180));
					if (C_Console.M_Key_pressed(17))
					{
						// Example: dx 100, angle 0, width 200 at speed 0.1 adds 100 × 0.1 / 200 =
						// 0.05 to F_XY.X.
						l_speed = 1;
					}
					((C_Transform_model)THIS.hard_link.Obj.write).F_X_offset = ((C_Geometry.St_point)((C_Transform_model)THIS.hard_link.Obj).F_XY.Obj).f_X + AL4.AL4_system.Safe_div((l_cos * l_dx + l_sin * l_dy) * l_speed, ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Width());
					((C_Transform_model)THIS.hard_link.Obj.write).F_Y_offset = ((C_Geometry.St_point)((C_Transform_model)THIS.hard_link.Obj).F_XY.Obj).f_Y + AL4.AL4_system.Safe_div((-l_sin * l_dx + l_cos * l_dy) * l_speed, ((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Height());
				}
				else
				{
					// Neither button is marked as down, so the method returns without repainting.
					return;
				}
			}
			((C_Paintbox)((C_Transform_model)THIS.hard_link.Obj).F_Bar.Obj).Do.M_Invalidate_all();
			((C_Paintbox)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_PBox.Obj).Do.M_Invalidate_all();
			((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Process();
		}
			catch(AL4.TooDeepRecursionException l_rec_ex)
			{
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return; 
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
				l_scale_mouse.Discard_struct();
				l_rotate_mouse.Discard_struct();
				l_34.Discard_struct();
				l_bar_bounds.Discard_struct();
				l_mouse.Discard_struct();
				l_x_mouse.Discard_struct();
				l_x_bounds.Discard_struct();
				l_y_mouse.Discard_struct();
				l_y_bounds.Discard_struct();
				l_dx_mouse.Discard_struct();
				l_dy_mouse.Discard_struct();
			}
		}

			///<summary>Code will be executed when a form picture receives mouse click up event</summary>
		public override void M_mouse_up()
		{
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
		// Ends every drag mode, then calls M_Show on the satellite parameter form.
		try
		{
			((C_Transform_model)THIS.hard_link.Obj.write).F_change_rotate = false;
			((C_Transform_model)THIS.hard_link.Obj.write).F_change_scale = false;
			((C_Transform_model)THIS.hard_link.Obj.write).F_L_down = false;
			((C_Transform_model)THIS.hard_link.Obj.write).F_R_down = false;
			((C_Satellite_param)((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).F_Satellite_param.Obj).Do.M_Show();
		}
			catch(AL4.TooDeepRecursionException l_rec_ex)
			{
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return; 
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
			}
		}

			///<summary>Code will be executed when a form picture receives mouse wheel event</summary>
		public override bool M_mouse_wheel()
		{
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			// Always false here; the wheel movement goes to the main form's spiral selection.
			bool l_result = false;
		try
		{
			((C_Main_plasma_tides)((C_Transform_model)THIS.hard_link.Obj).F_Main_.Obj).Do.M_Select_spiral_by_wheel(THIS.Do.M_vertical_wheel());
			return l_result;
		}
			catch(AL4.TooDeepRecursionException l_rec_ex)
		{
				AL4.AL4_system.Any_exception(l_rec_ex);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false; 
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
			}
		}

			///<summary>Destructor</summary>
		public override void DESTRUCT()
		{
		// The empty try makes the finally the whole body. The hard control fields are replaced by
		// their NoneObj placeholders, the main-form link is reset as a weak reference, the two
		// point records are discarded, and base.DESTRUCT runs last.
		try
			{
			}
			finally
			{
				//fields
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Rotation, EvviTor.C_Edit.NoneObj_C_Edit);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Scaleing, EvviTor.C_Edit.NoneObj_C_Edit);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Label_3, EvviTor.C_Label.NoneObj_C_Label);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Bar, EvviTor.C_Paintbox.NoneObj_C_Paintbox);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Apply, EvviTor.C_Button.NoneObj_C_Button);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Reset_offsets, EvviTor.C_Button.NoneObj_C_Button);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Active, EvviTor.C_Checkbox.NoneObj_C_Checkbox);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Label_4, EvviTor.C_Label.NoneObj_C_Label);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Label_scale, EvviTor.C_Label.NoneObj_C_Label);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Label_rotate, EvviTor.C_Label.NoneObj_C_Label);
				AL4.AL4_object.Object_assign_weak(ref THIS.F_Main_, EvviTor.C_Main_plasma_tides.NoneObj_C_Main_plasma_tides);
				//non-objects
				THIS.F_Down_pos.Discard_struct();
				// F_XY may never have been set when no press landed in the bar.
				THIS.F_XY.Discard_struct();
				// Runs after every field of this class has been released.
				base.DESTRUCT();
			}
		}

	}
}
