/*
 * Renders a unary operator that is written after its operand. It wraps both the operand's SQL and
 * the whole expression in parentheses, so precedence holds inside larger conditions.
 */
namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;
    using Eco.Internal.Units;
    using Eco;
    using Eco.Ocl;

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldSQLQuery")]
    public class TBoldSQLWCFUnaryPostfix : Eco.Internal.TBoldSQLWCFUnary
    {
	    public override string GetAsString(Eco.Internal.TBoldSQLQuery Query)
		{
			// For an operand that renders as X.A and the symbol IS NULL, this yields ((X.A) IS
			// NULL).
			return "((" + this.fArg1.GetAsString(Query) + ") " + this.fSymbol + ")";
		}
        static TBoldSQLWCFUnaryPostfix()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
        }

		public TBoldSQLWCFUnaryPostfix(Eco.Internal.TBoldSqlWCF arg1, System.String Symbol) : 
			base(arg1, Symbol)
		{
		}
	}
}
