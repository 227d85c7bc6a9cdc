// Stand-in for the J# runtime's java.io.Writer (vjslib).
namespace java.io
{
	public abstract class Writer
	{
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

		public abstract void write(char[] cbuf, int off, int len);

		public abstract void flush();

		public abstract void close();
	}
}
