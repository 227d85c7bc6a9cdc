using StringBuffer = java.lang.StringBuffer;

namespace com.quavavio.starteam
{
	/// <summary>
	/// A keyword with a fixed value, such as $Author$ or $Revision$. In a file it stands as
	/// "$Name$" when collapsed and "$Name: value $" when expanded; the reader hands over the text
	/// from the opening '$', and expand gives the text that follows it, closing '$' included.
	/// </summary>
	public class SimpleKeyword : Keyword
	{
		private string m_name;
		private string m_value;

		public SimpleKeyword(string name, string value)
		{
			m_name = name;
			m_value = value;
		}

		public virtual string getName()
		{
			return m_name;
		}

		public virtual string getValue()
		{
			return m_value;
		}

		public virtual bool stopExpanding()
		{
			return false;
		}

		public virtual bool multiLine()
		{
			return false;
		}

		/// <summary>
		/// True when the '$' at start is followed by this keyword's name and then by '$'
		/// (collapsed) or ':' and a value up to the next '$' (expanded); endPos[0] is set to the
		/// closing '$'.
		/// </summary>
		public virtual bool matches(string line, int start, int[] endPos)
		{
			int nameStart = start + 1;
			int nameEnd = nameStart + m_name.Length;
			if (nameEnd >= line.Length || string.CompareOrdinal(line, nameStart, m_name, 0, m_name.Length) != 0)
			{
				return false;
			}
			char next = line[nameEnd];
			int close;
			if (next == '$')
			{
				close = nameEnd;
			}
			else if (next == ':')
			{
				close = line.IndexOf('$', nameEnd + 1);
				if (close == -1)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			endPos[0] = close;
			return true;
		}

		/// <returns> "Name: value $" when expanding, "Name$" when collapsing </returns>
		public virtual string expand(string linePrefix, string eol, bool expand)
		{
			StringBuffer s = new StringBuffer();
			s.append(m_name);
			if (expand)
			{
				s.append(": ");
				if (m_value != null)
				{
					s.append(m_value);
				}
				s.append(' ');
			}
			s.append('$');
			return s.ToString();
		}

		public virtual string toXMLString()
		{
			StringBuffer buf = new StringBuffer();
			buf.append("<keyword><name>");
			com.quavavio.util.XMLUtils.writeEscaped(m_name, buf);
			buf.append("</name><value>");
			com.quavavio.util.XMLUtils.writeEscaped(m_value == null ? "" : m_value, buf);
			buf.append("</value></keyword>");
			return buf.ToString();
		}

		public override string ToString()
		{
			return m_name + "=" + m_value;
		}
	}
}
