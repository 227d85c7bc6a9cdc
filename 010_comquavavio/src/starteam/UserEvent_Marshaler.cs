using System.ComponentModel;
using com.ms.vjsharp.cor;
using java.util;

namespace com.quavavio.starteam
{
    /// <summary>
    /// One marshaler serves a server: it turns user events from the user cache into UserEvents
    /// for the registered UserListeners, on the marshaler's own queue.
    /// </summary>
    [JavaFlags(32), JavaInterfaces("1;com/quavavio/starteam/MPXUserEvent_Marshaler;")]
    internal class UserEvent_Marshaler : MPXEventMarshalerImpl, MPXUserEvent_Marshaler
    {
        private Server m_server;
        private MPXUserEvent_Source m_source;
        private Vector m_listeners;

        public UserEvent_Marshaler(Server server)
            : base(server)
        {
            InitInstanceFields();
            m_server = server;
            m_source = m_server.getServerCacheManager().getUserCache();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addListener(UserListener listener)
        {
            m_listeners.addElement(listener);
            // The first listener subscribes to the user cache and starts the queue.
            if (m_listeners.size() == 1)
            {
                m_source.addMPXUserEventMarshaler(this);
                getEventQueue().start();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void removeListener(UserListener listener)
        {
            if (m_listeners.size() == 0)
                return;
            m_listeners.removeElement(listener);
            // Removing the last listener stops the queue before unregistering from the source,
            // the reverse of the order used in addListener.
            if (m_listeners.size() == 0)
            {
                getEventQueue().stop();
                m_source.removeMPXUserEventMarshaler(this);
            }
        }

        /// <summary>
        /// Runs on this marshaler's queue with the user data the cache decoded from the event; the
        /// verb picks the callback, and an unknown verb reports nothing.
        /// </summary>
        public virtual void handleMPXUserEvent(MPXObjectEvent @event, User_Data data)
        {
            System.String verb = @event.getEventVerb();
            int kind;
            if (verb.Equals("New"))
                kind = 0;
            else if (verb.Equals("Modify"))
                kind = 1;
            else if (verb.Equals("Delete"))
                kind = 2;
            else
                return;
            object[] targets;
            lock (this)
            {
                targets = new object[m_listeners.size()];
                m_listeners.copyInto(targets);
            }
            if (targets.Length == 0)
                return;
            UserEvent userEvent = new UserEvent(new User(m_server, data));
            for (int i = 0; i < targets.Length; i++)
            {
                UserListener listener = (UserListener) targets[i];
                try
                {
                    if (kind == 0)
                        listener.userAdded(userEvent);
                    else if (kind == 1)
                        listener.userChanged(userEvent);
                    else
                        listener.userDeleted(userEvent);
                }
                catch (java.lang.Throwable ex)
                {
                    onUncaughtEventHandlerException(ex);
                }
                catch (System.Exception ex)
                {
                    onUncaughtEventHandlerException(ex);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
        private void InitInstanceFields()
        {
            m_server = null;
            m_source = null;
            m_listeners = new Vector();
        }
    }
}
