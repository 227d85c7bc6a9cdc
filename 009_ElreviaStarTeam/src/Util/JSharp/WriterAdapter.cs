/*
 * Bridges character writers between java.io.Writer and System.IO.TextWriter in either direction,
 * using the same keep-one-side, build-the-other pattern and null-tolerant implicit operators as
 * ReaderAdapter. Each private adapter collects characters in a buffer of BUFFER_LENGTH, with
 * m_current as the number held. Transfer passes them to the underlying writer when the buffer is
 * full or a flush is requested. Characters written but not flushed stay only in that buffer, so
 * flush or close must be called for them to reach the target.
 */
using System;
using System.IO;
using java.io;

namespace Elrevia.StarTeam.Util.JSharp 
{
    public class WriterAdapter 
    {
        /// <summary>
        /// Number of characters held before they are written on to the underlying writer.
        /// </summary>
        private const int BUFFER_LENGTH = 4096;

        private Writer m_in = null;
        private TextWriter m_out = null;

        public WriterAdapter(Writer impl) 
        {
            m_in = impl;
            if(impl != null) 
            {
                m_out = new Wrapper(impl);
            }
        }

        public WriterAdapter(TextWriter impl) 
        {
            m_out = impl;
            if(impl != null) 
            {
                m_in = new Unwrapper(impl);
            }
        }

        public static implicit operator Writer(WriterAdapter arg) 
        {
            return (arg != null) ? arg.m_in : null;
        }

        public static implicit operator TextWriter(WriterAdapter arg) 
        {
            return (arg != null) ? arg.m_out : null;
        }

        private class Wrapper : TextWriter 
        {
            private Writer m_impl = null;
            private char[] m_buffer = new char[BUFFER_LENGTH];

            private int m_current = 0;

            public Wrapper(Writer impl) 
            {
                m_impl = impl;
            }

            // -- Writable:
            public override void Close() 
            {
                // Flushes first, so buffered characters are written before the Java writer closes.
                Flush();
                m_impl.close();
            }
            public override void Flush() 
            {
                Transfer(true);
            }
            public override System.Text.Encoding Encoding 
            {
                get 
                { 
                    // A Java writer has no known .NET encoding, so asking for one throws.
                    throw new System.NotSupportedException(); 
                }
            }
            public override void Write(char value) 
            {
                // Single characters go through the array path, one one-element array per call.
                Write(new char[] { value }, 0, 1);
            }
            public override void Write(char[] buffer, int offset, int count) 
            {
                if(buffer == null) 
                {
                    throw new System.ArgumentNullException();
                }
                if((offset < 0) || (count < 0)) 
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                if(offset + count > buffer.Length) 
                {
                    throw new System.ArgumentException();
                }

                while(count > 0) 
                {

                    // The buffer is emptied only when it is already full and more chars are
                    // waiting. Writing 5000 chars into an empty buffer copies 4096, Transfer then
                    // writes them out, and the remaining 904 are copied and stay buffered until
                    // Flush, Close or a later write fills the buffer.
                    Transfer(false);
                    
                    int n = m_buffer.Length - m_current;
                    if(n > count) 
                    {
                        n = count;
                    }
                    count -= n;
                    while(n-- > 0) 
                    {
                        m_buffer[m_current++] = buffer[offset++];
                    }
                }
            }

            private /* inline */ void Transfer(bool bFlush) 
            {
                // With bFlush false this runs only when the buffer is full; with bFlush true it
                // writes whatever is pending, even nothing, and then flushes the target.
                if(bFlush || (m_current >= m_buffer.Length)) 
                {
                    try 
                    {
                        if(m_current > 0) 
                        {
                            m_impl.write(m_buffer, 0, m_current);
                            // Resets only after a successful write: if write throws, the chars
                            // stay buffered and m_current is unchanged.
                            m_current = 0;
                        }
                        if(bFlush) 
                        {
                            m_impl.flush();
                        }
                    }
                    catch(java.io.IOException e) 
                    {
                        // The .NET caller sees a System.IO.IOException that carries only the Java
                        // message.
                        throw new System.IO.IOException(e.Message);
                    }
                }
            }
        }

        private class Unwrapper : Writer 
        {
            private TextWriter m_impl = null;
            private char[] m_buffer = new char[BUFFER_LENGTH];

            private int m_current = 0;

            public Unwrapper(TextWriter impl) 
            {
                m_impl = impl;
            }

            public override void close() 
            {
                // Buffered chars go out before the TextWriter is closed.
                flush();
                m_impl.Close();
            }

            public override void flush() 
            {
                Transfer(true);
            }

            public override void write(char[] buffer, int offset, int count) 
            {
                if(buffer == null) 
                {
                    throw new java.lang.NullPointerException();
                }
                if((offset < 0) || (count < 0) || (offset + count > buffer.Length)) 
                {
                    throw new java.lang.IndexOutOfBoundsException();
                }
                while(count > 0) 
                {

                    // Follows the same drain-when-full order as Wrapper.Write, so the last partial
                    // block stays buffered until flush or close.
                    Transfer(false);
                    
                    int n = m_buffer.Length - m_current;
                    if(n > count) 
                    {
                        n = count;
                    }
                    count -= n;
                    while(n-- > 0) 
                    {
                        m_buffer[m_current++] = buffer[offset++];
                    }
                }
            }

            private /* inline */ void Transfer(bool bFlush) 
            {
                if(bFlush || (m_current >= m_buffer.Length)) 
                {
                    try 
                    {
                        if(m_current > 0) 
                        {
                            m_impl.Write(m_buffer, 0, m_current);
                            m_current = 0;
                        }
                        if(bFlush) 
                        {
                            m_impl.Flush();
                        }
                    }
                    catch(System.IO.IOException e) 
                    {
                        throw new java.io.IOException(e.Message);
                    }
                    catch(System.ObjectDisposedException e) 
                    {
                        // An ObjectDisposedException from the TextWriter is also surfaced as a
                        // java.io.IOException with the same message.
                        throw new java.io.IOException(e.Message);
                    }
                }
            }
        }
    }
}
