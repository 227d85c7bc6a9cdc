using System.ComponentModel;
using com.ms.vjsharp.cor;
using java.util;

namespace com.quavavio.starteam
{
    /// <summary>
    /// One marshaler serves a server: it turns class events from the type cache into TypeEvents
    /// for the listeners of one type, or of every type, and hands out the server's own Type
    /// instances so that all copies of a type share their filter and query marshalers.
    /// </summary>
    [JavaFlags(32), JavaInterfaces("1;com/quavavio/starteam/MPXClassEvent_Marshaler;")]
    internal class TypeEvent_Marshaler : MPXEventMarshalerImpl, MPXClassEvent_Marshaler
    {
        private Server m_server;
        private MPXClassEvent_Source m_source;
        private Vector m_listeners;

        [InnerAttribute, JavaFlags(34)]
        private class MyListener
        {
            public TypeListener m_listener;
            public int m_ID;

            [JavaFlags(0)]
            internal MyListener(TypeListener listener, Type type)
            {
                InitInstanceFields();
                m_listener = listener;
                if (type != null)
                    m_ID = type.getClassID();
            }

            /// <summary>
            /// A listener with ID -1, registered without a type, matches every type; otherwise
            /// only the same class ID matches.
            /// </summary>
            public virtual bool isListener(int ID)
            {
                return m_ID == -1 || m_ID == ID;
            }

            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private void InitInstanceFields()
            {
                m_listener = null;
                m_ID = -1;
            }
        }

        public TypeEvent_Marshaler(Server server)
            : base(server)
        {
            InitInstanceFields();
            m_server = server;
            m_source = m_server.getServerCacheManager().getTypeCache();
        }

        /// <summary>
        /// Returns the server's own instance of the type with this class ID.
        /// </summary>
        public virtual Type getType(int classID)
        {
            return m_server.typeForClassID(classID);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addListener(TypeListener listener, Type type)
        {
            m_listeners.addElement(new MyListener(listener, type));
            // The first listener subscribes to the type cache and starts the queue; later
            // listeners only join the list.
            if (m_listeners.size() == 1)
            {
                m_source.addMPXClassEventMarshaler(this);
                getEventQueue().start();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void removeListener(TypeListener listener, Type type)
        {
            if (m_listeners.size() == 0)
                return;
            // A null type maps to -1, matching entries that were registered with no type.
            int classID = type == null ? -1 : type.getClassID();
            Enumeration listeners = m_listeners.elements();
            while (listeners.hasMoreElements())
            {
                MyListener entry = (MyListener) listeners.nextElement();
                if (entry.m_listener == listener && entry.m_ID == classID)
                {
                    m_listeners.removeElement(entry);
                    break;
                }
            }
            // Removing the last listener stops the queue and unsubscribes, mirroring the first
            // add.
            if (m_listeners.size() == 0)
            {
                getEventQueue().stop();
                m_source.removeMPXClassEventMarshaler(this);
            }
        }

        /// <summary>
        /// Runs on this marshaler's queue. The type cache has already marked the class dirty, so
        /// the Type handed to the listeners reads its new definition on next use.
        /// </summary>
        public virtual void handleMPXClassEvent(MPXClassEvent @event)
        {
            int classID = @event.getClassID();
            Vector targets = new Vector();
            lock (this)
            {
                Enumeration e = m_listeners.elements();
                while (e.hasMoreElements())
                {
                    MyListener entry = (MyListener) e.nextElement();
                    if (entry.isListener(classID))
                        targets.addElement(entry.m_listener);
                }
            }
            if (targets.size() == 0)
                return;
            Type type;
            try
            {
                type = getType(classID);
            }
            catch (TypeNotFoundException)
            {
                // A class this client does not know cannot be reported as a Type.
                return;
            }
            TypeEvent typeEvent = new TypeEvent(type);
            for (int i = 0; i < targets.size(); i++)
            {
                try
                {
                    ((TypeListener) targets.elementAt(i)).typeChanged(typeEvent);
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
