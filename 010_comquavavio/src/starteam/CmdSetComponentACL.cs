/*
 * Sends an access control list for a component identified by GUID, through the global-service base
 * built with the server and 65535. push writes the GUID, the save-empty flag and the ACE list, in
 * that order, and pop reads nothing back.
 */
using com.ms.vjsharp.cor;
using com.quavavio.util;
using java.lang;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdSetComponentACL : CmdMacroGlobalServiceCommand
	{
		public CmdSetComponentACL(Server server, GUID componentGUID, bool bSaveEmptyACL, vts.pickle.ACE[] acl) : base(server, 65535)
		{
			CmdSetComponentACL instance = this;
			instance.initFields();
			this.m_componentGUID = componentGUID;
			this.m_bSaveEmptyACL = bSaveEmptyACL;
			this.m_acl = acl;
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
			cmd.writeGUID(this.m_componentGUID);
			// The caller's m_bSaveEmptyACL flag goes out as given, and the ACE array is passed to
			// ACE.writeACL unchanged, without the null-to-empty substitution that the container,
			// item and object variants perform.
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

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			this.m_bSaveEmptyACL = false;
			this.m_acl = null;
		}

		[JavaFlags(26)]
		private static vts.comm.CommandRoute m_route;

		private GUID m_componentGUID;

		public bool m_bSaveEmptyACL;

		public vts.pickle.ACE[] m_acl;
	}
}
