/*
 * Gives the library's binary comparer a DiffCompare face in this namespace. Unlike BasicCompare it
 * takes no flags or column masks: its only constructors are the parameterless one, which builds a
 * fresh library comparer, and the one that adopts an existing instance. Both comparison methods
 * unwrap their arguments before forwarding them and rethrow library Throwables as
 * System.Exceptions.
 */
namespace Elrevia.StarTeam.Diff {
    using System;
    using Elrevia.StarTeam.Util;
    using Elrevia.StarTeam.Util.JSharp;

    //--------------------------------------------------------------------------------
    public class BinaryCompare : DiffCompare
    {
        //----------------------------------------------------------------------------
        public static implicit operator com.quavavio.diff.BinaryCompare(BinaryCompare arg)
        {
            // A null BinaryCompare converts to a null library comparer rather than throwing.
            if(arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.quavavio.diff.BinaryCompare m_impl = null;

        //----------------------------------------------------------------------------
        public BinaryCompare(com.quavavio.diff.BinaryCompare impl)
        {
            m_impl = impl;
        }

        //----------------------------------------------------------------------------
        public static BinaryCompare Wrap(com.quavavio.diff.BinaryCompare impl)
        {
            // Wrap returns null for null, while the public wrapping constructor stores whatever it
            // gets, including null.
            if(impl != null)
            {
                return new BinaryCompare(impl);
            }
            else
            {
                return null;
            }
        }

        //----------------------------------------------------------------------------
        public BinaryCompare()
        {
            m_impl = new com.quavavio.diff.BinaryCompare();
        }

        //----------------------------------------------------------------------------
        public virtual bool EqualObjects(Object src, Object trg)
        {
            try {
                // Arguments go through the util Wrapper.Unwrap so the library compares its own
                // objects rather than .NET wrappers around them.
                return m_impl.equalObjects(Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap(src), Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap(trg));
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }

        //----------------------------------------------------------------------------
        public virtual int HashObject(Object _object)
        {
            try {
                // Uses the same unwrapping as EqualObjects, so both methods see the same
                // underlying object for a given argument.
                return m_impl.hashObject(Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap(_object));
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }
    }
}
