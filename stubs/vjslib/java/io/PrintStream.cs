// Stand-in for the `vjslib` runtime's java.io.PrintStream: prints values as Java does, in the default encoding; errors set a flag.
namespace java.io
{
	public class PrintStream : FilterOutputStream
	{
		private readonly bool autoFlush;
		private bool trouble;
		private readonly global::System.Text.Encoding encoding = Charsets.getDefault();

		public PrintStream(OutputStream @out) : this(@out, false)
		{
		}

		public PrintStream(OutputStream @out, bool autoFlush) : base(@out)
		{
			if (@out == null)
				throw new java.lang.NullPointerException("Null output stream");
			this.autoFlush = autoFlush;
		}

		public virtual bool checkError()
		{
			flush();
			return trouble;
		}

		protected virtual void setError()
		{
			trouble = true;
		}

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
		public virtual void print(object obj) { text(obj == null ? "null" : obj.ToString()); }
		public virtual void print(char[] s) { text(new string(s)); }
		public virtual void print(char c) { text(c.ToString()); }
		public virtual void print(bool b) { text(b ? "true" : "false"); }
		public virtual void print(int i) { text(java.lang.Integer.toString(i)); }
		public virtual void print(long l) { text(java.lang.Long.toString(l)); }
		public virtual void print(float f) { text(java.lang.Float.toString(f)); }
		public virtual void print(double d) { text(java.lang.Double.toString(d)); }

		private static string eol()
		{
			return java.lang.System.getProperty("line.separator");
		}

		public virtual void println() { text(eol()); }
		public virtual void println(string x) { text((x ?? "null") + eol()); }
		public virtual void println(object x) { text((x == null ? "null" : x.ToString()) + eol()); }
		public virtual void println(char[] x) { text(new string(x) + eol()); }
		public virtual void println(char x) { text(x + eol()); }
		public virtual void println(bool x) { text((x ? "true" : "false") + eol()); }
		public virtual void println(int x) { text(java.lang.Integer.toString(x) + eol()); }
		public virtual void println(long x) { text(java.lang.Long.toString(x) + eol()); }
		public virtual void println(float x) { text(java.lang.Float.toString(x) + eol()); }
		public virtual void println(double x) { text(java.lang.Double.toString(x) + eol()); }
	}
}
