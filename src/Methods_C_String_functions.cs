/*
 * Method holder for C_String_functions objects: THIS falls back to the NONE C_String_functions
 * object whenever This_obj is null, as it is after the parameterless constructor.
 */
using System.Windows.Forms;

using AL4;


namespace EvviTor
{
   public class Methods_C_String_functions : Methods_AL4_object
   {
      public new C_String_functions THIS { get { if (This_obj == null) { return C_String_functions.NoneObj_C_String_functions; } else { return (C_String_functions) This_obj; } } }
      
      public Methods_C_String_functions (
         C_String_functions obj_this   ) 
      {
         This_obj = obj_this;
      }
      
      public Methods_C_String_functions(  )
      {
      }
   }
}
