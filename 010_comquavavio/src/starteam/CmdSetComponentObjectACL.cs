/*
 * Sends an access control list for a single object of a given class within a component, through
 * the global-service base built with the server and 65535. push writes the GUID, object ID, class
 * ID, save-empty flag and ACE list, and pop reads nothing.
 */
using com.ms.vjsharp.cor;
using com.quavavio.util;
using java.lang;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdSetComponentObjectACL : CmdMacroGlobalServiceCommand
	{
		public CmdSetComponentObjectACL(Server server, GUID componentGUID, int classID, int objectID, bool bSaveEmptyACL, vts.pickle.ACE[] acl) : base(server, 65535)
		{
			CmdSetComponentObjectACL instance = this;
			instance.initFields();
			this.m_componentGUID = componentGUID;
			this.m_classID = classID;
			this.m_objectID = objectID;
			this.m_bSaveEmptyACL = bSaveEmptyACL;
			this.m_acl = acl;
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
			cmd.writeGUID(this.m_componentGUID);
			// The object ID is written before the class ID, the reverse of the constructor's
			// parameter order, so arguments given as (classID, objectID) go out as object then
			// class.
			cmd.writeInt(this.m_objectID);
			cmd.writeInt(this.m_classID);
			cmd.writeBoolean(this.m_bSaveEmptyACL);
			vts.pickle.ACE.writeACL(this.m_acl, cmd);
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
			// These defaults are replaced by the constructor's arguments straight after this call.
			this.m_classID = -1;
			this.m_objectID = -1;
			this.m_bSaveEmptyACL = false;
			this.m_acl = null;
		}

		[JavaFlags(26)]
		private static vts.comm.CommandRoute m_route;

		private GUID m_componentGUID;

		private int m_classID;

		private int m_objectID;

		private bool m_bSaveEmptyACL;

		private vts.pickle.ACE[] m_acl;
	}
}
