// Stand-in for the J# runtime's java.io.File (vjslib), on System.IO.
namespace java.io
{
	public class File
	{
		private readonly string path;

		/// <summary>Keeps the path with the platform's separator, as Java's File does.</summary>
		public File(string pathname)
		{
			if (pathname == null)
				throw new java.lang.NullPointerException();
			path = pathname.Replace(global::System.IO.Path.AltDirectorySeparatorChar, global::System.IO.Path.DirectorySeparatorChar);
		}

		public virtual string getPath()
		{
			return path;
		}

		public override string ToString()
		{
			return getPath();
		}
	}
}
