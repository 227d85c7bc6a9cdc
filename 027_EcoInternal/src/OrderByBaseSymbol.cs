using Eco.Ocl.Support;

namespace Eco.Internal
{
	partial class OrderByBaseSymbol
	{
		/// <summary>The sort direction of sort key number index.</summary>
		public abstract OclSortDirection GetDirection(TBoldSqlNodeList Args, int index);

		/// <summary>The node of sort key number index.</summary>
		public abstract TBoldSqlNode GetNode(TBoldSqlNodeList Args, int index);

		/// <summary>How many sort keys the arguments hold.</summary>
		public abstract int GetArgCount(TBoldSqlNodeList Args);
	}
}
