/*
 * Turns a checkout request into a server command and, once the file contents have been consumed,
 * decodes the reply fields that follow them. push sends the request, and pop reads nothing,
 * because finish reads the reply instead. finish first clears the command's GZIP flags and then
 * reads the reply fields in a fixed order: time, lock state, revision and MD5 data, and the
 * executable flag. Which fields are present depends on the command's revision level and on the
 * server's supported features. The results are kept in fields for the getters to return, and -1 or
 * null means the reply did not carry that value.
 */
using com.quavavio.util;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
    internal partial class CmdCheckOutInputStream : CommandMacro
    {
        private File m_file;
        /// <summary>
        /// One-byte buffer that the single-byte read passes to the three-argument read.
        /// </summary>
        private sbyte[] tmp = new sbyte[1];

        private Connection m_conn;

        private GUID m_auth;
        private int m_viewState;
        private int m_target;
        private Connection m_connection;
        private Command m_Cmd;
        private CheckoutRequest m_Request;
        private double m_FileTime = 0.0;
        private bool m_fileExecutable = false;
        private StStatusData m_statusData = null;
        private FileRevisionID m_revisionID = null;
        private MD5 m_fileMD5 = null;
        private MD5 m_syncMD5 = null;
        internal java.io.InputStream m_fileStream = null;
        private bool m_Started = false;
        private bool m_Done = false;

        private KeywordValues m_keywordValues = null;
        private vts.pickle.ItemRevision[] m_history = null;
        private java.util.Hashtable m_userMap = null;
        private java.util.Hashtable m_viewMap = null;

        /// <summary>
        /// Both lock fields start at -1 and keep that value until finish assigns them.
        /// </summary>
        private int m_exclusiveLockerID = -1;
        private int m_myLockState = -1;
        private int m_storageType = -1;

        private static CommandRoute m_route;

        /// <summary>
        /// Returns false, so this command reports that it does not support retry, unlike the edit
        /// commands beside it.
        /// </summary>
        protected internal override bool isRetrySupported()
        {
            return false;
        }

        public virtual double getFileTime()
        {
            return this.m_FileTime;
        }

        public virtual bool getFileExecutable()
        {
            return this.m_fileExecutable;
        }

        internal virtual StStatusData getStatusData()
        {
            return this.m_statusData;
        }

        internal virtual FileRevisionID getFileRevisionID()
        {
            return this.m_revisionID;
        }

        public virtual MD5 getFileMD5()
        {
            return m_fileMD5;
        }

        public virtual MD5 getSyncMD5()
        {
            return m_syncMD5;
        }

        internal virtual KeywordValues getKeywordValues()
        {
            return this.m_keywordValues;
        }

        public virtual vts.pickle.ItemRevision[] getHistory()
        {
            return m_history;
        }

        public virtual java.util.Hashtable getUserMap()
        {
            return m_userMap;
        }

        public virtual java.util.Hashtable getViewMap()
        {
            return m_viewMap;
        }

        internal virtual int getExclusiveLockerID()
        {
            return m_exclusiveLockerID;
        }

        internal virtual int getMyLockState()
        {
            return m_myLockState;
        }

        /// <summary>
        /// The command is ended here, so the caller must run finish only after the file contents
        /// have been read. Each read step must match the server's field order exactly, or every
        /// later field is decoded wrongly.
        /// </summary>
        private void finish()
        {

            // GZIP reading is turned off before the reply fields are read, so those fields are not
            // read through the compressed path.
            restoreCompression();

            m_FileTime = m_Cmd.readTime();
            bool fileExclusivelyLocked = false;
            int lockState = -1;
            int lockerID = -1;
            // From revision level 62 the server sends the lock state and the locker ID as two
            // ints, and they are stored as sent.
            if (m_Cmd.getRevisionLevel() >= 62)
            {
                lockState = m_Cmd.readInt();
                lockerID = m_Cmd.readInt();

                m_myLockState = lockState;
                m_exclusiveLockerID = lockerID;
            }
            else
            {
                // Older servers send only a boolean. When it is true, the lock state becomes
                // locked-by-me and the locker is the session's own user ID; when it is false, both
                // stay -1.
                fileExclusivelyLocked = m_Cmd.readBoolean();
                m_myLockState = -1;
                m_exclusiveLockerID = -1;

                if (fileExclusivelyLocked)
                {
                    m_myLockState = m_file.getServer().getPropertyEnums().MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME;
                    m_exclusiveLockerID = m_file.getServer().getSession().getUserID();
                }
                else
                {
                    m_myLockState = -1;
                    m_exclusiveLockerID = -1;
                }
            }

            // From revision level 80 the reply carries a revision ID and an MD5, and the sync MD5
            // is the same object, so m_statusData stays null. For example, at level 79 with update
            // status requested, status data is read and m_revisionID stays null.
            if (m_Cmd.getRevisionLevel() >= 80)
            {
                m_revisionID = FileRevisionID.read(m_Cmd);
                m_fileMD5 = m_Cmd.readMD5();
                m_syncMD5 = m_fileMD5;
            }
            else
            {
                if (m_Request.isUpdateStatus())
                {
                    m_statusData = StStatusData.read(m_file.getServer().getRepositoryID(), m_Cmd, m_Request.isUpdateStatus());
                    m_syncMD5 = m_statusData.m_syncMD5;
                }
                else
                {
                    m_syncMD5 = null;
                    m_revisionID = FileRevisionID.read(m_Cmd);
                }
            }
            // The executable flag is on the wire only when the server has this feature. Without
            // it, the flag is not read and stays false.
            if (m_file.getServer().getSupportedFeatures().hasFileExecutablePermission() == true)
            {
                m_fileExecutable = m_Cmd.readBoolean();
            }
            else
            {
                m_fileExecutable = false;
            }
            try
            {
                // If ending the command fails, the connection is told about the error first, and
                // then the same exception is rethrown to the caller.
                m_connection.terminateCommand(m_Cmd);
            }
            catch (java.io.IOException e)
            {
                m_connection.onCommandException(e);
                throw e;
            }
        }

        private void restoreCompression()
        {
            if (m_Cmd.hasGZIPContents())
            {
                m_Cmd.setHasGZIPContents(false);
                m_Cmd.setReadingGZIPContents(false);
            }
        }

        /// <summary>
        /// The result is masked with 0xFF so bytes come back as 0..255. A byte of 0xFF returns 255
        /// rather than -1, and -1 is kept for end of stream.
        /// </summary>
        internal virtual int read()
        {
            if (read(tmp, 0, 1) != -1)
                return ((sbyte) tmp[0]) & 0xFF;
            else
                return -1;
        }

        public CmdCheckOutInputStream(Connection conn, GUID auth, int viewstate, int target, CheckoutRequest aRequest, File file)
        {
            m_connection = conn;
            m_conn = conn;
            m_auth = auth;
            m_viewState = viewstate;
            m_target = target;
            m_Request = aRequest;
            m_file = file;
            // initialize runs only after every field is set, so any code it reaches sees the full
            // request, connection and file.
            initialize();
        }

        protected internal override void push(Command cmd)
        {
            // The request writes its own fields into the command, and this class adds nothing to
            // them.
            m_Request.writeGuts(cmd);
        }

        protected internal override void pop(Command cmd)
        {
        }

        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
    }
}
