// Stand-in for the `vjslib` runtime's java.io.Reader.
namespace java.io
{
	public abstract class Reader
	{
		/// <summary>The object the stream's operations lock on.</summary>
		protected object @lock;

		protected Reader()
		{
			@lock = this;
		}

		/// <summary>The next character, or -1 at the end of the stream.</summary>
		public virtual int read()
		{
			char[] one = new char[1];
			return read(one, 0, 1) == -1 ? -1 : one[0];
		}

		public virtual int read(char[] cbuf)
		{
			return read(cbuf, 0, cbuf.Length);
		}

		/// <summary>Reads up to len characters; the count read, or -1 at the end of the stream.</summary>
		public abstract int read(char[] cbuf, int off, int len);

		/// <summary>Reads and drops up to n characters; the count dropped.</summary>
		public virtual long skip(long n)
		{
			if (n < 0)
				throw new java.lang.IllegalArgumentException("skip value is negative");
			char[] buffer = new char[(int)global::System.Math.Min(n, 8192)];
			long remaining = n;
			while (remaining > 0)
			{
				int r = read(buffer, 0, (int)global::System.Math.Min(remaining, buffer.Length));
				if (r == -1)
					break;
				remaining -= r;
			}
			return n - remaining;
		}

		/// <summary>Whether a read will not block.</summary>
		public virtual bool ready()
		{
			return false;
		}

		public virtual void mark(int readAheadLimit)
		{
			throw new IOException("mark() not supported");
		}

		public virtual void reset()
		{
			throw new IOException("reset() not supported");
		}

		public abstract void close();
	}
}
