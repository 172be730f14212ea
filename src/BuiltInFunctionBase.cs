using System;
using System.Collections.Generic;

namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// The base of every built-in function: its name, the argument counts it takes, and its evaluation.
	/// </summary>
	internal abstract class BuiltInFunctionBase
	{
		/// <summary>
		/// The name a formula calls the function by.
		/// </summary>
		public abstract string Name { get; }

		public abstract int MinArgs { get; }

		public abstract int MaxArgs { get; }

		/// <summary>
		/// Pops the arguments from the stack and returns the result.
		/// </summary>
		protected abstract ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount);

		/// <summary>
		/// Checks the argument count, then pushes the result of <see cref="Evaluate"/> onto the stack.
		/// </summary>
		public void PerformEvaluation(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			if (argumentCount < this.MinArgs || argumentCount > this.MaxArgs)
				throw new ArgumentException(string.Format("{0} takes {1} to {2} arguments, not {3}", this.Name, this.MinArgs, this.MaxArgs, argumentCount));

			numberStack.Push(this.Evaluate(numberStack, argumentCount));
		}

		/// <summary>
		/// Pops the arguments in the order popped, the last argument first; with skipEmptyValues an
		/// empty value is left out.
		/// </summary>
		protected ExcelCalcValue[] GetArguments(ExcelCalcNumberStack numberStack, int argumentCount, bool skipEmptyValues)
		{
			List<ExcelCalcValue> arguments = new List<ExcelCalcValue>();
			for (int i = 0; i < argumentCount; i++)
			{
				ExcelCalcValue argument = numberStack.Pop();
				if (!skipEmptyValues || !argument.IsEmpty)
					arguments.Add(argument);
			}

			return arguments.ToArray();
		}
	}
}
