/*
 * Multiplies one or more complex-number arguments and returns the product as text. Arguments are
 * processed in reversed order. Each one is parsed from its string form. The first error argument,
 * any unparsable value, or a suffix that differs from the first argument's suffix returns at once.
 * #NUM! covers the last two cases.
 */
using System;
namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionImProduct : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			ExcelCalcValue[] arguments = base.GetArguments(numberStack, argumentCount, true);
			// Multiplication order does not change the product, so this ordering only decides
			// which argument's error is reported first.
			Array.Reverse(arguments);
			UltraCalcFunctionComplex.ComplexNumber product = null;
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
				// The first argument fixes the suffix that every later argument must match.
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
				// With a single argument, the result is that argument parsed and re-rendered by
				// ToString.
				if (product == null)
				{
					product = number;
				}
				else
				{
					product *= number;
				}
			}
			// The accumulated result comes from the * operator rather than from parsing, so it is
			// checked again.
			if (!product.IsValid)
			{
				return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
			}
			return new ExcelCalcValue(product.ToString());
		}

		public override string Name
		{
			get
			{
				return "improduct";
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
