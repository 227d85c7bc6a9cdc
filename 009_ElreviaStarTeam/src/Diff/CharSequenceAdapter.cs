/*
 * Bridges two character sequence interfaces so one object can be handed to code expecting either:
 * this namespace's CharSequence (CharAt, Length) and the library's (charAt, length). The
 * constructor keeps the side it is given and builds the other around it, using a nested Wrapper
 * for a library sequence or an Unwrapper for a .NET one. The explicit interface members route each
 * call to the field of matching type. Other adapters such as BasicColumnMask and ColumnMaskAdapter
 * create one of these for each call that has to cross sides.
 */
namespace Elrevia.StarTeam.Diff {
    using java.lang;

    //--------------------------------------------------------------------------------
    public class CharSequenceAdapter : CharSequence, com.quavavio.diff.CharSequence
    {
        //----------------------------------------------------------------------------
        // wraps our implementation
        private class Wrapper : CharSequence
        {
            //------------------------------------------------------------------------
            private com.quavavio.diff.CharSequence m_arg = null;

            //------------------------------------------------------------------------
            public Wrapper(com.quavavio.diff.CharSequence arg)
            {
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public char CharAt(int n)
            {
                // A char passes through unchanged in both directions, unlike the byte adapter,
                // which has to switch between signed and unsigned values.
                return m_arg.charAt(n);
            }

            //------------------------------------------------------------------------
            public int Length
            {
                get { return m_arg.length(); }
            }                                    
        }

        //----------------------------------------------------------------------------
        // wraps another sequence
        private class Unwrapper : com.quavavio.diff.CharSequence
        {
            //------------------------------------------------------------------------
            private CharSequence m_arg = null;

            //------------------------------------------------------------------------
            public Unwrapper(CharSequence arg)
            {
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public char charAt(int n)
            {
                return m_arg.CharAt(n);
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
        private com.quavavio.diff.CharSequence m_in = null;
        /// <summary>
        /// Whichever constructor ran, m_in is the library-shaped view and m_out is the .NET-shaped
        /// view.
        /// </summary>
        private CharSequence m_out = null;

        //----------------------------------------------------------------------------
        public CharSequenceAdapter(com.quavavio.diff.CharSequence arg)
        {
            m_in   = arg;
            m_out  = new Wrapper(arg);
        }

        //----------------------------------------------------------------------------
        public CharSequenceAdapter(CharSequence arg)
        {
            m_in   = new Unwrapper(arg);
            // Both views end up reading the one sequence passed in, so the adapter never copies
            // characters and any later change to that sequence shows through both interfaces.
            m_out  = arg;
        }

        //----------------------------------------------------------------------------
        char CharSequence.CharAt(int n)
        {
            // .NET callers always go through m_out, which is either the original sequence or a
            // Wrapper over the library one.
            return m_out.CharAt(n);
        }

        //----------------------------------------------------------------------------
        int CharSequence.Length
        {
            get { return m_out.Length; }
        }

        //----------------------------------------------------------------------------
        char com.quavavio.diff.CharSequence.charAt(int n)
        {
            // Library callers always go through m_in, which is either the original library
            // sequence or an Unwrapper over the .NET one.
            return m_in.charAt(n);
        }

        //----------------------------------------------------------------------------
        int com.quavavio.diff.CharSequence.length()
        {
            return m_in.length();
        }
    }
}
