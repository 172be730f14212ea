/*
 * Computes the largest numeric value among the function's arguments, returning the first error
 * argument found, or zero when no argument converts to a number.
 */
namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionMax : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			bool foundOne = false;
			double max = 0;
			double value;

			ExcelCalcValue[] arguments = this.GetArguments( numberStack, argumentCount, true );

			foreach ( ExcelCalcValue arg in arguments )
			{
				if ( null != arg )
				{
					if ( arg.IsError )
						return new ExcelCalcValue( arg.ToErrorValue( ) );

					if ( arg.ToDouble( out value ) )
					{
						// The first numeric argument always replaces the starting zero, so
						// all-negative inputs such as -3 and -7 yield -3 rather than 0.
						if ( foundOne == false || value > max )
							max = value;

						foundOne = true;
					}
				}
			}

			return new ExcelCalcValue( max );
		}

		public override string Name
		{
			get { return "max"; }
		}

		public override int MinArgs
		{
			get { return 1; }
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
