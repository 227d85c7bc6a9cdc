/*
 * Delivers view add, change and delete notifications for one project to registered ViewListeners.
 * The first addListener registers this marshaler with the server's view cache, starts the event
 * queue and loads the project's views. Removing the last listener, or deletion of the project
 * through ProjectListener_Adapter, stops the queue and unregisters. handleMPXViewEvent filters
 * events by project and, under the instance lock, resolves the View and a snapshot of matching
 * listeners, then calls those listeners outside the lock. m_listeners and m_views are guarded by
 * the same monitor that the synchronized methods use.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.util;
using com.quavavio.starteam.vts.comm;
using java.util;
using java.net;
using java.io;
using javax.crypto;
using javax.crypto.spec;
namespace com.quavavio.starteam
{
    [JavaFlags(32)]
    [JavaInterfaces("2;com/quavavio/starteam/MPXViewEvent_Marshaler;com/quavavio/starteam/TypeListener;")]
    internal partial class ViewEvent_Marshaler : MPXEventMarshalerImpl, MPXViewEvent_Marshaler, TypeListener
    {
        public ViewEvent_Marshaler(Project project) :
            base(project.getServer())
        {

            // instanceInit must run first because it creates m_listeners, and m_project is
            // assigned before the lines that read it.
            instanceInit();
            //----- Initialize the object

            this.m_project = project;
            this.m_source = project.getServer().getServerCacheManager().getViewCache(project.getServer());
            this.m_views = new View_CacheRefCollection(this.m_project);
            this.m_types = this.m_project.getServer().getTypeEventMarshaler();
            this.m_PROJECTID = this.m_project.getServer().getPropertyNames().VIEW_PROJECT_ID;

            // Project deletion clears every listener through removeAll.
            this.m_project.addProjectListener(new ProjectListener_Adapter(this));
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void addListener(ViewListener listener, View view)
        /* synchronized */
        {

            // Each call appends a new entry, so a listener registered twice is notified twice. A
            // null view leaves the entry's ID at -1, which matches every view.
            this.m_listeners.addElement(new MyListener(this, listener, view));
            // Only the change from zero listeners to one registers with the cache, starts the
            // queue and reloads the views.
            if (this.m_listeners.size() == 1)
            {
                //----- Register with the view cache, if it's first listener

                this.m_source.addMPXViewEventMarshaler(this);
                base.getEventQueue().start();
                this.m_views.refreshViews();
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void removeListener(ViewListener listener, View view)
        /* synchronized */
        {

            // With no listeners there is no registration to undo, so returning here avoids
            // stopping the queue and unregistering a second time.
            if (this.m_listeners.size() == 0)
            {
                return;
            }

            // A null view maps to -1, so it removes an entry that was added with a null view. Only
            // the first entry with the same listener reference and ID is removed.
            int id = (view == null) ? (-1) : view.getID();
            Enumeration elemSource = this.m_listeners.elements();
            while (elemSource.hasMoreElements())
            {
                MyListener l = (MyListener)elemSource.nextElement();
                if (l.m_listener == listener && l.m_ID == id)
                {
                    this.m_listeners.removeElement(l);
                    break;
                }
            }
            if (this.m_listeners.size() == 0)
            {
                base.getEventQueue().stop();
                this.m_source.removeMPXViewEventMarshaler(this);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void removeAll()
        /* synchronized */
        {

            if (this.m_listeners.size() == 0)
            {
                return;
            }
            // setSize(0) drops every entry at once, and the queue and cache registration are then
            // undone as in removeListener.
            this.m_listeners.setSize(0);
            base.getEventQueue().stop();
            this.m_source.removeMPXViewEventMarshaler(this);
        }

        public virtual void typeChanged(TypeEvent @event)
        {
        }

        /// <summary>
        /// Runs on this marshaler's queue with the view data the cache decoded. Views of other
        /// projects are ignored. The view list is reloaded for a new or changed view; a deleted
        /// view is reported with the instance known before, or one made from the event's data.
        /// </summary>
        public virtual void handleMPXViewEvent(MPXObjectEvent @event, TypedResource_Data data)
        {
            System.String verb = @event.getEventVerb();
            int kind;
            // Any verb other than New, Modify or Delete is ignored; kinds 0, 1 and 2 select
            // viewAdded, viewChanged and viewDeleted.
            if (verb.Equals("New"))
                kind = 0;
            else if (verb.Equals("Modify"))
                kind = 1;
            else if (verb.Equals("Delete"))
                kind = 2;
            else
                return;
            // The event must be an MPXPropertiesEvent for this cast to succeed. When the project
            // ID is missing or is not a java.lang.Integer, the event is not filtered out.
            object projectID = ((MPXPropertiesEvent) @event).getValue(m_PROJECTID);
            if (projectID is java.lang.Integer && ((java.lang.Integer) projectID).intValue() != m_project.getID())
                return;
            int id = @event.getObjectID();
            View view;
            Vector targets = new Vector();
            // This lock takes the same monitor as the synchronized methods, so the listener list
            // and the view collection are read consistently. Listeners are only collected here and
            // are called after the lock is released, so their code runs outside it.
            lock (this)
            {
                if (m_listeners.size() == 0)
                    return;
                // For Delete, the view is looked up without a refresh, while the old instance is
                // still in the collection. For New and Modify, the list is reloaded and the fresh
                // instance is preferred, falling back to the earlier one if the ID is not found.
                view = findView(m_views, id);
                if (kind != 2)
                {
                    m_views.refreshViews();
                    View current = findView(m_views, id);
                    if (current != null)
                        view = current;
                }
                Enumeration e = m_listeners.elements();
                while (e.hasMoreElements())
                {
                    MyListener l = (MyListener) e.nextElement();
                    if (l.isListener(id))
                        targets.addElement(l.m_listener);
                }
            }
            if (view == null)
            {
                // A view that is not in the collection and has no event data produces no
                // notification; for example, a Delete for a never-loaded view with null data
                // returns here.
                if (data == null)
                    return;
                view = new View(m_project.getServer(), m_project, data);
            }
            ViewEvent viewEvent = new ViewEvent(view);
            for (int i = 0; i < targets.size(); i++)
            {
                ViewListener listener = (ViewListener) targets.elementAt(i);
                // Each listener is isolated from the others. An exception from one, whether a Java
                // Throwable or a .NET exception, goes to onUncaughtEventHandlerException, and the
                // remaining listeners are still called.
                try
                {
                    if (kind == 0)
                        listener.viewAdded(viewEvent);
                    else if (kind == 1)
                        listener.viewChanged(viewEvent);
                    else
                        listener.viewDeleted(viewEvent);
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
        /// <summary>
        /// Linear scan that returns the first view with the given ID, or null when none matches.
        /// </summary>
        private View findView(View_CacheRefCollection views, int id)
        {

            Enumeration e = views.getRefs().elements();
            while (e.hasMoreElements())
            {
                View view = (View)e.nextElement();
                if (view.getID() == id)
                {
                    return view;
                }
            }

            return null;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private void instanceInit()
        {
            //----- Instance initialization

            m_project = null;
            m_source = null;
            m_views = null;
            m_types = null;
            m_listeners = new Vector();
            m_PROJECTID = null;
        }

        [JavaFlags(32)]
        [Inner]
        internal class ProjectListener_Adapter : ProjectAdapter
        {
            private ViewEvent_Marshaler m_outer;

            internal ProjectListener_Adapter(ViewEvent_Marshaler outer)
            {
                this.m_outer = outer;
            }

            public override void projectDeleted(ProjectEvent @event)
            {

                this.m_outer.removeAll();
            }
        }

        [InnerAttribute]
        [JavaFlags(34)]
        private partial class MyListener
        {
            private ViewEvent_Marshaler m_outer;

            /// <summary>
            /// When v is null, m_ID keeps the -1 set by instanceInit, which makes this entry a
            /// listener for every view of the project.
            /// </summary>
            [JavaFlags(0)]
            internal MyListener(ViewEvent_Marshaler outer, ViewListener listener, View v)
            {
                this.m_outer = outer;
                outer.GetType();
                this.instanceInit();
                //----- Initialize the object

                this.m_listener = listener;
                if (v != null)
                {
                    this.m_ID = v.getID();
                }
            }
            /// <summary>
            /// An entry with m_ID -1 matches view 42 and any other ID, while one with m_ID 7
            /// matches only 7.
            /// </summary>
            public virtual bool isListener(int ID)
            {

                return m_ID == -1 || m_ID == ID;
            }
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private void instanceInit()
            {
                //----- MyListener's instance initialization

                m_listener = null;
                m_ID = -1;
            }
            [JavaFlags(32772)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            protected internal virtual object MemberwiseClone()
            {

                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(32769)]
            public override string ToString()
            {

                return (ObjectImpl.jloToString(this));
            }
        }
    }
}
