using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace AL4
{
   /// <summary>System functions of the runtime: the handler depth guard, safe arithmetic, the
   /// localized strings, conversions between numbers and text, string and link helpers.</summary>
   public static class AL4_system
   {
      /// <summary>Depth of nested handler calls on this thread; a handler refuses to run past Max_recursion_deep.</summary>
      [ThreadStatic] public static long Recursion_counter;
      public static long Max_recursion_deep = 300;
      public static bool Need_console;
      /// <summary>The command-line arguments, filled by Main.</summary>
      public static DynAStr System_parameters = new DynAStr();
      /// <summary>UI strings by number, filled from a language file; an entry no file fills is "".</summary>
      public static string[] Localize_str = New_localize_table(1024);

      private static string[] New_localize_table(int n)
      {
         string[] Result = new string[n];
         for (int i = 0; i < n; i++) Result[i] = "";
         return Result;
      }

      /// <summary>The central sink for exceptions that a handler catches; it reports and does not rethrow.</summary>
      public static void Any_exception(Exception e)
      {
         Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
      }

      public static void WriteLine(string s) { Console.WriteLine(s); }

      public static double Safe_div(double a, double b) { return b == 0 ? 0 : a / b; }
      public static long Safe_div_int(long a, long b) { return b == 0 ? 0 : a / b; }
      public static long Safe_rest(long a, long b) { return b == 0 ? 0 : a % b; }

      public static long imax(long a, long b) { return Math.Max(a, b); }
      public static long imin(long a, long b) { return Math.Min(a, b); }

      /// <summary>Logical (unsigned) right shift.</summary>
      public static long ShiftRight(long v, int n) { return (long)((ulong)v >> n); }

      public static string Str(double v) { return v.ToString(CultureInfo.InvariantCulture); }
      public static string Str(long v) { return v.ToString(CultureInfo.InvariantCulture); }
      public static string Str(bool v) { return v ? "TRUE" : "FALSE"; }

      /// <summary>The integer that the text starts with (after blanks and an optional sign); 0 when there is none.</summary>
      public static long Int(string s)
      {
         Match m = Regex.Match(s ?? "", @"^\s*([+-]?\d+)");
         long Result;
         return m.Success && long.TryParse(m.Groups[1].Value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out Result) ? Result : 0;
      }

      /// <summary>Character i as a one-character string, "" outside the string.</summary>
      public static string Single_symbol(string s, long i)
      {
         return i >= 0 && i < s.Length ? s[(int)i].ToString() : "";
      }

      /// <summary>The characters from..to, both inclusive, clamped to the string.</summary>
      public static string Substring(string s, long from, long to)
      {
         from = Math.Max(0, from);
         to = Math.Min(to, s.Length - 1);
         return to < from ? "" : s.Substring((int)from, (int)(to - from + 1));
      }

      /// <summary>0 when the characters from..to of s equal t; otherwise the sign of the ordinal comparison.</summary>
      public static long CompareSubstrWithStr(string s, long from, long to, string t)
      {
         return Math.Sign(string.CompareOrdinal(Substring(s, from, to), t));
      }

      /// <summary>Case-insensitive match of s against a pattern in which * stands for any text and ? for one character.</summary>
      public static bool like_str(string s, string pattern)
      {
         string re = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
         return Regex.IsMatch(s, re, RegexOptions.IgnoreCase | RegexOptions.Singleline);
      }

      public static bool ArrayContains<T>(T[] items, T v) { return Array.IndexOf(items, v) >= 0; }

      /// <summary>True when the link points at a NONE object.</summary>
      public static bool Is_none(Ref_obj r)
      {
         return r == null || r.Obj == null || ((AL4_object)r.Obj).Is_NONE_object;
      }

      public static bool Not_none(Ref_obj r) { return !Is_none(r); }

      /// <summary>Checked down-cast: r when its object is of the class of none_of_class's object, else that NONE link.</summary>
      public static Ref_obj As_obj(Ref_obj r, Ref_obj none_of_class)
      {
         return !Is_none(r) && ((object)none_of_class.Obj).GetType().IsInstanceOfType((object)r.Obj) ? r : none_of_class;
      }
   }
}
