using System;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
namespace Elrevia.StarTeam {
    
    /// <summary>
    /// Facade over the Java network monitor; it is used almost entirely through static members that
    /// act on process-wide monitoring state.
    /// </summary>
    public class NetMonitor : IWrapper {
        
        static NetMonitor() {
            SDKWrapper.Init();
        }
        
        object IWrapper.Unwrap() {
            return m_impl;
        }
        
        public override string ToString() {
            return m_impl.ToString();
        }
        
        public override bool Equals(object obj) {
            NetMonitor that = obj as NetMonitor;
            return (that != null && m_impl.Equals(that.m_impl));
        }
        
        public override int GetHashCode() {
            return m_impl.GetHashCode();
        }
        
        /// <returns>The implementation wrapped by the specified facade object.</returns>
        public static implicit operator com.quavavio.starteam.vts.comm.NetMonitor(NetMonitor arg) {
            return ((null == (object)arg) ? null : arg.m_impl);
        }
        
        private com.quavavio.starteam.vts.comm.NetMonitor m_impl = null;
        
        /// <summary>Wrap an SDK Java implementation class</summary>
        /// <param name="impl">The implementation instance to wrap.</param>
        internal NetMonitor(com.quavavio.starteam.vts.comm.NetMonitor impl) {
            m_impl = impl;
        }
        
        /// <summary>Switch on network monitoring. Commands passing between client and server
        /// will now be monitored and logged to console (standard output).</summary>
        public static void On() {
            try {
                com.quavavio.starteam.vts.comm.NetMonitor.on();
            }
            catch (global::java.lang.Throwable _x) {
                throw Wrapper.Wrap(_x);
            }
        }
        
        /// <summary>Switch on network monitoring. Commands passing between client and server
        /// will now be monitored and logged to console (standard output).</summary>
        public static void OnConsole() {
            try {
                com.quavavio.starteam.vts.comm.NetMonitor.onConsole();
            }
            catch (global::java.lang.Throwable _x) {
                throw Wrapper.Wrap(_x);
            }
        }
        
        public static void OnFile(System.IO.FileInfo file) {
            try {
                // The FileInfo is adapted to a java.io.File for the Java call.
                com.quavavio.starteam.vts.comm.NetMonitor.onFile((java.io.File)new FileAdapter(file));
            }
            catch (global::java.lang.Throwable _x) {
                throw Wrapper.Wrap(_x);
            }
        }
        
        /// <summary>Switch off network monitoring. No more commands passing between client
        /// and server will be monitored.</summary>
        public static void Kill() {
            try {
                com.quavavio.starteam.vts.comm.NetMonitor.kill();
            }
            catch (global::java.lang.Throwable _x) {
                throw Wrapper.Wrap(_x);
            }
        }
        
        /// <summary>Print the specified string into the monitoring info. This is used just
        /// like System.out.println.</summary>
        /// <param name="info">the string that needs to be printed into the monitoring info.</param>
        public static void Println(System.String info) {
            try {
                com.quavavio.starteam.vts.comm.NetMonitor.println(info);
            }
            catch (global::java.lang.Throwable _x) {
                throw Wrapper.Wrap(_x);
            }
        }
        
        public static int RunningCommandCount {
            get {
                try {
                    // The count is read from the Java side on every access.
                    return com.quavavio.starteam.vts.comm.NetMonitor.getRunningCommandCount();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>
        /// Each call creates a separate source; each one registers its own Java listener with the
        /// static NetMonitor once it has a handler.
        /// </summary>
        public static ServerCommandEventSource NewServerCommandEventSource() {
            // There is no NetMonitor instance, so the source's Parent is always null.
            return new MyServerCommandEventSource(null);
        }
        private class MyServerCommandEventSource : ServerCommandEventSource {
            internal MyServerCommandEventSource(NetMonitor parent) : 
                    base(parent) {
            }
            internal override void addListener(com.quavavio.starteam.vts.comm.ServerCommandListener L) {
                try {
                    // Listeners are registered on the static NetMonitor, so they receive commands
                    // from every connection in the process.
                    com.quavavio.starteam.vts.comm.NetMonitor.addServerCommandListener(L);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
            internal override void removeListener(com.quavavio.starteam.vts.comm.ServerCommandListener L) {
                try {
                    com.quavavio.starteam.vts.comm.NetMonitor.removeServerCommandListener(L);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
    }
}
