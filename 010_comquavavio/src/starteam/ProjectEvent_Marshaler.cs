/*
 * Passes project New, Modify and Delete events from the server's project cache on to
 * ProjectListeners, each of which may be limited to a single project ID. The first addListener
 * subscribes to the cache source, starts the event queue and loads the project list. Removing the
 * last listener stops the queue and unsubscribes. handleMPXProjectEvent chooses its targets while
 * holding the instance lock, then calls them after releasing it. An exception from one listener is
 * reported and the remaining listeners are still called.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using java.util;

namespace com.quavavio.starteam
{
    [JavaFlags(32), JavaInterfaces("2;com/quavavio/starteam/MPXProjectEvent_Marshaler;com/quavavio/starteam/TypeListener;")]
    internal class ProjectEvent_Marshaler :  MPXEventMarshalerImpl, MPXProjectEvent_Marshaler, TypeListener
    {
        private Server m_server;
        private Project_CacheRefCollection m_projects;
        private TypeEvent_Marshaler m_types;
        private MPXProjectEvent_Source m_source;
        private Vector m_listeners;

        /// <summary>
        /// Pairs a listener with the project ID it asked for; an ID of -1 means every project.
        /// </summary>
        [InnerAttribute, JavaFlags(34)]
        private class MyListener
        {

            public ProjectListener m_listener;
            public int m_ID;
            private ProjectEvent_Marshaler OuterInstance;

            [JavaFlags(0)]
            internal MyListener(ProjectEvent_Marshaler paramThis, ProjectListener listener, Project p)
            {
                OuterInstance = paramThis;
                // This has to run before the assignments below, because it resets m_ID to -1, and
                // a null project leaves that value in place.
                InitInstanceFields();
                m_listener = listener;
                if (p != null)
                    m_ID = p.getID();
            }
            
            public virtual bool isListener(int ID)
            {
                // Accepts when m_ID is -1 or equals ID; for example m_ID 5 accepts 5 and rejects
                // 7, while m_ID -1 accepts both.
                return !(m_ID != - 1 && m_ID != ID);
            }
            
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private void InitInstanceFields()
            {
                m_listener = null;
                m_ID = - 1;
            }
        }
        
        public ProjectEvent_Marshaler(Server server)
            : base(server)
        {
            InitInstanceFields();
            m_server = server;
            m_source = m_server.getServerCacheManager().getProjectCache(m_server);
            m_projects = new Project_CacheRefCollection(m_server);
            m_types = m_server.getTypeEventMarshaler();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addListener(ProjectListener listener, Project project)
        {
            m_listeners.addElement(new MyListener(this, listener, project));
            // The subscription, the queue start and the first project load happen only when the
            // count goes from zero to one.
            if (m_listeners.size() == 1)
            {
                m_source.addMPXProjectEventMarshaler(this);
                getEventQueue().start();
                m_projects.refreshProjects();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void removeListener(ProjectListener listener, Project project)
        {
            if (m_listeners.size() == 0)
                return;
            // A null project matches only entries registered with a null project. Listeners are
            // compared by reference, and only the first match is removed, so a listener added
            // twice needs two removals.
            int projectID = project == null ? - 1 : project.getID();
            Enumeration listeners = m_listeners.elements();
            while (listeners.hasMoreElements())
            {
                MyListener entry = (MyListener) listeners.nextElement();
                if ((entry.m_listener == listener) && (entry.m_ID == projectID))
                {
                    m_listeners.removeElement(entry);
                    break;
                }
            }
            // The queue is stopped and the source unsubscribed only once no listeners remain.
            if (m_listeners.size() == 0)
            {
                getEventQueue().stop();
                m_source.removeMPXProjectEventMarshaler(this);
            }
        }

        /// <summary>
        /// Type events are ignored.
        /// </summary>
        public virtual void typeChanged(TypeEvent @event)
        {
        }

        /// <summary>
        /// Runs on this marshaler's queue with the project data the cache decoded. The project
        /// list is reloaded for a new or changed project; a deleted project is reported with the
        /// instance known before, or one made from the event's data.
        /// </summary>
        public virtual void handleMPXProjectEvent(MPXObjectEvent @event, TypedResource_Data data)
        {
            System.String verb = @event.getEventVerb();
            // The kind is 0 for New, 1 for Modify and 2 for Delete; any other verb produces no
            // callback.
            int kind;
            if (verb.Equals("New"))
                kind = 0;
            else if (verb.Equals("Modify"))
                kind = 1;
            else if (verb.Equals("Delete"))
                kind = 2;
            else
                return;
            int id = @event.getObjectID();
            Project project;
            Vector targets = new Vector();
            lock (this)
            {
                if (m_listeners.size() == 0)
                    return;
                // The lookup is done before any refresh, so a deleted project can still be found
                // in the list known before the event.
                project = findProject(m_projects, id);
                // The list is reloaded only for New and Modify, because after a delete the
                // refreshed list would no longer contain the project.
                if (kind != 2)
                {
                    m_projects.refreshProjects();
                    Project current = findProject(m_projects, id);
                    if (current != null)
                        project = current;
                }
                // Targets are copied into a local vector so the callbacks below run without the
                // lock held.
                Enumeration listeners = m_listeners.elements();
                while (listeners.hasMoreElements())
                {
                    MyListener entry = (MyListener) listeners.nextElement();
                    if (entry.isListener(id))
                        targets.addElement(entry.m_listener);
                }
            }
            // When no cached project exists, one is built from the cache's decoded data; with no
            // data either, no event is sent.
            if (project == null)
            {
                if (data == null)
                    return;
                project = new Project(m_server, data);
            }
            ProjectEvent projectEvent = new ProjectEvent(project);
            for (int i = 0; i < targets.size(); i++)
            {
                ProjectListener listener = (ProjectListener) targets.elementAt(i);
                try
                {
                    if (kind == 0)
                        listener.projectAdded(projectEvent);
                    else if (kind == 1)
                        listener.projectChanged(projectEvent);
                    else
                        listener.projectDeleted(projectEvent);
                }
                catch (java.lang.Throwable ex)
                {
                    // Both Java throwables and .NET exceptions are caught, so one failing listener
                    // does not stop the loop.
                    onUncaughtEventHandlerException(ex);
                }
                catch (System.Exception ex)
                {
                    onUncaughtEventHandlerException(ex);
                }
            }
        }

        /// <summary>
        /// Walks the collection's refs in a linear scan and returns the first project whose ID
        /// matches, or null if none does.
        /// </summary>
        private Project findProject(Project_CacheRefCollection projects, int id)
        {
            Enumeration refs = projects.getRefs().elements();
            while (refs.hasMoreElements())
            {
                Project project = (Project) refs.nextElement();
                if (project.getID() == id)
                    return project;
            }
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
        private void InitInstanceFields()
        {
            m_server = null;
            m_projects = null;
            m_types = null;
            m_source = null;
            m_listeners = new Vector();
        }
    }}
