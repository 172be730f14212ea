/*
 * Converts a price in fractional notation back to a plain decimal. The digits after the point are
 * read as a numerator over the given denominator. The arithmetic is the reverse of the dollarfr
 * function, and it shares that function's CalculateBase helper, so the two stay consistent.
 */
namespace Infragistics.Excel.CalcEngine
{
    #region UltraCalcFunctionDollarDe (dollarde)

    internal class UltraCalcFunctionDollarDe : BuiltInFunctionBase
    {
        #region Evaluate

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // Arguments come off the stack last-first, so the denominator is popped before the
            // value, and both are popped before any error return.
            var denominator = numberStack.Pop();
            ExcelCalcValue value = numberStack.Pop();
            if (denominator.IsError)
                return new ExcelCalcValue(denominator.ToErrorValue());

            var d = denominator.ToDecimal();
            if (d < 0)
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));

            // Casting drops any fraction of the denominator, so 0.5 becomes 0 and gives the
            // division error.
            int n = (int)d;
            if (n == 0)
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Div));

            if (value.IsError)
                return new ExcelCalcValue(value.ToErrorValue());

            double val = value.ToDouble();

            // Split value into a whole portion and a fraction
            double intPart = CalcManagerUtilities.MathTruncate(val);
            double fracPart = val - intPart;
            // Example with value 1.02 and denominator 16: 0.02 divided by 16 is 0.00125, and times
            // the base 100 that is 0.125, so the result is 1.125.
            fracPart /= n;
            double nBase = UltraCalcFunctionDollarFr.CalculateBase(n);
            fracPart *= nBase;
            val = intPart + fracPart;
            return new ExcelCalcValue(val);
        }

        #endregion // Evaluate

        #region Name

        public override string Name
        {
            get { return "dollarde"; }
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

    #endregion // UltraCalcFunctionDollarDe (dollarde)
}
