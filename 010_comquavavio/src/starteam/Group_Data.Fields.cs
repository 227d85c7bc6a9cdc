// Fields of the partial classes in Group_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class Group_Data
	{
		private int m_ID;
		private System.String m_name;
		private bool m_active;
	}
}
