/*
 * Turns a bound variable into a named SQL parameter. The first GetAsString call adds a
 * string-typed parameter to the query. Every later call copies the binding's current value into
 * that parameter before returning its placeholder.
 */
namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;
    using Eco.Internal.Units;
    using Eco;
    using Eco.Ocl;

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldSqlNodes")]
    public class TBoldSQLWCFVariable : Eco.Internal.TBoldSqlWCF
    {
		internal Eco.Internal.TBoldSqlQueryParameter QueryParameter;
		internal Eco.Internal.TBoldSqlVariableBinding VariableBinding;
	    public TBoldSQLWCFVariable(Eco.Internal.TBoldSqlVariableBinding VariableBinding)
		{
			this.VariableBinding = VariableBinding;
		}
	    public override string GetAsString(Eco.Internal.TBoldSQLQuery Query)
		{
			System.String Result;
			// The parameter is created once and reused, so rendering this node again does not add
			// a duplicate parameter.
			if (QueryParameter == null)
			{
				this.QueryParameter = Query.AddParam(this.VariableBinding.VariableName, System.Data.DbType.String);
			}
			this.QueryParameter.Value = this.VariableBinding.ExternalVarvalue;
			// For a parameter named P1, this returns :P1.
			Result = ":" + this.QueryParameter.Name;
			return Result;
		}
        static TBoldSQLWCFVariable()
        {
            // Makes the BoldSqlNodes unit's static initialisation run before this type is first
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlNodes).TypeHandle);
        }
    }
}
