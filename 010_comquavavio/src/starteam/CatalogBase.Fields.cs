// Fields of the partial classes in CatalogBase.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	public partial class CatalogBase
	{
		internal Type m_type;
	}

}
