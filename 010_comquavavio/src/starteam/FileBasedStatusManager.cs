/*
 * Caches per-directory SyncDB objects that hold sync records for the files in each folder, and
 * bounds the total record count with a least-recently-used list. Cached DBs sit in dbs, and each
 * is also carried by a Link in a circular doubly linked list whose head, syncList, is the most
 * recently moved link and whose prev is the tail. currentRecords is the sum of all cached DB
 * sizes. Every operation that touches a DB reads its size before and after and reports the
 * difference through notifyDBChange, and makeRoom drops links from the tail until the count is
 * within maxRecords. A central directory selects central mode; without one the manager is
 * per-folder.
 */
using System;
using System.Collections;

using com.quavavio.util;

namespace com.quavavio.starteam
{
	public partial class FileBasedStatusManager
	{
		/// <summary>
		/// Maps each repository ID string to the single instance first stored for it; see
		/// getRepositoryID.
		/// </summary>
		private Hashtable m_serverIDs = new Hashtable(100);
		private Hashtable dbs = new Hashtable();
		private Link syncList;
		/// <summary>
		/// Running total of the entries in all cached DBs, kept only through notifyDBChange.
		/// </summary>
		private int currentRecords;
		private java.io.File m_centralDir;
		private int maxRecords = 50;

		private void clearAll()
		{
			// Dropping the head and the table discards every cached DB at once, so the count
			// restarts at zero.
			this.syncList = null;
			this.dbs = new Hashtable();
			this.currentRecords = 0;
		}

		private void makeRoom()
		{
			// Evicts from the tail, which is the link that has gone longest without moving to the
			// front. The loop also stops if the list empties before the count falls.
			if (currentRecords > maxRecords)
			{
				debug("making room, was: " + currentRecords);
				while (currentRecords > maxRecords)
				{
					Link last = getLastLink();
					if (last == null)
					{
						break;
					}
					dropLink(last);
				}
				debug("done making room, now: " + currentRecords);
			}
		}

		internal virtual void notifyDBChange(int oldSize, int newSize)
		{
			// Example: a DB growing from 10 to 13 entries adds 3, and dropping a 7-entry DB (7 to
			// 0) subtracts 7.
			currentRecords += (newSize - oldSize);
		}

		private void printLRU()
		{
			if (syncList == null)
			{
				System.Console.WriteLine("NO LRU LIST");
			}
			else
			{
				System.Console.WriteLine("LRU list:");
				Link first = syncList;
				Link next = syncList.next;
				System.Console.WriteLine("    " + first.data.getPath() + " size=" + first.data.size());

				// Walks the circle from the head's successor until it returns to the head, so each
				// link prints once.
				for (; next != first; next = next.next)
				{
					System.Console.WriteLine("    " + next.data.getPath() + " size=" + next.data.size());
				}
				System.Console.WriteLine("end LRU list.");
			}
		}

		/// <summary>
		/// Example with head A in the circle A, B, C: moving C unlinks it, leaving A and B joined,
		/// then splices C between B (the old tail) and A and makes it the head, giving C, A, B.
		/// </summary>
		private void moveToFront(Link link)
		{
			if (syncList == null)
			{
				// empty list
				syncList = link;
				link.next = link;
				link.prev = link;
			}
			else if (link == syncList)
			{
				// no op - already at head
			}
			else
			{
				// link out
				Link node = link.prev;
				Link tnext = link.next;
				// A new link has null neighbours, so there is nothing to unlink before inserting
				// it.
				if (node != null)
				{
					node.next = tnext;
					tnext.prev = node;
				}
				// insert it
				Link newNext = syncList;
				Link newPrev = syncList.prev;

				syncList = link;
				link.next = newNext;
				newNext.prev = link;
				link.prev = newPrev;
				newPrev.next = link;
			}
		}

		private void dropLink(Link link)
		{
			if (syncList == link)
			{
				// A head whose next is itself is the only link, so the list becomes empty.
				if (link.next == link)
				{
					// single link in list
					syncList = null;
					debug("dropping: " + link.data.getPath());
					dbs.Remove(link.data.getPath());
					notifyDBChange(link.data.size(), 0);
					link.data = null;
					link.next = null;
					link.prev = null;
				}
			}
			else
			{
				debug("dropping: " + link.data.getPath());
				// Removing from dbs and subtracting the DB's full size keeps the table, the list
				// and currentRecords consistent.
				dbs.Remove(link.data.getPath());
				notifyDBChange(link.data.size(), 0);
				Link node = link.prev;
				Link nxt = link.next;
				link.data = null;
				link.next = null;
				link.prev = null;
				node.next = nxt;
				nxt.prev = node;
			}
		}

		private Link getLastLink()
		{
			if (syncList != null)
			{
				// The list is circular, so the head's prev is the tail.
				return syncList.prev;
			}
			return null;
		}

		private FileBasedStatusManager()
		{
		}

		internal FileBasedStatusManager(int max, java.io.File centralDir)
		{
			maxRecords = max;
			m_centralDir = centralDir;
		}

		internal FileBasedStatusManager(int max)
		{
			maxRecords = max;
		}

		public virtual bool isCentral()
		{
			// Central mode is decided only by whether a central directory was given.
			return (!isPerFolder());
		}
		public virtual bool isPerFolder()
		{
			return (m_centralDir == null);
		}

		/// <exception cref="java.io.IOException">java.io.IOException</exception>
		internal virtual void setLocation(java.io.File path)
		{
			if (m_centralDir == null)
			{
				// A per-folder manager has no location to change.
				throw new java.lang.RuntimeException(Res.getString(ResIDs.CAN_NOT_CHANGE_STATUS_MANAGER_LOCATION));
			}
			if (path == null)
			{
				Assert.nullArgument("File");
			}
			string newDirPath = path.getCanonicalPath();
			string oldDirPath = m_centralDir.getCanonicalPath();
			// Canonical paths are compared so that two spellings of the same folder do not flush
			// the cache. Only a real change replaces the directory and discards all cached DBs.
			if (!String.Equals(newDirPath, oldDirPath))
			{
				m_centralDir = path;
				clearAll();
			}
		}

		/// <exception cref="java.io.IOException">java.io.IOException</exception>
		internal virtual void refresh(java.io.File file, bool cs)
		{
			// Cannot actually call getFileSyncInfo, since we might be called 
			// before the repository ID and path is properly set on the File.
			java.io.File f = null;
			try
			{
				// Make our own copy, since we don't get or put a sync db.  If there
				// is no DB already in memory, then we just leave without reading the
				// file - we have nothing to refresh.
				f = new java.io.File(file.getCanonicalPath());
			}
			catch(java.io.IOException e)
			{
				// A path that cannot be canonicalized is treated as having nothing to refresh.
				return;
			}
			string dirPath = f.getParent();
			SyncDB db = getDB(dirPath, false, cs);
			if (db != null)
			{
				int oldsize = db.size();
				db.refresh();
				int newsize = db.size();
				// The DB may reread its file and change size, so the delta is reported.
				notifyDBChange(oldsize, newsize);
			}
		}
		/// <exception cref="java.io.IOException">java.io.IOException</exception>
		public virtual FileSyncInfo getFileSyncInfo(java.io.File file, bool cs)
		{
			java.io.File f = null;
			try
			{
				// Make our own copy, since we don't get or put a sync db
				f = new java.io.File(file.getCanonicalPath());
			}
			catch(java.io.IOException e)
			{
				return null;
			}
			string parent = f.getParent();
			string child = f.getName();
			SyncDB db = getDB(parent, false, cs);
			if (db != null)
			{
				// Even a lookup is bracketed by size reads, so any size change it causes is
				// counted.
				int oldsize = db.size();
				FileSyncInfo fsi = db.getSyncInfo(child);
				int newsize = db.size();
				notifyDBChange(oldsize, newsize);
				return fsi;
			}
			return null;
		}

		/// <exception cref="java.io.IOException">java.io.IOException</exception>
		public virtual void setFileSyncInfo(java.io.File file, FileSyncInfo rec, bool cs)
		{
			// Unlike the other methods, a canonicalization failure here propagates as an
			// IOException instead of being ignored.
			java.io.File f = new java.io.File(file.getCanonicalPath());
			string dirPath = f.getParent();
			string child = f.getName();
			// Passes true where the other callers pass false, and uses the result without a null
			// check.
			SyncDB db = getDB(dirPath, true, cs);
			int oldsize = db.size();
			db.setSyncInfo(child, rec);
			int newsize = db.size();
			notifyDBChange(oldsize, newsize);
		}

		/// <exception cref="java.io.IOException">java.io.IOException</exception>
		public virtual void deleteFileSyncInfo(java.io.File file, bool cs)
		{
			java.io.File f = null;
			try
			{
				// Make our own copy, since we don't get or put a sync db
				f = new java.io.File(file.getCanonicalPath());
			}
			catch(java.io.IOException e)
			{
				return;
			}
			string dirPath = f.getParent();
			string child = f.getName();
			SyncDB db = getDB(dirPath, false, cs);
			if (db != null)
			{
				int oldsize = db.size();
				db.removeSyncInfo(child);
				int newsize = db.size();
				notifyDBChange(oldsize, newsize);
			}
		}

		internal virtual string getRepositoryID(string id)
		{
			// Interns IDs: two distinct but equal strings both come back as the instance stored
			// first. For example, the first "abc" is stored, and a later equal "abc" returns that
			// first instance.
			string theID = (string) m_serverIDs[id];
			if (theID == null)
			{
				theID = id;
				m_serverIDs.Add(id, id);
			}
			return theID;
		}

		/// <exception cref="java.io.IOException">java.io.IOException</exception>
		private void dumpSync(java.io.File dir, bool cs)
		{
			string key = null;
			if (dir.isDirectory())
			{
				// A directory is its own key; for a file the key is its parent folder's canonical
				// path.
				key = dir.getCanonicalPath();
			}
			else
			{
				// file
				java.io.File file = new java.io.File(dir.getCanonicalPath());
				key = file.getParent();
			}
			SyncDB db = getDB(key, false, cs);
			if (db != null)
			{
				db.debugDump();
			}
		}

		private void debug(object o)
		{
		}

		private void debugDump()
		{
			System.Console.WriteLine("Max: " + maxRecords);
			System.Console.WriteLine("Current: " + currentRecords);
			printLRU();
			System.Console.WriteLine("Repository IDs:");
			System.Collections.IDictionaryEnumerator dicEnumerator = m_serverIDs.GetEnumerator();
			while ( dicEnumerator.MoveNext() )
			{
				System.Console.WriteLine("    " + dicEnumerator.Key);
			}
		}

		private partial class Link
		{
			public Link next;
			public Link prev;
			/// <summary>
			/// The owning manager, set at construction.
			/// </summary>
			private FileBasedStatusManager m_manager;

			public Link(FileBasedStatusManager manager)
			{
				m_manager = manager;
				data = null;
				next = null;
				prev = null;
			}
		}
	}
}
