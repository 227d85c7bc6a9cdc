// Stand-in for the `vjslib` runtime's java.io.OutputStream.
namespace java.io
{
	public abstract class OutputStream
	{
		/// <summary>Writes the low eight bits of b.</summary>
		public abstract void write(int b);

		public virtual void write(sbyte[] b)
		{
			write(b, 0, b.Length);
		}

		public virtual void write(sbyte[] b, int off, int len)
		{
			if (b == null)
				throw new java.lang.NullPointerException();
			if (off < 0 || len < 0 || off + len > b.Length)
				throw new java.lang.IndexOutOfBoundsException();
			for (int i = 0; i < len; i++)
				write(b[off + i]);
		}

		public virtual void flush()
		{
		}

		public virtual void close()
		{
		}
	}
}
