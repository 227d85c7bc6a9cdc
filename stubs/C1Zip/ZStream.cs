// Stands in for C1.C1Zip.ZLib.ZStream (the zlib port of the C1Zip library): the deflate side only, on System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;

namespace C1.C1Zip.ZLib
{
    /// <summary>
    /// zlib-style deflate stream: the caller sets next_in/avail_in and next_out/avail_out and calls
    /// deflate(flush); the output is zlib-wrapped (2-byte header, raw deflate data, Adler-32).
    /// Output may lag behind input until deflate(Z_FINISH), as with zlib.
    /// </summary>
    public class ZStream
    {
        public const int Z_FINISH = 4;
        public const int Z_OK = 0;
        public const int Z_STREAM_END = 1;
        public const int Z_STREAM_ERROR = -2;

        public byte[] next_in;
        public int next_in_index;
        public int avail_in;
        public long total_in;
        public byte[] next_out;
        public int next_out_index;
        public int avail_out;
        public long total_out;

        private MemoryStream m_pending;
        private long m_pendingPos;
        private DeflateStream m_deflater;
        private uint m_adlerA;
        private uint m_adlerB;
        private bool m_finished;

        public ZStream(bool nowrap)
        {
        }

        public ZStream() : this(false)
        {
        }

        public int deflateInit(int level)
        {
            if (m_deflater != null)
                m_deflater.Dispose();
            m_pending = new MemoryStream();
            m_pendingPos = 0;
            CompressionLevel cl = (level == 0) ? CompressionLevel.NoCompression : (level <= 3 ? CompressionLevel.Fastest : CompressionLevel.Optimal);
            m_deflater = new DeflateStream(m_pending, cl, true);
            m_adlerA = 1;
            m_adlerB = 0;
            m_finished = false;
            total_in = 0;
            total_out = 0;
            // zlib header: deflate with a 32K window, default compression, no dictionary.
            m_pending.WriteByte(0x78);
            m_pending.WriteByte(0x9C);
            return Z_OK;
        }

        /// <summary>
        /// Only Z_FINISH is acted on; any other flush value just compresses. Unlike zlib, a
        /// Z_SYNC_FLUSH or Z_FULL_FLUSH therefore does not force out output the deflater still
        /// holds.
        /// </summary>
        public int deflate(int flush)
        {
            if (m_deflater == null && !m_finished)
                return Z_STREAM_ERROR;
            if (avail_in > 0 && !m_finished)
            {
                updateAdler(next_in, next_in_index, avail_in);
                m_deflater.Write(next_in, next_in_index, avail_in);
                next_in_index += avail_in;
                total_in += avail_in;
                avail_in = 0;
            }
            if (flush == Z_FINISH && !m_finished)
            {
                m_deflater.Dispose();
                m_deflater = null;
                m_pending.WriteByte((byte) (m_adlerB >> 8));
                m_pending.WriteByte((byte) m_adlerB);
                m_pending.WriteByte((byte) (m_adlerA >> 8));
                m_pending.WriteByte((byte) m_adlerA);
                m_finished = true;
            }
            // Hand over what the deflater has produced so far.
            long available = m_pending.Length - m_pendingPos;
            int n = (int) Math.Min(available, (long) avail_out);
            if (n > 0)
            {
                Array.Copy(m_pending.GetBuffer(), m_pendingPos, next_out, next_out_index, n);
                m_pendingPos += n;
                next_out_index += n;
                avail_out -= n;
                total_out += n;
            }
            if (m_pendingPos == m_pending.Length && !m_finished)
            {
                m_pending.SetLength(0);
                m_pendingPos = 0;
            }
            if (m_finished && m_pendingPos == m_pending.Length)
                return Z_STREAM_END;
            return Z_OK;
        }

        private void updateAdler(byte[] buf, int off, int len)
        {
            const uint MOD = 65521;
            uint a = m_adlerA, b = m_adlerB;
            for (int i = off; i < off + len; i++)
            {
                a = (a + buf[i]) % MOD;
                b = (b + a) % MOD;
            }
            m_adlerA = a;
            m_adlerB = b;
        }
    }
}
