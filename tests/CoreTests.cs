/*
 * Tests the AL4 and EvviTor runtime parts the model uses: matrix products and bounds, number
 * parsing and formatting, string helpers, reference-counted objects with their NONE and Dummy
 * instances, and byte views over arrays. Each test class calls Program_init.Run in its
 * constructor, and xUnit builds a new instance for each test, so that call is made before every
 * test. Some tests write to static shared objects such as the Dummy matrix, and they set those
 * objects back before they end.
 */
using System.Collections.Generic;
using AL4;
using EvviTor;
using Xunit;

namespace GalaxyModel.Tests
{
   public class MatrixTests
   {
      public MatrixTests() { Program_init.Run(); }

      private static C_Matrix M(Ref_obj r) { return (C_Matrix)r.Obj; }

      [Fact]
      public void Products_3x3_4x4_and_vector_by_matrix()
      {
         // The rows of a are (1,2,3), (4,5,6) and (7,8,9).
         Ref_obj a = C_Matrix.M_New_matrix_3x3(C_Vector.M_Vector_3(1, 2, 3), C_Vector.M_Vector_3(4, 5, 6), C_Vector.M_Vector_3(7, 8, 9));
         // The vector is taken as a row, so element j is the sum over k of v[k]*a[k,j]:
         // 1*1+2*4+3*7 = 30, 1*2+2*5+3*8 = 36 and 1*3+2*6+3*9 = 42.
         Ref_obj v = C_Matrix.M__Multiply3(C_Vector.M_Vector_3(1, 2, 3), a);
         Assert.Equal(new[] { 30.0, 36.0, 42.0 }, new[] { ((C_Vector)v.Obj).Do.M_(0), ((C_Vector)v.Obj).Do.M_(1), ((C_Vector)v.Obj).Do.M_(2) });

         Ref_obj a2 = C_Matrix.M__Multiply4(a, a);
         Assert.Equal(30.0, M(a2).Do.M_(0, 0));   // 1*1 + 2*4 + 3*7
         Assert.Equal(150.0, M(a2).Do.M_(2, 2));  // 7*3 + 8*6 + 9*9

         // Each entry b[i,j] is 4i+j, so row 0 holds 0 to 3 and column 0 holds 0, 4, 8 and 12.
         Ref_obj b = C_Matrix.M_New_matrix(4, 4);
         for (int i = 0; i < 4; i++)
            for (int j = 0; j < 4; j++) M(b).Do.M_set_items(i, j, i * 4 + j);
         Ref_obj b2 = C_Matrix.M__Multiply4(b, b);
         Assert.Equal(4, M(b2).F_NRows);
         // Row 0 times column 0 is 0*0+1*4+2*8+3*12 = 56.
         Assert.Equal(56.0, M(b2).Do.M_(0, 0));
         // Row 3 (12 to 15) times column 3 (3, 7, 11, 15) is 36+91+154+225 = 506.
         Assert.Equal(506.0, M(b2).Do.M_(3, 3));
      }

      [Fact]
      public void A_column_outside_the_matrix_reads_0_and_is_not_written()
      {
         Ref_obj m = C_Matrix.M_New_matrix(0, 2);   // raised to 1x2
         // Column 2 lies past the last column index, 1, so this write is dropped.
         M(m).Do.M_set_items(0, 2, 5);
         Assert.Equal(1, M(m).F_NRows);
         // Items are stored flat, rows times columns, so a 1x2 matrix has two, and the dropped
         // write added none.
         Assert.Equal(2, M(m).F_Items.Count);
         Assert.Equal(0.0, M(m).Do.M_(0, 2));
      }
   }

   public class MathematicsTests
   {
      public MathematicsTests() { Program_init.Run(); }

      [Fact]
      public void M_Real_reads_numbers_and_stops_at_malformed_text()
      {
         Assert.Equal(-1250.0, C_Mathematics.M_Real("-12.5e2"));
         // An underscore between digits is read as a group separator and skipped.
         Assert.Equal(1234.5, C_Mathematics.M_Real("1_234.5"));
         Assert.Equal(0.0015, C_Mathematics.M_Real("1.5E-3"), 12);
         // Parsing stops at the first character that cannot continue the number and keeps what it
         // has read: 12x5 gives 12, and -3.x gives -3 because no digit follows the dot.
         Assert.Equal(12.0, C_Mathematics.M_Real("12x5"));
         Assert.Equal(-3.0, C_Mathematics.M_Real("-3.x"));
         // Text with no leading number gives 0, and so does empty text.
         Assert.Equal(0.0, C_Mathematics.M_Real("abc"));
         Assert.Equal(0.0, C_Mathematics.M_Real(""));
      }

      [Fact]
      public void M_S_float_rounds_pads_and_expands_exponents()
      {
         Assert.Equal("3.14", C_Mathematics.M_S_float(3.14159, 2));
         Assert.Equal("3.00", C_Mathematics.M_S_float(3, 2));
         // With 0 places no decimal point is written.
         Assert.Equal("3", C_Mathematics.M_S_float(3, 0));
         Assert.Equal("-1.24", C_Mathematics.M_S_float(-1.236, 2));
         // Rounding can carry into the integer part: 9.999 to 2 places gives 10.00.
         Assert.Equal("10.00", C_Mathematics.M_S_float(9.999, 2));
         // A small value is written out in positional digits, not with an exponent.
         Assert.Equal("0.000015", C_Mathematics.M_S_float(1.5E-05, 6));
         // A cut at exactly 5 rounds up when any later digit is nonzero; an exact half goes to the even digit.
         Assert.Equal("2.68", C_Mathematics.M_S_float(2.6751, 2));
         Assert.Equal("2.68", C_Mathematics.M_S_float(2.6752, 2));
         // By the rule above, 2.675 ends on an odd 7 and becomes 2.68, while 2.645 ends on an even
         // 4 and stays 2.64.
         Assert.Equal("2.68", C_Mathematics.M_S_float(2.675, 2));
         Assert.Equal("2.64", C_Mathematics.M_S_float(2.645, 2));
         Assert.Equal("4", C_Mathematics.M_S_float(3.7, 0));
      }
   }

   public class StringFunctionTests
   {
      public StringFunctionTests() { Program_init.Run(); }

      [Fact]
      public void Config_reader_statics()
      {
         DynAStr parts = new DynAStr();
         parts.Add("old");
         // M_Split appends to the list and does not clear it first: old stays at index 0, and the
         // four fields follow at 1 to 4, including the empty one between the two semicolons.
         C_String_functions.M_Split(parts, "a;b;;c", ";");
         Assert.Equal(5, parts.Count);
         Assert.Equal("a", parts.get_str(1));
         Assert.Equal("", parts.get_str(3));
         Assert.Equal("c", parts.get_str(4));
         // A count past the end is clamped, so this call removes every item.
         parts.Delete_range(0, 2147483647);
         Assert.Equal(0, parts.Count);

         // Spaces, tabs, CR and LF are stripped from both ends, and inner spaces stay.
         Assert.Equal("x y", C_String_functions.M_Trim(" \tx y \r\n"));
         // The result is everything after the separator, with its leading space kept; when the
         // separator is absent the result is empty.
         Assert.Equal(" 10", C_String_functions.M_After("Size = 10", "="));
         Assert.Equal("", C_String_functions.M_After("Size", "="));
         // Digits are upper case and padded with zeros to the given width.
         Assert.Equal("0000FF", C_String_functions.M_Hex(255, 6));
         Assert.Equal(0x1A2B3CL, C_String_functions.M_From_hex("1A2B3C"));
         // Text that is not hex gives 0.
         Assert.Equal(0L, C_String_functions.M_From_hex("not hex"));
      }

      [Fact]
      public void Substring_end_is_inclusive_and_clamped()
      {
         // The third argument is an inclusive end index, so positions 1 to 3 of abcdef give bcd.
         Assert.Equal("bcd", AL4_system.Substring("abcdef", 1, 3));
         // An end past the string is cut to the last index, and an end before the start gives
         // empty text.
         Assert.Equal("ef", AL4_system.Substring("abcdef", 4, 99));
         Assert.Equal("", AL4_system.Substring("abcdef", 3, 2));
         // Index 2 is past the end of ab, so the result is empty.
         Assert.Equal("", AL4_system.Single_symbol("ab", 2));
         // Leading spaces are skipped and reading stops at the first character that is not a
         // digit, so -05x gives -5; text that starts with a letter gives 0.
         Assert.Equal(-5L, AL4_system.Int(" -05x"));
         Assert.Equal(0L, AL4_system.Int("x5"));
      }
   }

   public class ObjectModelTests
   {
      public ObjectModelTests() { Program_init.Run(); }

      [Fact]
      public void A_write_to_the_NONE_object_lands_on_its_Dummy()
      {
         ((C_Matrix)C_Matrix.NoneObj_C_Matrix.hard_link.Obj.write).F_NRows = 7;
         try
         {
            // A write through the write accessor of NONE lands on the shared Dummy object, which
            // this test sets to 7, so NONE itself keeps 0 rows.
            Assert.Equal(0, C_Matrix.NoneObj_C_Matrix.F_NRows);
            Assert.Equal(7, C_Matrix.DummyObj_C_Matrix.F_NRows);
            Assert.True(AL4_system.Is_none(C_Matrix.NoneObj_C_Matrix.hard_link));
            // The NONE link reports a count of -1.
            Assert.Equal(-1, C_Matrix.NoneObj_C_Matrix.hard_link.Count);
         }
         finally
         {
            // Dummy is shared static state, so it is set back to 0 rows for later tests.
            C_Matrix.DummyObj_C_Matrix.F_NRows = 0;
         }
      }

      [Fact]
      public void DESTRUCT_runs_when_the_last_hard_link_goes()
      {
         // Both links start as NONE so that Object_assign_hard has a link to replace.
         Ref_obj first = C_Matrix.NoneObj_C_Matrix.hard_link, second = C_Matrix.NoneObj_C_Matrix.hard_link;
         AL4_object.Object_assign_hard(ref first, C_Matrix.M_New_matrix(2, 2).Obj);
         first.Ref_dec_hard();   // the reference the factory returned with
         C_Matrix m = (C_Matrix)first.Obj;
         AL4_object.Object_assign_hard(ref second, m);
         // The default element of the list is the NONE link; adding first gives the matrix a third
         // hard link.
         DynAObjHard list = new DynAObjHard(C_Matrix.NoneObj_C_Matrix.hard_link);
         list.Add(first);

         // Dropping both local links leaves the list as the only holder, so the 2x2 matrix still
         // has its four items.
         AL4_object.Object_assign_hard(ref first, C_Matrix.NoneObj_C_Matrix);
         AL4_object.Object_assign_hard(ref second, C_Matrix.NoneObj_C_Matrix);
         Assert.Equal(4, m.F_Items.Count);   // the list still holds it

         // Clearing the list drops the last hard link, which runs DESTRUCT.
         list.Delete_range(0, 2147483647);
         Assert.Equal(0, m.F_Items.Count);   // DESTRUCT cleared the items
         Assert.Equal(0, m.hard_link.Count);
      }

      [Fact]
      public void As_obj_gives_the_link_only_for_its_class_and_like_str_takes_wildcards()
      {
         Ref_obj m = C_Matrix.M_New_matrix(1, 1);
         // As_obj returns the same link when the object is of the class of the second argument's
         // object; otherwise it returns the NONE link of that class.
         Assert.Same(m, AL4_system.As_obj(m, C_Matrix.NoneObj_C_Matrix.hard_link));
         Assert.True(AL4_system.Is_none(AL4_system.As_obj(m, C_Vector.NoneObj_C_Vector.hard_link)));
         // like_str ignores case, * matches any run of characters and ? matches one, and the
         // pattern has to cover the whole text.
         Assert.True(AL4_system.like_str("Arm 12", "arm*"));
         Assert.True(AL4_system.like_str("Arm", "a?M"));
         Assert.False(AL4_system.like_str("Arm 12", "arm"));
      }

      [Fact]
      public void A_byte_view_reads_and_writes_its_source()
      {
         DynAByte buffer = new DynAByte();
         buffer.Allocate(4);
         List<ArrayAny> temps = ArrayAny.allocate_list_temps();
         // The view starts at byte 1 of the 4-byte buffer and is 3 bytes long, so index 0 of the
         // view is index 1 of the buffer.
         FixAByte view = FixAByte.new_FixAByte(temps, buffer, 1, buffer.Count - 1);
         view.set_byte(0, 9);
         view.set_byte(3, 1);   // past the view: ignored
         Assert.Equal(3, view.Count);
         Assert.Equal(9, buffer.get_byte(1));
         // The ignored write did not make the buffer longer.
         Assert.Equal(4, buffer.Count);
         // The temporary lists from allocate_list_temps are handed back once the view is no longer
         // used.
         ArrayAny.release_temp_lists(temps);
      }
   }
}
