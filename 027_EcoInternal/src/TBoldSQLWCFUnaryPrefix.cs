using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>An operator or function before its one argument: "(NOT(x))", "(UPPER(x))".</summary>
	[TUnitName("Eco.Internal.BoldSQLQuery")]
	public class TBoldSQLWCFUnaryPrefix : TBoldSQLWCFUnary
	{
		public TBoldSQLWCFUnaryPrefix(TBoldSqlWCF arg1, string Symbol) : base(arg1, Symbol)
		{
		}

		public override string GetAsString(TBoldSQLQuery Query)
		{
			return "(" + fSymbol + "(" + fArg1.GetAsString(Query) + "))";
		}
	}
}
