/*
 * Keeps an INI-style text file in memory as a list of lines and reads, sets, lists and deletes
 * key=value entries in the one section named by F_Section. Methods_C_In_file_config does the work.
 * M_Value_s finds a key and records its line index in the shared F_found field. The typed getters,
 * M_Present and M_Delete_value all go through M_Value_s, and the last two then read F_found. Edits
 * other than M_Rename_subkeys are saved to F_File_path by M_Update unless F_Read or F_No_write is
 * set. C_In_file_config holds the state, and its two factories load the file;
 * Noneclass_C_In_file_config gives the none object methods that do nothing.
 */
using System;
using System.Linq;
using AL4;
using System.Windows.Forms;

namespace EvviTor
{
   /// <summary>
   /// Most methods here raise AL4_system.Recursion_counter on entry and lower it again in finally.
   /// A call made while the counter is already past Max_recursion_deep throws
   /// TooDeepRecursionException before the increment, so the counter stays balanced.
   /// </summary>
   public class Methods_C_In_file_config : Methods_C_Config 
   {
      public Methods_C_In_file_config( C_In_file_config obj_this ) { This_obj = obj_this; }
      public Methods_C_In_file_config() : base(){}
      /// <summary>
      /// Falls back to the shared none object when no instance is bound, so calls then reach
      /// Noneclass_C_In_file_config and return defaults instead of failing on null.
      /// </summary>
      public    C_In_file_config THIS {get { if (This_obj == null) { return C_In_file_config.NoneObj_C_In_file_config;} else return (C_In_file_config)This_obj; }}
      public override void CONSTRUCT() 
      { 
         base.CONSTRUCT();
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1; try 
         {

         } finally { AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1; }
      }
      /// <summary>
      /// Returns the value of X_Name in section F_Section, meaning the text after the first '=' of
      /// the matching line, or an empty string when there is none. With X_Set it also stores X_New,
      /// either rewriting the line or inserting a new one, and still returns the value held before.
      /// F_found ends as the matched line index, or -1 when no line matched.
      /// </summary>
      public override string M_Value_s( string X_Name, string X_New , bool X_Set )
      {
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
         {
             string Result = "";
             string T_Line = "";
             string T_Section = "";
             long T_Last_line = 0;
             bool T_Updated = false;
             long T_Index = 0;
             try 
             {
                ((C_In_file_config)this.THIS.hard_link.Obj.write).F_found = -1;
                // F_found was reset to -1 just above so that a miss shows to callers; the scan
                // goes through the lines in order and stops at the first match.
                for (long F_Line_loop1 = (0),F_Line_cnt1=((C_In_file_config)this.THIS.hard_link.Obj).F_line.Count;F_Line_loop1<F_Line_cnt1;F_Line_loop1+=(1))
                {
                   int F_Line = (int)(F_Line_loop1);
                   T_Line = ((C_In_file_config)this.THIS.hard_link.Obj).F_line.get_str((int)(F_Line));
                   if ("[".Equals(AL4.AL4_system.Single_symbol(T_Line,0)))
                   {
                      // With no section chosen, only the keys before the first header count, so
                      // the scan ends at any '[' line.
                      if ("".Equals(((C_In_file_config)this.THIS.hard_link.Obj).F_Section))
                      {
                          break;
                      }
                      // T_Section keeps the name of the most recent header, so key lines under a
                      // header that does not match fail the section test below.
                      T_Section = EvviTor.C_String_functions.M_Trim(EvviTor.C_String_functions.M_Remove_ending(EvviTor.C_String_functions.M_Trim(AL4.AL4_system.Substring(T_Line,1,T_Line.Length - 1)),@"]"));
                      if (!((C_In_file_config)this.THIS.hard_link.Obj).F_Section.Equals(T_Section))
                      {
                         continue;
                      }
                      // A new key for this section is inserted right after its header, at the top
                      // of the section. Example: in ["[a]","x=1","[b]"] with F_Section "b",
                      // T_Last_line becomes 3.
                      T_Last_line = F_Line + 1;
                   }
                   // A line matches when it lies in the chosen section, contains '=', and the
                   // trimmed text before its first '=' passes AL4_system.like_str against X_Name.
                   if (((C_In_file_config)this.THIS.hard_link.Obj).F_Section.Equals(T_Section) && !"=".Equals("") && "=".Length>0 && T_Line.IndexOf("=")>=0 && AL4.AL4_system.like_str(EvviTor.C_String_functions.M_Trim(AL4.AL4_system.Substring(T_Line,0,T_Line.IndexOf("=") - 1)),X_Name))
                   {
                      ((C_In_file_config)this.THIS.hard_link.Obj.write).F_found = F_Line;
                      T_Index = 0;
                      Result = "";
                      // The value starts after the first '=', so "path=a=b" yields "a=b".
                      T_Index = T_Line.IndexOf(@"=");
                      if (T_Index>=0)
                      {
                         Result = AL4.AL4_system.Substring(T_Line,(int)(T_Index + @"=".Length),T_Line.Length - 1);
                      }
                      // A read, or a set to the value already stored, stops here without changing
                      // the lines or the file.
                      if (!X_Set || X_New.Equals(Result))
                      {
                          break;
                      }
                      ((C_In_file_config)this.THIS.hard_link.Obj.write).F_line.set_str((F_Line), X_Name + "=" + X_New);
                      // The whole line is rebuilt from X_Name, so the key takes the caller's
                      // spelling and any spaces around '=' are dropped.
                      T_Updated = true;
                      break;
                   }
                }
                if (X_Set && ((C_In_file_config)this.THIS.hard_link.Obj).F_found<0)
                {
                   // No header for the section was seen. A non-empty section gets a new header
                   // appended at the end, with the key placed after it. With no section, the key
                   // goes to index 0, ahead of every header. Example: ["[a]","x=1"] with F_Section
                   // "c" becomes ["[a]","x=1","[c]","y=..."].
                   if (T_Last_line==0)
                   {
                      if (!"".Equals(((C_In_file_config)this.THIS.hard_link.Obj).F_Section))
                      {
                         ((C_In_file_config)this.THIS.hard_link.Obj.write).F_line.Add(@"[" + ((C_In_file_config)this.THIS.hard_link.Obj).F_Section + @"]");
                         T_Last_line = ((C_In_file_config)this.THIS.hard_link.Obj).F_line.Count;
                      }
                   }
                   ((C_In_file_config)this.THIS.hard_link.Obj).F_line.Insert((int)(T_Last_line),X_Name + "=" + X_New);
                   // F_found stays -1 after an insert, so it only tells whether the key existed
                   // before.
                   T_Updated = true;
                }
                // With F_Read or F_No_write the change stays in memory only; otherwise the full
                // line list is saved.
                if (!T_Updated || ((C_In_file_config)this.THIS.hard_link.Obj).F_Read || ((C_In_file_config)this.THIS.hard_link.Obj).F_No_write)
                {
                    return Result;
                }
                this.THIS.Do.M_Update();
                return Result;
             }
             catch (System.OutOfMemoryException Exc) 
             {
                // The error is reported through Any_exception and passed on from a nested call;
                // the outermost call turns it into an empty result.
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter > 1) { throw; }
                return "";
             }
             catch ( AL4.TooDeepRecursionException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                // At the outermost level (counter 1) the recursion error ends here with an empty
                // result; deeper levels rethrow so that it unwinds to that level.
                if (AL4.AL4_system.Recursion_counter == 1)
                {
                   return "";
                }
                else
                   throw;
             }
             finally
             {
                 AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
             }
         } 
      }
      /// <summary>
      /// Writes every entry of F_line to F_File_path through C_Text_file.M_To_text_file, and does
      /// nothing for a read-only object or while F_No_write is set.
      /// </summary>
      public virtual void M_Update()
      {
          if (((C_In_file_config)this.THIS.hard_link.Obj).F_Read || ((C_In_file_config)this.THIS.hard_link.Obj).F_No_write)
          {
              return;
          }
          EvviTor.C_Text_file.M_To_text_file(((C_In_file_config)this.THIS.hard_link.Obj).F_line,((C_In_file_config)this.THIS.hard_link.Obj).F_File_path,2);
      }
      /// <summary>
      /// Stores X_New as text from AL4_system.Str and converts the string that M_Value_s returns
      /// with AL4_system.Int, so a set returns the previous value, not X_New.
      /// </summary>
      public override long M_Value_i( string X_Name, long X_New, bool X_Set )
      {
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
         {
             long Result = 0;
             try 
             {
                Result = AL4.AL4_system.Int(this.THIS.Do.M_Value_s(X_Name,AL4.AL4_system.Str((double)X_New),X_Set));
                return Result;
             }
             catch ( AL4.TooDeepRecursionException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter == 1)
                {
                   return 0;
                }
                else
                   throw;
             }
             finally
             {
                 AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
             }
         } 
      }
      /// <summary>
      /// Compares the stored text in upper case through M_Upper. "TRUE" or "1" give true, an empty
      /// or missing value gives F_default_bool, and any other text, such as "false" or "yes", gives
      /// false.
      /// </summary>
      public override bool M_Value_b( string X_Name, bool X_New, bool X_Set )
      {
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
         {
             bool Result = false;
             string T_0 = "";
             try 
             {
                T_0 = THIS.Do.M_Value_s(X_Name,AL4.AL4_system.Str(X_New),X_Set);
                long T_1_ = -999;
                string T_SELECT = EvviTor.C_String_functions.M_Upper(T_0);
                // Appending char 0 lets an empty string switch on '\0' instead of indexing past
                // its end. For unmatched text like "Tomato", which starts with 'T' but is not
                // "TRUE", T_1_ stays -999 and Result keeps its initial false.
                switch ((T_SELECT+Convert.ToChar(0))[0]) 
                {
                   case '\0':
                      if (T_SELECT == ("")) T_1_ = 0;
                      break;
                   case 'T':
                      if (T_SELECT == ("TRUE")) T_1_ = 1;
                      break;
                   case '1':
                      if (T_SELECT == ("1")) T_1_ = 1;
                      break;
                }
                switch (T_1_) 
                {
                   case 0:
                      Result = ((C_In_file_config)this.THIS.hard_link.Obj).F_default_bool;
                      break;
                   case 1:
                      Result = true;
                      break;
                }
                return Result;
             }
             catch ( AL4.TooDeepRecursionException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter == 1)
                {
                   return false;
                }
                else
                   throw;
             }
             finally
             {
                 AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
             }
         } 
      }
      /// <summary>
      /// Same route as M_Value_i, with C_Mathematics.M_Real parsing the returned text.
      /// </summary>
      public override double M_Value_r( string X_Name, double X_New, bool X_Set )
      {
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
         {
             double Result = 0;
             try 
             {
                Result = EvviTor.C_Mathematics.M_Real(THIS.Do.M_Value_s(X_Name,AL4.AL4_system.Str(X_New),X_Set));
                return Result;
             }
             catch ( AL4.TooDeepRecursionException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter == 1)
                {
                   return 0;
                }
                else
                   throw;
             }
             finally
             {
                 AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
             }
         } 
      }
      public override bool M_Present( string X_Name )
      {
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
         {
             bool Result = false;
             try 
             {
                // This lookup is only made for the F_found it leaves behind; the key is present
                // when F_found is 0 or more.
                THIS.Do.M_Value_s(X_Name,"",false);
                Result = ((C_In_file_config)this.THIS.hard_link.Obj).F_found>=0;
                return Result;
             }
             catch ( AL4.TooDeepRecursionException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter == 1)
                {
                   return false;
                }
                else
                   throw;
             }
             finally
             {
                 AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
             }
         } 
      }
      /// <summary>
      /// Fills X_List with the part before the first '=' of each '=' line in the chosen section, in
      /// file order. Unlike M_Value_s, the names are not trimmed and the scan runs to the end of
      /// the file.
      /// </summary>
      public override void M_List_values( AL4.ArrayStr X_List )
      {
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
         {
             string T_Line = "";
             string T_Section = "";
             try 
             {
                // The list is cleared first, so a section without keys yields an empty list.
                X_List.Clear();
                for (long F_Line_loop1 = (0),F_Line_cnt1=((C_In_file_config)this.THIS.hard_link.Obj).F_line.Count;F_Line_loop1<F_Line_cnt1;F_Line_loop1+=(1))
                {
                   int F_Line = (int)(F_Line_loop1);
                   T_Line = ((C_In_file_config)this.THIS.hard_link.Obj).F_line.get_str((int)(F_Line));
                   if ("[".Equals(AL4.AL4_system.Single_symbol(T_Line,0)))
                   {
                      T_Section = EvviTor.C_String_functions.M_Trim(EvviTor.C_String_functions.M_Remove_ending(EvviTor.C_String_functions.M_Trim(AL4.AL4_system.Substring(T_Line,1,T_Line.Length - 1)),@"]"));
                   }
                   if (((C_In_file_config)this.THIS.hard_link.Obj).F_Section.Equals(T_Section) && @"=".Length>0 && T_Line.IndexOf(@"=")>=0)
                   {
                      X_List.Add(AL4.AL4_system.Substring(T_Line,0,T_Line.IndexOf(@"=") - 1));
                   }
                }
             }
             catch (System.OutOfMemoryException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter > 1) { throw; }
                return;
             }
             catch ( AL4.TooDeepRecursionException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter == 1)
                {
                   return;
                }
                else
                   throw;
             }
             finally
             {
                 AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
             }
         } 
      }
      /// <summary>
      /// Removes the first matching key line in the section, then saves unless F_No_write is set; a
      /// read-only object or a missing key leaves everything unchanged.
      /// </summary>
      public override void M_Delete_value( string X_Name )
      {
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
         {
             try 
             {
                if (((C_In_file_config)this.THIS.hard_link.Obj).F_Read)
                {
                    return;
                }
                // This lookup is needed only to set F_found.
                THIS.Do.M_Value_s(X_Name,"",false);
                if (((C_In_file_config)this.THIS.hard_link.Obj).F_found<0)
                {
                    return;
                }
                ((C_In_file_config)this.THIS.hard_link.Obj).F_line.Delete((int)(((C_In_file_config)this.THIS.hard_link.Obj).F_found));
                if (!((C_In_file_config)this.THIS.hard_link.Obj).F_No_write)
                {
                   THIS.Do.M_Update();
                }
             }
             catch ( AL4.TooDeepRecursionException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter == 1)
                {
                   return;
                }
                else
                   throw;
             }
             finally
             {
                 AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
             }
         } 
      }
      /// <summary>
      /// Lists the name of every header in the file in order, duplicates included, whatever
      /// F_Section holds.
      /// </summary>
      public override void M_List_subkeys( AL4.ArrayStr X_List )
      {
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
         {
             string T_Line = "";
             try 
             {
                X_List.Clear();
                for (long F_Line_loop1 = (0),F_Line_cnt1=((C_In_file_config)this.THIS.hard_link.Obj).F_line.Count;F_Line_loop1<F_Line_cnt1;F_Line_loop1+=(1))
                {
                   int F_Line = (int)(F_Line_loop1);
                   T_Line = ((C_In_file_config)this.THIS.hard_link.Obj).F_line.get_str((int)(F_Line));
                   if ("[".Equals(AL4.AL4_system.Single_symbol(T_Line,0)))
                   {
                      X_List.Add(EvviTor.C_String_functions.M_Trim(EvviTor.C_String_functions.M_Remove_ending(EvviTor.C_String_functions.M_Trim(AL4.AL4_system.Substring(T_Line,1,T_Line.Length - 1)),@"]")));
                   }
                }
             }
             catch (System.OutOfMemoryException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter > 1) { throw; }
                return;
             }
             catch ( AL4.TooDeepRecursionException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter == 1)
                {
                   return;
                }
                else
                   throw;
             }
             finally
             {
                 AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
             }
         } 
      }
      /// <summary>
      /// Renames headers by position: the first header gets the first name, and so on, and the scan
      /// stops once the names run out. Example: headers [a],[b],[c] with names {x,y} become
      /// [x],[y],[c]. Only F_line changes; nothing is saved here, and this method has no recursion
      /// guard.
      /// </summary>
      public virtual void M_Rename_subkeys( AL4.ArrayStr X_New_names )
      {
          long T_Index = 0;
          string T_Line = "";
        try 
        {
          T_Index = 0;
          for (long F_Line_loop1 = (0),F_Line_cnt1=((C_In_file_config)this.THIS.hard_link.Obj).F_line.Count;F_Line_loop1<F_Line_cnt1;F_Line_loop1+=(1))
          {
               int F_Line = (int)(F_Line_loop1);
               T_Line = ((C_In_file_config)this.THIS.hard_link.Obj).F_line.get_str((int)(F_Line));
               if ("[".Equals(AL4.AL4_system.Single_symbol(T_Line,0)))
               {
                  T_Line = @"[" + X_New_names.get_str((int)(T_Index)) + @"]";
                   ((C_In_file_config)this.THIS.hard_link.Obj.write).F_line.set_str(F_Line, T_Line);
                   T_Index = T_Index + 1;
                   if (T_Index>=X_New_names.Count)
                   {
                       break;
                   }
               }
          }
        }
        finally {}
      }
      /// <summary>
      /// Removes the section X_Name, its header and its key lines, by deleting at the header's
      /// index over and over. Each deletion moves the next line up, and the inner loop stops once
      /// the next header reaches that index.
      /// </summary>
      public override void M_Delete_subkey( string X_Name )
      {
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
         {
             string T_Line = "";
             string T_Section = "";
             try 
             {
                // A read-only object refuses to delete.
                if (((C_In_file_config)this.THIS.hard_link.Obj).F_Read)
                {
                    return;
                }
                ((C_In_file_config)this.THIS.hard_link.Obj.write).F_found = -1;
                // Count is read again on each pass, unlike the other loops, because lines are
                // deleted during this scan.
                for (long F_Line_loop1 = (0);F_Line_loop1<((C_In_file_config)this.THIS.hard_link.Obj).F_line.Count;F_Line_loop1+=(1))
                {
                   int F_Line = (int)(F_Line_loop1);
                   T_Line = ((C_In_file_config)this.THIS.hard_link.Obj).F_line.get_str((int)(F_Line));
                   if ("[".Equals(AL4.AL4_system.Single_symbol(T_Line,0)))
                   {
                      T_Section = EvviTor.C_String_functions.M_Trim(EvviTor.C_String_functions.M_Remove_ending(EvviTor.C_String_functions.M_Trim(AL4.AL4_system.Substring(T_Line,1,T_Line.Length - 1)),@"]"));
                   }
                   if (X_Name.Equals(T_Section) && "[".Equals(AL4.AL4_system.Single_symbol(T_Line,0)))
                   {
                      ((C_In_file_config)this.THIS.hard_link.Obj.write).F_found = F_Line;
                      // Example: ["[a]","x=1","[b]","y=2"], deleting "a", gives F_found 0. The
                      // first delete leaves "x=1" at index 0, the second leaves "[b]" there, and
                      // the loop stops. The bound allows at most as many deletions as there are
                      // lines from the header to the end.
                      for (long F_Line_loop2 = ((int)(AL4.AL4_system.imax(((C_In_file_config)this.THIS.hard_link.Obj).F_found,0))),F_Line_cnt2=(((C_In_file_config)this.THIS.hard_link.Obj).F_line.Count - 1)+1;F_Line_loop2<F_Line_cnt2;F_Line_loop2+=(1))
                      {
                         int F_Line_2 = (int)(F_Line_loop2);
                         ((C_In_file_config)this.THIS.hard_link.Obj).F_line.get_str((int)(F_Line_2));
                         ((C_In_file_config)this.THIS.hard_link.Obj).F_line.Delete((int)(((C_In_file_config)this.THIS.hard_link.Obj).F_found));
                         // Reached when the removed section was the last one in the file.
                         if (((C_In_file_config)this.THIS.hard_link.Obj).F_found>=((C_In_file_config)this.THIS.hard_link.Obj).F_line.Count)
                         {
                             break;
                         }
                         if ("[".Equals(AL4.AL4_system.Single_symbol(((C_In_file_config)this.THIS.hard_link.Obj).F_line.get_str((int)(((C_In_file_config)this.THIS.hard_link.Obj).F_found)),0)))
                         {
                             break;
                         }
                      }
                   }
                }
                // F_found is still -1 when no header of that name was found, so the file is left as
                // it was.
                if (((C_In_file_config)this.THIS.hard_link.Obj).F_found<0)
                {
                    return;
                }
                // Saved only without F_No_write, since F_Read was already ruled out above.
                if (!((C_In_file_config)this.THIS.hard_link.Obj).F_No_write)
                {
                   THIS.Do.M_Update();
                }
             }
             catch ( AL4.TooDeepRecursionException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter == 1)
                {
                   return;
                }
                else
                   throw;
             }
             finally
             {
                 AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
             }
         } 
      }
      public override string M_Binary( string X_Name )
      {
         if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }  AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
         {
             string Result = "";
             try 
             {
                return Result;
             }
             catch ( AL4.TooDeepRecursionException Exc) 
             {
                AL4.AL4_system.Any_exception( Exc);
                if (AL4.AL4_system.Recursion_counter == 1)
                {
                   return "";
                }
                else
                   throw;
             }
             finally
             {
                 AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
             }
         } 
      }
      /// <summary>
      /// Empties the line list, then hands on to base.DESTRUCT; both run in finally.
      /// </summary>
      public override void DESTRUCT() 
      { 
         try 
         {

         } finally { THIS.F_line.Clear();base.DESTRUCT();}
      }
   }
   public partial class C_In_file_config : C_Config 
   {
      /// <summary>
      /// Builds an instance with hard and weak Ref_obj links, points Write at itself, binds its
      /// methods object through the weak link, then sets every field; callers keep the returned
      /// hard link.
      /// </summary>
      public static AL4.Ref_obj New()
      {
         C_In_file_config Result = new C_In_file_config();
         Result.hard_link=new AL4.Ref_obj(Result,0);
         Result.weak_link=new AL4.Ref_obj(Result,1);
         Result.Write=Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static int First_localize_item_C_In_file_config = (0);
      public static void Do_init_fields_simple(C_In_file_config Result)
      {
         Result.F_Handle = 0;
         Result.F_Name = "";
         Result.F_Area = 0;
         Result.F_Path = "";
         Result.F_Read = false;
         Result.F_Can_create = false;
         Result.F_default_bool = false;
         Result.F_File_path = "";
         Result.F_Section = "";
         Result.F_No_write = false;
         // F_found starts at 0, not -1, so it carries no meaning until a lookup has run.
         Result.F_found = 0;
      }
      public static void Do_init_fields_not_simple(C_In_file_config Result)
      {
          // F_line, the in-memory copy of the file with one entry per line, is created only here,
          // so objects from New_nofields have none.
          Result.F_line = new DynAStr();
      }
      /// <summary>
      /// Same links as New but no field setup, which leaves F_line null;
      /// init_class_C_In_file_config uses this for the none and dummy objects.
      /// </summary>
      public static AL4.Ref_obj New_nofields()
      {
         C_In_file_config Result = new C_In_file_config();
         Result.hard_link=new AL4.Ref_obj(Result,2);
         Result.weak_link=new AL4.Ref_obj(Result,1);
         Result.Write=Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         return Result.hard_link;
      }
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
      {
         AL4.Ref_obj Result = New();
         Result.Obj.Owned_by(owner);
         return Result;
      }
      public static C_In_file_config NoneObj_C_In_file_config;
      public static C_In_file_config DummyObj_C_In_file_config;
      /// <summary>
      /// Must run before any factory or THIS fallback, since both read NoneObj_C_In_file_config.
      /// The none object's write target is a separate dummy, so writes through write on it land on
      /// the dummy; both get Noneclass methods.
      /// </summary>
      public static void init_class_C_In_file_config()       {
         NoneObj_C_In_file_config = (C_In_file_config)New_nofields().Obj; NoneObj_C_In_file_config.hard_link.Count=-1;
         NoneObj_C_In_file_config.Is_NONE_object=true;
         DummyObj_C_In_file_config = (C_In_file_config)New_nofields().Obj;
         NoneObj_C_In_file_config.write = DummyObj_C_In_file_config;
         NoneObj_C_In_file_config.DO = new Noneclass_C_In_file_config(NoneObj_C_In_file_config);
         DummyObj_C_In_file_config.DO = new Noneclass_C_In_file_config(DummyObj_C_In_file_config);
      }
      public override AL4.AL4_object NONE_base_obj() { return C_Config.NoneObj_C_Config; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_In_file_config.hard_link; }
      public Methods_C_In_file_config Do {get { return (Methods_C_In_file_config)DO; }}
      public C_In_file_config Write
      {
         get
         {
            return (C_In_file_config)write;
         }
         set
         {
            write = value;
         }
      }
      /// <summary>
      /// F_File_path is where M_Update saves. F_Section picks the section, and an empty value means
      /// the keys before the first header.
      /// </summary>
      public string F_File_path = "";
      public string F_Section = "";
      #region Constructors and destructors
      public C_In_file_config() : base ()
      {
         DO = new Methods_C_In_file_config(this);
      }
      #endregion
      #region SharpFactoryPas methods
      /// <summary>
      /// Opens a config for reading. F_Read and F_No_write are set, so deletes are refused and
      /// nothing is saved, though M_Value_s with X_Set still edits the lines held in memory. The
      /// file is loaded into F_line after CONSTRUCT.
      /// </summary>
      public static AL4.Ref_obj M_New_read_in_file_config( string X_Filepath, string X_Section )
      {
          AL4.Ref_obj Result = C_In_file_config.NoneObj_C_In_file_config.hard_link; AL4.AL4_object.Object_assign_hard(ref Result,New().Obj);
          ((C_In_file_config)Result.Obj.write).F_File_path = X_Filepath;
          ((C_In_file_config)Result.Obj.write).F_Read = true;
          ((C_In_file_config)Result.Obj.write).F_Section = X_Section;
          ((C_In_file_config)Result.Obj.write).F_Path = X_Filepath;
          ((C_In_file_config)Result.Obj.write).F_Name = "";
          ((C_In_file_config)Result.Obj.write).F_Area = 0;
          ((C_In_file_config)Result.Obj.write).F_No_write = true;
          ((C_In_file_config)Result.Obj).Do.CONSTRUCT();
          EvviTor.C_Text_file.M_From_text_file(((C_In_file_config)Result.Obj).F_line,X_Filepath,2);
          return Result;
      }
      /// <summary>
      /// Opens a config that saves its changes. F_Read is false and F_No_write keeps the false set
      /// by New, so edits are written back to X_Filepath. The current file content is loaded first.
      /// </summary>
      public static AL4.Ref_obj M_New_write_in_file_config( string X_Filepath, string X_Section )
      {
          AL4.Ref_obj Result = C_In_file_config.NoneObj_C_In_file_config.hard_link; AL4.AL4_object.Object_assign_hard(ref Result,New().Obj);
          ((C_In_file_config)Result.Obj.write).F_File_path = X_Filepath;
          ((C_In_file_config)Result.Obj.write).F_Read = false;
          ((C_In_file_config)Result.Obj.write).F_Section = X_Section;
          ((C_In_file_config)Result.Obj.write).F_Path = X_Filepath;
          ((C_In_file_config)Result.Obj.write).F_Name = "";
          ((C_In_file_config)Result.Obj.write).F_Area = 0;
          ((C_In_file_config)Result.Obj).Do.CONSTRUCT();
          EvviTor.C_Text_file.M_From_text_file(((C_In_file_config)Result.Obj).F_line,X_Filepath,2);
          return Result;
      }
      #endregion
      #region SharpFactoryPas local classes
      #endregion
      #region SharpFactoryPas global routines
      #endregion
      #region SharpFactoryPas Global variables
      #endregion
   } // C_In_file_config
   #region SharpFactoryPas Global variable definitions
   public partial class C_In_file_config : C_Config 
   {
       public AL4.DynAStr F_line;
       /// <summary>
       /// While true, this keeps edits in memory: M_Value_s, M_Delete_value, M_Delete_subkey and
       /// M_Update skip saving.
       /// </summary>
       public bool F_No_write = false;
       /// <summary>
       /// Line index of the last match from M_Value_s or M_Delete_subkey, or -1 after a miss.
       /// M_Present and M_Delete_value read it right after their lookup, so any call in between
       /// would replace it.
       /// </summary>
       public long F_found = 0;
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   } // C_In_file_config
   #endregion

   /// <summary>
   /// Methods of the none and dummy objects: each returns an empty string, 0 or false and changes
   /// nothing. M_List_values and M_List_subkeys leave X_List as it was passed instead of clearing
   /// it.
   /// </summary>
   public class Noneclass_C_In_file_config : Methods_C_In_file_config
   {
       public Noneclass_C_In_file_config(EvviTor.C_In_file_config obj_this) : base(obj_this){;}
      public override void Erase()
      {
      }
      public override string M_Value_s( string X_Name, string X_New , bool X_Set )
      {
          string Result = "";
          return Result;
      }
      public override void M_Update()
      {
      }
      public override long M_Value_i( string X_Name, long X_New , bool X_Set )
      {
          long Result = 0;
          return Result;
      }
      public override bool M_Value_b( string X_Name, bool X_New , bool X_Set )
      {
          bool Result = false;
          return Result;
      }
      public override double M_Value_r( string X_Name, double X_New , bool X_Set )
      {
          double Result = 0;
          return Result;
      }
      public override bool M_Present( string X_Name )
      {
          bool Result = false;
          return Result;
      }
      public override void M_List_values( AL4.ArrayStr X_List )
      {
      }
      public override void M_Delete_value( string X_Name )
      {
      }
      public override void M_List_subkeys( AL4.ArrayStr X_List )
      {
      }
      public override void M_Rename_subkeys( AL4.ArrayStr X_New_names )
      {
      }
      public override void M_Delete_subkey( string X_Name )
      {
      }
      public override string M_Binary( string X_Name )
      {
          string Result = "";
          return Result;
      }
   } // Noneclass_C_In_file_config
}
