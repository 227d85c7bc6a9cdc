using System;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util.JSharp;
namespace Elrevia.StarTeam {
    
    /// <summary>
    /// Event data passed to MPXStatusEventSource handlers; it wraps one Java status event.
    /// </summary>
    public class MPXStatusEventArgs : EventArgs, IWrapper {
        
        static MPXStatusEventArgs() {
            SDKWrapper.Init();
        }
        
        /// <summary>
        /// Unlike the other facades, Unwrap is public here rather than an explicit interface
        /// member.
        /// </summary>
        public object Unwrap() {
            return m_impl;
        }
        
        public override string ToString() {
            return m_impl.ToString();
        }
        
        public override bool Equals(object obj) {
            // A wrapper argument is unwrapped first, so two of these facades compare as their Java
            // objects.
            return m_impl.Equals(obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj);
        }
        
        public override int GetHashCode() {
            return m_impl.GetHashCode();
        }
        
        /// <returns>The implementation wrapped by the specified facade object.</returns>
        public static implicit operator com.quavavio.starteam.MPXStatusEvent(MPXStatusEventArgs arg) {
            return ((null == (object)arg) ? null : arg.m_impl);
        }
        
        private com.quavavio.starteam.MPXStatusEvent m_impl = null;
        
        /// <summary>Wrap an SDK Java implementation class</summary>
        /// <param name="impl">The implementation instance to wrap.</param>
        internal MPXStatusEventArgs(com.quavavio.starteam.MPXStatusEvent impl) {
            m_impl = impl;
        }
        
        public Server Server {
            get {
                try {
                    return Server.Wrap(m_impl.getServer());
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>Exception thrown by any MPX class or method.</summary>
        public MPXException Exception {
            get {
                try {
                    // This is null when the event carries no exception, because Wrap maps null to
                    // null.
                    return MPXException.Wrap(m_impl.getException());
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
    }
}
