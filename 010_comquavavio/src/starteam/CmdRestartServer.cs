/*
 * Sends the server a request with no payload and reads no reply. The command is identified only by
 * its route, and retry follows the edit-command rule.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class CmdRestartServer : com.quavavio.starteam.vts.comm.CommandMacro
	{
		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		public CmdRestartServer()
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
