/*
 * Keeps an in-memory table from file name to FileSyncInfo for one directory and mirrors it to a
 * binary sync file, guarded by a lock file whose deletion counts as taking the lock. The
 * constructors choose where the sync and lock files live and then call refresh. The first location
 * is a subdirectory of a central directory named from an MD5 hash of the canonical path; the
 * second is a .sbas folder inside the path itself. refresh reloads through load only when the
 * file's timestamp or length differ from localtime and localsize, which saves, appends and wipes
 * update. saveSyncFile rewrites the whole file, while appendSyncRecord patches the end and the
 * record count in place, using offsets the last full save left in m_endPosition and
 * m_counterIndex. Each repository ID is written in full once per file and later referenced by
 * index through m_guidCache.
 */
using System;
namespace com.quavavio.starteam
{
	//////////////////////////////////////////////////////////////////////////////
	
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal partial class SyncDB
	{
		/// <summary>
		/// Only initializes fields, with no sync or lock file chosen; readSourceDirectory uses such
		/// a bare instance to reach the instance read helpers without loading a database.
		/// </summary>
		private SyncDB()
		{
			initializeFields();
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public SyncDB(string path, FileBasedStatusManager sm, java.io.File centralDir, bool bCaseSensitive)
		{
			initializeFields();
			statusmanager = sm;
			// The path is made absolute and canonical before hashing, with bCaseSensitive passed
			// through to getCanonicalPathName, so the hash and the stored path use the same
			// canonical form.
			string canonicalPath = com.quavavio.util.BaseFileUtils.getCanonicalPathName(com.quavavio.util.BaseFileUtils.getAbsolutePath(path), bCaseSensitive);
			com.quavavio.util.MD5 pathHash = new com.quavavio.util.MD5();
			pathHash.computeBufferMD5(com.quavavio.util.UTF8.StringToUtf8(canonicalPath));
			sbyte[] digest = pathHash.getData();
			// The digest names both the subdirectory, from its leading bits via makeSubDirName,
			// and the files, from the full digest via byteString, which spreads databases over at
			// most 1024 subdirectories.
			string subDirName = makeSubDirName(digest);
			java.io.File syncDir = new java.io.File(centralDir, subDirName);
			this.path = canonicalPath;
			// mkdirs also creates missing parents of syncDir; if creation fails, an IOException
			// carrying a localized message with the directory path is thrown.
			if (!syncDir.exists())
			{
				if (!syncDir.mkdirs())
				{
					string messageKey = ResIDs.UNABLE_TO_CREATE_DIR_FMT;
					object[] args = new object[1];
					args[0] = syncDir.getPath();
					throw new java.io.IOException(Res.formatKey(messageKey, args));
				}
			}
			string baseName = byteString(digest);
			// Both files share the hex digest as base name, e.g. a digest starting 1a c3 gives
			// 1ac3....sdb and 1ac3....lck inside subdirectory 1ac.
			syncfile = new java.io.File(syncDir, new java.lang.StringBuffer().append(baseName).append(".sdb").ToString());
			lockfile = new java.io.File(syncDir, new java.lang.StringBuffer().append(baseName).append(".lck").ToString());
			records = new java.util.Hashtable();
			// With localtime and localsize still at -1 this refresh always loads; if no sync file
			// exists yet, the load goes through obtainLock, which writes an empty one.
			refresh();
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static string makeSubDirName(sbyte[] data)
		{
			// Takes all 8 bits of the first byte and the top 2 bits of the second, giving a
			// multiple of 4 from 0 to 4092; for bytes 0x1A and 0xC3 this is 26*16 + 192/16 = 416 +
			// 12 = 428, hex 1ac.
			int value = (data[0] & 255) * 16 + (data[1] & 192) / 16;
			if (value == 0)
			{
				return "000";
			}
			java.lang.StringBuffer name = new java.lang.StringBuffer(3);
			// Left pads to three hex digits: 4 becomes 004 and 200 (hex c8) becomes 0c8.
			if (value < 256)
			{
				name.append("0");
			}
			if (value < 16)
			{
				name.append("0");
			}
			name.append(java.lang.Integer.toHexString(value));
			return name.ToString();
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static string byteString(sbyte[] data)
		{
			java.lang.StringBuffer result = new java.lang.StringBuffer();
			for (int i = 0; i < data.Length; i++)
			{
				// Masking with 255 turns the signed sbyte into 0..255, so -1 prints as ff, and
				// values under 16 get a leading zero so each byte is two digits; {0x0A, 0xFF}
				// gives 0aff.
				int value = data[i] & 255;
				string hex = java.lang.Integer.toHexString(value);
				if (value < 16)
				{
					result.append("0");
				}
				result.append(hex);
			}
			return result.ToString();
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public SyncDB(string path, FileBasedStatusManager sm)
		{
			initializeFields();
			statusmanager = sm;
			// Here the sync data lives in a .sbas folder inside the directory, created with mkdir,
			// so the directory itself must already exist; the path is stored as given, with no
			// canonicalization.
			java.io.File syncDir = new java.io.File(path, ".sbas");
			this.path = path;
			if (!syncDir.exists())
			{
				if (!syncDir.mkdir())
				{
					string messageKey = ResIDs.UNABLE_TO_CREATE_DIR_FMT;
					object[] args = new object[1];
					args[0] = syncDir.getPath();
					throw new java.io.IOException(Res.formatKey(messageKey, args));
				}
			}
			// Fixed names are used because the folder belongs to this one directory.
			syncfile = new java.io.File(syncDir, "Sync");
			lockfile = new java.io.File(syncDir, "SyncLock");
			records = new java.util.Hashtable();
			// As in the other constructor, the -1 sentinels make this refresh load, creating an
			// empty sync file through obtainLock if there is none.
			refresh();
		}
		
		//////////////////////////////////////////////////////////
		
		public virtual string getPath()
		{
			return path;
		}
		
		//////////////////////////////////////////////////////////
		
		public virtual string getCreator()
		{
			return creator;
		}
		
		//////////////////////////////////////////////////////////
		
		public virtual string getSourcePath()
		{
			return origpath;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void refresh()
		{
			// Reloads only when the file on disk differs in timestamp or length from localtime and
			// localsize, so repeated calls read nothing while the file is unchanged.
			if (isSyncModified())
			{
				load();
			}
		}
		
		//////////////////////////////////////////////////////////
		
		private bool isSyncModified()
		{
			// For a missing file lastModified and length both return 0, so the -1 sentinels from
			// initializeFields and wipeClean never match and always count as modified.
			long modified = syncfile.lastModified();
			long length = syncfile.length();
			return localtime != modified || localsize != length;
		}
		
		//////////////////////////////////////////////////////////
		
		public virtual int size()
		{
			// Counts the in-memory records without calling refresh, so the result reflects the
			// last load or change.
			return records.size();
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual SyncDB.Lock obtainLock()
		{
			// While currentLock is set, every call returns that same object, and only its dispose
			// clears it.
			object monitor = this;
			System.Threading.Monitor.Enter(monitor);
			try
			{
				if (currentLock != null)
				{
					return currentLock;
				}
				// Deleting the lock file is the acquisition step; it fails when the file is
				// already gone, and dispose recreates the empty file to release.
				bool acquired = lockfile.delete();
				if (!acquired)
				{
					// A missing sync file is treated as a fresh database: an empty one is written
					// and the lock granted; null is returned only when the sync directory's parent
					// is missing.
					if (!syncfile.exists())
					{
						if (!createEmptySyncFile())
						{
							return null;
						}
					}
					else
					{
						// Otherwise the lock file is presumably held elsewhere, so delete is
						// retried in a tight loop, without sleeping, for up to 2000 ms.
						long start = java.lang.System.currentTimeMillis();
						while (true)
						{
							long now = java.lang.System.currentTimeMillis();
							if (now - start > 2000L)
							{
								break;
							}
							acquired = lockfile.delete();
							if (acquired)
							{
								break;
							}
						}
						// Whether or not a retry succeeded, the recorded timestamp and size are
						// zeroed so the next refresh treats the existing file as changed and
						// reloads it, and the lock object is then granted.
						localtime = 0L;
						localsize = 0L;
					}
				}
				currentLock = new SyncDB.LockImpl(this);
				return currentLock;
			}
			finally
			{
				System.Threading.Monitor.Exit(monitor);
			}
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual FileSyncInfo getSyncInfo(string filename)
		{
			object monitor = this;
			System.Threading.Monitor.Enter(monitor);
			try
			{
				// Refreshes under the monitor before the lookup so changes written to the file by
				// another SyncDB are seen; a name with no record gives null.
				refresh();
				return (FileSyncInfo)(object)records.@get((object)filename);
			}
			finally
			{
				System.Threading.Monitor.Exit(monitor);
			}
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void appendSyncRecord(string name, FileSyncInfo @record)
		{
			// Appends can only reference a repository ID by an index already in m_guidCache; for a
			// new ID the whole file is rewritten by saveSyncFile from the current contents of
			// records instead of appending this one record.
			java.lang.Integer guidIndex = (java.lang.Integer)(object)m_guidCache.@get((object)@record.getRevisionIdentifier().getRepositoryID());
			if ((object)guidIndex == null)
			{
				saveSyncFile();
			}
			else
			{
				java.io.RandomAccessFile file = null;
				try
				{
					try
					{
						// If the file cannot be opened, all in-memory state is dropped, leaving
						// the -1 sentinels so the next refresh reloads.
						file = new java.io.RandomAccessFile(syncfile, "rw");
					}
					catch (java.io.FileNotFoundException)
					{
						wipeClean();
						return;
					}
					SyncDB.RAOutputStream output = new SyncDB.RAOutputStream(file);
					// pos starts at m_endPosition so it keeps tracking the absolute byte offset
					// while the name and record are written, and m_recordIndices maps the name to
					// where its entry begins.
					output.seek((long) m_endPosition);
					m_recordIndices.put((object)name, (object)new java.lang.Integer(m_endPosition));
					int[] pos = new int[1];
					pos[0] = m_endPosition;
					writeString(output, name, pos);
					// Passing m_guidCache as the id cache makes write find the ID checked above
					// and emit its index; index can be null because the found branch never assigns
					// a new number.
					write(@record, (java.io.OutputStream) output, m_guidCache, (int[]) null, pos);
					m_endPosition = pos[0];
					// The header count at m_counterIndex is then overwritten in place with the
					// incremented m_counter; the pos value this leaves is not used afterwards.
					output.seek((long) m_counterIndex);
					m_counter++;
					writeInt(output, m_counter, pos);
				}
				finally
				{
					if ((object)file != null)
					{
						file.close();
						// Recording the timestamp and size after close keeps this instance's own
						// write from triggering a reload on the next refresh.
						localtime = syncfile.lastModified();
						localsize = syncfile.length();
					}
				}
			}
			return;
		}
		
		//////////////////////////////////////////////////////////
		
		private void rollback(string name, object old)
		{
			// A non-null old value is put back under name; a null one means the name had no
			// record, so it is removed.
			if (old != null)
			{
				records.put((object)name, old);
			}
			else
			{
				records.@remove((object)name);
			}
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void load()
		{
			// If this instance holds no lock, one is taken just for the load and released in the
			// outer finally; .NET monitors are reentrant, so obtainLock can enter this one again.
			SyncDB.Lock syncLock = null;
			try
			{
				object monitor = this;
				System.Threading.Monitor.Enter(monitor);
				try
				{
					if (currentLock == null)
					{
						syncLock = obtainLock();
						if (syncLock == null)
						{
							// A null lock means the sync directory could not be set up, and
							// nothing is loaded.
							return;
						}
					}
					loadSyncFile();
				}
				finally
				{
					System.Threading.Monitor.Exit(monitor);
				}
			}
			finally
			{
				if (syncLock != null)
				{
					syncLock.dispose();
				}
			}
			return;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public static string readSourceDirectory(java.io.File syncfile)
		{
			// Reads only the header of a sync file, in the order saveSyncFile writes it: cookie,
			// version, build string, then the stored directory path, which is returned.
			SyncDB reader = new SyncDB();
			reader.syncfile = syncfile;
			java.io.FileInputStream fileInput = new java.io.FileInputStream(syncfile);
			java.io.InputStream input = null;
			int[] pos = new int[1];
			try
			{
				input = new java.io.BufferedInputStream((java.io.InputStream) fileInput);
				int cookie = reader.readInt(input, pos);
				// A wrong cookie or any version other than 2 yields null; for version 2 the build
				// string is skipped and the path string after it returned.
				if (cookie != MAGIC_COOKIE)
				{
					return null;
				}
				int version = reader.readInt(input, pos);
				if (version < 1)
				{
					return null;
				}
				if (version > 2)
				{
					return null;
				}
				if (version > 1)
				{
					reader.readString(input, pos);
					return reader.readString(input, pos);
				}
				return null;
			}
			finally
			{
				if ((object)input != null)
				{
					input.close();
				}
			}
		}
		
		//////////////////////////////////////////////////////////
		
		private void wipeClean()
		{
			// Empties both tables and the GUID cache, and sets the offsets, counter, timestamp and
			// size to -1, so the next refresh always reloads.
			records.clear();
			localtime = -1L;
			localsize = -1L;
			m_recordIndices.clear();
			m_guidCache.clear();
			m_endPosition = -1;
			m_counterIndex = -1;
			m_counter = -1;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void saveSyncFile()
		{
			// Writes, in order: cookie, version 2, build display string, path, record count, then
			// for each name its string followed by the record from write.
			java.io.FileOutputStream fileOutput = null;
			try
			{
				fileOutput = new java.io.FileOutputStream(syncfile);
			}
			catch (java.io.FileNotFoundException)
			{
				// If the file cannot be opened for writing, in-memory state is wiped and nothing
				// is written.
				wipeClean();
				return;
			}
			java.io.OutputStream output = new java.io.BufferedOutputStream((java.io.OutputStream) fileOutput, 4048);
			int[] pos = new int[1];
			m_counter = 0;
			// The index caches are rebuilt from scratch because IDs and offsets from an earlier
			// file no longer match this one.
			m_guidCache.clear();
			m_recordIndices.clear();
			m_counterIndex = -1;
			m_endPosition = -1;
			writeInt(output, MAGIC_COOKIE, pos);
			writeInt(output, 2, pos);
			writeString(output, BuildNumber.getDisplayString(), pos);
			writeString(output, path, pos);
			// m_counterIndex is the byte offset of the count field, which appendSyncRecord later
			// rewrites in place.
			m_counterIndex = pos[0];
			m_counter = records.size();
			writeInt(output, records.size(), pos);
			java.util.Enumeration keys = records.keys();
			// idcache and index number repository IDs in enumeration order: if names a and b are
			// under repository X and c under Y, a carries -1 and X (index 0), b carries 0, and c
			// carries -1 and Y (index 1).
			java.util.Hashtable idcache = new java.util.Hashtable();
			int[] index = new int[1];
			while (keys.hasMoreElements())
			{
				string name = (string)(object)keys.nextElement();
				m_recordIndices.put((object)name, (object)new java.lang.Integer(pos[0]));
				FileSyncInfo info = (FileSyncInfo)(object)records.@get((object)name);
				writeString(output, name, pos);
				write(info, output, idcache, index, pos);
			}
			// m_endPosition marks where the next appended entry starts; timestamp and size are
			// taken after close so they match the finished file.
			m_endPosition = pos[0];
			output.close();
			localtime = syncfile.lastModified();
			localsize = syncfile.length();
			return;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private bool createEmptySyncFile()
		{
			// The sync directory is created only when its parent exists, and only one level deep
			// with mkdir; otherwise state is wiped and false returned, which makes obtainLock
			// return null.
			java.io.File syncDir = new java.io.File(syncfile.getParent());
			if (!syncDir.exists())
			{
				java.io.File parentDir = new java.io.File(syncDir.getParent());
				if (!parentDir.exists())
				{
					wipeClean();
					return false;
				}
				syncDir.mkdir();
			}
			// wipeClean empties records first, so the saved file holds just a header with a count
			// of 0.
			wipeClean();
			saveSyncFile();
			return true;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private FileSyncInfo read(java.io.InputStream @in, string[] idcache, int[] index, int[] pos)
		{
			// Reads one record as writeRecord wrote it; the leading int is -1 when the repository
			// ID follows inline, or an index into idcache filled by earlier inline IDs in the same
			// file.
			string repositoryID = null;
			int flag = readInt(@in, pos);
			if (flag == -1)
			{
				// The inline ID goes through statusmanager.getRepositoryID, then takes the next
				// index in both idcache and m_guidCache, matching the numbering write used so
				// later appends can reference it.
				repositoryID = statusmanager.getRepositoryID(readString(@in, pos));
				m_guidCache.put((object)repositoryID, (object)new java.lang.Integer(index[0]));
				idcache[index[0]] = repositoryID;
				index[0] = index[0] + 1;
			}
			else
			{
				// An index outside idcache, or one pointing at a slot no inline ID filled, is
				// reported through corruptFileError.
				if (flag < 0 || flag >= idcache.Length)
				{
					corruptFileError(new java.lang.StringBuffer().append("SyncDB.read(), flag=").append(flag).append(", len=").append(idcache.Length).ToString());
				}
				repositoryID = idcache[flag];
				if (repositoryID == null)
				{
					corruptFileError(new java.lang.StringBuffer().append("SyncDB.read(), flag=").append(flag).append(", serverID=null").ToString());
				}
			}
			int rootObjectID = readInt(@in, pos);
			int objectID = readInt(@in, pos);
			int revisionNumber = readInt(@in, pos);
			int contentRevision = readInt(@in, pos);
			string dotNotation = readString(@in, pos);
			long fileSize = readLong(@in, pos);
			double fileTime = readDouble(@in, pos);
			// The digest is read as exactly 16 bytes through readOrDie, so a truncated file is
			// reported rather than giving a short digest; pos is then advanced by 16.
			sbyte[] fileMD5 = new sbyte[16];
			for (int i = 0; i < 16; i++)
			{
				fileMD5[i] = (sbyte) (readOrDie(@in) & 255);
			}
			pos[0] = pos[0] + 16;
			return new SimpleSyncRecord(repositoryID, rootObjectID, objectID, revisionNumber, contentRevision, dotNotation, fileSize, fileTime, fileMD5);
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual void write(FileSyncInfo rec, java.io.OutputStream @out, java.util.Hashtable idcache, int[] index, int[] pos)
		{
			// On a miss the ID takes the next number from index in both idcache and m_guidCache
			// and is written inline; on a hit only the stored number is written.
			string repositoryID = rec.getRevisionIdentifier().getRepositoryID();
			object cached = idcache.@get((object)repositoryID);
			bool writeGUID = false;
			int guidIndex = -1;
			if (cached == null)
			{
				writeGUID = true;
				idcache.put((object)repositoryID, (object)new java.lang.Integer(index[0]));
				m_guidCache.put((object)repositoryID, (object)new java.lang.Integer(index[0]));
				index[0] = index[0] + 1;
			}
			else
			{
				writeGUID = false;
				guidIndex = ((java.lang.Integer) cached).intValue();
			}
			writeRecord(rec, @out, writeGUID, guidIndex, pos);
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		internal virtual void writeRecord(FileSyncInfo rec, java.io.OutputStream @out, bool writeGUID, int guidIndex, int[] pos)
		{
			// Field order must match read exactly: flag or -1 plus inline ID, root object ID,
			// object ID, revision number, content revision, dot notation, file size, file time,
			// then the raw MD5 bytes.
			string repositoryID = rec.getRevisionIdentifier().getRepositoryID();
			if (writeGUID)
			{
				writeInt(@out, -1, pos);
				writeString(@out, repositoryID, pos);
			}
			else
			{
				// A negative index written here would be read back as the inline flag -1 or
				// rejected, so it is reported as corruption instead.
				if (guidIndex < 0)
				{
					corruptFileError(new java.lang.StringBuffer().append("SyncDB.writeRecord(), index=").append(guidIndex).ToString());
				}
				writeInt(@out, guidIndex, pos);
			}
			writeInt(@out, rec.getRevisionIdentifier().getRootObjectID(), pos);
			writeInt(@out, rec.getRevisionIdentifier().getObjectID(), pos);
			writeInt(@out, rec.getRevisionIdentifier().getRevisionNumber(), pos);
			writeInt(@out, rec.getRevisionIdentifier().getContentRevision(), pos);
			writeString(@out, rec.getRevisionIdentifier().getDotNotation(), pos);
			writeLong(@out, rec.getFileDigest().getFileSize(), pos);
			writeDouble(@out, rec.getFileDigest().getFileTime(), pos);
			sbyte[] md5Data = rec.getFileDigest().getFileMD5().getData();
			// The MD5 bytes have no length prefix; read always takes exactly 16.
			@out.write(md5Data);
			pos[0] = pos[0] + md5Data.Length;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private string readString(java.io.InputStream @in, int[] position)
		{
			// Strings are a length int then that many UTF-8 bytes; lengths below 0 or above 5000
			// go to corruptFileError before any array is allocated.
			int length = readInt(@in, position);
			if (length < 0)
			{
				corruptFileError(new java.lang.StringBuffer().append("SyncDB.readString(), len=").append(length).ToString());
			}
			if (length > 5000)
			{
				corruptFileError(new java.lang.StringBuffer().append("SyncDB.readString(), len2=").append(length).ToString());
			}
			if (length < 0)
			{
				throw new java.lang.NegativeArraySizeException();
			}
			sbyte[] data = new sbyte[length];
			for (int i = 0; i < length; i++)
			{
				data[i] = (sbyte) (readOrDie(@in) & 255);
			}
			position[0] = position[0] + length;
			return com.quavavio.util.UTF8.Utf8ToString(data);
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static void writeString(java.io.OutputStream @out, string value, int[] pos)
		{
			// The length written is the UTF-8 byte count, not the character count, so readString
			// reads back exactly the bytes written.
			sbyte[] data = com.quavavio.util.UTF8.StringToUtf8(value);
			writeInt(@out, data.Length, pos);
			@out.write(data);
			pos[0] = pos[0] + data.Length;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaFlags(18)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private double readDouble(java.io.InputStream @in, int[] position)
		{
			// Doubles are stored as their IEEE bit pattern in a long, so writeDouble and
			// readDouble round-trip the exact value.
			return java.lang.Double.longBitsToDouble(readLong(@in, position));
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static void writeDouble(java.io.OutputStream @out, double v, int[] pos)
		{
			writeLong(@out, java.lang.Double.doubleToLongBits(v), pos);
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private int readOrDie(java.io.InputStream @in)
		{
			// read returns -1 only at end of stream, which here means the file ended in the middle
			// of a value.
			int value = @in.read();
			if (value == -1)
			{
				corruptFileError("SyncDB.readOrDie()");
			}
			return value;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void debugDump()
		{
			// Prints every in-memory record to standard output without refreshing first.
			java.util.Enumeration keys = records.keys();
			java.lang.System.@out.println(new java.lang.StringBuffer().append("=== for: ").append(path).append(" ===").ToString());
			while (keys.hasMoreElements())
			{
				string name = (string)(object)keys.nextElement();
				FileSyncInfo info = (FileSyncInfo)(object)records.@get((object)name);
				java.lang.System.@out.println(name);
				java.lang.System.@out.println(new java.lang.StringBuffer().append("    serverID    : ").append(info.getRevisionIdentifier().getRepositoryID()).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("    rootID      : ").append(info.getRevisionIdentifier().getRootObjectID()).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("    contentRev  : ").append(info.getRevisionIdentifier().getContentRevision()).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("    sync size  : ").append(info.getFileDigest().getFileSize()).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("    sync time  : ").append(info.getFileDigest().getFileTime()).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("    sync md5   : ").append((object)info.getFileDigest().getFileMD5()).ToString());
			}
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void initializeFields()
		{
			// The -1 timestamp and size guarantee the first refresh loads; the -1 offsets and
			// counter mean no full save has set them yet.
			localtime = -1L;
			localsize = -1L;
			path = null;
			creator = null;
			origpath = null;
			currentLock = null;
			m_recordIndices = new java.util.Hashtable();
			m_guidCache = new java.util.Hashtable();
			m_endPosition = -1;
			m_counterIndex = -1;
			m_counter = -1;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaFlags(40)]
		internal partial class RAInputStream : java.io.InputStream
		{
			/// <summary>
			/// Adapts a RandomAccessFile to InputStream so the stream-based read helpers can use
			/// it, with seek taking an int offset.
			/// </summary>
			public RAInputStream(java.io.RandomAccessFile ra)
			{
				initializeFields();
				m_ra = ra;
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public override int read(sbyte[] data, int off, int len)
			{
				return m_ra.read(data, off, len);
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public override int read(sbyte[] data)
			{
				return m_ra.read(data);
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public override int read()
			{
				return m_ra.read();
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void seek(int pos)
			{
				m_ra.seek((long) pos);
			}
			
			//////////////////////////////////////////////////////
			
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private void initializeFields()
			{
				m_ra = null;
			}
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaFlags(40)]
		internal partial class RAOutputStream : java.io.OutputStream
		{
			/// <summary>
			/// Adapts a RandomAccessFile to OutputStream for the write helpers; close and flush do
			/// nothing, so the file stays open until its owner closes the RandomAccessFile, as
			/// appendSyncRecord does.
			/// </summary>
			public RAOutputStream(java.io.RandomAccessFile ra)
			{
				initializeFields();
				m_ra = ra;
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public override void close()
			{
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public override void flush()
			{
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void seek(long pos)
			{
				m_ra.seek(pos);
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public override void write(sbyte[] data, int off, int len)
			{
				m_ra.write(data, off, len);
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public override void write(sbyte[] data)
			{
				m_ra.write(data);
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public override void write(int val)
			{
				m_ra.write(val);
			}
			
			//////////////////////////////////////////////////////
			
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private void initializeFields()
			{
				m_ra = null;
			}
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/SyncDB+Lock;")]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private partial class LockImpl : SyncDB.Lock
		{
			[com.ms.vjsharp.cor.JavaFlags(2)]
			internal LockImpl(SyncDB owner)
			{
				// Holds only its owner; the lock state itself is the owner's currentLock field and
				// the presence of the lock file.
				m_owner = owner;
				com.ms.vjsharp.lang.ObjectImpl.getClass((object)owner);
			}
			
			//////////////////////////////////////////////////////
			
			public virtual void dispose()
			{
				java.io.FileOutputStream lockOutput;
				object monitor = m_owner;
				System.Threading.Monitor.Enter(monitor);
				try
				{
					// Clearing currentLock and recreating the empty lock file releases the lock
					// for the next obtainLock; a failure to create it is ignored, leaving the file
					// absent so later obtainLock calls go through the 2000 ms retry.
					m_owner.currentLock = null;
					try
					{
						lockOutput = new java.io.FileOutputStream(m_owner.lockfile);
						lockOutput.close();
					}
					catch (java.io.IOException)
					{
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(monitor);
				}
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			protected internal virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
				return base.MemberwiseClone();
			}
			
			//////////////////////////////////////////////////////
			
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
			}
		}
	}
}
