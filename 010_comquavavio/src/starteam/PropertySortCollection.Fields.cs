// Fields of the partial classes in PropertySortCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	internal abstract partial class PropertySortCollection
	{
		internal Property m_prop;
	}

}
