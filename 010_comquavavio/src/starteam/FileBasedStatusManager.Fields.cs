// Fields and helpers of the partial classes in FileBasedStatusManager.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	public partial class FileBasedStatusManager
	{
		/// <summary>
		/// The sync file of a working directory, most recently used first. A directory whose sync
		/// file does not exist yet gives null unless bCreate is set.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private SyncDB getDB(string dirPath, bool bCreate, bool cs)
		{
			lock (this)
			{
				string key = (m_centralDir != null) ? BaseFileUtils.getCanonicalPathName(BaseFileUtils.getAbsolutePath(dirPath), cs) : dirPath;
				Link link = (Link)dbs[key];
				if (link != null)
				{
					moveToFront(link);
					return link.data;
				}
				if (!bCreate && !syncFileExists(key))
				{
					return null;
				}
				SyncDB db = (m_centralDir != null) ? new SyncDB(dirPath, this, m_centralDir, cs) : new SyncDB(dirPath, this);
				link = new Link(this);
				link.data = db;
				dbs[db.getPath()] = link;
				moveToFront(link);
				notifyDBChange(0, db.size());
				makeRoom();
				return db;
			}
		}

		/// <summary>
		/// Whether the sync file of a directory exists, named as SyncDB names it: ".sbas/Sync" in
		/// the directory, or the MD5 of the canonical path under the central directory.
		/// </summary>
		private bool syncFileExists(string key)
		{
			if (m_centralDir == null)
			{
				return new java.io.File(new java.io.File(key, ".sbas"), "Sync").exists();
			}
			MD5 pathHash = new MD5();
			pathHash.computeBufferMD5(UTF8.StringToUtf8(key));
			sbyte[] digest = pathHash.getData();
			java.io.File dir = new java.io.File(m_centralDir, SyncDB.makeSubDirName(digest));
			return new java.io.File(dir, SyncDB.byteString(digest) + ".sdb").exists();
		}

		private partial class Link
		{
			internal SyncDB data;
		}
	}
}
