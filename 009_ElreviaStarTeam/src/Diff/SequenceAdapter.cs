namespace Elrevia.StarTeam.Diff {
    using java.lang;

    //--------------------------------------------------------------------------------
    public class SequenceAdapter : Sequence, com.quavavio.diff.Sequence
    {
        //----------------------------------------------------------------------------
        // wraps our implementation
        private class Wrapper : Sequence
        {
            //------------------------------------------------------------------------
            private com.quavavio.diff.Sequence m_arg = null;

            //------------------------------------------------------------------------
            public Wrapper(com.quavavio.diff.Sequence arg)
            {
                // Every call goes straight to the library sequence; the wrapper holds no elements
                // of its own.
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public bool Add(object o)
            {
                // The result of the library's add is passed back unchanged.
                return m_arg.add(o);
            }

            //------------------------------------------------------------------------
            public int Size
            {
                get { return m_arg.size(); }
            }

            //------------------------------------------------------------------------
            public object this[int index]
            {
                get { return m_arg.get(index); }
            }
        }

        //----------------------------------------------------------------------------
        // wraps another sequence
        private class Unwrapper : com.quavavio.diff.Sequence
        {
            //------------------------------------------------------------------------
            private Sequence m_arg = null;

            //------------------------------------------------------------------------
            public Unwrapper(Sequence arg)
            {
                // This mirrors Wrapper: our Sequence is presented through the library's interface.
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public bool add(object o)
            {
                return m_arg.Add(o);
            }

            //------------------------------------------------------------------------
            public object get(int index)
            {
                // Index range checks are left to the wrapped sequence.
                return m_arg[index];
            }

            //------------------------------------------------------------------------
            public int size()
            {
                return m_arg.Size;
            }
        }

        //----------------------------------------------------------------------------
        // As in CharSequenceAdapter, one of m_in and m_out is the argument itself and the
        // other an adapter over it.
        private com.quavavio.diff.Sequence m_in = null;
        /// <summary>
        /// m_in serves the library's interface and m_out ours. Both reach the same argument, so an
        /// add through either is seen by both.
        /// </summary>
        private Sequence m_out = null;

        //----------------------------------------------------------------------------
        public SequenceAdapter(com.quavavio.diff.Sequence arg)
        {
            // Given a library sequence, the library side uses it directly and our side goes
            // through a Wrapper.
            m_in   = arg;
            m_out  = new Wrapper(arg);
        }

        //----------------------------------------------------------------------------
        public SequenceAdapter(Sequence arg)
        {
            // Given our own sequence, it is the other way round: the library side goes through an
            // Unwrapper.
            m_in   = new Unwrapper(arg);
            m_out  = arg;
        }

        //----------------------------------------------------------------------------
        bool Sequence.Add(object o)
        {
            // Calls through our interface always go to m_out, and each reaches the argument
            // directly or through one adapter.
            return m_out.Add(o);
        }

        //----------------------------------------------------------------------------
        int Sequence.Size
        {
            get { return m_out.Size; }
        }

        //----------------------------------------------------------------------------
        object Sequence.this[int index]
        {
            get { return m_out[index]; }
        }

        //----------------------------------------------------------------------------
        bool com.quavavio.diff.Sequence.add(object o)
        {
            // This reaches the same argument as Sequence.Add, so the sizes seen through both
            // interfaces agree.
            return m_in.add(o);
        }

        //----------------------------------------------------------------------------
        object com.quavavio.diff.Sequence.get(int index)
        {
            return m_in.get(index);
        }

        //----------------------------------------------------------------------------
        int com.quavavio.diff.Sequence.size()
        {
            return m_in.size();
        }
    }
}
