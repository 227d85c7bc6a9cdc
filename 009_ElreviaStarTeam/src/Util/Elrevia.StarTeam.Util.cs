/*
 * Exposes the static formatting and parsing of the Java ISO8601 class to .NET. A long time value
 * becomes a GMT or a local string, and a string parses back to a long. Any Java Throwable is
 * rethrown through Wrapper.Wrap, and SDKWrapper.Init runs from the static constructor first.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.io;
using java.lang;
namespace Elrevia.StarTeam.Util
{
    public class ISO8601 : IWrapper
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
            ISO8601 other = obj as ISO8601;
            if(other == null) return false;
            return m_impl.Equals((com.quavavio.util.ISO8601) other);
        }

        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }


        static ISO8601()
        {
            SDKWrapper.Init();
        }

        public static implicit operator com.quavavio.util.ISO8601 (ISO8601 arg) {
            if (arg == null) return null;
            return arg.m_impl;
        }

        private com.quavavio.util.ISO8601 m_impl = null;
        #region Constructors
        
        /// <summary>
        /// The only constructor is internal and takes an existing Java object, so outside code
        /// cannot create instances.
        /// </summary>
        internal ISO8601 (com.quavavio.util.ISO8601 impl) {
            m_impl = impl;
        }

        #endregion

        public static System.String ToGMTString(System.Int64 time) {
            try {
                return com.quavavio.util.ISO8601.toGMTString(time);
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        public static System.String ToLocalString(System.Int64 time) {
            try {
                return com.quavavio.util.ISO8601.toLocalString(time);
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// The long result, and any failure on a malformed spec, come from the Java parse method. A
        /// failure reaches the caller as the exception Wrapper.Wrap builds.
        /// </summary>
        public static System.Int64 Parse(System.String spec) {
            try {
                return com.quavavio.util.ISO8601.parse(spec);
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }
    }
}
