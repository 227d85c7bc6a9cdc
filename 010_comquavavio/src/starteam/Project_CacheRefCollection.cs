/*
 * Keeps the list of projects known on a server as a vector of Project references backed by the
 * server's shared project cache, and decides when that list and the projects' properties must be
 * re-read. Two timestamps drive this: m_timestampIDs records when the project list was last
 * fetched, with zero meaning never, and m_timestampProperties records when properties were last
 * refreshed. populate and refresh both handle the list first and the properties second, because
 * the property refresh works over the references the list holds. The public methods synchronize on
 * the instance, and the property checks also lock the cache object inside that lock.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.quavavio.starteam
{
    /// <java-name>
    /// com/quavavio/starteam/Project_CacheRefCollection
    /// </java-name>
    [JavaFlags(32)]
    internal partial class Project_CacheRefCollection
    {
        [JavaFlags(4)]
        protected internal Server m_server;
        
        [JavaFlags(4)]
        protected internal Object m_repository;
        
        [JavaFlags(4)]
        protected internal java.util.Vector m_refs;
        
        /// <summary>
        /// Cache-manager timestamp of the last project-list fetch. A value of 0 means the list has
        /// not been fetched, which forces the next populate or refresh to fetch it.
        /// </summary>
        [JavaFlags(4)]
        protected internal long m_timestampIDs;
        
        /// <summary>
        /// Timestamp of the last property refresh. It is recorded only while MPX is available, and
        /// a list fetch or clear resets it to 0.
        /// </summary>
        [JavaFlags(4)]
        protected internal long m_timestampProperties;

        /// <summary>
        /// INIT runs first so every field has its default before the server, the project type and
        /// the server's project cache are set.
        /// </summary>
        public Project_CacheRefCollection(Server server)
        {
            Project_CacheRefCollection thisObject = this;
            INIT();
            m_server = server;
            m_type = server.typeForName(server.getTypeNames().PROJECT);
            m_cache = m_server.getServerCacheManager().getProjectCache(server);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [JavaFlags(36)]
        protected internal virtual void populateProjects()
        {
            Project_CacheRefCollection thisObject = this;
            // Fetches only when the list has never been fetched; unlike refreshProjects, it
            // ignores MPX and cache changes.
            if (m_timestampIDs == 0L)
            {
                thisObject.refreshDirtyProjects();
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void populate()
        {
            populateProjects();
            populateProperties();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool isRefreshRequired()
        {
            int required = (((isRefreshProjectsRequired() || isRefreshPropertiesRequired())) ? 1 : 0);
            return (required != 0);
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void refresh()
        {
            refreshProjects();
            refreshProperties();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Project[] toArray()
        {
            // Returns a new array filled from the references, so later changes to m_refs don't
            // alter it; an empty collection gives a zero-length array.
            java.util.Vector cacheRefs = getRefs();
            int size = cacheRefs.size();
            Project[] projects = new Project[size];
            for (int i = 0; i < size; i++)
            {
                projects[i] = (Project)cacheRefs.elementAt(i);
            }

            return projects;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void clear()
        {
            m_refs.removeAllElements();
            // Zeroing both timestamps makes the next populate or refresh fetch the list and the
            // properties again.
            m_timestampIDs = 0L;
            m_timestampProperties = 0L;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void discard()
        {
            Project_Cache cache = getCache();
            java.util.Enumeration refs = getRefs().elements();
            while (refs.hasMoreElements())
            {
                Project ref1 = (Project)refs.nextElement();
                // Each reference is cast to CacheRef to get its cached object's ID, and that entry
                // is dropped from the shared cache before the references are cleared.
                cache.discard(((CacheRef)ref1).getCachedObject().getID());
            }
            clear();
        }
        
        public virtual Server getServer()
        {
            return m_server;
        }
        
        public virtual Project_Cache getCache()
        {
            return m_cache;
        }
        
        public virtual java.util.Vector getRefs()
        {
            return m_refs;
        }
        
        [JavaFlags(4)]
        protected internal virtual bool isRefreshProjectsRequired()
        {
            // A fetch is needed if the list was never fetched, if MPX isn't available, or if the
            // cache reports that its IDs changed since m_timestampIDs.
            int required = (((m_timestampIDs == 0L || !((Cache)m_cache).isMPXAvailable() || m_cache.isRefreshIDsRequired(m_timestampIDs))) ? 1 : 0);
            return (required != 0);
        }
        
        [JavaFlags(4)]
        protected internal virtual void refreshProjects()
        {
            if (isRefreshProjectsRequired())
            {
                refreshDirtyProjects();
            }
        }

        private void refreshDirtyProjects()
        {
            // Runs the get-projects command with this collection, then records the fetch time from
            // the server cache manager.
            Server_Cmd_GetProjects.execute(m_server, (Project_CacheRefCollection)this);
            long timestamp = ((CacheManager)m_server.getServerCacheManager()).getTimestamp();
            m_timestampIDs = timestamp;
            // Resetting the properties stamp means the next property refresh can't skip on the
            // timestamp test.
            m_timestampProperties = 0L;
        }
        
        [JavaFlags(4)]
        protected internal virtual void updateProject(int id, String name)
        {
            // Only a project already in the cache is updated; an unknown ID is ignored.
            TypedResource_Data curData = (TypedResource_Data)((Cache)m_cache).getCached(id);
            if (curData != null)
            {
                int nameIndex = curData.indexForName(m_type.getServer().getPropertyNames().PROJECT_NAME);
                if (!curData.get(nameIndex).Equals(name))
                {
                    // When the cached name differs, a copy carrying the new name replaces the
                    // cached data instead of the cached object being changed in place. An equal
                    // name writes nothing.
                    TypedResource_Data newData = (TypedResource_Data)curData.copy();
                    newData.put(nameIndex, name);
                    ((Cache)m_cache).set(newData);
                }
            }
        }
        
        [JavaFlags(4)]
        protected internal virtual void addProject(int id, String name)
        {
            // The reference is always appended, with no duplicate check. The project's own data
            // seeds the cache only when nothing is cached for that ID, so existing cached data
            // wins.
            Project project = newProject(id, name);
            m_refs.addElement(project);
            if (((Cache)m_cache).getCached(id) == null)
            {
                TypedResource_Data data = ((TypedResource)project).getData();
                ((Cache)m_cache).set(data);
            }
        }
        
        [JavaFlags(4)]
        protected internal virtual void addProject(Project project)
        {
            // Same rule as the overload that takes an ID and a name, applied to a Project built
            // elsewhere.
            m_refs.addElement(project);
            if (((Cache)m_cache).getCached(project.getID()) == null)
            {
                TypedResource_Data data = ((TypedResource)project).getData();
                ((Cache)m_cache).set(data);
            }
        }
        
        [JavaFlags(4)]
        protected internal virtual Project newProject(int id, String name)
        {
            return new Project(m_server, name, id);
        }
        
        [JavaFlags(4)]
        protected internal virtual void populateProperties()
        {
            // Populating properties is the same as refreshing them, including the skip when the
            // stamp is newer than the cache.
            refreshProperties();
        }
        
        [JavaFlags(4)]
        protected internal virtual bool isRefreshPropertiesRequired()
        {
            Project_Cache cache = getCache();
            lock (cache)
            {
                // Without MPX a refresh is always reported, whatever the timestamps.
                if (!((Cache)cache).isMPXAvailable())
                {
                    return true;
                }
                long lastModified = ((Cache)cache).getLastModified();
                // For example, a stamp of 500 against a last change of 400 gives false, while a
                // last change of 600, or an equal 500, asks the cache about these references.
                if (m_timestampProperties > lastModified)
                {
                    return false;
                }
                return ((Cache)cache).isRefreshRequired(getRefs());
            }
        }
        
        [JavaFlags(4)]
        protected internal virtual void refreshProperties()
        {
            lock (m_cache)
            {
                bool isMPXAvailable = ((Cache)m_cache).isMPXAvailable();
                java.util.Vector dirtyRefs = new java.util.Vector();
                // Skips only when MPX is available and the stamp is strictly newer than the
                // cache's last change; without MPX every call refreshes.
                if (isMPXAvailable && m_timestampProperties > ((Cache)m_cache).getLastModified())
                {
                    return;
                }
                // The cache refresh receives a copy of the references, not m_refs itself.
                copyInto(getRefs(), dirtyRefs);
                m_cache.refresh(m_server, dirtyRefs);
                // The stamp is advanced only with MPX; without MPX the old stamp stays, which has
                // no effect because every call refreshes then.
                if (isMPXAvailable)
                {
                    long timestamp = ((CacheManager)m_server.getServerCacheManager()).getTimestamp();
                    m_timestampProperties = timestamp;
                }
            }
        }

        [JavaFlags(8)]
        internal static void copyInto(java.util.Vector source, java.util.Vector dest)
        {
            java.util.Enumeration e = source.elements();
            while (e.hasMoreElements())
            {
                dest.addElement(e.nextElement());
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private void INIT()
        {
            m_server = null;
            m_type = null;
            m_cache = null;
            m_repository = null;
            // The reference vector is created empty here and kept for the object's lifetime; clear
            // empties it rather than replacing it.
            m_refs = new java.util.Vector();
            m_timestampIDs = 0L;
            m_timestampProperties = 0L;
        }
        
        [JavaFlags(32772)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(32769)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
