/*
 * Bridges the two differ interfaces so one differ can be used from either side: this namespace's
 * Differ (Diff) and the library's (diff). The side given to the constructor is kept, and the other
 * side is built around it. Every call that crosses sides adapts all three arguments, using
 * SequenceAdapter for the two sequences and DiffCompareAdapter for the comparer, and it also
 * converts the EditList result to the caller's type. The explicit interface members route each
 * call to the field of matching type.
 */
namespace Elrevia.StarTeam.Diff {
    using java.lang;

    //--------------------------------------------------------------------------------
    public class DifferAdapter : Differ, com.quavavio.diff.Differ
    {
        //----------------------------------------------------------------------------
        // wraps our implementation
        private class Wrapper : Differ
        {
            //------------------------------------------------------------------------
            private com.quavavio.diff.Differ m_arg = null;

            //------------------------------------------------------------------------
            public Wrapper(com.quavavio.diff.Differ arg)
            {
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public EditList Diff(Sequence source, Sequence target, DiffCompare compare)
            {
                // Each argument is adapted to the library shape, and the library result is wrapped
                // in a new EditList, so one crossing diff call creates four wrapper objects.
                return new EditList(m_arg.diff(new SequenceAdapter(source),
                                               new SequenceAdapter(target),
                                               new DiffCompareAdapter(compare)));
            }
        }

        //----------------------------------------------------------------------------
        // wraps another differ
        private class Unwrapper : com.quavavio.diff.Differ
        {
            //------------------------------------------------------------------------
            private Differ m_arg = null;

            //------------------------------------------------------------------------
            public Unwrapper(Differ arg)
            {
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public com.quavavio.diff.EditList diff(com.quavavio.diff.Sequence source,
                                                   com.quavavio.diff.Sequence target,
                                                   com.quavavio.diff.DiffCompare compare)
            {
                // The .NET result is cast to the library EditList, passed through EditList.Wrap
                // and cast again, so library callers receive the library type.
                return (com.quavavio.diff.EditList)EditList.Wrap
					((com.quavavio.diff.EditList)
						m_arg.Diff
							(new SequenceAdapter(source),
							 new SequenceAdapter(target),
							 new DiffCompareAdapter(compare)));
            }
        }

        //----------------------------------------------------------------------------
        // "original" is arg
        // "wrapped" is m_out
        private com.quavavio.diff.Differ m_in = null;
        /// <summary>
        /// Whichever constructor ran, m_in is the library-shaped view and m_out is the .NET-shaped
        /// view.
        /// </summary>
        private Differ m_out = null;

        //----------------------------------------------------------------------------
        public DifferAdapter(com.quavavio.diff.Differ arg)
        {
            m_in   = arg;
            m_out  = new Wrapper(arg);
        }

        //----------------------------------------------------------------------------
        public DifferAdapter(Differ arg)
        {
            m_in   = new Unwrapper(arg);
            m_out  = arg;
        }

        //----------------------------------------------------------------------------
        EditList Differ.Diff(Sequence source, Sequence target, DiffCompare compare)
        {
            // Arguments are passed on as they came, and adapting happens inside the nested Wrapper
            // when m_out is one.
            return m_out.Diff(source, target, compare);
        }

        //----------------------------------------------------------------------------
        com.quavavio.diff.EditList com.quavavio.diff.Differ.diff
            (com.quavavio.diff.Sequence source,
             com.quavavio.diff.Sequence target,
             com.quavavio.diff.DiffCompare compare)
        {
            // Library arguments go to m_in unchanged, and the Unwrapper adapts them when the
            // differ came from .NET code.
            return m_in.diff(source, target, compare);
        }
    }
}
