// Fields and helpers of the partial classes in SyncDB.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class SyncDB
	{
		internal java.util.Hashtable m_recordIndices;
		internal java.util.Hashtable m_guidCache;
		internal int m_endPosition;
		internal int m_counter;
		internal int m_counterIndex;

		// First int of every sync file.
		private const int MAGIC_COOKIE = 0x53594E43;

		// Directory this sync file is for, as given to the constructor.
		internal string path;
		// Build string and source directory recorded in the file header (version 2).
		internal string creator;
		internal string origpath;
		internal java.io.File syncfile;
		internal java.io.File lockfile;
		// File name -> FileSyncInfo.
		internal java.util.Hashtable records;
		// Time and length of the sync file when it was last read or written here.
		internal long localtime;
		internal long localsize;
		internal SyncDB.Lock currentLock;
		internal FileBasedStatusManager statusmanager;

		/// <summary>
		/// Reads the sync file into records: the header (cookie, version, and from version 2 the
		/// build string and source directory), the record count, then each record as its file
		/// name followed by the record. A missing file is created empty.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void loadSyncFile()
		{
			if (!syncfile.exists())
			{
				createEmptySyncFile();
				return;
			}
			wipeClean();
			java.io.InputStream input = new java.io.BufferedInputStream(new java.io.FileInputStream(syncfile), 4048);
			try
			{
				int[] pos = new int[1];
				if (readInt(input, pos) != MAGIC_COOKIE)
				{
					corruptFileError("SyncDB.loadSyncFile(), cookie");
				}
				int version = readInt(input, pos);
				if (version < 1 || version > 2)
				{
					corruptFileError("SyncDB.loadSyncFile(), version=" + version);
				}
				if (version > 1)
				{
					creator = readString(input, pos);
					origpath = readString(input, pos);
				}
				m_counterIndex = pos[0];
				int count = readInt(input, pos);
				if (count < 0)
				{
					corruptFileError("SyncDB.loadSyncFile(), count=" + count);
				}
				string[] idcache = new string[count];
				int[] index = new int[1];
				for (int i = 0; i < count; i++)
				{
					int start = pos[0];
					string name = readString(input, pos);
					m_recordIndices.put(name, new java.lang.Integer(start));
					records.put(name, read(input, idcache, index, pos));
				}
				m_counter = count;
				m_endPosition = pos[0];
			}
			finally
			{
				input.close();
			}
			localtime = syncfile.lastModified();
			localsize = syncfile.length();
		}

		/// <summary>
		/// Stores the record of a file under the file lock: a new name is appended to the sync
		/// file, a changed one rewrites it. If writing fails the old record is put back.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void setSyncInfo(string filename, FileSyncInfo info)
		{
			lock (this)
			{
				SyncDB.Lock syncLock = obtainLock();
				if (syncLock == null)
				{
					throw new java.io.IOException(lockfile.getPath());
				}
				try
				{
					refresh();
					object old = records.put(filename, info);
					try
					{
						if (old == null)
						{
							appendSyncRecord(filename, info);
						}
						else
						{
							saveSyncFile();
						}
					}
					catch (java.io.IOException)
					{
						rollback(filename, old);
						throw;
					}
				}
				finally
				{
					syncLock.dispose();
				}
			}
		}

		/// <summary>
		/// Removes the record of a file under the file lock and rewrites the sync file.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void removeSyncInfo(string filename)
		{
			lock (this)
			{
				SyncDB.Lock syncLock = obtainLock();
				if (syncLock == null)
				{
					throw new java.io.IOException(lockfile.getPath());
				}
				try
				{
					refresh();
					object old = records.remove(filename);
					if (old != null)
					{
						try
						{
							saveSyncFile();
						}
						catch (java.io.IOException)
						{
							rollback(filename, old);
							throw;
						}
					}
				}
				finally
				{
					syncLock.dispose();
				}
			}
		}

		/// <summary>
		/// A damaged sync file: the caller's read or write stops with an IOException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void corruptFileError(string where)
		{
			string file = syncfile == null ? "" : syncfile.getPath();
			throw new java.io.IOException(file + ": " + where);
		}

		// Ints and longs go to the file in the wire byte order (ByteOrder); pos[0] counts the
		// bytes written or read.

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private int readInt(java.io.InputStream @in, int[] pos)
		{
			sbyte[] buf = new sbyte[4];
			for (int i = 0; i < 4; i++)
			{
				buf[i] = (sbyte) readOrDie(@in);
			}
			pos[0] = pos[0] + 4;
			return com.quavavio.util.ByteOrder.readInt(buf);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private long readLong(java.io.InputStream @in, int[] pos)
		{
			sbyte[] buf = new sbyte[8];
			for (int i = 0; i < 8; i++)
			{
				buf[i] = (sbyte) readOrDie(@in);
			}
			pos[0] = pos[0] + 8;
			return com.quavavio.util.ByteOrder.readLong(buf);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private static void writeInt(java.io.OutputStream @out, int v, int[] pos)
		{
			sbyte[] buf = new sbyte[4];
			com.quavavio.util.ByteOrder.writeInt(buf, v);
			@out.write(buf);
			pos[0] = pos[0] + 4;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private static void writeLong(java.io.OutputStream @out, long v, int[] pos)
		{
			sbyte[] buf = new sbyte[8];
			com.quavavio.util.ByteOrder.writeLong(buf, v);
			@out.write(buf);
			pos[0] = pos[0] + 8;
		}

		/// <summary>
		/// The file lock that obtainLock hands out; dispose releases it.
		/// </summary>
		internal interface Lock
		{
			void dispose();
		}

		internal partial class RAInputStream
		{
			internal java.io.RandomAccessFile m_ra;
		}

		internal partial class RAOutputStream
		{
			internal java.io.RandomAccessFile m_ra;
		}

		private partial class LockImpl
		{
			internal SyncDB m_owner;
		}
	}

}
