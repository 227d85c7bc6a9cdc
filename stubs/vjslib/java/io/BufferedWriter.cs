// Stand-in for the `vjslib` runtime's java.io.BufferedWriter.
namespace java.io
{
	public class BufferedWriter : Writer
	{
		private Writer @out;
		private char[] cb;
		private int nextChar;

		public BufferedWriter(Writer @out)
		{
			this.@out = @out;
			cb = new char[8192];
		}

		private void ensureOpen()
		{
			if (@out == null)
				throw new IOException("Stream closed");
		}

		private void flushBuffer()
		{
			ensureOpen();
			if (nextChar > 0)
			{
				@out.write(cb, 0, nextChar);
				nextChar = 0;
			}
		}

		/// <summary>
		/// Unlike Java's BufferedWriter, which locks on the writer's lock object, no method here
		/// takes a lock.
		/// </summary>
		public override void write(int c)
		{
			ensureOpen();
			if (nextChar >= cb.Length)
				flushBuffer();
			cb[nextChar++] = (char)c;
		}

		public override void write(string str)
		{
			if (str == null)
				throw new java.lang.NullPointerException();
			ensureOpen();
			int off = 0;
			while (off < str.Length)
			{
				int count = global::System.Math.Min(cb.Length - nextChar, str.Length - off);
				str.CopyTo(off, cb, nextChar, count);
				nextChar += count;
				off += count;
				if (nextChar >= cb.Length)
					flushBuffer();
			}
		}

		public override void write(char[] cbuf, int off, int len)
		{
			ensureOpen();
			if (off < 0 || len < 0 || off + len > cbuf.Length)
				throw new java.lang.IndexOutOfBoundsException();
			if (len >= cb.Length)
			{
				// Larger than the buffer: pass it straight through.
				flushBuffer();
				@out.write(cbuf, off, len);
				return;
			}
			if (len > cb.Length - nextChar)
				flushBuffer();
			global::System.Array.Copy(cbuf, off, cb, nextChar, len);
			nextChar += len;
		}

		/// <summary>Writes the platform's line separator.</summary>
		public virtual void newLine()
		{
			write(java.lang.System.getProperty("line.separator"));
		}

		public override void flush()
		{
			flushBuffer();
			@out.flush();
		}

		public override void close()
		{
			if (@out == null)
				return;
			flushBuffer();
			@out.close();
			@out = null;
			cb = null;
		}
	}
}
