/*
 * Bridges character readers between java.io.Reader and System.IO.TextReader in either direction,
 * using the same keep-one-side, build-the-other pattern and null-tolerant implicit operators as
 * the stream adapters. Each private adapter pulls up to BUFFER_LENGTH characters at a time into
 * its own buffer and serves reads from there. m_current is the next unread char and m_end the end
 * of valid data, and Fill reads again only once the two meet. Wrapper follows the .NET
 * end-of-input convention and Unwrapper the Java one (-1), and each turns the other library's
 * IOException into its own.
 */
using System;
using System.IO;
using java.io;

namespace Elrevia.StarTeam.Util.JSharp {
    public class ReaderAdapter {
        /// <summary>
        /// Size of the private buffer that each direction fills with one call to the underlying
        /// reader.
        /// </summary>
        private const int BUFFER_LENGTH = 4096;

        private Reader m_in = null;
        private TextReader m_out = null;

        public ReaderAdapter(Reader impl) {
            m_in = impl;
            if(impl != null) {
                m_out = new Wrapper(impl);
            }
        }
        public ReaderAdapter(TextReader impl) {
            m_out = impl;
            if(impl != null) {
                m_in = new Unwrapper(impl);
            }
        }

        public static implicit operator Reader(ReaderAdapter arg) {
            return (arg != null) ? arg.m_in : null;
        }
        public static implicit operator TextReader(ReaderAdapter arg) {
            return (arg != null) ? arg.m_out : null;
        }

        private class Wrapper : TextReader {

            private Reader m_impl = null;
            private char[] m_buffer = new char[BUFFER_LENGTH];

            private int m_current = 0;
            private int m_end = 0;

            public Wrapper(Reader impl) {
                m_impl = impl;
            }

            /// <summary>
            /// Resetting the indices drops any buffered characters, so later reads go straight to
            /// the closed Java reader.
            /// </summary>
            public override void Close() {

                m_impl.close();

                m_current = 0;
                m_end     = 0;
            }
            public override int Peek() {
                // Peek does not advance m_current, so the next Read returns the same character.
                return Fill() ? m_buffer[m_current] : -1;
            }
            public override int Read() {
                return Fill() ? m_buffer[m_current++] : -1;
            }
            public override int Read(char[] buffer, int offset, int count) {

                if(buffer == null) {
                    throw new System.ArgumentNullException();
                }
                if((offset < 0) || (count < 0)) {
                    throw new System.ArgumentOutOfRangeException();
                }
                if(offset + count > buffer.Length) {
                    throw new System.ArgumentException();
                }

                int nchars = 0;
                // Keeps filling until count chars are copied or input ends, so one call may read
                // the underlying reader several times: with count 10000 and full blocks of 4096,
                // it copies 4096, 4096 and then 1808.
                while(count > 0) {

                    if(Fill() == false) {
                        break;
                    }
                    int n = m_end - m_current;
                    if(n > count) {
                        n = count;
                    }
                    count -= n;
                    nchars += n;
                    while(n-- > 0) {
                        buffer[offset++] = m_buffer[m_current++];
                    }
                }
                // At end of input nothing is copied and 0 is returned, which is what
                // TextReader.Read callers expect.
                return nchars;
            }

            private /* inline */ bool Fill() {
                if(m_end > m_current) {
                    return true;
                }
                try {
                    // The Java reader returns -1 at end, which leaves m_end below m_current, so
                    // Fill reports false now and asks the reader again on the next call.
                    m_current = 0;
                    m_end = m_impl.read(m_buffer, 0, m_buffer.Length);
                    return (m_end > 0);
                }
                catch(java.io.IOException e) {
                    throw new System.IO.IOException(e.Message);
                }
            }
        }

        private class Unwrapper : Reader {

            private TextReader m_impl = null;
            private char[] m_buffer = new char[BUFFER_LENGTH];

            private int m_current = 0;
            private int m_end = 0;

            public Unwrapper(TextReader impl) {
                m_impl = impl;
            }

            /// <summary>
            /// Like Wrapper.Close, this clears the buffer indices, so any buffered characters are
            /// dropped.
            /// </summary>
            public override void close() {
                m_impl.Close();

                m_current = 0;
                m_end     = 0;
            }

            public override int read() {
                return Fill() ? m_buffer[m_current++] : -1;
            }
            public override int read(char[] b) {
                return read(b, 0, b.Length);
            }

            public override int read(char[] b, int offset, int count) {

                if(b == null) {
                    throw new java.lang.NullPointerException();
                }
                if((offset < 0) || (count < 0) || (offset + count > b.Length)) {
                    throw new java.lang.IndexOutOfBoundsException();
                }
                if(count == 0) {
                    return 0;
                }

                int nchars = 0;
                while(count > 0) {

                    if(Fill() == false) {
                        break;
                    }
                    int n = m_end - m_current;
                    if(n > count) {
                        n = count;
                    }
                    count -= n;
                    nchars += n;
                    while(n-- > 0) {
                        b[offset++] = m_buffer[m_current++];
                    }
                }
                // Zero characters copied for a nonzero request means end of input, which Java
                // reports as -1.
                return (nchars == 0) ? -1 : nchars;
            }

            private /* inline */ bool Fill() {
                if(m_end > m_current) {
                    return true;
                }
                try {
                    m_current = 0;
                    // TextReader.Read returns 0 at end, which leaves m_end equal to m_current, so
                    // Fill returns false.
                    m_end = m_impl.Read(m_buffer, 0, m_buffer.Length);
                    return (m_end > 0);
                }
                catch(System.IO.IOException e) {
                    throw new java.io.IOException(e.Message);
                }
                catch(System.ObjectDisposedException e) {
                    throw new java.io.IOException(e.Message);
                }
            }
        }
    }
}
