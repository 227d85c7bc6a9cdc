// Stand-in for the `vjslib` runtime's java.io.PrintStream: prints values as Java does, in the default encoding; errors set a flag.
namespace java.io
{
	public class PrintStream : FilterOutputStream
	{
		private readonly bool autoFlush;
		private bool trouble;
		private readonly global::System.Text.Encoding encoding = Charsets.getDefault();

		public PrintStream(OutputStream @out, bool autoFlush) : base(@out)
		{
			if (@out == null)
				throw new java.lang.NullPointerException("Null output stream");
			this.autoFlush = autoFlush;
		}

		/// <summary>
		/// After close this does nothing, whereas Java's flush on a closed stream sets the error
		/// flag.
		/// </summary>
		public override void flush()
		{
			lock (this)
			{
				try
				{
					if (@out != null)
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
			lock (this)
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

		public override void write(int b)
		{
			lock (this)
			{
				try
				{
					if (@out == null)
						throw new IOException("Stream closed");
					@out.write(b);
					if (b == '\n' && autoFlush)
						@out.flush();
				}
				catch (IOException)
				{
					trouble = true;
				}
			}
		}

		public override void write(sbyte[] buf, int off, int len)
		{
			lock (this)
			{
				try
				{
					if (@out == null)
						throw new IOException("Stream closed");
					@out.write(buf, off, len);
					if (autoFlush)
						@out.flush();
				}
				catch (IOException)
				{
					trouble = true;
				}
			}
		}

		private void text(string s)
		{
			sbyte[] bytes = Charsets.signed(encoding.GetBytes(s));
			lock (this)
			{
				try
				{
					if (@out == null)
						throw new IOException("Stream closed");
					@out.write(bytes, 0, bytes.Length);
					if (autoFlush && s.IndexOf('\n') >= 0)
						@out.flush();
				}
				catch (IOException)
				{
					trouble = true;
				}
			}
		}

		public virtual void print(string s) { text(s ?? "null"); }

		private static string eol()
		{
			return java.lang.System.getProperty("line.separator");
		}

		public virtual void println(string x) { text((x ?? "null") + eol()); }
		public virtual void println(object x) { text((x == null ? "null" : x.ToString()) + eol()); }
	}
}
