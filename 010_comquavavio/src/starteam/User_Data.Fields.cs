// Fields of the partial classes in User_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class User_Data
	{
		private int m_ID;
		private System.String m_name;
		private bool m_deleted;
	}
}
