/*
 * Sends a class ID with a source and a target RevisionID over the read-only route, and turns the
 * reply into a MergePoint.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal class CmdMergeResolve : CommandMacro
	{
		public CmdMergeResolve(int classID, RevisionID source, RevisionID target)
		{
			m_classID = classID;
			m_source = source;
			m_target = target;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		public virtual MergePoint getMergePoint()
		{
			return m_result;
		}
		protected internal override void  push(Command cmd)
		{
			cmd.writeInt(m_classID);
			m_source.writeGuts(cmd);
			m_target.writeGuts(cmd);
		}
		/// <summary>
		/// The reply holds exactly two revision IDs, read source first, then target; getMergePoint
		/// returns null until this has run.
		/// </summary>
		protected internal override void  pop(Command cmd)
		{
			RevisionID sourceID;
			RevisionID targetID;
		
			sourceID = RevisionID.read(cmd);
			targetID = RevisionID.read(cmd);
			m_result = new MergePoint(sourceID, targetID);
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		
		private RevisionID m_source;
		private RevisionID m_target;
		private int m_classID;
		private MergePoint m_result;
		
		private static CommandRoute m_route = CmdRoutes.m_readOnly;
	}
}
