// Fields of the partial classes in QueryInfo_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class QueryInfo_Data
	{
		private int m_id;
		private System.String m_name;
		private int m_userID;
		private QueryNode m_node;
	}
}
