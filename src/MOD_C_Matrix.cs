/*
 * Implements a dense matrix of doubles for AL4 programs, stored row by row in one flat DynAReal
 * alongside row and column counts. C_Matrix holds the data and creates instances, including the
 * shared NONE and Dummy matrices from init_class_C_Matrix. Methods_C_Matrix reads and writes cells
 * through THIS, and Noneclass_C_Matrix replaces those methods with ones that return 0 or do
 * nothing. M_New_matrix allocates a zero-filled matrix, and the multiply helpers create their
 * result with it or with C_Vector.M_New_vector and fill it cell by cell. init_class_C_Matrix must
 * run first, because M_New_matrix reads NoneObj_C_Matrix before anything else.
 */
using System;
using AL4;

namespace EvviTor
{
    /// <summary>  Матрица.
    /// </summary>
    public class Methods_C_Matrix: Methods_AL4_object
    {
        /// <summary>
        /// Falls back to NoneObj_C_Matrix when no object is bound, so calls through an unbound
        /// method set reach the NONE matrix.
        /// </summary>
        public C_Matrix THIS
        {
            get
            {
                if (This_obj == null)
                {
                    return C_Matrix.NoneObj_C_Matrix;
                }
                else
                {
                    return (C_Matrix) This_obj;
                }
            }
        }

        public Methods_C_Matrix(C_Matrix obj_this)
        {
            This_obj = obj_this;
        }
        public Methods_C_Matrix()
        {
        }

        /// <summary>  Значение матрицы в указанной ячейке
        /// </summary>
        /// <param name="X_I">  строка
        /// </param>
        /// <param name="X_J">  столбец
        /// </param>
        public virtual double M_(long X_I, long X_J)
        {
            double Result = 0;
            long cell_index = 0;
            // Only the column is checked here: a column outside 0..F_NColumns-1 returns 0 without
            // reading, and X_I goes straight into the index.
            if ((X_J < 0 || X_J >= ((C_Matrix) THIS.hard_link.Obj).F_NColumns))
            {
                return Result;
            }
            // Row-major index: cell (i, j) is item i*F_NColumns + j, so in a 3x3 matrix cell (1,
            // 2) is item 5.
            cell_index = X_I*((C_Matrix) THIS.hard_link.Obj).F_NColumns + X_J;
            Result = ((C_Matrix) THIS.hard_link.Obj).F_Items.get_real((int) cell_index);
            return Result;
        }

        /// <summary>  Занести значение в указанную ячейку
        /// </summary>
        /// <param name="X_I">  строка
        /// </param>
        /// <param name="X_J">  столбец
        /// </param>
        /// <param name="X_Value">  значение
        /// </param>
        public virtual void M_set_items(long X_I, long X_J, double X_Value)
        {
            long cell_index = 0;
            if ((X_J < 0 || X_J >= ((C_Matrix) THIS.hard_link.Obj).F_NColumns))
            {
                return;
            }
            // Uses the same row-major index as M_. The write goes through the object's write slot,
            // which for the NONE matrix is DummyObj_C_Matrix, and an out-of-range column is
            // ignored.
            cell_index = X_I*((C_Matrix) THIS.hard_link.Obj).F_NColumns + X_J;
            ((C_Matrix) THIS.hard_link.Obj.write).F_Items.set_real((int) cell_index, X_Value);
        }

        /// <summary>  Заносит вектор в строку матрицы
        /// </summary>
        /// <param name="X_R">  номер строки
        /// </param>
        /// <param name="X_V">  вектор
        /// </param>
        public virtual void M_Set_row(long X_R, AL4.Ref_obj X_V)
        {
            long col = 0;
            long first_col = 0;
            long col_end = ((C_Matrix) THIS.hard_link.Obj).F_NColumns - 1;
            col_end++;
            col = first_col;
            // Copies F_NColumns values, element col of X_V into column col of row X_R. It goes
            // through THIS.Do, so Noneclass overrides and the column check in M_set_items apply.
            for (; col < col_end; col++)
            {
                THIS.Do.M_set_items(X_R, col, ((C_Vector) X_V.Obj).Do.M_(col));
            }
        }

        public override void DESTRUCT()
        {
            // The finally block clears F_Items and calls base.DESTRUCT even if the try body
            // throws.
            try
            {
            }
            finally
            {
                THIS.F_Items.Clear();
                base.DESTRUCT();
            }
        }
    }

    /// <summary>  Матрица.
    /// </summary>
    public partial class C_Matrix: AL4_object
    {
        /// <summary>
        /// Cells in row-major order, F_NRows*F_NColumns of them after M_New_matrix. Null on
        /// instances from New_nofields, since only Do_init_fields_not_simple creates it.
        /// </summary>
        public DynAReal F_Items;
        public long F_NRows;
        public long F_NColumns;
        public static int First_localize_item_C_Matrix;
        public static C_Matrix NoneObj_C_Matrix;
        public static C_Matrix DummyObj_C_Matrix;

        /// <summary>
        /// Creates a 0x0 matrix with an empty F_Items; M_New_matrix is the way to get a sized,
        /// zero-filled one.
        /// </summary>
        public static new AL4.Ref_obj New()
        {
            C_Matrix matrix = new C_Matrix();
            matrix.hard_link = new AL4.Ref_obj(matrix, 0);
            matrix.weak_link = new AL4.Ref_obj(matrix, 1);
            matrix.Write = matrix;
            matrix.Do.This_obj = matrix.weak_link.Obj;
            Do_init_fields_simple(matrix);
            Do_init_fields_not_simple(matrix);
            return matrix.hard_link;
        }

        public static new void Do_init_fields_simple(C_Matrix Result)
        {
            Result.F_NRows = 0;
            Result.F_NColumns = 0;
        }

        public static new void Do_init_fields_not_simple(C_Matrix Result)
        {
            Result.F_Items = new DynAReal();
        }

        /// <summary>
        /// Skips the field initialisers, so F_Items stays null. init_class_C_Matrix uses it for the
        /// NONE and Dummy matrices, whose Noneclass methods never touch F_Items.
        /// </summary>
        public static new AL4.Ref_obj New_nofields()
        {
            C_Matrix matrix = new C_Matrix();
            matrix.hard_link = new AL4.Ref_obj(matrix, 2);
            matrix.weak_link = new AL4.Ref_obj(matrix, 1);
            matrix.Write = matrix;
            matrix.Do.This_obj = matrix.weak_link.Obj;
            return matrix.hard_link;
        }

        public static new AL4.Ref_obj New_owned(AL4.Ref_obj owner)
        {
            AL4.Ref_obj matrix_ref = New();
            matrix_ref.Obj.Owned_by(owner);
            return matrix_ref;
        }

        /// <summary>
        /// Must run before any code reads NoneObj_C_Matrix. The NONE matrix is flagged by
        /// Is_NONE_object and a hard-link Count of -1, and its writes go to DummyObj_C_Matrix. Both
        /// get a Noneclass_C_Matrix method set whose M_ returns 0 and whose writes do nothing.
        /// </summary>
        public static new void init_class_C_Matrix()
        {
            NoneObj_C_Matrix = (C_Matrix) New_nofields().Obj;
            NoneObj_C_Matrix.hard_link.Count = -1;
            NoneObj_C_Matrix.Is_NONE_object = true;
            DummyObj_C_Matrix = (C_Matrix) New_nofields().Obj;
            NoneObj_C_Matrix.write = DummyObj_C_Matrix;
            NoneObj_C_Matrix.DO = new Noneclass_C_Matrix(NoneObj_C_Matrix);
            DummyObj_C_Matrix.DO = new Noneclass_C_Matrix(DummyObj_C_Matrix);
        }

        public override AL4_object NONE_base_obj()
        {
            return null;
        }

        public override AL4.Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Matrix.hard_link;
        }

        public C_Matrix Write
        {
            get
            {
                return ((C_Matrix) write);
            }
            set
            {
                write = value;
            }
        }

        public new Methods_C_Matrix Do
        {
            get
            {
                return ((Methods_C_Matrix) DO);
            }
        }

        public C_Matrix()
        {
            DO = new Methods_C_Matrix(this);
        }

        public static FixAStr DATA;

        /// <summary>  Создает экземпляр матрицы с числом строк, равным
        /// X_Row, числом столбцов, равным X_Col и нулями в каждой ячейке
        /// </summary>
        public static AL4.Ref_obj M_New_matrix(long X_Row, long X_Col)
        {
            // Result starts as the NONE matrix and is replaced by a new object; both sizes go
            // through C_Sorting.M_Max1 with 1 before they are stored.
            AL4.Ref_obj Result = NoneObj_C_Matrix.hard_link;
            long cell = 0;
            try
            {
                Object_assign_hard(ref Result, New().Obj);
                ((C_Matrix) Result.Obj.write).F_NRows = C_Sorting.M_Max1(1, X_Row);
                ((C_Matrix) Result.Obj.write).F_NColumns = C_Sorting.M_Max1(1, X_Col);
                long first_cell = 1;
                // Appends one zero per cell, so a 2x3 matrix gets 6 zeros at indices 0 to 5.
                long cell_end = ((C_Matrix) Result.Obj).F_NRows*((C_Matrix) Result.Obj).F_NColumns;
                cell_end++;
                cell = first_cell;
                for (; cell < cell_end; cell++)
                {
                    ((C_Matrix) Result.Obj.write).F_Items.Add(0);
                }
                return Result;
            }
            catch (OutOfMemoryException exc)
            {
                AL4_system.Any_exception(exc);
                // On OutOfMemoryException the error is reported. At a recursion depth of 1 or
                // less, the NONE matrix is returned, whose reads give 0; deeper calls rethrow.
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return NoneObj_C_Matrix.hard_link;
            }
        }

        /// <summary>  Создает матрицу 3х3, поставив вектор X_A в строку 0, X_B - в строку 1,
        /// X_C - в строку 2
        /// </summary>
        public static AL4.Ref_obj M_New_matrix_3x3(AL4.Ref_obj X_A, AL4.Ref_obj X_B, AL4.Ref_obj X_C)
        {
            AL4.Ref_obj Result = NoneObj_C_Matrix.hard_link;
            Object_assign_hard(ref Result, M_New_matrix(3, 3).Obj);
            Result.Ref_dec_hard();
            ((C_Matrix) Result.Obj).Do.M_Set_row(0, X_A);
            ((C_Matrix) Result.Obj).Do.M_Set_row(1, X_B);
            ((C_Matrix) Result.Obj).Do.M_Set_row(2, X_C);
            return Result;
        }

        /// <summary>  Произведение вектора-строки на матрицу (получается вектор-строка)
        /// </summary>
        public static AL4.Ref_obj M__Multiply3(AL4.Ref_obj X_A, AL4.Ref_obj X_B)
        {
            AL4.Ref_obj Result = C_Vector.NoneObj_C_Vector.hard_link;
            long col = 0;
            double sum = 0;
            long row = 0;
            // The result's length is X_B's column count. Element col is the dot product of X_A
            // with column col of X_B, summed over X_A's element count. For A = [1, 2] and B = [[3,
            // 4], [5, 6]] the result is [13, 16].
            Object_assign_hard(ref Result, C_Vector.M_New_vector(((C_Matrix) X_B.Obj).F_NColumns).Obj);
            Result.Ref_dec_hard();
            long first_col = 0;
            long col_end = ((C_Matrix) X_B.Obj).F_NColumns - 1;
            col_end++;
            col = first_col;
            for (; col < col_end; col++)
            {
                sum = 0;
                long first_row = 0;
                long row_end = ((C_Vector) X_A.Obj).Do.M_Count() - 1;
                row_end++;
                row = first_row;
                for (; row < row_end; row++)
                {
                    sum += ((C_Vector) X_A.Obj).Do.M_(row)*((C_Matrix) X_B.Obj).Do.M_(row, col);
                }
                ((C_Vector) Result.Obj).Do.M_set_item(col, sum);
            }
            return Result;
        }

        /// <summary>  Произведение матриц
        /// </summary>
        public static AL4.Ref_obj M__Multiply4(AL4.Ref_obj X_A, AL4.Ref_obj X_B)
        {
            AL4.Ref_obj Result = NoneObj_C_Matrix.hard_link;
            long row = 0;
            long col = 0;
            double sum = 0;
            long inner = 0;
            // The result has X_A's rows and X_B's columns, and cell (row, col) sums A(row, k)*B(k,
            // col) over X_A's columns. [[1, 2], [3, 4]] times [[5, 6], [7, 8]] gives [[19, 22],
            // [43, 50]].
            Object_assign_hard(ref Result,
                M_New_matrix(((C_Matrix) X_A.Obj).F_NRows, ((C_Matrix) X_B.Obj).F_NColumns).Obj);
            Result.Ref_dec_hard();
            long first_row = 0;
            long row_end = ((C_Matrix) X_A.Obj).F_NRows - 1;
            row_end++;
            row = first_row;
            for (; row < row_end; row++)
            {
                long first_col = 0;
                long col_end = ((C_Matrix) X_B.Obj).F_NColumns - 1;
                col_end++;
                col = first_col;
                for (; col < col_end; col++)
                {
                    sum = 0;
                    long first_inner = 0;
                    long inner_end = ((C_Matrix) X_A.Obj).F_NColumns - 1;
                    inner_end++;
                    inner = first_inner;
                    for (; inner < inner_end; inner++)
                    {
                        sum += ((C_Matrix) X_A.Obj).Do.M_(row, inner)*((C_Matrix) X_B.Obj).Do.M_(inner, col);
                    }
                    ((C_Matrix) Result.Obj).Do.M_set_items(row, col, sum);
                }
            }
            return Result;
        }

        /// <summary>
        /// Runs once before the type is first used; it fills DATA but does not create the NONE
        /// matrix.
        /// </summary>
        static C_Matrix()
        {
            First_localize_item_C_Matrix = 0;
            string[] data_strings = new string[1];
            data_strings[0] = "";
            DATA = new FixAStr(data_strings);
        }
    }

    /// <summary>
    /// Method set for the NONE and Dummy matrices: reads return 0, and writes, row copies and Erase
    /// do nothing. Code holding the NONE matrix therefore runs without touching F_Items, which is
    /// null on these instances.
    /// </summary>
    public class Noneclass_C_Matrix: Methods_C_Matrix
    {
        public Noneclass_C_Matrix(C_Matrix obj_this):  base(obj_this)
        {
        }

        public override void Erase()
        {
        }

        public override double M_(long X_I, long X_J)
        {
            return 0;
        }

        public override void M_set_items(long X_I, long X_J, double X_Value)
        {
        }

        public override void M_Set_row(long X_R, AL4.Ref_obj X_V)
        {
        }
    }
}
