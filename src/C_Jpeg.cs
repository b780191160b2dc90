/*
 * Loads JPEG images into C_Bitmap objects and saves C_Bitmap objects as JPEG files through
 * C_AL4_drawing; C_Jpeg holds no fields and only offers static methods. M_From_file opens a file
 * stream and hands it to M_From_stream. M_From_stream decodes into a fresh bitmap and returns
 * either that bitmap or the none bitmap. The rest is the common object plumbing: New, New_nofields
 * and init_class_C_Jpeg set up instances, the none object and its dummy, and Noneclass_C_Jpeg
 * gives the none object an empty Erase.
 */
using AL4;

namespace EvviTor
{
   public class Methods_C_Jpeg : AL4.Methods_AL4_object 
   {
      public Methods_C_Jpeg( C_Jpeg obj_this ) { This_obj = obj_this; }
      public Methods_C_Jpeg() : base(){}
      public    C_Jpeg THIS {get { if (This_obj == null) { return C_Jpeg.NoneObj_C_Jpeg;} else return (C_Jpeg)This_obj; }}
   }
   public partial class C_Jpeg : AL4.AL4_object 
   {
      public static AL4.Ref_obj New()
      {
         C_Jpeg Result = new C_Jpeg();
         Result.hard_link=new AL4.Ref_obj(Result,0);
         Result.weak_link=new AL4.Ref_obj(Result,1);
         Result.Write=Result;
         Result.Do.This_obj = Result.weak_link.Obj;
         Do_init_fields_simple(Result);
         Do_init_fields_not_simple(Result);
         return Result.hard_link;
      }
      public static int First_localize_item_C_Jpeg = (0);
      public static void Do_init_fields_simple(C_Jpeg Result)
      {
      }
      public static void Do_init_fields_not_simple(C_Jpeg Result)
      {
      }
      public static AL4.Ref_obj New_nofields()
      {
         C_Jpeg Result = new C_Jpeg();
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
      public static C_Jpeg NoneObj_C_Jpeg;
      public static C_Jpeg DummyObj_C_Jpeg;
      /// <summary>
      /// Sets up the none object with a dummy as its write target, both using Noneclass_C_Jpeg
      /// methods; THIS falls back to it, so this must run first.
      /// </summary>
      public static void init_class_C_Jpeg()       {
         NoneObj_C_Jpeg = (C_Jpeg)New_nofields().Obj; NoneObj_C_Jpeg.hard_link.Count=-1;
         NoneObj_C_Jpeg.Is_NONE_object=true;
         DummyObj_C_Jpeg = (C_Jpeg)New_nofields().Obj;
         NoneObj_C_Jpeg.write = DummyObj_C_Jpeg;
         NoneObj_C_Jpeg.DO = new Noneclass_C_Jpeg(NoneObj_C_Jpeg);
         DummyObj_C_Jpeg.DO = new Noneclass_C_Jpeg(DummyObj_C_Jpeg);
      }
      public override AL4.AL4_object NONE_base_obj() { return null; }
      public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Jpeg.hard_link; }
      public Methods_C_Jpeg Do {get { return (Methods_C_Jpeg)DO; }}
      public C_Jpeg Write
      {
         get
         {
            return (C_Jpeg)write;
         }
         set
         {
            write = value;
         }
      }
      #region Constructors and destructors
      public C_Jpeg() : base ()
      {
         DO = new Methods_C_Jpeg(this);
      }
      #endregion
      #region SharpFactoryPas methods
      /// <summary>
      /// Returns a C_Bitmap reference, not a C_Jpeg, and the none bitmap when decoding fails. The
      /// stream's extra hard reference is dropped in finally whether decoding succeeds or not.
      /// </summary>
      public static AL4.Ref_obj M_From_file( string X_Path , byte X_Option = 0 )
      {
          AL4.Ref_obj Result = C_Bitmap.NoneObj_C_Bitmap.hard_link;
          AL4.Ref_obj T_Stream = C_File_stream.NoneObj_C_File_stream.hard_link;
          try 
          {
             AL4.AL4_object.Object_assign_hard(ref T_Stream,EvviTor.C_File_stream.M_Read_file_stream(X_Path).Obj);
             T_Stream.Ref_dec_hard() ; // Block temporary ref counter hard references
             AL4.AL4_object.Object_assign_hard(ref Result,EvviTor.C_Jpeg.M_From_stream(T_Stream,X_Option).Obj);
             Result.Ref_dec_hard() ; // Block temporary ref counter hard references
             return Result;
          }
          finally
          {
              T_Stream.Ref_dec_hard() ; // Free temporary ref counter hard references
          }
      }
      public static AL4.Ref_obj M_From_stream( AL4.Ref_obj X_S , byte X_Option = 0 )
      {
          AL4.Ref_obj Result = C_Bitmap.NoneObj_C_Bitmap.hard_link;
          AL4.Ref_obj T_Bitmap = C_Bitmap.NoneObj_C_Bitmap.hard_link;
          long T_Option = 0;
          try 
          {
             // A 1x1 bitmap is created so that its handle can be passed to the decoder.
             AL4.AL4_object.Object_assign_hard(ref T_Bitmap,EvviTor.C_Bitmap.M_New_bitmap(1,1,0).Obj);
             T_Bitmap.Ref_dec_hard() ; // Block temporary ref counter hard references
            // X_Option picks a power of two: 0, 1, 2 and 3 give 1, 2, 4 and 8, so X_Option 2
            // passes 4. Any other value leaves T_Option at 0.
            switch ((long)(X_Option)) 
            {
               case 0:
                  T_Option = 1;
                  break;
               case 1:
                  T_Option = 2;
                  break;
               case 2:
                  T_Option = 4;
                  break;
               case 3:
                  T_Option = 8;
                  break;
            }
            // The bitmap is handed out only on success; otherwise Result stays the none bitmap.
            if (EvviTor.C_AL4_drawing.M_Get_jpeg_from_stream_ex(X_S,((C_Bitmap)T_Bitmap.Obj).F_Handle,T_Option))
            {
               AL4.AL4_object.Object_assign_hard(ref Result,T_Bitmap.Obj);
            }
            return Result;
         }
         finally
         {
            T_Bitmap.Ref_dec_hard() ; // Free temporary ref counter hard references
         }
      }
      /// <summary>
      /// X_B must hold a C_Bitmap, or the cast throws InvalidCastException. X_Quality defaults to
      /// 70 and goes unchanged to M_Save_bitmap_jpg, whose result is returned.
      /// </summary>
      public static bool M_To_file( AL4.Ref_obj X_B, string X_Path, long X_Quality = 70 )
      {
          bool Result = false;
          Result = EvviTor.C_AL4_drawing.M_Save_bitmap_jpg(((C_Bitmap)X_B.Obj).F_Handle,X_Path,X_Quality);
          return Result;
      }
      #endregion
      #region SharpFactoryPas local classes
      #endregion
      #region SharpFactoryPas global routines
      #endregion
      #region SharpFactoryPas Global variables
      #endregion
   } // C_Jpeg
   #region SharpFactoryPas Global variable definitions
   public partial class C_Jpeg : AL4.AL4_object 
   {
      public static AL4.FixAStr DATA = new AL4.FixAStr(new[] { "" });
   } // C_Jpeg
   #endregion

   public class Noneclass_C_Jpeg : Methods_C_Jpeg
   {
       public Noneclass_C_Jpeg(EvviTor.C_Jpeg obj_this) : base(obj_this){;}
      public override void Erase()
      {
      }
   } // Noneclass_C_Jpeg
}
