using System;
using Infragistics.Excel.CalcEngine;

/// <summary>
/// Does the engine's part for one call: finds the function by its name, pushes the arguments in
/// order, evaluates it and prints the value it left on the stack.
/// </summary>
internal static class Program
{
	private static int Main(string[] args)
	{
		string name = args.Length > 0 ? args[0] : "";
		BuiltInFunctionBase function = new UltraCalcFunctionFactory().GetFunction(name);
		if (function == null)
		{
			Console.Error.WriteLine("unknown function: " + name);
			return 1;
		}

		ExcelCalcNumberStack numberStack = new ExcelCalcNumberStack();
		for (int i = 1; i < args.Length; i++)
		{
			// A word that reads as a number in the invariant culture is pushed as one, else as text.
			ExcelCalcValue text = new ExcelCalcValue(args[i]);
			double number;
			numberStack.Push(text.ToDouble(out number) ? new ExcelCalcValue(number) : text);
		}

		try
		{
			function.PerformEvaluation(numberStack, args.Length - 1);
		}
		catch (ArgumentException e)
		{
			Console.Error.WriteLine(e.Message);
			return 1;
		}

		Console.WriteLine(numberStack.Pop());
		return 0;
	}
}
