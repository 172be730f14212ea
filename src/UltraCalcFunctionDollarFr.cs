/*
 * Converts a decimal price into fractional notation, where the digits after the point hold a
 * numerator over a given denominator, so 1.125 in sixteenths becomes 1.02. Evaluate checks the
 * denominator before the value, so a denominator error takes precedence over a value error. It
 * then scales the fraction up by the denominator and down by a power of ten from CalculateBase,
 * which dollarde also uses.
 */
#region Using directives

using System;

#endregion // Using directives

namespace Infragistics.Excel.CalcEngine
{
    #region UltraCalcFunctionDollarFr (dollarfr)

    internal class UltraCalcFunctionDollarFr : BuiltInFunctionBase
    {
        #region Evaluate

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            var denominator = numberStack.Pop();
            // The value is popped too before any early return, so no argument is left on the stack.
            ExcelCalcValue value = numberStack.Pop();
            if (denominator.IsError)
                return new ExcelCalcValue(denominator.ToErrorValue());

            var d = denominator.ToDecimal();
            if (d < 0)
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));

            // A denominator below 1 truncates to 0 here and yields the division error rather than
            // a result.
            int n = (int)d;
            if (n == 0)
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Div));

            if (value.IsError)
                return new ExcelCalcValue(value.ToErrorValue());

            double val = value.ToDouble();

            // Split value into a whole portion and a fraction
            double intPart = CalcManagerUtilities.MathTruncate(val);
            double fracPart = val - intPart;
            // For 1.125 with 16: 0.125 times 16 is 2, and divided by the base 100 that is 0.02, so
            // the result is 1.02.
            fracPart *= n;
            double nBase = CalculateBase(n);
            fracPart /= nBase;
            val = intPart + fracPart;
            return new ExcelCalcValue(val);
        }

        /// <summary>
        /// For the positive denominators passed in, returns the smallest power of ten not below the
        /// denominator, so the numerator gets as many decimal digits as the denominator has: 8
        /// gives 10, 16 gives 100, 100 gives 100, 1 gives 1.
        /// </summary>
        internal static double CalculateBase(int denominator)
        {
            double dValue;
            double scale;
            double dVal;

            // roll the value up to a power of 10		
            dValue = Math.Log10(denominator);
            // Rounding the logarithm can land one power too low, as 16 gives log 1.2 and so 10,
            // which the check below corrects with one more factor of ten.
            scale = Math.Round(dValue);
            dVal = Math.Pow(10, scale);
            if (dVal < denominator)
                dVal *= 10;

            //	The theoretical value is now roundup to	the nearest integer
            return Math.Round(dVal, 0);
        }

        #endregion // Evaluate

        #region Name

        public override string Name
        {
            get { return "dollarfr"; }
        }

        #endregion // Name

        #region MinArgs

        public override int MinArgs
        {
            get { return 2; }
        }

        #endregion // MinArgs

        #region MaxArgs

        public override int MaxArgs
        {
            get { return 2; }
        }

        #endregion // MaxArgs
    }

    #endregion // UltraCalcFunctionDollarFr (dollarfr)
}
