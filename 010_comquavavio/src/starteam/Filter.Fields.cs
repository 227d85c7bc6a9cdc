// Fields of the partial classes in Filter.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class Filter
	{
		private Type m_type;
		private Filter_Data m_newData;
		private bool m_bDirty;
		private bool m_deleted;
		/// <summary>Item list managers using this filter, each kept as its own key.</summary>
		private java.util.Hashtable m_ilms;
		/// <summary>Filter contexts, as verifyContext accepts them and Filter_Data.toDebugString names them.</summary>
		public const int CONTEXT_SERVER = 1;
		public const int CONTEXT_LOCAL = 2;
		public const int CONTEXT_LOCAL_AND_SERVER = 3;
	}
}
