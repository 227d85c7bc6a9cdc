/*
 * Represents a server-side project as a typed property set whose values are fetched lazily from
 * the server's project cache and written back with server commands. A project built with one of
 * the two public creating constructors starts as new. While it is new, put() stores every value
 * and also buffers those that the create command does not carry. update() then creates the
 * project, replays the buffered values as a property update, and grafts the local folder tree onto
 * the default view. Security and ownership calls go through an accessible view: the first view
 * whose getIdForAccessCheck() is not -1, found either by findAccessibleView() or as a side effect
 * of getViews().
 */
namespace com.quavavio.starteam
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.quavavio.util;
    using java.lang;
    using java.util;
    using System;
    using System.Runtime.CompilerServices;
    [JavaInterfaces("2;com/quavavio/starteam/ISecurableObject;com/quavavio/starteam/ISecurableContainer;")]
    public class Project : SimpleTypedResource, ISecurableObject, ISecurableContainer
    {
        /// <summary>
        /// Values put while the project is new whose names are not in isSetOnProjectCreate().
        /// update() replays them after creation and then clears them, and discard() drops them.
        /// </summary>
        private java.util.Hashtable m_unsavedNewProjectProperties;
        /// <summary>
        /// Created on first use by getViewEventMarshaler().
        /// </summary>
        private ViewEvent_Marshaler m_viewEventMarshaler;
        /// <summary>
        /// Set true only by refreshCache(), and reset by discard(); populate() skips the server
        /// round trip while it is true.
        /// </summary>
        private bool m_bPopulated;
        /// <summary>
        /// Set by discard() so that get() refetches even values that are still present; a
        /// successful refresh in retrieveProperties() clears it.
        /// </summary>
        private bool m_bDiscarded;
        private View m_accessibleView;
        /// <summary>
        /// -1 means no view session has been looked up yet.
        /// </summary>
        private int m_viewSessionID;
        /// <summary>
        /// copy() carries this field over, but createProject() reads the description from the
        /// property map through getDescription().
        /// </summary>
        private string m_description;
        private bool m_bUseMail;
        /// <summary>
        /// True only after the two public creating constructors. setID() with a real ID,
        /// createProject() and update() clear it.
        /// </summary>
        private bool m_isNew;
        private bool m_isDeleted;
        /// <summary>
        /// This field and the four that follow, with m_rootDirectory, are arguments of
        /// Project_Cmd_Create and are not read anywhere else.
        /// </summary>
        private int m_nCompaction;
        private int m_nEncryption;
        private string m_rootDirectory;
        private int m_nProjectType;
        private string m_configSource1;
        private string m_configSource2;
        /// <summary>
        /// Re-entrancy guard for retrieveProperties(), which calls getID(), which can call back
        /// into retrieveProperties() through get().
        /// </summary>
        private bool m_bRetrievingProperties;
        /// <summary>
        /// Built lazily by getViewCollection(). copy() shares the same collection instead of
        /// building a new one.
        /// </summary>
        private View_CacheRefCollection m_views;
        /// <summary>
        /// Folder tree sent with the create command and then installed as the default view's root.
        /// Cleared after update() and remove().
        /// </summary>
        private Folder m_folderTree;

        /// <summary>
        /// Wraps existing property data. copy() passes null here and then fills the state with
        /// copyInto().
        /// </summary>
        internal Project(Server server, TypedResource_Data data) : base(getType(server), data)
        {
            this.initFields();
            this.m_server = server;
        }

        /// <summary>
        /// Describes an existing project by ID and name. setID() and setNameNoPopulate() write
        /// straight into the cached data, bypassing put() and any server fetch, so m_isNew stays
        /// false.
        /// </summary>
        internal Project(Server server, string name, int ID) : base(getType(server), newData(server))
        {
            this.initFields();
            this.setID(ID);
            this.setNameNoPopulate(name);
            this.m_server = server;
        }

        /// <summary>
        /// The setters are called before the fields are assigned. put() buffers nothing while
        /// m_isNew is still false, so the name and description are stored at once. Note that
        /// setMailUsed(bUseMail) sets the mail property, which createProject sends through
        /// isMailUsed().
        /// </summary>
        public Project(Server server, string name, string description, int nCompaction, int nEncryption, bool bUseMail, string rootDirectory, int projectType, string configSource1, string configSource2, Folder folderTree) : base(getType(server), newData(server))
        {
            this.initFields();
            this.m_server = server;
            this.setName(name);
            this.setDescription(description);
            this.setExpandKeywords(false);
            this.setKeywordExpansionFileExtensions("");
            this.setMailUsed(bUseMail);
            this.m_description = description;
            this.m_nCompaction = nCompaction;
            this.m_nEncryption = nEncryption;
            this.m_bUseMail = bUseMail;
            this.m_rootDirectory = rootDirectory;
            this.m_nProjectType = projectType;
            this.m_configSource1 = configSource1;
            this.m_configSource2 = configSource2;
            this.m_folderTree = folderTree;
            this.m_isNew = true;
        }

        /// <summary>
        /// Compaction, encryption, project type and both config sources keep the initFields()
        /// defaults (0 and ""). The root folder is a fresh Folder that carries the project's name.
        /// </summary>
        public Project(Server server, string name, string rootDirectory) : base(getType(server), newData(server))
        {
            this.initFields();
            this.m_server = server;
            this.setName(name);
            this.setDescription("");
            this.setExpandKeywords(false);
            this.setKeywordExpansionFileExtensions("");
            this.setMailUsed(false);
            this.m_rootDirectory = rootDirectory;
            this.m_folderTree = new Folder(server);
            this.m_folderTree.setName(name);
            this.m_isNew = true;
        }

        /// <summary>
        /// Runs first in every constructor, because put() reads m_isNew and the unsaved-properties
        /// table.
        /// </summary>
        private void initFields()
        {
            this.m_viewEventMarshaler = null;
            this.m_bPopulated = false;
            this.m_bDiscarded = false;
            this.m_accessibleView = null;
            this.m_viewSessionID = -1;
            this.m_description = "";
            this.m_bUseMail = false;
            this.m_isNew = false;
            this.m_isDeleted = false;
            this.m_nCompaction = 0;
            this.m_nEncryption = 0;
            this.m_rootDirectory = "";
            this.m_nProjectType = 0;
            this.m_configSource1 = "";
            this.m_configSource2 = "";
            this.m_unsavedNewProjectProperties = new java.util.Hashtable();
            this.m_bRetrievingProperties = false;
            this.m_views = null;
        }

        /// <summary>
        /// The marshaler belongs to the server (see getProjectEventMarshaler()), so this project is
        /// passed along with the listener.
        /// </summary>
        public virtual void addProjectListener(ProjectListener listener)
        {
            this.getProjectEventMarshaler().addListener(listener, this);
        }

        public virtual void removeProjectListener(ProjectListener listener)
        {
            this.getProjectEventMarshaler().removeListener(listener, this);
        }

        public virtual void addViewListener(ViewListener listener)
        {
            this.getViewEventMarshaler().addListener(listener, null);
        }

        public virtual void removeViewListener(ViewListener listener)
        {
            this.getViewEventMarshaler().removeListener(listener, (View) null);
        }

        /// <summary>
        /// Uses double-checked locking: an unlocked test on the fast path, then a second test under
        /// lock(this) so that two racing threads create only one marshaler.
        /// </summary>
        internal virtual ViewEvent_Marshaler getViewEventMarshaler()
        {
            if (this.m_viewEventMarshaler == null)
            {
                lock (this)
                {
                    if (this.m_viewEventMarshaler == null)
                    {
                        this.m_viewEventMarshaler = new ViewEvent_Marshaler(this);
                    }
                }
            }
            return this.m_viewEventMarshaler;
        }

        public virtual Project copy()
        {
            return this.copy(3);
        }

        /// <summary>
        /// Bit 2 of scope forces populate() before copying, so copy() with scope 3 copies fully
        /// fetched values, while a scope of 1 copies whatever is already loaded. The view, the
        /// folder tree and the view collection are shared by reference. m_isDeleted is not copied,
        /// so a copy of a removed project reports isDeleted() as false.
        /// </summary>
        internal virtual Project copy(int scope)
        {
            if ((scope & 2) != 0)
            {
                this.populate();
            }
            Project project = new Project(this.m_server, (TypedResource_Data) null);
            base.copyInto(project);
            project.m_bPopulated = this.m_bPopulated;
            project.m_bDiscarded = this.m_bDiscarded;
            project.m_accessibleView = this.m_accessibleView;
            project.m_viewSessionID = this.m_viewSessionID;
            project.m_description = this.m_description;
            project.m_bUseMail = this.m_bUseMail;
            project.m_isNew = this.m_isNew;
            project.m_nCompaction = this.m_nCompaction;
            project.m_nEncryption = this.m_nEncryption;
            project.m_rootDirectory = this.m_rootDirectory;
            project.m_nProjectType = this.m_nProjectType;
            project.m_configSource1 = this.m_configSource1;
            project.m_configSource2 = this.m_configSource2;
            project.m_folderTree = this.m_folderTree;
            project.m_views = this.m_views;
            // The copy gets its own table, so later puts on either object do not change the
            // other's buffer; the buffered values themselves are shared.
            if (this.m_unsavedNewProjectProperties != null)
            {
                project.m_unsavedNewProjectProperties = new java.util.Hashtable();
                java.util.Enumeration keys = this.m_unsavedNewProjectProperties.keys();
                while (keys.hasMoreElements())
                {
                    object key = keys.nextElement();
                    object value = this.m_unsavedNewProjectProperties.get(key);
                    project.m_unsavedNewProjectProperties.put(key, value);
                }
            }
            return project;
        }

        /// <summary>
        /// Populates both sides first and compares their full property data. Equals(), by contrast,
        /// looks only at the server and the name.
        /// </summary>
        public virtual bool isEqualTo(Project project)
        {
            if (project == null)
            {
                return false;
            }
            this.populate();
            project.populate();
            return this.getData().isEqualTo(project.getData());
        }

        /// <summary>
        /// A missing property, or any property after discard(), triggers a refresh before the base
        /// lookup.
        /// </summary>
        public override object get(string propertyName)
        {
            if (!this.hasValue(propertyName) || this.m_bDiscarded)
            {
                this.retrieveProperties();
            }
            return base.get(propertyName);
        }

        /// <summary>
        /// The value is always stored locally. For example, setRequireLockForCheckin(true) on a new
        /// project is also buffered, whereas setName() is not buffered because the name travels
        /// with the create command.
        /// </summary>
        public override object put(string propertyName, object value)
        {
            if (this.m_isNew && !this.isSetOnProjectCreate(propertyName))
            {
                this.m_unsavedNewProjectProperties.put(propertyName, value);
            }
            return base.put(propertyName, value);
        }

        /// <summary>
        /// Routes through put() so that buffering for new projects also applies here. An unknown
        /// property ID throws NoSuchPropertyException.
        /// </summary>
        public override object putByPropertyID(int propertyID, object value)
        {
            Property property = this.getType().propertyForPID(propertyID);
            if (property == null)
            {
                throw new NoSuchPropertyException(this.getType().getName(), propertyID);
            }
            return this.put(property.getName(), value);
        }

        /// <summary>
        /// Equal when the servers are equal and the names match exactly, including case. IDs are
        /// not compared.
        /// </summary>
        public override bool Equals(object another)
        {
            bool result = false;
            if (another is Project)
            {
                Project project = (Project) another;
                result = this.getServer().Equals(project.getServer()) && string.Equals(this.getName(), project.getName());
            }
            return result;
        }

        public override int GetHashCode()
        {
            // Built from the same two parts that Equals() compares.
            return this.getServer().GetHashCode() + StringImpl.hashCode(this.getName());
        }

        /// <summary>
        /// The ID and name are read before the cached object is cleared, then written back with
        /// setID() and setNameNoPopulate(). This lets the next get() see m_bDiscarded and refetch
        /// by ID.
        /// </summary>
        public virtual void discard()
        {
            int id = this.getID();
            string name = this.getName();
            this.m_bPopulated = false;
            this.m_bDiscarded = true;
            this.m_newData = null;
            this.getCache().discard(id);
            this.setCachedObject(null);
            this.setID(id);
            this.setNameNoPopulate(name);
            this.m_unsavedNewProjectProperties.clear();
        }

        /// <summary>
        /// For a new project the steps run in order: create, replay the buffered values, send them
        /// with updateProject(), then clear the buffer. An existing project only sends its changes.
        /// </summary>
        public virtual void update()
        {
            if (this.isNew())
            {
                this.createProject();
                // With an empty buffer no second server call is made after creation.
                if (!this.m_unsavedNewProjectProperties.isEmpty())
                {
                    java.util.Enumeration keys = this.m_unsavedNewProjectProperties.keys();
                    while (keys.hasMoreElements())
                    {
                        string key = (string) keys.nextElement();
                        // createProject() has already cleared m_isNew, so this put() stores the
                        // value without adding it back to the table being enumerated.
                        this.put(key, this.m_unsavedNewProjectProperties.get(key));
                    }
                    this.updateProject();
                    this.m_unsavedNewProjectProperties.clear();
                }
            }
            else
            {
                this.updateProject();
            }
            // The folder tree is dropped here because createProject() has installed it as the
            // default view's root.
            this.setCachedObject(this.getData());
            this.m_newData = null;
            this.m_folderTree = null;
            this.m_isNew = false;
        }

        public virtual AclEntry[] getACL()
        {
            // All container-level ACL calls go through the accessible view, so they need at least
            // one view that passes the access check.
            return SecurityAccess.getContainerACL(this.getServer(), this.getAccessibleView(), 2, -1);
        }

        public virtual void setACL(AclEntry[] acl)
        {
            SecurityAccess.setContainerACL(this.getServer(), this.getAccessibleView(), 2, -1, acl);
        }

        internal virtual View getAccessibleView()
        {
            // Remains null when no view passes the access check, and in that case every call
            // repeats the server query.
            if (this.m_accessibleView == null)
            {
                this.findAccessibleView();
            }
            return this.m_accessibleView;
        }

        internal virtual int getViewSessionID()
        {
            // If no accessible view is found, the ID stays -1 and every call repeats the lookup.
            if (this.m_viewSessionID == -1)
            {
                this.findAccessibleView();
            }
            return this.m_viewSessionID;
        }

        internal virtual void setViewSessionID(int connectID)
        {
            this.m_viewSessionID = connectID;
        }

        /// <summary>
        /// Refreshes the shared view collection, keeps only views whose getIdForAccessCheck() is
        /// not -1, and returns v.copy(1) of each. A first pass collects the matching views so the
        /// array can be sized exactly.
        /// </summary>
        public virtual View[] getAccessibleViews()
        {
            View_CacheRefCollection viewCollection = this.getViewCollection();
            viewCollection.refreshViews();
            Vector refs = viewCollection.getRefs();
            Vector newVec = new Vector();
            java.util.Enumeration enumeration = refs.elements();
            while (enumeration.hasMoreElements())
            {
                View v = (View) enumeration.nextElement();
                if (v.getIdForAccessCheck() != -1)
                {
                    newVec.addElement(v);
                }
            }
            int nVec = newVec.size();
            View[] list = new View[nVec];
            int j = 0;
            java.util.Enumeration enumeration2 = newVec.elements();
            while (enumeration2.hasMoreElements())
            {
                View v = (View) enumeration2.nextElement();
                list[j++] = v.copy(1);
            }
            return list;
        }

        public virtual string getConfigSource1()
        {
            return this.getString(this.getPropertyNames().PROJECT_CONFIGSOURCE1);
        }

        public virtual string getConfigSource2()
        {
            return this.getString(this.getPropertyNames().PROJECT_CONFIGSOURCE2);
        }

        public virtual int getCreatedBy()
        {
            return this.getInt(this.getPropertyNames().CREATED_USER_ID);
        }

        public virtual OLEDate getCreatedTime()
        {
            return this.getOLEDate(this.getPropertyNames().CREATED_TIME);
        }

        /// <summary>
        /// Takes the first entry in the order getViews() returns. An empty list is reported through
        /// Assert.internalError.
        /// </summary>
        public virtual View getDefaultView()
        {
            View[] views = this.getViews();
            if (views.Length <= 0)
            {
                Assert.internalError("Project.getDefaultView(), views.length=" + views.Length);
            }
            return views[0];
        }

        public virtual string getDescription()
        {
            return this.getString(this.getPropertyNames().PROJECT_DESCRIPTION);
        }

        public virtual void setDescription(string description)
        {
            this.put(this.getPropertyNames().PROJECT_DESCRIPTION, description);
        }

        /// <summary>
        /// Flags are stored as Integer 1 or 0, and any value other than 1 reads as false. The
        /// setters below follow the same convention.
        /// </summary>
        public virtual bool isExpandKeywords()
        {
            return this.getInt(this.getPropertyNames().PROJECT_USE_KEYWORDS) == 1;
        }

        public virtual void setExpandKeywords(bool bExpand)
        {
            this.put(this.getPropertyNames().PROJECT_USE_KEYWORDS, new java.lang.Integer(bExpand ? 1 : 0));
        }

        public virtual bool isRequireLockForCheckin()
        {
            return this.getInt(this.getPropertyNames().PROJECT_REQUIRE_LOCK_FOR_CHECKIN) == 1;
        }

        public virtual void setRequireLockForCheckin(bool bRequireLock)
        {
            this.put(this.getPropertyNames().PROJECT_REQUIRE_LOCK_FOR_CHECKIN, new java.lang.Integer(bRequireLock ? 1 : 0));
        }

        public virtual bool isForceCheckinReason()
        {
            return this.getInt(this.getPropertyNames().PROJECT_FORCE_CHECKIN_REASON) == 1;
        }

        public virtual void setForceCheckinReason(bool bForceComment)
        {
            this.put(this.getPropertyNames().PROJECT_FORCE_CHECKIN_REASON, new java.lang.Integer(bForceComment ? 1 : 0));
        }

        /// <summary>
        /// Goes through get(), so reading the ID after discard() triggers a refresh.
        /// </summary>
        public override int getID()
        {
            return ((java.lang.Integer) this.get(this.getPropertyNames().OBJECT_ID)).intValue();
        }

        public virtual string getKeywordExpansionFileExtensions()
        {
            return this.getString(this.getPropertyNames().PROJECT_KEYWORD_EXTENSIONS);
        }

        public virtual void setKeywordExpansionFileExtensions(string fileExtensions)
        {
            this.put(this.getPropertyNames().PROJECT_KEYWORD_EXTENSIONS, fileExtensions);
        }

        public virtual bool isMailUsed()
        {
            return this.getInt(this.getPropertyNames().PROJECT_MAIL) == 1;
        }

        public override string getName()
        {
            return this.getString(this.getPropertyNames().PROJECT_NAME);
        }

        public virtual void setName(string name)
        {
            this.put(this.getPropertyNames().PROJECT_NAME, name);
        }

        /// <summary>
        /// A project is a top-level securable container with no parent.
        /// </summary>
        public virtual ISecurableContainer getParentContainer()
        {
            return null;
        }

        public virtual int getProjectType()
        {
            return this.getInt(this.getPropertyNames().PROJECT_TYPE);
        }

        internal virtual ProjectEvent_Marshaler getProjectEventMarshaler()
        {
            return this.getServer().getProjectEventMarshaler();
        }

        public virtual AclEntry[] getContainerLevelACL(string typeName)
        {
            return SecurityAccess.getContainerLevelACL(this.getServer(), this.getAccessibleView(), 2, -1, typeName);
        }

        public virtual void setContainerLevelACL(AclEntry[] acl, string typeName)
        {
            SecurityAccess.setContainerLevelACL(this.getServer(), this.getAccessibleView(), 2, -1, typeName, acl);
        }

        public virtual Server getServer()
        {
            return this.m_server;
        }

        /// <summary>
        /// Besides returning copies of all views, this records the first view that passes the
        /// access check as m_accessibleView, but it leaves m_viewSessionID unchanged.
        /// createProject() calls it so that getDefaultView() has data to work with.
        /// </summary>
        public virtual View[] getViews()
        {
            View_CacheRefCollection viewCollection = this.getViewCollection();
            viewCollection.refreshViews();
            Vector refs = viewCollection.getRefs();
            View[] list = new View[refs.size()];
            int j = 0;
            java.util.Enumeration enumeration = refs.elements();
            while (enumeration.hasMoreElements())
            {
                View v = (View) enumeration.nextElement();
                list[j++] = v.copy(1);
            }
            j = 0;
            while (j < list.Length)
            {
                View view = list[j];
                if (view.getIdForAccessCheck() != -1)
                {
                    this.m_accessibleView = view;
                    break;
                }
                j++;
            }
            return list;
        }

        /// <summary>
        /// Object-level security calls identify the project by its type's class ID and its own ID.
        /// </summary>
        public virtual void acquireOwnership()
        {
            SecurityAccess.acquireObjectOwnership(this.m_server, this.getAccessibleView(), this.getType().getClassID(), this.getID());
        }

        /// <summary>
        /// Fetches at most once until discard() resets m_bPopulated.
        /// </summary>
        public virtual void populate()
        {
            if (!this.m_bPopulated)
            {
                this.retrieveProperties();
            }
        }

        /// <summary>
        /// A new project has nothing on the server to compare against, and an unpopulated one
        /// always needs a fetch. Otherwise the cache decides, given a one-element list holding this
        /// project.
        /// </summary>
        public virtual bool isRefreshRequired()
        {
            if (this.isNew())
            {
                return false;
            }
            if (!this.m_bPopulated)
            {
                return true;
            }
            Vector projects = new Vector();
            projects.addElement(this);
            return this.getCache().isRefreshRequired(projects);
        }

        public virtual void refresh()
        {
            if (this.isRefreshRequired())
            {
                this.refreshCache();
            }
        }

        /// <summary>
        /// Sends the delete through the accessible view's session, then marks the project deleted
        /// and flags the project cache with setIDsModified().
        /// </summary>
        public virtual void @remove()
        {
            Project_Cmd_Delete cmd = new Project_Cmd_Delete();
            Server server = this.getServer();
            cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(this.getAccessibleView()).getID(), 0);
            this.markDeleted();
            this.m_folderTree = null;
            this.getCache().setIDsModified();
        }

        public virtual int getOwner()
        {
            return SecurityAccess.getObjectOwner(this.m_server, this.getAccessibleView(), this.getType().getClassID(), this.getID());
        }

        internal virtual void markDeleted()
        {
            this.m_isDeleted = true;
        }

        public virtual bool isDeleted()
        {
            return this.m_isDeleted;
        }

        public virtual bool isNew()
        {
            return this.m_isNew;
        }

        public override string ToString()
        {
            StringBuffer buffer = new StringBuffer(200);
            string lineSeparator = java.lang.System.getProperty("line.separator");
            buffer.append("Project name: ");
            buffer.append(this.getName());
            buffer.append(", ID: ");
            buffer.append(this.getID());
            buffer.append(", keyword expansion=");
            buffer.append(this.isExpandKeywords());
            buffer.append(lineSeparator + "description: ");
            buffer.append(this.getDescription());
            return buffer.ToString();
        }

        public virtual bool hasPermission(int permissions)
        {
            return SecurityAccess.objectAccessTest(this.getServer(), this.getAccessibleView(), this.getType().getClassID(), this.getID(), permissions);
        }

        /// <summary>
        /// Unlike the overload above, this tests container-level access for the named item type.
        /// </summary>
        public virtual bool hasPermission(int permissions, string typeName)
        {
            return SecurityAccess.containerAccessTest(this.getServer(), this.getAccessibleView(), 2, -1, typeName, permissions);
        }

        /// <summary>
        /// Lazily creates the collection that getViews() and getAccessibleViews() refresh and read.
        /// </summary>
        private View_CacheRefCollection getViewCollection()
        {
            if (this.m_views == null)
            {
                this.m_views = new View_CacheRefCollection(this);
            }
            return this.m_views;
        }

        /// <summary>
        /// Queries the server into a private collection rather than m_views. The first view that
        /// passes the access check wins, and a view session is opened for it to record its ID. When
        /// no view qualifies, both fields stay as they were.
        /// </summary>
        private void findAccessibleView()
        {
            View view = null;
            View_CacheRefCollection views = new View_CacheRefCollection(this);
            Project_Cmd_GetViews.execute(this.m_server, this, views, false);
            java.util.Enumeration enumeration = views.getRefs().elements();
            while (enumeration.hasMoreElements())
            {
                view = (View) enumeration.nextElement();
                if (view.getIdForAccessCheck() != -1)
                {
                    this.m_accessibleView = view;
                    this.setViewSessionID(this.m_server.getViewSession(view).getID());
                    break;
                }
            }
        }

        /// <summary>
        /// Names are compared ignoring case against the eight properties that Project_Cmd_Create
        /// carries.
        /// </summary>
        private bool isSetOnProjectCreate(string propertyName)
        {
            PropertyNames names = this.getPropertyNames();
            return StringImpl.equalsIgnoreCase(propertyName, names.PROJECT_NAME)
                || StringImpl.equalsIgnoreCase(propertyName, names.PROJECT_DESCRIPTION)
                || StringImpl.equalsIgnoreCase(propertyName, names.PROJECT_COMPACTION)
                || StringImpl.equalsIgnoreCase(propertyName, names.PROJECT_ENCRYPTION)
                || StringImpl.equalsIgnoreCase(propertyName, names.PROJECT_MAIL)
                || StringImpl.equalsIgnoreCase(propertyName, names.PROJECT_TYPE)
                || StringImpl.equalsIgnoreCase(propertyName, names.PROJECT_CONFIGSOURCE1)
                || StringImpl.equalsIgnoreCase(propertyName, names.PROJECT_CONFIGSOURCE2);
        }

        /// <summary>
        /// Both the cached data and the pending data are marked dirty before the properties are
        /// sent. completeUpdate() then makes the pending data the committed copy.
        /// </summary>
        private void updateProject()
        {
            this.getCacheData().setDirty(true);
            this.getNewData().setDirty(true);
            Project_Cmd_SetProperties.execute(this.m_server, this, this.getAccessibleView());
            this.completeUpdate();
        }

        /// <summary>
        /// The order matters. completeUpdate() commits the pending data before setID() writes the
        /// new ID into it. m_isNew is cleared so that later puts are not buffered. getViews() loads
        /// the views before fixupFoldersAndView() asks for the default one.
        /// </summary>
        private void createProject()
        {
            Project_Cmd_Create cmd = new Project_Cmd_Create(this.m_server.getSession().getID(), this.getName(), -1, ViewConfiguration.createTip(), this.getDescription(), this.m_nCompaction, this.m_nEncryption, this.isMailUsed(), this.m_rootDirectory, this.m_nProjectType, this.m_configSource1, this.m_configSource2, this.m_folderTree);
            cmd.execute(this.m_server.useConnection(), this.m_server.getSession().getID(), -1, 0);
            this.completeUpdate();
            this.setID(cmd.getProjectID());
            this.getServer().cacheNewProject(this);
            this.m_isNew = false;
            this.getViews();
            this.fixupFoldersAndView();
        }

        /// <summary>
        /// Promotes the pending edits to the cached object and discards the pending set.
        /// </summary>
        private void completeUpdate()
        {
            this.setCachedObject(this.getNewData());
            this.m_newData = null;
        }

        /// <summary>
        /// The server creates its own root folder tree. Its item IDs are copied onto the local
        /// tree, which then replaces it as the view's root. Every folder is pointed at the view,
        /// and the root takes m_rootDirectory as its default path fragment.
        /// </summary>
        private void fixupFoldersAndView()
        {
            View view = this.getDefaultView();
            Folder rootFolder = view.getRootFolder();
            this.copyVMIDs(rootFolder, this.m_folderTree);
            view.setRootFolder(this.m_folderTree);
            this.setViewInFolders(view, this.m_folderTree);
            view.getRootFolder().setDefaultPathFragment(this.m_rootDirectory);
        }

        /// <summary>
        /// Walks the tree depth-first, so every descendant ends up with the same view.
        /// </summary>
        private void setViewInFolders(View view, Folder folder)
        {
            folder.setView(view);
            Folder[] subFolders = folder.getSubFolders();
            for (int i = 0; i < subFolders.Length; i++)
            {
                this.setViewInFolders(view, subFolders[i]);
            }
        }

        /// <summary>
        /// Matches children by name, so both trees must have the same shape. For example, a server
        /// root with children "src" and "doc" needs local children with those exact names. A
        /// missing name, or local children under a server leaf, is reported through
        /// Assert.internalError. If two local siblings share a name, only the later one is matched.
        /// </summary>
        private void copyVMIDs(Folder from, Folder to)
        {
            to.setItemID(from.getItemID());
            Folder[] fromKids = from.getSubFolders();
            Folder[] toKids = to.getSubFolders();
            if (fromKids.Length == 0)
            {
                if (toKids.Length != 0)
                {
                    Assert.internalError("Project.copyVMIDs(), toKids.length=" + toKids.Length);
                }
                return;
            }
            java.util.Hashtable toKidsByName = new java.util.Hashtable(100, 0.1f);
            Folder toChild = null;
            Folder fromChild = null;
            for (int i = 0; i < toKids.Length; i++)
            {
                toChild = toKids[i];
                toKidsByName.put(toChild.getName(), toChild);
            }
            for (int i = 0; i < fromKids.Length; i++)
            {
                fromChild = fromKids[i];
                toChild = (Folder) toKidsByName.get(fromChild.getName());
                if (toChild == null)
                {
                    Assert.internalError("Project.copyVMIDs(), toChild=null");
                }
                this.copyVMIDs(fromChild, toChild);
            }
        }

        /// <summary>
        /// m_bPopulated is set only after the cache refresh returns, so a refresh that throws
        /// leaves the project unpopulated.
        /// </summary>
        private void refreshCache()
        {
            Vector projects = new Vector();
            projects.addElement(this);
            this.getCache().refresh(this.m_server, projects);
            this.m_bPopulated = true;
        }

        /// <summary>
        /// Synchronized on this project. For example, after discard() the getID() call below goes
        /// through get(), which sees m_bDiscarded and calls back in; the guard makes that inner
        /// call return at once. New projects, and projects whose ID is -1, are never fetched.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void retrieveProperties()
        {
            if (!this.m_bRetrievingProperties)
            {
                try
                {
                    this.m_bRetrievingProperties = true;
                    if (this.getID() != -1 && !this.m_isNew)
                    {
                        this.refreshCache();
                        this.m_bDiscarded = false;
                    }
                }
                finally
                {
                    this.m_bRetrievingProperties = false;
                }
            }
        }

        /// <summary>
        /// Writes straight into the cached data, bypassing put(). Any ID other than -1 marks the
        /// project as existing.
        /// </summary>
        private void setID(int id)
        {
            this.getCacheData().putByName(this.getPropertyNames().OBJECT_ID, new java.lang.Integer(id));
            if (id != -1)
            {
                this.m_isNew = false;
            }
        }

        /// <summary>
        /// Bypasses put() so that naming a known project neither buffers the value nor triggers a
        /// fetch.
        /// </summary>
        private void setNameNoPopulate(string name)
        {
            this.getCacheData().putByName(this.getPropertyNames().PROJECT_NAME, name);
        }

        private void setMailUsed(bool use)
        {
            this.put(this.getPropertyNames().PROJECT_MAIL, new java.lang.Integer(use ? 1 : 0));
        }

        private Project_Cache getCache()
        {
            return this.m_server.getServerCacheManager().getProjectCache(this.m_server);
        }

        private static Type getType(Server server)
        {
            return server.typeForName(server.getTypeNames().PROJECT);
        }

        /// <summary>
        /// Each project gets fresh data built from its type's template data.
        /// </summary>
        private static TypedResource_Data newData(Server server)
        {
            return new TypedResource_Data(getType(server).getData());
        }
    }
}
