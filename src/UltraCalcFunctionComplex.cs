using System.Globalization;
using System.Text.RegularExpressions;

namespace Infragistics.Excel.CalcEngine
{
	internal static class UltraCalcFunctionComplex
	{
		/// <summary>
		/// A complex number read from the text spreadsheets use: a, bi, a+bi or a-bi, with i or j.
		/// </summary>
		internal class ComplexNumber
		{
			private const string Number = @"(?:\d+\.?\d*|\.\d+)(?:[eE][+-]?\d+)?";

			// A real part alone, or an imaginary part that needs a sign when a real part stands before it.
			private static readonly Regex pattern = new Regex(
				"^(?:(?<real>[+-]?" + Number + ")|(?:(?<real>[+-]?" + Number + ")(?<imaginary>[+-](?:" + Number + ")?)|(?<imaginary>[+-]?(?:" + Number + ")?))(?<suffix>[ij]))$",
				RegexOptions.CultureInvariant);

			private readonly double real;
			private readonly double imaginary;
			private readonly string suffix;

			/// <summary>
			/// Reads the text; text that does not read leaves both parts NaN, so it is not valid.
			/// </summary>
			public ComplexNumber(string text)
			{
				Match match = pattern.Match(text);
				this.real = match.Success ? ReadPart(match.Groups["real"]) : double.NaN;
				this.imaginary = match.Success ? ReadPart(match.Groups["imaginary"]) : double.NaN;
				this.suffix = match.Groups["suffix"].Success ? match.Groups["suffix"].Value : "i";
			}

			private ComplexNumber(double real, double imaginary, string suffix)
			{
				this.real = real;
				this.imaginary = imaginary;
				this.suffix = suffix;
			}

			/// <summary>
			/// False for text that did not read, and when a part is not a finite number.
			/// </summary>
			public bool IsValid
			{
				get { return double.IsFinite(this.real) && double.IsFinite(this.imaginary); }
			}

			public string Suffix
			{
				get { return this.suffix; }
			}

			public static ComplexNumber operator +(ComplexNumber left, ComplexNumber right)
			{
				return new ComplexNumber(left.real + right.real, left.imaginary + right.imaginary, left.suffix);
			}

			public static ComplexNumber operator *(ComplexNumber left, ComplexNumber right)
			{
				return new ComplexNumber(
					left.real * right.real - left.imaginary * right.imaginary,
					left.real * right.imaginary + left.imaginary * right.real,
					left.suffix);
			}

			/// <summary>
			/// The shortest form: 4+i, 3-2j, -i, 5i, 7, 0.
			/// </summary>
			public override string ToString()
			{
				string real = new ExcelCalcValue(this.real).ToString();
				string imaginary = new ExcelCalcValue(this.imaginary).ToString();
				if (imaginary == "0")
					return real;

				// A coefficient of 1 is written as a bare suffix.
				if (imaginary == "1" || imaginary == "-1")
					imaginary = imaginary.Substring(0, imaginary.Length - 1);

				if (real == "0")
					return imaginary + this.suffix;

				return real + (imaginary.StartsWith("-") ? "" : "+") + imaginary + this.suffix;
			}

			/// <summary>
			/// Reads one part: a missing part is 0, and a coefficient left out (i, -i, +i) is 1 or -1.
			/// </summary>
			private static double ReadPart(Group part)
			{
				if (!part.Success)
					return 0;

				string text = part.Value;
				if (text.Length == 0 || text == "+" || text == "-")
					text += "1";

				return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
			}
		}
	}
}
