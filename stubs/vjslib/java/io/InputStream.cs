// Stand-in for the J# runtime's java.io.InputStream (vjslib).
namespace java.io
{
	public abstract class InputStream
	{
		/// <summary>The next byte as 0-255, or -1 at the end of the stream.</summary>
		public abstract int read();

		/// <summary>Reads up to len bytes; the count read, or -1 at the end of the stream.</summary>
		public virtual int read(byte[] b, int off, int len)
		{
			if (b == null)
				throw new java.lang.NullPointerException();
			if (off < 0 || len < 0 || off + len > b.Length)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			int c = read();
			if (c == -1)
				return -1;
			b[off] = (byte)c;
			int i = 1;
			for (; i < len; i++)
			{
				c = read();
				if (c == -1)
					break;
				b[off + i] = (byte)c;
			}
			return i;
		}

		public virtual void close()
		{
		}
	}
}
