#pragma warning disable 1591 // Disable missing comment warnings
#pragma warning disable 1574 // Disable comment wamings since javadoc cref= doesn't resolve to properly escaped .Net metadata format.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using java.lang;
using java.util;
using com.quavavio.util;

namespace com.quavavio.starteam
{
    /// <summary>
    /// Folder_Cache is a specialized cache that maintains the Items within a Folder.
    /// </summary>
    [JavaFlags(32)]
    internal partial class Folder_Cache : Item_Cache
    {
        /// <summary>
        /// Creates an instance of this object.
        /// </summary>
        /// <param name="mgr"></param>
        /// <param name="data"></param>
        public Folder_Cache(ItemType_CacheManager mgr, Type_Data data)
            : base(mgr, data)
        {
            Folder_Cache _this = this;
            _this.InitBlock();
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual bool isRefreshFoldersRequired(Vector folders)
        {
            // Without MPX there are no change notifications to rely on, so cached data is always
            // treated as stale.
            if (!isMPXAvailable())
            {
                return true;
            }
            Folder folder = null;
            for (int i = 0; i < folders.size(); ++i)
            {
                folder = (Folder)folders.elementAt(i);

                // The list needs refreshing if the manager reports any folder stale against its ID
                // timestamp; the first stale folder ends the check.
                if (m_mgr.isRefreshItemListRequired(folder, folder.m_timestampIDs))
                {
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual bool isRefreshPropertiesRequired(Vector folders, BitSet bits)
        {
            if (!isMPXAvailable())
            {
                return true;
            }

            return checkRefresh(folders, bits, null);
        }

        /// <summary>
        /// Returns true iff
        ///
        /// <ul>
        /// <si>The given vector of Resources has any nonzero length AND</si>
        /// <si>either the server-side set of associated objects have been modified (as per isRefreshFoldersRequired) OR</si>
        /// <si>the cached properties not in the set specified by bits need refreshing.</si>
        /// </ul>
        /// </summary>
        /// <param name="folders">The set of Resources to search for dirty properties.</param>
        /// <param name="propertyNames">An array of canonical property names describing the specific properties that must be fresh
        /// in order for this method to return false.</param>
        /// <returns>true iff any cached properites not in propertyNames are dirty.</returns>
        public override bool isRefreshRequired(Vector folders, string[] propertyNames)
        {
            // An empty vector never needs a refresh here. The first folder's type is used for the
            // whole vector, so all entries must share one type.
            if (folders.size() > 0)
            {
                if (isRefreshFoldersRequired(folders))
                {
                    return true;
                }

                // get the server props of this type
                Folder folder = (Folder)folders.elementAt(0);
                BitSet bits = getBitsForPropertyNames(folder.getType(), propertyNames);
                return isRefreshPropertiesRequired(folders, bits);
            }

            return false;
        }

        /// <summary>
        /// override this method in order to refresh all the folders and their children for a given folder.
        /// caller intends to recursively refresh all the children since the timestamp of the least recently updated folder.
        /// </summary>
        /// <param name="folder">the folder whose subtree should be refreshed when stale</param>
        /// <param name="propertyNames">an array of strings identifying the properties that should be fresh by the time this method returns. See {@link Item#getPropertyNames(Type)} for a full list of supported property names.</param>
        /// <param name="depth">controls how many levels of descendent folders are included in the operation.  This represents a tradeoff between largeness of result sets and the number of round trips required to obtain all descendent folders.</param>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void refreshSubtree(Folder folder, string[] propertyNames, int depth)
        {
            View view = folder.getView();
            Vector folders = new Vector();
            // initially add ind the folder tree rooted at indicated folder
            // to get back all folders known to the given folder including itself
            Folder.flattenFolderTree(folder, folders, depth);

            // now cache all the folders need cacheing includes items and properties
            refresh(view, folders, propertyNames);
        }

        /// <summary>
        /// do an Item_Cmd_GetData property fetch for the specified folders in a Folder_Cache
        /// </summary>
        /// <param name="view"></param>
        /// <param name="folders"></param>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void refreshProperties(View view, Vector folders, BitSet bits)
        {
            Folder_Cache _this = this;
            Item_Cache.Repository repos = _this.getRepository(view);

            // Properties are fetched only when some folder is dirty or lacks one of the requested
            // bits; otherwise nothing goes to the server.
            if (isRefreshPropertiesRequired(folders, bits))
            {
                int i = 0;
                int[] ids;
                Cacheable[] props;
                long timestampProperties;
                Folder folder;
                int size = folders.size();
                ids = new int[size];
                i = 0;
                for (; i < ids.Length; ++i)
                {
                    ids[i] = ((Folder)folders.elementAt(i)).getItemID();
                }

                props = _this.get(repos, ids);

                // copy the properties from the marshaled properties into the existing cached properties
                updateInPlace(repos, folders, props);

                // mark the properties as up-to-date
                timestampProperties = m_mgr.getServerCacheManager().getTimestamp();
                i = 0;
                for (; i < folders.size(); ++i)
                {
                    folder = (Folder)folders.elementAt(i);
                    folder.getCachedObject().setDirty(false);
                    folder.m_timestampProperties = timestampProperties;
                }
            }
        }

        /// <summary>
        /// method needed to choke particular method signature for overload resolution
        /// </summary>
        /// <param name="view"></param>
        /// <param name="folders"></param>
        /// <param name="propertyNames"></param>
        public virtual void refreshProperties(View view, Vector folders, string[] propertyNames)
        {
            // An empty vector is ignored because there is no folder to take the type from.
            if (folders.size() > 0)
            {
                Folder folder = (Folder)folders.elementAt(0);
                BitSet bits = getBitsForPropertyNames(folder.getType(), propertyNames);
                refreshProperties(view, folders, bits);
            }
        }

        /// <summary>
        /// override for folders, to refresh just the ids for a set of reference objects (not properties).
        /// </summary>
        /// <param name="view">the View whose folders are refreshed.</param>
        /// <param name="v">the Vector of Resources to refresh. If the vector is
        /// empty then all the Folders in the view are obtained.</param>
        /// <returns>returns the time of last modification so the caller knows the cache is up to date as of this time.</returns>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual long refreshItems(View view, Vector v)
        {
            Folder_Cache _this = this;
            // An empty vector forces a fetch of every folder in the view; otherwise a fetch
            // happens only when some folder's ID list is stale.
            if (v.size() == 0 || isRefreshFoldersRequired(v))
            {
                int i = 0;
                Folder f = null;
                Hashtable folders = new Hashtable();

                // marshal non-destructively to temp table
                i = 0;
                for (; i < v.size(); ++i)
                {
                    f = (Folder)v.elementAt(i);
                    folders.put(new Integer(f.getItemID()), f);
                }

                // fetch returns unsolicited folders, and omits some solicited folders
                int[] ids = _this.fetchAllIDs(view, folders);

                // update all ids, extraneous properties are flushed
                // this call is needed so that we don't allow clients to touch old data
                // if a folder still has a reference to new data
                resolveReferencesToIDs(v, ids);

                // marshal the actual folders via ids each of which contains
                // all the id information we need
                long timestampIDs = m_mgr.getServerCacheManager().getTimestamp();

                // After this loop v holds exactly the fetched folders, in fetch order, each
                // stamped with the same timestamp for both IDs and properties.
                v.removeAllElements();
                i = 0;
                for (; i < ids.Length; ++i)
                {
                    // m_foldersByID was filled by fetchAllIDs for these same IDs, so each lookup
                    // finds a folder.
                    f = (Folder)m_foldersByID.get(new Integer(ids[i]));
                    set(f.getCacheData());
                    v.addElement(f);
                    f.m_timestampIDs = timestampIDs;
                    f.getCachedObject().setDirty(false);
                    f.m_timestampProperties = timestampIDs;
                }
            }

            // The temporary ID table is cleared on both paths, so it never holds folders from one
            // refresh into the next.
            _this.cleanupTempFolders();

            return getIDsLastModified();
        }

        /// <summary>
        /// Refresh the item ids in the cache for the given vector of Resources for all properties.
        /// </summary>
        /// <param name="view">the View whose folders are refreshed.</param>
        /// <param name="folders">the Vector of Resources to refresh. If the vector is
        /// empty then all the Resources of the cache's type in the view are
        /// obtained.</param>
        /// <param name="bits">a BitSet indicating which properties the user wishes to be newly Available </param>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override void refresh(View view, Vector folders, BitSet bits)
        {
            refreshItems(view, folders);
            refreshProperties(view, folders, bits);
        }

        public override void refresh(View view, Vector folders, string[] propertyNames)
        {
            if (folders.size() > 0)
            {
                Folder folder = (Folder)folders.elementAt(0);
                BitSet bits = getBitsForPropertyNames(folder.getType(), propertyNames);
                refresh(view, folders, bits);
            }
        }

        public override bool checkRefresh(Vector folders, BitSet bits, Vector refreshThese)
        {
            Enumeration enum_Renamed = folders.elements();
            while (enum_Renamed.hasMoreElements())
            {
                Item item = (Item)enum_Renamed.nextElement();
                Item_Data cache = (Item_Data)item.getCachedObject();
                // A folder counts as stale when it is flagged dirty or is missing any requested
                // property bit.
                if (cache.isDirty() || !cache.hasValues(bits))
                {
                    if (refreshThese == null)
                    {
                        // One dirty Folder is all we need to know.
                        return true;
                    }
                    else
                    {
                        refreshThese.addElement(item);
                    }
                }
            }
            // With a collecting vector, the result is true only if at least one folder was added
            // to it.
            return refreshThese != null && refreshThese.size() > 0;
        }

        [JavaFlags(4)]
        protected internal override int[] fetchAllIDs(object repository)
        {
            Folder_Cache _this = this;
            return _this.fetchAllIDs(repository, null);
        }

        [JavaFlags(4)]
        protected internal override Cacheable[] fetch(object repository, int[] ids)
        {
            Folder_Cache _this = this;
            Item_Cache.Repository repos = _this.getRepository(repository);
            View view = repos.getView();
            Server server = view.getServer();
            Type type = server.typeForName(_this.getTypeName());

            BitSet bits = repos.getBits();
            Item_Data[] data;

            // A single ID goes through the tip-properties command, which needs fewer round trips;
            // two or more go through the bulk GetData fetch. An empty array would fail at ids[0].
            if (ids.Length > 1)
            {
                data = Item_Cmd_GetData.fetch(view, type, ids, bits);
            }
            else
            {
                // only do this because the connector knows about this special case - getting tip properties requires less roundtripping
                Item_Data idata = Folder_Cmd_GetTipProperties.fetch(view, ids[0]);

                data = new Item_Data[1];
                data[0] = idata;
            }

            return data;
        }

        [JavaFlags(4)]
        protected internal override CacheRef newCacheRef(object repository, Cacheable obj)
        {
            Item_Data data = (Item_Data)obj;
            // This relies on m_foldersByID from the latest fetchAllIDs, so it is valid only
            // between that fetch and cleanupTempFolders.
            Folder folder = (Folder)m_foldersByID.get(new Integer(data.getID()));
            folder.setCachedObject(data);
            return folder;
        }

        private int[] fetchAllIDs(object repository, Hashtable folders)
        {
            Folder_Cache _this = this;
            View view = _this.getRepository(repository).getView();
            Server server = view.getServer();
            Folder rootf = View_Cmd_GetFolders.execute(server, view, folders);

            Vector all = new Vector();
            Folder.flattenFolderTree(rootf, all, -1);
            // The previous table is cleared and then replaced, so stale folders from an earlier
            // fetch cannot be resolved by newCacheRef.
            _this.cleanupTempFolders();
            m_foldersByID = new Hashtable();

            int[] ids;
            int i;
            // A depth of -1 flattens the whole tree, so the IDs cover every folder under the
            // returned root, including folders not asked for.
            ids = new int[all.size()];
            for (i = 0; i < ids.Length; ++i)
            {
                Folder f = (Folder)all.elementAt(i);
                int id = f.getItemID();
                ids[i] = id;
                m_foldersByID.put(new Integer(id), f);
            }

            setIDsModified();
            return ids;
        }

        private Item_Cache.Repository getRepository(object repository)
        {
            if (repository is Item_Cache.Repository)
            {
                return (Item_Cache.Repository)(repository);
            }
            else if (repository is View)
            {
                View view = (View)repository;
                Server server = view.getServer();
                com.quavavio.starteam.Type type = server.typeForName(server.getTypeNames().FOLDER);
                // A View gets a new repository built with the folder bits for a null property
                // list, so each call makes a fresh repository.
                return new Item_Cache.Repository(this, view, getBitsForPropertyNames(type, null), true);
            }

            // should never get here
            com.quavavio.util.Assert.internalError("Folder_Cache.getRepository()");
            return (Item_Cache.Repository)repository;

        }

        private void cleanupTempFolders()
        {
            if (m_foldersByID != null)
            {
                m_foldersByID.clear();
            }
        }

        [JavaFlags(32770)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private void InitBlock()
        {
            m_foldersByID = null;
        }
    }
}
