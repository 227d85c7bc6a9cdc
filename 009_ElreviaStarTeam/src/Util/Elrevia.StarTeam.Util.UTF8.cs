/*
 * Converts text between UTF-8 bytes and .NET strings or char arrays by calling the static methods
 * of the Java UTF8 class. Byte arrays cross in either direction through SByteArrayAdapter and
 * streams through InputStreamAdapter, while strings and char arrays go across as they are. Every
 * Java Throwable is rethrown as Wrapper.Wrap returns it, and the static constructor runs
 * SDKWrapper.Init first.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.io;
using java.lang;

namespace Elrevia.StarTeam.Util
{
    public class UTF8 : IWrapper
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
            UTF8 other = obj as UTF8;
            if(other == null) return false;
            return m_impl.Equals((com.quavavio.util.UTF8) other);
        }

        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }


        static UTF8()
        {
            SDKWrapper.Init();
        }

        public static implicit operator com.quavavio.util.UTF8 (UTF8 arg) {
            if (arg == null) return null;
            return arg.m_impl;
        }

        private com.quavavio.util.UTF8 m_impl = null;
        #region Constructors
        
        internal UTF8 (com.quavavio.util.UTF8 impl) {
            m_impl = impl;
        }

        /// <summary>
        /// This constructor is internal and leaves m_impl null. Every conversion member of the type
        /// is static.
        /// </summary>
        internal UTF8() {
        }

        #endregion

        public static System.String Utf8ToString(System.Byte[] src) {
            try {
                return com.quavavio.util.UTF8.Utf8ToString(new SByteArrayAdapter(src));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// Reads from src through an InputStreamAdapter and returns the int result of the Java
        /// method.
        /// </summary>
        public static System.Int32 Utf8ToUtf16Char(System.IO.Stream src) {
            try {
                return com.quavavio.util.UTF8.Utf8ToUtf16Char(new InputStreamAdapter(src));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// src crosses through SByteArrayAdapter while dst is passed directly. The returned int is
        /// the result of the Java method.
        /// </summary>
        public static System.Int32 Utf8ToUtf16(System.Byte[] src, System.Char[] dst) {
            try {
                return com.quavavio.util.UTF8.Utf8ToUtf16(new SByteArrayAdapter(src), dst);
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// The Java byte array is wrapped in a new SByteArrayAdapter and returned through its
        /// System.Byte[] conversion.
        /// </summary>
        public static System.Byte[] StringToUtf8(System.String src) {
            try {
                return new SByteArrayAdapter(com.quavavio.util.UTF8.StringToUtf8(src));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// src goes across directly and dst through a new SByteArrayAdapter. The int is returned as
        /// the Java method gives it.
        /// </summary>
        public static System.Int32 Utf16ToUtf8(System.Char[] src, System.Byte[] dst) {
            try {
                return com.quavavio.util.UTF8.Utf16ToUtf8(src, new SByteArrayAdapter(dst));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }
    }
}
