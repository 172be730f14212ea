using System.Globalization;

namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// A value of the engine: a number, a text, an error value, or nothing (an empty value, made
	/// from a null text).
	/// </summary>
	internal class ExcelCalcValue
	{
		private readonly object value;

		public ExcelCalcValue(double value)
		{
			this.value = value;
		}

		public ExcelCalcValue(string value)
		{
			this.value = value;
		}

		public ExcelCalcValue(ExcelCalcErrorValue value)
		{
			this.value = value;
		}

		public bool IsEmpty
		{
			get { return this.value == null; }
		}

		public bool IsError
		{
			get { return this.value is ExcelCalcErrorValue; }
		}

		public ExcelCalcErrorValue ToErrorValue()
		{
			return this.value as ExcelCalcErrorValue;
		}

		/// <summary>
		/// Returns the number, or the text read as a number in the invariant culture; an empty value is 0.
		/// </summary>
		public double ToDouble()
		{
			string text = this.value as string;
			if (text != null)
				return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

			double result;
			this.ToDouble(out result);
			return result;
		}

		/// <summary>
		/// Gives the number, or the text read as one; false for an empty value or a text that is no number.
		/// </summary>
		public bool ToDouble(out double result)
		{
			if (this.value is double)
			{
				result = (double)this.value;
				return true;
			}

			return double.TryParse(this.value as string, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
		}

		public decimal ToDecimal()
		{
			return (decimal)this.ToDouble();
		}

		/// <summary>
		/// The text a spreadsheet shows: a number in the invariant culture with at most 15 significant digits.
		/// </summary>
		public override string ToString()
		{
			if (this.value is double)
			{
				double number = (double)this.value;
				return number == 0 ? "0" : number.ToString("G15", CultureInfo.InvariantCulture);
			}

			return this.value == null ? string.Empty : this.value.ToString();
		}
	}
}
