using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>A class named in an OCL expression (e.g. the class of allInstances), by its index.</summary>
	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlTypeNode : TBoldSqlNode
	{
		private readonly int fTopSortedIndex;

		public TBoldSqlTypeNode(int Position, int TopSortedIndex) : base(Position)
		{
			fTopSortedIndex = TopSortedIndex;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlTypeNode(this);
		}

		public int TopSortedIndex
		{
			get { return fTopSortedIndex; }
		}
	}
}
