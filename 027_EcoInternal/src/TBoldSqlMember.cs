using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// A member (attribute or association end) of the objects of another node. The resolver finds
	/// its member mapper; a link member's objects are those of the other end.
	/// </summary>
	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlMember : TBoldSqlNode
	{
		private readonly TBoldSqlNode fMemberOf;
		private readonly int fMemberIndex;
		private TBoldMemberPersistenceMapper fMemberMapper;

		public TBoldSqlMember(int Position, TBoldSqlNode MemberOf, int MemberIndex) : base(Position)
		{
			fMemberOf = MemberOf;
			fMemberIndex = MemberIndex;
		}

		public override void AcceptVisitor(TBoldSqlNodeVisitor V)
		{
			base.AcceptVisitor(V);
			V.VisitTBoldSqlMember(this);
		}

		/// <summary>A member without a query of its own is read in the query of the node it belongs to.</summary>
		protected override TBoldSQLQuery GetQuery()
		{
			TBoldSQLQuery result = base.GetQuery();
			if (result == null && fMemberOf != null)
				result = fMemberOf.Query;
			return result;
		}

		public TBoldSqlNode MemberOf
		{
			get { return fMemberOf; }
		}

		/// <summary>The member's index among its class's structural features.</summary>
		public int MemberIndex
		{
			get { return fMemberIndex; }
		}

		public TBoldMemberPersistenceMapper MemberMapper
		{
			get { return fMemberMapper; }
			set { fMemberMapper = value; }
		}
	}
}
