/*
 * Bridges byte input streams between the Java and .NET class libraries, in either direction. Each
 * constructor keeps the stream it is given and, when that stream is not null, builds a private
 * adapter for the other side. The implicit operators return whichever side is asked for. Wrapper
 * presents a java.io.InputStream as a read-only, non-seekable System.IO.Stream, and Unwrapper
 * presents a System.IO.Stream as a java.io.InputStream. Both move bytes through SByteArrayAdapter,
 * which makes a separate array, so every read copies the filled range back into the caller's
 * array. A null argument leaves both sides null.
 */
using System;
using System.IO;
using java.io;

namespace Elrevia.StarTeam.Util.JSharp {
    /// <summary>
    /// Wrapper class adapting .NET System.IO.Stream into java.io.InputStream.
    /// </summary>
    public class InputStreamAdapter {

        /// <summary>
        /// m_in holds the java.io side and m_out the .NET side; one is the stream passed in, the
        /// other is the adapter built around it.
        /// </summary>
        private InputStream m_in = null;
        private System.IO.Stream m_out = null;

        /// <summary>
        /// java.io.InputStream -> System.IO.Stream
        /// </summary>
        public InputStreamAdapter(InputStream impl) {
            m_in = impl;
            if(impl != null) {
                m_out = new Wrapper(impl);
            }
        }
        /// <summary>
        /// System.IO.Stream -> java.io.InputStream
        /// </summary>
        public InputStreamAdapter(System.IO.Stream impl) {
            m_out = impl;
            if(impl != null) {
                m_in = new Unwrapper(impl);
            }
        }

        // -- Implicit conversion operators:

        public static implicit operator InputStream(InputStreamAdapter arg) {
            // A null adapter converts to null instead of throwing, so a conversion result can be
            // passed straight on.
            return (arg != null) ? arg.m_in : null;
        }
        public static implicit operator System.IO.Stream(InputStreamAdapter arg) {
            return (arg != null) ? arg.m_out : null;
        }

        private class Wrapper : System.IO.Stream {

            private InputStream m_impl = null;

            public Wrapper(InputStream impl) {
                m_impl = impl;
            }

            // -- Readable:

            public override bool CanRead {
                get { return true; }
            }
            public override int Read(byte[] buffer, int offset, int count) {
                if(buffer == null) {
                    throw new System.ArgumentNullException();
                }
                if((offset < 0) || (count < 0)) {
                    throw new System.ArgumentOutOfRangeException();
                }
                if(offset + count > buffer.Length) {
                    throw new System.ArgumentException();
                }
                // The adapter copies buffer into a new sbyte array, and the Java read fills that
                // copy, not buffer itself; that is why the filled range is copied back below.
                SByteArrayAdapter adapter = new SByteArrayAdapter(buffer);
                sbyte[] sbytes = adapter;
                int nRead = m_impl.read(sbytes, offset, count);
                if(nRead > 0) {
                    // Only the bytes actually read are copied back, at the same offset: with
                    // offset 10 and nRead 4, bytes 10 to 13 of buffer are overwritten and the rest
                    // keep their values.
                    System.Buffer.BlockCopy(sbytes, offset, buffer, offset, nRead);
                }
                // Java signals end of stream with -1 and System.IO.Stream.Read signals it with 0,
                // so a negative count is mapped to 0.
                return (nRead < 0) ? 0 : nRead;
            }

            // -- NotSeekable:

            public override bool CanSeek {
                get { return false; }
            }
            public override long Length {
                get { throw new System.NotSupportedException(); }
            }
            public override long Position {
                get { throw new System.NotSupportedException(); }
                set { throw new System.NotSupportedException(); }
            }
            public override long Seek(long offset, SeekOrigin origin) {
                throw new System.NotSupportedException();
            }
            public override void SetLength(long length) {
                throw new System.NotSupportedException();
            }

            // -- NotWritable:

            public override bool CanWrite {
                get { return false; }
            }
            /// <summary>
            /// This read-only side buffers nothing, so Flush has nothing to do and does not throw.
            /// </summary>
            public override void Flush() {
            }
            public override void WriteByte(byte b) {
                throw new System.NotSupportedException();
            }
            public override void Write(byte[] buffer, int offset, int count) {
                throw new System.NotSupportedException();
            }
        }

        private class Unwrapper : InputStream {

            private System.IO.Stream m_impl = null;

            public Unwrapper(System.IO.Stream impl) {
                m_impl = impl;
            }

            public override int read(sbyte[] b) {
                return read(b, 0, b.Length);
            }

            public override int read(sbyte[] b, int offset, int count) {
                if(b == null) {
                    throw new java.lang.NullPointerException();
                }
                if((offset < 0) || (count < 0) || (offset + count > b.Length)) {
                    throw new java.lang.IndexOutOfBoundsException();
                }
                // A zero count returns 0 before the stream is touched, because a .NET Read of 0
                // bytes also returns 0, which would otherwise be reported as end of stream (-1).
                if(count == 0) {
                    return 0;
                }
                // Uses the same copy-in, copy-back pattern as Wrapper.Read, here going from
                // sbyte[] to byte[] and back.
                SByteArrayAdapter adapter = new SByteArrayAdapter(b);
                byte[] bytes = adapter;
                int nRead = m_impl.Read(bytes, offset, count);
                if(nRead > 0) {
                    System.Buffer.BlockCopy(bytes, offset, b, offset, nRead);
                }
                // With count at least 1, the .NET stream returns 0 only at end, and the Java
                // contract reports that as -1.
                return (nRead == 0) ? -1 : nRead;
            }

            public override int read() {
                try {
                    // ReadByte already returns 0 to 255, or -1 at end, which matches
                    // java.io.InputStream.read(), so the value passes through; only a disposed
                    // stream is turned into a java.io.IOException with the same message.
                    return m_impl.ReadByte();
                }
                catch(ObjectDisposedException e) {
                    throw new java.io.IOException(e.Message);
                }
            }

            public override long skip(long n) {
                if ( n <= 0 )
                {   // -- java.io.InputStream.skip() returns "long" not "void"
                    return 0;
                }
                if (!m_impl.CanSeek) {
                    return base.skip(n);
                }
                try {
                    long start = m_impl.Position;
                    // This needs a seekable stream; a stream that cannot seek is skipped by
                    // reading above instead.
                    m_impl.Seek( n, SeekOrigin.Current );
                    // The result is the real change in Position, so the caller learns how far the
                    // seek moved: Position 100 before and 150 after returns 50.
                    return m_impl.Position - start;
                }
                catch (System.IO.IOException e) {
                    throw new java.io.IOException(e.Message);
                }
            }
        }
    }
}
