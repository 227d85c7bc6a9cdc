/*
 * Builds the set of folders of one view from an ordered list of include and exclude operations.
 * Each operation names a folder item ID and a depth: 0 covers the folder alone, n covers n levels
 * of subfolders, and -1 covers every descendant. Operations are only recorded when they are added;
 * getFolders, isFolderIncluded and isRefreshRequired replay them lazily into a table keyed by item
 * ID, where a later operation overwrites the flag an earlier one set. Every change marks
 * registered ItemListManagers dirty. MyFolderScope applies the same last-match rule to folder
 * events by walking each event folder's parent chain.
 */
using System;
using System.Collections;
using com.ms.vjsharp.cor;
using System.ComponentModel;
using com.ms.vjsharp.lang;
using com.quavavio.starteam;
using com.quavavio.util;

namespace com.quavavio.starteam
{
    public partial class FolderListManager
    {
        /// <summary>
        /// Maps a boxed item ID to its ExcludableFolder. Replay writes into this table, and only
        /// clearCachedFolderList replaces it.
        /// </summary>
        private java.util.Hashtable m_excludableFolderList;

        /// <summary>
        /// Set to false after every include or exclude, and by clear; readers then replay the
        /// operations before answering.
        /// </summary>
        private bool m_bListPopulated;

        /// <summary>
        /// Operations in the order they were added. Access is locked on the vector itself, and that
        /// order decides which operation wins for a folder.
        /// </summary>
        private java.util.Vector m_folderOperationList;

        /// <summary>
        /// Used as a set, with each ItemListManager stored as both key and value, so registering
        /// one twice keeps a single entry.
        /// </summary>
        private java.util.Hashtable m_ilms;

        [JavaFlags(34), InnerAttribute]
        private partial class ExcludableFolder
        {
            /// <summary>
            /// Final include or exclude state of the folder after replay; the most recent operation
            /// that reached the folder sets it.
            /// </summary>
            private bool m_bExcluded;

            private FolderListManager m_owner;

            [JavaFlags(0)]
            internal ExcludableFolder(FolderListManager owner, Folder folder, bool bExcluded)
            {
                FolderListManager.ExcludableFolder excludable = this;
                m_owner = owner;
                ObjectImpl.getClass(owner);
                excludable.initFields();
                this.m_folder = folder;
                this.m_bExcluded = bExcluded;
            }

            /// <summary>
            /// Instructs the manager to exclude a folder from the list of folders, or to include a previously excludable folder. 
            /// </summary>
            [JavaFlags(0)]
            internal virtual void setExcludeFlag(bool bExcluded)
            {
                this.m_bExcluded = bExcluded;
            }

            /// <summary>
            /// Provides information concerning the exclusion status of a folder. 
            /// </summary>
            [JavaFlags(0)]
            internal virtual bool isExcluded()
            {
                return this.m_bExcluded;
            }

            /// <summary>
            /// Returns a reference to the folder element maintained by this folder list manager. 
            /// </summary>
            [JavaFlags(0)]
            internal virtual Folder getFolder()
            {
                return this.m_folder;
            }

            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private void initFields()
            {
                this.m_folder = null;
                this.m_bExcluded = false;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
            protected internal virtual Object MemberwiseClone()
            {
                ObjectImpl.clone((object) this);
                return base.MemberwiseClone();
            }

            [JavaFlags(32769)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        [JavaFlags(34), InnerAttribute]
        private class FolderOperation
        {
            /// <summary>
            /// Item ID of the folder the operation starts from; resolved against the view only at
            /// replay time.
            /// </summary>
            [JavaFlags(0)]
            internal int m_nItemID;

            /// <summary>
            /// Depth as passed to includeFolders or excludeFolders: 0, a positive level count, or
            /// -1 for all levels.
            /// </summary>
            [JavaFlags(0)]
            internal int m_nLevel;

            [JavaFlags(0)]
            internal bool m_bExcluded;

            private FolderListManager m_owner;

            [JavaFlags(0)]
            internal FolderOperation(FolderListManager owner, int itemID, int level, bool bExcluded)
            {
                FolderListManager.FolderOperation operation = this;
                m_owner = owner;
                ObjectImpl.getClass(owner);
                operation.initFields();
                this.m_nItemID = itemID;
                this.m_nLevel = level;
                this.m_bExcluded = bExcluded;
            }

            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private void initFields()
            {
                // Defaults of -1 and false that the constructor overwrites right after this call.
                this.m_nItemID = -1;
                this.m_nLevel = -1;
                this.m_bExcluded = false;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
            protected internal virtual Object MemberwiseClone()
            {
                ObjectImpl.clone((object) this);
                return base.MemberwiseClone();
            }

            [JavaFlags(32769)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        [JavaInterfaces(new String[] { "1;com/quavavio/starteam/FolderEventScope;" }), JavaFlags(34), InnerAttribute]
        private class MyFolderScope : FolderEventScope
        {
            // Set to the owning manager in initFields; isEqualTo compares scopes by this
            // reference.
            private FolderListManager m_parent;

            private FolderListManager m_owner;

            [JavaFlags(0)]
            internal MyFolderScope(FolderListManager owner)
            {
                FolderListManager.MyFolderScope scope = this;
                m_owner = owner;
                ObjectImpl.getClass(owner);
                scope.initFields();
            }

            // Replays every operation in order, and the last one that reaches the folder decides
            // the result. For example, includeFolders(root, -1) followed by excludeFolder(child)
            // gives false for child, while child's own subfolder stays included because the
            // exclude has depth 0. A folder that no operation reaches gives false.
            public virtual bool isMyEvent(Folder f)
            {
                if (f == null)
                {
                    return false;
                }
                bool bIncluded = false;
                lock (m_owner.m_folderOperationList)
                {
                    java.util.Enumeration operations = m_owner.m_folderOperationList.elements();
                    while (operations.hasMoreElements())
                    {
                        FolderListManager.FolderOperation operation = (FolderListManager.FolderOperation) operations.nextElement();
                        if (isMyEvent(f, operation.m_nItemID, operation.m_nLevel))
                        {
                            bIncluded = !operation.m_bExcluded;
                        }
                    }
                }
                return bIncluded;
            }

            // Walks up from the event folder toward the operation's folder, spending one level per
            // step unless the depth is negative. With depth 1, a direct child matches: depth drops
            // to 0, and its parent has the ID. A grandchild does not match: depth reaches 0 one
            // step short of the ID. A null parent ends the walk with false.
            private bool isMyEvent(Folder f, int itemID, int depth)
            {
                FolderListManager.MyFolderScope scope = this;
                if (f == null)
                {
                    return false;
                }
                if (f.getItemID() == itemID)
                {
                    return true;
                }
                if (depth == 0)
                {
                    return false;
                }
                if (depth > 0)
                {
                    depth--;
                }
                return scope.isMyEvent(f.getParentFolder(), itemID, depth);
            }

            // Each add and remove call builds a new scope, so equality rests on the owning manager
            // rather than on scope identity.
            public virtual bool isEqualTo(FolderEventScope scope)
            {
                if ((scope != null) && (scope is FolderListManager.MyFolderScope ))
                {
                    return m_parent == ((FolderListManager.MyFolderScope) scope).m_parent;
                }
                return false;
            }

            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private void initFields()
            {
                this.m_parent = m_owner;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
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
        /// <summary>
        /// Fields are initialized before the null check, and Assert.nullArgument is called for a
        /// null view before the view is stored.
        /// </summary>
        public FolderListManager(View view)
        {
            FolderListManager manager = this;
            manager.initFields();
            if (view == null)
            {
                Assert.nullArgument("View");
            }
            this.m_view = view;
        }

        public FolderListManager(FolderListManager folderList)
        {
            FolderListManager manager = this;
            manager.initFields();
            this.m_view = folderList.m_view;
            // Shallow copy of the operation vector. The copy gets its own list, while the
            // FolderOperation objects stay shared. The excludable table and ItemListManager set
            // start empty from initFields, and the table is rebuilt on first read.
            this.m_folderOperationList = (java.util.Vector) folderList.m_folderOperationList.MemberwiseClone();
        }

        public virtual View getView()
        {
            return this.m_view;
        }
        /// <summary>
        /// Includes am individual folder, but not its sub-folders, in the set from which this folder list manager provides folders. 
        /// </summary>
        public virtual void includeFolder(Folder folder)
        {
            // Depth 0 covers only this folder.
            includeFolders(folder, 0);
        }
        private void checkView(Folder folder)
        {
            // Folders from another view are rejected with IllegalArgumentException before any
            // operation is recorded.
            if(! m_view.Equals(folder.getView()))
                throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.MISMATCH_VIEW_FOLDERS));
        }

        /// <summary>
        /// Includes a folder, and some or all of its sub-folders, in the set from which this folder list manager provides folders. 
        /// </summary>
        /// <param name="folder">Folder containing subFolders to include.</param>
        /// <param name="depth">Depth specifies how many sub-folders will be added to the list. If -1, for example, all sub-folders are added. 
        /// A value of 0 is equivalent to calling includeFolder(folder).
        /// </param>
        public virtual void includeFolders(Folder folder, int depth)
        {
            this.checkView(folder);
            lock (m_folderOperationList)
            {
                // Operations are appended, not merged, so including and then excluding the same
                // folder leaves both, and the exclude wins on replay.
                m_folderOperationList.addElement(new FolderListManager.FolderOperation(this, folder.getItemID(), depth, false));
            }
            m_bListPopulated = false;
            setIlmsDirty();
        }

        /// <summary>
        /// Excludes an individual folder, but not its sub-folders, from the set from which this folder list manager provides folders. 
        /// </summary>
        /// <param name="folder">Folder to exclude.</param>
        public virtual void excludeFolder(Folder folder)
        {
            excludeFolders(folder, 0);
        }

        /// <summary>
        /// Excludes a folder, and some or all of its sub-folders, from the set from which this folder list manager provides folders.
        /// </summary>
        /// <param name="folder">Folder containing sub-folders to exclude.</param>
        /// <param name="depth">Depth specifies how many sub-folders will be removed from the list. If, for example, -1, all sub-folders are removed. 
        /// A value of 0 is equivalent to calling excludeFolder(folder).
        /// </param>
        public virtual void excludeFolders(Folder folder, int depth)
        {
            this.checkView(folder);
            lock (m_folderOperationList)
            {
                m_folderOperationList.addElement(new FolderListManager.FolderOperation(this, folder.getItemID(), depth, true));
            }
            m_bListPopulated = false;
            setIlmsDirty();
        }

        /// <summary>
        /// Clears the set of folders from which this folder list manager provides folders. 
        /// </summary>
        public virtual void clear()
        {
            lock (m_folderOperationList)
            {
                // setSize(0) removes every recorded operation while keeping the same vector, which
                // MyFolderScope also locks on.
                m_folderOperationList.setSize(0);
            }
            // Drops the replayed table as well, so later reads rebuild it from the now empty
            // operation list.
            clearCachedFolderList();
            setIlmsDirty();
        }

        [JavaFlags(0)]
        internal virtual void runOperation(Folder folder, int depth, bool bExcluded)
        {
            // Marks the folder, then recurses into its subfolders with one less level. Depth 2
            // marks the folder, its children with depth 1, and its grandchildren with depth 0,
            // where recursion stops. A depth of -1 is passed down unchanged, so every descendant
            // is reached.
            java.lang.Integer itemID = new java.lang.Integer(folder.getItemID());
            ExcludableFolder excludable = (ExcludableFolder) this.m_excludableFolderList.get(itemID);
            if (excludable == null)
            {
                this.m_excludableFolderList.put(itemID, new FolderListManager.ExcludableFolder(this, folder, bExcluded));
            }
            else
            {
                excludable.setExcludeFlag(bExcluded);
            }
            if (depth == 0)
            {
                return;
            }
            int subDepth = (depth != -1) ? (depth - 1) : -1;
            Folder[] subFolders = folder.getSubFolders();
            for (int i = 0; i < subFolders.Length; i++)
            {
                this.runOperation(subFolders[i], subDepth, bExcluded);
            }
        }

        [JavaFlags(0)]
        internal virtual void populateExcludableList()
        {
            int count;
            int index;
            FolderListManager.FolderOperation folderOperation;
            Folder folder;
            lock (m_folderOperationList)
            {
                for (count = m_folderOperationList.size(), index = 0; index < count; index++)
                {
                    folderOperation = (FolderListManager.FolderOperation) m_folderOperationList.elementAt(index);
                    // An operation whose folder the view cannot find is skipped without error.
                    folder = this.m_view.findFolder(folderOperation.m_nItemID);
                    if (folder != null)
                    {
                        runOperation(folder, folderOperation.m_nLevel, folderOperation.m_bExcluded);
                    }
                }
            }
            
            // Replay overwrites flags in the existing table but removes nothing from it; stale
            // entries go only through clearCachedFolderList.
            this.m_bListPopulated = true;
        }

        public virtual Folder[] getFolders()
        {
            // The order follows Hashtable enumeration, not the tree or the operation order.
            java.util.Vector v = this.getFoldersInVector();
            Folder[] folderArray = new Folder[v.size()];
            v.copyInto(folderArray);
            return folderArray;
        }

        [JavaFlags(0)]
        internal virtual java.util.Vector getFoldersInVector()
        {
            if (!this.m_bListPopulated)
            {
                this.populateExcludableList();
            }
            java.util.Vector v = new java.util.Vector();
            java.util.Enumeration keys = m_excludableFolderList.keys();
            while (keys.hasMoreElements())
            {
                ExcludableFolder excludable = (ExcludableFolder) m_excludableFolderList.get(keys.nextElement());
                if (!excludable.isExcluded())
                {
                    v.addElement(excludable.getFolder());
                }
            }

            return v;
        }

        /// <summary>
        /// Returns true if the folder is included in this managers set of folders.
        /// </summary>
        /// <param name="folder">The folder to be tested</param>
        /// <returns>True if the folder is included.</returns>
        public virtual bool isFolderIncluded(Folder folder)
        {
            if (!this.m_bListPopulated)
            {
                this.populateExcludableList();
            }
            ExcludableFolder excludable = (ExcludableFolder) this.m_excludableFolderList.get(new java.lang.Integer(folder.getItemID()));
            // A folder missing from the table counts as not included, the same as one marked
            // excluded.
            int included = (excludable == null) || excludable.isExcluded() ? 0 : 1;
            return (included != 0);
        }

        public virtual void refresh()
        {
            // Refreshes the view's folders only when isRefreshRequired reports true, then drops
            // the replayed table so the next read resolves item IDs against the refreshed tree.
            if (this.isRefreshRequired())
            {
                this.m_view.refreshFolders();
                this.clearCachedFolderList();
            }
        }

        [JavaFlags(0)]
        internal virtual void clearCachedFolderList()
        {
            this.m_excludableFolderList = new java.util.Hashtable();
            this.m_bListPopulated = false;
        }

        public virtual bool isRefreshRequired()
        {
            // Checks the view first; the operations are replayed only when the view itself needs a
            // refresh. The answer is true as soon as any included folder needs a refresh.
            if (!this.m_view.isRefreshFoldersRequired())
            {
                return false;
            }
            if (!this.m_bListPopulated)
            {
                this.populateExcludableList();
            }
            java.util.Enumeration keys = this.m_excludableFolderList.keys();
            while (keys.hasMoreElements())
            {
                ExcludableFolder excludable = (ExcludableFolder) this.m_excludableFolderList.get(keys.nextElement());
                if (!excludable.isExcluded() && excludable.getFolder().isRefreshFoldersRequired())
                {
                    return true;
                }
            }
            return false;
        }

        public virtual void discard()
        {
            // Each included folder is discarded first, and then the view's folders.
            Folder[] folders = this.getFolders();
            for (int i = 0; i < folders.Length; i++)
            {
                folders[i].discard();
            }
            this.m_view.discardFolders();
        }

        [JavaFlags(0)]
        internal virtual void registerIlm(ItemListManager ilm)
        {
            this.m_ilms.put(ilm, ilm);
        }

        /// <summary>
        /// Called after every change to the operation list so that registered item list managers
        /// rebuild their contents.
        /// </summary>
        private void setIlmsDirty()
        {
            java.util.Enumeration element = this.m_ilms.elements();
            while (element.hasMoreElements())
            {
                ((ItemListManager) element.nextElement()).setDirtyFlag(4, true);
            }
        }
        /// <summary>
        /// Adds a folder listener.
        /// </summary>
        /// <param name="listener">The listener</param>
        public virtual void addFolderListener(IFolderListener listener)
        {
            // The listener is registered on the view with a scope that limits events to folders
            // this manager includes at event time.
            FolderListManager.MyFolderScope scope = new FolderListManager.MyFolderScope(this);
            this.getView().addFolderListener(listener, scope);
        }

        public virtual void removeFolderListener(IFolderListener listener)
        {
            FolderListManager.MyFolderScope scope = new FolderListManager.MyFolderScope(this);
            this.getView().removeFolderListener(listener, scope);
        }

        [JavaFlags(0)]
        internal virtual FolderEventScope getFolderEventScope()
        {
            return new FolderListManager.MyFolderScope(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
        private void initFields()
        {
            // Starts with no view, an empty operation list, an empty replayed table marked
            // unpopulated, and no registered item list managers.
            this.m_view = null;
            this.m_excludableFolderList = new java.util.Hashtable();
            this.m_bListPopulated = false;
            this.m_folderOperationList = new java.util.Vector();
            this.m_ilms = new java.util.Hashtable();
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
        protected internal virtual Object MemberwiseClone()
        {
            ObjectImpl.clone((object) this);
            return base.MemberwiseClone();
        }

        [JavaFlags(32769)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
