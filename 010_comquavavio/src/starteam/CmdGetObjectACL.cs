/*
 * Reads the access control list of one object. push sends the object ID and the class ID. pop
 * reads whether an ACL exists and then reads the entries through ACE.readACL. The results are left
 * in public fields rather than returned through getters.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;


namespace com.quavavio.starteam
{
	internal class CmdGetObjectACL : CommandMacro
	{
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private int m_objectID;
		private int m_classID;
		public bool m_exists;
		public ACE[] m_acl;

		public CmdGetObjectACL(int objectID, int classID)
		{
			InitBlock();
			this.m_objectID = objectID;
			this.m_classID = classID;
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_objectID);
			cmd.writeInt(m_classID);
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

		[JavaFlags(0x8002), EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void InitBlock()
		{
			// Both IDs start at -1 and are then overwritten by the constructor; m_exists and m_acl
			// hold false and null until a reply arrives.
			this.m_objectID = -1;
			this.m_classID = -1;
			this.m_exists = false;
			this.m_acl = null;
		}
	}
}
