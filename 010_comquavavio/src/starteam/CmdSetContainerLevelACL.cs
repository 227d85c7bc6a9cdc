/*
 * Sends an access control list for one class within a folder-level container, with a type limited
 * to 0, 1 or 2. The payload is the type, folder item ID, class ID, a presence flag and the ACE
 * list, and pop reads nothing.
 */
using com.ms.vjsharp.cor;
using com.quavavio.util;
using java.lang;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdSetContainerLevelACL : com.quavavio.starteam.vts.comm.CommandMacro
	{
		public CmdSetContainerLevelACL(int type, int folderItemID, int classID, vts.pickle.ACE[] list)
		{
			CmdSetContainerLevelACL instance = this;
			instance.initFields();
			this.m_folderItemID = folderItemID;
			this.m_type = type;
			this.m_classID = classID;
			this.m_acl = list;
			if (this.m_type != 0 && this.m_type != 1 && this.m_type != 2)
			{
				// The message includes the rejected value, for example ending in "m_type =5"; the
				// fields remain assigned either way.
				Assert.internalError("CmdSetContainerLevelACL.CmdSetContainerLevelACL(), m_type =" + this.m_type);
			}
		}

		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeInt(this.m_type);
			cmd.writeInt(this.m_folderItemID);
			cmd.writeInt(this.m_classID);
			// Null and empty lists differ on the wire: null sends false with zero ACEs, while an
			// empty array sends true with zero ACEs.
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
			this.m_folderItemID = -1;
			this.m_type = -1;
			this.m_classID = -1;
			this.m_acl = null;
		}

		[JavaFlags(26)]
		private static vts.comm.CommandRoute m_route;

		private int m_folderItemID;

		private int m_type;

		private int m_classID;

		private vts.pickle.ACE[] m_acl;
	}
}
