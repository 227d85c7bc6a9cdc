/*
 * Bridges five Java MPX status callbacks (exception, online, offline, disabled and enabled) to
 * .NET events, and keeps one Java listener registered only while at least one .NET handler of any
 * kind is attached. Each add accessor combines the handler into its own delegate field and then
 * calls attach, which creates MyListener and passes it to the subclass's addListener. Each remove
 * accessor drops the handler and calls detach once the total over all five fields reaches zero. On
 * each Java callback, MyListener wraps the event and invokes the matching delegate field as it
 * stands at that moment.
 */
using System;
using java.util;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util.JSharp;
namespace Elrevia.StarTeam {
    
    public abstract class MPXStatusEventSource {
        
        /// <summary>
        /// Subclasses implement this to register the listener with the Java object that raises the
        /// events; it is called only from attach, and only while m_listener is null.
        /// </summary>
        internal abstract void addListener(MPXStatusListener L);
        /// <summary>
        /// Counterpart of addListener, called only from detach with the same listener instance that
        /// was added.
        /// </summary>
        internal abstract void removeListener(MPXStatusListener L);
        /// <summary>
        /// Object supplied by the subclass constructor and only handed back through Parent; this
        /// class never reads it.
        /// </summary>
        private object m_parent = null;
        internal MPXStatusEventSource(object parent) {
            m_parent = parent;
        }
        
        public object Parent {
            get {
                return m_parent;
            }
        }
        
        /// <summary>Delegate invoked when an exception has occurred.</summary>
        /// <param name="source">The connection or message broker or server associated with the event from which this event listener was registered.</param>
        /// <param name="e">The event information.</param>
        public delegate void Handler(MPXStatusEventSource source, MPXStatusEventArgs e);
        
        /// <summary>
        /// Multicast delegate behind OnException; it is null when no handler is registered, which
        /// is how NumHandlers and MyListener tell that there are none.
        /// </summary>
        private Handler m_ExceptionHandler = null;
        public event Handler OnException {
            add {
                m_ExceptionHandler = ((Handler)System.Delegate.Combine(m_ExceptionHandler, value));
                // The count covers all five events, so any handler of any kind attaches;
                // attach itself is guarded against a second registration.
                if ((0 < NumHandlers)) {
                    attach();
                }
            }
            remove {
                // When no handlers exist at all, the removal is skipped. Removing a handler that
                // was never added leaves the delegate and the count unchanged, so detach is not
                // called.
                if ((0 < NumHandlers)) {
                    m_ExceptionHandler = ((Handler)System.Delegate.Remove(m_ExceptionHandler, value));
                    // Example: handler A is added to OnOnline (count 1, so attach registers the
                    // listener), then B to OnOffline (count 2, so attach does nothing); removing A
                    // leaves 1 and the listener stays, and removing B drops the count to 0 so
                    // detach unregisters it.
                    if ((0 == NumHandlers)) {
                        detach();
                    }
                }
            }
        }
        
        private Handler m_OnlineHandler = null;
        public event Handler OnOnline {
            add {
                m_OnlineHandler = ((Handler)System.Delegate.Combine(m_OnlineHandler, value));
                if ((0 < NumHandlers)) {
                    attach();
                }
            }
            remove {
                if ((0 < NumHandlers)) {
                    m_OnlineHandler = ((Handler)System.Delegate.Remove(m_OnlineHandler, value));
                    if ((0 == NumHandlers)) {
                        detach();
                    }
                }
            }
        }
        
        private Handler m_OfflineHandler = null;
        public event Handler OnOffline {
            add {
                m_OfflineHandler = ((Handler)System.Delegate.Combine(m_OfflineHandler, value));
                if ((0 < NumHandlers)) {
                    attach();
                }
            }
            remove {
                if ((0 < NumHandlers)) {
                    m_OfflineHandler = ((Handler)System.Delegate.Remove(m_OfflineHandler, value));
                    if ((0 == NumHandlers)) {
                        detach();
                    }
                }
            }
        }
        
        private Handler m_DisabledHandler = null;
        public event Handler OnDisabled {
            add {
                m_DisabledHandler = ((Handler)System.Delegate.Combine(m_DisabledHandler, value));
                if ((0 < NumHandlers)) {
                    attach();
                }
            }
            remove {
                if ((0 < NumHandlers)) {
                    m_DisabledHandler = ((Handler)System.Delegate.Remove(m_DisabledHandler, value));
                    if ((0 == NumHandlers)) {
                        detach();
                    }
                }
            }
        }
        
        private Handler m_EnabledHandler = null;
        public event Handler OnEnabled {
            add {
                m_EnabledHandler = ((Handler)System.Delegate.Combine(m_EnabledHandler, value));
                if ((0 < NumHandlers)) {
                    attach();
                }
            }
            remove {
                if ((0 < NumHandlers)) {
                    m_EnabledHandler = ((Handler)System.Delegate.Remove(m_EnabledHandler, value));
                    if ((0 == NumHandlers)) {
                        detach();
                    }
                }
            }
        }
        
        /// <summary>
        /// Sums the invocation-list lengths of all five fields, so a handler added twice to one
        /// event counts 2 and needs two removals before the count reaches zero.
        /// </summary>
        private int NumHandlers {
            get {
                int cnt = 0;
                if ((null != m_ExceptionHandler)) {
                    cnt = (cnt + m_ExceptionHandler.GetInvocationList().Length);
                }
                if ((null != m_OnlineHandler)) {
                    cnt = (cnt + m_OnlineHandler.GetInvocationList().Length);
                }
                if ((null != m_OfflineHandler)) {
                    cnt = (cnt + m_OfflineHandler.GetInvocationList().Length);
                }
                if ((null != m_DisabledHandler)) {
                    cnt = (cnt + m_DisabledHandler.GetInvocationList().Length);
                }
                if ((null != m_EnabledHandler)) {
                    cnt = (cnt + m_EnabledHandler.GetInvocationList().Length);
                }
                return cnt;
            }
        }
        /// <summary>
        /// The one Java listener currently registered, or null when none is; attach and detach use
        /// it as the flag that limits registration to one at a time.
        /// </summary>
        private MyListener m_listener = null;
        private void attach() {
            if ((null == m_listener)) {
                // The field is set only after addListener returns, so if registration throws,
                // m_listener stays null and the next add tries again.
                MyListener listener = new MyListener(this);
                addListener(listener);
                m_listener = listener;
            }
        }
        private void detach() {
            if ((null != m_listener)) {
                // Clearing the field lets a later add create and register a fresh listener.
                removeListener(m_listener);
                m_listener = null;
            }
        }
        private class MyListener : MPXStatusListener, EventListener {
            
            private MPXStatusEventSource m_src = null;
            
            internal MyListener(MPXStatusEventSource src) {
                m_src = src;
            }
            
            /// <summary>
            /// Reads the handler field at callback time, so a handler added or removed after attach
            /// is honoured. A new MPXStatusEventArgs wraps each Java event, and this source is
            /// passed as the sender.
            /// </summary>
            public void exception(com.quavavio.starteam.MPXStatusEvent e) {
                if ((null != m_src.m_ExceptionHandler)) {
                    MPXStatusEventArgs arg = new MPXStatusEventArgs(e);
                    m_src.m_ExceptionHandler(m_src, arg);
                }
            }
            
            public void online(com.quavavio.starteam.MPXStatusEvent e) {
                if ((null != m_src.m_OnlineHandler)) {
                    MPXStatusEventArgs arg = new MPXStatusEventArgs(e);
                    m_src.m_OnlineHandler(m_src, arg);
                }
            }
            
            public void offline(com.quavavio.starteam.MPXStatusEvent e) {
                if ((null != m_src.m_OfflineHandler)) {
                    MPXStatusEventArgs arg = new MPXStatusEventArgs(e);
                    m_src.m_OfflineHandler(m_src, arg);
                }
            }
            
            public void disabled(com.quavavio.starteam.MPXStatusEvent e) {
                if ((null != m_src.m_DisabledHandler)) {
                    MPXStatusEventArgs arg = new MPXStatusEventArgs(e);
                    m_src.m_DisabledHandler(m_src, arg);
                }
            }
            
            public void enabled(com.quavavio.starteam.MPXStatusEvent e) {
                if ((null != m_src.m_EnabledHandler)) {
                    MPXStatusEventArgs arg = new MPXStatusEventArgs(e);
                    m_src.m_EnabledHandler(m_src, arg);
                }
            }
        }
    }
}
