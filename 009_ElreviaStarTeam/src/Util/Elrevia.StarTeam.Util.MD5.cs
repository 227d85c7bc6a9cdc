/*
 * Wraps a Java MD5 object so .NET callers can hash a file, a stream or a byte buffer, and can read
 * or set the stored data as a .NET byte array. Each .NET argument crosses into Java through an
 * adapter: FileAdapter, InputStreamAdapter or SByteArrayAdapter. The Java method does the work,
 * and any Throwable is rethrown through Wrapper.Wrap. SDKWrapper.Init runs from the static
 * constructor before the type is first used.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.io;
using java.lang;
 

namespace Elrevia.StarTeam.Util
{
    public class MD5 : IWrapper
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
            MD5 other = obj as MD5;
            if(other == null) return false;
            return m_impl.Equals((com.quavavio.util.MD5) other);
        }

        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }


        static MD5()
        {
            SDKWrapper.Init();
        }

        public static implicit operator com.quavavio.util.MD5 (MD5 arg) {
            if (arg == null) return null;
            return arg.m_impl;
        }

        private com.quavavio.util.MD5 m_impl = null;
        #region Constructors
        
        public MD5 (com.quavavio.util.MD5 impl) {
            m_impl = impl;
        }

        public static MD5 Wrap (com.quavavio.util.MD5 impl) {
            if (impl == null) {
                return null;
            }
            return new MD5(impl);
        }

        public MD5() {
            m_impl = new com.quavavio.util.MD5();
        }

        public MD5(System.Byte[] aSourceBytes) {
            m_impl = new com.quavavio.util.MD5(new SByteArrayAdapter(aSourceBytes));
        }

        public MD5(MD5 aMD5) {
            // aMD5 reaches the Java copy constructor through the implicit operator, so a null aMD5
            // is passed on as null.
            m_impl = new com.quavavio.util.MD5(aMD5);
        }

        #endregion

        /// <summary>
        /// Returns the int result of the Java method unchanged.
        /// </summary>
        public virtual System.Int32 ComputeFileMD5(System.IO.FileInfo file) {
            try {
                return m_impl.computeFileMD5(new FileAdapter(file));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        public virtual System.Int32 ComputeStreamMD5(System.IO.Stream _in) {
            try {
                return m_impl.computeStreamMD5(new InputStreamAdapter(_in));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        public virtual void ComputeBufferMD5(System.Byte[] data) {
            try {
                m_impl.computeBufferMD5(new SByteArrayAdapter(data));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        public System.Byte[] Data
        {
            // The data from getData is wrapped in a new SByteArrayAdapter, which is returned as
            // System.Byte[] through its conversion.
            get {
                try {
                    return new SByteArrayAdapter(m_impl.getData());
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
            set {
                try {
                    // The assigned array crosses into setData through a new SByteArrayAdapter.
                    m_impl.setData(new SByteArrayAdapter(value));
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }
    }
}
