/*
 * Keeps an in-memory, two-level cache of per-file sync status for one server. The outer table is
 * keyed by a destination ID that DestIDCache derives from the parent directory of a local path,
 * and the inner table is keyed by file name, lowercased when the client context reports
 * case-insensitive names. Lookups return null when nothing is cached. refreshFolders builds a
 * SyncInfoImpl record for every file in the given folders and sends them to the server through
 * CmdGetSyncInfo, and each record writes the server's answer back into the cache through setData.
 * deleteFileSyncInfo drops the local entry and then issues CmdDeleteSyncInfo.
 */
namespace com.quavavio.starteam
{
    using com.ms.vjsharp.cor;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.lang;
    using com.quavavio.starteam.vts.comm;
    using com.quavavio.starteam.vts.pickle;
    using com.quavavio.util;

 
    [JavaFlags(32)]
    internal class FileSyncCache
    {
        /// <summary>
        /// Supplies the connection, session IDs and file component ID when commands run, and is
        /// passed to DestIDCache when destination IDs are resolved.
        /// </summary>
        private Server m_server;

        /// <summary>
        /// Outer table from boxed java.lang.Integer destination ID to an inner Hashtable of key
        /// name to StatusDataImpl. Because Hashtable compares Integer keys by value, a fresh
        /// Integer built from the same ID finds the same inner table.
        /// </summary>
        private java.util.Hashtable m_cache;

        public FileSyncCache(Server server)
        {
            FileSyncCache fileSyncCache = this;
            // initFields resets m_server to null and creates the outer table with capacity 500, so
            // it must run before the server is assigned or the assignment would be overwritten.
            fileSyncCache.initFields();
            this.m_server = server;
        }
            
        /// <summary>
        /// Returns the cached StatusDataImpl typed as FileSyncInfo, or null when the file's
        /// directory or name has no entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual FileSyncInfo getFileSyncInfo(Folder folder, string localfile)
        {
            return this.getStatusData(folder, localfile);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual StatusDataImpl getStatusData(Folder folder, string localfile)
        {
            FileSyncCache fileSyncCache = this;
            return fileSyncCache.lookup(folder, localfile);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setFileSyncInfo(string localfile, FileSyncInfo info)
        {
            // Stores nothing; its only step is an Assert.internalError call. Status data enters
            // the cache through cacheStatusData or SyncInfoImpl.setData.
            Assert.internalError("FileSyncCache.setFileSyncInfo()");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void cacheStatusData(Folder folder, string localfile, StatusDataImpl statusData)
        {
            FileSyncCache fileSyncCache = this;
            // Invalid status data is dropped without touching the cache, so any entry already
            // stored for this file stays in place.
            if (!statusData.isValid())
            {
                return;
            }
            // Files in the same parent directory resolve to the same destination ID and therefore
            // share one inner table.
            int destID = fileSyncCache.getFileDestID(folder, localfile);
            ClientContext clientContext = ((Item) folder).getServer().getClientContext();
            string name = FileUtils.getName(localfile, clientContext.getFilePathDelimiter());
            bool caseSensitive = clientContext.getCaseSensitiveFileNames();
            java.util.Hashtable table = (java.util.Hashtable) this.m_cache.get(new java.lang.Integer(destID));
            if (table == null)
            {
                // This path creates the inner table with the default Hashtable capacity, while
                // cache(int, ...) creates it with capacity 20.
                table = new java.util.Hashtable();
                this.m_cache.put(new java.lang.Integer(destID), table);
            }
            string key = name;
            // On a case-insensitive client, "Readme.TXT" and "readme.txt" both become the key
            // "readme.txt", so the later put replaces the earlier status.
            if (!caseSensitive)
            {
                key = StringImpl.toLowerCase(key);
            }
            table.put(key, statusData);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void deleteFileSyncInfo(string localfile)
        {
            Assert.internalError("FileSyncCache.deleteFileSyncInfo()");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void deleteFileSyncInfo(Folder folder, string localfile, View view)
        {
            FileSyncCache fileSyncCache = this;
            // The local entry is removed before the server command runs, so it is gone even if the
            // command fails.
            int destID = fileSyncCache.getFileDestID(folder, localfile);
            ClientContext clientContext = ((Item) folder).getServer().getClientContext();
            string name = FileUtils.getName(localfile, clientContext.getFilePathDelimiter());
            bool caseSensitive = clientContext.getCaseSensitiveFileNames();
            fileSyncCache.removeCache(destID, name, caseSensitive);
            // The command gets the bare name, the destination ID and the case flag, which are the
            // same values used to build the local key.
            CmdDeleteSyncInfo deleteSyncInfo = new CmdDeleteSyncInfo(name, destID, caseSensitive);
            // Runs on the server's connection with the session ID, the session ID of the given
            // view and the file component ID.
            deleteSyncInfo.execute(m_server.useConnection(), m_server.getSession().getID(), m_server.getViewSession(view).getID(), m_server.getComponentID(ServerComponentInfo.FILE));
        }

        private void discardFileSyncInfo(Folder folder, File f)
        {
            FileSyncCache fileSyncCache = this;
            // The file's full name is passed through java.io.File.getPath before the parent
            // directory and name are split from it with the client's delimiter.
            string path = new java.io.File(f.getFullName()).getPath();
            int destID = fileSyncCache.getFileDestID(folder, path);
            ClientContext clientContext = ((Item) folder).getServer().getClientContext();
            string name = FileUtils.getName(path, clientContext.getFilePathDelimiter());
            bool caseSensitive = clientContext.getCaseSensitiveFileNames();
            // Only the local entry is removed here; unlike deleteFileSyncInfo, no server command
            // is sent.
            fileSyncCache.removeCache(destID, name, caseSensitive);
        }

        /// <summary>
        /// Not synchronized, unlike the public methods. For each folder it walks the File refs in
        /// the folder's item collection for the server's file type and drops each file's cache
        /// entry.
        /// </summary>
        [JavaFlags(0)]
        internal virtual void discardFolders(java.util.Vector folders)
        {
            FileSyncCache fileSyncCache = this;
            java.util.Enumeration folderEnum = folders.elements();
            while (folderEnum.hasMoreElements())
            {
                Folder folder = (Folder) folderEnum.nextElement();
                Item_CacheRefCollection items = folder.getItemCollection(this.m_server.getTypeNames().FILE);
                java.util.Enumeration refs = items.getRefs().elements();
                while (refs.hasMoreElements())
                {
                    fileSyncCache.discardFileSyncInfo(folder, (File) refs.nextElement());
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void refreshFolders(java.util.Vector folderList)
        {
            FileSyncCache fileSyncCache = this;
            java.util.Vector v = new java.util.Vector();
            java.util.Vector vector = new java.util.Vector();
            java.util.Enumeration enumeration = folderList.elements();
            while (enumeration.hasMoreElements())
            {
                Folder folder = (Folder) enumeration.nextElement();
                // Case sensitivity is read separately for each folder's server client context.
                bool caseSensitiveFileNames = folder.getServer().getClientContext().getCaseSensitiveFileNames();
                if (caseSensitiveFileNames)
                {
                    v.addElement(folder);
                }
                else
                {
                    vector.addElement(folder);
                }
            }
            // The folders are split into two groups because one CmdGetSyncInfo carries a single
            // case flag for all its entries. An empty group returns at once inside the private
            // overload.
            fileSyncCache.refreshFolders(v, true);
            fileSyncCache.refreshFolders(vector, false);
        }

        private void refreshFolders(java.util.Vector folderList, bool bCaseSensitive)
        {
            FileSyncCache fileSyncCache = this;
            // Returning early on an empty list also avoids elementAt(0) below, which would have no
            // element to read.
            if (folderList.size() == 0)
            {
                return;
            }
            // DestIDCache is filled for the whole group before the loop, which then asks it for
            // each folder's ID.
            DestIDCache.populate(folderList);
            java.util.Vector vector = new java.util.Vector();
            java.util.Enumeration items = folderList.elements();
            while (items.hasMoreElements())
            {
                Folder folder = (Folder) items.nextElement();
                java.util.Enumeration files = folder.enumerateItems(folder.getTypeNames().FILE);
                // Every file in the folder is given the folder path's destination ID, which the
                // code casts to int.
                int iD = (int) DestIDCache.getID(folder, folder.getPath());
                while (files.hasMoreElements())
                {
                    File file = (File) files.nextElement();
                    string name = file.getName();
                    // This may be null when nothing is cached yet. SyncInfoImpl then reports a
                    // record ID of -1.
                    StatusDataImpl impl = fileSyncCache.lookup(iD, name, bCaseSensitive);
                    vector.addElement(new SyncInfoImpl(this, name, bCaseSensitive, iD, impl));
                }
            }
            SyncInfoCollectionImpl syncInfoCollection = new SyncInfoCollectionImpl(this, vector);
            // The whole group is sent under the view session of the first folder's view.
            Folder firstFolder = (Folder) folderList.elementAt(0);
            // The collection lets the command read each record, and each record's setData stores
            // what the server returns.
            CmdGetSyncInfo getSyncInfo = new CmdGetSyncInfo(syncInfoCollection, bCaseSensitive, this.m_server.getRepositoryID());
            getSyncInfo.execute(m_server.useConnection(), m_server.getSession().getID(), m_server.getViewSession(firstFolder.getView()).getID(), m_server.getComponentID(ServerComponentInfo.FILE));
        }

        private StatusDataImpl lookup(Folder folder, string path)
        {
            FileSyncCache fileSyncCache = this;
            ClientContext clientContext = folder.getServer().getClientContext();
            // Derives the destination ID from the path's parent directory and the name with the
            // client's delimiter, then looks them up with the client's case rule.
            return fileSyncCache.lookup(fileSyncCache.getFileDestID(folder, path), FileUtils.getName(path, clientContext.getFilePathDelimiter()), clientContext.getCaseSensitiveFileNames());
        }

        private StatusDataImpl lookup(int destID, string name, bool bCaseSensitive)
        {
            // Yields null both when the directory has no inner table and when the name is absent
            // from it.
            java.util.Hashtable tb = (java.util.Hashtable) this.m_cache.get(new java.lang.Integer(destID));
            if (tb == null)
            {
                return null;
            }
            string cache = name;
            if (!bCaseSensitive)
            {
                cache = StringImpl.toLowerCase(cache);
            }
            return (StatusDataImpl) tb.get(cache);
        }

        private void printCache()
        {
            java.lang.System.@out.println("!!!!! Status Cache !!!!!!");
            java.util.Enumeration keys = this.m_cache.keys();
            while (keys.hasMoreElements())
            {
                java.lang.Integer intID = (java.lang.Integer) keys.nextElement();
                java.lang.System.@out.println("DESTID = " + intID.ToString());
                java.util.Hashtable tb = (java.util.Hashtable) this.m_cache.get(intID);
                java.util.Enumeration content = tb.keys();
                while (content.hasMoreElements())
                {
                    string file = (string) content.nextElement();
                    java.lang.System.@out.println("FILE: " + file);
                    java.lang.System.@out.println("Data: " + tb.get(file));
                }
                java.lang.System.@out.println("=============");
            }
            java.lang.System.@out.println("!!!!! Status Cache !!!!!!");
        }

        private void removeCache(int destID, string name, bool bCaseSensitive)
        {
            // A directory with no table means there is nothing to remove.
            java.util.Hashtable tb = (java.util.Hashtable) this.m_cache.get(new java.lang.Integer(destID));
            if (tb == null)
            {
                return;
            }
            string key = name;
            if (!bCaseSensitive)
            {
                key = StringImpl.toLowerCase(key);
            }
            tb.remove(key);
        }

        private void cache(Folder folder, string path, StatusDataImpl value)
        {
            FileSyncCache fileSyncCache = this;
            if (value.isValid())
            {
                ClientContext clientContext = folder.getServer().getClientContext();
                fileSyncCache.cache(fileSyncCache.getFileDestID(folder, path), FileUtils.getName(path, clientContext.getFilePathDelimiter()), clientContext.getCaseSensitiveFileNames(), value);
            }
        }

        /// <summary>
        /// Used by SyncInfoImpl.setData to store server answers. Invalid values are ignored, and a
        /// new inner table starts with capacity 20.
        /// </summary>
        private void cache(int destID, string name, bool bCaseSensitive, StatusDataImpl value)
        {
            if (!value.isValid())
            {
                return;
            }
            java.util.Hashtable tb = (java.util.Hashtable) this.m_cache.get(new java.lang.Integer(destID));
            if (tb == null)
            {
                tb = new java.util.Hashtable(20);
                this.m_cache.put(new java.lang.Integer(destID), tb);
            }
            string cache = name;
            if (!bCaseSensitive)
            {
                cache = StringImpl.toLowerCase(cache);
            }
            // Replaces any earlier status stored under the same key.
            tb.put(cache, value);
        }

        /// <summary>
        /// Takes the parent of the path using the client's delimiter, makes it absolute, and
        /// resolves it through DestIDCache with this server and the folder.
        /// </summary>
        private int getFileDestID(Folder folder, string path)
        {
            ClientContext clientContext = ((Item) folder).getServer().getClientContext();
            string parent = FileUtils.getParent(path, clientContext.getFilePathDelimiter());
            string absolutePath = FileUtils.getAbsolutePath(parent);
            return DestIDCache.getID(this.m_server, folder, absolutePath);
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
        private void initFields()
        {
            this.m_server = null;
            this.m_cache = new java.util.Hashtable(500);
        }

        [JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone((object) this);
            return base.MemberwiseClone();
        }

        [JavaFlags(32769)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

 
        /// <summary>
        /// Request and response record for one file in a CmdGetSyncInfo call. It carries the name,
        /// case flag, destination ID and any status already cached. Apart from the record ID, name
        /// and destination ID, its getters return fixed values.
        /// </summary>
        [JavaInterfaces(new string[] { "1;com/quavavio/starteam/SyncInfo;" }), JavaFlags(34), InnerAttribute]
        private class SyncInfoImpl : com.quavavio.starteam.SyncInfo
        {
            private string m_name;
            private bool m_bCaseSensitive;

            private int m_destID;

            private StatusDataImpl m_data;

            private FileSyncCache m_owner;

            public SyncInfoImpl(FileSyncCache owner, string str, bool caseSensitive, int destID, StatusDataImpl data)
            {
                m_owner = owner;
                ObjectImpl.getClass(owner);
                this.m_name = str;
                this.m_bCaseSensitive = caseSensitive;
                this.m_destID = destID;
                this.m_data = data;
            }

            public virtual int getRecordID()
            {
                // A file with no cached status reports -1.
                if (this.m_data == null)
                {
                    return -1;
                }
                return this.m_data.getRecordID();
            }

            // The tip and modification getters below return constants (false, -1, 0, 0 and 0.0)
            // whatever the record holds.
            public virtual bool getSyncAndTipDiffer()
            {
                return false;
            }

            public virtual string getFileName()
            {
                return this.m_name;
            }

            public virtual int getTipObjectID()
            {
                return -1;
            }

            public virtual int getTipRevision()
            {
                return 0;
            }

            public virtual int getTipContentRevision()
            {
                return 0;
            }

            public virtual double getModifiedTime()
            {
                return 0.0;
            }

            public virtual int getDestID()
            {
                return this.m_destID;
            }

            public virtual void setData(StStatusData data)
            {
                // Wraps the server's StStatusData and stores it in the owner's cache under this
                // record's destination ID, name and case rule. Invalid data is skipped by cache.
                m_owner.cache(this.m_destID, this.m_name, this.m_bCaseSensitive, new StatusDataImpl(data));
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
            protected internal virtual object MemberwiseClone()
            {
                ObjectImpl.clone((object) this);
                return base.MemberwiseClone();
            }

            [JavaFlags(32769)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Index-based view over the SyncInfoImpl vector handed to CmdGetSyncInfo. getSyncInfo
        /// reads by position, and getUniqueID returns the index itself, so index 3 has unique ID 3.
        /// </summary>
        [JavaInterfaces(new string[] { "1;com/quavavio/starteam/SyncInfoCollection;" }), JavaFlags(32), InnerAttribute]
        internal class SyncInfoCollectionImpl : com.quavavio.starteam.SyncInfoCollection
        {
            private java.util.Vector m_syncInfo;

            private FileSyncCache m_owner;

            // Set by the constructor before initFields copies it into m_syncInfo.
            [JavaFlags(16)]
            internal java.util.Vector m_initialSyncInfo;

            public virtual int size()
            {
                return this.m_syncInfo.size();
            }

            public virtual SyncInfo getSyncInfo(int id)
            {
                return (SyncInfo) this.m_syncInfo.elementAt(id);
            }

            public virtual int getUniqueID(int index)
            {
                return index;
            }

            public SyncInfoCollectionImpl(FileSyncCache owner, java.util.Vector syncInfo)
            {
                FileSyncCache.SyncInfoCollectionImpl collection = this;
                m_owner = owner;
                ObjectImpl.getClass(owner);
                m_initialSyncInfo = syncInfo;
                // Must run after m_initialSyncInfo is assigned, or m_syncInfo would be set to
                // null.
                collection.initFields();
            }

            [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
            private void initFields()
            {
                this.m_syncInfo = m_initialSyncInfo;
            }

            [JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            protected internal virtual object MemberwiseClone()
            {
                ObjectImpl.clone((object) this);
                return base.MemberwiseClone();
            }

            [JavaFlags(32769)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
