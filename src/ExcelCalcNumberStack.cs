using System.Collections.Generic;

namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// The stack the engine pushes arguments onto and functions pop them from.
	/// </summary>
	internal class ExcelCalcNumberStack : Stack<ExcelCalcValue>
	{
	}
}
