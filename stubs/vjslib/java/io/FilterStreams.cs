// Stand-in for the `vjslib` runtime's java.io.FilterInputStream and FilterOutputStream.
namespace java.io
{
	public class FilterInputStream : InputStream
	{
		protected InputStream @in;

		protected FilterInputStream(InputStream @in)
		{
			this.@in = @in;
		}

		public override int read() { return @in.read(); }
		public override int read(sbyte[] b, int off, int len) { return @in.read(b, off, len); }
		public override long skip(long n) { return @in.skip(n); }
		public override int available() { return @in.available(); }
		public override void close() { @in.close(); }
		public override void mark(int readlimit) { @in.mark(readlimit); }
		public override void reset() { @in.reset(); }
		public override bool markSupported() { return @in.markSupported(); }
	}

	public class FilterOutputStream : OutputStream
	{
		protected OutputStream @out;

		public FilterOutputStream(OutputStream @out)
		{
			this.@out = @out;
		}

		public override void write(int b) { @out.write(b); }

		public override void flush() { @out.flush(); }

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
