/*
 * Extends the base type's populate, refresh and discard for files, so that the file-name property
 * is included in any explicit property list and folder sync availability is kept in step. populate
 * and refresh first normalise the property list through getPopulatePropertyNames, then call the
 * base method, then call refreshSyncInfo. discard clears the file sync cache for the folder tree
 * before running the base discard. Sync handling happens only when the server reports that sync
 * data is not stored locally.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using java.util;
using java.net;
using java.io;
using javax.crypto;
using javax.crypto.spec;
namespace com.quavavio.starteam
{
    [JavaFlags(32)]
    internal class File_Type : Type
    {
        [JavaFlags(0)]
        internal File_Type(Server server, Type_Data data) :
            base(server, data)
        {
        }
        [JavaFlags(0)]
        internal override void populate(Folder folder, String[] propertyNames, int depth)
        {
            propertyNames = this.getPopulatePropertyNames(propertyNames);

            base.populate(folder, propertyNames, depth);

            this.refreshSyncInfo(folder, depth);
        }
        [JavaFlags(0)]
        internal override bool isRefreshRequired(Folder folder, String[] propertyNames, int depth)
        {

            // Adds no condition of its own, so the result is exactly the base result.
            if (base.isRefreshRequired(folder, propertyNames, depth))
            {
                return true;
            }
            return false;
        }
        [JavaFlags(0)]
        internal override void refresh(Folder folder, String[] propertyNames, int depth)
        {
            propertyNames = this.getPopulatePropertyNames(propertyNames);

            base.refresh(folder, propertyNames, depth);

            this.refreshSyncInfo(folder, depth);
        }
        private String[] getPopulatePropertyNames(String[] propertyNames)
        {

            // An empty array is treated like null, so an empty request and a missing list reach
            // the base in the same way.
            if (propertyNames != null && propertyNames.Length == 0)
            {
                propertyNames = null;
            }

            // For a non-null list without FILE_NAME, a new array is built with FILE_NAME first, so
            // [A, B] becomes [FILE_NAME, A, B]. A list that already holds it, in any position, is
            // returned unchanged, and the caller's array is never modified.
            if (propertyNames != null)
            {
                String fileNameProperty = this.getServer().getPropertyNames().FILE_NAME;
                bool doAdd = true;
                for (int i = 0; i < propertyNames.Length; ++i)
                {
                    if (StringImpl.equals(propertyNames[i], fileNameProperty))
                    {
                        doAdd = false;
                        break;
                    }
                }
                if (doAdd)
                {
                    String[] newPropertyNames = new String[propertyNames.Length + 1];
                    newPropertyNames[0] = fileNameProperty;
                    for (int i = 0; i < propertyNames.Length; ++i)
                    {
                        newPropertyNames[i + 1] = propertyNames[i];
                    }
                    propertyNames = newPropertyNames;
                }
            }
            return propertyNames;
        }
        private void refreshSyncInfo(Folder folder, int depth)
        {

            // The subtree down to depth is flattened and refreshed in one refreshFolders call, and
            // each folder in it is then flagged as having sync data available.
            if (!folder.getServer().isSyncStoredLocally())
            {
                Vector flattened = new Vector();
                Folder.flattenFolderTree(folder, flattened, depth);
                folder.getServer().refreshFolders(flattened);
                Enumeration en = flattened.elements();
                while (en.hasMoreElements())
                {
                    Folder curr = (Folder)en.nextElement();
                    curr.setSyncAvailable(true);
                }
            }
        }
        [JavaFlags(0)]
        internal override void discard(Folder folder, int depth)
        {

            if (!folder.getServer().isSyncStoredLocally())
            {
                Vector flattened = new Vector();
                Folder.flattenFolderTree(folder, flattened, depth);
                Enumeration en = flattened.elements();
                // The flags are set to unavailable after the cache entries are discarded, and
                // base.discard runs whether or not this branch was taken.
                this.getServer().getFileSyncCache().discardFolders(flattened);
                while (en.hasMoreElements())
                {
                    Folder curr = (Folder)en.nextElement();
                    curr.setSyncAvailable(false);
                }
            }
            base.discard(folder, depth);
        }
    }
}
