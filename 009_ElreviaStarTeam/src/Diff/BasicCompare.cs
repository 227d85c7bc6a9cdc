/*
 * Exposes the library's line comparer through this namespace's DiffCompare interface, together
 * with the integer flags that configure it. The single flags are distinct powers of two meant to
 * be OR-ed into the flags argument of the two-argument constructor, and the last four properties
 * are ready-made combinations of them. The comparer keeps its library counterpart in m_impl and
 * forwards EqualObjects and HashObject to it after unwrapping their arguments. Any
 * java.lang.Throwable from the library reaches the caller as a System.Exception.
 */
namespace Elrevia.StarTeam.Diff {
    using System;
    using Elrevia.StarTeam.Util;
    using Elrevia.StarTeam.Util.JSharp;

    //--------------------------------------------------------------------------------
    public class BasicCompare : DiffCompare
    {
        //----------------------------------------------------------------------------
        public static implicit operator com.quavavio.diff.BasicCompare(BasicCompare arg)
        {
            if(arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.quavavio.diff.BasicCompare m_impl = null;

        //----------------------------------------------------------------------------
        public BasicCompare(com.quavavio.diff.BasicCompare impl)
        {
            m_impl = impl;
        }

        //----------------------------------------------------------------------------
        public static BasicCompare Wrap(com.quavavio.diff.BasicCompare impl)
        {
            if(impl != null)
            {
                return new BasicCompare(impl);
            }
            else
            {
                return null;
            }
        }

        //----------------------------------------------------------------------------
        public static int LEADING_WS_IGNORE
        {
            // Each single flag sits in its own bit, so flags combine with | and are tested with &:
            // for example, (flags & 16) != 0 asks whether TRAILING_WS_IGNORE is set.
            get {
                try {
                    return 1;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int LEADING_WS_EQUIV
        {
            get {
                try {
                    return 2;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int INTERIOR_WS_IGNORE
        {
            get {
                try {
                    return 4;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int INTERIOR_WS_EQUIV
        {
            get {
                try {
                    return 8;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int TRAILING_WS_IGNORE
        {
            get {
                try {
                    return 16;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int TRAILING_WS_EQUIV
        {
            get {
                try {
                    return 32;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int COMPARE_EOL
        {
            get {
                try {
                    // The single flags shown are 1, 2, 4, 8, 16, 32, 128 and 256, so the bit for
                    // 64 is not named here.
                    return 128;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int IGNORE_CASE
        {
            get {
                try {
                    return 256;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int PVCS_WS
        {
            get {
                try {
                    // 17 is 1 | 16, which is the LEADING_WS_IGNORE bit plus the TRAILING_WS_IGNORE
                    // bit.
                    return 17;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int VSS_WS
        {
            get {
                try {
                    // 21 is 1 | 4 | 16, which combines the leading, interior and trailing IGNORE
                    // bits.
                    return 21;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int DIFF_W_WS
        {
            get {
                try {
                    // This is the same value as VSS_WS (21), so once a flags value is built it
                    // cannot show which of the two names produced it.
                    return 21;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }
        //----------------------------------------------------------------------------
        public static int DIFF_B_WS
        {
            get {
                try {
                    // 26 is 2 | 8 | 16, which combines the leading and interior EQUIV bits with
                    // the trailing IGNORE bit.
                    return 26;
                }
                catch(java.lang.Throwable e)
                {
                    throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
                }
            }
        }

        //----------------------------------------------------------------------------
        public BasicCompare(int flags, ColumnMaskCollection columnMask)
        {
            // The cast runs ColumnMaskCollection's implicit conversion, which rebuilds the library
            // array only if the collection was edited. columnMask must not be null, because that
            // conversion reads its Modified flag before anything else.
            m_impl = new com.quavavio.diff.BasicCompare(flags, (com.quavavio.diff.ColumnMask[])columnMask);
        }
        //----------------------------------------------------------------------------
        public BasicCompare()
        {
            // Builds a library comparer with the library's own default settings; no flags or masks
            // are supplied from here.
            m_impl = new com.quavavio.diff.BasicCompare();
        }

        //----------------------------------------------------------------------------
        public virtual bool EqualObjects(Object src, Object trg)
        {
            try {
                // Both arguments pass through the util Wrapper.Unwrap, so .NET wrappers reach the
                // library as the underlying objects the library can compare.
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
                // Unwraps in the same way as EqualObjects, so hashing and equality are applied to
                // the same underlying object.
                return m_impl.hashObject(Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap(_object));
            }
            catch(java.lang.Throwable e)
            {
                throw (System.Exception)Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)e);
            }
        }
    }
}
