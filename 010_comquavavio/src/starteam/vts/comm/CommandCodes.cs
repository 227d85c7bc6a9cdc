using vjso = com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.commands;
namespace com.quavavio.starteam.vts.comm
{
	/// <summary> Request (Method) and reply (Response) codes that some commands pair in their route
	/// (CommandRoute(short[])). The request code is the command's number; the reply code names the
	/// layout pop() reads.
	/// @exclude Not intended for external use
	/// </summary>
	[vjso.JavaFlags(32)]
	internal sealed class CommandCodes
	{
		internal sealed class Method
		{
			internal const short CMD_CL_FOLDER_ADD2 = (short) ProjectCommands.PROJ_CMD_ADD_FOLDERS;
			internal const short CMD_CL_TASK_ADD_DEPENDENCY = (short) TaskCommands.TASK_CMD_ADD_TASK_PREDECESSOR;
			internal const short CMD_CL_ACCESS_GRANTED = (short) ServerCommands.SRVR_CMD_ACCESS_TEST;
		}
		
		internal sealed class Response
		{
			internal const short RSP_SV_SIMPLE_ANSWER = 1;
			internal const short RSP_SV_OBJECT_ID = 2;
			internal const short RSP_SV_FOLDER_LIST = 3;
		}
		
		private CommandCodes()
		{
		}
	}
}
