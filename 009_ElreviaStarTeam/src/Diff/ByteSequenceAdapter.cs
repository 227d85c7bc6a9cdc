/*
 * Bridges two byte sequence interfaces so that one object can be handed to code expecting either:
 * this namespace's ByteSequence (ByteAt, Length) and the library's (byteAt, length). Whichever
 * side the constructor receives is kept as it is, and the other side is built around it. A nested
 * Wrapper presents a library sequence in the .NET shape, and an Unwrapper presents a .NET sequence
 * in the library shape. The explicitly implemented interface members then route each call to the
 * field of the matching type, so the adapter stores no bytes of its own.
 */
namespace Elrevia.StarTeam.Diff {
    using java.lang;

    //--------------------------------------------------------------------------------
    public class ByteSequenceAdapter : ByteSequence, com.quavavio.diff.ByteSequence
    {
        //----------------------------------------------------------------------------
        // wraps our implementation
        private class Wrapper : ByteSequence
        {
            //------------------------------------------------------------------------
            private com.quavavio.diff.ByteSequence m_arg = null;

            //------------------------------------------------------------------------
            public Wrapper(com.quavavio.diff.ByteSequence arg)
            {
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public byte ByteAt(int n)
            {
                // The library returns sbyte, and this cast reinterprets it as unsigned: under the
                // default unchecked conversion, -56 reads as 200.
                return (byte)m_arg.byteAt(n);
            }

            //------------------------------------------------------------------------
            public int Length
            {
                get { return m_arg.length(); }
            }                                    
        }

        //----------------------------------------------------------------------------
        // wraps another sequence
        private class Unwrapper : com.quavavio.diff.ByteSequence
        {
            //------------------------------------------------------------------------
            private ByteSequence m_arg = null;

            //------------------------------------------------------------------------
            public Unwrapper(ByteSequence arg)
            {
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public sbyte byteAt(int n)
            {
                // The byte is boxed, passed through the util Wrapper.Wrap, unboxed as a byte and
                // reinterpreted as signed, so 200 becomes -56. The unbox needs Wrap to return a
                // boxed byte.
                return unchecked((sbyte)(byte)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap
                    ((object)m_arg.ByteAt(n)));
            }

            //------------------------------------------------------------------------
            public int length()
            {
                return m_arg.Length;
            }                                    
        }

        //----------------------------------------------------------------------------
        // "original" is arg
        // "wrapped" is m_out
        private com.quavavio.diff.ByteSequence m_in = null;
        /// <summary>
        /// Whichever constructor ran, m_in holds the library-shaped view and m_out holds the
        /// .NET-shaped view.
        /// </summary>
        private ByteSequence m_out = null;

        //----------------------------------------------------------------------------
        public ByteSequenceAdapter(com.quavavio.diff.ByteSequence arg)
        {
            m_in   = arg;
            // Built from a library sequence, the adapter passes library calls straight through,
            // and only .NET callers go through the sign-converting Wrapper.
            m_out  = new Wrapper(arg);
        }

        //----------------------------------------------------------------------------
        public ByteSequenceAdapter(ByteSequence arg)
        {
            m_in   = new Unwrapper(arg);
            // Built from a .NET sequence, the adapter passes .NET calls straight through, and only
            // library callers go through the Unwrapper.
            m_out  = arg;
        }

        //----------------------------------------------------------------------------
        byte ByteSequence.ByteAt(int n)
        {
            // .NET callers are routed to m_out, so they always receive unsigned bytes whichever
            // side the data came from.
            return m_out.ByteAt(n);
        }

        //----------------------------------------------------------------------------
        int ByteSequence.Length
        {
            get { return m_out.Length; }
        }

        //----------------------------------------------------------------------------
        sbyte com.quavavio.diff.ByteSequence.byteAt(int n)
        {
            // Library callers are routed to m_in, so they always receive signed bytes as the
            // library interface expects.
            return m_in.byteAt(n);
        }

        //----------------------------------------------------------------------------
        int com.quavavio.diff.ByteSequence.length()
        {
            return m_in.length();
        }
    }
}
