// Fields of the partial classes in UserAccount.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class UserAccount
	{
		private Server m_server;
		private UserAccount_Data m_newData;
		/// <summary>The group accounts this user belongs to.</summary>
		private java.util.Vector m_groupList;
	}
}
