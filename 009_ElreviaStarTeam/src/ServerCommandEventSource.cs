/*
 * Turns the start, end and error callbacks of a Java ServerCommandListener into three .NET events,
 * and keeps one Java listener registered as long as a handler exists on any of them. Each add or
 * remove accessor updates its own delegate field, then calls attach or detach based on the
 * combined count from NumHandlers. Attach and detach call the abstract addListener and
 * removeListener, which subclasses point at a concrete Java source. NetMonitor's subclass, for
 * example, registers with the static NetMonitor listener methods and passes null as the parent.
 */
using System;
using java.util;
using com.quavavio.starteam.vts.comm;
using Elrevia.StarTeam.Util.JSharp;
namespace Elrevia.StarTeam {
    
    public abstract class ServerCommandEventSource {
        
        internal abstract void addListener(ServerCommandListener L);
        internal abstract void removeListener(ServerCommandListener L);
        /// <summary>
        /// This can be null; NetMonitor.NewServerCommandEventSource creates a source with no
        /// parent.
        /// </summary>
        private object m_parent = null;
        internal ServerCommandEventSource(object parent) {
            m_parent = parent;
        }
        
        public object Parent {
            get {
                return m_parent;
            }
        }
        
        /// <summary>Delegate invoked when an exception is captured.</summary>
        /// <param name="source">The server command log associated with the event from which this event listener was registered.</param>
        /// <param name="e">The event information.</param>
        public delegate void Handler(ServerCommandEventSource source, ServerCommandEventArgs e);
        
        private Handler m_ErrorHandler = null;
        public event Handler OnError {
            add {
                m_ErrorHandler = ((Handler)System.Delegate.Combine(m_ErrorHandler, value));
                // The count spans error, end and start handlers, so the Java listener is registered
                // once while a handler of any kind exists.
                if ((0 < NumHandlers)) {
                    attach();
                }
            }
            remove {
                // The removal is skipped entirely when no handler of any kind is registered.
                // Removing an unknown handler changes nothing, so the count and the Java
                // registration stay as they were.
                if ((0 < NumHandlers)) {
                    m_ErrorHandler = ((Handler)System.Delegate.Remove(m_ErrorHandler, value));
                    if ((0 == NumHandlers)) {
                        detach();
                    }
                }
            }
        }
        
        private Handler m_EndHandler = null;
        public event Handler OnEnd {
            add {
                m_EndHandler = ((Handler)System.Delegate.Combine(m_EndHandler, value));
                if ((0 < NumHandlers)) {
                    attach();
                }
            }
            remove {
                if ((0 < NumHandlers)) {
                    m_EndHandler = ((Handler)System.Delegate.Remove(m_EndHandler, value));
                    if ((0 == NumHandlers)) {
                        detach();
                    }
                }
            }
        }
        
        private Handler m_StartHandler = null;
        public event Handler OnStart {
            add {
                m_StartHandler = ((Handler)System.Delegate.Combine(m_StartHandler, value));
                if ((0 < NumHandlers)) {
                    attach();
                }
            }
            remove {
                if ((0 < NumHandlers)) {
                    m_StartHandler = ((Handler)System.Delegate.Remove(m_StartHandler, value));
                    if ((0 == NumHandlers)) {
                        detach();
                    }
                }
            }
        }
        
        /// <summary>
        /// Counts individual handlers, not events: two handlers on OnStart plus one on OnError give
        /// 3, and all three must be removed before detach runs.
        /// </summary>
        private int NumHandlers {
            get {
                int cnt = 0;
                if ((null != m_ErrorHandler)) {
                    cnt = (cnt + m_ErrorHandler.GetInvocationList().Length);
                }
                if ((null != m_EndHandler)) {
                    cnt = (cnt + m_EndHandler.GetInvocationList().Length);
                }
                if ((null != m_StartHandler)) {
                    cnt = (cnt + m_StartHandler.GetInvocationList().Length);
                }
                return cnt;
            }
        }
        /// <summary>
        /// Non-null while a listener is registered with the Java side; attach and detach check it,
        /// so each registration is matched by one removal.
        /// </summary>
        private MyListener m_listener = null;
        private void attach() {
            if ((null == m_listener)) {
                MyListener listener = new MyListener(this);
                addListener(listener);
                m_listener = listener;
            }
        }
        private void detach() {
            if ((null != m_listener)) {
                removeListener(m_listener);
                m_listener = null;
            }
        }
        private class MyListener : ServerCommandListener, EventListener {
            
            private ServerCommandEventSource m_src = null;
            
            internal MyListener(ServerCommandEventSource src) {
                m_src = src;
            }
            
            /// <summary>
            /// Each callback rereads the handler field, so a handler removed after attach is not
            /// called. It builds a new ServerCommandEventArgs around the Java event and passes this
            /// source as the sender.
            /// </summary>
            public void error(ServerCommandEvent e) {
                if ((null != m_src.m_ErrorHandler)) {
                    ServerCommandEventArgs arg = new ServerCommandEventArgs(e);
                    m_src.m_ErrorHandler(m_src, arg);
                }
            }
            
            public void end(ServerCommandEvent e) {
                if ((null != m_src.m_EndHandler)) {
                    ServerCommandEventArgs arg = new ServerCommandEventArgs(e);
                    m_src.m_EndHandler(m_src, arg);
                }
            }
            
            public void start(ServerCommandEvent e) {
                if ((null != m_src.m_StartHandler)) {
                    ServerCommandEventArgs arg = new ServerCommandEventArgs(e);
                    m_src.m_StartHandler(m_src, arg);
                }
            }
        }
    }
}
