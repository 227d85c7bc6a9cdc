// Stand-in for the `vjslib` runtime's java.io.PrintWriter: prints values as Java does; errors set a flag instead of throwing.
namespace java.io
{
	public class PrintWriter : Writer
	{
		protected Writer @out;
		private readonly bool autoFlush;
		private bool trouble;

		public PrintWriter(Writer @out) : this(@out, false)
		{
		}

		public PrintWriter(Writer @out, bool autoFlush) : base(@out)
		{
			this.@out = @out;
			this.autoFlush = autoFlush;
		}

		public PrintWriter(OutputStream @out, bool autoFlush) : this(new BufferedWriter(new OutputStreamWriter(@out)), autoFlush)
		{
		}

		public override void flush()
		{
			lock (@lock)
			{
				try
				{
					if (@out == null)
						throw new IOException("Stream closed");
					@out.flush();
				}
				catch (IOException)
				{
					trouble = true;
				}
			}
		}

		public override void close()
		{
			lock (@lock)
			{
				try
				{
					if (@out != null)
					{
						@out.close();
						@out = null;
					}
				}
				catch (IOException)
				{
					trouble = true;
				}
			}
		}

		public override void write(int c)
		{
			lock (@lock)
			{
				try
				{
					if (@out == null)
						throw new IOException("Stream closed");
					@out.write(c);
				}
				catch (IOException)
				{
					trouble = true;
				}
			}
		}

		public override void write(char[] buf, int off, int len)
		{
			lock (@lock)
			{
				try
				{
					if (@out == null)
						throw new IOException("Stream closed");
					@out.write(buf, off, len);
				}
				catch (IOException)
				{
					trouble = true;
				}
			}
		}

		public override void write(string s, int off, int len)
		{
			lock (@lock)
			{
				try
				{
					if (@out == null)
						throw new IOException("Stream closed");
					@out.write(s, off, len);
				}
				catch (IOException)
				{
					trouble = true;
				}
			}
		}

		public override void write(string s)
		{
			write(s, 0, s.Length);
		}

		private void newLine()
		{
			lock (@lock)
			{
				write(java.lang.System.getProperty("line.separator"));
				if (autoFlush)
					flush();
			}
		}

		public virtual void print(string s) { write(s ?? "null"); }
		public virtual void print(object obj) { write(obj == null ? "null" : obj.ToString()); }

		public virtual void println(string x) { lock (@lock) { print(x); newLine(); } }
		public virtual void println(object x) { lock (@lock) { print(x); newLine(); } }
	}
}
