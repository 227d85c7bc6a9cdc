/*
 * Sends a class ID followed by the source and target revision IDs of a merge point over the
 * view-operation route, and reads nothing back.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal class CmdMergeDelete : CommandMacro
	{
		public CmdMergeDelete(int classID, MergePoint point)
		{
			m_classID = classID;
			m_point = point;
		}
		/// <summary>
		/// Retry is allowed only as far as the base rule for edit commands permits.
		/// </summary>
		protected internal override bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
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
