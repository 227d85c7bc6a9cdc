/*
 * Sends an access control list for a single item identified by its ID, and pop reads nothing back.
 */
using com.ms.vjsharp.cor;
using com.quavavio.util;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class CmdSetItemACL : com.quavavio.starteam.vts.comm.CommandMacro
	{
		public CmdSetItemACL(int itemID, vts.pickle.ACE[] list)
		{
			CmdSetItemACL instance = this;
			instance.initFields();
			this.m_itemID = itemID;
			this.m_acl = list;
		}

		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		protected internal override void push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeInt(this.m_itemID);
			// The boolean separates null from a supplied list: null becomes false plus an empty
			// ACE list, while any array, even of length zero, goes out with true.
			if (this.m_acl == null)
			{
				cmd.writeBoolean(false);
				vts.pickle.ACE.writeACL(new vts.pickle.ACE[0], cmd);
			}
			else
			{
				cmd.writeBoolean(true);
				vts.pickle.ACE.writeACL(this.m_acl, cmd);
			}
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}

		[JavaFlags(4)]
		internal override vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			// -1 and null are only defaults; the constructor overwrites both right after this
			// call.
			this.m_itemID = -1;
			this.m_acl = null;
		}

		[JavaFlags(26)]
		private static vts.comm.CommandRoute m_route;

		private int m_itemID;

		private vts.pickle.ACE[] m_acl;
	}
}
