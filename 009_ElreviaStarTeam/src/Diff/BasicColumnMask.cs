/*
 * Exposes a library column mask through this namespace's ColumnMask interface by keeping the
 * library object in m_impl and forwarding each call to it. The three-argument constructor builds a
 * new library mask, while Wrap and the wrapping constructor adopt an existing one, and the
 * implicit operator hands that inner object back. Every forwarded call turns a java.lang.Throwable
 * into a System.Exception before it leaves, so callers only deal with .NET exceptions.
 */
namespace Elrevia.StarTeam.Diff {
    using System;
    using Elrevia.StarTeam.Util;
    using Elrevia.StarTeam.Util.JSharp;

    //--------------------------------------------------------------------------------
    public class BasicColumnMask : ColumnMask
    {
        //----------------------------------------------------------------------------
        public static implicit operator com.quavavio.diff.BasicColumnMask(BasicColumnMask arg)
        {
            // Null converts to null, so an absent mask can be passed straight on to library calls.
            if(arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.quavavio.diff.BasicColumnMask m_impl = null;

        //----------------------------------------------------------------------------
        public BasicColumnMask(com.quavavio.diff.BasicColumnMask impl)
        {
            m_impl = impl;
        }

        //----------------------------------------------------------------------------
        public static BasicColumnMask Wrap(com.quavavio.diff.BasicColumnMask impl)
        {
            if(impl != null)
            {
                return new BasicColumnMask(impl);
            }
            else
            {
                return null;
            }
        }

        //----------------------------------------------------------------------------
        public BasicColumnMask(int first, int last, bool numeric)
        {
            // first, last and numeric are passed on unchanged, and the library mask decides what
            // they mean.
            m_impl = new com.quavavio.diff.BasicColumnMask(first, last, numeric);
        }

        //----------------------------------------------------------------------------
        public virtual int SkipBy(int column, CharSequence sequence)
        {
            try {
                // The sequence is wrapped in a CharSequenceAdapter because the library's skipBy
                // takes its own sequence interface, not this namespace's CharSequence.
                return m_impl.skipBy(column, new CharSequenceAdapter(sequence));
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }

        //----------------------------------------------------------------------------
        public string DebugString {
            get {
                try {
                    return m_impl.debugDump();
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
    }
}
