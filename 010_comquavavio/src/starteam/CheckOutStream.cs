/*
 * Checks out the file's current revision as a byte stream and can expand keywords and convert line
 * endings as it streams. init builds a CheckoutRequest from the file, opens a CheckOutInputStream,
 * and stacks readers on it. A KeywordReader is added when keywords are requested, then an
 * EOLReader when an EOL string is given. The last reader is turned back into bytes and buffered.
 * Only the four-argument constructor calls init, so only it sets m_COstream and m_source, which
 * reads, close and the checkout getters depend on.
 */
namespace com.quavavio.starteam
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.quavavio.starteam.vts.pickle;
    using com.quavavio.util;
    using java.io;
    using System.ComponentModel;
    
    [JavaFlags(32)]
    internal partial class CheckOutStream : java.io.InputStream
    {
        /// <summary>
        /// Null or empty means no end-of-line conversion is layered in.
        /// </summary>
        private string m_EOL;

        private bool m_doKeywords;

        /// <summary>
        /// Passed unchanged as the lock status of the CheckoutRequest.
        /// </summary>
        private int m_LockStatus;

        private java.io.InputStream m_source;

        private CheckOutInputStream m_COstream;

        private Keywords m_keywords;

        /// <summary>
        /// Set only when a keyword or EOL reader was layered, so the delivered bytes may differ
        /// from the raw checkout bytes.
        /// </summary>
        private bool m_transformsApplied;

        public CheckOutStream(File file)
        {
            this.initFields();
            this.m_File = file;
        }

        [JavaFlags(0)]
        internal virtual bool getTransformsApplied()
        {
            return this.m_transformsApplied;
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public CheckOutStream(File file, int lockStatus, string eol, bool doKeywords)
        {
            this.initFields();
            this.m_File = file;
            this.m_EOL = eol;
            this.m_doKeywords = doKeywords;
            this.m_LockStatus = lockStatus;
            this.init();
        }

        public virtual double getFileTime()
        {
            return this.m_COstream.getFileTime();
        }

        public virtual bool getFileExecutable()
        {
            return this.m_COstream.getFileExecutable();
        }

        [JavaFlags(0)]
        internal virtual Keywords getKeywords()
        {
            return this.m_keywords;
        }

        [JavaFlags(0)]
        internal virtual com.quavavio.util.MD5 getSyncMD5()
        {
            return this.m_COstream.getSyncMD5();
        }

        [JavaFlags(0)]
        internal virtual int getExclusiveLockerID()
        {
            return this.m_COstream.getExclusiveLockerID();
        }

        [JavaFlags(0)]
        internal virtual int getMyLockState()
        {
            return this.m_COstream.getMyLockState();
        }

        internal virtual StStatusData getStatusData()
        {
            return this.m_COstream.getStatusData();
        }

        internal virtual FileRevisionID getFileRevisionID()
        {
            return this.m_COstream.getFileRevisionID();
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        private void init()
        {
            Server server = this.m_File.getServer();
            int objectID = this.m_File.getObjectID();
            // The request checks out by object ID at the revision number read from the file's
            // REVISION_NUMBER property.
            int revisionNumber = this.m_File.getInt(server.getPropertyNames().REVISION_NUMBER);
            CheckoutRequest request = new CheckoutRequest(this.m_File.getItemID(), this.m_LockStatus);
            request.setGetKeywords(this.m_doKeywords);
            request.checkoutByVersion(objectID, revisionNumber);
            request.setFileInfo(this.m_File.getName(), -1, true);
            com.quavavio.starteam.vts.comm.Connection connection = server.useConnection();
            com.quavavio.util.GUID sessionID = server.getSession().getID();
            int viewSessionID = server.getViewSession(this.m_File.getView()).getID();
            // Creating this stream creates the checkout command, which is why keyword data can be
            // read from getCommand right after.
            this.m_COstream = new CheckOutInputStream(connection, sessionID, viewSessionID, this.m_File.getRoutingComponentID(), request, this.m_File);
            java.io.Reader reader = null;
            if (this.m_doKeywords)
            {
                Keywords keywords = new Keywords();
                CmdCheckOutInputStream command = this.m_COstream.getCommand();
                keywords.setFrom(this.m_File, command.getKeywordValues(), command.getHistory(), command.getUserMap(), command.getViewMap());
                this.m_keywords = keywords;
                // IdentityReader turns the raw byte stream into a reader, and LineReader feeds it
                // line by line to KeywordReader.
                com.quavavio.util.LineReader lineReader = new com.quavavio.util.LineReader(new IdentityReader(this.m_COstream));
                reader = new KeywordReader(lineReader, keywords.getKeywords(), true);
            }
            // The EOL layer wraps the keyword layer when both exist, so line endings are converted
            // after expansion. The full chain is then COstream, IdentityReader, LineReader,
            // KeywordReader, LineReader, EOLReader, TextInputStream, BufferedInputStream.
            if (this.m_EOL != null && StringImpl.length(this.m_EOL) != 0)
            {
                if (reader == null)
                {
                    com.quavavio.util.LineReader lineReader = new com.quavavio.util.LineReader(new IdentityReader(this.m_COstream));
                    reader = new com.quavavio.util.EOLReader(lineReader, this.m_EOL);
                }
                else
                {
                    com.quavavio.util.LineReader lineReader = new com.quavavio.util.LineReader(reader);
                    reader = new com.quavavio.util.EOLReader(lineReader, this.m_EOL);
                }
            }
            if (reader == null)
            {
                // With no transforms the checkout bytes are only buffered and m_transformsApplied
                // stays false.
                this.m_source = new BufferedInputStream(this.m_COstream);
            }
            else
            {
                this.m_transformsApplied = true;
                this.m_source = new BufferedInputStream(new com.quavavio.util.TextInputStream(reader));
            }
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override int read()
        {
            return this.m_source.read();
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override int read(sbyte[] b, int off, int len)
        {
            return this.m_source.read(b, off, len);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void close()
        {
            // Closes the outer BufferedInputStream, which under java.io closes the stream it
            // wraps.
            this.m_source.close();
        }

        [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
        private void initFields()
        {
            this.m_File = null;
            this.m_EOL = null;
            this.m_doKeywords = false;
            // Default lock status for the file-only constructor, which never calls init.
            this.m_LockStatus = 3;
            this.m_source = null;
            this.m_COstream = null;
            this.m_keywords = null;
            this.m_transformsApplied = false;
        }
    }
}
