// Fields of the partial classes in ServerComponentInfo.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class ServerComponentInfo
	{
		private Type m_primaryType;
	}
}
