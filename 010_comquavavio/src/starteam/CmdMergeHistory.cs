/*
 * Fetches the merge points recorded for one revision of an item through the global service command
 * base. getMergeHistory builds a RevisionID from the item's object ID and revision number, runs
 * the command, and returns the array that pop filled in.
 */
using java.util;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal class CmdMergeHistory : CmdMacroGlobalServiceCommand
	{
		internal static MergePoint[] getMergeHistory(Item item)
		{
			CmdMergeHistory mhc;
			RevisionID revisionID;
		
			revisionID = new RevisionID(item.getObjectID(), item.getRevisionNumber());
			// 65535 is the component class ID, which the base passes on to execute.
			mhc = new CmdMergeHistory(item.getServer(), 65535, item.getType().getClassID(), revisionID);
			mhc.execute();
			return mhc.getMergePoints();
		}
		
		public CmdMergeHistory(Server server, int componentClassID, int classID, RevisionID revisionID) : base(server, componentClassID)
		{
			InitBlock();
			m_classID = classID;
			m_revisionID = revisionID;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		public virtual MergePoint[] getMergePoints()
		{
			return m_mergePoints;
		}
		protected internal override void  push(Command cmd)
		{
			cmd.writeInt(m_classID);
			m_revisionID.writeGuts(cmd);
		}
		/// <summary>
		/// Reads a count followed by that many source and target RevisionID pairs. A count of zero
		/// gives an empty array rather than null, but getMergePoints returns null until pop has
		/// run.
		/// </summary>
		protected internal override void  pop(Command cmd)
		{
			Vector vec;
			int cnt;
			int i;
			MergePoint point;
			RevisionID sourceID;
			RevisionID targetID;
		
			vec = new Vector();
			cnt = cmd.readInt();
			for (i = 0; i < cnt; i++)
			{
				sourceID = RevisionID.read(cmd);
				targetID = RevisionID.read(cmd);
				point = new MergePoint(sourceID, targetID);
				vec.addElement(point);
			}
			m_mergePoints = new MergePoint[vec.size()];
			vec.copyInto(m_mergePoints);
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		private void  InitBlock()
		{
			m_mergePoints = null;
		}
		
		private RevisionID m_revisionID;
		private int m_classID;
		private MergePoint[] m_mergePoints;
		
		private static CommandRoute m_route = CmdRoutes.m_readOnly;
	}
}
