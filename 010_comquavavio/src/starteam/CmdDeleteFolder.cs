/*
 * Sends a folder deletion as the parent ID, then the folder ID, then a constant false flag, and
 * reads no reply.
 */
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdDeleteFolder : CommandMacro
	{
		private int m_folderid = -1;
		private int m_parentid = -1;
		private static CommandRoute m_route;
		
		public CmdDeleteFolder(int folderID, int parentID)
		{
			m_folderid = folderID;
			m_parentid = parentID;
		}
		
		override internal protected bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		
		override internal protected void  push(Command cmd)
		{
			// The parent is written before the folder, which is the reverse of the constructor's
			// argument order.
			cmd.writeInt(m_parentid);
			cmd.writeInt(m_folderid);
			cmd.writeBoolean(false);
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
