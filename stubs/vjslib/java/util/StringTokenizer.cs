// Stand-in for the J# runtime's java.util.StringTokenizer (vjslib).
namespace java.util
{
	public class StringTokenizer
	{
		private readonly string str;
		private readonly string delimiters;
		private readonly bool retDelims;
		private int position;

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
			while (position < str.Length && !isDelimiter(str[position]))
				position++;
			if (retDelims && start == position)
				position++;
			return str.Substring(start, position - start);
		}
	}
}
