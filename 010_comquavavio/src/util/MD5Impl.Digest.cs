using com.ms.vjsharp.cor;

namespace com.quavavio.util
{
    /// <summary>
    /// The buffering, padding and byte-order part of the MD5 engine (RFC 1321): input is
    /// gathered into 64-byte blocks for transform, and the digest pads the message and appends
    /// its bit length. Words are little-endian.
    /// </summary>
    partial class MD5Impl
    {
        static MD5Impl()
        {
            // A single 1 bit, then zeros: what is appended to every message before its length.
            m_padding = new sbyte[64];
            m_padding[0] = unchecked((sbyte) 0x80);
        }

        /// <summary>
        /// Reads len bytes from shift on as little-endian 32-bit words.
        /// </summary>
        private int[] decode(sbyte[] buffer, int len, int shift)
        {
            int[] words = new int[len / 4];
            for (int i = 0, j = 0; j < len; i++, j += 4)
            {
                words[i] = (buffer[j + shift] & 0xFF)
                    | ((buffer[j + 1 + shift] & 0xFF) << 8)
                    | ((buffer[j + 2 + shift] & 0xFF) << 16)
                    | (buffer[j + 3 + shift] << 24);
            }
            return words;
        }

        /// <summary>
        /// Writes the words as little-endian bytes; len is the byte count.
        /// </summary>
        private sbyte[] encode(int[] input, int len)
        {
            sbyte[] bytes = new sbyte[len];
            for (int i = 0, j = 0; j < len; i++, j += 4)
            {
                bytes[j] = unchecked((sbyte) (input[i] & 0xFF));
                bytes[j + 1] = unchecked((sbyte) ((input[i] >> 8) & 0xFF));
                bytes[j + 2] = unchecked((sbyte) ((input[i] >> 16) & 0xFF));
                bytes[j + 3] = unchecked((sbyte) ((input[i] >> 24) & 0xFF));
            }
            return bytes;
        }

        /// <summary>
        /// Adds length bytes of input from offset to the state: they fill the partial block
        /// first, each full block is transformed, and the rest waits in the state's buffer. The
        /// bit count is kept in two words, low then high.
        /// </summary>
        private void updateImpl(MD5State state, sbyte[] input, int offset, int length)
        {
            m_finals = null;
            int index = (int) (((uint) state.m_count[0] >> 3) & 0x3F);
            ulong bits = ((ulong) (uint) state.m_count[1] << 32) | (uint) state.m_count[0];
            bits += (ulong) length << 3;
            state.m_count[0] = unchecked((int) (uint) bits);
            state.m_count[1] = unchecked((int) (uint) (bits >> 32));
            int partLen = 64 - index;
            int i;
            if (length >= partLen)
            {
                for (int k = 0; k < partLen; k++)
                {
                    state.m_buffer[index + k] = input[offset + k];
                }
                transform(state, state.m_buffer, 0);
                for (i = partLen; i + 63 < length; i += 64)
                {
                    transform(state, input, offset + i);
                }
                index = 0;
            }
            else
            {
                i = 0;
            }
            for (int k = 0; i + k < length; k++)
            {
                state.m_buffer[index + k] = input[offset + i + k];
            }
        }

        /// <summary>
        /// Finishes a copy of the running state with padding and the bit length, and returns the
        /// 16 digest bytes; the engine is then reset, as after MessageDigest.digest.
        /// </summary>
        [JavaFlags(4)]
        protected internal virtual sbyte[] engineDigest()
        {
            if (m_finals == null)
            {
                MD5State fin = new MD5State(this, m_state);
                sbyte[] bits = encode(fin.m_count, 8);
                int index = (int) (((uint) fin.m_count[0] >> 3) & 0x3F);
                int padLen = (index < 56) ? (56 - index) : (120 - index);
                updateImpl(fin, m_padding, 0, padLen);
                updateImpl(fin, bits, 0, 8);
                m_finals = fin;
            }
            sbyte[] digest = encode(m_finals.m_state, 16);
            engineReset();
            return digest;
        }
    }
}
