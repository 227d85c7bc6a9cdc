// Fields of the partial classes in ItemListEvent.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class ItemListEvent
	{
		private Type m_type;
	}
}
