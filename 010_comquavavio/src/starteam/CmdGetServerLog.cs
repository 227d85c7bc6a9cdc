/*
 * Fetches the server log as a single string. push sends nothing, pop reads one string from the
 * reply, and getLog returns it, or null until pop has run. Retry is always allowed, and each pop
 * simply overwrites the stored text.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;


namespace com.quavavio.starteam
{
	internal class CmdGetServerLog : CommandMacro
	{
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private string m_log;

		public CmdGetServerLog()
		{
			InitBlock();
		}

		public virtual string getLog()
		{
			return m_log;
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
			m_log = aCmd.readString();
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
		private void InitBlock()
		{
			this.m_log = null;
		}
	}
}
