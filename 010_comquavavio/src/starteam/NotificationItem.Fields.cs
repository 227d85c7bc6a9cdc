// Fields of the partial classes in NotificationItem.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class NotificationItem
	{
		private View m_view;
		private Type m_type;
	}
}
