using System.Collections;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>A list of SQL nodes (the arguments of an operation, the variables of a query).</summary>
	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public class TBoldSqlNodeList
	{
		private readonly ArrayList fList = new ArrayList();

		public TBoldSqlNode this[int index]
		{
			get { return (TBoldSqlNode)fList[index]; }
		}

		public int Count
		{
			get { return fList.Count; }
		}

		public void Add(TBoldSqlNode node)
		{
			fList.Add(node);
		}

		/// <summary>Lets the visitor visit each node in order.</summary>
		public void TraverseList(TBoldSqlNodeVisitor visitor)
		{
			for (int i = 0; i < fList.Count; i++)
				((TBoldSqlNode)fList[i]).AcceptVisitor(visitor);
		}

		public IEnumerator GetEnumerator()
		{
			return fList.GetEnumerator();
		}
	}
}
