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
         C_Localize_str.init_class_C_Localize_str();
         C_HSV.init_class_C_HSV();
         C_Vector.init_class_C_Vector();
         C_Matrix.init_class_C_Matrix();
         C_Geometry.init_class_C_Geometry();
         C_String_functions.init_class_C_String_functions();
         C_System_functions.init_class_C_System_functions();
         C_Date_time.init_class_C_Date_time();
         C_Mathematics.init_class_C_Mathematics();
         C_Sorting.init_class_C_Sorting();
         C_Keyboard.init_class_C_Keyboard();
         C_Console.init_class_C_Console();
         C_Config.init_class_C_Config();
         C_In_file_config.init_class_C_In_file_config();
         C_Clipboard.init_class_C_Clipboard();
         C_Long_int.init_class_C_Long_int();
         C_File_path.init_class_C_File_path();
         C_Text_file.init_class_C_Text_file();
         C_Stream.init_class_C_Stream();
         C_File_stream.init_class_C_File_stream();
         C_Geometry.St_point.init_class_St_point();
         C_HSV.St_hsv.init_class_St_hsv();
         C_HSV.St_hsl.init_class_St_hsl();
         C_Geometry.St_rect.init_class_St_rect();
         C_Date_time.St_date_time.init_class_St_date_time();
         C_Long_int.St_long.init_class_St_long();
         C_File_path.St_file_detail.init_class_St_file_detail();
         C_Localize_str.Do_init_fields_not_simple(C_Localize_str.NoneObj_C_Localize_str);
         C_Localize_str.Do_init_fields_not_simple(C_Localize_str.DummyObj_C_Localize_str);
         C_HSV.Do_init_fields_not_simple(C_HSV.NoneObj_C_HSV);
         C_HSV.Do_init_fields_not_simple(C_HSV.DummyObj_C_HSV);
         C_HSV.St_hsv.Do_init_fields_not_simple(C_HSV.St_hsv.NoneObj_St_hsv);
         C_HSV.St_hsv.Do_init_fields_not_simple(C_HSV.St_hsv.DummyObj_St_hsv);
         C_HSV.St_hsl.Do_init_fields_not_simple(C_HSV.St_hsl.NoneObj_St_hsl);
         C_HSV.St_hsl.Do_init_fields_not_simple(C_HSV.St_hsl.DummyObj_St_hsl);
         C_Vector.Do_init_fields_not_simple(C_Vector.NoneObj_C_Vector);
         C_Vector.Do_init_fields_not_simple(C_Vector.DummyObj_C_Vector);
         C_Matrix.Do_init_fields_not_simple(C_Matrix.NoneObj_C_Matrix);
         C_Matrix.Do_init_fields_not_simple(C_Matrix.DummyObj_C_Matrix);
         C_Geometry.Do_init_fields_not_simple(C_Geometry.NoneObj_C_Geometry);
         C_Geometry.Do_init_fields_not_simple(C_Geometry.DummyObj_C_Geometry);
         C_Geometry.St_point.Do_init_fields_not_simple(C_Geometry.St_point.NoneObj_St_point);
         C_Geometry.St_point.Do_init_fields_not_simple(C_Geometry.St_point.DummyObj_St_point);
         C_Geometry.St_rect.Do_init_fields_not_simple(C_Geometry.St_rect.NoneObj_St_rect);
         C_Geometry.St_rect.Do_init_fields_not_simple(C_Geometry.St_rect.DummyObj_St_rect);
         C_String_functions.Do_init_fields_not_simple(C_String_functions.NoneObj_C_String_functions);
         C_String_functions.Do_init_fields_not_simple(C_String_functions.DummyObj_C_String_functions);
         C_System_functions.Do_init_fields_not_simple(C_System_functions.NoneObj_C_System_functions);
         C_System_functions.Do_init_fields_not_simple(C_System_functions.DummyObj_C_System_functions);
         C_Date_time.Do_init_fields_not_simple(C_Date_time.NoneObj_C_Date_time);
         C_Date_time.Do_init_fields_not_simple(C_Date_time.DummyObj_C_Date_time);
         C_Date_time.St_date_time.Do_init_fields_not_simple(C_Date_time.St_date_time.NoneObj_St_date_time);
         C_Date_time.St_date_time.Do_init_fields_not_simple(C_Date_time.St_date_time.DummyObj_St_date_time);
         C_Mathematics.Do_init_fields_not_simple(C_Mathematics.NoneObj_C_Mathematics);
         C_Mathematics.Do_init_fields_not_simple(C_Mathematics.DummyObj_C_Mathematics);
         C_Sorting.Do_init_fields_not_simple(C_Sorting.NoneObj_C_Sorting);
         C_Sorting.Do_init_fields_not_simple(C_Sorting.DummyObj_C_Sorting);
         C_Keyboard.Do_init_fields_not_simple(C_Keyboard.NoneObj_C_Keyboard);
         C_Keyboard.Do_init_fields_not_simple(C_Keyboard.DummyObj_C_Keyboard);
         C_Console.Do_init_fields_not_simple(C_Console.NoneObj_C_Console);
         C_Console.Do_init_fields_not_simple(C_Console.DummyObj_C_Console);
         C_Config.Do_init_fields_not_simple(C_Config.NoneObj_C_Config);
         C_Config.Do_init_fields_not_simple(C_Config.DummyObj_C_Config);
         C_In_file_config.Do_init_fields_not_simple(C_In_file_config.NoneObj_C_In_file_config);
         C_In_file_config.Do_init_fields_not_simple(C_In_file_config.DummyObj_C_In_file_config);
         C_Clipboard.Do_init_fields_not_simple(C_Clipboard.NoneObj_C_Clipboard);
         C_Clipboard.Do_init_fields_not_simple(C_Clipboard.DummyObj_C_Clipboard);
         C_Long_int.Do_init_fields_not_simple(C_Long_int.NoneObj_C_Long_int);
         C_Long_int.Do_init_fields_not_simple(C_Long_int.DummyObj_C_Long_int);
         C_Long_int.St_long.Do_init_fields_not_simple(C_Long_int.St_long.NoneObj_St_long);
         C_Long_int.St_long.Do_init_fields_not_simple(C_Long_int.St_long.DummyObj_St_long);
         C_File_path.Do_init_fields_not_simple(C_File_path.NoneObj_C_File_path);
         C_File_path.Do_init_fields_not_simple(C_File_path.DummyObj_C_File_path);
         C_File_path.St_file_detail.Do_init_fields_not_simple(C_File_path.St_file_detail.NoneObj_St_file_detail);
         C_File_path.St_file_detail.Do_init_fields_not_simple(C_File_path.St_file_detail.DummyObj_St_file_detail);
         C_Text_file.Do_init_fields_not_simple(C_Text_file.NoneObj_C_Text_file);
         C_Text_file.Do_init_fields_not_simple(C_Text_file.DummyObj_C_Text_file);
         C_Stream.Do_init_fields_not_simple(C_Stream.NoneObj_C_Stream);
         C_Stream.Do_init_fields_not_simple(C_Stream.DummyObj_C_Stream);
         C_File_stream.Do_init_fields_not_simple(C_File_stream.NoneObj_C_File_stream);
         C_File_stream.Do_init_fields_not_simple(C_File_stream.DummyObj_C_File_stream);
      }

      public static void Run() { }
   }
}
