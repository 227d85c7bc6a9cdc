// Stand-in for the J# runtime's java.util.zip.DataFormatException (vjslib).
namespace java.util.zip
{
	public class DataFormatException : java.lang.Exception
	{
		public DataFormatException() { }
		public DataFormatException(string message) : base(message) { }
	}
}
