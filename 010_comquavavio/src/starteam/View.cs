namespace com.quavavio.starteam
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.quavavio.util;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A view of a project: a folder tree seen in one configuration (the tip, a label, a point in
    /// time or a promotion state). Its properties live in the server's view cache like a project's;
    /// its folders, labels and items are reached through the cache managers of the view and of its
    /// configuration. Views are created by Project.getViews() (one per view on the server) or by
    /// the public constructors, which make a new view that update() sends to the server.
    /// </summary>
    [JavaInterfaces("2;com/quavavio/starteam/ISecurableObject;com/quavavio/starteam/ISecurableContainer;")]
    public class View : SimpleTypedResource, ISecurableObject, ISecurableContainer
    {
        // Bits of the VIEW_FLAGS property. The server side of the protocol uses the same values.
        internal const int FLAG_VARIANT = 0x1;
        internal const int FLAG_READ_ONLY = 0x2;
        internal const int FLAG_FIXED = 0x4;
        internal const int FLAG_BRANCHED = 0x8;
        internal const int FLAG_NON_DERIVED = 0x10;
        // Bit of the VIEW_SHARE_FLAGS property.
        internal const int SHARE_FLAG_BRANCH_ON_SHARE = 0x1;
        // Container type of a view in the security commands (0 is a folder, 2 a project).
        private const int CONTAINER_VIEW = 1;

        private Project m_project;
        private string m_fullName;
        private View m_parentView;
        private View[] m_derivedViews;
        private Folder m_rootFolder;
        private ViewConfiguration m_configuration;
        private bool m_isNew;
        private bool m_isDeleted;
        private bool m_bPopulated;
        private bool m_bRetrievingProperties;
        private bool m_bBranchOnShare;
        private StatusMethod m_statusMethodOverride;
        private java.util.Hashtable m_itemsByType;
        private Label_CacheRefCollection m_labels;
        private Label_CacheRefCollection m_activeLabels;
        private PromotionModel m_promotionModel;
        private FolderEvent_Marshaler m_folderEventMarshaler;
        private FolderTreeEvent_Marshaler m_folderTreeEventMarshaler;
        private LabelEvent_Marshaler m_labelEventMarshaler;
        private java.util.Hashtable m_itemEventMarshalers;
        private java.util.Hashtable m_itemListEventMarshalers;
        private java.util.Hashtable m_itemIDEventMarshalers;
        private java.util.Hashtable m_notificationEventMarshalers;
        // Creation-only settings, sent by update() when the view is new.
        private Folder m_newRootFolder;
        private ViewConfiguration m_baseConfiguration;
        private bool m_bIsFixed;

        /// <summary>
        /// A view known by its cached data, as the view cache makes them.
        /// </summary>
        internal View(Server server, Project project, TypedResource_Data data) : base(getType(server), data)
        {
            this.initFields();
            this.m_server = server;
            this.m_project = project;
        }

        /// <summary>
        /// A view known by ID, name and description, as the project's view list makes them.
        /// </summary>
        internal View(Server server, Project project, int id, string name, string description) : base(getType(server), newData(server))
        {
            this.initFields();
            this.m_server = server;
            this.m_project = project;
            PropertyNames names = server.getPropertyNames();
            this.getCacheData().putByName(names.OBJECT_ID, new java.lang.Integer(id));
            this.getCacheData().putByName(names.VIEW_NAME, name);
            this.getCacheData().putByName(names.VIEW_DESCRIPTION, description);
            this.getCacheData().putByName(names.VIEW_PROJECT_ID, new java.lang.Integer(project.getID()));
        }

        /// <summary>
        /// A new view under the given parent. update() creates it on the server.
        /// </summary>
        /// <param name="parent">the view it derives from</param>
        /// <param name="bIsVariantView">true for a branching view, false for a reference view</param>
        /// <param name="bIsROView">true for a read-only view</param>
        /// <param name="rootFolder">its root folder, which must be a folder of the parent</param>
        /// <param name="baseConfig">the configuration of the parent it starts from; null for the tip</param>
        /// <param name="bIsBranched">for a branching view, true to branch every item at once</param>
        public View(View parent, bool bIsVariantView, bool bIsROView, string name, string description, Folder rootFolder, string defaultWorkingFolder, ViewConfiguration baseConfig, bool bIsBranched) : base(getType(parent.getServer()), newData(parent.getServer()))
        {
            this.initFields();
            this.m_server = parent.getServer();
            this.m_project = parent.getProject();
            this.m_parentView = parent;
            this.m_isNew = true;
            this.m_newRootFolder = rootFolder != null ? rootFolder : parent.getRootFolder();
            this.m_baseConfiguration = baseConfig != null ? baseConfig : ViewConfiguration.createTip();
            this.m_bIsFixed = baseConfig != null && !baseConfig.isTip();
            int flags = (bIsVariantView ? FLAG_VARIANT : 0) | (bIsROView ? FLAG_READ_ONLY : 0) | (this.m_bIsFixed ? FLAG_FIXED : 0) | (bIsBranched ? FLAG_BRANCHED : 0);
            PropertyNames names = this.getPropertyNames();
            this.getCacheData().putByName(names.OBJECT_ID, new java.lang.Integer(-1));
            this.getCacheData().putByName(names.VIEW_FLAGS, new java.lang.Integer(flags));
            this.getCacheData().putByName(names.VIEW_PROJECT_ID, new java.lang.Integer(this.m_project.getID()));
            this.getCacheData().putByName(names.VIEW_PARENT_VIEW_ID, new java.lang.Integer(parent.getID()));
            this.setName(name);
            this.setDescription(description);
            this.setDefaultPath(defaultWorkingFolder);
        }

        /// <summary>
        /// A new reference view of the whole parent, at the parent's tip.
        /// </summary>
        public View(View parent, string name, string description, string defaultWorkingFolder) : this(parent, false, false, name, description, null, defaultWorkingFolder, null, false)
        {
        }

        /// <summary>
        /// The same view seen in another configuration; it is read-only unless the configuration
        /// is the tip.
        /// </summary>
        public View(View view, ViewConfiguration configuration) : base(getType(view.getServer()), (TypedResource_Data) null)
        {
            this.initFields();
            view.copyViewInto(this);
            this.m_configuration = configuration;
            this.m_rootFolder = null;
            this.m_itemsByType = new java.util.Hashtable();
        }

        private void initFields()
        {
            this.m_project = null;
            this.m_fullName = null;
            this.m_parentView = null;
            this.m_derivedViews = null;
            this.m_rootFolder = null;
            this.m_configuration = ViewConfiguration.createTip();
            this.m_isNew = false;
            this.m_isDeleted = false;
            this.m_bPopulated = false;
            this.m_bRetrievingProperties = false;
            this.m_bBranchOnShare = false;
            this.m_statusMethodOverride = StatusMethod.DEFAULT;
            this.m_itemsByType = new java.util.Hashtable();
            this.m_itemEventMarshalers = new java.util.Hashtable();
            this.m_itemListEventMarshalers = new java.util.Hashtable();
            this.m_itemIDEventMarshalers = new java.util.Hashtable();
            this.m_notificationEventMarshalers = new java.util.Hashtable();
            this.m_newRootFolder = null;
            this.m_baseConfiguration = null;
            this.m_bIsFixed = false;
        }

        //----------------------------------------------------------------------
        // Identity and properties

        public override int getID()
        {
            object id = this.getData().getByName(this.getPropertyNames().OBJECT_ID);
            return id == null ? -1 : ((java.lang.Integer) id).intValue();
        }

        /// <returns> the view's ID; the same as getID() </returns>
        public virtual int getViewID()
        {
            return this.getID();
        }

        /// <summary>
        /// The ID that security checks and view sessions use: -1 when the user may not see the
        /// view, which the server reports by leaving its name out of the view list.
        /// </summary>
        internal virtual int getIdForAccessCheck()
        {
            return this.getHaveAccessRights() ? this.getID() : -1;
        }

        /// <returns> false when the server listed the view without granting access to it </returns>
        public virtual bool getHaveAccessRights()
        {
            object name = this.getData().getByName(this.getPropertyNames().VIEW_NAME);
            return name != null;
        }

        public override object get(string propertyName)
        {
            if (!this.hasValue(propertyName) && !this.m_isNew)
            {
                this.retrieveProperties();
            }
            return base.get(propertyName);
        }

        public override string getName()
        {
            return (string) this.getData().getByName(this.getPropertyNames().VIEW_NAME);
        }

        public virtual void setName(string name)
        {
            this.put(this.getPropertyNames().VIEW_NAME, name);
        }

        public virtual string getDescription()
        {
            return this.getString(this.getPropertyNames().VIEW_DESCRIPTION);
        }

        public virtual void setDescription(string description)
        {
            this.put(this.getPropertyNames().VIEW_DESCRIPTION, description);
        }

        /// <returns> the view's path from the project's root view, e.g. "Main/Dev" </returns>
        public virtual string getFullName()
        {
            return this.m_fullName != null ? this.m_fullName : this.getName();
        }

        internal virtual void setFullName(string fullName)
        {
            this.m_fullName = fullName;
        }

        /// <returns> the default working folder of the view </returns>
        public virtual string getDefaultPath()
        {
            return this.getString(this.getPropertyNames().VIEW_WORKING_FOLDER);
        }

        public virtual void setDefaultPath(string path)
        {
            this.put(this.getPropertyNames().VIEW_WORKING_FOLDER, path);
        }

        /// <returns> the alternate working folder, which is the root folder's alternate path </returns>
        public virtual string getAlternatePath()
        {
            return this.getRootFolder().getAlternatePathFragment();
        }

        public virtual void setAlternatePath(string path)
        {
            this.getRootFolder().setAlternatePathFragment(path);
        }

        /// <returns> the working folder the view's files go to: the alternate path if set, else
        /// the default path </returns>
        public virtual string getPath()
        {
            string path = this.getAlternatePath();
            return path != null ? path : this.getDefaultPath();
        }

        public virtual int getCreatedBy()
        {
            return this.getInt(this.getPropertyNames().CREATED_USER_ID);
        }

        public virtual OLEDate getCreatedTime()
        {
            return this.getOLEDate(this.getPropertyNames().CREATED_TIME);
        }

        private int getFlags()
        {
            object flags = this.get(this.getPropertyNames().VIEW_FLAGS);
            return flags == null ? 0 : ((java.lang.Integer) flags).intValue();
        }

        public virtual bool isReadOnly()
        {
            return (this.getFlags() & FLAG_READ_ONLY) != 0 || !this.m_configuration.isTip();
        }

        /// <returns> true for a branching (variant) view </returns>
        public virtual bool isBranch()
        {
            return !this.isRoot() && (this.getFlags() & FLAG_VARIANT) != 0;
        }

        /// <returns> true for a branching view whose items branch at once </returns>
        public virtual bool isBranchAll()
        {
            return this.isBranch() && (this.getFlags() & FLAG_BRANCHED) != 0;
        }

        /// <returns> true for a branching view whose items branch only when changed </returns>
        public virtual bool isBranchNone()
        {
            return this.isBranch() && (this.getFlags() & FLAG_BRANCHED) == 0;
        }

        /// <returns> true for a reference view, which shares its parent's items </returns>
        public virtual bool isReference()
        {
            return !this.isRoot() && (this.getFlags() & FLAG_VARIANT) == 0 && (this.getFlags() & FLAG_NON_DERIVED) == 0;
        }

        /// <returns> true for a view with no items shared from a parent </returns>
        public virtual bool isNonDerived()
        {
            return (this.getFlags() & FLAG_NON_DERIVED) != 0;
        }

        /// <returns> true for the project's root view </returns>
        public virtual bool isRoot()
        {
            object parentID = this.get(this.getPropertyNames().VIEW_PARENT_VIEW_ID);
            return this.m_parentView == null && (parentID == null || ((java.lang.Integer) parentID).intValue() <= 0);
        }

        public virtual bool isBranchOnShare()
        {
            object flags = this.get(this.getPropertyNames().VIEW_SHARE_FLAGS);
            return flags != null ? (((java.lang.Integer) flags).intValue() & SHARE_FLAG_BRANCH_ON_SHARE) != 0 : this.m_bBranchOnShare;
        }

        public virtual void setBranchOnShare(bool branchOnShare)
        {
            this.m_bBranchOnShare = branchOnShare;
            object flags = this.get(this.getPropertyNames().VIEW_SHARE_FLAGS);
            int value = flags == null ? 0 : ((java.lang.Integer) flags).intValue();
            value = branchOnShare ? (value | SHARE_FLAG_BRANCH_ON_SHARE) : (value & ~SHARE_FLAG_BRANCH_ON_SHARE);
            this.put(this.getPropertyNames().VIEW_SHARE_FLAGS, new java.lang.Integer(value));
        }

        public virtual ViewConfiguration getConfiguration()
        {
            return this.m_configuration;
        }

        /// <returns> the configuration of the parent this view was derived from </returns>
        public virtual ViewConfiguration getBaseConfiguration()
        {
            if (this.m_baseConfiguration != null)
            {
                return this.m_baseConfiguration;
            }
            PropertyNames names = this.getPropertyNames();
            object type = this.get(names.VIEW_BASECONFIG_TYPE);
            object data = this.get(names.VIEW_BASECONFIG_DATA);
            int configType = type == null ? 0 : ((java.lang.Integer) type).intValue();
            switch (configType)
            {
                case 1:
                    return ViewConfiguration.createFromTime(new OLEDate(((java.lang.Double) data).doubleValue()));
                case 3:
                    return ViewConfiguration.createFromLabel(((java.lang.Integer) data).intValue());
                case 4:
                    return ViewConfiguration.createFromPromotionState(((java.lang.Integer) data).intValue());
                default:
                    return ViewConfiguration.createTip();
            }
        }

        public virtual StatusMethod getStatusMethodOverride()
        {
            return this.m_statusMethodOverride;
        }

        public virtual void setStatusMethodOverride(StatusMethod method)
        {
            this.m_statusMethodOverride = method == null ? StatusMethod.DEFAULT : method;
        }

        public virtual FileBasedStatusManager getFileStatusManager()
        {
            return this.getServer().getFileBasedStatusManager(this);
        }

        public virtual Server getServer()
        {
            return this.m_server;
        }

        public virtual Project getProject()
        {
            return this.m_project;
        }

        public virtual View getParentView()
        {
            return this.m_parentView;
        }

        internal virtual void setParentView(View parent)
        {
            this.m_parentView = parent;
        }

        public virtual View[] getDerivedViews()
        {
            return this.m_derivedViews != null ? this.m_derivedViews : new View[0];
        }

        internal virtual void setDerivedViews(View[] views)
        {
            this.m_derivedViews = views;
        }

        public virtual bool isNew()
        {
            return this.m_isNew;
        }

        public virtual bool isDeleted()
        {
            return this.m_isDeleted;
        }

        //----------------------------------------------------------------------
        // Copies

        public virtual View copy()
        {
            return this.copy(3);
        }

        /// <summary>
        /// Bit 2 of scope makes this view load its properties first. The copy shares the cached
        /// data, the folder tree and the label collections.
        /// </summary>
        internal virtual View copy(int scope)
        {
            if ((scope & 2) != 0)
            {
                this.populate();
            }
            View view = new View(this.m_server, this.m_project, (TypedResource_Data) null);
            this.copyViewInto(view);
            return view;
        }

        private void copyViewInto(View view)
        {
            base.copyInto(view);
            view.m_server = this.m_server;
            view.m_project = this.m_project;
            view.m_fullName = this.m_fullName;
            view.m_parentView = this.m_parentView;
            view.m_derivedViews = this.m_derivedViews;
            view.m_rootFolder = this.m_rootFolder;
            view.m_configuration = this.m_configuration;
            view.m_isNew = this.m_isNew;
            view.m_isDeleted = this.m_isDeleted;
            view.m_bPopulated = this.m_bPopulated;
            view.m_bBranchOnShare = this.m_bBranchOnShare;
            view.m_statusMethodOverride = this.m_statusMethodOverride;
            view.m_itemsByType = this.m_itemsByType;
            view.m_labels = this.m_labels;
            view.m_activeLabels = this.m_activeLabels;
            view.m_promotionModel = this.m_promotionModel;
            view.m_newRootFolder = this.m_newRootFolder;
            view.m_baseConfiguration = this.m_baseConfiguration;
            view.m_bIsFixed = this.m_bIsFixed;
        }

        public virtual bool isEqualTo(View view)
        {
            if (view == null)
            {
                return false;
            }
            this.populate();
            view.populate();
            return this.getData().isEqualTo(view.getData()) && this.m_configuration.Equals(view.m_configuration);
        }

        /// <summary>
        /// Two views are equal when they are the same view of the same server in the same
        /// configuration.
        /// </summary>
        public override bool Equals(object another)
        {
            View view = another as View;
            return view != null && (object) view.getServer() == (object) this.getServer() && view.getID() == this.getID() && view.m_configuration.Equals(this.m_configuration);
        }

        public override int GetHashCode()
        {
            return this.getID() ^ this.m_configuration.GetHashCode();
        }

        public override string ToString()
        {
            return this.getName();
        }

        //----------------------------------------------------------------------
        // Loading, saving, removing

        public virtual void populate()
        {
            if (!this.m_bPopulated && !this.m_isNew)
            {
                this.retrieveProperties();
            }
        }

        public virtual bool isRefreshRequired()
        {
            if (this.m_isNew)
            {
                return false;
            }
            if (!this.m_bPopulated)
            {
                return true;
            }
            java.util.Vector views = new java.util.Vector();
            views.addElement(this);
            return this.getCache().isRefreshRequired(views);
        }

        public virtual void refresh()
        {
            if (this.isRefreshRequired())
            {
                this.refreshCache();
            }
        }

        /// <summary>
        /// Drops the cached properties, folders and labels; they are fetched again on next use.
        /// </summary>
        public virtual void discard()
        {
            int id = this.getID();
            string name = this.getName();
            this.m_bPopulated = false;
            this.m_newData = null;
            this.getCache().discard(id);
            this.setCachedObject(null);
            PropertyNames names = this.getPropertyNames();
            this.getCacheData().putByName(names.OBJECT_ID, new java.lang.Integer(id));
            this.getCacheData().putByName(names.VIEW_NAME, name);
            this.discardFolders();
            this.discardLabels();
            this.discardActiveLabels();
        }

        /// <summary>
        /// Creates a new view on the server, or saves the changed properties of an existing one.
        /// </summary>
        public virtual void update()
        {
            if (this.m_isNew)
            {
                this.createView();
            }
            else
            {
                this.getCacheData().setDirty(true);
                this.getNewData().setDirty(true);
                View_Cmd_SetProperties.execute(this.m_server, this.m_project, this);
            }
            this.setCachedObject(this.getData());
            this.m_newData = null;
        }

        public virtual void remove()
        {
            View_Cmd_Delete.execute(this.m_server, this);
            this.m_isDeleted = true;
            this.getCache().setIDsModified();
        }

        private void createView()
        {
            View parent = this.m_parentView;
            int rootFolderID = this.m_newRootFolder != null ? this.m_newRootFolder.getItemID() : -1;
            View_Cmd_Create cmd = new View_Cmd_Create((this.getFlags() & FLAG_VARIANT) != 0, (this.getFlags() & FLAG_READ_ONLY) != 0, this.getName(), this.getDescription(), rootFolderID, this.getDefaultPath(), this.m_baseConfiguration, this.m_bIsFixed, (this.getFlags() & FLAG_BRANCHED) != 0);
            cmd.execute(this.m_server.useConnection(), this.m_server.getSession().getID(), this.m_server.getViewSession(parent).getID(), this.m_server.getComponentID(ServerComponentInfo.PROJECT));
            this.getNewData().putByName(this.getPropertyNames().OBJECT_ID, new java.lang.Integer(cmd.getID()));
            this.m_isNew = false;
            this.getCache().setIDsModified();
        }

        private void refreshCache()
        {
            java.util.Vector views = new java.util.Vector();
            views.addElement(this);
            this.getCache().refresh(this.m_project, views);
            this.m_bPopulated = true;
        }

        /// <summary>
        /// Guards itself against re-entry: getID() reads a property, and a read of a property with
        /// no value comes back here.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void retrieveProperties()
        {
            if (!this.m_bRetrievingProperties)
            {
                try
                {
                    this.m_bRetrievingProperties = true;
                    if (this.getID() != -1)
                    {
                        this.refreshCache();
                    }
                }
                finally
                {
                    this.m_bRetrievingProperties = false;
                }
            }
        }

        //----------------------------------------------------------------------
        // Caches

        private View_Cache getCache()
        {
            return this.m_server.getServerCacheManager().getViewCache(this.m_server);
        }

        internal virtual View_CacheManager getViewCacheManager()
        {
            return this.m_server.getServerCacheManager().getViewCacheManager(this);
        }

        internal virtual ViewConfiguration_CacheManager getViewConfigCacheManager()
        {
            return this.getViewCacheManager().getViewConfigCacheManager(this.m_configuration, true);
        }

        internal virtual Folder_Cache getFolderCache()
        {
            return (Folder_Cache) this.getViewConfigCacheManager().getFolderCacheManager().getItemCache();
        }

        //----------------------------------------------------------------------
        // Folders and items

        /// <returns> the root folder, with its folder tree read from the server on first use </returns>
        public virtual Folder getRootFolder()
        {
            lock (this)
            {
                if (this.m_rootFolder == null)
                {
                    this.m_rootFolder = View_Cmd_GetFolders.execute(this.m_server, this, null);
                }
                return this.m_rootFolder;
            }
        }

        internal virtual void setRootFolder(Folder folder)
        {
            lock (this)
            {
                this.m_rootFolder = folder;
                this.clearItemsForType(this.getTypeNames().FOLDER);
            }
        }

        public virtual bool isRefreshFoldersRequired()
        {
            Folder root = this.m_rootFolder;
            if (root == null)
            {
                return true;
            }
            java.util.Vector folders = new java.util.Vector();
            Folder.flattenFolderTree(root, folders, -1);
            return this.getFolderCache().isRefreshFoldersRequired(folders);
        }

        /// <summary>
        /// Reloads the folder tree when the server reports it changed.
        /// </summary>
        public virtual void refreshFolders()
        {
            if (this.isRefreshFoldersRequired())
            {
                if (this.m_rootFolder == null)
                {
                    this.getRootFolder();
                }
                else
                {
                    this.getFolderCache().refreshSubtree(this.m_rootFolder, new string[0], -1);
                }
            }
        }

        public virtual void discardFolders()
        {
            lock (this)
            {
                this.m_rootFolder = null;
                this.m_itemsByType.clear();
            }
        }

        /// <returns> the folder of this view with the given item ID, or null </returns>
        public virtual Folder findFolder(int itemID)
        {
            return (Folder) this.findItem(this.m_server.typeForName(this.getTypeNames().FOLDER), itemID);
        }

        /// <summary>
        /// Finds an item of this view among the items loaded so far: the folder tree, and the
        /// item lists of the folders that have been populated.
        /// </summary>
        /// <returns> the item, or null if no loaded item has that ID </returns>
        public virtual Item findItem(Type type, int itemID)
        {
            java.util.Hashtable items = this.getItemMap(type.getName());
            return (Item) items.get(new java.lang.Integer(itemID));
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private java.util.Hashtable getItemMap(string typeName)
        {
            java.util.Hashtable items = (java.util.Hashtable) this.m_itemsByType.get(typeName);
            if (items == null)
            {
                items = new java.util.Hashtable();
                java.util.Vector folders = new java.util.Vector();
                Folder.flattenFolderTree(this.getRootFolder(), folders, -1);
                bool isFolderType = typeName.Equals(this.getTypeNames().FOLDER);
                java.util.Enumeration e = folders.elements();
                while (e.hasMoreElements())
                {
                    Folder folder = (Folder) e.nextElement();
                    if (isFolderType)
                    {
                        items.put(new java.lang.Integer(folder.getItemID()), folder);
                    }
                    else if (folder.hasItemCollection(typeName))
                    {
                        java.util.Enumeration refs = folder.getItemCollection(typeName).getRefs().elements();
                        while (refs.hasMoreElements())
                        {
                            Item item = (Item) refs.nextElement();
                            items.put(new java.lang.Integer(item.getItemID()), item);
                        }
                    }
                }
                this.m_itemsByType.put(typeName, items);
            }
            return items;
        }

        /// <summary>
        /// Records an item added to one of this view's folders.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void mapItem(Item item)
        {
            java.util.Hashtable items = (java.util.Hashtable) this.m_itemsByType.get(item.getType().getName());
            if (items != null)
            {
                items.put(new java.lang.Integer(item.getItemID()), item);
            }
        }

        /// <summary>
        /// Forgets an item removed from one of this view's folders.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void unmapItem(Item item)
        {
            java.util.Hashtable items = (java.util.Hashtable) this.m_itemsByType.get(item.getType().getName());
            if (items != null)
            {
                items.remove(new java.lang.Integer(item.getItemID()));
            }
        }

        /// <summary>
        /// Forgets the items of a type, so that the next lookup collects the current instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void clearItemsForType(string typeName)
        {
            this.m_itemsByType.remove(typeName);
        }

        /// <returns> an item of this view known only by its ID, filled from the server </returns>
        public virtual Item getDisembodiedItem(int itemID, Type type)
        {
            Item item = this.m_server.newItem(type, this, true);
            item.setItemID(itemID);
            item.refresh();
            return item;
        }

        /// <returns> every revision of the item with the given ID, as the server lists them </returns>
        public virtual Item[] getHistoryForItemID(int itemID, Type type)
        {
            Item item = this.m_server.newItem(type, this, false);
            item.setItemID(itemID);
            com.quavavio.starteam.Query query = com.quavavio.starteam.Query.newQueryVersionsOf(item);
            java.util.Vector items = this.m_server.getItems(query);
            Item[] history = new Item[items.size()];
            items.copyInto(history);
            return history;
        }

        /// <returns> the item a link endpoint refers to in this view: the current item, or for a
        /// pinned endpoint the revision it is pinned to (null if this view has no such revision) </returns>
        public virtual Item resolveLinkEndpoint(LinkEndpoint endpoint)
        {
            return endpoint.resolve(this);
        }

        public virtual void modifyItemsFlagForUser(int[] itemIDs, Type type, bool setFlagged)
        {
            CmdSetBookmark cmd = new CmdSetBookmark(itemIDs, setFlagged);
            cmd.execute(this.m_server.useConnection(), this.m_server.getSession().getID(), this.m_server.getViewSession(this).getID(), type.getClassID());
        }

        public virtual void modifyItemsReadStatusForUser(int[] itemIDs, Type type, bool bSetAsRead)
        {
            new NotifyMethods(this).listSetRead(itemIDs, bSetAsRead, type);
        }

        public virtual bool hasNewNotificationItems(string typeName)
        {
            return new NotifyMethods(this).listAnyNewItems(this.m_server.typeForName(typeName));
        }

        /// <returns> the items of the type, anywhere in the view, that the user has not read </returns>
        public virtual NotificationItem[] getNewNotificationItems(string typeName)
        {
            Type type = this.m_server.typeForName(typeName);
            java.util.Vector result = new java.util.Vector();
            java.util.Vector folders = new java.util.Vector();
            Folder.flattenFolderTree(this.getRootFolder(), folders, -1);
            PropertyEnums enums = this.m_server.getPropertyEnums();
            java.util.Enumeration e = folders.elements();
            while (e.hasMoreElements())
            {
                Folder folder = (Folder) e.nextElement();
                Item[] items = folder.getItems(typeName);
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].getReadStatus() == enums.READ_STATUS_UNREAD)
                    {
                        result.addElement(new NotificationItem(this, type, items[i].getItemID(), items[i].getParentFolder().getItemID(), items[i].getObjectID()));
                    }
                }
            }
            NotificationItem[] list = new NotificationItem[result.size()];
            result.copyInto(list);
            return list;
        }

        //----------------------------------------------------------------------
        // Labels

        private Label_CacheRefCollection getLabelCollection()
        {
            lock (this)
            {
                if (this.m_labels == null)
                {
                    this.m_labels = new Label_CacheRefCollection(this.getViewCacheManager().getLabelCache(), new Label_Repository(this, false));
                }
                return this.m_labels;
            }
        }

        private Label_CacheRefCollection getActiveLabelCollection()
        {
            lock (this)
            {
                if (this.m_activeLabels == null)
                {
                    this.m_activeLabels = new Label_CacheRefCollection(this.getViewCacheManager().getLabelCache(), new Label_Repository(this, true));
                }
                return this.m_activeLabels;
            }
        }

        private static Label[] toLabelArray(java.util.Vector refs, bool bSkipDeleted)
        {
            java.util.Vector list = new java.util.Vector();
            java.util.Enumeration e = refs.elements();
            while (e.hasMoreElements())
            {
                Label label = (Label) e.nextElement();
                if (!bSkipDeleted || !label.isDeleted())
                {
                    list.addElement(label);
                }
            }
            Label[] labels = new Label[list.size()];
            list.copyInto(labels);
            return labels;
        }

        /// <returns> the view's labels that are not deleted </returns>
        public virtual Label[] getLabels()
        {
            Label_CacheRefCollection labels = this.getLabelCollection();
            labels.populate();
            return toLabelArray(labels.getRefs(), true);
        }

        /// <returns> every label of the view that the server still holds, including deleted ones
        /// that items are still attached to </returns>
        public virtual Label[] getActiveLabels()
        {
            Label_CacheRefCollection labels = this.getActiveLabelCollection();
            labels.populate();
            return toLabelArray(labels.getRefs(), false);
        }

        public virtual bool isRefreshLabelsRequired()
        {
            return this.m_labels == null || this.m_labels.isRefreshRequired();
        }

        public virtual bool isRefreshActiveLabelsRequired()
        {
            return this.m_activeLabels == null || this.m_activeLabels.isRefreshRequired();
        }

        public virtual void refreshLabels()
        {
            this.getLabelCollection().refresh();
        }

        public virtual void refreshActiveLabels()
        {
            this.getActiveLabelCollection().refresh();
        }

        public virtual void discardLabels()
        {
            lock (this)
            {
                if (this.m_labels != null)
                {
                    this.m_labels.discard();
                }
                this.m_labels = null;
            }
        }

        public virtual void discardActiveLabels()
        {
            lock (this)
            {
                if (this.m_activeLabels != null)
                {
                    this.m_activeLabels.discard();
                }
                this.m_activeLabels = null;
            }
        }

        /// <returns> the labels of any view of this project, read from the server </returns>
        public virtual Label[] fetchAllLabelsFromView(int projectID, int viewID)
        {
            return new LabelMethods(this).getLabels(projectID, viewID, -1, true, true, false);
        }

        /// <returns> this view's labels, read from the server </returns>
        public virtual Label[] fetchAllLabels()
        {
            return this.fetchAllLabelsFromView(this.m_project.getID(), this.getID());
        }

        /// <summary>
        /// Adds a label just created on the server to the view's label lists.
        /// </summary>
        internal virtual void registerLabel(Label label)
        {
            lock (this)
            {
                if (this.m_labels != null)
                {
                    this.m_labels.add(label);
                }
                if (this.m_activeLabels != null)
                {
                    this.m_activeLabels.add(label);
                }
            }
        }

        /// <summary>
        /// Creates a view label: it labels the revisions of every item of the view as of the given
        /// time.
        /// </summary>
        public virtual Label createViewLabel(string name, string description, OLEDate time, bool buildLabel, bool frozen)
        {
            Label label = new Label(this, name, description, time, buildLabel, false);
            label.update();
            if (frozen)
            {
                label.setLocked(true);
                label.update();
            }
            return label;
        }

        /// <summary>
        /// Creates a revision label, which starts with no item attached.
        /// </summary>
        public virtual Label createRevisionLabel(string name, string description, bool frozen)
        {
            Label label = new Label(this, name, description);
            label.update();
            if (frozen)
            {
                label.setLocked(true);
                label.update();
            }
            return label;
        }

        /// <summary>
        /// Creates a view label with the same attachments as the source label.
        /// </summary>
        public virtual Label cloneViewLabel(Label source, string name, string description, bool buildLabel, bool frozen)
        {
            Label label = new Label(this, name, description, source);
            label.setBuildLabel(buildLabel);
            label.update();
            if (frozen)
            {
                label.setLocked(true);
                label.update();
            }
            return label;
        }

        /// <summary>
        /// Creates a revision label with the same attachments as the source label.
        /// </summary>
        public virtual Label cloneRevisionLabel(Label source, string name, string description, bool frozen)
        {
            Label label = new Label(this, name, description, source);
            label.update();
            if (frozen)
            {
                label.setLocked(true);
                label.update();
            }
            return label;
        }

        //----------------------------------------------------------------------
        // Promotion

        public virtual PromotionModel getPromotionModel()
        {
            lock (this)
            {
                if (this.m_promotionModel == null)
                {
                    this.m_promotionModel = new PromotionModel(this);
                    this.refreshPromotionModel();
                }
                return this.m_promotionModel;
            }
        }

        public virtual void refreshPromotionModel()
        {
            PromotionModel model = this.m_promotionModel;
            if (model == null)
            {
                this.getPromotionModel();
                return;
            }
            CmdRefreshPromotionModel cmd = new CmdRefreshPromotionModel(model);
            cmd.execute(this.m_server.useConnection(), this.m_server.getSession().getID(), this.m_server.getViewSession(this).getID(), this.m_server.getComponentID(ServerComponentInfo.PROJECT));
        }

        //----------------------------------------------------------------------
        // Security

        public virtual ISecurableContainer getParentContainer()
        {
            return this.m_project;
        }

        public virtual AclEntry[] getACL()
        {
            return SecurityAccess.getContainerACL(this.m_server, this, CONTAINER_VIEW, -1);
        }

        public virtual void setACL(AclEntry[] acl)
        {
            SecurityAccess.setContainerACL(this.m_server, this, CONTAINER_VIEW, -1, acl);
        }

        public virtual AclEntry[] getContainerLevelACL(string typeName)
        {
            return SecurityAccess.getContainerLevelACL(this.m_server, this, CONTAINER_VIEW, -1, typeName);
        }

        public virtual void setContainerLevelACL(AclEntry[] acl, string typeName)
        {
            SecurityAccess.setContainerLevelACL(this.m_server, this, CONTAINER_VIEW, -1, typeName, acl);
        }

        public virtual bool hasPermission(int permissions)
        {
            return SecurityAccess.objectAccessTest(this.m_server, this, this.getType().getClassID(), this.getID(), permissions);
        }

        public virtual bool hasPermission(int permissions, string typeName)
        {
            return SecurityAccess.containerAccessTest(this.m_server, this, CONTAINER_VIEW, -1, typeName, permissions);
        }

        public virtual int getOwner()
        {
            return SecurityAccess.getObjectOwner(this.m_server, this, this.getType().getClassID(), this.getID());
        }

        public virtual void acquireOwnership()
        {
            SecurityAccess.acquireObjectOwnership(this.m_server, this, this.getType().getClassID(), this.getID());
        }

        //----------------------------------------------------------------------
        // Events

        public virtual void addViewListener(ViewListener listener)
        {
            this.m_project.getViewEventMarshaler().addListener(listener, this);
        }

        public virtual void removeViewListener(ViewListener listener)
        {
            this.m_project.getViewEventMarshaler().removeListener(listener, this);
        }

        internal virtual FolderEvent_Marshaler getFolderEventMarshaler()
        {
            lock (this)
            {
                if (this.m_folderEventMarshaler == null)
                {
                    this.m_folderEventMarshaler = new FolderEvent_Marshaler(this);
                }
                return this.m_folderEventMarshaler;
            }
        }

        internal virtual FolderTreeEvent_Marshaler getFolderTreeEventMarshaler()
        {
            lock (this)
            {
                if (this.m_folderTreeEventMarshaler == null)
                {
                    this.m_folderTreeEventMarshaler = new FolderTreeEvent_Marshaler(this);
                }
                return this.m_folderTreeEventMarshaler;
            }
        }

        internal virtual LabelEvent_Marshaler getLabelEventMarshaler()
        {
            lock (this)
            {
                if (this.m_labelEventMarshaler == null)
                {
                    this.m_labelEventMarshaler = new LabelEvent_Marshaler(this);
                }
                return this.m_labelEventMarshaler;
            }
        }

        internal virtual ItemEvent_Marshaler getItemEventMarshaler(Type type)
        {
            lock (this)
            {
                ItemEvent_Marshaler marshaler = (ItemEvent_Marshaler) this.m_itemEventMarshalers.get(type.getName());
                if (marshaler == null)
                {
                    marshaler = new ItemEvent_Marshaler(this, type);
                    this.m_itemEventMarshalers.put(type.getName(), marshaler);
                }
                return marshaler;
            }
        }

        /// <summary>
        /// The marshaler of item-list events of a type in this view, made on first use; the item
        /// marshalers of the type listen to it.
        /// </summary>
        internal virtual ItemListEvent_Marshaler getItemListEventMarshaler(Type type)
        {
            lock (this)
            {
                ItemListEvent_Marshaler marshaler = (ItemListEvent_Marshaler) this.m_itemListEventMarshalers.get(type.getName());
                if (marshaler == null)
                {
                    marshaler = new ItemListEvent_Marshaler(this, type);
                    this.m_itemListEventMarshalers.put(type.getName(), marshaler);
                }
                return marshaler;
            }
        }

        /// <summary>
        /// The marshaler of item-ID events of a type in this view, made on first use.
        /// </summary>
        internal virtual ItemIDEvent_Marshaler getItemIDEventMarshaler(Type type)
        {
            lock (this)
            {
                ItemIDEvent_Marshaler marshaler = (ItemIDEvent_Marshaler) this.m_itemIDEventMarshalers.get(type.getName());
                if (marshaler == null)
                {
                    marshaler = new ItemIDEvent_Marshaler(this, type);
                    this.m_itemIDEventMarshalers.put(type.getName(), marshaler);
                }
                return marshaler;
            }
        }

        /// <summary>
        /// The marshaler of notification events of a type in this view, made on first use.
        /// </summary>
        internal virtual NotificationEvent_Marshaler getNotificationEventMarshaler(Type type)
        {
            lock (this)
            {
                NotificationEvent_Marshaler marshaler = (NotificationEvent_Marshaler) this.m_notificationEventMarshalers.get(type.getName());
                if (marshaler == null)
                {
                    marshaler = new NotificationEvent_Marshaler(this, type);
                    this.m_notificationEventMarshalers.put(type.getName(), marshaler);
                }
                return marshaler;
            }
        }

        /// <summary>Listens to folder events in the whole view.</summary>
        public virtual void addFolderListener(IFolderListener listener)
        {
            this.addFolderListener(listener, (FolderEventScope) null);
        }

        public virtual void removeFolderListener(IFolderListener listener)
        {
            this.removeFolderListener(listener, (FolderEventScope) null);
        }

        /// <summary>Listens to item events of a type in the whole view.</summary>
        public virtual void addItemListener(IItemListener listener, Type type)
        {
            this.addItemListener(listener, type, null, (ItemEventScope) null);
        }

        public virtual void addItemListener(IItemListener listener, Type type, string[] propertyNames)
        {
            this.addItemListener(listener, type, propertyNames, (ItemEventScope) null);
        }

        public virtual void removeItemListener(IItemListener listener, Type type)
        {
            this.removeItemListener(listener, type, (ItemEventScope) null);
        }

        // An IFolderListener is a FolderListener or a FolderTreeListener, an IItemListener an
        // ItemListener, ItemListListener, ItemIDListener or NotificationListener; each goes to the
        // marshaler of its kind.
        internal virtual void addFolderListener(IFolderListener listener, FolderEventScope scope)
        {
            if (listener is FolderTreeListener)
            {
                this.addFolderTreeListener((FolderTreeListener) listener, scope);
                return;
            }
            this.getFolderEventMarshaler().addListener((FolderListener) listener, scope);
        }

        internal virtual void removeFolderListener(IFolderListener listener, FolderEventScope scope)
        {
            if (listener is FolderTreeListener)
            {
                this.removeFolderTreeListener((FolderTreeListener) listener, scope);
                return;
            }
            this.getFolderEventMarshaler().removeListener((FolderListener) listener, scope);
        }

        internal virtual void addFolderTreeListener(FolderTreeListener listener, FolderEventScope scope)
        {
            this.getFolderTreeEventMarshaler().addListener(listener, scope);
        }

        internal virtual void removeFolderTreeListener(FolderTreeListener listener, FolderEventScope scope)
        {
            this.getFolderTreeEventMarshaler().removeListener(listener, scope);
        }

        internal virtual void addItemListener(IItemListener listener, Type type, ItemEventScope scope)
        {
            this.addItemListener(listener, type, null, scope);
        }

        internal virtual void addItemListener(IItemListener listener, Type type, string[] propertyNames, ItemEventScope scope)
        {
            if (listener is ItemListListener)
            {
                this.getItemListEventMarshaler(type).addListener((ItemListListener) listener, scope);
                return;
            }
            if (listener is ItemIDListener)
            {
                this.getItemIDEventMarshaler(type).addListener((ItemIDListener) listener, scope);
                return;
            }
            if (listener is NotificationListener)
            {
                this.getNotificationEventMarshaler(type).addListener((NotificationListener) listener, scope);
                return;
            }
            this.getItemEventMarshaler(type).addListener((ItemListener) listener, propertyNames, scope);
        }

        internal virtual void removeItemListener(IItemListener listener, Type type, ItemEventScope scope)
        {
            if (listener is ItemListListener)
            {
                this.getItemListEventMarshaler(type).removeListener((ItemListListener) listener, scope);
                return;
            }
            if (listener is ItemIDListener)
            {
                this.getItemIDEventMarshaler(type).removeListener(listener, scope);
                return;
            }
            if (listener is NotificationListener)
            {
                this.getNotificationEventMarshaler(type).removeListener((NotificationListener) listener, scope);
                return;
            }
            this.getItemEventMarshaler(type).removeListener((ItemListener) listener, scope);
        }

        public virtual void addLabelListener(LabelListener listener)
        {
            this.getLabelEventMarshaler().addListener(listener);
        }

        public virtual void removeLabelListener(LabelListener listener)
        {
            this.getLabelEventMarshaler().removeListener(listener);
        }

        //----------------------------------------------------------------------

        private static Type getType(Server server)
        {
            return server.typeForName(server.getTypeNames().VIEW);
        }

        private static TypedResource_Data newData(Server server)
        {
            return new TypedResource_Data(getType(server).getData());
        }
    }
}
