// Stand-in for the `vjslib` runtime's java.io exception classes: IOException and its subclasses.
namespace java.io
{
	public class IOException : java.lang.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException() { }
		public FileNotFoundException(string message) : base(message) { }
	}

	public class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException() { }
		public UnsupportedEncodingException(string message) : base(message) { }
	}

	public class EOFException : IOException
	{
		public EOFException() { }
		public EOFException(string message) : base(message) { }
	}

	public class InterruptedIOException : IOException
	{
		public InterruptedIOException() { }
		public InterruptedIOException(string message) : base(message) { }
	}
}
