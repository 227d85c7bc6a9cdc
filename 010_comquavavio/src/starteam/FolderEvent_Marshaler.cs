#pragma warning disable 1591 // Disable missing comment warnings
#pragma warning disable 1574 // Disable comment wamings since javadoc cref= doesn't resolve to properly escaped .Net metadata format.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.quavavio.starteam
{
    /// <summary>
    /// FolderEvent_Marshaler marshals MPX folder events into FolderEvents received by registered folder listeners.
    /// </summary>
    [JavaFlags(32)]
    internal partial class FolderEvent_Marshaler : MPXEventMarshalerImpl, FolderTreeListener, MPXItemEvent_Marshaler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view"></param>
        public FolderEvent_Marshaler(View view)
            : base(view.getServer())
        {
            // All fields are reset by InitBlock before the view is assigned, so the listener list
            // and folder table exist even if a later step in this constructor throws.
            FolderEvent_Marshaler _this = this;
            _this.InitBlock();
            m_view = view;
            m_source = m_view.getFolderTreeEventMarshaler();
            m_items = (Folder_Cache)(m_view.getViewConfigCacheManager().getFolderCacheManager().getItemCache());

            // optimize by creating these bits only once for use in each refresh
            Server server = m_view.getServer();

            // Only the object ID property is requested on each refresh, so a tree refresh fetches
            // the minimum needed to tell folders apart.
            string[] propertyNames = { server.getPropertyNames().OBJECT_ID };
            Type type = server.typeForName(server.getTypeNames().FOLDER);
            // The bit set is computed once here and reused by every refreshProperties call, so the
            // property-name lookup is not repeated per tree change.
            m_bits = m_items.getBitsForPropertyNames(type, propertyNames);

            // listen for destruction of our containing view so that we can clear
            // folders out of this cache as soon as the view is deleted
            m_view.addViewListener(new DeletedViewListener(this));
        }

        /// <summary>
        /// Self adding and removing listener that hooks up MyMarshaler in its c'tor and unhooks it as soon as the last of its clients does (removeListener called).
        /// </summary>
        /// <param name="listener">Callback for FolderEvents and appropriate subclasses.</param>
        /// <param name="scope">ItemScope to restrict FileEvents reported to the client listener </param>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addListener(FolderListener listener, FolderEventScope scope)
        {
            FolderEvent_Marshaler _this = this;
            m_listeners.addElement(new MyListener(this, listener, scope));

            // Only the first listener hooks this marshaler to the folder tree source and the item
            // cache, snapshots the current tree and starts the queue; later listeners just join
            // the list.
            if (m_listeners.size() == 1)
            {
                m_source.addListener(this, null);
                m_items.addMPXItemEventMarshaler(this);
                // The snapshot must be taken before events start flowing, otherwise the first
                // folderTreeChanged would have no old tree to diff against and would report every
                // folder as added.
                _this.initFolders();
                getEventQueue().start();
            }
        }

        /// <summary>
        /// Removes the registered listener and its associated ItemScope.
        /// </summary>
        /// <param name="listener">Callback for FileEvents and appropriate subclasses.</param>
        /// <param name="scope">ItemScope to restrict FileEvents reported to the client listener </param>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void removeListener(FolderListener listener, FolderEventScope scope)
        {
            // Removing from an empty list must not stop the queue or unhook the source a second
            // time.
            if (m_listeners.size() == 0)
            {
                return;
            }

            Enumeration enum_Renamed = m_listeners.elements();
            while (enum_Renamed.hasMoreElements())
            {
                MyListener l = (MyListener)enum_Renamed.nextElement();
                if (l.m_listener == listener)
                {
                    // A null scope matches only a null scope, and a non-null scope matches only
                    // through isEqualTo; x and y hold 1 when the scope is null.
                    int x = (scope == null) ? 1 : 0;
                    int y = (l.m_scope == null) ? 1 : 0;
                    if ((x == y)
                         && (scope == null || scope.isEqualTo(l.m_scope)))
                    {
                        // Only the first matching registration is removed, so a listener added
                        // twice with the same scope needs two removals.
                        m_listeners.removeElement(l);
                        break;
                    }
                }
            }

            // Unhooking happens only when the last listener leaves, mirroring the setup done for
            // the first one in addListener.
            if (m_listeners.size() == 0)
            {
                getEventQueue().stop();
                m_source.removeListener(this, null);
                m_items.removeMPXItemEventMarshaler(this);
            }
        }

        /// <summary>
        /// Remove all folder listeners and stop the event queue thread.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void removeAll()
        {
            // Without listeners the marshaler is not hooked; otherwise the list is emptied and the
            // last-listener unhook of removeListener runs here.
            if (m_listeners.size() == 0)
            {
                return;
            }
            m_listeners.setSize(0);
            getEventQueue().stop();
            m_source.removeListener(this, null);
            m_items.removeMPXItemEventMarshaler(this);
        }

        /// <summary>
        /// Fires folder created events when a new folder is added to the view.
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void rootFolderCreated(FolderTreeEvent e)
        {
            FolderEvent_Marshaler _this = this;
            // The old snapshot is cleared before the new root is reported, so the diff in
            // folderTreeChanged sees no old folders and reports every subfolder as added.
            _this.initFolders((Folder)null);
            _this.onFolderAdded(e.getFolder());
            folderTreeChanged(e);
        }

        /// <summary>
        /// Fires folder deleted events when an existing folder is removed from the view.
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void rootFolderDeleted(FolderTreeEvent e)
        {
            FolderEvent_Marshaler _this = this;
            // Removal runs from the cached root, not the event's folder, because the snapshot is
            // the only record of what listeners were told exists.
            _this.onRemoveAllFolders(m_root);
        }

        /// <summary>
        /// Passes through to onFolderRemoved one folder at a time.
        /// </summary>
        /// <param name="f"></param>
        private void onRemoveAllFolders(Folder f)
        {
            FolderEvent_Marshaler _this = this;
            if (f != null)
            {
                // Children are removed before their parent, so listeners never see a parent
                // removed while its subfolders are still reported as present.
                Folder[] subFolders = f.getSubFolders();
                for (int x = 0; x < subFolders.Length; ++x)
                {
                    _this.onRemoveAllFolders(subFolders[x]);
                }
                _this.onFolderRemoved(f);
            }
        }

        /// <summary>
        /// Fires events when the folder tree changes.
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void folderTreeChanged(FolderTreeEvent e)
        {
            FolderEvent_Marshaler _this = this;
            // we need to diff the old one and the new one to produce the proper
            // add/remove/update events exactly once
            Folder fNew = e.getFolder();

            // The diff must run before the save, because saveFolderTree overwrites the old
            // snapshot that the diff compares against.
            _this.diffFolderTree(fNew);
            _this.saveFolderTree(fNew);
        }

        /// <summary>
        /// Detect a structural change to views folder tree and marshal add,moved,remove events.
        /// First we remove the nodes that aren't in the new tree.
        /// Then we add the nodes that are in the new tree but not the old, and report the nodes that moved.
        /// </summary>
        /// <param name="fNew">The new root folder for the view</param>
        private void diffFolderTree(Folder fNew)
        {
            FolderEvent_Marshaler _this = this;
            // Removals are found first, so a folder that was deleted is reported as removed before
            // any added or moved events for the new tree.
            _this.findRemovedFolders(fNew.getItemID());
            _this.findAddedFolders(fNew);
        }

        /// <summary>
        /// Detect folder removals and marshal remove events to the user.
        /// </summary>
        /// <param name="id">The id of the root folder of our cached folders.  May not be the root folder of all folders in the current view.</param>
        private void findRemovedFolders(int id)
        {
            FolderEvent_Marshaler _this = this;
            // When the ID is not in the snapshot nothing is reported, for example on the first
            // event after an empty snapshot.
            Folder startFolder = _this.findFolder(id);
            if (startFolder != null)
            {
                Folder[] subfolders = startFolder.getSubFolders();
                for (int x = 0; x < subfolders.Length; ++x)
                {
                    Folder f = subfolders[x];
                    int newID = f.getItemID();

                    // depth first removal is required because in this case
                    // the remove event is marshaled for deepest found folder first
                    _this.findRemovedFolders(newID);

                    // if this folder isn't in the up to date folder source then it must have been removed from the server
                    Folder fTest = m_source.findFolder(newID);
                    // A folder still found by the source is kept even if its parent changed;
                    // findAddedFolders reports that case as a move.
                    if (fTest == null)
                    {
                        _this.onFolderRemoved(f);
                    }
                }
            }
        }

        /// <summary>
        /// Detect folder additions and insert marshal add events to the user.
        /// </summary>
        /// <param name="f">A folder we have already seen before</param>
        private void findAddedFolders(Folder f)
        {
            FolderEvent_Marshaler _this = this;
            int id = f.getItemID();
            Folder[] subfolders = f.getSubFolders();
            for (int x = 0; x < subfolders.Length; ++x)
            {
                Folder newF = subfolders[x];
                int newID = newF.getItemID();

                Folder oldF = _this.findFolder(newID);
                if (oldF != null)
                {
                    // A cached folder with no parent, or with a parent whose ID differs from the
                    // current one, is reported as moved. For example, folder 7 cached under 3 but
                    // now under 5 gives one move event.
                    if (oldF.getParentFolder() == null || oldF.getParentFolder().getItemID() != id)
                        _this.onFolderMoved(oldF, newF);
                }
                else
                {
                    // this folders isn't already in the tree
                    _this.onFolderAdded(newF);
                }

                // visit the children recursively
                _this.findAddedFolders(newF);
            }
        }

        /// <summary>
        /// Save the initial state of the cachemanager's root folder to the internal tree
        /// </summary>
        private void initFolders()
        {
            FolderEvent_Marshaler _this = this;
            _this.initFolders(m_source.getRootFolder());
        }

        /// <param name="root"></param>
        private void initFolders(Folder root)
        {
            FolderEvent_Marshaler _this = this;
            m_folders.clear();
            m_root = null;

            if (root != null)
            {
                _this.saveFolderTree(root);
            }
        }

        /// <summary>
        /// Clones the folder tree moving the clones to our vector.
        /// <br></br> This will be used to detect changes in the folder tree (such as creations, deletions and moves).
        /// </summary>
        private void saveFolderTree(Folder f)
        {
            FolderEvent_Marshaler _this = this;
            Vector newFolders = new Vector();
            _this.saveFolderTree(f, newFolders);
            refreshProperties(newFolders);
        }

        /// <summary>
        /// Returns the cached copy for f, reusing an existing copy by ID so that folders already
        /// known keep their identity and their loaded properties.
        /// </summary>
        private Folder saveFolderTree(Folder f, Vector newFolders)
        {
            FolderEvent_Marshaler _this = this;
            Folder result = _this.findFolder(f.getItemID());
            if (result == null)
            {
                // Only new folders are copied and queued in newFolders, so refreshProperties
                // fetches properties just for folders not seen before.
                result = (Folder)f.copy();
                m_folders.put(new Integer(f.getItemID()), result);
                newFolders.addElement(result);
            }

            // set the results children first
            Folder[] children = f.getSubFolders();
            int size = children.Length;
            Folder[] copyChildren = new Folder[size];
            int x;
            for (x = 0; x < size; ++x)
            {
                copyChildren[x] = _this.saveFolderTree(children[x], newFolders);
            }
            // The children are set on every call, so a reused copy takes on the new child list
            // even when it was already cached.
            result.setChildren(copyChildren);

            // now set the results parent
            if (f.getParentFolder() != null)
            {
                // The parent's copy is looked up by ID rather than linked from f, so the snapshot
                // points only to copies. It can be null if the parent was never saved, for example
                // when saving starts below the real root.
                Folder parentFolder = _this.findFolder(f.getParentFolder().getItemID());
                result.setParentFolder(parentFolder);
            }
            else
            {
                // set the cache's current root folder
                m_root = result;
            }

            return result;
        }

        /// <summary>
        /// Find the root folder for the current folder tree
        /// </summary>
        public virtual Folder getRootFolder()
        {
            return m_root;
        }

        /// <summary>
        /// Find the folder in the marshaled folders by ID
        /// </summary>
        public virtual Folder findFolder(int folderID)
        {
            return (Folder)m_folders.get(new Integer(folderID));
        }

        /// <summary>
        /// Runs on this marshaler's queue when the folder cache has new properties for an item;
        /// a folder of the saved tree is reported as changed, any other item is ignored.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void handleMPXItemEvent(int itemID, Item_Data data)
        {
            Folder folder = findFolder(itemID);
            if (folder != null)
            {
                onFolderChanged(folder);
            }
        }

        private void onFolderAdded(Folder folder)
        {
            fireFolderEvent(ADDED, new FolderEvent(null, folder));
        }

        private void onFolderRemoved(Folder folder)
        {
            // The folder leaves the snapshot, so a later tree with the same ID reports it as added.
            m_folders.remove(new Integer(folder.getItemID()));
            if (m_root == folder)
            {
                m_root = null;
            }
            fireFolderEvent(REMOVED, new FolderEvent(folder, null));
        }

        private void onFolderMoved(Folder oldFolder, Folder newFolder)
        {
            fireFolderEvent(MOVED, new FolderEvent(oldFolder, newFolder));
        }

        private void onFolderChanged(Folder folder)
        {
            fireFolderEvent(CHANGED, new FolderEvent(folder, folder));
        }

        /// <summary>
        /// Calls each listener whose scope matches; a listener that throws is reported and the
        /// others are still called.
        /// </summary>
        private void fireFolderEvent(int kind, FolderEvent @event)
        {
            Enumeration e = m_listeners.elements();
            while (e.hasMoreElements())
            {
                MyListener l = (MyListener)e.nextElement();
                if (!l.isListener(@event))
                {
                    continue;
                }
                try
                {
                    switch (kind)
                    {
                        case ADDED:
                            l.m_listener.folderAdded(@event);
                            break;
                        case REMOVED:
                            l.m_listener.folderRemoved(@event);
                            break;
                        case MOVED:
                            l.m_listener.folderMoved(@event);
                            break;
                        default:
                            l.m_listener.folderChanged(@event);
                            break;
                    }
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
        /// Refresh the properties of the given folders
        /// </summary>
        /// <param name="folders"></param>
        [JavaFlags(0)]
        internal virtual void refreshProperties(Vector folders)
        {
            m_items.refreshProperties(m_view, folders, m_bits);
        }

        [JavaFlags(32770)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private void InitBlock()
        {
            m_view = null;
            m_source = null;
            m_items = null;
            m_bits = null;
            m_listeners = new Vector();
            m_root = null;
            m_folders = new Hashtable();
        }

        [JavaFlags(34)]
        [Inner]
        private class MyListener
        {
            private FolderEvent_Marshaler _wrapper;
            internal FolderListener m_listener;
            internal FolderEventScope m_scope;

            /// <summary>
            /// Creates a new delegating folder listener that represents this listener to the underlying MPX events.
            /// </summary>
            /// <param name="listener">Callback for FolderEvents and appropriate subclasses.</param>
            /// <param name="scope">ItemScope to restrict FolderEvents reported to the client listener </param>
            [JavaFlags(0)]
            internal MyListener(FolderEvent_Marshaler _wrapper, FolderListener listener, FolderEventScope scope)
            {
                MyListener _this = this;
                this._wrapper = _wrapper;
                // This call only forces the enclosing reference to be evaluated; its result is not
                // used.
                ObjectImpl.getClass(_wrapper);
                _this.InitBlock();
                m_listener = listener;
                m_scope = scope;
            }
            /// <summary>
            /// Base class override determines whether the given event matches the scope for the corresponding FolderListener
            /// <br></br> It does so by checking the scope against the new and old folder properties decorated in the event.
            /// <br></br> Returns true when no scope is set.
            /// </summary>
            /// <param name="event"></param>
            /// <returns></returns>
            public virtual bool isListener(FolderEvent @event)
            {
                if (m_scope == null)
                {
                    return true;
                }
                // An event matches when either its new or its old folder is in scope, so a move
                // into or out of the scope reaches the listener.
                if (@event.getNewFolder() != null && m_scope.isMyEvent(@event.getNewFolder()))
                {
                    return true;
                }
                if (@event.getOldFolder() != null && m_scope.isMyEvent(@event.getOldFolder()))
                {
                    return true;
                }
                return false;
            }

            [JavaFlags(32770)]
            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            private void InitBlock()
            {
                m_listener = null;
                m_scope = null;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(32772)]
            protected internal virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(32769)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        [Inner]
        [JavaFlags(32)]
        internal class DeletedViewListener : ViewAdapter
        {
            private FolderEvent_Marshaler _wrapper;

            /// <summary>
            /// ViewDeleted is fired whenever the enclosing cache's associated view is deleted.
            /// </summary>
            /// <param name="event"></param>
            public override void viewDeleted(ViewEvent @event)
            {
                // Deleting the view drops every listener and unhooks the marshaler, whatever
                // scopes were registered.
                _wrapper.removeAll();
            }

            public DeletedViewListener(FolderEvent_Marshaler _wrapper)
            {
                this._wrapper = _wrapper;
                ObjectImpl.getClass(_wrapper);
            }
        }
    }
}
