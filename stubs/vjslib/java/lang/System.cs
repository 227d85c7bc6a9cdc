// Stand-in for the J# runtime's java.lang.System (vjslib): system properties from System.Environment.
using System;
using System.IO;

namespace java.lang
{
	public sealed class System
	{
		private System() { }

		/// <summary>The standard properties this runtime can answer from the environment; others are null.</summary>
		public static string getProperty(string key)
		{
			if (key == null)
				throw new NullPointerException("key can't be null");
			if (key.Length == 0)
				throw new IllegalArgumentException("key can't be empty");
			switch (key)
			{
				case "line.separator": return Environment.NewLine;
				case "file.separator": return Path.DirectorySeparatorChar.ToString();
				case "path.separator": return Path.PathSeparator.ToString();
				case "user.dir": return Environment.CurrentDirectory;
				case "user.home": return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
				case "user.name": return Environment.UserName;
				case "java.io.tmpdir": return Path.GetTempPath();
				case "os.name": return Environment.OSVersion.Platform.ToString();
				case "os.version": return Environment.OSVersion.Version.ToString();
				default: return null;
			}
		}
	}
}
