// Fields of the partial classes in DisembodiedItemException.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class DisembodiedItemException
	{
		internal Item m_item;
	}

}
