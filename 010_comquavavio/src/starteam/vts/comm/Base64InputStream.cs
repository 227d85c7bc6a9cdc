/*
 * Decodes Base64 text read from a wrapped stream into bytes, with an optional cap on how many
 * decoded bytes it returns. Single-byte reads decode into a three-byte output buffer and hand
 * those bytes out one at a time. Bulk reads first drain that buffer. They then prefetch enough
 * encoded input into an input buffer and decode straight into the caller's array. The block-size
 * field is shared by both paths and counts the decoded bytes still allowed.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;

namespace com.quavavio.starteam.vts.comm
{
    internal partial class Base64InputStream : InputStream
    {
        /// <summary>
        /// Lookup table indexed by a byte value; an entry of -1 marks a byte outside the Base64
        /// alphabet.
        /// </summary>
        [JavaFlags(26)]
        private static sbyte[] base64idx;
        private InputStream m_wrappedStream;
        /// <summary>
        /// Decoded bytes still allowed before reporting end of stream: -1, the initial value, means
        /// no limit, and 0 means exhausted.
        /// </summary>
        private int m_blockSize;
        private sbyte[] m_inBuf;
        private int m_inBufLen;
        private int m_inBufInx;
        private sbyte[] m_outBuf;
        private int m_outBufLen;
        private int m_outBufInx;

        public Base64InputStream(InputStream wrappedStream)
        {
            initializeFields();
            this.m_wrappedStream = wrappedStream;
        }

        /// <summary>
        /// Passing -1 removes the limit; passing 0 makes the next read report end of stream at
        /// once.
        /// </summary>
        public virtual void setBlockSize(int blockSize)
        {
            this.m_blockSize = blockSize;
        }

        public override int read()
        {
            if (this.m_blockSize == 0)
            {
                return -1;
            }
            // Refills the output buffer only once it is drained, asking for at most three decoded
            // bytes.
            if (this.m_outBufInx >= this.m_outBufLen)
            {
                this.m_outBufLen = this.base64Decode(this.m_outBuf, 0, 3);
                if (this.m_outBufLen == 0)
                {
                    // Nothing decoded means the input is used up, so the block size is latched at
                    // 0 and later reads return -1 at once.
                    this.m_blockSize = 0;
                    return -1;
                }
                this.m_outBufInx = 0;
            }
            if (this.m_blockSize != -1)
            {
                this.m_blockSize--;
            }
            // Masking turns the signed byte into 0–255, so -1 stays free to mean end of stream.
            return this.m_outBuf[this.m_outBufInx++] & 0xff;
        }

        public override int read(sbyte[] b, int off, int len)
        {
            // Rejects offsets or lengths outside b; the (off + len) >= 0 test catches a sum that
            // overflowed int.
            if (((off >= 0) && (off <= b.Length)) && (((len >= 0) && ((off + len) <= b.Length)) && ((off + len) >= 0)))
            {
                if (len == 0)
                {
                    return 0;
                }
                if (this.m_blockSize == 0)
                {
                    return -1;
                }
                int total = 0;
                // Bytes left over from an earlier single-byte read go out first, so they are
                // neither lost nor reordered.
                while (this.m_outBufInx < this.m_outBufLen)
                {
                    b[off++] = this.m_outBuf[this.m_outBufInx++];
                    total++;
                    if (this.m_blockSize != -1)
                    {
                        this.m_blockSize--;
                    }
                    if ((this.m_blockSize == 0) || (total == len))
                    {
                        return total;
                    }
                }
                int bytes = len - total;
                // Caps the request so decoding never goes past the block limit.
                if ((this.m_blockSize != -1) && (bytes > this.m_blockSize))
                {
                    bytes = this.m_blockSize;
                }
                // Four Base64 characters carry three bytes, so a request for 10 bytes needs ((10 +
                // 2) / 3) * 4 = 16 encoded characters.
                int maxBytes = ((bytes + 2) / 3) * 4;
                this.prefetch(maxBytes);
                int count = this.base64Decode(b, off, bytes);
                // A zero count means end of stream only if nothing came from the output buffer
                // either; otherwise the copied bytes are returned.
                if (count != 0)
                {
                    total += count;
                    if (this.m_blockSize != -1)
                    {
                        this.m_blockSize -= count;
                    }
                }
                else if (total == 0)
                {
                    return -1;
                }
                return total;
            }
            throw new IndexOutOfBoundsException();
        }

        private void prefetch(int bytes)
        {
            // Grows the buffer only when it is too small; smaller requests reuse it.
            if ((this.m_inBuf == null) || (this.m_inBuf.Length < bytes))
            {
                int size = bytes;
                if (size < 0)
                {
                    throw new NegativeArraySizeException();
                }
                this.m_inBuf = new sbyte[size];
            }
            // The wrapped stream may return fewer bytes, or -1; a length of -1 keeps m_inBufInx
            // from passing the test in nextByte, which then reads directly.
            this.m_inBufLen = this.m_wrappedStream.read(this.m_inBuf, 0, bytes);
            this.m_inBufInx = 0;
        }

        private sbyte nextByte()
        {
            if (this.m_inBufInx < this.m_inBufLen)
            {
                return this.m_inBuf[this.m_inBufInx++];
            }
            // Once the prefetched bytes are used up, reads straight from the wrapped stream; its
            // -1 end marker becomes the sbyte -1.
            return (sbyte) this.m_wrappedStream.read();
        }

        private static bool isBase64(sbyte c)
        {
            return (base64idx[c] != -1);
        }

        [JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
        private void initializeFields()
        {
            this.m_wrappedStream = null;
            this.m_blockSize = -1;
            this.m_inBuf = null;
            this.m_inBufLen = 0;
            this.m_inBufInx = 0;
            this.m_outBuf = new sbyte[3];
            this.m_outBufLen = 0;
            this.m_outBufInx = 0;
        }
    }
}
