using vjso = com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.commands;
namespace com.quavavio.starteam.vts.comm
{
	/// <summary> Command sets: the service a command is addressed to (0 for the project commands
	/// themselves). Used with CommandType in CommandRoute(int, int).
	/// @exclude Not intended for external use
	/// </summary>
	[vjso.JavaFlags(32)]
	internal sealed class CommandSet
	{
		internal const int ACL_SET = 0;
		internal const int FOL_SET = 0;
		internal const int FIL_SET = 0;
		internal const int MSC_SET = 0;
		internal const int AFT_SET = ServiceID.ITEMDATA;
		internal const int ATT_SET = ServiceID.ATTACHMENT;
		internal const int CAT_SET = ServiceID.CLASSCATALOG;
		
		private CommandSet()
		{
		}
	}
}
