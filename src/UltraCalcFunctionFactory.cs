using System;
using System.Collections.Generic;

namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// The function table: creates the built-in functions once and hands one out by its name.
	/// </summary>
	internal class UltraCalcFunctionFactory
	{
		private readonly Dictionary<string, BuiltInFunctionBase> functions = new Dictionary<string, BuiltInFunctionBase>(StringComparer.OrdinalIgnoreCase);

		public UltraCalcFunctionFactory()
		{
			BuiltInFunctionBase[] builtIn =
			{
				new UltraCalcFunctionDollarFr(),
				new UltraCalcFunctionDollarDe(),
				new UltraCalcFunctionImProduct(),
				new UltraCalcFunctionImSum(),
				new UltraCalcFunctionMax(),
			};
			foreach (BuiltInFunctionBase function in builtIn)
				this.functions.Add(function.Name, function);
		}

		/// <summary>
		/// Returns the function with the given name, ignoring case, or null for an unknown name.
		/// </summary>
		public BuiltInFunctionBase GetFunction(string name)
		{
			BuiltInFunctionBase function;
			this.functions.TryGetValue(name, out function);
			return function;
		}
	}
}
