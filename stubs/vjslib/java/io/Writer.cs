// Stand-in for the `vjslib` runtime's java.io.Writer.
namespace java.io
{
	public abstract class Writer
	{
		/// <summary>The object the stream's operations lock on.</summary>
		protected object @lock;

		protected Writer()
		{
			@lock = this;
		}

		protected Writer(object @lock)
		{
			if (@lock == null)
				throw new java.lang.NullPointerException();
			this.@lock = @lock;
		}

		/// <summary>Writes the low sixteen bits of c as one character.</summary>
		public virtual void write(int c)
		{
			write(new char[] { (char)c }, 0, 1);
		}

		public virtual void write(string str)
		{
			if (str == null)
				throw new java.lang.NullPointerException();
			write(str.ToCharArray(), 0, str.Length);
		}

		public virtual void write(string str, int off, int len)
		{
			if (str == null)
				throw new java.lang.NullPointerException();
			write(str.ToCharArray(off, len), 0, len);
		}

		public abstract void write(char[] cbuf, int off, int len);

		public abstract void flush();

		public abstract void close();
	}
}
