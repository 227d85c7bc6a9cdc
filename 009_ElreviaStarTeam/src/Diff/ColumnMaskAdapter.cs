/*
 * Lets a column mask cross between this namespace's ColumnMask (SkipBy) and the library's
 * (skipBy), keeping the side it was built from and building the other around it. The sequence
 * argument has to cross sides as well, so each direction wraps it in a new CharSequenceAdapter
 * before calling the other side. As a result, every call that crosses creates one sequence
 * adapter. ColumnMaskCollection uses this class in both directions: to present library array
 * entries as ColumnMask, and to put .NET masks into the library array.
 */
namespace Elrevia.StarTeam.Diff {
    using java.lang;

    //--------------------------------------------------------------------------------
    public class ColumnMaskAdapter : ColumnMask, com.quavavio.diff.ColumnMask
    {
        //----------------------------------------------------------------------------
        // wraps our implementation
        private class Wrapper : ColumnMask
        {
            //------------------------------------------------------------------------
            private com.quavavio.diff.ColumnMask m_arg = null;

            //------------------------------------------------------------------------
            public Wrapper(com.quavavio.diff.ColumnMask arg)
            {
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public int SkipBy(int column, CharSequence sequence)
            {
                // A .NET sequence is adapted to the library shape here, with a new
                // CharSequenceAdapter on every call.
                return m_arg.skipBy(column, new CharSequenceAdapter(sequence));
            }
        }

        //----------------------------------------------------------------------------
        // wraps another mask
        private class Unwrapper : com.quavavio.diff.ColumnMask
        {
            //------------------------------------------------------------------------
            private ColumnMask m_arg = null;

            //------------------------------------------------------------------------
            public Unwrapper(ColumnMask arg)
            {
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public int skipBy(int column, com.quavavio.diff.CharSequence sequence)
            {
                // This is the reverse direction: the library sequence is adapted so the .NET mask
                // receives a CharSequence.
                return m_arg.SkipBy(column, new CharSequenceAdapter(sequence));
            }
        }

        //----------------------------------------------------------------------------
        // "original" is arg
        // "wrapped" is m_out
        private com.quavavio.diff.ColumnMask m_in = null;
        /// <summary>
        /// Whichever constructor ran, m_in is the library-shaped view and m_out is the .NET-shaped
        /// view.
        /// </summary>
        private ColumnMask m_out = null;

        //----------------------------------------------------------------------------
        public ColumnMaskAdapter(com.quavavio.diff.ColumnMask arg)
        {
            m_in   = arg;
            m_out  = new Wrapper(arg);
        }

        //----------------------------------------------------------------------------
        public ColumnMaskAdapter(ColumnMask arg)
        {
            m_in   = new Unwrapper(arg);
            m_out  = arg;
        }

        //----------------------------------------------------------------------------
        int ColumnMask.SkipBy(int column, CharSequence sequence)
        {
            // The sequence is passed on as it is, because m_out already takes the .NET shape; any
            // conversion happens inside the nested Wrapper when m_out is one.
            return m_out.SkipBy(column, sequence);
        }

        //----------------------------------------------------------------------------
        int com.quavavio.diff.ColumnMask.skipBy(int column, com.quavavio.diff.CharSequence sequence)
        {
            // Likewise, the library sequence goes to m_in unchanged, and the Unwrapper does the
            // conversion when m_in is one.
            return m_in.skipBy(column, sequence);
        }
    }
}
