using System;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util.JSharp;
namespace Elrevia.StarTeam {
    
    /// <summary>Exception thrown by any MPX class or method.</summary>
    public class MPXException : Exception, IWrapper {
        
        /// <summary>
        /// The static constructor runs SDKWrapper.Init before any member, the constant properties
        /// included.
        /// </summary>
        static MPXException() {
            SDKWrapper.Init();
        }
        
        object IWrapper.Unwrap() {
            return m_impl;
        }
        
        public override string ToString() {
            // The cast makes the call go to the Java Throwable's ToString on the wrapped object.
            return ((global::java.lang.Throwable)m_impl).ToString();
        }
        
        public override bool Equals(object obj) {
            MPXException that = obj as MPXException;
            // Equality compares the wrapped Java exceptions, not the facade objects.
            return (that != null && m_impl.Equals(that.m_impl));
        }
        
        public override int GetHashCode() {
            return m_impl.GetHashCode();
        }
        
        /// <returns>The implementation wrapped by the specified facade object.</returns>
        public static implicit operator com.quavavio.starteam.MPXException(MPXException arg) {
            return ((null == (object)arg) ? null : arg.m_impl);
        }
        
        private com.quavavio.starteam.MPXException m_impl = null;
        
        /// <summary>Creates a C# facade object that wraps an instance
        /// of the underlying SDK Java implementation.</summary>
        /// <param name="impl">The implementation instance to wrap.</param>
        public MPXException(com.quavavio.starteam.MPXException impl) {
            m_impl = impl;
        }
        
        /// <summary>Wraps an instance of the underlying SDK Java implementation.</summary>
        /// <param name="impl">The SDK Java implementation to wrap.</param>
        /// <returns>A C# facade object wrapping the underlying implementation.</returns>
        public static MPXException Wrap(com.quavavio.starteam.MPXException impl) {
            // A null Java exception yields a null facade, so a missing exception stays null.
            return ((null == (object)impl) ? null : new MPXException(impl));
        }
        
        /// <summary>MPX is not installed</summary>
        public static int E_NOT_INSTALLED {
            get {
                try {
                    // These constants are fixed values returned inside the usual wrapper; they do
                    // not read the Java class. Codes 1 to 8 and 10 to 12 are in use here, and 9 is
                    // not.
                    return 1;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>No default profile specified</summary>
        public static int E_NO_DEFAULT_PROFILE {
            get {
                try {
                    return 2;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>Profile does not exist</summary>
        public static int E_NO_SUCH_PROFILE {
            get {
                try {
                    return 3;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>Can&apos;t connect to the server</summary>
        public static int E_CONNECT {
            get {
                try {
                    return 4;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>The MPX client is no longer connected to the server</summary>
        public static int E_NOTCONNECTED {
            get {
                try {
                    return 5;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>The server is not responding to communication</summary>
        public static int E_NORESPONSE {
            get {
                try {
                    return 6;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>Error communicating with the server</summary>
        public static int E_MESSAGETHREAD {
            get {
                try {
                    return 7;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>Error sending a message to the server</summary>
        public static int E_TRANSMITTER {
            get {
                try {
                    return 8;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>An unexpected error has occurred</summary>
        public static int E_UNEXPECTED {
            get {
                try {
                    return 10;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>Operation is not supported by the SDK</summary>
        public static int E_NOT_SUPPORTED {
            get {
                try {
                    return 11;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>Multicast is not supported (special case)</summary>
        public static int E_MULTICAST_NOT_SUPPORTED {
            get {
                try {
                    return 12;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>Starting point for MPX-specific error numbers</summary>
        public static int E_MPX_BASE {
            get {
                try {
                    // Codes at or above this base are MPX-specific, so 1000 is the smallest of
                    // them.
                    return 1000;
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>Error code associated with this exception</summary>
        public int ErrorCode {
            get {
                try {
                    // The code is read from the wrapped Java exception on every access and may be
                    // compared with the constants above.
                    return m_impl.getErrorCode();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
    }
}
