/*
 * Sends a batch of sync records to the server and fills each record with the status data the
 * server sends back. push writes six count-prefixed lists, and every list is walked in the
 * collection's unique-ID order, so entry i of each list belongs to the same record. pop matches
 * each reply entry to its record by unique ID. The collection given to the constructor is both the
 * source of the request and the target of the results.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
namespace com.quavavio.starteam
{
	internal class CmdGetSyncInfo : CommandMacro
	{
		private SyncInfoCollection m_syncinfos;

		private bool m_caseSensitive;

		private com.quavavio.util.GUID m_serverID;

		private static CommandRoute m_route;

		public CmdGetSyncInfo(SyncInfoCollection info, bool caseSensitive, com.quavavio.util.GUID serverID)
		{
			// The collection is kept by reference, so pop writes its results into the caller's own
			// SyncInfo objects.
			m_syncinfos = info;
			m_caseSensitive = caseSensitive;
			m_serverID = serverID;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			int size = m_syncinfos.size();
			cmd.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				cmd.writeInt(m_syncinfos.getUniqueID(i));
			}
			cmd.writeInt(size);
			for (int j = 0; j < size; j++)
			{
				int uniqueID = m_syncinfos.getUniqueID(j);
				cmd.writeInt(m_syncinfos.getSyncInfo(uniqueID).getRecordID());
			}
			cmd.writeInt(size);
			for (int k = 0; k < size; k++)
			{
				int uniqueID = m_syncinfos.getUniqueID(k);
				cmd.writeBoolean(m_syncinfos.getSyncInfo(uniqueID).getSyncAndTipDiffer());
			}
			cmd.writeInt(size);
			// Each entry in this list carries four values, so for three records the list is the
			// count 3 followed by twelve values.
			for (int l = 0; l < size; l++)
			{
				int uniqueID = m_syncinfos.getUniqueID(l);
				SyncInfo syncInfo = m_syncinfos.getSyncInfo(uniqueID);
				cmd.writeString(syncInfo.getFileName());
				cmd.writeInt(syncInfo.getTipObjectID());
				cmd.writeInt(syncInfo.getTipRevision());
				cmd.writeInt(syncInfo.getTipContentRevision());
			}
			cmd.writeInt(size);
			for (int m = 0; m < size; m++)
			{
				int uniqueID = m_syncinfos.getUniqueID(m);
				cmd.writeTime(m_syncinfos.getSyncInfo(uniqueID).getModifiedTime());
			}
			cmd.writeInt(size);
			for (int n = 0; n < size; n++)
			{
				int uniqueID = m_syncinfos.getUniqueID(n);
				cmd.writeInt(m_syncinfos.getSyncInfo(uniqueID).getDestID());
			}
			// The case flag and a fixed true close the request after the six lists.
			cmd.writeBoolean(m_caseSensitive);
			cmd.writeBoolean(true);
		}

		protected internal override void pop(Command cmd)
		{
			int count = cmd.readInt();
			for (int i = 0; i < count; i++)
			{
				int uniqueID = cmd.readInt();
				// The server ID goes into the status reader, and the uniqueID read just before
				// picks which record receives the result.
				StStatusData statusData = StStatusData.read(m_serverID, cmd);
				SyncInfo syncInfo = m_syncinfos.getSyncInfo(uniqueID);
				syncInfo.setData(statusData);
			}
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		static CmdGetSyncInfo()
		{
			m_route = new CommandRoute(3, new CommandId(19));
		}
	}
}
