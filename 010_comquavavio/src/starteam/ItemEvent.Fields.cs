// Fields of the partial classes in ItemEvent.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class ItemEvent
	{
		private Item m_oldItem;
		private Item m_newItem;
	}
}
