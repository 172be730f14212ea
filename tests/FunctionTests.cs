/*
 * Tests of the built-in functions, each run through Call the way Program runs one: look the
 * function up by name, push the arguments, evaluate, then read the one value left. Arguments are
 * pushed first to last, so the last sits on top and GetArguments pops it first. The theories pin
 * down the shortest complex form, the truncation of dollar arguments, and which inputs give #NUM!
 * or #DIV/0!.
 */
using System;
using Infragistics.Excel.CalcEngine;
using Xunit;

namespace CalcFunctions.Tests
{
	public class FunctionTests
	{
		/// <summary>
		/// Calls a function through the table as the engine does and returns the text of its result.
		/// </summary>
		private static string Call(string name, params object[] arguments)
		{
			ExcelCalcNumberStack numberStack = new ExcelCalcNumberStack();
			foreach (object argument in arguments)
			{
				if (argument is ExcelCalcValue)
					numberStack.Push((ExcelCalcValue)argument);
				else if (argument is string)
					numberStack.Push(new ExcelCalcValue((string)argument));
				else
					numberStack.Push(new ExcelCalcValue(Convert.ToDouble(argument)));
			}

			new UltraCalcFunctionFactory().GetFunction(name).PerformEvaluation(numberStack, arguments.Length);
			// Assert.Single fails unless the function popped every argument and pushed exactly one
			// result.
			return Assert.Single(numberStack).ToString();
		}

		[Fact]
		public void DollarFrWritesTheFractionOverTheDenominator()
		{
			Assert.Equal("1.02", Call("dollarfr", 1.125, 16));
		}

		[Fact]
		public void DollarDeReadsTheFractionBack()
		{
			Assert.Equal("1.125", Call("dollarde", 1.02, 16));
		}

		[Fact]
		public void ImProductMultipliesComplexText()
		{
			Assert.Equal("10+10i", Call("improduct", "1+2i", "3-i", 2));
		}

		[Fact]
		public void ImSumAddsComplexTextAndNumbers()
		{
			Assert.Equal("2j", Call("imsum", "3+4j", "-3-2j"));
			Assert.Equal("6-i", Call("imsum", 5, "1-i"));
		}

		[Fact]
		public void MaxGivesTheLargestNumber()
		{
			Assert.Equal("7.5", Call("max", 3, 7.5, -2));
		}

		[Theory]
		[InlineData("dollarfr", -1.125, 16, "-1.02")]
		[InlineData("dollarde", -1.02, 16, "-1.125")]
		[InlineData("dollarfr", 1.125, -16, "#NUM!")]
		[InlineData("dollarde", 1.02, -16, "#NUM!")]
		[InlineData("dollarfr", 1.125, 0.5, "#DIV/0!")]
		[InlineData("dollarde", 1.02, 0.5, "#DIV/0!")]
		[InlineData("DOLLARFR", "1.125", "16.9", "1.02")]
		public void DollarFunctionsTruncateAndCheckTheDenominator(string name, object value, object denominator, string expected)
		{
			Assert.Equal(expected, Call(name, value, denominator));
		}

		[Fact]
		public void ErrorArgumentsComeBackAsTheyAre()
		{
			ExcelCalcValue error = new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Div));
			Assert.Equal("#DIV/0!", Call("dollarfr", 1.125, error));
			Assert.Equal("#DIV/0!", Call("dollarde", error, 16));
			Assert.Equal("#DIV/0!", Call("max", 1, error));
			Assert.Equal("#DIV/0!", Call("improduct", error, "abc"));
			Assert.Equal("#DIV/0!", Call("imsum", "1+i", error));
		}

		[Fact]
		public void MaxSkipsWhatIsNoNumber()
		{
			// "abc" is no number, and with no number left the expected maximum is 0.
			Assert.Equal("0", Call("max", "abc"));
			Assert.Equal("-5", Call("max", "abc", new ExcelCalcValue((string)null), -5));
		}

		[Theory]
		[InlineData("i", "i")]
		[InlineData("-i", "-i")]
		[InlineData("+j", "j")]
		[InlineData("4+1i", "4+i")]
		[InlineData("3-2j", "3-2j")]
		[InlineData("5i", "5i")]
		[InlineData("7", "7")]
		[InlineData("0-0i", "0")]
		[InlineData("1e-3+2e2j", "0.001+200j")]
		[InlineData("3+4k", "#NUM!")]
		[InlineData("1+2I", "#NUM!")]
		[InlineData("--i", "#NUM!")]
		[InlineData("", "#NUM!")]
		public void ComplexTextReadsAndWritesInTheShortestForm(string text, string expected)
		{
			// With one argument, imsum gives the text back in its shortest form. "1+2I" fails
			// because the pattern accepts only lowercase i or j and does not ignore case. "" fails
			// because the pattern needs a digit or a suffix.
			Assert.Equal(expected, Call("imsum", text));
		}

		[Fact]
		public void ComplexFunctionsGiveNumForMixedSuffixesAndOverflow()
		{
			Assert.Equal("#NUM!", Call("imsum", "1+i", "2j"));
			Assert.Equal("#NUM!", Call("improduct", "i", "j"));
			// 1e200 times 1e200 overflows to infinity, and so does 1e308 plus 1e308; an infinite
			// part is what ComplexNumber.IsValid rejects.
			Assert.Equal("#NUM!", Call("improduct", "1e200", "1e200"));
			Assert.Equal("#NUM!", Call("imsum", "1e308", "1e308"));
		}

		[Fact]
		public void EmptyValuesAreSkipped()
		{
			Assert.Equal("2i", Call("improduct", new ExcelCalcValue((string)null), "2i"));
		}

		[Fact]
		public void WrongArgumentCountThrowsAndLeavesNoResult()
		{
			ExcelCalcNumberStack numberStack = new ExcelCalcNumberStack();
			numberStack.Push(new ExcelCalcValue(1.02));
			BuiltInFunctionBase dollarDe = new UltraCalcFunctionFactory().GetFunction("dollarde");

			// PerformEvaluation throws on the count before Evaluate pops anything, so 1.02 is
			// still the only value on the stack.
			Assert.Throws<ArgumentException>(() => dollarDe.PerformEvaluation(numberStack, 1));
			Assert.Equal(1.02, Assert.Single(numberStack).ToDouble());
			Assert.Null(new UltraCalcFunctionFactory().GetFunction("nosuch"));
		}
	}
}
