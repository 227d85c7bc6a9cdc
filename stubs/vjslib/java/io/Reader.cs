// Stand-in for the J# runtime's java.io.Reader (vjslib).
namespace java.io
{
	public abstract class Reader
	{
		/// <summary>The next character, or -1 at the end of the stream.</summary>
		public virtual int read()
		{
			char[] one = new char[1];
			return read(one, 0, 1) == -1 ? -1 : one[0];
		}

		/// <summary>Reads up to len characters; the count read, or -1 at the end of the stream.</summary>
		public abstract int read(char[] cbuf, int off, int len);

		public abstract void close();
	}
}
