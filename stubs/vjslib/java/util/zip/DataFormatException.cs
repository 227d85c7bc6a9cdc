// Stand-in for the `vjslib` runtime's java.util.zip.DataFormatException.
namespace java.util.zip
{
	public class DataFormatException : java.lang.Exception
	{
		public DataFormatException() { }
		public DataFormatException(string message) : base(message) { }
	}
}
