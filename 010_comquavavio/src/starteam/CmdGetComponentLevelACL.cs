/*
 * Reads the access control list of one class within a component from a global service, sending the
 * component GUID and the class ID. The reply fills the public m_exists and m_acl fields, which
 * stay false and null until pop runs.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	internal class CmdGetComponentLevelACL : CmdMacroGlobalServiceCommand
	{
		private static CommandRoute m_route;
		private GUID m_componentGUID;
		private int m_classID;
		public bool m_exists;
		public ACE[] m_acl;
		private void initFields()
		{
			this.m_classID = -1;
			this.m_exists = false;
			this.m_acl = null;
		}
		public CmdGetComponentLevelACL(Server server, GUID componentGUID, int classID) : base(server, 65535)
		{
			CmdGetComponentLevelACL cmdGetComponentLevelACL = this;
			cmdGetComponentLevelACL.initFields();
			this.m_componentGUID = componentGUID;
			this.m_classID = classID;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void push(Command cmd)
		{
			cmd.writeGUID(this.m_componentGUID);
			// Only the GUID and class ID are sent; the object-level list is fetched by
			// CmdGetComponentObjectACL instead.
			cmd.writeInt(this.m_classID);
		}
		protected internal override void pop(Command cmd)
		{
			this.m_exists = cmd.readBoolean();
			this.m_acl = ACE.readACL(cmd);
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdGetComponentLevelACL.m_route;
		}
	}
}
