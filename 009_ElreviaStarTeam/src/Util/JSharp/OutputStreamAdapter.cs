/*
 * Bridges byte output streams between the two class libraries and mirrors InputStreamAdapter: the
 * constructor that receives one side keeps it and builds a private adapter for the other, and the
 * implicit operators return either side, or null for a null adapter. Wrapper exposes a
 * java.io.OutputStream as a write-only, non-seekable System.IO.Stream whose Flush and Dispose
 * reach the Java stream. Unwrapper exposes a System.IO.Stream as a java.io.OutputStream whose
 * flush and close reach the .NET stream. Bytes cross through SByteArrayAdapter copies, and writing
 * needs no copy back.
 */
using System;
using System.IO;
using java.io;

namespace Elrevia.StarTeam.Util.JSharp {
    /// <summary>
    /// Wrapper class adapting .NET System.IO.Stream into java.io.OutputStream.
    /// </summary>
    public class OutputStreamAdapter {

        private OutputStream m_in = null;
        private System.IO.Stream m_out = null;

        /// <summary>
        /// java.io.OutputStream -> System.IO.Stream
        /// </summary>
        public OutputStreamAdapter(OutputStream impl) {
            m_in = impl;
            if(impl != null) {
                m_out = new Wrapper(impl);
            }
        }
        /// <summary>
        /// System.IO.Stream -> java.io.OutputStream
        /// </summary>
        public OutputStreamAdapter(System.IO.Stream impl) {
            m_out = impl;
            if(impl != null) {
                m_in = new Unwrapper(impl);
            }
        }

        // -- Implicit conversion operators:

        public static implicit operator OutputStream(OutputStreamAdapter arg) {
            return (arg != null) ? arg.m_in : null;
        }
        public static implicit operator System.IO.Stream(OutputStreamAdapter arg) {
            return (arg != null) ? arg.m_out : null;
        }

        private class Wrapper : System.IO.Stream {

            private OutputStream m_impl = null;

            public Wrapper(OutputStream impl) {
                m_impl = impl;
            }

            // -- Writable:

            public override bool CanWrite {
                get { return true; }
            }
            /// <summary>
            /// Forwarded at once, since this side holds no buffer of its own.
            /// </summary>
            public override void Flush() {
                m_impl.flush();
            }
            /// <summary>
            /// Disposing the .NET stream, through Close or at the end of a using block, closes the
            /// wrapped Java stream; a call with disposing false leaves it open.
            /// </summary>
            protected override void Dispose(bool disposing) {
                if(disposing) {
                    m_impl.close();
                }
                base.Dispose(disposing);
            }
            public override void Write(byte[] buffer, int offset, int count) {
                if(buffer == null) {
                    throw new System.ArgumentNullException();
                }
                if((offset < 0) || (count < 0)) {
                    throw new System.ArgumentOutOfRangeException();
                }
                if(offset + count > buffer.Length) {
                    throw new System.ArgumentException();
                }
                // The whole buffer is converted to sbyte[], not just the requested range, so
                // offset and count pick the same range inside the copy as in the caller's array.
                SByteArrayAdapter adapter = new SByteArrayAdapter(buffer);
                m_impl.write((sbyte[]) adapter, offset, count);
            }

            // -- NotReadable:

            public override bool CanRead {
                get { return false; }
            }
            public override int ReadByte() {
                throw new System.NotSupportedException();
            }
            public override int Read(byte[] buffer, int offset, int count) {
                throw new System.NotSupportedException();
            }

            // -- NotSeekable:

            public override bool CanSeek {
                get { return false; }
            }
            public override long Length {
                get { throw new System.NotSupportedException(); }
            }
            public override void SetLength(long length) {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Unlike Length and SetLength, these members throw
            /// java.lang.UnsupportedOperationException rather than System.NotSupportedException.
            /// </summary>
            public override long Position {
                get { throw new java.lang.UnsupportedOperationException(); }
                set { throw new java.lang.UnsupportedOperationException(); }
            }
            public override long Seek(long pos, System.IO.SeekOrigin origin) {
                throw new java.lang.UnsupportedOperationException();
            }
        }

        private class Unwrapper : OutputStream {

            private System.IO.Stream m_impl = null;

            public Unwrapper(System.IO.Stream impl) {
                m_impl = impl;
            }

            public override void write(sbyte[] b) {
                write(b, 0, b.Length);
            }

            public override void write(sbyte[] b, int offset, int count) {
                if(b == null) {
                    throw new java.lang.NullPointerException();
                }
                if((offset < 0) || (count < 0) || (offset + count > b.Length)) {
                    throw new java.lang.IndexOutOfBoundsException();
                }
                // Converts the whole array to byte[] and lets offset and count select the range
                // inside the copy, so the Java indices carry over unchanged.
                SByteArrayAdapter adapter = new SByteArrayAdapter(b);
                m_impl.Write((byte[]) adapter, offset, count);
            }

            public override void write(int i) {
                // Only the low eight bits are written, as java.io.OutputStream.write(int) defines:
                // both 0x1FF and -1 write 0xFF.
                m_impl.WriteByte((byte) (i & 0xff));
            }

            public override void flush() {
                m_impl.Flush();
            }

            /// <summary>
            /// Closing the Java view also closes the underlying .NET stream.
            /// </summary>
            public override void close() {
                m_impl.Close();
            }
        }
    }
}
