using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// A variable of an OCL expression: a loop variable, or an external one (self, or a variable
	/// given with the query) whose value is known when the query is made. TopSortedIndex is the
	/// index of its class, -1 when it holds no objects.
	/// </summary>
	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlVariableBinding : TBoldSqlNode
	{
		private readonly string fVariableName;
		private readonly int fTopSortedIndex;
		private readonly bool fIsExternal;
		private readonly object fExternalVarvalue;
		private bool fIsLoopVar;
		private int fRefCount;

		public TBoldSqlVariableBinding(int Position, string VariableName, int TopSortedIndex, bool IsExternal, object ExternalVarvalue) : base(Position)
		{
			fVariableName = VariableName;
			fTopSortedIndex = TopSortedIndex;
			fIsExternal = IsExternal;
			fExternalVarvalue = ExternalVarvalue;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlVariableBinding(this);
		}

		/// <summary>Counts one more reference to the variable.</summary>
		public void AddRef()
		{
			fRefCount++;
		}

		public string VariableName
		{
			get { return fVariableName; }
		}

		public int TopSortedIndex
		{
			get { return fTopSortedIndex; }
		}

		public bool IsExternal
		{
			get { return fIsExternal; }
		}

		/// <summary>The value of an external variable: an ObjectIdList (or ObjectId) for objects, else the value.</summary>
		public object ExternalVarvalue
		{
			get { return fExternalVarvalue; }
		}

		public bool IsLoopVar
		{
			get { return fIsLoopVar; }
			set { fIsLoopVar = value; }
		}

		public int RefCount
		{
			get { return fRefCount; }
		}
	}
}
