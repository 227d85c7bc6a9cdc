/*
 * Asks the server whether some permissions are granted on a container, identified by type, folder
 * and class. The answer is stored in m_granted.
 */
using System;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdContainerAccessTest : CommandMacro
	{
		private int m_folderID = -1;
		private int m_type = -1;
		private int m_classID = -1;
		private int m_permissions = -1;
		public bool m_granted = false;
		private static CommandRoute m_route;
		
		public CmdContainerAccessTest(int type, int folderID, int classID, int permissions)
		{
			m_folderID = folderID;
			m_type = type;
			m_classID = classID;
			m_permissions = permissions;
			
			// Only container types 0, 1 and 2 are accepted. Any other type throws
			// IllegalArgumentException with a formatted message, before anything is sent.
			if (m_type != 0 && m_type != 1 && m_type != 2)
			{
				System.Object[] args;
				args = new System.Object[]{ new java.lang.Integer(m_type) };
				throw new java.lang.IllegalArgumentException((String) Res.formatKey(ResIDs.INVALID_CONTAINER_TYPE_FMT, args));
			}
		}
		
		override internal protected bool isRetrySupported()
		{
			return true;
		}
		
		/// <summary>
		/// The write order here differs from the constructor's argument order: type, folder, class,
		/// then permissions.
		/// </summary>
		override internal protected void  push(Command cmd)
		{
			cmd.writeInt(m_type);
			cmd.writeInt(m_folderID);
			cmd.writeInt(m_classID);
			cmd.writeInt(m_permissions);
		}
		
		override internal protected void  pop(Command cmd)
		{
			// m_granted stays false until pop reads the server's boolean.
			m_granted = cmd.readBoolean();
		}
		
		override internal CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
