/*
 * Asks a global service whether the given rights are held on one object of a component, named by
 * component GUID, class ID and object ID. The reply body is empty, so this command reads nothing
 * back, and it can be retried.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	internal class CmdCheckComponentObjectAccess : CmdMacroGlobalServiceCommand
	{
		private GUID m_componentGUID;
		private int m_classID;
		private int m_objectID;
		private int m_nDesiredRights;
		private static CommandRoute m_route;
		private void initFields()
		{
			this.m_classID = -1;
			this.m_objectID = -1;
			// These -1 defaults are overwritten by the constructor right after this call.
			this.m_nDesiredRights = -1;
		}
		public CmdCheckComponentObjectAccess(Server server, GUID componentGUID, int classID, int objectID, int nDesiredRights) : base(server, 65535)
		{
			CmdCheckComponentObjectAccess cmdCheckComponentObjectAccess = this;
			cmdCheckComponentObjectAccess.initFields();
			this.m_componentGUID = componentGUID;
			this.m_classID = classID;
			this.m_objectID = objectID;
			this.m_nDesiredRights = nDesiredRights;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void push(Command cmd)
		{
			cmd.writeGUID(this.m_componentGUID);
			// The fields go out as GUID, object ID, class ID, then rights. Object comes before
			// class here, the reverse of the constructor's parameter order.
			cmd.writeInt(this.m_objectID);
			cmd.writeInt(this.m_classID);
			cmd.writeInt(this.m_nDesiredRights);
		}
		protected internal override void pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdCheckComponentObjectAccess.m_route;
		}
	}
}
