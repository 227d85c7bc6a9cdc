/*
 * Removes the sync record for one file name at a destination and reads no reply.
 */
using System;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdDeleteSyncInfo : CommandMacro
	{
		private System.String m_Name;
		private int m_DestID;
		private bool m_CaseSensitive;
		
		private static CommandRoute m_route;
		
		public CmdDeleteSyncInfo(System.String fileName, int destID, bool caseSensitive)
		{
			m_Name = fileName;
			m_DestID = destID;
			m_CaseSensitive = caseSensitive;
		}
		
		override internal protected bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		
		override internal protected void  push(Command cmd)
		{
			// The wire order is name, case flag, then destination ID, which differs from the
			// constructor's argument order.
			cmd.writeString(m_Name);
			cmd.writeBoolean(m_CaseSensitive);
			cmd.writeInt(m_DestID);
		}
		
		override internal protected void  pop(Command cmd)
		{
		}
		
		override internal CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
