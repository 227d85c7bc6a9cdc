// Fields of the partial classes in ServerComponentInfo.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	internal partial class ServerComponentInfo
	{
		private Type m_primaryType;

		// The components' GUIDs were lost with their static initialiser; these values are chosen
		// for this build, and the server end of the protocol lists its components under them.
		static ServerComponentInfo()
		{
			PROJECT = new GUID("a0000001-0000-4000-8000-000000000000");
			FILE = new GUID("a0000002-0000-4000-8000-000000000000");
			CHANGEREQUEST = new GUID("a0000003-0000-4000-8000-000000000000");
			TASK = new GUID("a0000004-0000-4000-8000-000000000000");
			TOPIC = new GUID("a0000005-0000-4000-8000-000000000000");
			AUDIT = new GUID("a0000006-0000-4000-8000-000000000000");
			USER = new GUID("a0000007-0000-4000-8000-000000000000");
			GENERIC = new GUID("a0000008-0000-4000-8000-000000000000");
		}
	}
}
