/*
 * Expands or collapses dollar-delimited keywords line by line: processLine scans each line for
 * '$', asks the keyword list for a match, and writes the keyword's text into the output in its
 * place. A multi-line keyword with no closing '$' on its line starts a block, and later lines
 * beginning with the same prefix are held back. A line of that prefix followed by '$' closes the
 * block, and a fresh expansion replaces the held lines. A held line without the prefix, or the end
 * of input, pushes the held lines back so they are read again as plain text.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.util;
using com.elrevia.starteam.util;
using java.io;
using java.lang;
using java.util;

namespace com.quavavio.starteam
{
	public class KeywordReader : LineProcessor
	{
		[JavaFlags(26)]
		private static string EMPTY_STRING = "";
		
		private Keyword[] m_keywords = null;
		private bool m_expand = true;
		/// <summary>
		/// Set to false once a keyword that reports stopExpanding is expanded; the scan loop then
		/// never runs again, so the rest of that line and all later lines pass through unchanged.
		/// </summary>
		private bool m_keepprocessing;

		// Tracking multi-line keywords.
		private Keyword m_currentMultiLineKeyword = null;
		/// <summary>
		/// Text before the opening '$' of the open block; continuation lines and the closing line
		/// must begin with it.
		/// </summary>
		private string m_multiLinePrefix = null;
		private string m_multiLineEOL = null;
		/// <summary>
		/// Held lines of the open block, stored as pairs of line text and Integer EOL code; the
		/// first pair is the rest of the opening line after its '$'.
		/// </summary>
		private Vector m_lookAhead = null;

		private string m_encoding = null;

		[JavaThrownExceptions("1;java/io/IOException;")]
		public KeywordReader(LineReader source, Keyword[] keywords, bool expand)
			: base(source)
		{
			m_keywords = keywords;
			m_expand = expand;
			m_keepprocessing = true;
			m_currentMultiLineKeyword = null;
			m_lookAhead = null;
			setEncoding();
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public override Reader endofInput()
		{
			// At end of input, an unclosed block's held lines are pushed back so they are read
			// again as plain text.
			if (m_currentMultiLineKeyword != null && m_lookAhead != null)
			{
				abandonLookAhead();
				m_currentMultiLineKeyword = null;
				return new StringReader(EMPTY_STRING);
			}
			return null;
		}
		
		private void abandonLookAhead()
		{
			Enumeration e = m_lookAhead.elements();
			while (e.hasMoreElements())
			{
				string pushLine = (string)e.nextElement();
				Integer pushEOL = (Integer)e.nextElement();
				pushBack(pushLine, pushEOL.intValue());
			}
			m_lookAhead = null;
			m_multiLinePrefix = null;
			m_multiLineEOL = null;
			m_currentMultiLineKeyword = null;
		}

		private Keyword findMatchingKeyword(string line, int pos, int[] endPos)
		{
			Keyword[] candidates = m_keywords;
			Keyword maybe = null;
			Keyword yup = null;
			// The first keyword in array order whose matches call succeeds wins, and that call
			// also fills endPos.
			for (int i=0; i<candidates.Length; i++)
			{
				maybe = candidates[i];
				if (maybe.matches(line, pos, endPos))
				{
					yup = maybe;
					break;
				}
			}
			return yup;
		}

		private bool isMultiLineEnd(string line)
		{
			// Example: with prefix " * ", the line " * $" closes the block, while " * " alone is
			// not even a legal continuation because it is no longer than the prefix.
			return (line.Length>m_multiLinePrefix.Length
				&& line.StartsWith(m_multiLinePrefix, StringComparison.Ordinal)
				&& line[m_multiLinePrefix.Length]=='$')
				? true
				: false;
		}
		
		private bool legalMultiLine(string line)
		{
			return (line.Length>m_multiLinePrefix.Length
				&& line.StartsWith(m_multiLinePrefix, StringComparison.Ordinal))
				? true 
				: false;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private int finishMultiLine(StringBuffer buff)
		{
			expandToBuffer(m_currentMultiLineKeyword.expand(
				m_multiLinePrefix, m_multiLineEOL, m_expand), buff);
			// Scanning resumes after the closing line's prefix and '$', which are not copied, and
			// the rest of that line is scanned as usual.
			int pos = m_multiLinePrefix.Length+1;
			m_lookAhead = null;
			m_multiLinePrefix = null;
			m_multiLineEOL = null;
			m_currentMultiLineKeyword = null;
			return pos;
		}

		private void saveMultiLine(string line, int eol)
		{
			if (m_lookAhead == null)
				m_lookAhead = new Vector();
			m_lookAhead.addElement(line);
			m_lookAhead.addElement(new Integer(eol));
		}

		private void startMultiLine(Keyword keyword, string prefix, string eolStr,
			string lookahead, int eol)
		{
			m_multiLinePrefix = prefix;
			m_multiLineEOL = eolStr;
			m_currentMultiLineKeyword = keyword;
			saveMultiLine(lookahead, eol);
		}
		
		private bool doingMultiLine()
		{
			return m_currentMultiLineKeyword==null ? false : true;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public override Reader processLine(string line, int eol)
		{
			int pos = -1;
			int lastPos = 0;
			int eofLine = line.Length;
			int[] endPos = new int[1];
			string eolStr = getEOLString(eol);
			StringBuffer buff = new StringBuffer(line.Length);

			if (doingMultiLine())
			{
				if (isMultiLineEnd(line))
				{
					lastPos = finishMultiLine(buff);
				}
				else
				{
					if (legalMultiLine(line))
					{
						saveMultiLine(line, eol);
						return new StringReader(EMPTY_STRING);
					}
					else
					{
						saveMultiLine(line, eol);
						abandonLookAhead();
						return new StringReader(EMPTY_STRING);
					}
				}
			}

			string multiprefix = null;
			bool onceonly = false;
			while (m_keepprocessing && lastPos<eofLine)
			{
				pos = line.IndexOf('$', lastPos);
				if (pos==-1) 
					break;
				// Text up to and including the '$' is copied first, and the keyword's expansion
				// follows it, so "// $Log$" becomes "// $" plus the expansion.
				buff.append(line.Substring(lastPos, pos+1-lastPos));
				
				Keyword keyword = findMatchingKeyword(line, pos, endPos);
				lastPos = pos+1;
				if (keyword == null) continue;
				
				// After one expansion on a line, a multi-line keyword ends the scan, and the rest
				// of the line is copied unchanged.
				if(onceonly && keyword.multiLine())
					break;
					
				multiprefix = line.Substring(0, pos);
				// An endPos of -1 means the closing '$' is not on this line. The line's output
				// then stops after its '$', with no EOL.
				if (keyword.multiLine() && endPos[0]==-1)
				{
					// start collecting a multiline expansion
					startMultiLine(keyword, multiprefix, eolStr, line.Substring(lastPos), eol);
					break;
				}
				else
				{
					expandToBuffer(keyword.expand(multiprefix, eolStr, m_expand), buff);
					m_keepprocessing = (keyword.stopExpanding()) ? false : true;
					lastPos = endPos[0]+1;
					onceonly = true;
				}
			}
			if (!doingMultiLine())
			{
				if (lastPos<eofLine)
					buff.append(line.Substring(lastPos));
				buff.append(eolStr);
			}
			return new StringReader(buff.ToString());
		}

		private string getEOLString(int lastEOL)
		{
			switch(lastEOL)
			{
			// Unknown or unlisted codes are reported through Assert.internalError, and the method
			// returns null if that call returns.
			case EOL_UNKNOWN:
				Assert.internalError("KeywordReader.getEOLString(), lastEOL=EOL_UNKNOWN");
				break;
			case EOL_CR:
				return "\r";
			case EOL_LF:
				return "\n";
			case EOL_CRLF:
				return "\r\n";
			case EOL_NONE:
				return EMPTY_STRING;
			default:
				Assert.internalError("KeywordReader.getEOLString(), lastEOL=" + lastEOL);
				break;
			}
			return null;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private void expandToBuffer(string src, StringBuffer buff)
		{
			// The expansion is encoded with the StarTeam default encoding, and each byte is
			// appended as one char from 0 to 255, so the output carries encoded bytes rather than
			// decoded characters.
			sbyte[] bytes = StringImpl.getBytes(src, m_encoding);
			for (int i = 0, len = bytes.Length; i < len; i++)
			{
				char c = (char)(bytes[i] & 0xFF);
				buff.append(c);
			}
		}

		private void setEncoding()
		{
			Encoding enc = Encoding.getDefaultStarTeamEncoding();
			if (enc == null)
				Assert.internalError("KeywordReader.setEncoding(), encoding=null");
			m_encoding = enc.getName();
			if ( enc.isReadingSupported() )
				m_encoding = enc.getPlatformNameForReading();
			if (m_encoding == null)
			 Assert.internalError("KeywordReader.setEncoding(), name=null");
		}

	}
}
