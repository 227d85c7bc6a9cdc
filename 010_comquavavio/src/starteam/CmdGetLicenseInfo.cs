/*
 * Asks the server for its license information. push sends no arguments, and pop hands the reply to
 * ServerLicenseInfo.read. getInfo returns that result, or null before pop. Unlike the other
 * commands here, this one builds its route anew on each call from fixed values.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;


namespace com.quavavio.starteam
{
	internal class CmdGetLicenseInfo : CommandMacro
	{
		private ServerLicenseInfo m_info;

		public CmdGetLicenseInfo()
		{
			InitBlock();
		}

		[JavaFlags(0)]
		internal virtual ServerLicenseInfo getInfo()
		{
			return m_info;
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
			m_info = ServerLicenseInfo.read(aCmd);
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return new CommandRoute(1073741824, 0, 1024, "SRVR_CMD_GET_LICENSE_INFO");
		}

		[JavaFlags(0x8002), EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void InitBlock()
		{
			this.m_info = null;
		}
	}
}
