/*
 * Adds a file item on the server. push writes the item's properties, the lock and label settings,
 * optional sync data and the file stream. pop then updates the item with the ID and snapshot time
 * that the server assigned, and reads any status, keyword and history data that was requested. The
 * fields that appear in both directions depend on whether the revision level uses client-managed
 * status.
 */
using System;
using com.quavavio.util;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
    internal class CmdFileAdd : CommandMacro
    {
        private Item m_fileItem;
        private Property[] m_unsavedProperties;
        private int m_folderID;
        private System.String m_comment;
        private FileStream.Sender m_sender;
        private int m_lockStatus;
        private bool m_getKeywords;
        private int m_labelID;
        private SyncUpdateType m_syncUpdateType;
        private bool m_caseSensitive;
        private int m_destID;
        private double m_syncTime;
        private int m_syncSize;
        private MD5 m_syncMD5;

        private StStatusData m_statusData;
        private KeywordValues m_keywordValues;
        private vts.pickle.ItemRevision[] m_history;
        private TypedResource_Marshaler m_marshaler = null;
        private GUID m_serverID;

        private static CommandRoute m_route;

        public CmdFileAdd(Item fileItem, int folderID, System.String comment, FileStream.Sender sender, int lockStatus, Property[] unsavedprops, int labelID, SyncUpdateType updateType, int destID, bool caseSensitive, double syncTime, int syncSize, MD5 syncMD5, bool getKeywords, TypedResource_Marshaler marshaler, GUID serverID)
        {
            m_serverID = serverID;
            m_marshaler = marshaler;
            m_fileItem = fileItem;
            m_folderID = folderID;
            m_comment = comment;
            m_getKeywords = getKeywords;
            m_labelID = labelID;
            m_destID = destID;
            m_syncTime = syncTime;
            m_syncSize = syncSize;
            m_syncMD5 = syncMD5;
            m_caseSensitive = caseSensitive;
            m_sender = sender;
            m_lockStatus = lockStatus;
            m_unsavedProperties = unsavedprops;
            m_syncUpdateType = updateType;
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

        protected internal override bool isRetrySupported()
        {
            // A retry needs both the edit-command rule and the sender to agree. If either says no,
            // retry is refused.
            return (isRetrySupportedForEditCommand() && m_sender.isRetrySupported()) ? true : false;
        }

        protected internal override void prepareForRetry()
        {
            // The sender prepares itself so that its stream can be sent again on the next push.
            m_sender.prepareForRetry();
        }

        protected internal override void push(Command cmd)
        {
            cmd.writeInt(0); // Dummy
            cmd.writeInt(m_fileItem.getItemID());
            cmd.writeInt(m_folderID);

            m_marshaler.writeItemProperties(m_fileItem, m_unsavedProperties, cmd);

            cmd.writeString(m_comment);
            cmd.writeTime(0);
            cmd.writeInt(101); // Dummy
            cmd.writeInt(m_lockStatus);
            cmd.writeInt(m_labelID);

            // When status is not client-managed, the sync fields are written here. An UPDATE adds
            // time, size and MD5 after its code, and any other type writes only the code before
            // the case flag and destination.
            if (!SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()))
            {
                cmd.writeInt(m_syncUpdateType.getCode());

                // UPDATE is matched by reference, so only that exact instance counts as an update.
                if ((System.Object)m_syncUpdateType == (System.Object)SyncUpdateType.UPDATE)
                {
                    cmd.writeTime(m_syncTime);
                    cmd.writeInt(m_syncSize);
                    cmd.writeMD5(m_syncMD5);
                }

                cmd.writeBoolean(m_caseSensitive);
                cmd.writeInt(m_destID);
                cmd.writeBoolean(true); // Dummy
            }

            cmd.writeBoolean(m_getKeywords);
            // The file contents go last, after all the fixed fields.
            cmd.writeFileStream(m_sender.getStream());
        }

        protected internal override void pop(Command cmd)
        {
            // The item ID and snapshot time that the server assigned overwrite the values on the
            // item passed in.
            m_fileItem.setItemID(cmd.readInt());

            double snapshotTime = cmd.readTime();
            m_fileItem.setSnapshotTime(new OLEDate(snapshotTime));

            // With client-managed status, the marshaler reads the whole item state back into the
            // item.
            if (SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()))
            {
                m_marshaler.readItem(m_fileItem, cmd);
            }

            if (!SystemRevisionNumbers.isClientManagedStatus(cmd.getRevisionLevel()))
            {
                // Status data is read only for UPDATE on servers that do not use client-managed
                // status. Otherwise m_statusData stays null.
                if ((System.Object)m_syncUpdateType == (System.Object)SyncUpdateType.UPDATE)
                {
                    m_statusData = StStatusData.read(m_serverID, cmd);
                }
            }

            // Keywords and history are on the wire only if push asked for them. A count of 3, for
            // example, leads to three revision reads into a 3-element array.
            if (m_getKeywords)
            {
                m_keywordValues = KeywordValues.read(cmd);
                int l = cmd.readInt();
                m_history = new vts.pickle.ItemRevision[l];

                for (int i = 0; i < l; i++)
                {
                    m_history[i] = vts.pickle.ItemRevision.read(cmd);
                }
            }

            // The delta data is always read last, whatever was requested.
            Delta.readFromWire(cmd);
        }

        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
    }
}
