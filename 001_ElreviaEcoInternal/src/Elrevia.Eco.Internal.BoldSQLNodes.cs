namespace Elrevia.Eco.Internal
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Eco.Internal.Units;
    using Elrevia.Eco;
    using Elrevia.Eco.TempTypes;
    using Elrevia.Eco.Ocl;

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldSqlNodes")]
    public class TBoldSQLWCFVariable : Elrevia.Eco.Internal.TBoldSqlWCF
    {
		internal Elrevia.Eco.TBoldSqlQueryParameter QueryParameter;
		internal Elrevia.Eco.TBoldSqlVariableBinding VariableBinding;
	    public TBoldSQLWCFVariable(Elrevia.Eco.TBoldSqlVariableBinding VariableBinding)
		{
			this.VariableBinding = VariableBinding;
		}
	    public override string GetAsString(Elrevia.Eco.TBoldSQLQuery Query)
		{
			System.String Result;
			// The parameter is added to the query only on the first call, so reusing this node
			// cannot add a second parameter with the same name.
			if (QueryParameter == null)
			{
				this.QueryParameter = Query.AddParam(this.VariableBinding.VariableName, System.Data.DbType.String);
			}
			// The value is bound again on every call, so the variable's current value is sent even
			// when the parameter already exists.
			this.QueryParameter.Value = this.VariableBinding.ExternalVarvalue;
			// Output is the parameter name with a leading colon.
			Result = ":" + this.QueryParameter.Name;
			return Result;
		}
        static TBoldSQLWCFVariable()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Eco.Internal.Units.BoldSqlNodes).TypeHandle);
        }
    }
}
