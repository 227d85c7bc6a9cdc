// Fields of the partial classes in Filter_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class Filter_Data
	{
		private int m_id;
		private System.String m_name;
		private int m_userID;
		private int m_queryID;
		private int m_context;
		private GroupSortInfo[] m_groupSortInfo;
		private ColumnInfo[] m_columnInfo;
	}
}
