using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>A use of a variable: its objects, query and aliases are those of the binding.</summary>
	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlVariableReference : TBoldSqlNode
	{
		private readonly TBoldSqlVariableBinding fVariableBinding;
		private int fRefCount;

		public TBoldSqlVariableReference(int Position, TBoldSqlVariableBinding VariableBinding) : base(Position)
		{
			fVariableBinding = VariableBinding;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlVariableReference(this);
		}

		protected override TBoldSQLQuery GetQuery()
		{
			return fVariableBinding.Query;
		}

		protected override TBoldObjectPersistenceMapper GetObjectMapper()
		{
			return fVariableBinding.ObjectMapper;
		}

		protected override void SetObjectMapper(TBoldObjectPersistenceMapper Value)
		{
			fVariableBinding.ObjectMapper = Value;
		}

		/// <summary>Whether the variable's value is given from outside the expression (not a loop variable).</summary>
		public bool IsExternalVariable()
		{
			return fVariableBinding.IsExternal && !fVariableBinding.IsLoopVar;
		}

		public TBoldSqlVariableBinding VariableBinding
		{
			get { return fVariableBinding; }
		}

		/// <summary>The binding's reference count when this reference was resolved.</summary>
		public int RefCount
		{
			get { return fRefCount; }
			set { fRefCount = value; }
		}
	}
}
