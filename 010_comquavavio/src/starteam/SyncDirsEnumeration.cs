/*
 * Walks a two-level directory tree and yields one string per qualifying file. The constructor
 * keeps the subdirectory names that pass StatusMethod.validDirName, setDir lists one subdirectory
 * and keeps the names that pass validDBName, and setFile points m_currentFile at one of those
 * names. nextElement reads the current file with SyncDB.readSourceDirectory and then advances;
 * setFile rolls over into setDir when a subdirectory is used up, and setDir sets m_done after the
 * last one. For subdirectories a (files x, y), b (empty) and c (file z), the results come from
 * a/x, a/y and c/z, in that order.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/util/Enumeration;")]
	internal class SyncDirsEnumeration : java.util.Enumeration
	{
		private java.io.File m_dir;
		private int m_dirIndex;
		private java.io.File m_currentDir;
		private java.io.File m_currentFile;
		private java.util.Vector m_hashDirs;
		private int m_syncIndex;
		private java.util.Vector m_syncFiles;
		private bool m_done;
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal SyncDirsEnumeration(java.io.File dir)
		{
			SyncDirsEnumeration syncDirsEnumeration = this;
			// Sets both indices to -1 and m_done to false; this must run before setDir(0), which
			// may set m_done when no subdirectory qualifies.
			syncDirsEnumeration.initFields();
			this.m_dir = dir;
			string[] names = dir.list();
			// A null listing, as when dir is not a readable directory, is treated as empty, so the
			// enumeration finishes at once.
			if (names == null)
			{
				int length = 0;
				if (length >= 0)
				{
					names = new string[length];
				}
				else
				{
					throw new java.lang.NegativeArraySizeException();
				}
			}
			
			this.m_hashDirs = new java.util.Vector();
			for (int i = 0; i < names.Length; i++)
			{
				if (StatusMethod.validDirName(names[i]))
				{
					this.m_hashDirs.addElement(names[i]);
				}
			}
			syncDirsEnumeration.setDir(0);
		}
		
		public virtual bool hasMoreElements()
		{
			return !this.m_done;
		}
		
		public virtual object nextElement()
		{
			SyncDirsEnumeration syncDirsEnumeration = this;
			// Once finished, further calls return null rather than throwing.
			if (this.m_done)
			{
				return null;
			}
			string result = null;
			// A file that cannot be read yields null for this element, and the cursor still
			// advances so the walk continues.
			try
			{
				result = SyncDB.readSourceDirectory(this.m_currentFile);
			}
			catch (java.io.IOException)
			{
			}
			syncDirsEnumeration.setFile(this.m_syncIndex + 1);
			return result;
		}
		
		private void setDir(int index)
		{
			SyncDirsEnumeration syncDirsEnumeration = this;
			if (index >= this.m_hashDirs.size())
			{
				this.m_done = true;
				return ;
			}
			this.m_dirIndex = index;
			this.m_syncFiles = new java.util.Vector();
			this.m_currentDir = new java.io.File(this.m_dir, (string) this.m_hashDirs.elementAt(this.m_dirIndex));
			string[] names = this.m_currentDir.list();
			if (names == null)
			{
				int length = 0;
				if (length >= 0)
				{
					names = new string[length];
				}
				else
				{
					throw new java.lang.NegativeArraySizeException();
				}
			}
			
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i];
				if (StatusMethod.validDBName(name))
				{
					this.m_syncFiles.addElement(name);
				}
			}
			syncDirsEnumeration.setFile(0);
		}
		
		private void setFile(int index)
		{
			SyncDirsEnumeration syncDirsEnumeration = this;
			// Past the last file, move on to the next subdirectory; a subdirectory with no
			// matching files leads straight back here and on to the one after.
			if (index >= this.m_syncFiles.size())
			{
				syncDirsEnumeration.setDir(this.m_dirIndex + 1);
				return ;
			}
			this.m_syncIndex = index;
			this.m_currentFile = new java.io.File(this.m_currentDir, (string) this.m_syncFiles.elementAt(index));
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void initFields()
		{
			this.m_dirIndex = - 1;
			this.m_syncIndex = - 1;
			this.m_done = false;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
