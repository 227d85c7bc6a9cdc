// Stand-in for the `vjslib` runtime's java.io.InputStream.
namespace java.io
{
	public abstract class InputStream
	{
		/// <summary>The next byte as 0-255, or -1 at the end of the stream.</summary>
		public abstract int read();

		public virtual int read(sbyte[] b)
		{
			return read(b, 0, b.Length);
		}

		/// <summary>Reads up to len bytes; the count read, or -1 at the end of the stream.</summary>
		public virtual int read(sbyte[] b, int off, int len)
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
			b[off] = unchecked((sbyte)c);
			int i = 1;
			try
			{
				for (; i < len; i++)
				{
					c = read();
					if (c == -1)
						break;
					b[off + i] = unchecked((sbyte)c);
				}
			}
			catch (IOException)
			{
			}
			return i;
		}

		/// <summary>Reads and drops up to n bytes; the count dropped.</summary>
		public virtual long skip(long n)
		{
			if (n <= 0)
				return 0;
			sbyte[] buffer = new sbyte[(int)global::System.Math.Min(2048, n)];
			long remaining = n;
			while (remaining > 0)
			{
				int r = read(buffer, 0, (int)global::System.Math.Min(buffer.Length, remaining));
				if (r < 0)
					break;
				remaining -= r;
			}
			return n - remaining;
		}

		/// <summary>The bytes that can be read without blocking.</summary>
		public virtual int available()
		{
			return 0;
		}

		public virtual void close()
		{
		}

		public virtual void mark(int readlimit)
		{
		}

		public virtual void reset()
		{
			throw new IOException("mark/reset not supported");
		}

		public virtual bool markSupported()
		{
			return false;
		}
	}
}
