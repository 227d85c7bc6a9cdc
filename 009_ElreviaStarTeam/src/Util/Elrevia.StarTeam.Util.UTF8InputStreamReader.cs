/*
 * Wraps the Java UTF8InputStreamReader so it can be created from a .NET Stream, which is passed in
 * through an InputStreamAdapter. The type exposes no read methods; callers reach the Java reader
 * through the implicit operator or IWrapper.Unwrap. SDKWrapper.Init runs from the static
 * constructor before first use.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.io;
using java.lang;

namespace Elrevia.StarTeam.Util
{
    public class UTF8InputStreamReader : IWrapper
    {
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
            UTF8InputStreamReader other = obj as UTF8InputStreamReader;
            if(other == null) return false;
            return m_impl.Equals((com.quavavio.util.UTF8InputStreamReader) other);
        }

        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }


        static UTF8InputStreamReader()
        {
            SDKWrapper.Init();
        }

        public static implicit operator com.quavavio.util.UTF8InputStreamReader (UTF8InputStreamReader arg) {
            if (arg == null) return null;
            return arg.m_impl;
        }

        private com.quavavio.util.UTF8InputStreamReader m_impl = null;
        #region Constructors
        
        public UTF8InputStreamReader (com.quavavio.util.UTF8InputStreamReader impl) {
            m_impl = impl;
        }

        /// <summary>
        /// Keeps null as null, whereas the public constructor above would wrap a null reference.
        /// </summary>
        public static UTF8InputStreamReader Wrap (com.quavavio.util.UTF8InputStreamReader impl) {
            if (impl == null) {
                return null;
            }
            return new UTF8InputStreamReader(impl);
        }

        public UTF8InputStreamReader(System.IO.Stream utf8stream) {
            m_impl = new com.quavavio.util.UTF8InputStreamReader(new InputStreamAdapter(utf8stream));
        }
        #endregion
    }
}
