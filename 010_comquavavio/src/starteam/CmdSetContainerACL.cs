/*
 * Sends an access control list for a folder-level container, tagged with a type that must be 0, 1
 * or 2. push writes the type, the folder item ID, a presence flag and the ACE list, and pop reads
 * nothing back.
 */
using com.ms.vjsharp.cor;
using com.quavavio.util;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class CmdSetContainerACL : com.quavavio.starteam.vts.comm.CommandMacro
	{
		public CmdSetContainerACL(int type, int folderItemID, vts.pickle.ACE[] list)
		{
			CmdSetContainerACL instance = this;
			instance.initFields();
			this.m_folderItemID = folderItemID;
			this.m_type = type;
			this.m_acl = list;
			// The fields are assigned before this check, so a type such as 3 is still stored after
			// Assert.internalError is called.
			if (this.m_type != 0 && this.m_type != 1 && this.m_type != 2)
			{
				Assert.internalError("CmdSetContainerACL.CmdSetContainerACL()");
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
			// A null list is sent as false followed by an empty ACE list, so a list always follows
			// the flag; a non-null array, even an empty one, is sent with true.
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
			this.m_acl = null;
		}

		[JavaFlags(26)]
		private static vts.comm.CommandRoute m_route;

		private int m_folderItemID;

		private int m_type;

		private vts.pickle.ACE[] m_acl;
	}
}
