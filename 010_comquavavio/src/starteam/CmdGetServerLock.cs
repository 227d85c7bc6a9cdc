/*
 * Reads the server's lock mode. push sends nothing and pop reads a single int. getLockStatus
 * returns that value, or -1 if no valid reply has been read.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;


namespace com.quavavio.starteam
{
	internal class CmdGetServerLock : CommandMacro
	{
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private int m_lockMode;

		public CmdGetServerLock()
		{
			InitBlock();
		}

		[JavaFlags(0)]
		internal virtual int getLockStatus()
		{
			return m_lockMode;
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
		protected internal override void pop(Command cmd)
		{
			int lockMode = cmd.readInt();

			// Only 1, 2 and 3 are stored; any other value leaves m_lockMode unchanged and goes to
			// Assert.internalError with the value in the message, for example "lockMode=7".
			if (lockMode == 1 || lockMode == 2 || lockMode == 3)
			{
				m_lockMode = lockMode;
			}
			else
			{
				Assert.internalError(new java.lang.StringBuffer().append("CmdGetServerLock.pop(), lockMode=").append(lockMode)
					.ToString());
			}
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[JavaFlags(0x8002), EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void InitBlock()
		{
			this.m_lockMode = -1;
		}
	}
}
