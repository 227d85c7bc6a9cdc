// Stand-in for the `vjslib` runtime's java.util.StringTokenizer.
namespace java.util
{
	public class StringTokenizer : Enumeration
	{
		private readonly string str;
		private string delimiters;
		private readonly bool retDelims;
		private int position;

		/// <summary>Splits at space, tab, newline, carriage return and form feed.</summary>
		public StringTokenizer(string str) : this(str, " \t\n\r\f", false)
		{
		}

		public StringTokenizer(string str, string delim) : this(str, delim, false)
		{
		}

		/// <summary>With returnDelims true each delimiter character comes back as a token of its own.</summary>
		public StringTokenizer(string str, string delim, bool returnDelims)
		{
			if (str == null)
				throw new java.lang.NullPointerException();
			this.str = str;
			delimiters = delim;
			retDelims = returnDelims;
		}

		private bool isDelimiter(char c)
		{
			return delimiters != null && delimiters.IndexOf(c) >= 0;
		}

		private int skipDelimiters(int pos)
		{
			if (delimiters == null)
				throw new java.lang.NullPointerException();
			while (!retDelims && pos < str.Length && isDelimiter(str[pos]))
				pos++;
			return pos;
		}

		private int scanToken(int pos)
		{
			int start = pos;
			while (pos < str.Length && !isDelimiter(str[pos]))
				pos++;
			if (retDelims && start == pos && pos < str.Length)
				pos++;
			return pos;
		}

		public virtual bool hasMoreTokens()
		{
			return skipDelimiters(position) < str.Length;
		}

		public virtual string nextToken()
		{
			position = skipDelimiters(position);
			if (position >= str.Length)
				throw new NoSuchElementException();
			int start = position;
			position = scanToken(position);
			return str.Substring(start, position - start);
		}

		/// <summary>Switches to new delimiters, then gives the next token.</summary>
		public virtual string nextToken(string delim)
		{
			delimiters = delim;
			return nextToken();
		}

		public virtual bool hasMoreElements()
		{
			return hasMoreTokens();
		}

		public virtual object nextElement()
		{
			return nextToken();
		}

		/// <summary>How many more times nextToken can be called before it throws.</summary>
		public virtual int countTokens()
		{
			int count = 0;
			int pos = position;
			for (;;)
			{
				pos = skipDelimiters(pos);
				if (pos >= str.Length)
					return count;
				pos = scanToken(pos);
				count++;
			}
		}
	}
}
