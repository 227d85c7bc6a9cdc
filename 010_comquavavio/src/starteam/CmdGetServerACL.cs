/*
 * Reads the server-wide access control list. No request arguments are sent. pop reads an exists
 * flag and then the ACL entries through ACE.readACL into public fields, which stay false and null
 * until a reply is read.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;


namespace com.quavavio.starteam
{
	internal class CmdGetServerACL : CommandMacro
	{
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		public ACE[] m_acl;
		public bool m_exists;

		public CmdGetServerACL()
		{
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
			m_exists = cmd.readBoolean();
			m_acl = ACE.readACL(cmd);
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
