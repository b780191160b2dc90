/*
 * Gives typed access, through the THIS property, to a C_Stamp_parameters object stored by the
 * constructor.
 */
using System.Windows.Forms;

namespace EvviTor
{
public partial class Methods_C_Stamp_parameters : Methods_C_Form_common
{
public virtual void M_before_CONSTRUCT()
{
}
public Methods_C_Stamp_parameters(C_Stamp_parameters obj_this)
{
This_obj = obj_this;}
public Methods_C_Stamp_parameters()
{
;}
public C_Stamp_parameters THIS
{
get{ 
// When nothing is stored, callers get NoneObj_C_Stamp_parameters instead of null.
if ( This_obj == null  ) return C_Stamp_parameters.NoneObj_C_Stamp_parameters ; 
return (C_Stamp_parameters)This_obj ;
}
}
}
}
