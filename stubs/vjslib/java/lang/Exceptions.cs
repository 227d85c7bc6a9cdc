// Stand-in for the `vjslib` runtime's java.lang exception and error classes: Exception, RuntimeException, Error and their subclasses.
namespace java.lang
{
	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }
		public IllegalArgumentException(string message) : base(message) { }
	}

	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException() { }
		public NumberFormatException(string message) : base(message) { }
	}

	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException() { }
		public IndexOutOfBoundsException(string message) : base(message) { }
	}

	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public ArrayIndexOutOfBoundsException() { }
		public ArrayIndexOutOfBoundsException(string message) : base(message) { }
	}

	public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public StringIndexOutOfBoundsException() { }
		public StringIndexOutOfBoundsException(string message) : base(message) { }
		public StringIndexOutOfBoundsException(int index) : base("String index out of range: " + index) { }
	}

	public class CloneNotSupportedException : Exception
	{
		public CloneNotSupportedException() { }
		public CloneNotSupportedException(string message) : base(message) { }
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException() { }
		public IllegalStateException(string message) : base(message) { }
	}

	public class NegativeArraySizeException : RuntimeException
	{
		public NegativeArraySizeException() { }
		public NegativeArraySizeException(string message) : base(message) { }
	}

	public class ClassCastException : RuntimeException
	{
		public ClassCastException() { }
		public ClassCastException(string message) : base(message) { }
	}

	public class ArrayStoreException : RuntimeException
	{
		public ArrayStoreException() { }
		public ArrayStoreException(string message) : base(message) { }
	}

	public class IllegalThreadStateException : IllegalArgumentException
	{
		public IllegalThreadStateException() { }
		public IllegalThreadStateException(string message) : base(message) { }
	}

	public class IllegalMonitorStateException : RuntimeException
	{
		public IllegalMonitorStateException() { }
		public IllegalMonitorStateException(string message) : base(message) { }
	}

	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
		public UnsupportedOperationException(string message) : base(message) { }
	}

	public class InterruptedException : Exception
	{
		public InterruptedException() { }
		public InterruptedException(string message) : base(message) { }
	}

	public class InstantiationException : Exception
	{
		public InstantiationException() { }
		public InstantiationException(string message) : base(message) { }
	}

	public class ClassNotFoundException : Exception
	{
		public ClassNotFoundException() { }
		public ClassNotFoundException(string message) : base(message) { }
	}

	public class Error : Throwable
	{
		public Error() { }
		public Error(string message) : base(message) { }
	}

	public class LinkageError : Error
	{
		public LinkageError() { }
		public LinkageError(string message) : base(message) { }
	}

	public class UnsatisfiedLinkError : LinkageError
	{
		public UnsatisfiedLinkError() { }
		public UnsatisfiedLinkError(string message) : base(message) { }
	}
}
