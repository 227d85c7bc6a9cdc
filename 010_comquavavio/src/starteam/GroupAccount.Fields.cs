// Fields of the partial classes in GroupAccount.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class GroupAccount
	{
		private Server m_server;
		private GroupAccount_Data m_newData;
		private GroupAccount m_parent;
		/// <summary>Sub-groups and member users, each keyed by its ID.</summary>
		private java.util.Hashtable m_subgroups;
		private java.util.Hashtable m_users;
		/// <summary>IDs (java.lang.Integer) of the member users, read once.</summary>
		private java.util.Vector m_memberUserIDs;
	}
}
