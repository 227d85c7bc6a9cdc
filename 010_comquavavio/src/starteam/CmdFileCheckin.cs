/*
 * Sends a file check-in to the server and keeps what the server returns. The constructor captures
 * every request value. push writes them to the command in a fixed order, and the server revision
 * level decides which sync fields go out. pop reads the reply in the same way: the new snapshot
 * time, then either refreshed item values or status data, then optional keyword values and
 * history, and finally a delta. The getters stay null until pop has filled them. Retry depends on
 * the file sender as well, because the file stream goes out again on a retry.
 */
using java.lang;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;
using java.io;
namespace com.quavavio.starteam
{
	/// <summary> Class used to check in a file.</summary>
	internal class CmdFileCheckin:CommandMacro
	{
		private Property[] m_UnsavedProperties;
		private Item m_fileItem;
		/// <summary> Validates wether a checkin is forced or not (i.e. uncheckout first)</summary>
		private bool m_forceCheckin = true;

		/// <summary> Description of the checkin</summary>
		private string m_reason = null;

		/// <summary> File sender</summary>
		private FileStream.Sender m_sender = null;

		/// <summary> Lock status</summary>
		private int m_LockStatus = 0;

		private bool m_getKeywords = true;
		private int m_labelID = - 1;
		private SyncUpdateType m_syncUpdateType = null;
		private bool m_caseSensitive = false;
		private int m_destID = - 1;
		private double m_syncTime = 0.0;
		private int m_syncSize = 0;
		private MD5 m_syncMD5 = new MD5();

		private StStatusData m_statusData = null;
		private KeywordValues m_keywordValues = null;
		private vts.pickle.ItemRevision[] m_history = null;

		private TypedResource_Marshaler m_marshaler = null;
		private GUID m_serverID = null;
		private FileRevisionID m_syncRevisionID = null;
		private bool m_locallyModified = false;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.FIL_SET, CommandType.FIL_CHECKIN);

		/// <summary>
		/// InitBlock first puts the fields back to their defaults, and the arguments then overwrite
		/// them, so every field holds the caller's value.
		/// </summary>
		public CmdFileCheckin(Item fileItem, string reason, FileStream.Sender sender, int lockStatus, Property[] unsavedprops, bool forceCheckin, int labelID, SyncUpdateType updateType, int destID, bool caseSensitive, double syncTime, int syncSize, MD5 syncMD5, bool getKeywords, TypedResource_Marshaler marshaler, GUID serverID, FileRevisionID syncRevisionID, bool locallyModified)
		{
			InitBlock();
			m_serverID = serverID;
			m_forceCheckin = forceCheckin;
			m_marshaler = marshaler;
			m_fileItem = fileItem;
			m_reason = reason;
			m_syncTime = syncTime;
			m_syncSize = syncSize;
			m_syncMD5 = syncMD5;
			m_destID = destID;
			m_caseSensitive = caseSensitive;
			m_getKeywords = getKeywords;
			m_sender = sender;
			m_LockStatus = lockStatus;
			m_UnsavedProperties = unsavedprops;
			m_labelID = labelID;
			m_syncUpdateType = updateType;
			m_syncRevisionID = syncRevisionID;
			m_locallyModified = locallyModified;
		}

		internal virtual StStatusData getStatusData()
		{
			return m_statusData;
		}

		internal virtual KeywordValues getKeywordValues()
		{
			return m_keywordValues;
		}

		public virtual vts.pickle.ItemRevision[] getHistory()
		{
			return m_history;
		}

		/// <summary>
		/// Retry needs both the edit-command rule and the sender's consent, since a retried
		/// check-in has to send the file stream a second time.
		/// </summary>
		protected internal override bool isRetrySupported()
		{
			return this.isRetrySupportedForEditCommand() && m_sender.isRetrySupported();
		}

		/// <summary>
		/// Only the sender has per-attempt state to reset, so that it can supply the stream again.
		/// </summary>
		protected internal override void prepareForRetry()
		{
			m_sender.prepareForRetry();
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(0);
			cmd.writeInt(m_fileItem.getItemID());
			cmd.writeInt(- 1);
			// The marshaler writes the item's properties and merges in the unsaved property values
			// given at construction.
			m_marshaler.writeItemProperties((TypedResource) m_fileItem, m_UnsavedProperties, cmd);
			cmd.writeString(m_reason);
			OLEDate date = m_fileItem.getSnapshotTime();
			cmd.writeTime(date.getDoubleValue());
			cmd.writeInt(102);
			cmd.writeBoolean(m_forceCheckin);
			// At revision levels with client-managed status, the request carries the sync revision
			// ID and the locally-modified flag.
			if (SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()))
			{
				m_syncRevisionID.writeGuts(cmd);
				cmd.writeBoolean(m_locallyModified);
			}
			cmd.writeInt(m_LockStatus);
			cmd.writeInt(m_labelID);
			// Other revision levels send the update type instead, and the time, size and MD5
			// follow only when the type is UPDATE.
			if (!SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()))
			{
				cmd.writeInt(m_syncUpdateType.getCode());
				if (m_syncUpdateType == SyncUpdateType.UPDATE)
				{
					cmd.writeTime(m_syncTime);
					cmd.writeInt(m_syncSize);
					cmd.writeMD5(m_syncMD5);
				}
				cmd.writeBoolean(m_caseSensitive);
				cmd.writeInt(m_destID);
				cmd.writeBoolean(true);
			}
			cmd.writeBoolean(m_getKeywords);
			// The file content goes last, after all scalar fields, through the sender's stream.
			cmd.writeFileStream(m_sender.getStream());
		}

		protected internal override void pop(Command cmd)
		{
			// The leading int of the reply is read and discarded so that the read position stays
			// aligned.
			cmd.readInt();
			double value_Renamed = cmd.readTime();
			m_fileItem.setSnapshotTime(new OLEDate(value_Renamed));
			// The revision-level test here must match the one in push, because the server's reply
			// layout follows the same rule.
			if (SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()))
			{
				// Set the new values of the item
				m_marshaler.readItem((TypedResource) m_fileItem, cmd);
			}
			// Status data comes back only for UPDATE at levels without client-managed status; in
			// every other case m_statusData stays null.
			if (!SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()) && m_syncUpdateType == SyncUpdateType.UPDATE)
			{
				m_statusData = StStatusData.read(m_serverID, cmd);
			}
			// Keywords and history are read only when push asked for them; the history is a count
			// followed by that many revisions, so a count of 0 gives an empty array.
			if (m_getKeywords)
			{
				m_keywordValues = KeywordValues.read(cmd);
				int cnt = cmd.readInt();
				vts.pickle.ItemRevision[] rv = new vts.pickle.ItemRevision[cnt];
				for (int i = 0; i < cnt; i++)
					rv[i] = vts.pickle.ItemRevision.read(cmd);
				m_history = rv;
			}
			// The delta is read and not kept, which consumes the rest of the reply.
			Delta.readFromWire(cmd);
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_forceCheckin = true;
			m_fileItem = null;
			m_reason = null;
			m_sender = null;
			m_LockStatus = 0;
			m_getKeywords = true;
			m_labelID = - 1;
			m_syncUpdateType = null;
			m_caseSensitive = false;
			m_destID = - 1;
			m_syncTime = 0.0;
			m_syncSize = 0;
			m_syncMD5 = new MD5();
			m_statusData = null;
			m_keywordValues = null;
			m_history = null;
			m_syncRevisionID = null;
			m_locallyModified = false;
		}
	}
}
