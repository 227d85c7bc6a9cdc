namespace com.quavavio.starteam.vts.comm
{
    using System;
    using com.ms.vjsharp.cor;

    /// <summary>
    /// The listener side of NetMonitor: each registered ServerCommandListener hears of a command's
    /// start, end and error, with a ServerCommandEvent taken from this monitor.
    /// </summary>
    public partial class NetMonitor
    {
        static NetMonitor()
        {
            m_nextID = 0;
            m_On = false;
            m_delegate = null;
            m_nTotalRunning = 0;
            m_listeners = new java.util.Vector();
        }

        /// <summary>A copy of the listeners, so that a listener may remove itself while it is told.</summary>
        private static ServerCommandListener[] getListeners()
        {
            // The copy is made under the lock, so no add or remove can change the vector between
            // reading its size and reading its elements.
            lock (m_listeners)
            {
                ServerCommandListener[] result = new ServerCommandListener[m_listeners.size()];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = (ServerCommandListener) m_listeners.elementAt(i);
                }
                return result;
            }
        }

        [JavaFlags(4)]
        protected internal virtual void onStart()
        {
            ServerCommandListener[] listeners = getListeners();
            // No event is made when no one listens.
            if (listeners.Length == 0)
            {
                return;
            }
            ServerCommandEvent e = new ServerCommandEvent(this, false, null);
            // Listeners are told from the copy and outside the lock. A listener removed during the
            // loop still hears this event. An exception from one listener stops the rest from
            // being told.
            for (int i = 0; i < listeners.Length; i++)
            {
                listeners[i].start(e);
            }
        }

        [JavaFlags(4)]
        protected internal virtual void onEnd()
        {
            ServerCommandListener[] listeners = getListeners();
            if (listeners.Length == 0)
            {
                return;
            }
            ServerCommandEvent e = new ServerCommandEvent(this, true, null);
            for (int i = 0; i < listeners.Length; i++)
            {
                listeners[i].end(e);
            }
        }

        [JavaFlags(4)]
        protected internal virtual void onError(java.lang.Throwable error)
        {
            ServerCommandListener[] listeners = getListeners();
            if (listeners.Length == 0)
            {
                return;
            }
            ServerCommandEvent e = new ServerCommandEvent(this, true, error);
            for (int i = 0; i < listeners.Length; i++)
            {
                listeners[i].error(e);
            }
        }
    }
}
