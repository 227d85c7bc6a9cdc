/*
 * Reads the access control list of a whole component, identified by GUID, from a global service.
 * The results are left in the public fields m_exists and m_acl, which callers read directly after
 * the command has run.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	internal class CmdGetComponentACL : CmdMacroGlobalServiceCommand
	{
		private static CommandRoute m_route;
		private GUID m_componentGUID;
		private int m_type;
		public bool m_exists;
		public ACE[] m_acl;
		private void initFields()
		{
			this.m_type = -1;
			this.m_exists = false;
			this.m_acl = null;
		}
		public CmdGetComponentACL(Server server, GUID componentGUID) : base(server, 65535)
		{
			CmdGetComponentACL cmdGetComponentACL = this;
			cmdGetComponentACL.initFields();
			this.m_componentGUID = componentGUID;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void push(Command cmd)
		{
			cmd.writeGUID(this.m_componentGUID);
		}
		protected internal override void pop(Command cmd)
		{
			// The existence flag comes before the list, and both are read in this order whatever
			// the flag's value.
			this.m_exists = cmd.readBoolean();
			this.m_acl = ACE.readACL(cmd);
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdGetComponentACL.m_route;
		}
	}
}
