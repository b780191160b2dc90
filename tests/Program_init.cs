using AL4;
using EvviTor;

namespace GalaxyModel.Tests
{
   /// <summary>Initialises the classes in the build in the order Main does (C_Main_plasma_tides.cs:512-).</summary>
   public static class Program_init
   {
      static Program_init()
      {
         AL4_object.init_class_AL4_object();
         C_Vector.init_class_C_Vector();
         C_Matrix.init_class_C_Matrix();
         C_String_functions.init_class_C_String_functions();
         C_Mathematics.init_class_C_Mathematics();
         C_Sorting.init_class_C_Sorting();
         C_Vector.Do_init_fields_not_simple(C_Vector.NoneObj_C_Vector);
         C_Vector.Do_init_fields_not_simple(C_Vector.DummyObj_C_Vector);
         C_Matrix.Do_init_fields_not_simple(C_Matrix.NoneObj_C_Matrix);
         C_Matrix.Do_init_fields_not_simple(C_Matrix.DummyObj_C_Matrix);
      }

      public static void Run() { }
   }
}
