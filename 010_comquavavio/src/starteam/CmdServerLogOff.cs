/*
 * Defines a command with no payload: push writes nothing and pop reads nothing, so the request
 * carries only the route returned by getCommandRoute.
 */
using com.ms.vjsharp.cor;
using java.lang;

namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class CmdServerLogOff : com.quavavio.starteam.vts.comm.CommandMacro
	{
		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			// Whether a retry is allowed is left to the base class's edit-command rule instead of
			// being fixed here.
			return isRetrySupportedForEditCommand();
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		protected internal override void push(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		protected internal override void pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}

		[JavaFlags(4)]
		internal override vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[JavaFlags(26)]
		private static vts.comm.CommandRoute m_route;
	}
}
