// Fields of the partial classes in TypedResource.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public abstract partial class TypedResource
	{
		internal Type m_type;
		internal TypedResource_Data m_newData;
		internal Server m_server;
	}

}
