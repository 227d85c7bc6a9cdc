/*
 * Abstract base for a command sent to a server and answered by it. Subclasses supply the typed
 * readers and writers. This class keeps the header state, the switch between writing (push) and
 * reading (pop), and optional four-byte type tags in front of each parameter. A command pushes its
 * header first, then its parameters, into the send file, and later pops reply data from the
 * receive file. Push ends any pop phase before writing, while pop reports an internal error if
 * push is still active. Lifecycle events are forwarded to a NetMonitor owned by the command.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.util;

namespace com.quavavio.starteam.vts.comm
{
    public abstract class Command
    {
        public const int CMDFLAG_PUBLIC_SERVER_COMMAND = 0x10000000;
        public const int CMDFLAG_LOGIN_SERVER_COMMAND = 0x20000000;
        public const int CMDFLAG_SECURE_SERVER_COMMAND = 0x40000000;
        /// <summary>
        /// Written as a negative decimal because this flag is bit 31, the sign bit of an int
        /// (0x80000000).
        /// </summary>
        public const int CMDFLAG_SECURE_PROJECT_COMMAND = -2147483648;
        public const int CMDFLAG_GLOBAL_SERVICE_COMMAND = 0x1000000;
        /// <summary>
        /// Low-order flag bits, kept apart from the high-order flags above.
        /// </summary>
        [JavaFlags(0x18)]
        internal const int CMDFLAG_COMPACTED = 1;
        [JavaFlags(0x18)]
        internal const int CMDFLAG_ENCRYPTED = 2;
        [JavaFlags(0x18)]
        internal const int CMDFLAG_CHECKPARAMETERS = 0x10;
        /// <summary>
        /// Type tags: the high byte names the type, and every tag but RAW also sets bit 16, which
        /// lies inside the 24-bit size field that push ORs in; this is why pop masks the expected
        /// type out before comparing sizes.
        /// </summary>
        public const int PARAM_TYPE_SHORT = 0x11010000;
        public const int PARAM_TYPE_USHORT = 0x12010000;
        public const int PARAM_TYPE_INT = 0x21010000;
        public const int PARAM_TYPE_UINT = 0x22010000;
        public const int PARAM_TYPE_FLOAT = 0x30010000;
        public const int PARAM_TYPE_DOUBLE = 0x40010000;
        public const int PARAM_TYPE_RAW = 0x50000000;
        public const int PARAM_TYPE_INT64 = 0x61010000;
        public const int PARAM_TYPE_UINT64 = 0x62010000;
        /// <summary>
        /// Protocol revision of this command, -1 until set; pushIDs writes it as a ushort and
        /// popIDs requires the reply to carry the same value.
        /// </summary>
        [JavaFlags(4)]
        protected internal short m_rev = -1;
        /// <summary>
        /// Dotted API revision, judged together with m_rev by supports and
        /// supportsSingleBlockFileStreaming.
        /// </summary>
        [JavaFlags(4)]
        protected internal string m_api = "1.0";
        [JavaFlags(12)]
        protected internal static bool m_debug = false;
        /// <summary>
        /// When set, push writes a type/size tag before each parameter and pop reads and checks
        /// one.
        /// </summary>
        [JavaFlags(4)]
        protected internal bool m_checkingParameters = false;
        /// <summary>
        /// Four-byte scratch space for the type/size tag, reused by every push and pop.
        /// </summary>
        [JavaFlags(4)]
        protected internal sbyte[] m_parameterTypeBuffer = new sbyte[4];
        [JavaFlags(4)]
        protected internal Server m_server = null;
        [JavaFlags(4)]
        protected internal SendCommandFile m_aSendFile = null;
        [JavaFlags(4)]
        protected internal ReceiveCommandFile m_aReceiveFile = null;
        /// <summary>
        /// Direction flags: push calls terminatePop while m_bPopping is set, and pop reports an
        /// internal error while m_bPushing is set.
        /// </summary>
        [JavaFlags(4)]
        protected internal bool m_bPopping = false;
        [JavaFlags(4)]
        protected internal bool m_bPushing = false;
        [JavaFlags(4)]
        protected internal int m_nSessionTag = 0;
        [JavaFlags(4)]
        protected internal int m_nClientTimestamp = 0;
        [JavaFlags(4)]
        protected internal int m_nFlags = 0;
        [JavaFlags(4)]
        protected internal int m_nKeyID = 0;
        [JavaFlags(4)]
        protected internal com.quavavio.util.GUID m_ClientID = null;
        [JavaFlags(4)]
        protected internal int m_nConnectID = 0;
        [JavaFlags(4)]
        protected internal int m_nComponentID = 0;
        [JavaFlags(4)]
        protected internal int m_nCommandID = 0;
        [JavaFlags(4)]
        protected internal sbyte[] m_aBuf = new sbyte[8];
        /// <summary>
        /// Sent by pushIDs as a double and replaced from the reply by popIDs.
        /// </summary>
        [JavaFlags(4)]
        protected internal double m_commandTime = 0.0;
        /// <summary>
        /// -1 until set; sent only when the revision level is at least 0x4f, which is 79.
        /// </summary>
        [JavaFlags(4)]
        protected internal int m_nCommandUserID = -1;
        private NetMonitor m_NetMonitor = null;
        private bool m_bHasGZIPContents = false;
        /// <summary>
        /// Set by BinaryChunkInputStream when the reply says its contents are GZIP-compressed;
        /// clearing it resets the receive file's inflater.
        /// </summary>
        private bool m_bReadingGZIPContents = false;

        [JavaFlags(1024), JavaThrownExceptions("1;java/io/IOException;")]
        internal abstract void resetForNewCommand(int nSessionTag, int nClientTimestamp, int nFlags, int nKeyID, int compressionLevel, Cipher pEncrypter, Cipher pDecrypter, int nCommandID, com.quavavio.util.GUID aClientID, int nConnectID, int nComponentID, double cmdTime, int nCommandUserID);
        [JavaFlags(1024)]
        internal abstract void enableCompaction(int level);
        [JavaFlags(1024)]
        internal abstract void enableEncryption(int nKeyID, Cipher aSendCipher, Cipher aReceiveCipher);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract InputStream getChunkStream();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeTime(double oleDateTime);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeTime(Date dateTime);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract double readTime();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeGUID(com.quavavio.util.GUID guid);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract com.quavavio.util.GUID readGUID();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeMD5(com.quavavio.util.MD5 md5);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract com.quavavio.util.MD5 readMD5();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writePassword(string str);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writePassword(sbyte[] bytes);
        [Obsolete, JavaThrownExceptions("1;java/io/IOException;")]
        public abstract string readLoginInfo();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract sbyte[] readRawLoginInfo();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeByte(sbyte val);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract sbyte readByte();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeShort(short n16In);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract short readShort();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeUShort(short n16In);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract short readUShort();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeInt(int n32In);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract int readInt();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeUInt(int n32In);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract int readUInt();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeLong(long n64In);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract long readLong();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeDouble(double f64In);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract double readDouble();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeString(string str);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract string readString();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeBoolean(bool val);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract bool readBoolean();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeStringArray(string[] aIn);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract string[] readStringArray();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeIntArray(int[] aIn);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract int[] readIntArray();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeVariantBytes(sbyte[] bytes);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract sbyte[] readVariantBytes();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeVariantIDs(int[] ids);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract int[] readVariantIDs();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeBlob(sbyte[] bytes);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract sbyte[] readBlob();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract int writeFileStream(InputStream stream);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract int writeStream(InputStream stream);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract long readStream(OutputStream stream);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeRaw(sbyte[] bytes);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract sbyte[] readRaw();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract sbyte[] readRaw(int bytesToRead);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract com.quavavio.util.GUID[] readGUIDArray();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract Locale readLocale();
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void writeLocale(Locale locale);
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract int readBuffer(sbyte[] aBuf, int nBytes);
        [JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(1024)]
        internal abstract void terminatePush();
        [JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(1024)]
        internal abstract void terminatePop();
        [JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(1024)]
        internal abstract void popException();

        [JavaFlags(0)]
        internal Command()
        {
            this.initializeFields();
            // The monitor must be created after initializeFields, which sets m_NetMonitor to null;
            // in the reverse order every monitoring call would hit a null reference.
            this.m_NetMonitor = new NetMonitor(this);
        }

        /// <summary>
        /// This method and the next four pass command start, bytes written, bytes read, errors and
        /// command end on to this command's NetMonitor.
        /// </summary>
        [JavaFlags(0)]
        internal virtual void startCommand(int id, string classname, short revisionLevel)
        {
            this.m_NetMonitor.start(id, classname, revisionLevel);
        }

        [JavaFlags(0)]
        internal virtual void wrote(int nBytes)
        {
            this.m_NetMonitor.wrote(nBytes);
        }

        [JavaFlags(0)]
        internal virtual void read(int nBytes)
        {
            this.m_NetMonitor.read(nBytes);
        }

        public virtual void onError(Throwable e)
        {
            this.m_NetMonitor.error(e);
        }

        [JavaFlags(0)]
        internal virtual void endCommand()
        {
            this.m_NetMonitor.end();
        }

        [JavaFlags(0)]
        internal virtual void setRevisionLevel(short rev)
        {
            this.m_rev = rev;
        }

        public virtual short getRevisionLevel()
        {
            return this.m_rev;
        }

        [JavaFlags(0)]
        internal virtual void setCommandAPIRevisionLevel(string api)
        {
            this.m_api = api;
        }

        public virtual string getCommandAPIRevisionLevel()
        {
            return this.m_api;
        }

        public virtual bool supports(short revisionLevel, string dotRevision)
        {
            // Compares this command's revision pair with the given minimum pair through
            // SystemRevisionNumbers.
            return SystemRevisionNumbers.equalOrGreater(this.getRevisionLevel(), this.getCommandAPIRevisionLevel(), revisionLevel, dotRevision);
        }

        /// <summary>
        /// Decides whether BinaryChunkInputStream expects one block with a long length instead of
        /// int-length chunks.
        /// </summary>
        [JavaFlags(0)]
        internal virtual bool supportsSingleBlockFileStreaming()
        {
            return SystemRevisionNumbers.supportsSingleBlockFileStreaming(this.getRevisionLevel(), this.getCommandAPIRevisionLevel());
        }

        [JavaFlags(0)]
        internal virtual bool isCheckingParameters()
        {
            return this.m_checkingParameters;
        }

        /// <summary>
        /// A static setting passed on to CommandFile, not part of this command's own state.
        /// </summary>
        [JavaFlags(8)]
        internal static void setPacketSize(int size)
        {
            CommandFile.setPacketSize(size);
        }

        [JavaFlags(0x10)]
        internal int getSessionTag()
        {
            return this.m_nSessionTag;
        }

        [JavaFlags(0x10)]
        internal int getClientTimestamp()
        {
            return this.m_nClientTimestamp;
        }

        [JavaFlags(0x10)]
        internal int getFlags()
        {
            return this.m_nFlags;
        }

        [JavaFlags(0x10)]
        internal int getKeyID()
        {
            return this.m_nKeyID;
        }

        [JavaFlags(0x10)]
        internal com.quavavio.util.GUID getClientID()
        {
            return this.m_ClientID;
        }

        [JavaFlags(0x10)]
        internal int getConnectID()
        {
            return this.m_nConnectID;
        }

        [JavaFlags(0x10)]
        internal int getComponentID()
        {
            return this.m_nComponentID;
        }

        [JavaFlags(0x10)]
        internal int getCommandID()
        {
            return this.m_nCommandID;
        }

        [JavaFlags(0x10)]
        internal ReceiveCommandFile getReceiveFile()
        {
            return this.m_aReceiveFile;
        }

        [JavaFlags(0x10)]
        internal SendCommandFile getSendFile()
        {
            return this.m_aSendFile;
        }

        [JavaFlags(0x10)]
        internal Server getServer()
        {
            return this.m_server;
        }

        /// <summary>
        /// The order is fixed: first the five-int message data header goes straight to the send
        /// file, bypassing push and its tags, and then the IDs go through the typed writers.
        /// </summary>
        [JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
        internal virtual void pushCommandHeader()
        {
            this.pushMessageDataHeader();
            this.pushIDs();
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        private void pushMessageDataHeader()
        {
            this.m_aSendFile.writeInt(this.getSessionTag());
            this.m_aSendFile.writeInt(this.getClientTimestamp());
            this.m_aSendFile.writeInt(this.getFlags());
            this.m_aSendFile.writeInt(this.getKeyID());
            // The fifth header int is always 0.
            this.m_aSendFile.writeInt(0);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        private void pushIDs()
        {
            // Held as an int so the version test below reads plainly, and cast back to short for
            // writeUShort.
            int revisionLevel = this.getRevisionLevel();
            this.writeUShort((short) revisionLevel);
            this.writeGUID(this.m_ClientID);
            this.writeUInt(this.m_nConnectID);
            this.writeUInt(this.m_nComponentID);
            this.writeUInt(this.m_nCommandID);
            this.writeDouble(this.getCommandTime());
            // Revisions below 79 carry no user ID field in the header.
            if (revisionLevel >= 0x4f)
            {
                this.writeUInt(this.m_nCommandUserID);
            }
        }

        /// <summary>
        /// Current time in whole seconds since the Unix epoch, truncated to int; for example
        /// 1,700,000,000,123 ms gives 1,700,000,000.
        /// </summary>
        [JavaFlags(4)]
        protected internal virtual int generateClientTimestamp()
        {
            return (int) (java.lang.System.currentTimeMillis() / ((long) 0x3e8));
        }

        [JavaFlags(4)]
        protected internal virtual double getCommandTime()
        {
            return this.m_commandTime;
        }

        [JavaFlags(4)]
        protected internal virtual void setCommandTime(double time)
        {
            this.m_commandTime = time;
        }

        [JavaFlags(4)]
        protected internal virtual int getCommandUserID()
        {
            return this.m_nCommandUserID;
        }

        [JavaFlags(4)]
        protected internal virtual void setCommandUserID(int userID)
        {
            this.m_nCommandUserID = userID;
        }

        /// <summary>
        /// Writes one parameter. Switching from reading to writing first ends the pop phase. With
        /// checking on, the parameter is preceded by a tag holding the type flag ORed with the low
        /// 24 bits of the size; a 4-byte INT gives 0x21010004.
        /// </summary>
        [JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
        internal virtual void push(sbyte[] pBuf, int pos, int nSize, int typeFlag)
        {
            if (this.m_bPopping)
            {
                this.terminatePop();
            }
            this.m_bPushing = true;
            if (this.m_checkingParameters)
            {
                // Sizes of 16 MB or more lose their upper bits in the tag.
                int n = typeFlag | (nSize & 0xffffff);
                com.quavavio.util.ByteOrder.writeInt(this.m_parameterTypeBuffer, n);
                this.m_aSendFile.write(this.m_parameterTypeBuffer, 0, 4);
            }
            this.m_aSendFile.write(pBuf, pos, nSize);
        }

        /// <summary>
        /// Convenience form that reads into aBuf starting at index 0.
        /// </summary>
        [JavaFlags(0x11), JavaThrownExceptions("1;java/io/IOException;")]
        public void pop(sbyte[] aBuf, int nBytes, int typeExpected)
        {
            this.pop(aBuf, 0, nBytes, typeExpected);
        }

        /// <summary>
        /// Reads one parameter of nBytes into aBuf at off, reading and checking the type tag first
        /// when checking is on.
        /// </summary>
        [JavaFlags(0x11), JavaThrownExceptions("1;java/io/IOException;")]
        public void pop(sbyte[] aBuf, int off, int nBytes, int typeExpected)
        {
            // Reading while still in the push phase is treated as an internal error.
            if (this.m_bPushing)
            {
                com.quavavio.util.Assert.internalError("Command.pop(), m_bPushing=true");
            }
            this.m_bPopping = true;
            if (this.m_aReceiveFile == null)
            {
                com.quavavio.util.Assert.internalError("Command.pop(), m_aReceiveFile=null");
            }
            try
            {
                // The low 24 bits of the tag, less the expected type's bits, are compared to the
                // expected size; the type bits are not checked here.
                if (this.m_checkingParameters)
                {
                    this.m_aReceiveFile.read(this.m_parameterTypeBuffer, 4);
                    int tag = com.quavavio.util.ByteOrder.readInt(this.m_parameterTypeBuffer);
                    // For the tag 0x21010004 checked against PARAM_TYPE_INT, clearing the type
                    // bits leaves 4; without the ~typeExpected step, bit 16 would remain and the
                    // result would be 65540.
                    int bytesReceived = (tag & ~typeExpected) & 0xffffff;
                    if (bytesReceived != nBytes)
                    {
                        com.quavavio.util.Assert.internalError("Command.op(), bytesReceived != nBytes");
                    }
                }
                this.m_aReceiveFile.read(aBuf, off, nBytes);
            }
            catch (CommandExceptionDetected)
            {
                // A CommandExceptionDetected raised during the read is handed to popException
                // rather than rethrown here.
                this.popException();
            }
        }

        [JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
        internal virtual void popIDs()
        {
            short revisionLevel = this.readShort();
            if (revisionLevel != this.getRevisionLevel())
            {
                com.quavavio.util.Assert.internalError(new StringBuffer().append(" Command.popIDs(), nCommandID=".Substring(1)).append((int) revisionLevel).ToString());
            }
            this.m_ClientID = this.readGUID();
            this.m_nConnectID = this.readInt();
            this.m_nComponentID = this.readInt();
            this.m_nCommandID = this.readInt();
            this.m_commandTime = this.readTime();
        }

        public virtual bool hasGZIPContents()
        {
            return this.m_bHasGZIPContents;
        }

        public virtual void setHasGZIPContents(bool bHasGZIPContents)
        {
            this.m_bHasGZIPContents = bHasGZIPContents;
        }

        public virtual bool readingGZIPContents()
        {
            return this.m_bReadingGZIPContents;
        }

        /// <summary>
        /// Turning GZIP reading off also resets the receive file's inflater, so m_aReceiveFile must
        /// be set by then; turning it on leaves the inflater alone.
        /// </summary>
        public virtual void setReadingGZIPContents(bool readingGZIPContents)
        {
            this.m_bReadingGZIPContents = readingGZIPContents;
            if (!readingGZIPContents)
            {
                this.m_aReceiveFile.resetInflater();
            }
        }

        [JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
        private void initializeFields()
        {
            this.m_rev = -1;
            this.m_api = "1.0";
            this.m_checkingParameters = false;
            this.m_parameterTypeBuffer = new sbyte[4];
            this.m_server = null;
            this.m_aSendFile = null;
            this.m_aReceiveFile = null;
            this.m_bPopping = false;
            this.m_bPushing = false;
            this.m_nSessionTag = 0;
            this.m_nClientTimestamp = 0;
            this.m_nFlags = 0;
            this.m_nKeyID = 0;
            this.m_ClientID = null;
            this.m_nConnectID = 0;
            this.m_nComponentID = 0;
            this.m_nCommandID = 0;
            this.m_aBuf = new sbyte[8];
            this.m_commandTime = 0.0;
            this.m_nCommandUserID = -1;
            this.m_NetMonitor = null;
            this.m_bHasGZIPContents = false;
            this.m_bReadingGZIPContents = false;
        }
    }
}
