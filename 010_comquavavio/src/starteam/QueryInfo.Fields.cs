// Fields of the partial classes in QueryInfo.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class QueryInfo
	{
		private Type m_type;
		private QueryInfo_Data m_newData;
		private bool m_bDirty;
		private bool m_deleted;
	}
}
