/*
 * Passes every byte read and every query about checkout results (file time, executable flag,
 * status data, sync MD5, lock holder and state, revision ID) to one CmdCheckOutInputStream. That
 * command is built in the constructor from the connection, session GUID, view state, component ID,
 * request and file.
 */
namespace com.quavavio.starteam
{
    using com.ms.vjsharp.cor;
    using java.io;
    using System.ComponentModel;
    
    [JavaFlags(32)]
    internal class CheckOutInputStream : java.io.InputStream
    {
        private CmdCheckOutInputStream m_Cmd;

        [JavaThrownExceptions("1;java/io/IOException;")]
        public CheckOutInputStream(com.quavavio.starteam.vts.comm.Connection conn, com.quavavio.util.GUID auth, int viewstate, int compID, com.quavavio.starteam.vts.pickle.CheckoutRequest aRequest, File file)
        {
            this.initFields();
            if (aRequest.getGetKeywords())
            {
                file.getName();
                file.getParentFolder().getName();
                file.getView().getProject().getName();
            }
            // This single command serves all reads and getters. getCommand exposes the same object
            // so CheckOutStream can read keyword data from it.
            this.m_Cmd = new CmdCheckOutInputStream(conn, auth, viewstate, compID, aRequest, file);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override int read()
        {
            return this.m_Cmd.read();
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override int read(sbyte[] b, int off, int len)
        {
            // Returns whatever the command returns for this buffer range, with no checks or
            // buffering here.
            return this.m_Cmd.read(b, off, len);
        }

        public virtual double getFileTime()
        {
            return this.m_Cmd.getFileTime();
        }

        public virtual bool getFileExecutable()
        {
            return this.m_Cmd.getFileExecutable();
        }

        internal virtual com.quavavio.starteam.vts.pickle.StStatusData getStatusData()
        {
            return this.m_Cmd.getStatusData();
        }

        public virtual com.quavavio.util.MD5 getSyncMD5()
        {
            return this.m_Cmd.getSyncMD5();
        }

        [JavaFlags(0)]
        internal virtual int getExclusiveLockerID()
        {
            return this.m_Cmd.getExclusiveLockerID();
        }

        [JavaFlags(0)]
        internal virtual int getMyLockState()
        {
            return this.m_Cmd.getMyLockState();
        }

        internal virtual com.quavavio.starteam.vts.pickle.FileRevisionID getFileRevisionID()
        {
            return this.m_Cmd.getFileRevisionID();
        }

        /// <summary>
        /// CheckOutStream uses this to read keyword values, history, user map and view map for
        /// keyword expansion.
        /// </summary>
        internal virtual CmdCheckOutInputStream getCommand()
        {
            return this.m_Cmd;
        }

        [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
        private void initFields()
        {
            this.m_Cmd = null;
        }
    }
}
