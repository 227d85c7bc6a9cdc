/*
 * Lets a System.Text.StringBuilder be used where a java.lang.StringBuffer is expected. The adapter
 * holds the caller's builder and a private StringBuffer subclass whose overridden operations
 * forward to it. Only this direction is offered; no constructor takes a StringBuffer. The Java
 * view checks indices itself and throws java.lang exceptions before it calls the builder, so
 * callers see Java-style failures.
 */
using System.Text;
using System.Runtime.CompilerServices;
using java.lang;

namespace Elrevia.StarTeam.Util.JSharp {
    public class StringBufferAdapter {

        /// <summary>
        /// m_in is the Java view built around m_out, and m_out is the caller's builder itself, not
        /// a copy.
        /// </summary>
        private StringBuffer          m_in  = null;
        private System.Text.StringBuilder m_out = null;

        public StringBufferAdapter(StringBuilder impl) {
            m_out = impl;
            if(impl != null) {
                m_in = new Unwrapper(impl);
            }
        }

        public static implicit operator StringBuffer(StringBufferAdapter arg) {
            return (arg != null) ? arg.m_in : null;
        }
        public static implicit operator StringBuilder(StringBufferAdapter arg) {
            return (arg != null) ? arg.m_out : null;
        }

        private class Unwrapper : StringBuffer {

            private System.Text.StringBuilder m_impl = null;

            public Unwrapper(StringBuilder impl) {
                m_impl = impl;
            }

            // -- java.lang.StringBuffer -> System.Text.StringBuilder:

            public override StringBuffer append(double d) {
                // Numbers and booleans are formatted by StringBuilder.Append, so the text follows
                // .NET formatting for the current culture, and true appends as "True".
                m_impl.Append(d);
                return this;
            }
            public override StringBuffer append(float f) {
                m_impl.Append(f);
                return this;
            }
            public override StringBuffer append(long l) {
                m_impl.Append(l);
                return this;
            }
            public override StringBuffer append(int i) {
                m_impl.Append(i);
                return this;
            }
            public override StringBuffer append(char c) {
                m_impl.Append(c);
                return this;
            }
            public override StringBuffer append(bool b) {
                m_impl.Append(b);
                return this;
            }
            /// <summary>
            /// Checking of offset and len is left to StringBuilder.Append, so a bad range surfaces
            /// as a .NET exception, not a Java one.
            /// </summary>
            public override StringBuffer append(char[] str, int offset, int len) {
                m_impl.Append(str, offset, len);
                return this;
            }
            public override StringBuffer append(char[] str) {
                m_impl.Append(str);
                return this;
            }
            public override StringBuffer append(string str) {
                m_impl.Append(str);
                return this;
            }
            public override StringBuffer append(object obj) {
                m_impl.Append(obj);
                return this;
            }
            public override int capacity() {
                return m_impl.Capacity;
            }
            /// <summary>
            /// Valid indices run from 0 to length - 1; anything else throws the Java exception
            /// before the builder's indexer is reached.
            /// </summary>
            public override char charAt(int index) {
                if((index < 0) || (index >= m_impl.Length)) {
                    throw new IndexOutOfBoundsException();
                }
                return m_impl[index];
            }
            public override void ensureCapacity(int minimumCapacity) {
                // Values of zero or less are ignored, which matches Java and keeps a negative
                // value away from StringBuilder.EnsureCapacity.
                if(minimumCapacity > 0) {
                    m_impl.EnsureCapacity(minimumCapacity);
                }
            }
            public override void getChars(int srcBegin, int srcEnd, char[] dst, int dstBegin) {
                if(dst == null) {
                    throw new NullPointerException();
                }
                // srcEnd is exclusive and dst must have room: with srcBegin 2, srcEnd 5 and
                // dstBegin 0, three chars are copied, so dst must hold at least 3.
                if((srcBegin < 0)             ||
                   (dstBegin < 0)             ||
                   (srcBegin > srcEnd)        ||
                   (srcEnd > m_impl.Length) ||
                   (dstBegin + srcEnd - srcBegin > dst.Length))
                {
                   throw new IndexOutOfBoundsException();
                }
                for(int i = 0 ; i < srcEnd - srcBegin ; ++i) {
                   dst[dstBegin+i] = m_impl[srcBegin+i];
                }
            }
            public override StringBuffer insert(int offset, double d) {
                ValidateOffset(offset);
                m_impl.Insert(offset, d);
                return this;
            }
            public override StringBuffer insert(int offset, float f) {
                ValidateOffset(offset);
                m_impl.Insert(offset, f);
                return this;
            }
            public override StringBuffer insert(int offset, long l) {
                ValidateOffset(offset);
                m_impl.Insert(offset, l);
                return this;
            }
            public override StringBuffer insert(int offset, int i) {
                ValidateOffset(offset);
                m_impl.Insert(offset, i);
                return this;
            }
            public override StringBuffer insert(int offset, char c) {
                ValidateOffset(offset);
                m_impl.Insert(offset, c);
                return this;
            }
            public override StringBuffer insert(int offset, bool b) {
                ValidateOffset(offset);
                m_impl.Insert(offset, b);
                return this;
            }
            public override StringBuffer insert(int offset, char[] str) {
                ValidateOffset(offset);
                m_impl.Insert(offset, str);
                return this;
            }
            public override StringBuffer insert(int offset, string str) {
                ValidateOffset(offset);
                m_impl.Insert(offset, str);
                return this;
            }
            public override StringBuffer insert(int offset, object obj) {
                ValidateOffset(offset);
                m_impl.Insert(offset, obj);
                return this;
            }
            /// <summary>
            /// Insert positions run from 0 to Length inclusive, so inserting at Length appends;
            /// every insert overload calls this first, so a bad offset fails with a Java exception.
            /// </summary>
            private /* inline */ void ValidateOffset(int offset) {
                if((offset < 0) || (offset > m_impl.Length)) {
                    throw new IndexOutOfBoundsException();
                }
            }
            public override int length() {
                return m_impl.Length;
            }
            public override StringBuffer reverse() {
                // Swaps chars from both ends toward the middle, in place: "abcd" swaps a with d
                // and then b with c, and with an odd length the middle char stays where it is.
                for(int i = 0, j = m_impl.Length - 1 ; i < j ; ++i, --j) {
                    char temp = m_impl[i];
                    m_impl[i] = m_impl[j];
                    m_impl[j] = temp;
                }
                return this;
            }
            public override void setCharAt(int index, char c) {
                if((index < 0) || (index >= m_impl.Length)) {
                    throw new IndexOutOfBoundsException();
                }
                m_impl[index] = c;
            }
            /// <summary>
            /// Only negative lengths are rejected here; StringBuilder.Length truncates when
            /// shrinking and pads with '\0' chars when growing.
            /// </summary>
            public override void setLength(int newLength) {
                if(newLength < 0) {
                    throw new IndexOutOfBoundsException();
                }
                m_impl.Length = newLength;
            }
            /// <summary>
            /// Returns the builder's current text, so it reflects every edit made through the
            /// overridden methods or directly on the builder.
            /// </summary>
            public override string ToString() {
                return m_impl.ToString();
            }
        }
    }
}
