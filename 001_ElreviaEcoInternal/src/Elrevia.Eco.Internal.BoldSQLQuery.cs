namespace Elrevia.Eco.Internal
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Eco.Internal.Units;
    using Elrevia.Eco;
    using Elrevia.Eco.TempTypes;
    using Elrevia.Eco.Ocl;

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldSQLQuery")]
    public class TBoldSQLWCFUnaryPostfix : Elrevia.Eco.Internal.TBoldSQLWCFUnary
    {
	    public override string GetAsString(Elrevia.Eco.TBoldSQLQuery Query)
		{
			System.String Result;
			// The operand and the whole expression are each put in parentheses, so the operator
			// binds to the operand alone. With operand x and symbol s the result is "((x) s)".
			Result = "((" + this.a.GetAsString(Query) + ") " + this.arw + ")";
			return Result;
		}
        /// <summary>
        /// Runs the unit's class constructor before this class is used.
        /// </summary>
        static TBoldSQLWCFUnaryPostfix()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Eco.Internal.Units.BoldSQLQuery).TypeHandle);
        }

		public TBoldSQLWCFUnaryPostfix(Elrevia.Eco.Internal.TBoldSqlWCF arg1, System.String Symbol) : 
			base(arg1, Symbol)
		{
		}
	}
}
