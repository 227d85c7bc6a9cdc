/*
 * Tracks per-command network statistics and reads a server reply that arrives as a sequence of
 * framed packets. NetMonitor keeps static monitoring state: an on switch, one display delegate, a
 * listener vector and a count of running commands. Each instance also keeps timings and byte
 * counts, which a command updates in the order start, then wrote or read, then end or error.
 * ReceiveCommandFile reads a four-int PacketHeader and the packet body, decrypts the body in
 * place, then either copies the bytes out or feeds them through an Unzipper. RCFInputStream
 * exposes a Command's readBuffer as a java.io.InputStream, and ProtocolException reports framing
 * problems by a numeric cause.
 */
namespace com.quavavio.starteam.vts.comm
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.cor;

    public partial class NetMonitor
    {
        /// <summary>
        /// Last session ID handed out; it is incremented before use, so the first monitor gets 1.
        /// </summary>
        private static int m_nextID;
        /// <summary>
        /// Global switch checked first by start, wrote, read, error, end and println; when false
        /// they all return without recording or printing anything.
        /// </summary>
        private static bool m_On;
        /// <summary>
        /// The single current display sink, or null when none is set; the on methods replace it
        /// only after kill has destroyed the previous one.
        /// </summary>
        private static NetMonitorImpl m_delegate;
        /// <summary>
        /// Number of monitors between start and end or error; tally keeps it from going below zero.
        /// </summary>
        private static int m_nTotalRunning;
        /// <summary>
        /// Registered listeners; the vector is also used as a lock, and while it is non-empty
        /// monitoring stays on even without a display.
        /// </summary>
        private static java.util.Vector m_listeners;
        /// <summary>
        /// True between start and end or error, so a repeated start tallies only once and a second
        /// end or error does nothing.
        /// </summary>
        private bool m_bRunning;
        /// <summary>
        /// Both timestamps are in milliseconds; start sets m_End equal to m_Start, so
        /// getCommandTime reads 0 until the command finishes.
        /// </summary>
        private long m_Start;
        private long m_End;
        private int m_Sent;
        private int m_Got;
        private int m_ID;
        /// <summary>
        /// Counts start calls on this instance and is never reset by start, unlike the byte counts.
        /// </summary>
        private int m_nCommand;
        private int m_commandID;
        private string m_commandName;

        /// <summary>
        /// Holds the class lock as well as the vector lock, and turns monitoring on even when no
        /// display delegate exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void addServerCommandListener(ServerCommandListener listener)
        {
            lock (m_listeners)
            {
                m_listeners.addElement(listener);
                m_On = true;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static int getRunningCommandCount()
        {
            return m_nTotalRunning;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void kill()
        {
            // Clearing the field after destroy means println, start and end, which test for null,
            // stop writing to the destroyed delegate.
            if (m_delegate != null)
            {
                m_delegate.destroy();
                m_delegate = null;
            }
            // After destroying the display, monitoring stays on only while a listener is still
            // registered.
            m_On = m_listeners.size() > 0;
        }

        /// <summary>
        /// kill runs first so any earlier delegate is destroyed before it is replaced, and m_On is
        /// then forced true whether or not listeners exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void on()
        {
            kill();
            m_On = true;
            m_delegate = new NetMonitorGUI();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void onConsole()
        {
            kill();
            m_On = true;
            m_delegate = new NetMonitorConsole();
        }

        /// <summary>
        /// Same sequence as on and onConsole, with a delegate that writes to the given file.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void onFile(java.io.File file)
        {
            kill();
            m_On = true;
            m_delegate = new NetMonitorFile(file);
        }

        /// <summary>
        /// Not synchronized: it reads m_On and m_delegate without the class lock, so it copies the
        /// delegate into a local before the null test, so that a concurrent kill cannot null it
        /// between test and use.
        /// </summary>
        public static void println(string info)
        {
            if (m_On)
            {
                string lineSeparator = java.lang.System.getProperty("line.separator");
                // The marker is appended after the text, so on a system whose separator is "\n",
                // "abc" is displayed as "abc>> \n".
                info = info + ">> ";
                if (!info.EndsWith(lineSeparator, StringComparison.Ordinal))
                {
                    info = info + lineSeparator;
                }
                NetMonitorImpl impl = m_delegate;
                if (impl != null)
                {
                    // Locking on the delegate serializes this output with the start and end
                    // messages, which lock the same object.
                    lock (impl)
                    {
                        impl.display(info);
                    }
                }
            }
        }

        /// <summary>
        /// Monitoring stays on while a display delegate or another listener remains; removing the
        /// last listener with no delegate turns it off.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void removeServerCommandListener(ServerCommandListener listener)
        {
            lock (m_listeners)
            {
                m_listeners.removeElement(listener);
                m_On = (m_delegate != null) || (m_listeners.size() > 0);
            }
        }

        /// <summary>
        /// Synchronized because instances call it while holding only their own lock. A decrement at
        /// zero is ignored: with the count at 0, an extra end leaves it at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void tally(bool bRun)
        {
            if (bRun)
            {
                m_nTotalRunning++;
            }
            else if (m_nTotalRunning > 0)
            {
                m_nTotalRunning--;
            }
        }

        /// <summary>
        /// Each monitor takes a distinct session ID from the shared counter; initFields runs first,
        /// so its zeroing does not overwrite the ID.
        /// </summary>
        [JavaFlags(0)]
        internal NetMonitor(Command cmd)
        {
            this.initFields();
            this.m_ID = getNextSessionID();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private static int getNextSessionID()
        {
            return ++m_nextID;
        }

        /// <summary>
        /// Runs entirely under the instance lock: it resets the per-command figures, tallies the
        /// command once and shows the start line. For revision 3 and class "Foo", the text is
        /// "Start: (rev 3) Foo ". onStart is called while the instance lock is still held.
        /// </summary>
        [JavaFlags(0)]
        internal virtual void start(int commandID, string classname, short revisionLevel)
        {
            // When monitoring is off nothing is recorded, so the getters keep returning figures
            // from the last monitored command.
            if (m_On)
            {
                lock (this)
                {
                    this.m_Start = java.lang.System.currentTimeMillis();
                    this.m_nCommand++;
                    this.m_commandID = commandID;
                    this.m_commandName = classname;
                    this.m_Sent = 0;
                    this.m_Got = 0;
                    this.m_End = this.m_Start;
                    if (!this.m_bRunning)
                    {
                        tally(true);
                        this.m_bRunning = true;
                    }
                    object[] args = new object[] { java.lang.Short.toString(revisionLevel), classname };
                    string message = "Start: (rev {0}) {1} ";
                    message = java.text.MessageFormat.format(message, args);
                    NetMonitorImpl mImpl = m_delegate;
                    if (mImpl != null)
                    {
                        lock (mImpl)
                        {
                            mImpl.showVM();
                            mImpl.display(message);
                        }
                    }
                    this.onStart();
                }
            }
        }

        /// <summary>
        /// Counts bytes whenever monitoring is on, without checking m_bRunning; the next start
        /// resets the total.
        /// </summary>
        [JavaFlags(0)]
        internal virtual void wrote(int bytes)
        {
            if (m_On)
            {
                lock (this)
                {
                    this.m_Sent += bytes;
                }
            }
        }

        [JavaFlags(0)]
        internal virtual void read(int bytes)
        {
            if (m_On)
            {
                lock (this)
                {
                    this.m_Got += bytes;
                }
            }
        }

        /// <summary>
        /// Finishes the command like end, but shows no summary and passes the throwable to onError;
        /// when the command is not running, it does nothing.
        /// </summary>
        [JavaFlags(0)]
        internal virtual void error(java.lang.Throwable e)
        {
            if (m_On)
            {
                lock (this)
                {
                    if (this.m_bRunning)
                    {
                        this.m_End = java.lang.System.currentTimeMillis();
                        tally(false);
                        this.m_bRunning = false;
                        this.onError(e);
                    }
                }
            }
        }

        /// <summary>
        /// Only a running command is finished, so a second end or an end after error has no effect.
        /// Started at 1000 and ended at 1250 with 40 bytes sent and 512 received, it shows "Time:
        /// 250 millis; Sent: 40 bytes; Got: 512 bytes".
        /// </summary>
        [JavaFlags(0)]
        internal virtual void end()
        {
            if (m_On)
            {
                lock (this)
                {
                    if (this.m_bRunning)
                    {
                        this.m_End = java.lang.System.currentTimeMillis();
                        tally(false);
                        this.m_bRunning = false;
                        string lineSeparator = java.lang.System.getProperty("line.separator");
                        // The numbers are passed as strings, so MessageFormat inserts them as-is
                        // instead of applying locale number formatting such as grouping
                        // separators.
                        object[] args = new object[] { java.lang.Long.toString(this.m_End - this.m_Start), java.lang.Integer.toString(this.m_Sent), java.lang.Integer.toString(this.m_Got) };
                        string message = "Time: {0} millis; Sent: {1} bytes; Got: {2} bytes";
                        message = java.text.MessageFormat.format(message, args);
                        NetMonitorImpl mImpl = m_delegate;
                        if (mImpl != null)
                        {
                            lock (mImpl)
                            {
                                mImpl.showVM();
                                mImpl.display(message + lineSeparator);
                            }
                        }
                        this.onEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Static and independent of any command; reports the JVM runtime's total and free memory
        /// in bytes.
        /// </summary>
        [JavaFlags(8)]
        internal static string getVMEM()
        {
            long bytes = java.lang.Runtime.getRuntime().totalMemory();
            long freeBytes = java.lang.Runtime.getRuntime().freeMemory();
            object[] args = new object[] { java.lang.Long.toString(bytes), java.lang.Long.toString(freeBytes) };
            return java.text.MessageFormat.format("Memory: Total: {0}; Free: {1}", args);
        }

        [JavaFlags(0)]
        internal virtual int getCommandID()
        {
            return this.m_commandID;
        }

        [JavaFlags(0)]
        internal virtual string getCommandName()
        {
            return this.m_commandName;
        }

        [JavaFlags(0)]
        internal virtual int getBytesSent()
        {
            return this.m_Sent;
        }

        [JavaFlags(0)]
        internal virtual int getBytesReceived()
        {
            return this.m_Got;
        }

        [JavaFlags(0)]
        internal virtual int getCommandNumber()
        {
            return this.m_nCommand;
        }

        /// <summary>
        /// Returns 0 while a command is running, because start sets m_End to m_Start; it returns
        /// the elapsed milliseconds once end or error has run.
        /// </summary>
        [JavaFlags(0)]
        internal virtual long getCommandTime()
        {
            return (this.m_End - this.m_Start);
        }

        [JavaFlags(0)]
        internal virtual int getSessionID()
        {
            return this.m_ID;
        }

        /// <summary>
        /// Restores the same values a new object already starts with, so the constructor's later
        /// assignment of m_ID is what sets it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
        private void initFields()
        {
            this.m_bRunning = false;
            this.m_Start = 0L;
            this.m_End = 0L;
            this.m_Sent = 0;
            this.m_Got = 0;
            this.m_ID = 0;
            this.m_nCommand = 0;
            this.m_commandID = 0;
            this.m_commandName = null;
        }
    }

    /// <summary>
    /// Mutable holder for the four ints that ReceiveCommandFile.readPacketHeader reads in the order
    /// signature, packet size, data size, flags. The flags are independent bits, so a compacted
    /// final packet carries 1 | 4 = 5.
    /// </summary>
    [JavaFlags(0x20)]
    public class PacketHeader
    {
        // The signature and flag values are this build's own choice; both ends of the protocol use
        // these fields.
        [JavaFlags(8)]
        internal static int ST_PACKET_SIGNATURE = 0x5051434B;
        [JavaFlags(8)]
        internal static int PKTFLAG_COMPACTED = 1;
        [JavaFlags(8)]
        internal static int PKTFLAG_ENCRYPTED = 2;
        [JavaFlags(8)]
        internal static int PKTFLAG_ENDOFDATA = 4;
        [JavaFlags(8)]
        internal static int PKTFLAG_EXCEPTION = 8;
        [JavaFlags(0)]
        internal int m_signature;
        /// <summary>
        /// Length of the body that follows the header on the wire; receivePacket rejects values
        /// above 0x10000, and decryptPacket replaces it with the decrypted length.
        /// </summary>
        [JavaFlags(0)]
        internal int m_packetSize;
        [JavaFlags(0)]
        internal int m_dataSize;
        [JavaFlags(0)]
        internal int m_flags;

        [JavaFlags(0)]
        internal PacketHeader()
        {
            this.initFields();
            this.m_signature = 0;
            this.m_packetSize = 0;
            this.m_dataSize = 0;
            this.m_flags = 0;
        }

        /// <summary>
        /// Each test checks one bit; the set methods only OR bits in, so a flag is cleared only by
        /// assigning m_flags directly or by initFields.
        /// </summary>
        [JavaFlags(0x10)]
        internal bool isCompacted()
        {
            return ((this.m_flags & PKTFLAG_COMPACTED) != 0);
        }

        [JavaFlags(0x10)]
        internal bool isEncrypted()
        {
            return ((this.m_flags & PKTFLAG_ENCRYPTED) != 0);
        }

        [JavaFlags(0x10)]
        internal bool isEndOfData()
        {
            return ((this.m_flags & PKTFLAG_ENDOFDATA) != 0);
        }

        [JavaFlags(0x10)]
        internal bool isException()
        {
            return ((this.m_flags & PKTFLAG_EXCEPTION) != 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
        private void initFields()
        {
            this.m_signature = 0;
            this.m_packetSize = 0;
            this.m_dataSize = 0;
            this.m_flags = 0;
        }

        [JavaFlags(0x10)]
        internal void setCompacted()
        {
            this.m_flags |= PKTFLAG_COMPACTED;
        }

        [JavaFlags(0x10)]
        internal void setEncrypted()
        {
            this.m_flags |= PKTFLAG_ENCRYPTED;
        }

        [JavaFlags(0x10)]
        internal void setEndOfData()
        {
            this.m_flags |= PKTFLAG_ENDOFDATA;
        }

        [JavaFlags(0x10)]
        internal void setException()
        {
            this.m_flags |= PKTFLAG_EXCEPTION;
        }

        [JavaFlags(0)]
        internal virtual int getSignature()
        {
            return this.m_signature;
        }

        /// <summary>
        /// Multi-line diagnostic text that prints the expected signature next to the received one
        /// for comparison.
        /// </summary>
        public override string ToString()
        {
            string lineSeparator = java.lang.System.getProperty("line.separator");
            return lineSeparator + "Signature : " + this.m_signature + " (should be: " + ST_PACKET_SIGNATURE + ")" + lineSeparator + "PacketSize: " + this.m_packetSize + lineSeparator + "Data Size : " + this.m_dataSize + lineSeparator + "Flags     : " + this.m_flags + lineSeparator;
        }
    }

    /// <summary>
    /// Derives from IOException, so code that handles I/O failures also receives framing errors;
    /// the cause codes are the three constants below.
    /// </summary>
    [JavaFlags(0x20)]
    internal class ProtocolException : java.io.IOException
    {
        private int m_nCause;
        [JavaFlags(0x18)]
        internal const int BAD_PACKET = 3;
        [JavaFlags(0x18)]
        internal const int NOT_ENOUGH_RECEIVE_DATA = 5;
        [JavaFlags(0x18)]
        internal const int TOO_MUCH_RECEIVE_DATA = 4;

        /// <summary>
        /// The message is resolved by getDescription before the body runs; initFields must come
        /// before the assignment, or its -1 would overwrite the cause.
        /// </summary>
        [JavaFlags(0)]
        internal ProtocolException(int nCause) : base(getDescription(nCause))
        {
            this.initFields();
            this.m_nCause = nCause;
        }

        /// <summary>
        /// Maps causes 3, 4 and 5 to their resource texts; any other value, for example 7, gets the
        /// undefined-protocol text.
        /// </summary>
        [JavaFlags(0x1a)]
        private static string getDescription(int nCause)
        {
            switch (nCause)
            {
                case 3:
                    return Res.getString(ResIDs.INVALID_PACKET);

                case 4:
                    return Res.getString(ResIDs.CLIENT_RECEIVED_MORE);

                case 5:
                    return Res.getString(ResIDs.CLIENT_WAS_EXPECTING_MORE);
            }
            return Res.getString(ResIDs.UNDEFINED_PROTOCOL);
        }

        [JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
        private void initFields()
        {
            this.m_nCause = -1;
        }
    }

    /// <summary>
    /// Single-byte reads reuse one buffer; multi-byte reads go straight to the command when off is
    /// 0.
    /// </summary>
    [JavaFlags(0x20)]
    internal class RCFInputStream : java.io.InputStream
    {
        private Command m_command;
        private sbyte[] m_buf;

        [JavaFlags(0)]
        internal RCFInputStream(Command cmd)
        {
            this.initFields();
            this.m_command = cmd;
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override int read()
        {
            this.m_command.readBuffer(this.m_buf, 1);
            // Masking turns the signed byte into 0 to 255, so a byte 0xFF reads as 255 and never
            // as the -1 end-of-stream value.
            return (this.m_buf[0] & 0xff);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override int read(sbyte[] b, int off, int len)
        {
            // Checks follow the InputStream contract, and the last term catches int overflow when
            // off + len wraps negative.
            if ((((off < 0) || (off > b.Length)) || ((len < 0) || (off + len > b.Length))) || ((off + len) < 0))
            {
                throw new java.lang.IndexOutOfBoundsException();
            }
            if (len == 0)
            {
                return 0;
            }
            if (off == 0)
            {
                this.m_command.readBuffer(b, len);
            }
            else
            {
                // readBuffer takes only an array and a count and fills from index 0, so with an
                // offset it fills a temporary array first; with off 10 and len 5, five bytes are
                // copied into b[10] to b[14].
                sbyte[] destinationArray = new sbyte[len];
                this.m_command.readBuffer(destinationArray, len);
                java.lang.System.arraycopy(destinationArray, 0, b, off, len);
            }
            // Always reports len, never a shorter count and never -1.
            return len;
        }

        [JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
        private void initFields()
        {
            this.m_buf = new sbyte[1];
        }
    }

    /// <summary>
    /// Reads one command reply as packets into a 64 KiB buffer, tracking a read cursor within the
    /// current packet. It relies on m_bClosed, m_bException and m_aCipher from CommandFile.
    /// </summary>
    [JavaFlags(0x20)]
    public class ReceiveCommandFile : CommandFile
    {
        private Command m_cmd;
        /// <summary>
        /// Read cursor within m_aBuf; getAvailableByteCount is m_nReceievedSize minus this value.
        /// </summary>
        [JavaFlags(4)]
        protected internal int m_nBufPos;
        /// <summary>
        /// Number of valid bytes in the current packet after decryption.
        /// </summary>
        [JavaFlags(4)]
        protected internal int m_nReceievedSize;
        [JavaFlags(4)]
        protected internal bool m_bLastPacket;
        /// <summary>
        /// Sized to the largest packet receivePacket accepts, so one packet body always fits.
        /// </summary>
        [JavaFlags(4)]
        protected internal sbyte[] m_aBuf;
        [JavaFlags(4)]
        protected internal Unzipper m_unzipper;
        private java.io.InputStream m_inputStream;
        private PacketHeader m_header;
        /// <summary>
        /// Four-byte scratch buffer that readInt fills for each header field.
        /// </summary>
        private sbyte[] _tmp;
        /// <summary>
        /// One-element arrays that serve as out parameters for processReceiveData.
        /// </summary>
        private int[] m_produced;
        private int[] m_consumed;

        [JavaFlags(0)]
        internal ReceiveCommandFile(Command cmd, java.io.InputStream input)
        {
            this.initFields();
            this.m_cmd = cmd;
            this.m_inputStream = input;
        }

        /// <summary>
        /// Closing requires the current packet to be fully consumed; when end-of-data has not been
        /// seen, the next packet must be empty. Either condition failing raises cause 4, and
        /// receivePacket may itself throw while fetching that packet.
        /// </summary>
        [JavaFlags(0), JavaThrownExceptions("2;com/quavavio/starteam/vts/comm/CommandExceptionDetected;java/io/IOException;")]
        internal virtual void close()
        {
            if (!this.m_bClosed)
            {
                if (this.m_nBufPos != this.m_nReceievedSize)
                {
                    throw new ProtocolException(4);
                }
                if (!this.m_bLastPacket)
                {
                    this.receivePacket();
                    if (this.m_nReceievedSize != 0)
                    {
                        throw new ProtocolException(4);
                    }
                }
            }
        }

        /// <summary>
        /// While the command reports it is reading GZIP contents, the bytes are passed through
        /// unchanged even when compaction is set.
        /// </summary>
        [JavaFlags(0)]
        internal override bool compressingData()
        {
            return (!this.m_cmd.readingGZIPContents() && base.compressingData());
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
        private void initFields()
        {
            this.m_cmd = null;
            this.m_nBufPos = 0;
            this.m_nReceievedSize = 0;
            this.m_bLastPacket = false;
            this.m_aBuf = new sbyte[0x10000];
            this.m_unzipper = new Unzipper();
            this.m_inputStream = null;
            this.m_header = new PacketHeader();
            this._tmp = new sbyte[4];
            this.m_produced = new int[1];
            this.m_consumed = new int[1];
        }

        /// <summary>
        /// Reading stops only at the end-of-data packet; each call to receivePacket resets the
        /// cursor, so unread bytes are discarded. A packet with the exception flag interrupts this
        /// with CommandExceptionDetected.
        /// </summary>
        [JavaFlags(0), JavaThrownExceptions("2;com/quavavio/starteam/vts/comm/CommandExceptionDetected;java/io/IOException;")]
        internal virtual void flushInput()
        {
            while (!this.m_bLastPacket)
            {
                this.receivePacket();
            }
        }

        /// <summary>
        /// After the end-of-data packet, any further call fails with cause 5. The header must carry
        /// the expected signature and a size that fits m_aBuf, or cause 3 is raised.
        /// </summary>
        [JavaFlags(0x14), JavaThrownExceptions("2;com/quavavio/starteam/vts/comm/CommandExceptionDetected;java/io/IOException;")]
        protected internal void receivePacket()
        {
            if (this.m_bLastPacket)
            {
                throw new ProtocolException(5);
            }
            this.readPacketHeader(this.m_header);
            if ((this.m_header.m_signature != PacketHeader.ST_PACKET_SIGNATURE) || (this.m_header.m_packetSize > 0x10000))
            {
                throw new ProtocolException(3);
            }
            int bytesRead = 0;
            bytesRead = this.readRawData(this.m_aBuf, this.m_header.m_packetSize);
            if (bytesRead < this.m_header.m_packetSize)
            {
                throw new ProtocolException(5);
            }
            // The cursor and size are set before any exception is thrown, so the bytes of an
            // exception packet remain readable through read after the throw.
            this.m_nBufPos = 0;
            this.decryptPacket(this.m_aBuf, this.m_header);
            this.m_nReceievedSize = this.m_header.m_packetSize;
            this.m_bLastPacket = this.m_header.isEndOfData();
            // Once exception mode starts, every later packet must also be flagged as an exception
            // and must not be compacted; the first flagged packet switches the mode on and throws.
            if (this.m_bException)
            {
                if (!this.m_header.isException())
                {
                    com.quavavio.util.Assert.internalError("ReceiveCommandFile.receivePacket(), !m_header.isException().");
                }
                if (this.m_header.isCompacted())
                {
                    com.quavavio.util.Assert.internalError("ReceiveCommandFile.receivePacket(), m_header.isCompacted().");
                }
            }
            else if (this.m_header.isException())
            {
                if (this.m_header.isCompacted())
                {
                    com.quavavio.util.Assert.internalError("ReceiveCommandFile.receivePacket(), !m_bException && m_header.isCompacted().");
                }
                this.m_bException = true;
                throw new CommandExceptionDetected();
            }
        }

        /// <summary>
        /// Besides the base reset, it clears the packet cursor, the end flag and the decompression
        /// state, so the next read starts with a fresh packet.
        /// </summary>
        [JavaFlags(0)]
        internal override void reset()
        {
            base.reset();
            this.m_nBufPos = 0;
            this.m_nReceievedSize = 0;
            this.m_bLastPacket = false;
            this.m_unzipper.reset();
        }

        /// <summary>
        /// Restarts decompression on the unread rest of the current packet: with the cursor at 100
        /// and 300 bytes received, the unzipper is given 200 bytes starting at offset 100.
        /// </summary>
        [JavaFlags(0)]
        internal virtual void resetInflater()
        {
            this.m_unzipper.reset();
            this.prepareToReceive(this.m_aBuf, this.m_nBufPos, this.getAvailableByteCount());
        }

        [JavaFlags(0), JavaThrownExceptions("2;com/quavavio/starteam/vts/comm/CommandExceptionDetected;java/io/IOException;")]
        internal virtual int read(sbyte[] lpBuf, int nCount)
        {
            return this.read(lpBuf, 0, nCount);
        }

        /// <summary>
        /// Loops until exactly nCount bytes have been written at lpBuf[off] onward, fetching
        /// packets as they run dry, and always returns nCount. Uncompressed, a request for 10 bytes
        /// with 4 left copies those 4, then receives a packet and copies 6 more.
        /// </summary>
        [JavaFlags(0), JavaThrownExceptions("2;com/quavavio/starteam/vts/comm/CommandExceptionDetected;java/io/IOException;")]
        internal virtual int read(sbyte[] lpBuf, int off, int nCount)
        {
            int nDestSize = nCount;
            int totalProduced = 0;
            while (nDestSize != 0)
            {
                // A new packet is needed only when the unzipper holds no more output of the last one.
                if ((this.getAvailableByteCount() == 0) && (nDestSize != 0) && (!this.compressingData() || this.m_unzipper.isInputNeeded()))
                {
                    this.receivePacket();
                    // A freshly received packet must start at position 0; any other value means
                    // the cursor was not reset.
                    if (this.m_nBufPos != 0)
                    {
                        com.quavavio.util.Assert.internalError("ReceiveCommandFile.read(), m_nBufPos=" + this.m_nBufPos);
                    }
                    this.prepareToReceive(this.m_aBuf, 0, this.getAvailableByteCount());
                }
                this.processReceiveData(this.m_aBuf, this.m_nBufPos, this.getAvailableByteCount(), lpBuf, totalProduced + off, nDestSize, this.m_consumed, this.m_produced);
                this.m_nBufPos += this.m_consumed[0];
                nDestSize -= this.m_produced[0];
                totalProduced += this.m_produced[0];
            }
            return nCount;
        }

        [JavaFlags(0)]
        internal override void setCompaction(int level)
        {
            base.setCompaction(level);
            this.m_unzipper.reset();
        }

        /// <summary>
        /// Loops because InputStream.read may return fewer bytes than asked for; a 4-byte field can
        /// arrive as 3 bytes and then 1. End of stream raises IOException, and the count is
        /// reported to the command only after every byte has arrived.
        /// </summary>
        [JavaFlags(0x12), JavaThrownExceptions("1;java/io/IOException;")]
        private int readRawData(sbyte[] aBuf, int nCount)
        {
            if (nCount == 0)
            {
                return 0;
            }
            int remaining = nCount;
            while (remaining > 0)
            {
                int bytesRead = this.m_inputStream.read(aBuf, nCount - remaining, remaining);
                if (bytesRead == -1)
                {
                    throw new java.io.IOException(Res.getString(ResIDs.CANNOT_READ_FROM_SOCKET));
                }
                remaining -= bytesRead;
            }
            this.m_cmd.read(nCount);
            return nCount;
        }

        /// <summary>
        /// The wire order of the four fields is fixed, and each is read as four raw bytes.
        /// </summary>
        [JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(0x12)]
        private void readPacketHeader(PacketHeader aHdr)
        {
            aHdr.m_signature = this.readInt();
            aHdr.m_packetSize = this.readInt();
            aHdr.m_dataSize = this.readInt();
            aHdr.m_flags = this.readInt();
        }

        /// <summary>
        /// Byte order is decided by ByteOrder.readInt, and the four bytes also count toward the
        /// command's received total through readRawData.
        /// </summary>
        [JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(0x10)]
        internal int readInt()
        {
            this.readRawData(this._tmp, 4);
            return com.quavavio.util.ByteOrder.readInt(this._tmp);
        }

        /// <summary>
        /// Decrypts in place only when the packet is non-empty, a cipher is set and the packet is
        /// flagged as encrypted; otherwise the size stays as received.
        /// </summary>
        [JavaFlags(0x14)]
        protected internal void decryptPacket(sbyte[] pPacketData, PacketHeader aPacketHeader)
        {
            if (aPacketHeader.m_packetSize != 0)
            {
                if (this.m_aCipher != null)
                {
                    if (aPacketHeader.isEncrypted())
                    {
                        int decryptedSize = this.m_aCipher.decrypt(pPacketData, aPacketHeader.m_packetSize);
                        aPacketHeader.m_packetSize = decryptedSize;
                    }
                }
            }
        }

        [JavaFlags(0x14)]
        protected internal int getAvailableByteCount()
        {
            return (this.m_nReceievedSize - this.m_nBufPos);
        }

        /// <summary>
        /// When compressing, the unzipper must already have used up its previous input before it is
        /// given the new bytes; without compression nothing is staged.
        /// </summary>
        private void prepareToReceive(sbyte[] lpBuf, int position, int nCount)
        {
            if (this.compressingData())
            {
                if (!this.m_unzipper.isInputNeeded())
                {
                    com.quavavio.util.Assert.internalError("ReceiveCommandFile.prepareToReceive()");
                }
                this.m_unzipper.setInput(lpBuf, position, nCount);
            }
        }

        /// <summary>
        /// Without compression it copies the smaller of the two sizes: with 300 source bytes and
        /// room for 50, it copies 50 and reports 50 consumed and produced. With compression it
        /// unzips until the unzipper needs input or the destination is full.
        /// </summary>
        private void processReceiveData(sbyte[] pSource, int nSrcPos, int nSourceSize, sbyte[] pDest, int nDestPos, int nDestSize, int[] nConsumed, int[] nProduced)
        {
            if (this.compressingData())
            {
                int destPos = nDestPos;
                int destLeft = nDestSize;
                nConsumed[0] = 0;
                for (nProduced[0] = 0; (!this.m_unzipper.isInputNeeded() && (destLeft != 0)); )
                {
                    int totalOutBefore = this.m_unzipper.getTotalBytesOut();
                    int unzipped = this.m_unzipper.unzip(pDest, destPos, destLeft);
                    nProduced[0] += unzipped;
                    nConsumed[0] += this.m_unzipper.getTotalBytesOut() - totalOutBefore;
                    destPos += unzipped;
                    destLeft -= unzipped;
                }
            }
            else
            {
                int copyCount = (nDestSize > nSourceSize) ? nSourceSize : nDestSize;
                java.lang.System.arraycopy(pSource, nSrcPos, pDest, nDestPos, copyCount);
                nProduced[0] = copyCount;
                nConsumed[0] = copyCount;
            }
        }
    }
}
