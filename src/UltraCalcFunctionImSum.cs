/*
 * Adds one or more complex-number arguments and returns the sum as text. It follows the same rules
 * as the product function. Arguments are parsed in reversed order, and an error argument is passed
 * through. An unparsable value or a mismatched suffix yields #NUM!.
 */
using System;
namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionImSum : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			ExcelCalcValue[] arguments = base.GetArguments(numberStack, argumentCount, true);
			// Addition order does not change the sum, so this ordering only decides which
			// argument's error is returned first.
			Array.Reverse(arguments);
			UltraCalcFunctionComplex.ComplexNumber sum = null;
			string suffix = null;
			for (int i = 0; i < arguments.Length; i++)
			{
				ExcelCalcValue argument = arguments[i];
				if (argument.IsError)
				{
					return new ExcelCalcValue(argument.ToErrorValue());
				}
				UltraCalcFunctionComplex.ComplexNumber number = new UltraCalcFunctionComplex.ComplexNumber(argument.ToString());
				if (!number.IsValid)
				{
					return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
				}
				// The suffix of the first argument becomes the one all remaining arguments must
				// share.
				if (suffix == null)
				{
					suffix = number.Suffix;
				}
				else
				{
					if (number.Suffix != suffix)
					{
						return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
					}
				}
				// The first parsed number seeds the sum, and later numbers are added with the +
				// operator.
				if (sum == null)
				{
					sum = number;
				}
				else
				{
					sum += number;
				}
			}
			// The sum is produced by the + operator rather than parsed, so its validity is
			// rechecked before it is formatted.
			if (!sum.IsValid)
			{
				return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
			}
			return new ExcelCalcValue(sum.ToString());
		}

		public override string Name
		{
			get
			{
				return "imsum";
			}
		}

		public override int MinArgs
		{
			get
			{
				return 1;
			}
		}

		public override int MaxArgs
		{
			get
			{
				return int.MaxValue;
			}
		}
	}
}
