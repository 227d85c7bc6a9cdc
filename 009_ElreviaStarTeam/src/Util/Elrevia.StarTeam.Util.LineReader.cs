/*
 * Exposes a Java line reader to .NET code by holding one instance of the Java class and forwarding
 * every call to it. When a reader is built from a .NET TextReader, the TextReader is wrapped in a
 * ReaderAdapter first. ReadLine and LastEOL then run on the Java object, and any Java Throwable is
 * replaced by the exception Wrapper.Wrap returns before it leaves. The static constructor runs
 * SDKWrapper.Init before any member of the type is first used. The implicit operator or
 * IWrapper.Unwrap hands the Java object back to code that needs it.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.io;
using java.lang;

namespace Elrevia.StarTeam.Util
{
    public class LineReader : IWrapper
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
            // An obj that is null or not a LineReader gives false. Otherwise other is cast through
            // the implicit operator below, and the two Java objects decide equality.
            LineReader other = obj as LineReader;
            if(other == null) return false;
            return m_impl.Equals((com.quavavio.util.LineReader) other);
        }

        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }


        static LineReader()
        {
            SDKWrapper.Init();
        }

        public static implicit operator com.quavavio.util.LineReader (LineReader arg) {
            // A null wrapper converts to a null Java reference instead of throwing.
            if (arg == null) return null;
            return arg.m_impl;
        }

        private com.quavavio.util.LineReader m_impl = null;
        #region Constructors
        
        /// <summary>
        /// Stores impl without a null check. Use Wrap when a null Java reader should stay null
        /// rather than become a wrapper around null.
        /// </summary>
        public LineReader (com.quavavio.util.LineReader impl) {
            m_impl = impl;
        }

        public static LineReader Wrap (com.quavavio.util.LineReader impl) {
            if (impl == null) {
                return null;
            }
            return new LineReader(impl);
        }
        #endregion

        /// <summary>
        /// Each EOL_* property reads the Java static field on every access; nothing is cached here.
        /// </summary>
        public static int EOL_UNKNOWN
        {
            get {
                try {
                    return com.quavavio.util.LineReader.EOL_UNKNOWN;
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public static int EOL_CR
        {
            get {
                try {
                    return com.quavavio.util.LineReader.EOL_CR;
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public static int EOL_LF
        {
            get {
                try {
                    return com.quavavio.util.LineReader.EOL_LF;
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public static int EOL_CRLF
        {
            get {
                try {
                    return com.quavavio.util.LineReader.EOL_CRLF;
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public static int EOL_EOF
        {
            get {
                try {
                    return com.quavavio.util.LineReader.EOL_EOF;
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public LineReader(System.IO.TextReader _in, System.Int32 sz) {
            // sz goes to the Java constructor unchanged, with no range check on this side.
            m_impl = new com.quavavio.util.LineReader(new ReaderAdapter(_in), sz);
        }

        public LineReader(System.IO.TextReader _in) {
            m_impl = new com.quavavio.util.LineReader(new ReaderAdapter(_in));
        }

        public virtual System.String ReadLine() {
            try {
                return m_impl.readLine();
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// Calls getLastEOL on the wrapped reader on every read and returns that int, which has the
        /// same type as the EOL_* properties.
        /// </summary>
        public System.Int32 LastEOL
        {
            get {
                try {
                    return m_impl.getLastEOL();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }
    }
}
