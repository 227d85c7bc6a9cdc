// Fields of the partial classes in GroupAccount_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class GroupAccount_Data
	{
		private int m_id;
		private int m_rights;
		private System.String m_name;
		private System.String m_description;
		private int m_parentID;
		private bool m_active;
	}
}
