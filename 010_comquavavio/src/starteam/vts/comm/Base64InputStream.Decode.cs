using System.ComponentModel;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam.vts.comm
{
    internal partial class Base64InputStream
    {
        static Base64InputStream()
        {
            // Index of each Base64 character in the alphabet; -1 for every other byte value.
            base64idx = new sbyte[128];
            for (int i = 0; i < 128; i++)
            {
                base64idx[i] = -1;
            }
            string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
            for (int i = 0; i < alphabet.Length; i++)
            {
                base64idx[alphabet[i]] = (sbyte) i;
            }
        }

        /// <summary>
        /// Decodes up to len bytes into dest from off, reading the Base64 text through nextByte()
        /// and skipping any byte outside the alphabet (line breaks); stops at '=' or at the end of
        /// the text. Bytes of the last group beyond len are kept in m_outBuf for the next read.
        /// Returns the number of bytes put into dest.
        /// </summary>
        private int base64Decode(sbyte[] dest, int off, int len)
        {
            int count = 0;
            int[] quad = new int[4];
            while (count < len)
            {
                int n = 0;
                bool end = false;
                while (n < 4)
                {
                    int c = this.nextByte();
                    if (c == -1 || c == '=')
                    {
                        end = true;
                        break;
                    }
                    if (c < 0 || !isBase64((sbyte) c))
                    {
                        continue;
                    }
                    quad[n++] = base64idx[c];
                }
                if (n < 2)
                {
                    break;
                }
                sbyte[] group = new sbyte[3];
                group[0] = (sbyte) ((quad[0] << 2) | (quad[1] >> 4));
                int groupLen = 1;
                if (n > 2)
                {
                    group[1] = (sbyte) (((quad[1] & 0xf) << 4) | (quad[2] >> 2));
                    groupLen = 2;
                }
                if (n > 3)
                {
                    group[2] = (sbyte) (((quad[2] & 0x3) << 6) | quad[3]);
                    groupLen = 3;
                }
                int i = 0;
                for (; i < groupLen && count < len; i++)
                {
                    dest[off + count++] = group[i];
                }
                if (i < groupLen && dest != this.m_outBuf)
                {
                    this.m_outBufLen = 0;
                    this.m_outBufInx = 0;
                    for (; i < groupLen; i++)
                    {
                        this.m_outBuf[this.m_outBufLen++] = group[i];
                    }
                }
                if (end || n < 4)
                {
                    break;
                }
            }
            return count;
        }
    }
}
