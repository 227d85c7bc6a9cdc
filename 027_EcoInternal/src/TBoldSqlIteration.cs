using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// An OCL iteration (select, reject, exists, forAll, orderBy...): Args[0] is the collection,
	/// Args[1] the body, evaluated for the loop variable.
	/// </summary>
	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlIteration : TBoldSqlOperation
	{
		private readonly TBoldSqlVariableBinding fLoopVar;

		public TBoldSqlIteration(int Position, string OperationName, TBoldSqlVariableBinding LoopVar) : base(Position, OperationName)
		{
			fLoopVar = LoopVar;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlIteration(this);
		}

		public TBoldSqlVariableBinding LoopVar
		{
			get { return fLoopVar; }
		}
	}
}
