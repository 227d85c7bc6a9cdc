/*
 * Sends an access control list for one object of a given class, addressed by object ID and class
 * ID rather than by a component GUID, and pop reads nothing back.
 */
using com.ms.vjsharp.cor;
using com.quavavio.util;
using java.lang;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdSetObjectACL : com.quavavio.starteam.vts.comm.CommandMacro
	{
		public CmdSetObjectACL(int objectID, int classID, vts.pickle.ACE[] list)
		{
			CmdSetObjectACL instance = this;
			instance.initFields();
			this.m_objectID = objectID;
			this.m_classID = classID;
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
			// The object ID is written before the class ID, matching the constructor's parameter
			// order.
			cmd.writeInt(this.m_objectID);
			cmd.writeInt(this.m_classID);
			// A null list is encoded as false with an empty ACE list, so a list always follows the
			// flag; a real array, empty or not, is sent with true.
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

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			this.m_objectID = -1;
			this.m_classID = -1;
			this.m_acl = null;
		}

		[JavaFlags(26)]
		private static vts.comm.CommandRoute m_route;

		private int m_objectID;

		private int m_classID;

		private vts.pickle.ACE[] m_acl;
	}
}
