/*
 * Writes a class ID and a merge point's source and target revision IDs over the view-operation
 * route, and reads no reply data.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal class CmdMergeRecord : CommandMacro
	{
		public CmdMergeRecord(int classID, MergePoint point)
		{
			m_classID = classID;
			m_point = point;
		}
		/// <summary>
		/// Unlike CmdMergeDelete, retry is always allowed here, whatever the edit-command rule
		/// says.
		/// </summary>
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void  push(Command cmd)
		{
			cmd.writeInt(m_classID);
			m_point.getSource().writeGuts(cmd);
			m_point.getTarget().writeGuts(cmd);
		}
		protected internal override void  pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		
		private int m_classID;
		private MergePoint m_point;
		
		private static CommandRoute m_route = CmdRoutes.m_viewOperation;
	}
}
