using System;
namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionImProduct : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			ExcelCalcValue[] arguments = base.GetArguments(numberStack, argumentCount, true);
			// Reversing sets which argument is met first: its error is the one returned, and its
			// suffix fixes the one all others must use.
			Array.Reverse(arguments);
			UltraCalcFunctionComplex.ComplexNumber complexNumber = null;
			string suffix = null;
			for (int i = 0; i < arguments.Length; i++)
			{
				ExcelCalcValue excelCalcValue = arguments[i];
				if (excelCalcValue.IsError)
				{
					return new ExcelCalcValue(excelCalcValue.ToErrorValue());
				}
				UltraCalcFunctionComplex.ComplexNumber complexNumber2 = new UltraCalcFunctionComplex.ComplexNumber(excelCalcValue.ToString());
				if (!complexNumber2.IsValid)
				{
					return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
				}
				if (suffix == null)
				{
					suffix = complexNumber2.Suffix;
				}
				else
				{
					// Mixing i and j suffixes gives #NUM!, even when both values parse.
					if (complexNumber2.Suffix != suffix)
					{
						return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
					}
				}
				if (complexNumber == null)
				{
					complexNumber = complexNumber2;
				}
				else
				{
					complexNumber *= complexNumber2;
				}
			}
			// The finished product is checked again, so an invalid result gives #NUM! instead of
			// its text.
			if (!complexNumber.IsValid)
			{
				return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
			}
			return new ExcelCalcValue(complexNumber.ToString());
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
