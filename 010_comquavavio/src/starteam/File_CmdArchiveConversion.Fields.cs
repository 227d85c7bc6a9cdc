// Fields of the partial classes in File_CmdArchiveConversion.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	internal partial class File_CmdArchiveConversion
	{
		internal int m_itemID;
		internal int m_mode;
		internal com.quavavio.starteam.vts.comm.CommandRoute m_route;
	}

}
