/*
 * Reads the access control list of a single object from a global service, given the component
 * GUID, class ID and object ID. The reply sets the public m_exists flag and the m_acl list for
 * callers to read after execution; until then they hold false and null.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	internal class CmdGetComponentObjectACL : CmdMacroGlobalServiceCommand
	{
		private static CommandRoute m_route;
		private GUID m_componentGUID;
		private int m_classID;
		private int m_objectID;
		public bool m_exists;
		public ACE[] m_acl;
		private void initFields()
		{
			this.m_classID = -1;
			this.m_objectID = -1;
			this.m_exists = false;
			this.m_acl = null;
		}
		public CmdGetComponentObjectACL(Server server, GUID componentGUID, int classID, int objectID) : base(server, 65535)
		{
			CmdGetComponentObjectACL cmdGetComponentObjectACL = this;
			cmdGetComponentObjectACL.initFields();
			this.m_componentGUID = componentGUID;
			this.m_classID = classID;
			this.m_objectID = objectID;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void push(Command cmd)
		{
			cmd.writeGUID(this.m_componentGUID);
			// The object ID precedes the class ID on the wire. This is the reverse of the
			// constructor's parameter order, and unlike the class-level variant, which sends only
			// the class ID.
			cmd.writeInt(this.m_objectID);
			cmd.writeInt(this.m_classID);
		}
		protected internal override void pop(Command cmd)
		{
			this.m_exists = cmd.readBoolean();
			this.m_acl = ACE.readACL(cmd);
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdGetComponentObjectACL.m_route;
		}
	}
}
