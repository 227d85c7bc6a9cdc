using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.net;
using java.util;

namespace com.quavavio.starteam.vts.comm
{
    /// <summary>
    /// The binary wire form of a Command over a socket. Every value goes through push/pop, so the
    /// packet framing, compression and encryption of SendCommandFile/ReceiveCommandFile apply to it.
    /// Numbers are little-endian (ByteOrder); a string is an int byte count (-1 for null) followed
    /// by its UTF-8 bytes; arrays, blobs and raw blocks are an int count (-1 for null) followed by
    /// their elements; a GUID or an MD5 is its 16 bytes; a time is the OLE date double; a boolean is
    /// an int 0/1; a locale is three strings (language, country, variant). A stream is sent as
    /// chunks, each an int byte count then the bytes, ended by -1; servers that take the single
    /// block form get a long -1 first, which tells the reader to go on with chunks.
    /// A request starts with the 5-int message header written outside the packets (see
    /// Command.pushMessageDataHeader); a reply starts the same way and then has the IDs popIDs reads.
    /// An exception reply is sent in EXCEPTION packets: class name, source, code, message, logged
    /// flag, logged time, log entry and a table of auxiliary strings (count, then key/value pairs).
    /// </summary>
    [JavaFlags(0x20)]
    internal class BinaryCommand : Command
    {
        /// <summary>
        /// 65,536 bytes. This is the largest chunk writeStream sends and the most readStream takes
        /// per read.
        /// </summary>
        private const int STREAM_CHUNK_SIZE = 0x10000;
        private Socket m_socket;
        private InputStream m_inputStream;
        private OutputStream m_outputStream;
        private sbyte[] m_replyHeader;

        [JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
        internal BinaryCommand(Server server, Socket socket)
        {
            this.initFields();
            this.m_server = server;
            this.m_socket = socket;
            this.m_inputStream = socket.getInputStream();
            // Writes are buffered, so bytes reach the socket only when the buffer fills or is
            // flushed.
            this.m_outputStream = new BufferedOutputStream(socket.getOutputStream());
            this.m_aSendFile = new SendCommandFile(this, this.m_outputStream);
            this.m_aReceiveFile = new ReceiveCommandFile(this, this.m_inputStream);
        }

        /// <summary>
        /// Gives a command that reads from and writes to streams of the caller's choosing (the
        /// other end of the protocol uses it over its own socket).
        /// </summary>
        [JavaFlags(0)]
        internal BinaryCommand(Server server, InputStream input, OutputStream output)
        {
            // There is no socket on this path, so getSocket returns null.
            this.initFields();
            this.m_server = server;
            this.m_inputStream = input;
            this.m_outputStream = output;
            this.m_aSendFile = new SendCommandFile(this, output);
            this.m_aReceiveFile = new ReceiveCommandFile(this, input);
        }

        [JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
        private void initFields()
        {
            this.m_socket = null;
            this.m_inputStream = null;
            this.m_outputStream = null;
            this.m_replyHeader = new sbyte[4];
        }

        [JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
        internal override void resetForNewCommand(int nSessionTag, int nClientTimestamp, int nFlags, int nKeyID, int compressionLevel, Cipher pEncrypter, Cipher pDecrypter, int nCommandID, com.quavavio.util.GUID aClientID, int nConnectID, int nComponentID, double cmdTime, int nCommandUserID)
        {
            this.m_nSessionTag = nSessionTag;
            // A zero timestamp asks for a freshly generated one.
            this.m_nClientTimestamp = (nClientTimestamp != 0) ? nClientTimestamp : this.generateClientTimestamp();
            this.m_nFlags = nFlags;
            this.m_nKeyID = nKeyID;
            this.m_nCommandID = nCommandID;
            this.m_ClientID = aClientID;
            this.m_nConnectID = nConnectID;
            this.m_nComponentID = nComponentID;
            this.m_commandTime = cmdTime;
            this.m_nCommandUserID = nCommandUserID;
            this.m_checkingParameters = (nFlags & CMDFLAG_CHECKPARAMETERS) != 0;
            this.m_bPushing = false;
            this.m_bPopping = false;
            // All per-command state is reset here, so nothing from the previous command carries
            // into this one.
            this.setHasGZIPContents(false);
            this.m_aSendFile.reset();
            this.m_aReceiveFile.reset();
            // Without CMDFLAG_COMPACTED, level 0 is set on both directions.
            this.enableCompaction(((nFlags & CMDFLAG_COMPACTED) != 0) ? compressionLevel : 0);
            if ((nFlags & CMDFLAG_ENCRYPTED) != 0)
            {
                this.enableEncryption(nKeyID, pEncrypter, pDecrypter);
            }
            else
            {
                // Without the encryption flag, both directions drop their cipher, so one left by
                // an earlier command is not reused.
                this.m_aSendFile.m_aCipher = null;
                this.m_aSendFile.m_nCipherBlockLen = 0;
                this.m_aReceiveFile.m_aCipher = null;
                this.m_aReceiveFile.m_nCipherBlockLen = 0;
            }
        }

        [JavaFlags(0)]
        internal override void enableCompaction(int level)
        {
            this.m_aSendFile.setCompaction(level);
            this.m_aReceiveFile.setCompaction(level);
        }

        [JavaFlags(0)]
        internal override void enableEncryption(int nKeyID, Cipher aSendCipher, Cipher aReceiveCipher)
        {
            // The key ID is always taken. A null cipher leaves that direction's current cipher in
            // place.
            this.m_nKeyID = nKeyID;
            if (aSendCipher != null)
            {
                this.m_aSendFile.setCipher(aSendCipher);
            }
            if (aReceiveCipher != null)
            {
                this.m_aReceiveFile.setCipher(aReceiveCipher);
            }
        }

        //------------------------------------------------------------------ primitives

        private void pushBytes(sbyte[] buf, int size, int typeFlag)
        {
            this.push(buf, 0, size, typeFlag);
        }

        private sbyte[] popBytes(int size, int typeFlag)
        {
            // The shared m_aBuf is reused when it is large enough, so the returned array may be
            // that buffer and may be longer than size. Decode it before the next pop.
            sbyte[] buf = this.m_aBuf;
            if (size > buf.Length)
            {
                buf = new sbyte[size];
            }
            this.pop(buf, 0, size, typeFlag);
            return buf;
        }

        public override void writeByte(sbyte val)
        {
            this.m_aBuf[0] = val;
            this.pushBytes(this.m_aBuf, 1, PARAM_TYPE_RAW);
        }

        public override sbyte readByte()
        {
            return this.popBytes(1, PARAM_TYPE_RAW)[0];
        }

        public override void writeShort(short n16In)
        {
            com.quavavio.util.ByteOrder.writeShort(this.m_aBuf, n16In);
            this.pushBytes(this.m_aBuf, 2, PARAM_TYPE_SHORT);
        }

        public override short readShort()
        {
            return com.quavavio.util.ByteOrder.readShort(this.popBytes(2, PARAM_TYPE_SHORT));
        }

        public override void writeUShort(short n16In)
        {
            com.quavavio.util.ByteOrder.writeShort(this.m_aBuf, n16In);
            // The bytes are the same as writeShort; only the type flag differs, which matters when
            // parameters are checked.
            this.pushBytes(this.m_aBuf, 2, PARAM_TYPE_USHORT);
        }

        public override short readUShort()
        {
            return com.quavavio.util.ByteOrder.readShort(this.popBytes(2, PARAM_TYPE_USHORT));
        }

        public override void writeInt(int n32In)
        {
            com.quavavio.util.ByteOrder.writeInt(this.m_aBuf, n32In);
            this.pushBytes(this.m_aBuf, 4, PARAM_TYPE_INT);
        }

        public override int readInt()
        {
            return com.quavavio.util.ByteOrder.readInt(this.popBytes(4, PARAM_TYPE_INT));
        }

        public override void writeUInt(int n32In)
        {
            com.quavavio.util.ByteOrder.writeInt(this.m_aBuf, n32In);
            this.pushBytes(this.m_aBuf, 4, PARAM_TYPE_UINT);
        }

        public override int readUInt()
        {
            return com.quavavio.util.ByteOrder.readInt(this.popBytes(4, PARAM_TYPE_UINT));
        }

        public override void writeLong(long n64In)
        {
            com.quavavio.util.ByteOrder.writeLong(this.m_aBuf, n64In);
            this.pushBytes(this.m_aBuf, 8, PARAM_TYPE_INT64);
        }

        public override long readLong()
        {
            return com.quavavio.util.ByteOrder.readLong(this.popBytes(8, PARAM_TYPE_INT64));
        }

        public override void writeDouble(double f64In)
        {
            // The double goes as its IEEE 754 bit pattern; for example, 1.0 is sent as the long
            // 0x3FF0000000000000.
            com.quavavio.util.ByteOrder.writeLong(this.m_aBuf, BitConverter.DoubleToInt64Bits(f64In));
            this.pushBytes(this.m_aBuf, 8, PARAM_TYPE_DOUBLE);
        }

        public override double readDouble()
        {
            return BitConverter.Int64BitsToDouble(com.quavavio.util.ByteOrder.readLong(this.popBytes(8, PARAM_TYPE_DOUBLE)));
        }

        public override void writeBoolean(bool val)
        {
            this.writeInt(val ? 1 : 0);
        }

        public override bool readBoolean()
        {
            // Any nonzero int reads as true, not just 1.
            return this.readInt() != 0;
        }

        public override void writeTime(double oleDateTime)
        {
            this.writeDouble(oleDateTime);
        }

        public override void writeTime(Date dateTime)
        {
            // The Date is sent as an OLE date double, the same form as the other overload.
            this.writeDouble(new com.quavavio.util.OLEDate(dateTime).getDoubleValue());
        }

        public override double readTime()
        {
            return this.readDouble();
        }

        //------------------------------------------------------------------ fixed blocks

        public override void writeGUID(com.quavavio.util.GUID guid)
        {
            // A null GUID is written as 16 zero bytes, so it reads back as a GUID, never as null.
            sbyte[] data = (guid != null) ? guid.getData() : new sbyte[16];
            this.push(data, 0, 16, PARAM_TYPE_RAW);
        }

        public override com.quavavio.util.GUID readGUID()
        {
            sbyte[] data = new sbyte[16];
            this.pop(data, 0, 16, PARAM_TYPE_RAW);
            return new com.quavavio.util.GUID(data);
        }

        public override com.quavavio.util.GUID[] readGUIDArray()
        {
            int n = this.readInt();
            // Any negative count, not just -1, reads as null.
            if (n < 0)
            {
                return null;
            }
            com.quavavio.util.GUID[] result = new com.quavavio.util.GUID[n];
            for (int i = 0; i < n; i++)
            {
                result[i] = this.readGUID();
            }
            return result;
        }

        public override void writeMD5(com.quavavio.util.MD5 md5)
        {
            sbyte[] data = (md5 != null) ? md5.getData() : null;
            // A null MD5, or one whose data is not 16 bytes, is written as zeros. The field is
            // always exactly 16 bytes, which keeps the reader in step.
            if (data == null || data.Length != 16)
            {
                data = new sbyte[16];
            }
            this.push(data, 0, 16, PARAM_TYPE_RAW);
        }

        public override com.quavavio.util.MD5 readMD5()
        {
            sbyte[] data = new sbyte[16];
            this.pop(data, 0, 16, PARAM_TYPE_RAW);
            return new com.quavavio.util.MD5(data);
        }

        //------------------------------------------------------------------ counted blocks

        /// <summary>An int count (-1 for null) followed by the bytes.</summary>
        private void writeCounted(sbyte[] bytes)
        {
            if (bytes == null)
            {
                this.writeInt(-1);
                return;
            }
            this.writeInt(bytes.Length);
            // An empty array sends the count 0 and no bytes. This keeps it distinct from null,
            // which is -1.
            if (bytes.Length > 0)
            {
                this.push(bytes, 0, bytes.Length, PARAM_TYPE_RAW);
            }
        }

        private sbyte[] readCounted()
        {
            int n = this.readInt();
            if (n < 0)
            {
                return null;
            }
            sbyte[] bytes = new sbyte[n];
            if (n > 0)
            {
                this.pop(bytes, 0, n, PARAM_TYPE_RAW);
            }
            return bytes;
        }

        public override void writeString(string str)
        {
            // The count is in UTF-8 bytes, not characters. For example, "é" is sent as count 2
            // followed by 2 bytes.
            this.writeCounted((str != null) ? com.quavavio.util.UTF8.StringToUtf8(str) : null);
        }

        public override string readString()
        {
            sbyte[] bytes = this.readCounted();
            return (bytes != null) ? com.quavavio.util.UTF8.Utf8ToString(bytes) : null;
        }

        public override void writePassword(string str)
        {
            // On the wire a password has exactly the same form as a string.
            this.writeString(str);
        }

        public override void writePassword(sbyte[] bytes)
        {
            this.writeCounted(bytes);
        }

        [Obsolete]
        public override string readLoginInfo()
        {
            sbyte[] bytes = this.readRawLoginInfo();
            return (bytes != null) ? com.quavavio.util.UTF8.Utf8ToString(bytes) : null;
        }

        public override sbyte[] readRawLoginInfo()
        {
            return this.readCounted();
        }

        public override void writeStringArray(string[] aIn)
        {
            if (aIn == null)
            {
                this.writeInt(-1);
                return;
            }
            this.writeInt(aIn.Length);
            for (int i = 0; i < aIn.Length; i++)
            {
                // Each element carries its own count, so a null element goes as -1 inside the
                // array.
                this.writeString(aIn[i]);
            }
        }

        public override string[] readStringArray()
        {
            int n = this.readInt();
            if (n < 0)
            {
                return null;
            }
            string[] result = new string[n];
            for (int i = 0; i < n; i++)
            {
                result[i] = this.readString();
            }
            return result;
        }

        public override void writeIntArray(int[] aIn)
        {
            if (aIn == null)
            {
                this.writeInt(-1);
                return;
            }
            this.writeInt(aIn.Length);
            for (int i = 0; i < aIn.Length; i++)
            {
                this.writeInt(aIn[i]);
            }
        }

        public override int[] readIntArray()
        {
            int n = this.readInt();
            if (n < 0)
            {
                return null;
            }
            int[] result = new int[n];
            for (int i = 0; i < n; i++)
            {
                result[i] = this.readInt();
            }
            return result;
        }

        public override void writeVariantBytes(sbyte[] bytes)
        {
            this.writeCounted(bytes);
        }

        public override sbyte[] readVariantBytes()
        {
            return this.readCounted();
        }

        public override void writeVariantIDs(int[] ids)
        {
            this.writeIntArray(ids);
        }

        public override int[] readVariantIDs()
        {
            return this.readIntArray();
        }

        public override void writeBlob(sbyte[] bytes)
        {
            this.writeCounted(bytes);
        }

        public override sbyte[] readBlob()
        {
            return this.readCounted();
        }

        public override void writeRaw(sbyte[] bytes)
        {
            this.writeCounted(bytes);
        }

        public override sbyte[] readRaw()
        {
            return this.readCounted();
        }

        /// <summary>Exactly bytesToRead bytes with no count in front (the writer knows the size).</summary>
        public override sbyte[] readRaw(int bytesToRead)
        {
            // No count is read. The caller must pass the exact size the writer sent, or every
            // later value is misread.
            sbyte[] bytes = new sbyte[bytesToRead];
            if (bytesToRead > 0)
            {
                this.pop(bytes, 0, bytesToRead, PARAM_TYPE_RAW);
            }
            return bytes;
        }

        public override int readBuffer(sbyte[] aBuf, int nBytes)
        {
            if (nBytes > 0)
            {
                this.pop(aBuf, 0, nBytes, PARAM_TYPE_RAW);
            }
            // Returns nBytes as given; aBuf must hold at least that many bytes.
            return nBytes;
        }

        public override Locale readLocale()
        {
            string language = this.readString();
            string country = this.readString();
            string variant = this.readString();
            // All three strings are read first, so the stream stays in step. A null language means
            // a null locale; a null country or variant becomes an empty string.
            if (language == null)
            {
                return null;
            }
            return new Locale(language, (country != null) ? country : "", (variant != null) ? variant : "");
        }

        public override void writeLocale(Locale locale)
        {
            if (locale == null)
            {
                // A null locale still takes three strings, so the reader's three reads line up.
                this.writeString(null);
                this.writeString(null);
                this.writeString(null);
                return;
            }
            this.writeString(locale.getLanguage());
            this.writeString(locale.getCountry());
            this.writeString(locale.getVariant());
        }

        //------------------------------------------------------------------ streams

        public override InputStream getChunkStream()
        {
            return new BinaryChunkInputStream(this);
        }

        public override int writeFileStream(InputStream stream)
        {
            return this.writeStream(stream);
        }

        /// <summary>
        /// Sends the stream in chunks (see the class summary) and returns the number of bytes
        /// sent; a null stream is sent as an empty one.
        /// </summary>
        public override int writeStream(InputStream stream)
        {
            if (this.supportsSingleBlockFileStreaming())
            {
                // The long -1 comes before the first chunk and tells the reader to go on with
                // chunks.
                this.writeLong(-1L);
            }
            int total = 0;
            if (stream != null)
            {
                sbyte[] chunk = new sbyte[STREAM_CHUNK_SIZE];
                while (true)
                {
                    int n = stream.read(chunk, 0, chunk.Length);
                    if (n < 0)
                    {
                        break;
                    }
                    // A zero-length read sends nothing, and the loop reads again.
                    if (n == 0)
                    {
                        continue;
                    }
                    // For example, a 150,000-byte stream goes as chunks of 65,536, 65,536 and
                    // 18,928 bytes, then -1.
                    this.writeInt(n);
                    this.push(chunk, 0, n, PARAM_TYPE_RAW);
                    total += n;
                }
            }
            // The terminator is always sent, so a null stream is just -1 (after the long -1 where
            // that applies).
            this.writeInt(-1);
            return total;
        }

        public override long readStream(OutputStream stream)
        {
            InputStream input = this.getChunkStream();
            sbyte[] chunk = new sbyte[STREAM_CHUNK_SIZE];
            long total = 0L;
            while (true)
            {
                int n = input.read(chunk, 0, chunk.Length);
                if (n < 0)
                {
                    break;
                }
                // With no output stream, the data is still read and counted, so the reply stays in
                // step.
                if (stream != null)
                {
                    stream.write(chunk, 0, n);
                }
                total += n;
            }
            if (this.readingGZIPContents())
            {
                // Clears the GZIP reading state the stream may have set, so it does not carry into
                // later reads.
                this.setReadingGZIPContents(false);
            }
            return total;
        }

        //------------------------------------------------------------------ command frame

        /// <summary>
        /// Ends the request (the last packet goes out with the end-of-data flag) and starts the
        /// reply: its 5-int message header, then the IDs. A server exception surfaces here or at
        /// the first pop that meets it.
        /// </summary>
        [JavaFlags(0)]
        internal override void terminatePush()
        {
            // Order matters: the request is ended before the reply header is read, since the reply
            // cannot begin before the request is complete.
            this.m_aSendFile.close();
            this.m_bPushing = false;
            this.startReply();
        }

        [JavaFlags(0)]
        internal override void terminatePop()
        {
            // A command whose reply was never touched still has to read it.
            this.startReply();
            try
            {
                // popException always throws. On that path m_bPopping is cleared inside
                // popException instead of below.
                this.m_aReceiveFile.close();
            }
            catch (CommandExceptionDetected)
            {
                this.popException();
            }
            this.m_bPopping = false;
            this.endCommand();
        }

        private bool m_bReplyStarted;

        /// <summary>Reads the reply's 5-int message header and its IDs, once per command.</summary>
        private void startReply()
        {
            // pushCommandHeader resets the flag, so each command reads its reply header exactly
            // once, whichever of terminatePush or terminatePop gets there first.
            if (this.m_bReplyStarted)
            {
                return;
            }
            this.m_bReplyStarted = true;
            // The five header ints are read straight from the receive file, bypassing the typed
            // pops, and their values are discarded.
            this.m_aReceiveFile.readInt();
            this.m_aReceiveFile.readInt();
            this.m_aReceiveFile.readInt();
            this.m_aReceiveFile.readInt();
            this.m_aReceiveFile.readInt();
            this.popIDs();
        }

        internal override void pushCommandHeader()
        {
            // This is cleared before the new header goes out, so the next reply's header is read
            // and not skipped.
            this.m_bReplyStarted = false;
            base.pushCommandHeader();
        }

        /// <summary>
        /// Reads the exception record from the EXCEPTION packets (they are neither compressed nor
        /// checked for types), drains the rest of the reply and throws it as a ServerException.
        /// </summary>
        [JavaFlags(0)]
        internal override void popException()
        {
            // The read order is fixed and must match the sender's: class name, source, code,
            // message, logged flag, logged time, log entry, table.
            string className = this.exceptionString();
            string errorSource = this.exceptionString();
            int errorCode = this.exceptionInt();
            string errorMessage = this.exceptionString();
            bool logged = this.exceptionInt() != 0;
            // The logged time arrives as long bits and is turned back into the OLE date double.
            double loggedTime = BitConverter.Int64BitsToDouble(this.exceptionLong());
            int logEntry = this.exceptionInt();
            // ServerException reads the table at once, so it is never null.
            Hashtable auxiliaryData = new Hashtable();
            int n = this.exceptionInt();
            // A count of zero or less gives an empty table.
            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    string key = this.exceptionString();
                    string value = this.exceptionString();
                    // Pairs with a null key or value are read but dropped, since a Hashtable takes
                    // no nulls.
                    if (key != null && value != null)
                    {
                        auxiliaryData.put(key, value);
                    }
                }
            }
            // The rest of the reply is drained and the read position is moved to the end, so no
            // later pop reads what is left of this reply.
            this.m_aReceiveFile.flushInput();
            this.m_aReceiveFile.m_nBufPos = this.m_aReceiveFile.m_nReceievedSize;
            this.m_bPopping = false;
            ServerException e = ServerException.forError(this.m_server, className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData);
            // onError sees the exception before it is thrown.
            this.onError(e);
            throw e;
        }

        private sbyte[] exceptionBytes(int n)
        {
            sbyte[] buf = new sbyte[n];
            if (n > 0)
            {
                this.m_aReceiveFile.read(buf, 0, n);
            }
            return buf;
        }

        private int exceptionInt()
        {
            return com.quavavio.util.ByteOrder.readInt(this.exceptionBytes(4));
        }

        private long exceptionLong()
        {
            return com.quavavio.util.ByteOrder.readLong(this.exceptionBytes(8));
        }

        private string exceptionString()
        {
            int n = this.exceptionInt();
            if (n < 0)
            {
                return null;
            }
            return com.quavavio.util.UTF8.Utf8ToString(this.exceptionBytes(n));
        }

        [JavaFlags(0)]
        internal virtual Socket getSocket()
        {
            return this.m_socket;
        }
    }
}
