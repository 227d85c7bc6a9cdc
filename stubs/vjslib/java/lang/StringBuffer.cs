// Stand-in for the J# runtime's java.lang.StringBuffer (vjslib), on System.Text.StringBuilder.
using System.Text;

namespace java.lang
{
	public sealed class StringBuffer
	{
		private readonly StringBuilder sb;

		public StringBuffer()
		{
			sb = new StringBuilder(16);
		}

		public StringBuffer(int length)
		{
			if (length < 0)
				throw new IllegalArgumentException("negative capacity: " + length);
			sb = new StringBuilder(length);
		}

		public StringBuffer append(char c)
		{
			lock (sb) sb.Append(c);
			return this;
		}

		/// <summary>A null string appends "null", as in Java.</summary>
		public StringBuffer append(string str)
		{
			lock (sb) sb.Append(str ?? "null");
			return this;
		}

		public override string ToString()
		{
			lock (sb) return sb.ToString();
		}
	}
}
