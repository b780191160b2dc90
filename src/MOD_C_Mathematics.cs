/*
 * Provides static number helpers for AL4 programs: squares, powers, roots, trigonometry, sign and
 * absolute value, rounding, tolerant comparison, and conversion between doubles and decimal text.
 * Methods_C_Mathematics and C_Mathematics follow the AL4 object pattern. New creates an object
 * with a hard and a weak link and points its method set at it, and init_class_C_Mathematics builds
 * the shared NONE and Dummy instances that THIS falls back to when no object is bound. The math
 * methods are static and keep no state; M_sqrt and the trigonometric ones report any exception
 * through AL4_system.Any_exception and return NaN. M_S_float rounds digits on the text itself and
 * carries through M_increment, and M_Near builds on M_abs and M_Is_NAN.
 */
using System;
using AL4;

namespace EvviTor
{
    /// <summary>  Математические функции для AL4-программ. Переход на .NET.
    /// </summary>
    public class Methods_C_Mathematics: Methods_AL4_object
    {
        /// <summary>
        /// Returns the bound object, or the shared NONE object when none is bound, so callers get a
        /// C_Mathematics instance once init_class_C_Mathematics has run.
        /// </summary>
        public C_Mathematics THIS
        {
            get
            {
                if (This_obj == null)
                {
                    return C_Mathematics.NoneObj_C_Mathematics;
                }
                else
                {
                    return (C_Mathematics) This_obj;
                }
            }
        }

        /// <summary>
        /// Binds this method set to obj_this; the C_Mathematics constructor creates one this way
        /// for each new object.
        /// </summary>
        public Methods_C_Mathematics(C_Mathematics obj_this)
        {
            This_obj = obj_this;
        }
        public Methods_C_Mathematics()
        {
        }
    }

    /// <summary>  Математические функции для AL4-программ. Переход на .NET.
    /// </summary>
    public partial class C_Mathematics: AL4_object
    {
        public static int First_localize_item_C_Mathematics;
        /// <summary>
        /// Shared placeholder instance; null until init_class_C_Mathematics runs.
        /// </summary>
        public static C_Mathematics NoneObj_C_Mathematics;
        /// <summary>
        /// Write target of the NONE object, so writes aimed at the NONE object land here instead.
        /// </summary>
        public static C_Mathematics DummyObj_C_Mathematics;

        /// <summary>
        /// Builds a fully initialised object. The hard link is what the caller gets back, the weak
        /// link's object becomes the method set's This_obj, and Write points at the object itself
        /// so writes go to it directly. The field initialisers run last, after the links exist.
        /// </summary>
        public static new AL4.Ref_obj New()
        {
            C_Mathematics a_1 = new C_Mathematics();
            a_1.hard_link = new AL4.Ref_obj(a_1, 0);
            a_1.weak_link = new AL4.Ref_obj(a_1, 1);
            a_1.Write = a_1;
            a_1.Do.This_obj = a_1.weak_link.Obj;
            Do_init_fields_simple(a_1);
            Do_init_fields_not_simple(a_1);
            return a_1.hard_link;
        }

        /// <summary>
        /// Empty because C_Mathematics has no instance fields; New still calls both initialisers.
        /// </summary>
        public static new void Do_init_fields_simple(C_Mathematics Result)
        {
        }

        public static new void Do_init_fields_not_simple(C_Mathematics Result)
        {
        }

        /// <summary>
        /// Same wiring as New, but the hard link is built with 2 instead of 0 and no field
        /// initialisers run; init_class_C_Mathematics uses it for the NONE and Dummy instances.
        /// </summary>
        public static new AL4.Ref_obj New_nofields()
        {
            C_Mathematics a_2 = new C_Mathematics();
            a_2.hard_link = new AL4.Ref_obj(a_2, 2);
            a_2.weak_link = new AL4.Ref_obj(a_2, 1);
            a_2.Write = a_2;
            a_2.Do.This_obj = a_2.weak_link.Obj;
            return a_2.hard_link;
        }

        /// <summary>
        /// Creates the object through New, records owner through Owned_by, and returns the same
        /// hard link.
        /// </summary>
        public static new AL4.Ref_obj New_owned(AL4.Ref_obj owner)
        {
            AL4.Ref_obj a_3 = New();
            a_3.Obj.Owned_by(owner);
            return a_3;
        }

        /// <summary>
        /// Must run before THIS, NONE_obj_instance or any other read of NoneObj_C_Mathematics,
        /// because both statics are null until here. The NONE object is flagged by Is_NONE_object
        /// and a hard-link Count of -1, and its write slot points at the Dummy instance. Both
        /// instances get a Noneclass_C_Mathematics method set whose Erase does nothing.
        /// </summary>
        public static new void init_class_C_Mathematics()
        {
            NoneObj_C_Mathematics = (C_Mathematics) New_nofields().Obj;
            NoneObj_C_Mathematics.hard_link.Count = -1;
            NoneObj_C_Mathematics.Is_NONE_object = true;
            DummyObj_C_Mathematics = (C_Mathematics) New_nofields().Obj;
            NoneObj_C_Mathematics.write = DummyObj_C_Mathematics;
            NoneObj_C_Mathematics.DO = new Noneclass_C_Mathematics(NoneObj_C_Mathematics);
            DummyObj_C_Mathematics.DO = new Noneclass_C_Mathematics(DummyObj_C_Mathematics);
        }

        public override AL4_object NONE_base_obj()
        {
            return null;
        }

        /// <summary>
        /// Reads NoneObj_C_Mathematics, so it only works after init_class_C_Mathematics.
        /// </summary>
        public override AL4.Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Mathematics.hard_link;
        }

        /// <summary>
        /// Filled once by the static constructor with a one-element string table.
        /// </summary>
        public static FixAStr DATA;
        /// <summary>
        /// Typed view of the base write slot. For an object made by New it is the object itself;
        /// for the NONE object it is DummyObj_C_Mathematics.
        /// </summary>
        public C_Mathematics Write
        {
            get
            {
                return ((C_Mathematics) write);
            }
            set
            {
                write = value;
            }
        }

        /// <summary>
        /// Typed view of DO. The constructor stores a Methods_C_Mathematics there and
        /// init_class_C_Mathematics a Noneclass_C_Mathematics, and both pass this cast.
        /// </summary>
        public new Methods_C_Mathematics Do
        {
            get
            {
                return ((Methods_C_Mathematics) DO);
            }
        }

        public C_Mathematics()
        {
            // Each instance gets its own method set bound to itself; New then rebinds This_obj to
            // the weak link's object.
            DO = new Methods_C_Mathematics(this);
        }

        /// <summary>  Квадрат числа
        /// </summary>
        public static double M_Square(double X_V)
        {
            double Result = 0;
            // Overflows to positive infinity for magnitudes above about 1.34e154, and gives NaN
            // for NaN input.
            Result = X_V*X_V;
            return Result;
        }

        /// <summary>  Возведение в степень
        /// </summary>
        public static double M_Pow(double X_B, double X_Exp)
        {
            double Result = 0;
            // Plain Math.Pow with no exception handling. M_Real uses it to apply the decimal
            // exponent, for example M_Pow(10, -3) for 1e-3.
            Result = Math.Pow(X_B, X_Exp);
            return Result;
        }

        /// <summary>  Квадратный корень
        /// </summary>
        public static double M_sqrt(double X_X)
        {
            double Result = 0;
            try
            {
                // Math.Sqrt returns NaN for negative input instead of throwing, so M_sqrt(-4) is
                // NaN without entering the catch. The catch only covers an exception, which is
                // reported before NaN is returned.
                Result = Math.Sqrt(X_X);
            }
            catch (Exception exc5)
            {
                AL4_system.Any_exception(exc5);
                Result = double.NaN;
            }
            return Result;
        }

        /// <summary>  "Это не число"
        /// </summary>
        /// <param name="X_V">  значение для проверки
        /// </param>
        public static bool M_Is_NAN(double X_V)
        {
            bool Result = false;
            // double.IsNaN is needed because NaN == NaN is false, so a plain comparison cannot
            // detect NaN.
            Result = double.IsNaN(X_V);
            return Result;
        }

        /// <summary>  Модуль от числа
        /// </summary>
        public static double M_abs(double X_X)
        {
            double Result = 0;
            // NaN is returned unchanged before the sign test; M_Near calls this only after
            // filtering NaN out.
            if (M_Is_NAN(X_X))
            {
                Result = X_X;
                return Result;
            }
            if (X_X >= 0)
            {
                Result = X_X;
            }
            else
            {
                Result = -X_X;
            }
            return Result;
        }

        /// <summary>Модуль
        /// </summary>
        public static long M_Absolute_number(long X_X)
        {
            long Result = 0;
            if (X_X >= 0)
            {
                Result = X_X;
            }
            else
            {
                Result = -X_X;
            }
            return Result;
        }

        /// <summary>Знак числа
        /// </summary>
        public static long M_sign(double X_X)
        {
            // Gives -1, 0 or 1 as a long; NaN fails both comparisons and so yields 0, as does
            // -0.0.
            long Result = 0;
            if (X_X < 0)
            {
                Result = -1;
                return Result;
            }
            if (X_X > 0)
            {
                Result = 1;
            }
            return Result;
        }

        /// <summary>Знак числа
        /// </summary>
        public static long M_Sign_of_number(long X_X)
        {
            // Integer counterpart of M_sign: -7 gives -1, 0 gives 0, 42 gives 1.
            long Result = 0;
            if (X_X < 0)
            {
                Result = -1;
                return Result;
            }
            if (X_X > 0)
            {
                Result = 1;
            }
            return Result;
        }

        /// <summary>Округление вещественного числа до ближайшего целого
        /// </summary>
        public static double M_Round(double X_X)
        {
            double Result = 0;
            // Math.Round without a mode rounds halves to the even neighbour: 2.5 gives 2, 3.5
            // gives 4, -2.5 gives -2.
            Result = Math.Round(X_X);
            return Result;
        }

        /// <summary>Сравнение вещественного числа
        /// </summary>
        /// <param name="X_X">  первое число
        /// </param>
        /// <param name="X_C">  второе число
        /// </param>
        /// <returns> "X_X B пределах погрешности около X_C"
        /// </returns>
        public static bool M_Near(double X_X, double X_C)
        {
            bool Result = false;
            double tolerance = 0;
            double tolerance_c = 0;
            // NaN is never near anything, not even another NaN, so the method returns false at
            // once.
            if ((M_Is_NAN(X_X) || M_Is_NAN(X_C)))
            {
                return Result;
            }
            // Relative tolerance of one billionth of the smaller of the two magnitudes. For 1000
            // and 1000.0000005 it is 1e-6, and the difference 5e-7 lies inside it, so the result
            // is true.
            tolerance = M_abs(X_X)*1e-9;
            tolerance_c = M_abs(X_C)*1e-9;
            if (tolerance > tolerance_c)
            {
                tolerance = tolerance_c;
            }
            // When the smaller magnitude is at most 1e-6, the relative tolerance (then at most
            // 1e-15) is replaced by a fixed 1e-11, so values near zero can still match. M_Near(0,
            // 5e-12) is true and M_Near(0, 2e-11) is false.
            if (tolerance*1e+6 <= 1e-9)
            {
                tolerance = 1e-11;
            }
            // The comparison is strict, so a difference exactly equal to the tolerance does not
            // count as near.
            Result = M_abs(X_X - X_C) < tolerance;
            return Result;
        }

        /// <summary>Число ПИ (3,14...)
        /// </summary>
        public static double M_pi()
        {
            double Result = 0;
            Result = Math.PI;
            return Result;
        }

        /// <summary>Синус
        /// </summary>
        public static double M_sin(double X_X)
        {
            double Result = 0;
            // Math.Sin gives NaN for infinite or NaN input rather than throwing. The catch reports
            // any exception that does occur through AL4_system.Any_exception and returns NaN.
            try
            {
                Result = Math.Sin(X_X);
            }
            catch (Exception exc5)
            {
                AL4_system.Any_exception(exc5);
                Result = double.NaN;
            }
            return Result;
        }

        /// <summary>Косинус
        /// </summary>
        public static double M_cos(double X_X)
        {
            double Result = 0;
            // Same handling as M_sin: any exception is reported and becomes NaN.
            try
            {
                Result = Math.Cos(X_X);
            }
            catch (Exception exc5)
            {
                AL4_system.Any_exception(exc5);
                Result = double.NaN;
            }
            return Result;
        }

        /// <summary>Обратная функция от косинуса
        /// </summary>
        public static double M_acos(double X_X)
        {
            double Result = 0;
            try
            {
                // Math.Acos returns NaN for input outside -1..1, so M_acos(1.5) is NaN. Otherwise
                // the result is in radians, from 0 to pi.
                Result = Math.Acos(X_X);
            }
            catch (Exception exc5)
            {
                AL4_system.Any_exception(exc5);
                Result = double.NaN;
            }
            return Result;
        }

        /// <summary>Arctan
        /// </summary>
        public static double M_atan2(double X_Y, double X_X)
        {
            double Result = 0;
            try
            {
                // X_Y comes first, as in Math.Atan2. The angle in radians lies from -pi to pi and
                // takes its quadrant from both signs, so M_atan2(1, -1) is 3*pi/4.
                Result = Math.Atan2(X_Y, X_X);
            }
            catch (Exception exc5)
            {
                AL4_system.Any_exception(exc5);
                Result = double.NaN;
            }
            return Result;
        }

        /// <summary>Преобразует строку, содержащую вещественное число
        /// в это число
        /// </summary>
        /// <param name="X_S">Cтрока для перевода.
        /// </param>
        public static double M_Real(string X_S)
        {
            // Parses decimal text by hand in three stages: an optional leading sign with integer
            // digits, a fraction after '.', and an exponent after 'e' or 'E'. In the first two
            // stages '_' is skipped as a separator. The first unexpected character ends parsing
            // with the value read so far, so "12x" gives 12. For "-12.5e2" the integer stage reads
            // 12 and stops at '.', the fraction adds 0.5, the exponent stage reads 2, and the
            // result is -12.5*100 = -1250.
            double Result = 0;
            long sign_factor = 0;
            long i = 0;
            long stopped = 0;
            long stop_char_pos = 0;
            double place_value = 0;
            double exponent = 0;
            sign_factor = 1;
            long int_part_start = 0;
            long int_part_limit = X_S.Length - 1;
            int_part_limit++;
            i = int_part_start;
            int int_part_case;
            string int_part_symbol;
            long fraction_start, fraction_limit;
            int rest_case;
            string fraction_symbol;
            int exp_sign_case;
            string exp_sign_symbol;
            // Integer part. It stops at the first '.', 'e' or 'E' and records that position in
            // stop_char_pos. If no such character occurs, stop_char_pos stays 0.
            for (; i < int_part_limit; i++)
            {
                int_part_case = -1;
                int_part_symbol = AL4_system.Single_symbol(X_S, (int) i);
                // Appending "\0" gives the switch a character even if Single_symbol returns an
                // empty string; the string comparison inside each case then confirms a
                // one-character match.
                switch ((int_part_symbol + "\0")[0])
                {
                    case '-':
                        if (int_part_symbol == "-")
                        {
                            int_part_case = 0;
                        }
                        break;
                    case '+':
                        if (int_part_symbol == "+")
                        {
                            int_part_case = 1;
                        }
                        break;
                    case '_':
                        if (int_part_symbol == "_")
                        {
                            int_part_case = 2;
                        }
                        break;
                    case '0':
                        if (int_part_symbol == "0")
                        {
                            int_part_case = 3;
                        }
                        break;
                    case '1':
                        if (int_part_symbol == "1")
                        {
                            int_part_case = 3;
                        }
                        break;
                    case '2':
                        if (int_part_symbol == "2")
                        {
                            int_part_case = 3;
                        }
                        break;
                    case '3':
                        if (int_part_symbol == "3")
                        {
                            int_part_case = 3;
                        }
                        break;
                    case '4':
                        if (int_part_symbol == "4")
                        {
                            int_part_case = 3;
                        }
                        break;
                    case '5':
                        if (int_part_symbol == "5")
                        {
                            int_part_case = 3;
                        }
                        break;
                    case '6':
                        if (int_part_symbol == "6")
                        {
                            int_part_case = 3;
                        }
                        break;
                    case '7':
                        if (int_part_symbol == "7")
                        {
                            int_part_case = 3;
                        }
                        break;
                    case '8':
                        if (int_part_symbol == "8")
                        {
                            int_part_case = 3;
                        }
                        break;
                    case '9':
                        if (int_part_symbol == "9")
                        {
                            int_part_case = 3;
                        }
                        break;
                    case '.':
                        if (int_part_symbol == ".")
                        {
                            int_part_case = 4;
                        }
                        break;
                    case 'e':
                        if (int_part_symbol == "e")
                        {
                            int_part_case = 4;
                        }
                        break;
                    case 'E':
                        if (int_part_symbol == "E")
                        {
                            int_part_case = 4;
                        }
                        break;
                    // These cases leave int_part_case at -1, so ',', '/', ':' through '@' and 'A'
                    // through 'D' end parsing just like any character with no case.
                    case ',':
                        break;
                    case '/':
                        break;
                    case ':':
                        break;
                    case ';':
                        break;
                    case '<':
                        break;
                    case '=':
                        break;
                    case '>':
                        break;
                    case '?':
                        break;
                    case '@':
                        break;
                    case 'A':
                        break;
                    case 'B':
                        break;
                    case 'C':
                        break;
                    case 'D':
                        break;
                }
                // Case codes: 0 minus, 1 plus, 2 underscore, 3 digit, 4 stop character. The value
                // -1 falls to default.
                switch (int_part_case)
                {
                    case 2:
                        break;
                    case 0:
                        // A sign is accepted only at position 0; a later '-' or '+' returns the
                        // digits read so far, so "5-3" gives 5.
                        if (i > 0)
                        {
                            return Result;
                        }
                        sign_factor = -1;
                        break;
                    case 1:
                        if (i > 0)
                        {
                            return Result;
                        }
                        break;
                    case 3:
                        // The digit value is its character code minus the code of "0", so "347"
                        // builds 3, then 34, then 347.
                        Result = Result*10 + C_String_functions.M_Ord(AL4_system.Single_symbol(X_S, (int) i)) -
                                 C_String_functions.M_Ord("0");
                        break;
                    case 4:
                        // Records where the integer part ended; the tests after the loop look at
                        // the character there to decide whether a fraction or an exponent follows.
                        stop_char_pos = i;
                        stopped = 1;
                        break;
                    default:
                        // Any other character ends the number: the sign is applied and the value
                        // returned, skipping the fraction and exponent stages.
                        Result *= sign_factor;
                        return Result;
                }
                if (stopped != 0)
                {
                    break;
                }
            }
            // place_value holds the place value of the next fraction digit: 0.1, then 0.01, and so on.
            place_value = 1;
            stopped = 0;
            // If no stop character was met, stop_char_pos is still 0, and position 0 holds a
            // digit, sign or '_' because every other character returned earlier. In that case
            // neither this test nor the exponent test below fires.
            if (".".Equals(AL4_system.Single_symbol(X_S, (int) stop_char_pos)))
            {
                fraction_start = stop_char_pos + 1;
                fraction_limit = X_S.Length - 1;
                fraction_limit++;
                i = fraction_start;
                for (; i < fraction_limit; i++)
                {
                    rest_case = -1;
                    fraction_symbol = AL4_system.Single_symbol(X_S, (int) i);
                    switch ((fraction_symbol + "\0")[0])
                    {
                        case '_':
                            if (fraction_symbol == "_")
                            {
                                rest_case = 0;
                            }
                            break;
                        case '0':
                            if (fraction_symbol == "0")
                            {
                                rest_case = 1;
                            }
                            break;
                        case '1':
                            if (fraction_symbol == "1")
                            {
                                rest_case = 1;
                            }
                            break;
                        case '2':
                            if (fraction_symbol == "2")
                            {
                                rest_case = 1;
                            }
                            break;
                        case '3':
                            if (fraction_symbol == "3")
                            {
                                rest_case = 1;
                            }
                            break;
                        case '4':
                            if (fraction_symbol == "4")
                            {
                                rest_case = 1;
                            }
                            break;
                        case '5':
                            if (fraction_symbol == "5")
                            {
                                rest_case = 1;
                            }
                            break;
                        case '6':
                            if (fraction_symbol == "6")
                            {
                                rest_case = 1;
                            }
                            break;
                        case '7':
                            if (fraction_symbol == "7")
                            {
                                rest_case = 1;
                            }
                            break;
                        case '8':
                            if (fraction_symbol == "8")
                            {
                                rest_case = 1;
                            }
                            break;
                        case '9':
                            if (fraction_symbol == "9")
                            {
                                rest_case = 1;
                            }
                            break;
                        case 'e':
                            if (fraction_symbol == "e")
                            {
                                rest_case = 2;
                            }
                            break;
                        case 'E':
                            if (fraction_symbol == "E")
                            {
                                rest_case = 2;
                            }
                            break;
                    }
                    // In the fraction '_' is skipped, a digit is added at the current place value,
                    // and 'e' or 'E' ends the fraction. A sign or any other character returns the
                    // signed value without applying an exponent.
                    switch (rest_case)
                    {
                        case 0:
                            break;
                        case 1:
                            place_value *= 0.1;
                            Result += place_value*(C_String_functions.M_Ord(AL4_system.Single_symbol(X_S, (int) i)) -
                                              C_String_functions.M_Ord("0"));
                            break;
                        case 2:
                            // Moves stop_char_pos onto the 'e' so the exponent test finds it. If
                            // the fraction runs to the end of the string, stop_char_pos stays on
                            // the '.' and no exponent is applied.
                            stop_char_pos = i;
                            stopped = 1;
                            break;
                        default:
                            Result *= sign_factor;
                            return Result;
                    }
                    if (stopped != 0)
                    {
                        break;
                    }
                }
            }
            // Runs when stop_char_pos marks an 'e' or 'E', whether the integer stage stopped there
            // (as in "3e5") or the fraction stage did. The Length check matters because IndexOf
            // with an empty string returns 0, which would otherwise count as a match.
            if (AL4_system.Single_symbol(X_S, (int) stop_char_pos).Length > 0 &&
                "eE".IndexOf(AL4_system.Single_symbol(X_S, (int) stop_char_pos)) >= 0)
            {
                rest_case = -1;
                exp_sign_case = -1;
                // The character right after 'e' may be a sign. With a sign the exponent digits
                // start two places after 'e'; without one they start right after it.
                exp_sign_symbol = AL4_system.Single_symbol(X_S, (int) (stop_char_pos + 1));
                switch ((exp_sign_symbol + "\0")[0])
                {
                    case '-':
                        if (exp_sign_symbol == "-")
                        {
                            rest_case = 0;
                        }
                        break;
                    case '+':
                        if (exp_sign_symbol == "+")
                        {
                            rest_case = 1;
                        }
                        break;
                }
                if (rest_case == 0 || rest_case == 1)
                {
                    exp_sign_case = rest_case;
                }
                switch (exp_sign_case)
                {
                    case 0:
                        // For "1.5e-3", stop_char_pos is 3, the '-' is at 4 and the digits "3"
                        // start at 5, so the exponent is -3 and 1.5 becomes 0.0015.
                        exponent = -AL4_system.Int(AL4_system.Substring(X_S, (int) (stop_char_pos + 2), X_S.Length - 1));
                        break;
                    case 1:
                        exponent = AL4_system.Int(AL4_system.Substring(X_S, (int) (stop_char_pos + 2), X_S.Length - 1));
                        break;
                    default:
                        exponent = AL4_system.Int(AL4_system.Substring(X_S, (int) (stop_char_pos + 1), X_S.Length - 1));
                        break;
                }
                Result *= M_Pow(10, exponent);
            }
            // The sign recorded at position 0 is applied once, after the digits, fraction and
            // exponent have been combined.
            Result *= sign_factor;
            return Result;
        }

        /// <summary>Перевод вещественного числа в строку
        /// </summary>
        /// <param name="X_R">  число для перевода
        /// </param>
        /// <param name="X_Decimal_digits">  количество цифр после запятой.
        /// X_Decimal_digits<0: максимально возможное
        /// </param>
        public static string M_S_float(double X_R, long X_Decimal_digits)
        {
            // Formats a double as fixed-point text with digit_count digits after the point,
            // working on the output of AL4_system.Str instead of rounding the number. Exponent
            // notation is expanded into plain digits, missing fraction digits are padded with
            // zeros, and extra ones are cut by rounding on the text, with carries made by
            // M_increment. A negative X_Decimal_digits supplies its magnitude as the count.
            string Result = "";
            long digit_count = 0;
            string sign_prefix = "";
            long pos = 0;
            long exponent = 0;
            long fraction_digits = 0;
            long j = 0;
            // Uppercasing turns an exponent 'e' into 'E', and replacing ',' with '.' normalises a
            // decimal comma, so the steps below only look for "E" and ".".
            Result = C_String_functions.M_Replace(C_String_functions.M_Upper(AL4_system.Str(X_R)), ",", ".");
            digit_count = X_Decimal_digits;
            // X_Decimal_digits of -3 gives a count of 3; the sign of X_Decimal_digits matters
            // again only in the tie rule at the end.
            if (digit_count < 0)
            {
                digit_count = -digit_count;
            }
            int sign_case;
            string first_symbol;
            long exp_zeros_start, exp_zeros_limit, lead_zeros_start;
            long zeros_limit, tail_zeros_start;
            sign_case = -1;
            first_symbol = AL4_system.Single_symbol(Result, 0);
            // The sign is removed and kept in sign_prefix so the digit work below sees only the unsigned
            // text. It is put back in front of the final result.
            switch ((first_symbol + "\0")[0])
            {
                case '+':
                    if (first_symbol == "+")
                    {
                        sign_case = 0;
                    }
                    break;
                case '-':
                    if (first_symbol == "-")
                    {
                        sign_case = 1;
                    }
                    break;
            }
            switch (sign_case)
            {
                case 0:
                    Result = AL4_system.Substring(Result, 1, Result.Length - 1);
                    break;
                case 1:
                    Result = AL4_system.Substring(Result, 1, Result.Length - 1);
                    sign_prefix = "-";
                    break;
            }
            if ("E".Length > 0 && Result.IndexOf("E") >= 0)
            {
                // Splits mantissa from exponent: the exponent is the integer after 'E', and Result
                // keeps only the text before it.
                pos = Result.IndexOf("E");
                exponent = AL4_system.Int(AL4_system.Substring(Result, (int) (pos + 1), Result.Length - 1));
                Result = AL4_system.Substring(Result, 0, (int) (pos - 1));
                // Removing the point turns the mantissa into an integer string, and the exponent
                // is lowered by the number of digits that were after the point, so the value stays
                // the same: "1.5E+20" becomes "15" with exponent 19.
                if (exponent != 0 && ".".Length > 0 && Result.IndexOf(".") >= 0)
                {
                    pos = Result.IndexOf(".");
                    fraction_digits = Result.Length - pos - 1;
                    Result = C_String_functions.M_Replace(Result, ".", "");
                    exponent -= fraction_digits;
                }
                // A positive exponent is turned into trailing zeros, with digit_count extra zeros so the
                // rounding stage has digits to cut. exponent then places the point digit_count digits
                // from the end.
                if (exponent > 0)
                {
                    exp_zeros_start = 1;
                    // For "15" with exponent 19 and 2 digits, 21 zeros are appended, and the point
                    // later goes before the last two, giving 150000000000000000000.00.
                    exp_zeros_limit = exponent + digit_count;
                    exp_zeros_limit++;
                    j = exp_zeros_start;
                    for (; j < exp_zeros_limit; j++)
                    {
                        Result += "0";
                    }
                    exponent = -digit_count;
                }
                // A negative exponent larger than the digit string needs leading zeros. The loop
                // pads until the string is one longer than -exponent, which leaves one zero before
                // the point: "15" with exponent -6 becomes "0000015" and then "0.000015".
                if (exponent < 0 && -exponent > Result.Length)
                {
                    lead_zeros_start = Result.Length;
                    zeros_limit = -exponent;
                    zeros_limit++;
                    j = lead_zeros_start;
                    for (; j < zeros_limit; j++)
                    {
                        Result = "0" + Result;
                    }
                }
                fraction_digits = -exponent;
                // pos is where the point goes, fraction_digits (that is, -exponent) characters
                // from the end.
                pos = Result.Length - fraction_digits;
                Result = AL4_system.Substring(Result, 0, (int) (pos - 1)) + "." +
                         AL4_system.Substring(Result, (int) pos, Result.Length - 1);
            }
            // A point at the very start gets a leading "0", so ".5" reads "0.5".
            if (".".Equals(AL4_system.Single_symbol(Result, 0)))
            {
                Result = "0" + Result;
            }
            pos = Result.IndexOf(".");
            // Integer text gets a point at its end so that the digit counting below works the same
            // way; pos is then the index of that point.
            if (pos < 0)
            {
                pos = Result.Length;
                Result = Result + ".";
            }
            fraction_digits = Result.Length - pos - 1;
            // When there are no more fraction digits than asked for, they are padded with zeros up
            // to digit_count and the result is returned. A point with nothing after it is removed,
            // so text "7" with 0 digits gives "7" and "2.5" with 3 digits gives "2.500".
            if (digit_count >= fraction_digits)
            {
                tail_zeros_start = fraction_digits + 1;
                zeros_limit = digit_count;
                zeros_limit++;
                j = tail_zeros_start;
                for (; j < zeros_limit; j++)
                {
                    Result += "0";
                }
                Result = sign_prefix + Result;
                if (".".Equals(AL4_system.Single_symbol(Result, Result.Length - 1)))
                {
                    Result = AL4_system.Substring(Result, 0, Result.Length - 1 - 1);
                }
                return Result;
            }
            // pos is the index of the last kept digit. For "3.14159" with 2 digits: pos = 7-5+2-1
            // = 3, the next digit is '1', and the result is cut to "3.14".
            if (digit_count == 0)
            {
                // With no digits to keep, the point is removed first so that pos, computed below,
                // lands on the last integer digit: "2.7" becomes "27" and pos is 0.
                Result = AL4_system.Substring(Result, 0, (int) (pos - 1)) +
                         AL4_system.Substring(Result, (int) (pos + 1), Result.Length - 1);
            }
            pos = Result.Length - fraction_digits + digit_count - 1;
            // If the first dropped digit is 0 to 4, the text is cut after pos: "2.34" to 1 digit
            // gives "2.3".
            if (AL4_system.Single_symbol(Result, (int) (pos + 1)).Length > 0 &&
                "01234".IndexOf(AL4_system.Single_symbol(Result, (int) (pos + 1))) >= 0)
            {
                Result = sign_prefix + AL4_system.Substring(Result, 0, (int) pos);
                return Result;
            }
            // If the first dropped digit is 6 to 9, the kept part is rounded up through
            // M_increment: "2.7" with 0 digits gives "3".
            if (AL4_system.Single_symbol(Result, (int) (pos + 1)).Length > 0 &&
                "6789".IndexOf(AL4_system.Single_symbol(Result, (int) (pos + 1))) >= 0)
            {
                Result = sign_prefix + M_increment(AL4_system.Substring(Result, 0, (int) pos));
                return Result;
            }
            // The cut digit is exactly 5. With a non-negative digit count, rounding goes up if any
            // later digit is nonzero, and an exact half goes to the even neighbour. With a
            // negative count, it goes up if the digit after it is 5 or more; if there is no digit
            // after it, the value is truncated.
            if (X_Decimal_digits >= 0)
            {
                // With 0 digits, "2.5" gives "2" (even, nothing after the 5), "3.5" gives "4"
                // (odd), and "2.51" gives "3" (a nonzero digit follows).
                if (Result.IndexOfAny("123456789".ToCharArray(), (int) (pos + 2)) >= 0 ||
                    (AL4_system.Single_symbol(Result, (int) pos).Length > 0 &&
                     "13579".IndexOf(AL4_system.Single_symbol(Result, (int) pos)) >= 0))
                {
                    Result = sign_prefix + M_increment(AL4_system.Substring(Result, 0, (int) pos));
                }
                else
                {
                    Result = sign_prefix + AL4_system.Substring(Result, 0, (int) pos);
                }
            }
            else if (AL4_system.Single_symbol(Result, (int) (pos + 2)).Length > 0 &&
                     "56789".IndexOf(AL4_system.Single_symbol(Result, (int) (pos + 2))) >= 0)
            {
                Result = sign_prefix + M_increment(AL4_system.Substring(Result, 0, (int) pos));
            }
            else
            {
                Result = sign_prefix + AL4_system.Substring(Result, 0, (int) pos);
            }
            return Result;
        }

        /// <summary>Прибавляет единицу к строке
        /// </summary>
        public static string M_increment(string X_S)
        {
            // Adds one to the last digit of a decimal string, skipping the point and carrying
            // leftward: "3.14" gives "3.15" and "9.99" gives "10.00". A digit 0 to 8 is replaced
            // by the next character code and the walk ends. Any other character, '9' included,
            // becomes '0' and the carry moves on. If the carry passes the first character, "1" is
            // prepended, so an empty string gives "1". M_S_float passes unsigned text, so a sign
            // never takes part.
            string Result = "";
            long i = 0;
            Result = X_S;
            long last_index = Result.Length - 1;
            long before_first = 0;
            // before_first is -1, so the loop visits every index down to 0.
            before_first--;
            i = last_index;
            int point_case;
            string symbol;
            int digit_case;
            string digit_symbol;
            for (; i > before_first; i--)
            {
                point_case = -1;
                symbol = AL4_system.Single_symbol(Result, (int) i);
                switch ((symbol + "\0")[0])
                {
                    case '.':
                        if (symbol == ".")
                        {
                            point_case = 0;
                        }
                        break;
                }
                switch (point_case)
                {
                    case 0:
                        break;
                    default:
                        digit_case = -1;
                        digit_symbol = AL4_system.Single_symbol(Result, (int) i);
                        switch ((digit_symbol + "\0")[0])
                        {
                            case '0':
                                if (digit_symbol == "0")
                                {
                                    digit_case = 0;
                                }
                                break;
                            case '1':
                                if (digit_symbol == "1")
                                {
                                    digit_case = 0;
                                }
                                break;
                            case '2':
                                if (digit_symbol == "2")
                                {
                                    digit_case = 0;
                                }
                                break;
                            case '3':
                                if (digit_symbol == "3")
                                {
                                    digit_case = 0;
                                }
                                break;
                            case '4':
                                if (digit_symbol == "4")
                                {
                                    digit_case = 0;
                                }
                                break;
                            case '5':
                                if (digit_symbol == "5")
                                {
                                    digit_case = 0;
                                }
                                break;
                            case '6':
                                if (digit_symbol == "6")
                                {
                                    digit_case = 0;
                                }
                                break;
                            case '7':
                                if (digit_symbol == "7")
                                {
                                    digit_case = 0;
                                }
                                break;
                            case '8':
                                if (digit_symbol == "8")
                                {
                                    digit_case = 0;
                                }
                                break;
                        }
                        switch (digit_case)
                        {
                            case 0:
                                // Rebuilds the string around index i with its digit raised by one
                                // character code, keeping the prefix and suffix as they were.
                                Result = AL4_system.Substring(Result, 0, (int) (i - 1)) +
                                         C_String_functions.M_Char(C_String_functions.M_Ord(AL4_system.Single_symbol(
                                             Result, (int) i)) + 1) + AL4_system.Substring(Result, (int) (i + 1),
                                             Result.Length - 1);
                                return Result;
                            default:
                                Result = AL4_system.Substring(Result, 0, (int) (i - 1)) + "0" +
                                         AL4_system.Substring(Result, (int) (i + 1), Result.Length - 1);
                                break;
                        }
                        break;
                }
            }
            Result = "1" + Result;
            return Result;
        }

        /// <summary>
        /// Runs once before the type is first used. It sets First_localize_item_C_Mathematics to 0
        /// and fills DATA, but does not create the NONE and Dummy objects, which need
        /// init_class_C_Mathematics.
        /// </summary>
        static C_Mathematics()
        {
            First_localize_item_C_Mathematics = 0;
            string[] tmp_DATA_19 = new string[1];
            tmp_DATA_19[0] = "";
            DATA = new FixAStr(tmp_DATA_19);
        }
    }

    /// <summary>
    /// Method set for the NONE and Dummy instances: Erase is overridden to do nothing, and
    /// everything else comes from Methods_C_Mathematics.
    /// </summary>
    public class Noneclass_C_Mathematics: Methods_C_Mathematics
    {
        public Noneclass_C_Mathematics(C_Mathematics obj_this):  base(obj_this)
        {
        }

        public override void Erase()
        {
        }
    }
}
