/*
 * Exposes the raw binary payload of a command reply as an InputStream, pulling bytes from the
 * command with pop as raw parameters. The payload comes in one of two forms. It can be a series of
 * chunks, each preceded by an int length and ended by a length of -1. When the command's revision
 * supports single-block streaming, it can instead be one block whose long length is read up front.
 * A read never crosses a chunk boundary.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;

namespace com.quavavio.starteam.vts.comm
{
    internal class BinaryChunkInputStream : InputStream
    {
        private BinaryCommand m_cmd;
        private bool m_Done;
        private sbyte[] tmp;
        /// <summary>
        /// Bytes left in the current chunk or slice; 0 triggers reading the next length.
        /// </summary>
        private int m_left;
        private bool m_bUseSingleBlockFileStreaming;
        /// <summary>
        /// Bytes of the single block not yet moved into m_left.
        /// </summary>
        private long m_leftInLongBlock;

        /// <summary>
        /// Reads the block length at once, so the command must already be positioned at the
        /// payload; GZIP reading is switched on before the check, and a length of -1 falls back to
        /// chunked mode.
        /// </summary>
        [JavaFlags(0)]
        internal BinaryChunkInputStream(BinaryCommand cmd)
        {
            this.initializeFields();
            this.m_cmd = cmd;
            this.m_bUseSingleBlockFileStreaming = this.m_cmd.supportsSingleBlockFileStreaming();
            if (this.m_bUseSingleBlockFileStreaming)
            {
                this.m_leftInLongBlock = this.m_cmd.readLong();
                if (this.m_cmd.hasGZIPContents())
                {
                    this.m_cmd.setReadingGZIPContents(true);
                }
                if (this.m_leftInLongBlock == -1L)
                {
                    this.m_bUseSingleBlockFileStreaming = false;
                }
            }
        }

        public override int read(sbyte[] data, int off, int len)
        {
            if (len == 0)
            {
                return 0;
            }
            if (this.m_Done)
            {
                return -1;
            }
            if (this.m_left == 0)
            {
                if (this.m_bUseSingleBlockFileStreaming)
                {
                    if (this.m_leftInLongBlock > 0L)
                    {
                        // A long block is handed out in slices of at most int.MaxValue bytes: a
                        // 3,000,000,000-byte block gives a first slice of 2,147,483,647 and leaves
                        // 852,516,353.
                        this.m_left = 0x7fffffff;
                        if (this.m_leftInLongBlock < this.m_left)
                        {
                            this.m_left = (int) this.m_leftInLongBlock;
                        }
                        this.m_leftInLongBlock -= this.m_left;
                    }
                    else
                    {
                        this.m_Done = true;
                        return -1;
                    }
                }
                else
                {
                    // A length of -1 ends the stream, and m_Done stops later reads from touching
                    // the command again; a zero-length chunk makes this call return 0.
                    int chunkSize = this.m_cmd.readInt();
                    if (chunkSize == -1)
                    {
                        this.m_Done = true;
                        return -1;
                    }
                    this.m_left = chunkSize;
                }
            }
            // Returns at most what remains of the current chunk, so a read can be shorter than len
            // well before the end.
            int count = (len <= this.m_left) ? len : this.m_left;
            this.m_cmd.pop(data, off, count, Command.PARAM_TYPE_RAW);
            this.m_left -= count;
            return count;
        }

        public override int read(sbyte[] data)
        {
            return this.read(data, 0, data.Length);
        }

        public override int read()
        {
            // Reuses the one-byte buffer; masking gives 0–255 so that -1 still means end of
            // stream.
            return ((this.read(this.tmp, 0, 1) != -1) ? (this.tmp[0] & 0xff) : -1);
        }

        [JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
        private void initializeFields()
        {
            this.m_Done = false;
            this.tmp = new sbyte[1];
            this.m_left = 0;
            this.m_bUseSingleBlockFileStreaming = false;
            this.m_leftInLongBlock = 0L;
        }
    }
}
