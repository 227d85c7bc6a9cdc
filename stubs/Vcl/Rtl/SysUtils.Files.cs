// Stand-in for the `Elrevia.Vcl` runtime's SysUtils unit (Elrevia.Vcl.Units): file names and the FindFirst/FindNext directory search.
using System;
using System.IO;

namespace Elrevia.Vcl.Units
{
	/// <summary>A found file of FindFirst/FindNext.</summary>
	public struct TSearchRec
	{
		public int Time;
		public long Size;
		public int Attr;
		public string Name;
		public int ExcludeAttr;
		internal string[] FoundEntries;
		internal int FoundIndex;
	}

	public static partial class SysUtils
	{
		// File attribute bits of FindFirst.
		public const int faReadOnly = 1;
		public const int faHidden = 2;
		public const int faSysFile = 4;
		public const int faVolumeID = 8;
		public const int faDirectory = 16;
		public const int faArchive = 32;

		/// <summary>The drive and directory part of FileName, with its trailing separator.</summary>
		public static string ExtractFilePath(string FileName)
		{
			if (string.IsNullOrEmpty(FileName))
				return "";
			int i = FileName.LastIndexOfAny(new[] { '\\', '/', ':' });
			return i < 0 ? "" : FileName.Substring(0, i + 1);
		}

		public static bool DeleteFile(string FileName)
		{
			if (string.IsNullOrEmpty(FileName) || !File.Exists(FileName))
				return false;
			try
			{
				File.Delete(FileName);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		/// <summary>
		/// Starts a search for Path (a directory and a wildcard name) returning the entries whose
		/// attributes are within Attr. 0 means F holds the first match; else a non-zero error code.
		/// </summary>
		public static int FindFirst(string Path, int Attr, ref TSearchRec F)
		{
			const int ERROR_FILE_NOT_FOUND = 2;
			const int ERROR_PATH_NOT_FOUND = 3;
			F = default(TSearchRec);
			F.ExcludeAttr = ~Attr & (faHidden | faSysFile | faVolumeID | faDirectory);
			string directory = ExtractFilePath(Path);
			string pattern = Path.Substring(directory.Length);
			string dir = directory.Length == 0 ? "." : directory.Replace('\\', System.IO.Path.DirectorySeparatorChar);
			if (!Directory.Exists(dir))
				return ERROR_PATH_NOT_FOUND;
			F.FoundEntries = Directory.GetFileSystemEntries(dir, pattern.Length == 0 ? "*" : pattern);
			F.FoundIndex = -1;
			return FindNext(ref F) == 0 ? 0 : ERROR_FILE_NOT_FOUND;
		}

		/// <summary>Moves F to the next match: 0, or a non-zero code when there is none.</summary>
		public static int FindNext(ref TSearchRec F)
		{
			const int ERROR_NO_MORE_FILES = 18;
			if (F.FoundEntries == null)
				return ERROR_NO_MORE_FILES;
			while (++F.FoundIndex < F.FoundEntries.Length)
			{
				string entry = F.FoundEntries[F.FoundIndex];
				FileAttributes attributes = File.GetAttributes(entry);
				int attr = (int)attributes & (faReadOnly | faHidden | faSysFile | faDirectory | faArchive);
				if ((attr & F.ExcludeAttr) != 0)
					continue;
				F.Attr = attr;
				F.Name = System.IO.Path.GetFileName(entry);
				F.Size = (attributes & FileAttributes.Directory) != 0 ? 0 : new FileInfo(entry).Length;
				return 0;
			}
			return ERROR_NO_MORE_FILES;
		}

		public static void FindClose(ref TSearchRec F)
		{
			F.FoundEntries = null;
			F.FoundIndex = 0;
		}
	}
}
