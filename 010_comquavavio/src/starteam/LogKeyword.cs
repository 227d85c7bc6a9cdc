/*
 * Expands a log keyword into the given log lines, one formatted line each, framed by the caller's
 * line prefix. matches recognizes the name after a '$', optionally followed by "[n]", and records
 * n so that the next expand keeps only the first n lines. With expansion off, the keyword
 * collapses to its bare name, any "[n]", and '$'.
 */
using com.ms.vjsharp.lang;
using java.lang;

namespace com.quavavio.starteam
{
	public class LogKeyword : SimpleKeyword
	{
		private LogLine[] m_loglines = null;
		private int m_MaxColumnWidth = 80;
		private bool m_hasMax = false;
		private int m_max = -1;
		private bool m_utcDates = false;

		public LogKeyword(LogLine[] logLines)
			: this(logLines, false)
		{
		}
		
		/// <summary>
		/// The name is "LogUTC" when dates are to be shown in UTC and "Log" otherwise; the flag is
		/// also passed to each LogLine.format.
		/// </summary>
		public LogKeyword(LogLine[] logLines, bool utcDates)
			: base((utcDates?"LogUTC":"Log"), null)
		{
			m_loglines = logLines;
			m_utcDates = utcDates;
		}
		
		public override bool multiLine()
		{
			return true;
		}

		public override string expand(string linePrefix, string eol, bool expand)
		{
			// Example: with max 2, prefix "// " and eol "\n", three log lines give "Log[2]:\n",
			// then two formatted lines, then "// $".
			StringBuffer s = new StringBuffer(100);
			s.append(getName());
			if (m_hasMax)
				s.append("["+m_max+"]");
			if (expand)
			{
				s.append(":"+eol);
				for (int i=0,n=m_loglines.Length; i<n; i++)
				{
					if (m_hasMax && i>=m_max) break;
					LogLine ll = m_loglines[i];
					s.append(ll.format(linePrefix, eol, m_utcDates));
				}
				s.append(linePrefix);
			}
			s.append('$');

			return s.ToString();
		}

		/// <summary>
		/// The text between the name and the ':' or '$' is empty, or "[n]" with n the most log
		/// lines to expand, which is kept for expand.
		/// </summary>
		private bool isValidLength(string text)
		{
			if (text.Length == 0)
				return true;
			if (text.Length < 3 || text[0] != '[' || text[text.Length - 1] != ']')
				return false;
			try
			{
				m_max = java.lang.Integer.parseInt(text.Substring(1, text.Length - 2));
			}
			catch (java.lang.NumberFormatException)
			{
				return false;
			}
			m_hasMax = true;
			return true;
		}

		public override bool matches(string line, int start, int[] endPos)
		{
			// The limit is reset on every call, so expand uses only the limit from the latest
			// matches call.
			m_hasMax = false;
			m_max = -1;
			int lineLen = line.Length - start;
			string name = getName();
			int nameLen = name.Length;
			bool yup = false;
			// There must be room for the '$', the name and at least one more character.
			if (nameLen+2 > lineLen)
				return yup;
			if (!StringImpl.regionMatches(line, start+1, name, 0, nameLen))
				return yup;
			// A colon after the name, with nothing or "[n]" in between, marks the expanded form.
			// endPos is then the next '$' after the colon, or -1 when none follows on this line.
			int lastDollar = line.IndexOf(':', start+1+name.Length);
			if (lastDollar!=-1
					&& isValidLength(line.Substring(start+name.Length+1, lastDollar-(start+name.Length+1))))
			{
				int take = line.IndexOf('$', lastDollar);
				endPos[0] = take;
				return true;
			}
			lastDollar = line.IndexOf('$', start+name.Length+1);
			if (lastDollar!=-1
					&& isValidLength(line.Substring(start+name.Length+1, lastDollar-(start+name.Length+1))))
			{
				endPos[0] = lastDollar;
				return true;
			}
			return false;
		}

		public override string toXMLString()
		{
			StringBuffer buf = new StringBuffer();
			string newline = "\n";
			string indent = "    ";
			buf.append("<logkeyword>" + newline);
			if (m_loglines != null)
			{
			   for(int i=0;i<m_loglines.Length;i++)
			   {
			      buf.append(indent);
			      buf.append(m_loglines[i].toXMLString());
			      buf.append(newline);
			   }
			}
			buf.append("</logkeyword>");
			return buf.ToString();
		}

	}
}
