/*
 * Abstract base that fronts a library edit-list writer. Every public method forwards to m_impl,
 * and any Throwable raised there reaches the caller as a System.Exception. Subclasses such as
 * ConsoleWriter pass their library writer up through the constructor. Write hands over a whole
 * EditList plus two lengths, while Start, the four line-range methods and Finish each forward one
 * call with their arguments unchanged, leaving their order and meaning to the library writer.
 */
namespace Elrevia.StarTeam.Diff {
    using java.lang;
    using System = global::System;
    using Elrevia.StarTeam.Util;
    using Elrevia.StarTeam.Util.JSharp;

    //--------------------------------------------------------------------------------
    public abstract class EditListWriter : IWrapper
    {
        static EditListWriter()
        {
            // The static constructor runs SDKWrapper.Init once, before the type or any subclass is
            // first used.
            SDKWrapper.Init();
        }

        object IWrapper.Unwrap()
        {
            return this.m_impl;
        }

        public override string ToString()
        {
            return m_impl.ToString();
        }

        public override bool Equals(object obj)
        {
            EditListWriter arg = obj as EditListWriter;
            // Two writers are equal when their library writers are; the other writer is converted
            // to its library object through the implicit operator.
            return arg != null && m_impl.Equals((com.quavavio.diff.EditListWriter)arg);
        }

        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }

        //----------------------------------------------------------------------------
        public static implicit operator com.quavavio.diff.EditListWriter(EditListWriter arg)
        {
            if(arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.quavavio.diff.EditListWriter m_impl = null;

        //----------------------------------------------------------------------------
        public EditListWriter(com.quavavio.diff.EditListWriter impl)
        {
            // impl must not be null, because ToString, GetHashCode and every forwarding method
            // call through it.
            m_impl = impl;
        }

        //----------------------------------------------------------------------------
        public virtual void Finish()
        {
            try {
                // Each forwarding method uses the same try/catch, so no java.lang.Throwable
                // escapes this class unconverted.
                m_impl.finish();
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }

        //------------------------------------------------------------------------
        public virtual void DeleteLines(int sourceStart, int targetStart, int length)
        {
            try {
                m_impl.deleteLines(sourceStart, targetStart, length);
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }

        //------------------------------------------------------------------------
        public virtual void InsertLines(int sourceStart, int targetStart, int length)
        {
            try {
                m_impl.insertLines(sourceStart, targetStart, length);
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }

        //------------------------------------------------------------------------
        public virtual void ReplaceLines(int sourceStart, int sourceLen, int targetStart, int targetLen)
        {
            try {
                // Unlike the other line-range methods, this one takes a separate length for the
                // source side and for the target side.
                m_impl.replaceLines(sourceStart, sourceLen, targetStart, targetLen);
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }

        //------------------------------------------------------------------------
        public virtual void UnchangedLines(int sourceStart, int targetStart, int length)
        {
            try {
                m_impl.unchangedLines(sourceStart, targetStart, length);
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }

        //------------------------------------------------------------------------
        public virtual void Start()
        {
            try {
                m_impl.start();
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }

        //------------------------------------------------------------------------
        public virtual void Write(EditList list, int sourceLen, int destLen)
        {
            try {
                // The cast uses EditList's conversion to the library type, so the library writer
                // gets its own list object.
                m_impl.write((com.quavavio.diff.EditList)list, sourceLen, destLen);
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }
    }
}
