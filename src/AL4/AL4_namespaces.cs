// The other parts of the runtime that the files name in their using lines. No member of them
// is called; they are here so that those using lines resolve.
namespace AL4
{
   /// <summary>
   /// Each class from here through AL4_virtual is static and empty. It can be named as a type, for
   /// example by a using static directive, but it cannot be instantiated and brings no member into
   /// scope.
   /// </summary>
   public static class AL4_array_functions { }
   public static class AL4_async { }
   public static class AL4_box_message_routines { }
   public static class AL4_commands { }
   public static class AL4_commands_process { }
   public static class AL4_debugging { }
   public static class AL4_decompress { }
   public static class AL4_directory_functions { }
   public static class AL4_draw { }
   public static class AL4_embedded_resources { }
   public static class AL4_encoding { }
   public static class AL4_environment { }
   public static class AL4_field_dir { }
   public static class AL4_file { }
   public static class AL4_file_io { }
   public static class AL4_file_system { }
   public static class AL4_form_system { }
   public static class AL4_graph { }
   /// <summary>
   /// The spelling AL4_grobal must stay as it is, because a using line resolves only against this
   /// exact identifier.
   /// </summary>
   public static class AL4_grobal { }
   public static class AL4_image_file_system { }
   public static class AL4_localize { }
   public static class AL4_message_routines { }
   public static class AL4_mouse { }
   public static class AL4_operators { }
   public static class AL4_parse { }
   public static class AL4_path_functions { }
   public static class AL4_progress_system { }
   public static class AL4_record_dir { }
   public static class AL4_reports { }
   public static class AL4_self_build_system { }
   public static class AL4_singletons { }
   public static class AL4_string_functions { }
   public static class AL4_string_util { }
   public static class AL4_syntax { }
   public static class AL4_test_routines { }
   public static class AL4_timer_system { }
   public static class AL4_user_requests { }
   /// <summary>
   /// Below this last class, the namespace AL4.AL4_collection is declared with no types, so a using
   /// line that names it compiles but imports nothing.
   /// </summary>
   public static class AL4_virtual { }
}

namespace AL4.AL4_collection
{
}
