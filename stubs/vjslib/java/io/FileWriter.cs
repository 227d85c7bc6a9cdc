// Stand-in for the `vjslib` runtime's java.io.FileWriter and FileReader: files in the platform's default encoding.
namespace java.io
{
	public class FileWriter : OutputStreamWriter
	{
		public FileWriter(string fileName, bool append) : base(new FileOutputStream(fileName, append))
		{
		}

		public FileWriter(File file) : base(new FileOutputStream(file))
		{
		}
	}

	public class FileReader : InputStreamReader
	{
		public FileReader(File file) : base(new FileInputStream(file))
		{
		}
	}
}
