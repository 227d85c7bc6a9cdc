// Stand-in for the `vjslib` runtime's java.io.BufferedOutputStream.
namespace java.io
{
	public class BufferedOutputStream : OutputStream
	{
		private readonly OutputStream @out;
		private readonly sbyte[] buf;
		private int count;

		public BufferedOutputStream(OutputStream @out) : this(@out, 8192)
		{
		}

		public BufferedOutputStream(OutputStream @out, int size)
		{
			if (size <= 0)
				throw new java.lang.IllegalArgumentException("Buffer size <= 0");
			this.@out = @out;
			buf = new sbyte[size];
		}

		private void flushBuffer()
		{
			if (count > 0)
			{
				@out.write(buf, 0, count);
				count = 0;
			}
		}

		/// <summary>
		/// Unlike Java's BufferedOutputStream, whose write methods are synchronized, these writes
		/// take no lock.
		/// </summary>
		public override void write(int b)
		{
			if (count >= buf.Length)
				flushBuffer();
			buf[count++] = unchecked((sbyte)b);
		}

		public override void write(sbyte[] b, int off, int len)
		{
			if (len >= buf.Length)
			{
				flushBuffer();
				@out.write(b, off, len);
				return;
			}
			if (len > buf.Length - count)
				flushBuffer();
			global::System.Buffer.BlockCopy(b, off, buf, count, len);
			count += len;
		}

		public override void flush()
		{
			flushBuffer();
			@out.flush();
		}

		/// <summary>Flushes, then closes the underlying stream.</summary>
		public override void close()
		{
			try
			{
				flush();
			}
			catch (IOException)
			{
			}
			@out.close();
		}
	}
}
