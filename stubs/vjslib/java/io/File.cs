// Stand-in for the `vjslib` runtime's java.io.File, on System.IO.
using System;
using System.Collections.Generic;
using System.IO;

namespace java.io
{
	/// <summary>An abstract path name. Queries answer false, 0 or null on failure rather than throw, as in Java.</summary>
	public class File
	{
		public static readonly char separatorChar = Path.DirectorySeparatorChar;
		public static readonly string separator = Path.DirectorySeparatorChar.ToString();

		private const long epochTicks = 621355968000000000L;

		private readonly string path;

		/// <summary>Keeps the path with the platform's separator and without a trailing one, as Java's File does.</summary>
		public File(string pathname)
		{
			if (pathname == null)
				throw new java.lang.NullPointerException();
			path = normalize(pathname);
		}

		/// <summary>The child path under parent; with a null parent, child alone.</summary>
		public File(string parent, string child)
		{
			if (child == null)
				throw new java.lang.NullPointerException();
			path = parent == null ? normalize(child) : join(normalize(parent), normalize(child));
		}

		public File(File parent, string child)
		{
			if (child == null)
				throw new java.lang.NullPointerException();
			path = parent == null ? normalize(child) : join(parent.path, normalize(child));
		}

		private static string join(string parent, string child)
		{
			if (parent.Length == 0)
				return child;
			if (child.Length > 0 && child[0] == separatorChar)
				child = child.Substring(1);
			return parent[parent.Length - 1] == separatorChar ? parent + child : parent + separatorChar + child;
		}

		private static string normalize(string p)
		{
			p = p.Replace(Path.AltDirectorySeparatorChar, separatorChar);
			while (p.Length > 1 && p[p.Length - 1] == separatorChar && !(p.Length == 3 && p[1] == ':'))
				p = p.Substring(0, p.Length - 1);
			return p;
		}

		public virtual string getName()
		{
			int i = path.LastIndexOf(separatorChar);
			return i < 0 ? path : path.Substring(i + 1);
		}

		public virtual string getPath()
		{
			return path;
		}

		/// <summary>The path up to the last separator, or null if there is none.</summary>
		public virtual string getParent()
		{
			int i = path.LastIndexOf(separatorChar);
			if (i < 0)
				return null;
			if (i == 0)
				return path.Length > 1 ? path.Substring(0, 1) : null;
			if (i == 2 && path[1] == ':')
				return path.Length > 3 ? path.Substring(0, 3) : null;
			return path.Substring(0, i);
		}

		public virtual File getParentFile()
		{
			string p = getParent();
			return p == null ? null : new File(p);
		}

		public virtual bool isAbsolute()
		{
			return Path.IsPathRooted(path) && (separatorChar == '/' || path.StartsWith(@"\\", StringComparison.Ordinal) || (path.Length > 2 && path[1] == ':'));
		}

		public virtual string getAbsolutePath()
		{
			if (isAbsolute())
				return path;
			return join(java.lang.System.getProperty("user.dir"), path);
		}

		/// <summary>The absolute path with "." and ".." resolved.</summary>
		public virtual string getCanonicalPath()
		{
			try
			{
				return normalize(Path.GetFullPath(getAbsolutePath()));
			}
			catch (Exception e) when (e is ArgumentException || e is NotSupportedException || e is PathTooLongException || e is System.Security.SecurityException)
			{
				throw new IOException(e.Message);
			}
		}

		private string full()
		{
			return path.Length == 0 ? path : getAbsolutePath();
		}

		public virtual bool exists()
		{
			string p = full();
			return p.Length > 0 && (System.IO.File.Exists(p) || Directory.Exists(p));
		}

		public virtual bool isFile()
		{
			return path.Length > 0 && System.IO.File.Exists(full());
		}

		public virtual bool isDirectory()
		{
			return path.Length > 0 && Directory.Exists(full());
		}

		/// <summary>Whether the file exists and is not read-only.</summary>
		public virtual bool canWrite()
		{
			string p = full();
			if (Directory.Exists(p))
				return (new DirectoryInfo(p).Attributes & FileAttributes.ReadOnly) == 0;
			if (!System.IO.File.Exists(p))
				return false;
			return (System.IO.File.GetAttributes(p) & FileAttributes.ReadOnly) == 0;
		}

		/// <summary>Milliseconds since 1970 UTC of the last change, or 0 if the file does not exist.</summary>
		public virtual long lastModified()
		{
			string p = full();
			if (!exists())
				return 0L;
			DateTime t = Directory.Exists(p) ? Directory.GetLastWriteTimeUtc(p) : System.IO.File.GetLastWriteTimeUtc(p);
			return (t.Ticks - epochTicks) / 10000;
		}

		/// <summary>The size in bytes, or 0 if it is not a file.</summary>
		public virtual long length()
		{
			try
			{
				string p = full();
				return System.IO.File.Exists(p) ? new FileInfo(p).Length : 0L;
			}
			catch (Exception)
			{
				return 0L;
			}
		}

		/// <summary>Deletes the file, or the directory if it is empty.</summary>
		public virtual bool delete()
		{
			try
			{
				string p = full();
				if (Directory.Exists(p))
				{
					if (Directory.GetFileSystemEntries(p).Length > 0)
						return false;
					Directory.Delete(p);
					return true;
				}
				if (!System.IO.File.Exists(p))
					return false;
				System.IO.File.Delete(p);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Makes the directory if its parent exists and nothing stands at the path.</summary>
		public virtual bool mkdir()
		{
			try
			{
				string p = full();
				if (exists())
					return false;
				string parent = Path.GetDirectoryName(p);
				if (parent != null && parent.Length > 0 && !Directory.Exists(parent))
					return false;
				Directory.CreateDirectory(p);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Makes the directory with its missing parents; false if it already exists.</summary>
		public virtual bool mkdirs()
		{
			try
			{
				if (exists())
					return false;
				Directory.CreateDirectory(full());
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public virtual bool renameTo(File dest)
		{
			try
			{
				string from = full(), to = dest.full();
				if (Directory.Exists(from))
					Directory.Move(from, to);
				else if (System.IO.File.Exists(from))
				{
					if (System.IO.File.Exists(to))
						return false;
					System.IO.File.Move(from, to);
				}
				else
					return false;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>The names in the directory (not "." or ".."), or null if it is not a readable directory.</summary>
		public virtual string[] list()
		{
			try
			{
				string p = full();
				if (!Directory.Exists(p))
					return null;
				string[] entries = Directory.GetFileSystemEntries(p);
				for (int i = 0; i < entries.Length; i++)
					entries[i] = Path.GetFileName(entries[i]);
				return entries;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public virtual string[] list(FilenameFilter filter)
		{
			string[] names = list();
			if (names == null || filter == null)
				return names;
			List<string> accepted = new List<string>();
			foreach (string name in names)
				if (filter.accept(this, name))
					accepted.Add(name);
			return accepted.ToArray();
		}

		/// <summary>Paths compare as the platform does: without case on Windows.</summary>
		public override bool Equals(object obj)
		{
			File other = obj as File;
			return other != null && string.Equals(path, other.path, separatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			return (separatorChar == '\\' ? path.ToLowerInvariant() : path).GetHashCode() ^ 1234321;
		}

		public override string ToString()
		{
			return getPath();
		}
	}

	public interface FilenameFilter
	{
		bool accept(File dir, string name);
	}
}
