/*
 * Maps canonical absolute directory paths to server-side IDs, stored in the server's shared
 * dest-ID hashtable. When the server stores sync data locally, nothing is cached and getID returns
 * -1. A lookup checks the hashtable first; on a miss it sends one path-ID command per
 * case-sensitivity group and caches every returned ID. The getID overload that takes only a folder
 * also prefetches nearby folders whose IDs are still unknown. Every path is normalised the same
 * way before it is stored or looked up, so keys match.
 */
namespace com.quavavio.starteam
{
	using System;
	using com.quavavio.util;

	internal class DestIDCache
	{
		internal DestIDCache()
		{
		}

		/// <summary>
		/// Uses the first folder's server for every folder. It gathers the paths not yet cached and
		/// fetches them all in a single request using that server's case-sensitivity setting.
		/// </summary>
		public static void populate(java.util.Vector folders)
		{
			if (folders.isEmpty())
			{
				return;
			}
			Server server = ((Folder) folders.firstElement()).getServer();
			if (server.isSyncStoredLocally())
			{
				return;
			}
			java.util.Vector paths = new java.util.Vector();
			
			{
				java.util.Enumeration E = folders.elements();
				while (E.hasMoreElements())
				{
					Folder folder = (Folder) E.nextElement();
					String path = getPath(folder, folder.getPath());
					int id = findID(server, path);
					if (id == - 1)
					{
						paths.addElement(path);
					}
				}
			}
			if (paths.isEmpty())
			{
				return;
			}
			String[] temp;
			
			{
				temp = new String[paths.size()];
				int index = 0;
				java.util.Enumeration E = paths.elements();
				while (E.hasMoreElements())
				{
					String path = (String) E.nextElement();
					temp[index++] = path;
				}
			}
			bool bCaseSensitive = server.getClientContext().getCaseSensitiveFileNames();
			fetchIDsFromServer(temp, bCaseSensitive, server);
		}

		/// <summary>
		/// On a miss, fetchIDs also fetches the parent, sibling and child folders, so later lookups
		/// for neighbouring folders can be answered from the cache.
		/// </summary>
		public static int getID(Folder folder, String directoryPath)
		{
			if (folder.getServer().isSyncStoredLocally())
			{
				return - 1;
			}
			String path = getPath(folder, directoryPath);
			Server server = folder.getServer();
			int id = findID(server, path);
			if (id == - 1)
				return fetchIDs(folder, path);
			else
				return id;
		}

		/// <summary>
		/// Fetches only the requested path, using the given server rather than the folder's. It
		/// then returns whatever the server reported, now stored in the cache.
		/// </summary>
		public static int getID(Server server, Folder folder, String directoryPath)
		{
			if (server.isSyncStoredLocally())
			{
				return - 1;
			}
			String path = getPath(folder, directoryPath);
			int id = findID(server, path);
			if (id == - 1)
			{
				String[] temp = new String[1];
				temp[0] = path;
				bool bCaseSensitive = server.getClientContext().getCaseSensitiveFileNames();
				fetchIDsFromServer(temp, bCaseSensitive, server);
				return findID(server, path);
			}
			else
				return id;
		}
		
		private static String getPath(Folder folder)
		{
			String path = folder.getPath();
			return getPath(folder, path);
		}
		
		private static String getPath(Folder folder, String path)
		{
			// Makes the path absolute, then canonical under the client's case-sensitivity setting,
			// so the same directory yields the same key.
			bool bCaseSensitive = folder.getServer().getClientContext().getCaseSensitiveFileNames();
			path = FileUtils.getAbsolutePath(path);
			path = FileUtils.getCanonicalPathName(path, bCaseSensitive);
			return path;
		}
		
		private static int findID(Server server, String path)
		{
			System.Object o = null;
			java.util.Hashtable cache = server.getDestIDCache();
			o = cache.get(path);
			// An absent key returns -1. A cached value of -1 reads the same as a miss, so it is
			// fetched again next time.
			if (o == null)
			{
				return - 1;
			}
			return ((java.lang.Integer) o).intValue();
		}
		
		private static int fetchIDs(Folder folder, String requestedPath)
		{
			java.util.Vector tofetch = new java.util.Vector();
			gatherFolders2(folder, tofetch);
			// Counts the requested path plus each gathered folder, grouped by each folder's server
			// case flag, to size the two path arrays. Example: a case-insensitive request with
			// three case-insensitive neighbours gives csNongather 4 and csGather 0.
			int csGather = 0;
			int csNongather = 0;
					
			if (folder.getServer().getClientContext().getCaseSensitiveFileNames())
			{
				csGather++;
			}
			else
				csNongather++;

			java.util.Enumeration E = tofetch.elements();
			while (E.hasMoreElements())
			{
				Folder f = (Folder) E.nextElement();
				bool bCS = f.getServer().getClientContext().getCaseSensitiveFileNames();
				if (bCS)
				{
					csGather++;
				}
				else
					csNongather++;
			}
						
			String[] pathsCSgather = new String[csGather];
			String[] pathsCSnongather = new String[csNongather];
			int numCSgather = 0;
			int numCSnongather = 0;
				
			if (folder.getServer().getClientContext().getCaseSensitiveFileNames())
			{
				pathsCSgather[numCSgather++] = requestedPath;
			}
			else
			{
				pathsCSnongather[numCSnongather++] = requestedPath;
			}
			
			for (E = tofetch.elements(); E.hasMoreElements(); )
			{
				Folder f = (Folder) E.nextElement();
				if (f.getServer().getClientContext().getCaseSensitiveFileNames())
				{
					// Neighbour paths come from each folder's own path, not from the requested
					// directory path.
					pathsCSgather[numCSgather++] = getPath(f);
				}
				else
				{
					pathsCSnongather[numCSnongather++] = getPath(f);
				}
			}
			Server server = folder.getServer();
			// Two requests cover the two case modes. An empty array returns without a server call.
			fetchIDsFromServer(pathsCSgather, true, server);
			fetchIDsFromServer(pathsCSnongather, false, server);			
			return findID(server, requestedPath);
		}
				
		private static void  fetchIDsFromServer(System.String[] paths, bool bCaseSensitive, Server server)
		{
			if (paths.Length == 0)
			{
				return ;
			}
			int fileComponentID = server.getComponentID(ServerComponentInfo.FILE);
			CmdGetPathIDs cmd = new CmdGetPathIDs(paths, bCaseSensitive);
			// The command runs with view ID 0 and the file component ID.
			cmd.execute(server.useConnection(), server.getSession().getID(), 0, fileComponentID);
			int[] ids = cmd.getPathIDs();
			// Relies on the returned IDs being in the same order as the paths, one per path.
			for (int x = 0; x < paths.Length; x++)
				cacheID(server, paths[x], ids[x]);
		}
		
		private static void  cacheID(Server server, String path, int id)
		{
			java.util.Hashtable cache = server.getDestIDCache();
			cache.put(path, new java.lang.Integer(id));
		}
		
		/// <summary>
		/// Recursively collects every folder in the subtree whose own path has no cached ID.
		/// </summary>
		private static void  gatherFolders(Folder folder, java.util.Vector v)
		{
			if (getFolderID(folder) == - 1)
			{
				v.addElement(folder);
			}
			foreach (Folder subFolder in folder.getSubFolders())
			{
				gatherFolders(subFolder, v);
			}
		}
		
		/// <summary>
		/// Adds the folder only when it is non-null and its own path has no cached ID.
		/// </summary>
		private static void  addToGather(Folder f, java.util.Vector v)
		{
			if (f != null)
				if (getFolderID(f) == - 1)
					v.addElement(f);
		}
		
		/// <summary>
		/// Collects the parent (or the folder itself at the root), the parent's subfolders (which
		/// include the folder), and the folder's own subfolders.
		/// </summary>
		private static void  gatherFolders2(Folder folder, java.util.Vector v)
		{			
			if (folder.getParentFolder() == null)
			{
				addToGather(folder, v);
			}
			else
			{
				addToGather(folder.getParentFolder(), v);
				foreach (Folder f in folder.getParentFolder().getSubFolders())
				{
					addToGather(f, v);
				}
			}
			foreach (Folder c in folder.getSubFolders())
			{
				addToGather(c, v);
			}			
		}
		
		private static int getFolderID(Folder folder)
		{
			String path = getPath(folder);
			Server server = folder.getServer();
			return findID(server, path);
		}
		override public System.String ToString()
		{
			return base.ToString();
		}
		virtual protected internal System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
