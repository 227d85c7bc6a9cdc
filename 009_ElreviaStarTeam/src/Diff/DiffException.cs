/*
 * Carries a library diff exception as a .NET exception by keeping the library object in m_impl and
 * delegating ToString, Equals and GetHashCode to it. IWrapper.Unwrap and the implicit operator
 * both return that library object, so it can be handed back to library code.
 */
namespace Elrevia.StarTeam.Diff {
    using System;
    using Elrevia.StarTeam.Util;
    using Elrevia.StarTeam.Util.JSharp;

    //--------------------------------------------------------------------------------
    public class DiffException : System.Exception, IWrapper
    {
        static DiffException()
        {
            // The static constructor runs SDKWrapper.Init once, before the type is first used,
            // whichever constructor or static member comes first.
            SDKWrapper.Init();
        }

        object IWrapper.Unwrap()
        {
            return m_impl;
        }

        public override string ToString()
        {
            return m_impl.ToString();
        }

        public override bool Equals(object obj)
        {
            DiffException arg = obj as DiffException;
            // Two DiffExceptions are equal when their library exceptions are equal; the other
            // exception is converted to its library object through the implicit operator.
            return arg != null && m_impl.Equals((com.quavavio.diff.DiffException)arg);
        }

        public override int GetHashCode()
        {
            // Hashes the library object, matching Equals, which also compares the library objects.
            return m_impl.GetHashCode();
        }

        //----------------------------------------------------------------------------
        public static implicit operator com.quavavio.diff.DiffException(DiffException arg)
        {
            if(arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.quavavio.diff.DiffException m_impl = null;

        //----------------------------------------------------------------------------
        public DiffException(com.quavavio.diff.DiffException impl)
        {
            m_impl = impl;
        }

        //----------------------------------------------------------------------------
        public static DiffException Wrap(com.quavavio.diff.DiffException impl)
        {
            if(impl != null)
            {
                return new DiffException(impl);
            }
            else
            {
                return null;
            }
        }

        //----------------------------------------------------------------------------
        public DiffException(System.String msg)
        {
            // The message goes only to the library exception, and the base System.Exception is
            // built without it, so the text is shown by ToString rather than by Message.
            m_impl = new com.quavavio.diff.DiffException(msg);
        }
    }
}
