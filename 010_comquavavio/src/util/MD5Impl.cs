/*
 * Computes an MD5 message digest, with the running state kept in an MD5State that holds four
 * chaining words, a two-int counter and a 64-byte block buffer. Public update calls go to the
 * engineUpdate methods, which pass bytes to updateImpl together with the current state. digest
 * goes to engineDigest. transform mixes one 64-byte block into the chaining words through 64 calls
 * to the FF, GG, HH and II step functions. The constructor and reset both build a fresh MD5State,
 * so an instance is ready for input at once and can be reused after reset. No shown method takes a
 * lock, so concurrent calls on one instance act on the same state.
 */
using java.io;
using com.ms.vjsharp.cor;
using com.quavavio.util;

#region Using Directives




#endregion

namespace com.quavavio.util
{
    [JavaFlags(32)]
    partial class MD5Impl
    {
        /// <summary>
        /// Running digest state; engineReset replaces the whole object rather than clearing it in
        /// place.
        /// </summary>
        private MD5State m_state;
        /// <summary>
        /// Set to null on every reset.
        /// </summary>
        private MD5State m_finals;
        [JavaFlags(26)]
        private static sbyte[] m_padding;
        /// <summary>
        /// Starting through engineReset means a new instance already holds the fixed starting
        /// chaining words.
        /// </summary>
        public MD5Impl()
        {
            this.engineReset();
        }

        /// <summary>
        /// First-round step: (b &amp; c) | (~b &amp; d), where b ^ -1 is bitwise NOT, takes c's
        /// bits where b has 1 bits and d's bits elsewhere. The sum with x and ac wraps modulo 2^32
        /// in C#'s default unchecked context, is rotated left by s and is then added to b.
        /// </summary>
        private int FF(int a, int b, int c, int d, int x, int s, int ac)
        {
            a += (((b & c) | ((b ^ -1) & d))+x)+ac;
            // Rotate left: the uint cast makes the right shift logical, so the high bits wrap into
            // the low end without sign fill; e.g. a = 0x80000001 with s = 1 gives 0x00000002 |
            // 0x00000001 = 3.
            return (((a << s) | (int)((uint)a >> (32-s))))+b;
        }

        /// <summary>
        /// Second-round mix (b &amp; d) | (c &amp; ~d) takes b's bits where d has 1 bits and c's
        /// bits elsewhere; the add, rotate and add-b pattern matches FF.
        /// </summary>
        private int GG(int a, int b, int c, int d, int x, int s, int ac)
        {
            a += (((b & d) | (c & (d ^ -1)))+x)+ac;
            return (((a << s) | (int)((uint)a >> (32-s))))+b;
        }

        /// <summary>
        /// Third-round mix is the bitwise parity of b, c and d; the rest matches the other steps.
        /// </summary>
        private int HH(int a, int b, int c, int d, int x, int s, int ac)
        {
            a += (((b ^ c) ^ d)+x)+ac;
            return (((a << s) | (int)((uint)a >> (32-s))))+b;
        }

        /// <summary>
        /// Fourth-round mix c ^ (b | ~d); the rest matches the other steps.
        /// </summary>
        private int II(int a, int b, int c, int d, int x, int s, int ac)
        {
            a += (((c ^ (b | (d ^ -1)))+x)+ac);
            return (((a << s) | (int)((uint)a >> (32-s))))+b;
        }

        /// <summary>
        /// Compresses one 64-byte block that starts at shift into state. The chaining words are
        /// copied into locals, decode supplies the message words read here as x[0] to x[15], and 64
        /// steps run in four rounds of 16. Each round visits the words in its own order with its
        /// own rotation amounts. The buffer must hold 64 bytes from shift onward.
        /// </summary>
        private void transform(MD5State state, sbyte[] buffer, int shift)
        {
            MD5Impl md5Impl = this;
            int a = state.m_state[0];
            int b = state.m_state[1];
            int c = state.m_state[2];
            int d = state.m_state[3];
            int[] x = md5Impl.decode(buffer, 64, shift);
            // Each step rewrites one register while the roles rotate a, d, c, b, so every register
            // is updated four times per round; changing the order, the word index or the shift of
            // any call changes the digest.
            a = md5Impl.FF(a, b, c, d, x[0], 7, -680876936);
            d = md5Impl.FF(d, a, b, c, x[1], 12, -389564586);
            c = md5Impl.FF(c, d, a, b, x[2], 17, 606105819);
            b = md5Impl.FF(b, c, d, a, x[3], 22, -1044525330);
            a = md5Impl.FF(a, b, c, d, x[4], 7, -176418897);
            d = md5Impl.FF(d, a, b, c, x[5], 12, 1200080426);
            c = md5Impl.FF(c, d, a, b, x[6], 17, -1473231341);
            b = md5Impl.FF(b, c, d, a, x[7], 22, -45705983);
            a = md5Impl.FF(a, b, c, d, x[8], 7, 1770035416);
            d = md5Impl.FF(d, a, b, c, x[9], 12, -1958414417);
            c = md5Impl.FF(c, d, a, b, x[10], 17, -42063);
            b = md5Impl.FF(b, c, d, a, x[11], 22, -1990404162);
            a = md5Impl.FF(a, b, c, d, x[12], 7, 1804603682);
            d = md5Impl.FF(d, a, b, c, x[13], 12, -40341101);
            c = md5Impl.FF(c, d, a, b, x[14], 17, -1502002290);
            b = md5Impl.FF(b, c, d, a, x[15], 22, 1236535329);
            a = md5Impl.GG(a, b, c, d, x[1], 5, -165796510);
            d = md5Impl.GG(d, a, b, c, x[6], 9, -1069501632);
            c = md5Impl.GG(c, d, a, b, x[11], 14, 643717713);
            b = md5Impl.GG(b, c, d, a, x[0], 20, -373897302);
            a = md5Impl.GG(a, b, c, d, x[5], 5, -701558691);
            d = md5Impl.GG(d, a, b, c, x[10], 9, 38016083);
            c = md5Impl.GG(c, d, a, b, x[15], 14, -660478335);
            b = md5Impl.GG(b, c, d, a, x[4], 20, -405537848);
            a = md5Impl.GG(a, b, c, d, x[9], 5, 568446438);
            d = md5Impl.GG(d, a, b, c, x[14], 9, -1019803690);
            c = md5Impl.GG(c, d, a, b, x[3], 14, -187363961);
            b = md5Impl.GG(b, c, d, a, x[8], 20, 1163531501);
            a = md5Impl.GG(a, b, c, d, x[13], 5, -1444681467);
            d = md5Impl.GG(d, a, b, c, x[2], 9, -51403784);
            c = md5Impl.GG(c, d, a, b, x[7], 14, 1735328473);
            b = md5Impl.GG(b, c, d, a, x[12], 20, -1926607734);
            a = md5Impl.HH(a, b, c, d, x[5], 4, -378558);
            d = md5Impl.HH(d, a, b, c, x[8], 11, -2022574463);
            c = md5Impl.HH(c, d, a, b, x[11], 16, 1839030562);
            b = md5Impl.HH(b, c, d, a, x[14], 23, -35309556);
            a = md5Impl.HH(a, b, c, d, x[1], 4, -1530992060);
            d = md5Impl.HH(d, a, b, c, x[4], 11, 1272893353);
            c = md5Impl.HH(c, d, a, b, x[7], 16, -155497632);
            b = md5Impl.HH(b, c, d, a, x[10], 23, -1094730640);
            a = md5Impl.HH(a, b, c, d, x[13], 4, 681279174);
            d = md5Impl.HH(d, a, b, c, x[0], 11, -358537222);
            c = md5Impl.HH(c, d, a, b, x[3], 16, -722521979);
            b = md5Impl.HH(b, c, d, a, x[6], 23, 76029189);
            a = md5Impl.HH(a, b, c, d, x[9], 4, -640364487);
            d = md5Impl.HH(d, a, b, c, x[12], 11, -421815835);
            c = md5Impl.HH(c, d, a, b, x[15], 16, 530742520);
            b = md5Impl.HH(b, c, d, a, x[2], 23, -995338651);
            a = md5Impl.II(a, b, c, d, x[0], 6, -198630844);
            d = md5Impl.II(d, a, b, c, x[7], 10, 1126891415);
            c = md5Impl.II(c, d, a, b, x[14], 15, -1416354905);
            b = md5Impl.II(b, c, d, a, x[5], 21, -57434055);
            a = md5Impl.II(a, b, c, d, x[12], 6, 1700485571);
            d = md5Impl.II(d, a, b, c, x[3], 10, -1894986606);
            c = md5Impl.II(c, d, a, b, x[10], 15, -1051523);
            b = md5Impl.II(b, c, d, a, x[1], 21, -2054922799);
            a = md5Impl.II(a, b, c, d, x[8], 6, 1873313359);
            d = md5Impl.II(d, a, b, c, x[15], 10, -30611744);
            c = md5Impl.II(c, d, a, b, x[6], 15, -1560198380);
            b = md5Impl.II(b, c, d, a, x[13], 21, 1309151649);
            a = md5Impl.II(a, b, c, d, x[4], 6, -145523070);
            d = md5Impl.II(d, a, b, c, x[11], 10, -1120210379);
            c = md5Impl.II(c, d, a, b, x[2], 15, 718787259);
            b = md5Impl.II(b, c, d, a, x[9], 21, -343485551);
            // Feed-forward: the block result is added to the incoming chaining words rather than
            // replacing them, wrapping on overflow. The passed state object is changed in place.
            state.m_state[0] = state.m_state[0] + a;
            state.m_state[1] = state.m_state[1] + b;
            state.m_state[2] = state.m_state[2] + c;
            state.m_state[3] = state.m_state[3] + d;
        }

        [JavaFlags(4)]
        protected internal virtual void engineUpdate(sbyte input)
        {
            MD5Impl md5Impl = this;
            sbyte[] input1;
            int i = 1;
            if (i >= 0)
            {
                input1 = ((sbyte[]) new sbyte[i]);
            }
            else
            {
                throw new java.lang.NegativeArraySizeException();
            }
            input1[0] = input;
            md5Impl.updateImpl(m_state, input1, 0, 1);
        }

        [JavaFlags(4)]
        protected internal virtual void engineUpdate(sbyte[] input, int offset, int length)
        {
            MD5Impl md5Impl = this;
            md5Impl.updateImpl(m_state, input, offset, length);
        }

        [JavaFlags(4)]
        protected internal virtual void engineReset()
        {
            m_state = new MD5State(this);
            m_finals = null;
        }

        public virtual sbyte[] digest()
        {
            return this.engineDigest();
        }

        /// <summary>
        /// Appends the whole array and then finishes; this matches update(input) followed by
        /// digest().
        /// </summary>
        public virtual sbyte[] digest(sbyte[] input)
        {
            this.update(input);
            return this.digest();
        }

        public virtual void update(sbyte input)
        {
            this.engineUpdate(input);
        }

        public virtual void update(sbyte[] input, int offset, int len)
        {
            this.engineUpdate(input, offset, len);
        }

        public virtual void update(sbyte[] input)
        {
            // Passes the whole array; a null array throws on input.Length before the engine is
            // reached.
            this.engineUpdate(input, 0, input.Length);
        }

        public virtual void reset()
        {
            this.engineReset();
        }

        [JavaFlags(32772)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(32769)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        [InnerAttribute]
        [JavaFlags(34)]
        class MD5State
        {
            [JavaFlags(0)]
            internal int[] m_state;
            [JavaFlags(0)]
            internal int[] m_count;
            [JavaFlags(0)]
            internal sbyte[] m_buffer;
            MD5Impl m_outer;

            [JavaFlags(0)]
            internal MD5State(MD5Impl outer)
            {
                this.m_outer = outer;
                com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
                MD5State mD5State = this;
                int size = 64;
                if (size >= 0)
                {
                    mD5State.m_buffer = ((sbyte[]) new sbyte[size]);
                }
                else
                {
                    throw new java.lang.NegativeArraySizeException();
                }
                MD5State mD5State1 = this;
                size = 2;
                if (size >= 0)
                {
                    mD5State1.m_count = ((int[]) new int[size]);
                }
                else
                {
                    throw new java.lang.NegativeArraySizeException();
                }
                MD5State mD5State2 = this;
                size = 4;
                if (size >= 0)
                {
                    mD5State2.m_state = ((int[]) new int[size]);
                }
                else
                {
                    throw new java.lang.NegativeArraySizeException();
                }
                // Fixed starting chaining values; every new or reset digest begins from them.
                m_state[0] = 1732584193;
                m_state[1] = -271733879;
                m_state[2] = -1732584194;
                m_state[3] = 271733878;
                m_count[0] = m_count[1] = 0;
            }

            [JavaFlags(0)]
            internal MD5State(MD5Impl outer, MD5State from) : this(outer)
            {
                this.m_outer = outer;
                com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
                for (int i = 0; i < this.m_buffer.Length; i++)
                {
                    this.m_buffer[i] = from.m_buffer[i];
                }
                for (int j = 0; j < this.m_state.Length; j++)
                {
                    this.m_state[j] = from.m_state[j];
                }
                for (int k = 0; k < this.m_count.Length; k++)
                {
                    this.m_count[k] = from.m_count[k];
                }
            }

            [JavaFlags(32772)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            protected internal virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(32769)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
