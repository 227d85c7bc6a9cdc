/*
 * Lets .NET callers drive a Java view object from com.quavavio.starteam through the View wrapper,
 * which keeps that object in m_impl and hands the same object to its base class. Each forwarding
 * member converts its wrapper arguments to Java types by cast, calls the matching lowercase method
 * on m_impl, and turns any returned object into its .NET wrapper with that type's Wrap. Java
 * throwables from methods, properties and listener registration are caught and rethrown through
 * Wrapper.Wrap. The nested event sources store a Type and optional property names, then reach back
 * through Parent to register or remove Java listeners on the wrapped view.
 */
namespace Elrevia.StarTeam
{
using System;
using System.ComponentModel;
using Elrevia.StarTeam.Util.JSharp;

    /// <summary>
    /// Wraps a com.quavavio.starteam.View and forwards every member to it. Each forwarding call
    /// catches java.lang.Throwable and rethrows it through Wrapper.Wrap, so callers see the
    /// exception Wrapper.Wrap returns instead of a raw Java throwable.
    /// </summary>
    public class View : SimpleTypedResource, ISecurableObject, ISecurable, ISecurableContainer
    {

        /// <summary>
        /// Lets a View be passed wherever the Java view type is expected; the explicit
        /// (com.quavavio.starteam.View) casts in the constructors, in IsEqualTo and in every nested
        /// event source go through this operator. A null wrapper yields null, so a missing parent
        /// view reaches the Java constructor as null rather than raising NullReferenceException
        /// here.
        /// </summary>
        public static implicit operator com.quavavio.starteam.View(View arg)
        {
            return ((arg == null)? null : arg.m_impl);
        }

        //----------------------------------------------------------------------
        // Data
        //----------------------------------------------------------------------
        private com.quavavio.starteam.View m_impl = null;

        //----------------------------------------------------------------------
        // Initialization
        //----------------------------------------------------------------------
        public View(com.quavavio.starteam.View impl) : base(impl)
        {
            // m_impl is written only here, and the base constructor receives the same object, so
            // this class and SimpleTypedResource work on one wrapped instance. No null test is
            // made here; Wrap is the member that maps a null impl to a null result. Callers of
            // this constructor must pass a non-null impl, because every forwarding member
            // dereferences m_impl without a check.
            m_impl = impl;
        }

        /// <summary>
        /// Gives null for a null impl and otherwise a new wrapper, so two calls on the same Java
        /// view return two distinct View objects. Reference equality between wrappers therefore
        /// says nothing about the views they wrap; IsEqualTo compares the wrapped views. Copy and
        /// ParentView use this method to map Java results back to wrappers.
        /// </summary>
        public static View Wrap(com.quavavio.starteam.View impl)
        {
            return ((impl == null)? null : new View(impl));
        }

        /// <summary>
        /// Builds a new Java view from the converted arguments and chains to the wrapping
        /// constructor, so m_impl and the base share that object. Wrapper arguments become Java
        /// objects by cast before the call, and a null parent passes through as null by the
        /// operator above. Unlike the forwarding members, these three constructors have no
        /// Throwable catch, so Wrapper.Wrap is not applied to anything thrown while the Java view
        /// is built.
        /// </summary>
        public View(View parent, bool bIsVariantView, bool bIsROView, String name, String description, Folder rootFolder, String defaultWorkingFolder, ViewConfiguration baseConfig, bool bIsBranched)
            : this(new com.quavavio.starteam.View((com.quavavio.starteam.View)parent, bIsVariantView, bIsROView, name, description, (com.quavavio.starteam.Folder)rootFolder, defaultWorkingFolder, (com.quavavio.starteam.ViewConfiguration)baseConfig, bIsBranched))
        {
        }

        /// <summary>
        /// Shorter form that passes only parent, name, description and default working folder; the
        /// variant, read-only, root folder, base configuration and branch arguments of the
        /// nine-argument form are not given here.
        /// </summary>
        public View(View parent, String name, String description, String defaultWorkingFolder)
            : this(new com.quavavio.starteam.View((com.quavavio.starteam.View)parent, name, description, defaultWorkingFolder))
        {
        }

        /// <summary>
        /// Builds a Java view from an existing view and a ViewConfiguration, both converted by
        /// cast, then wraps it the same way as the other constructors.
        /// </summary>
        public View(View view, ViewConfiguration configuration)
            : this(new com.quavavio.starteam.View((com.quavavio.starteam.View)view, (com.quavavio.starteam.ViewConfiguration)configuration))
        {
        }

        //----------------------------------------------------------------------
        // Event sources

        public ItemIDEventSource NewItemIDEventSource(Type type, String[] propertyNames)
        {
            // Each factory returns a fresh source bound to this View, and nothing reaches the
            // wrapped view until a listener is added through that source. The Type is converted to
            // the Java type now and stored. The propertyNames array is stored by reference, not
            // copied, so its contents when a listener is added are what the wrapped view receives.
            return new MyItemIDEventSource(this, (com.quavavio.starteam.Type)type, propertyNames);
        }

        public ItemEventSource NewItemEventSource(Type type, String[] propertyNames)
        {
            // Same pattern as the item-ID factory, for item listeners; the stored property names
            // go to addItemListener on add, while removal sends only the type.
            return new MyItemEventSource(this, (com.quavavio.starteam.Type)type, propertyNames);
        }

        public ItemListEventSource NewItemListEventSource(Type type, String[] propertyNames)
        {
            // Same pattern for item-list listeners, again keeping the type and the property names
            // until a listener is added.
            return new MyItemListEventSource(this, (com.quavavio.starteam.Type)type, propertyNames);
        }

        public NotificationEventSource NewNotificationEventSource(Type type, String[] propertyNames)
        {
            // Same pattern for notification listeners, which also register through addItemListener
            // on the wrapped view.
            return new MyNotificationEventSource(this, (com.quavavio.starteam.Type)type, propertyNames);
        }

        public ItemIDEventSource NewItemIDEventSource(Type type)
        {
            // The one-argument factories build the variants whose add call sends no property
            // names, so the two-argument addItemListener overload on the wrapped view is used
            // instead of the three-argument one.
            return new MyItemIDEventSource1(this, (com.quavavio.starteam.Type)type);
        }

        public ItemEventSource NewItemEventSource(Type type)
        {
            // No property names are stored; registration passes only the converted Type alongside
            // the listener.
            return new MyItemEventSource1(this, (com.quavavio.starteam.Type)type);
        }

        public ItemListEventSource NewItemListEventSource(Type type)
        {
            // Item-list variant without property names; add and remove both send just the listener
            // and the type.
            return new MyItemListEventSource1(this, (com.quavavio.starteam.Type)type);
        }

        public NotificationEventSource NewNotificationEventSource(Type type)
        {
            // Notification variant without property names, following the same two-argument add and
            // remove calls.
            return new MyNotificationEventSource1(this, (com.quavavio.starteam.Type)type);
        }

        public FolderEventSource NewFolderEventSource()
        {
            // Folder, folder-tree, label and view sources store no type or property names and call
            // listener methods that take only the listener.
            return new MyFolderEventSource(this);
        }

        public FolderTreeEventSource NewFolderTreeEventSource()
        {
            // Folder-tree listeners go through addFolderListener, the same method name the folder
            // source uses; the static FolderTreeListener type of the argument picks the Java
            // overload.
            return new MyFolderTreeEventSource(this);
        }

        public LabelEventSource NewLabelEventSource()
        {
            // The label source registers through addLabelListener and removes through
            // removeLabelListener on the wrapped view.
            return new MyLabelEventSource(this);
        }

        public ViewEventSource NewViewEventSource()
        {
            // The view source registers through addViewListener and removes through
            // removeViewListener on the wrapped view.
            return new MyViewEventSource(this);
        }

        //----------------------------------------------------------------------
        // Methods
        //----------------------------------------------------------------------
        public virtual bool HasPermission(int permissions, String typeName)
        {
            try
            {
                // Every forwarding member below has this shape: the Java call sits in a try, and a
                // caught java.lang.Throwable is replaced by the object Wrapper.Wrap returns and
                // thrown from here. permissions and typeName pass unchanged; this overload adds
                // the type name that the one-argument HasPermission omits.
                return m_impl.hasPermission(permissions, typeName);
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        /// <summary>
        /// The ACL is converted to a com.quavavio.starteam.AclEntry array before it reaches the
        /// wrapped call. The typeName names which item type's container-level ACL is set.
        /// </summary>
        public virtual void SetContainerLevelACL(ACL acl, String typeName)
        {
            try
            {
                m_impl.setContainerLevelACL((com.quavavio.starteam.AclEntry[])acl, typeName);
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual ACL GetContainerLevelACL(String typeName)
        {
            try
            {
                // The result goes through ACL.Wrap, giving the same wrapper type that
                // SetContainerLevelACL accepts, so a value read here can be passed back with the
                // same typeName.
                return Elrevia.StarTeam.ACL.Wrap(m_impl.getContainerLevelACL(typeName));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual bool HasPermission(int permissions)
        {
            try
            {
                // Sends the same permissions value as the two-argument overload, without a type
                // name.
                return m_impl.hasPermission(permissions);
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void AcquireOwnership()
        {
            try
            {
                // Nothing is returned, so the caller sees the outcome only as a normal return or
                // as the exception built by Wrapper.Wrap.
                m_impl.acquireOwnership();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual NotificationItemCollection GetNewNotificationItems(String typeName)
        {
            try
            {
                // The Java collection is rewrapped on every call and nothing is cached in this
                // class, so each call reaches the wrapped view again.
                return NotificationItemCollection.Wrap(m_impl.getNewNotificationItems(typeName));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual bool HasNewNotificationItems(String typeName)
        {
            try
            {
                // Takes the same typeName as GetNewNotificationItems and is read through on every
                // call.
                return m_impl.hasNewNotificationItems(typeName);
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual ItemCollection GetHistoryForItemID(int itemID, Type type)
        {
            try
            {
                // The item type is converted by cast and itemID is passed as given, with no range
                // check on this side.
                return ItemCollection.Wrap(m_impl.getHistoryForItemID(itemID, (com.quavavio.starteam.Type)type));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual Item GetDisembodiedItem(int itemID, Type type)
        {
            try
            {
                // The lookup is done entirely by the wrapped view for this ID and type; this side
                // only wraps the answer through Item.Wrap.
                return Elrevia.StarTeam.Item.Wrap(m_impl.getDisembodiedItem(itemID, (com.quavavio.starteam.Type)type));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void ModifyItemsFlagForUser(int[] itemIDs, Type type, bool setFlagged)
        {
            try
            {
                // The itemIDs array itself goes to the Java call, and the single Type given
                // applies to every ID in it.
                m_impl.modifyItemsFlagForUser(itemIDs, (com.quavavio.starteam.Type)type, setFlagged);
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void ModifyItemsReadStatusForUser(int[] itemIDs, Type type, bool bSetAsRead)
        {
            try
            {
                // bSetAsRead passes unchanged; the array and type follow the same rules as
                // ModifyItemsFlagForUser.
                m_impl.modifyItemsReadStatusForUser(itemIDs, (com.quavavio.starteam.Type)type, bSetAsRead);
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual Item ResolveLinkEndpoint(LinkEndpoint endpoint)
        {
            try
            {
                // The endpoint is converted to the Java LinkEndpoint by cast, and the resolved
                // item comes back through Item.Wrap.
                return Elrevia.StarTeam.Item.Wrap(m_impl.resolveLinkEndpoint((com.quavavio.starteam.LinkEndpoint)endpoint));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void DiscardFolders()
        {
            try
            {
                // The discard and refresh methods take no arguments and keep no state in this
                // class, so nothing here has to be reset after calling them.
                m_impl.discardFolders();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void RefreshFolders()
        {
            try
            {
                // Forwards directly; IsRefreshFoldersRequired reads its flag from the same wrapped
                // view.
                m_impl.refreshFolders();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void RefreshPromotionModel()
        {
            try
            {
                // Forwards directly; PromotionModel reads from the same wrapped view afterwards.
                m_impl.refreshPromotionModel();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void RefreshLabels()
        {
            try
            {
                // Forwards directly; IsRefreshLabelsRequired reads its flag from the same wrapped
                // view.
                m_impl.refreshLabels();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void DiscardLabels()
        {
            try
            {
                // Forwards directly with no arguments, mirroring RefreshLabels.
                m_impl.discardLabels();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void Update()
        {
            try
            {
                // The setters below write straight to m_impl, so there is no pending local state;
                // Update works on whatever the wrapped view holds when it is called.
                m_impl.update();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void Discard()
        {
            try
            {
                // Forwards directly; this wrapper keeps m_impl afterwards and can still forward
                // further calls.
                m_impl.discard();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void Remove()
        {
            try
            {
                // After this returns, the wrapper still holds m_impl; nothing here clears it or
                // marks it removed, so IsDeleted reports the wrapped view's own state.
                m_impl.remove();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual Item FindItem(Type type, int itemID)
        {
            try
            {
                // The type comes first here, unlike GetHistoryForItemID and GetDisembodiedItem,
                // which take the ID first.
                return Elrevia.StarTeam.Item.Wrap(m_impl.findItem((com.quavavio.starteam.Type)type, itemID));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual Folder FindFolder(int itemID)
        {
            try
            {
                // Folder lookup needs only the ID, and the result comes back through Folder.Wrap.
                return Folder.Wrap(m_impl.findFolder(itemID));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual Label CloneRevisionLabel(Label source, String name, String description, bool frozen)
        {
            try
            {
                // The source label is converted by cast; name, description and frozen pass
                // unchanged and the new label is wrapped through Label.Wrap.
                return Label.Wrap(m_impl.cloneRevisionLabel((com.quavavio.starteam.Label)source, name, description, frozen));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual Label CloneViewLabel(Label source, String name, String description, bool buildLabel, bool frozen)
        {
            try
            {
                // Takes the same arguments as CloneRevisionLabel plus the buildLabel flag, which
                // is passed through before frozen.
                return Label.Wrap(m_impl.cloneViewLabel((com.quavavio.starteam.Label)source, name, description, buildLabel, frozen));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual Label CreateRevisionLabel(String name, String description, bool frozen)
        {
            try
            {
                // Unlike CreateViewLabel, no time and no buildLabel flag are passed.
                return Label.Wrap(m_impl.createRevisionLabel(name, description, frozen));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual Label CreateViewLabel(String name, String description, DateTime time, bool buildLabel, bool frozen)
        {
            try
            {
                // The .NET DateTime is wrapped in OLEDateAdapter and then cast to the Java OLEDate
                // the call expects; CreatedTime performs the opposite conversion through the same
                // adapter.
                return Label.Wrap(m_impl.createViewLabel(name, description, (com.quavavio.util.OLEDate)new Elrevia.StarTeam.Util.OLEDateAdapter(time), buildLabel, frozen));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual LabelCollection FetchAllLabelsFromView(int projectID, int viewID)
        {
            try
            {
                // projectID and viewID are passed as given and are not replaced by this view's own
                // ViewID, so labels of another view can be fetched through this one.
                return LabelCollection.Wrap(m_impl.fetchAllLabelsFromView(projectID, viewID));
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual LabelCollection FetchAllLabels()
        {
            try
            {
                // Takes no IDs, unlike FetchAllLabelsFromView, and wraps the result through
                // LabelCollection.Wrap.
                return LabelCollection.Wrap(m_impl.fetchAllLabels());
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void RefreshActiveLabels()
        {
            try
            {
                // Forwards directly; IsRefreshActiveLabelsRequired reads its flag from the same
                // wrapped view.
                m_impl.refreshActiveLabels();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void DiscardActiveLabels()
        {
            try
            {
                // Forwards directly with no arguments, mirroring RefreshActiveLabels.
                m_impl.discardActiveLabels();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual bool IsEqualTo(View view)
        {
            try
            {
                // Compares the wrapped views rather than the wrappers, which matters because Wrap
                // creates a new wrapper per call. A null argument reaches the Java call as null
                // through the conversion operator.
                return m_impl.isEqualTo((com.quavavio.starteam.View)view);
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual View Copy()
        {
            try
            {
                // The copy is made by the wrapped view and returned through Wrap, so a null result
                // becomes a null View and any other result gets a new wrapper.
                return Wrap(m_impl.copy());
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void Refresh()
        {
            try
            {
                // Forwards directly; IsRefreshRequired reads its flag from the same wrapped view.
                m_impl.refresh();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        public virtual void Populate()
        {
            try
            {
                // Forwards directly with no arguments and returns nothing.
                m_impl.populate();
            }
            catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
        }

        //----------------------------------------------------------------------
        // Properties
        //----------------------------------------------------------------------
        public bool IsRefreshRequired
        {
            get
            {
                try
                {
                    // Properties read through to m_impl on every access and store nothing in this
                    // class, so two reads can differ if the wrapped view changes between them.
                    return m_impl.isRefreshRequired();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsDeleted
        {
            get
            {
                try
                {
                    // Reads the wrapped view's flag; Remove on this wrapper does not set anything
                    // locally.
                    return m_impl.isDeleted();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public ISecurableContainer ParentContainer
        {
            get
            {
                try
                {
                    // A new ISecurableContainerAdapter is built on each read with no null test on
                    // what getParentContainer returns, so this getter never returns null itself,
                    // unlike the Wrap-based getters.
                    return new ISecurableContainerAdapter(m_impl.getParentContainer());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsRefreshLabelsRequired
        {
            get
            {
                try
                {
                    // Pairs with RefreshLabels and DiscardLabels, all of which act on the same
                    // wrapped view.
                    return m_impl.isRefreshLabelsRequired();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsBranchOnShare
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.isBranchOnShare();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
            set
            {
                try
                {
                    // Writes straight through to m_impl; there is no local copy to keep in step.
                    m_impl.setBranchOnShare(value);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsNonDerived
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.isNonDerived();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public int Owner
        {
            get
            {
                try
                {
                    // Returned as the raw int from the wrapped view, with no conversion to a
                    // wrapper type.
                    return m_impl.getOwner();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsBranchAll
        {
            get
            {
                try
                {
                    // Read through on every access; IsBranchNone is read from a separate getter.
                    return m_impl.isBranchAll();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public String Description
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.getDescription();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
            set
            {
                try
                {
                    // Written straight to the wrapped view.
                    m_impl.setDescription(value);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public ACL ACL
        {
            get
            {
                try
                {
                    // Wrapped through ACL.Wrap on each read, so each read yields a new wrapper.
                    return Elrevia.StarTeam.ACL.Wrap(m_impl.getACL());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
            set
            {
                try
                {
                    // Same conversion to AclEntry[] as SetContainerLevelACL, but without a type
                    // name.
                    m_impl.setACL((com.quavavio.starteam.AclEntry[])value);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public Project Project
        {
            get
            {
                try
                {
                    // Returned through Project.Wrap on each read.
                    return Elrevia.StarTeam.Project.Wrap(m_impl.getProject());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsRefreshFoldersRequired
        {
            get
            {
                try
                {
                    // Pairs with RefreshFolders and DiscardFolders on the same wrapped view.
                    return m_impl.isRefreshFoldersRequired();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public View ParentView
        {
            get
            {
                try
                {
                    // Goes through Wrap, so a null from getParentView becomes a null View rather
                    // than a wrapper.
                    return Wrap(m_impl.getParentView());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public LabelCollection ActiveLabels
        {
            get
            {
                try
                {
                    // Reads a different Java getter from Labels; each read builds a new
                    // LabelCollection wrapper.
                    return LabelCollection.Wrap(m_impl.getActiveLabels());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public int ViewID
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.getViewID();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public String FullName
        {
            get
            {
                try
                {
                    // Read through on every access; Name and Path come from separate getters.
                    return m_impl.getFullName();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsBranch
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.isBranch();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public LabelCollection Labels
        {
            get
            {
                try
                {
                    // Each read calls getLabels again and builds a new LabelCollection wrapper.
                    return LabelCollection.Wrap(m_impl.getLabels());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public ViewConfiguration BaseConfiguration
        {
            get
            {
                try
                {
                    // Reads a different Java getter from Configuration; each read builds a new
                    // ViewConfiguration wrapper.
                    return ViewConfiguration.Wrap(m_impl.getBaseConfiguration());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsReadOnly
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.isReadOnly();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public FileBasedStatusManager FileStatusManager
        {
            get
            {
                try
                {
                    // Returned through FileBasedStatusManager.Wrap on each read.
                    return FileBasedStatusManager.Wrap(m_impl.getFileStatusManager());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public PromotionModel PromotionModel
        {
            get
            {
                try
                {
                    // Read through on every access; RefreshPromotionModel acts on the same wrapped
                    // view.
                    return Elrevia.StarTeam.PromotionModel.Wrap(m_impl.getPromotionModel());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public String AlternatePath
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.getAlternatePath();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
            set
            {
                try
                {
                    // Written straight to the wrapped view.
                    m_impl.setAlternatePath(value);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public Server Server
        {
            get
            {
                try
                {
                    // Returned through Server.Wrap on each read.
                    return Elrevia.StarTeam.Server.Wrap(m_impl.getServer());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool HaveAccessRights
        {
            get
            {
                try
                {
                    // Maps to getHaveAccessRights, a getter rather than an is-prefixed method on
                    // the wrapped view.
                    return m_impl.getHaveAccessRights();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsReference
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.isReference();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public Folder RootFolder
        {
            get
            {
                try
                {
                    // Returned through Folder.Wrap on each read.
                    return Folder.Wrap(m_impl.getRootFolder());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public String Path
        {
            get
            {
                try
                {
                    // Read through on every access; DefaultPath and AlternatePath come from
                    // separate getters.
                    return m_impl.getPath();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsRoot
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.isRoot();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public String Name
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.getName();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
            set
            {
                try
                {
                    // Written straight to the wrapped view.
                    m_impl.setName(value);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public ViewCollection DerivedViews
        {
            get
            {
                try
                {
                    // Returned through ViewCollection.Wrap on each read.
                    return ViewCollection.Wrap(m_impl.getDerivedViews());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public String DefaultPath
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.getDefaultPath();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
            set
            {
                try
                {
                    // Written straight to the wrapped view.
                    m_impl.setDefaultPath(value);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public StatusMethod StatusMethodOverride
        {
            get
            {
                try
                {
                    // Returned through StatusMethod.Wrap on each read.
                    return StatusMethod.Wrap(m_impl.getStatusMethodOverride());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
            set
            {
                try
                {
                    // The wrapper value is converted to the Java StatusMethod by cast before the
                    // call.
                    m_impl.setStatusMethodOverride((com.quavavio.starteam.StatusMethod)value);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public ViewConfiguration Configuration
        {
            get
            {
                try
                {
                    // Reads a different Java getter from BaseConfiguration.
                    return ViewConfiguration.Wrap(m_impl.getConfiguration());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public DateTime CreatedTime
        {
            get
            {
                try
                {
                    // The Java time goes through OLEDateAdapter and is then cast to DateTime, the
                    // opposite of the conversion in CreateViewLabel.
                    return (DateTime)new Elrevia.StarTeam.Util.OLEDateAdapter(m_impl.getCreatedTime());
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsBranchNone
        {
            get
            {
                try
                {
                    // Read through on every access.
                    return m_impl.isBranchNone();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public int CreatedBy
        {
            get
            {
                try
                {
                    // Returned as the raw int from the wrapped view, with no conversion to a
                    // wrapper type.
                    return m_impl.getCreatedBy();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        public bool IsRefreshActiveLabelsRequired
        {
            get
            {
                try
                {
                    // Pairs with RefreshActiveLabels and DiscardActiveLabels on the same wrapped
                    // view.
                    return m_impl.isRefreshActiveLabelsRequired();
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }

        /// <summary>
        /// Keeps the Type and property names captured by the two-argument NewItemIDEventSource and
        /// uses them when the base source adds or removes a Java listener; Parent comes from the
        /// base class.
        /// </summary>
        private class MyItemIDEventSource : ItemIDEventSource
        {
            private com.quavavio.starteam.Type m_type;
            private String[] m_propertyNames;

            internal MyItemIDEventSource(View parent, com.quavavio.starteam.Type type, String[] propertyNames) : base(parent)
            {
                m_type = type;
                m_propertyNames = propertyNames;
            }

            /// <summary>
            /// Parent is cast to View and then converted to the Java view by the implicit operator;
            /// that cast throws InvalidCastException if Parent is not a View.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.ItemIDListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addItemListener(L, m_type, m_propertyNames);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Only m_type accompanies the listener here; the property names are not sent on
            /// removal.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.ItemIDListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }
        /// <summary>
        /// Item-listener counterpart of MyItemIDEventSource, with the same stored type and property
        /// names.
        /// </summary>
        private class MyItemEventSource : ItemEventSource
        {
            private com.quavavio.starteam.Type m_type;
            private String[] m_propertyNames;

            internal MyItemEventSource(View parent, com.quavavio.starteam.Type type, String[] propertyNames) : base(parent)
            {
                m_type = type;
                m_propertyNames = propertyNames;
            }

            /// <summary>
            /// Sends the stored property names; their array contents are read at this call, not at
            /// construction.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.ItemListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addItemListener(L, m_type, m_propertyNames);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Removal sends the listener and type only.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.ItemListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

        }
        /// <summary>
        /// Item-list counterpart, storing the same two values.
        /// </summary>
        private class MyItemListEventSource : ItemListEventSource
        {
            private com.quavavio.starteam.Type m_type;
            private String[] m_propertyNames;

            internal MyItemListEventSource(View parent, com.quavavio.starteam.Type type, String[] propertyNames) : base(parent)
            {
                m_type = type;
                m_propertyNames = propertyNames;
            }

            /// <summary>
            /// Registers through addItemListener with the stored property names.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.ItemListListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addItemListener(L, m_type, m_propertyNames);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Removal sends the listener and type only.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.ItemListListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }
        /// <summary>
        /// Notification counterpart, storing the same two values.
        /// </summary>
        private class MyNotificationEventSource : NotificationEventSource
        {
            private com.quavavio.starteam.Type m_type;
            private String[] m_propertyNames;

            internal MyNotificationEventSource(View parent, com.quavavio.starteam.Type type, String[] propertyNames) : base(parent)
            {
                m_type = type;
                m_propertyNames = propertyNames;
            }

            /// <summary>
            /// Notification listeners also register through addItemListener, with the stored
            /// property names.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.NotificationListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addItemListener(L, m_type, m_propertyNames);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Removal sends the listener and type only.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.NotificationListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }
        /// <summary>
        /// Type-only variant made by the one-argument NewItemIDEventSource.
        /// </summary>
        private class MyItemIDEventSource1 : ItemIDEventSource
        {
            private com.quavavio.starteam.Type m_type;

            internal MyItemIDEventSource1(View parent, com.quavavio.starteam.Type type) : base(parent)
            {
                m_type = type;
            }

            /// <summary>
            /// Uses the two-argument addItemListener overload, so no property names reach the
            /// wrapped view.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.ItemIDListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Same removal call as the variant with property names.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.ItemIDListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

        }
        /// <summary>
        /// Type-only item-listener variant.
        /// </summary>
        private class MyItemEventSource1 : ItemEventSource
        {
            private com.quavavio.starteam.Type m_type;

            internal MyItemEventSource1(View parent, com.quavavio.starteam.Type type) : base(parent)
            {
                m_type = type;
            }

            /// <summary>
            /// Registers with the listener and type only.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.ItemListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Removal sends the listener and type only.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.ItemListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

        }
        /// <summary>
        /// Type-only item-list variant.
        /// </summary>
        private class MyItemListEventSource1 : ItemListEventSource
        {
            private com.quavavio.starteam.Type m_type;

            internal MyItemListEventSource1(View parent, com.quavavio.starteam.Type type) : base(parent)
            {
                m_type = type;
            }

            /// <summary>
            /// Registers with the listener and type only.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.ItemListListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Removal sends the listener and type only.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.ItemListListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }
        /// <summary>
        /// Type-only notification variant.
        /// </summary>
        private class MyNotificationEventSource1 : NotificationEventSource
        {
            private com.quavavio.starteam.Type m_type;

            internal MyNotificationEventSource1(View parent, com.quavavio.starteam.Type type) : base(parent)
            {
                m_type = type;
            }

            /// <summary>
            /// Registers with the listener and type only.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.NotificationListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Removal sends the listener and type only.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.NotificationListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeItemListener(L, m_type);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }
        /// <summary>
        /// Stores nothing beyond what the base keeps; the listener alone is forwarded.
        /// </summary>
        private class MyFolderEventSource : FolderEventSource
        {
            internal MyFolderEventSource(View parent) : base(parent){}

            /// <summary>
            /// Parent is converted to the Java view by cast before addFolderListener is called.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.FolderListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addFolderListener(L);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Removes with the listener alone.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.FolderListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeFolderListener(L);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }
        /// <summary>
        /// Stores nothing beyond what the base keeps.
        /// </summary>
        private class MyFolderTreeEventSource : FolderTreeEventSource
        {
            internal MyFolderTreeEventSource(View parent) : base(parent){}

            /// <summary>
            /// Calls addFolderListener, the same name as MyFolderEventSource; the
            /// FolderTreeListener type of L selects the overload.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.FolderTreeListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addFolderListener(L);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Calls removeFolderListener with the FolderTreeListener, so the overload again
            /// follows the static type of L.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.FolderTreeListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeFolderListener(L);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }
        /// <summary>
        /// Stores nothing beyond what the base keeps.
        /// </summary>
        private class MyLabelEventSource : LabelEventSource
        {
            internal MyLabelEventSource(View parent) : base(parent){}

            /// <summary>
            /// Parent is converted to the Java view by cast before addLabelListener is called.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.LabelListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addLabelListener(L);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Removes with the listener alone.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.LabelListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeLabelListener(L);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }
        /// <summary>
        /// Stores nothing beyond what the base keeps.
        /// </summary>
        private class MyViewEventSource : ViewEventSource
        {
            internal MyViewEventSource(View parent) : base(parent){}

            /// <summary>
            /// Parent is converted to the Java view by cast before addViewListener is called.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.ViewListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).addViewListener(L);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }

            /// <summary>
            /// Removes with the listener alone.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.ViewListener L)
            {
                try
                {
                    ((com.quavavio.starteam.View)((View)Parent)).removeViewListener(L);
                }
                catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
            }
        }
    }
}
