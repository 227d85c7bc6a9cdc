/*
 * Bridges the two comparer interfaces so one comparer can be handed to code expecting either: this
 * namespace's DiffCompare (EqualObjects, HashObject) and the library's (equalObjects, hashObject).
 * It keeps the side it was built from and puts a nested Wrapper or Unwrapper on the other side.
 * Objects are translated on the way across: arguments going into the library are unwrapped, and
 * arguments going into .NET code are wrapped, using the util JSharp Wrapper. DifferAdapter creates
 * one of these for the comparer on every diff call that crosses sides.
 */
namespace Elrevia.StarTeam.Diff {
    using java.lang;

    //--------------------------------------------------------------------------------
    public class DiffCompareAdapter : DiffCompare, com.quavavio.diff.DiffCompare
    {
        //----------------------------------------------------------------------------
        // wraps our implementation
        private class Wrapper : DiffCompare
        {
            //------------------------------------------------------------------------
            private com.quavavio.diff.DiffCompare m_arg = null;

            //------------------------------------------------------------------------
            public Wrapper(com.quavavio.diff.DiffCompare arg)
            {
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public bool EqualObjects(object source, object target)
            {
                // The util Wrapper is written out in full because the nested class named Wrapper
                // would otherwise hide it; unwrapping gives the library comparer its own objects.
                return m_arg.equalObjects
                            (Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap(source),
                             Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap(target));
            }

            //------------------------------------------------------------------------
            public int HashObject(object _object)
            {
                return m_arg.hashObject
                            (Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap(_object));
            }
        }

        //----------------------------------------------------------------------------
        // wraps another compare
        private class Unwrapper : com.quavavio.diff.DiffCompare
        {
            //------------------------------------------------------------------------
            private DiffCompare m_arg = null;

            //------------------------------------------------------------------------
            public Unwrapper(DiffCompare arg)
            {
                m_arg = arg;
            }

            //------------------------------------------------------------------------
            public bool equalObjects(object source, object target)
            {
                // This mirrors the nested Wrapper: library objects are wrapped before a .NET
                // comparer sees them, so it works with .NET-side types.
                return m_arg.EqualObjects
                            (Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(source),
                             Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(target));
            }

            //------------------------------------------------------------------------
            public int hashObject(object _object)
            {
                // Wraps the single argument the same way as equalObjects, so equality and hashing
                // see matching objects.
                return m_arg.HashObject
                            (Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_object));
            }
        }

        //----------------------------------------------------------------------------
        // "original" is arg
        // "wrapped" is m_out
        private com.quavavio.diff.DiffCompare m_in = null;
        /// <summary>
        /// Whichever constructor ran, m_in is the library-shaped view and m_out is the .NET-shaped
        /// view.
        /// </summary>
        private DiffCompare m_out = null;

        //----------------------------------------------------------------------------
        public DiffCompareAdapter(com.quavavio.diff.DiffCompare arg)
        {
            m_in   = arg;
            m_out  = new Wrapper(arg);
        }

        //----------------------------------------------------------------------------
        public DiffCompareAdapter(DiffCompare arg)
        {
            m_in   = new Unwrapper(arg);
            m_out  = arg;
        }

        //----------------------------------------------------------------------------
        bool DiffCompare.EqualObjects(object source, object target)
        {
            // Arguments are passed on exactly as they came, and any translation happens inside the
            // nested Wrapper when m_out is one.
            return m_out.EqualObjects(source, target);
        }

        //----------------------------------------------------------------------------
        int DiffCompare.HashObject(object _object)
        {
            return m_out.HashObject(_object);
        }

        //----------------------------------------------------------------------------
        bool com.quavavio.diff.DiffCompare.equalObjects(object source, object target)
        {
            // Library arguments go to m_in unchanged, and the Unwrapper wraps them when the
            // comparer came from .NET code.
            return m_in.equalObjects(source, target);
        }

        //----------------------------------------------------------------------------
        int com.quavavio.diff.DiffCompare.hashObject(object _object)
        {
            return m_in.hashObject(_object);
        }
    }
}
