/*
 * Fetches the server configuration. No arguments are sent, and pop builds the result from the
 * reply with ServerConfiguration.read. getConfig returns that result, or null if no reply has been
 * read yet. Retry is always allowed.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;


namespace com.quavavio.starteam
{
	internal class CmdGetServerConfig : CommandMacro
	{
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private ServerConfiguration m_config;

		public CmdGetServerConfig()
		{
		}

		public virtual ServerConfiguration getConfig()
		{
			return m_config;
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command aCmd)
		{
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command aCmd)
		{
			this.m_config = ServerConfiguration.read(aCmd);
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
