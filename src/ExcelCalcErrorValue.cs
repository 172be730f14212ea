namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// The errors a function can give.
	/// </summary>
	internal enum ExcelCalcErrorCode
	{
		Num,
		Div,
	}

	/// <summary>
	/// An error value, shown as #NUM! or #DIV/0!.
	/// </summary>
	internal class ExcelCalcErrorValue
	{
		private readonly ExcelCalcErrorCode code;

		public ExcelCalcErrorValue(ExcelCalcErrorCode code)
		{
			this.code = code;
		}

		public override string ToString()
		{
			return this.code == ExcelCalcErrorCode.Div ? "#DIV/0!" : "#NUM!";
		}
	}
}
