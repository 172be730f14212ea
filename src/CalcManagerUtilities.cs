using System;

namespace Infragistics.Excel.CalcEngine
{
	internal static class CalcManagerUtilities
	{
		/// <summary>
		/// Drops the fraction toward zero: -1.125 gives -1.
		/// </summary>
		public static double MathTruncate(double value)
		{
			return Math.Truncate(value);
		}
	}
}
