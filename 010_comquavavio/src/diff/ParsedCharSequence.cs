namespace com.quavavio.diff
{
	using System;
	using java.io;
	using java.util;

	/// <summary>
	/// A Sequence of text lines, either split out of a character sequence at a
	/// delimiter or read line by line from a reader or a file.
	/// </summary>
	public class ParsedCharSequence : Sequence
	{
		/// <summary>
		/// The vector starts at 5000 slots and grows by 5000, so large files do not need many small
		/// reallocations.
		/// </summary>
		private Vector m_Lines = new Vector(5000, 5000);
		private CharSequence m_source = null;
		private bool m_autoeol = true;
		private char m_delimiter = '\0';

		/// <summary>
		/// Creates a sequence from the given characters.
		/// </summary>
		/// <param name="sequence">the characters to split into lines</param>
		public ParsedCharSequence(CharSequence sequence)
		{
			m_source = sequence;
			m_autoeol = true;
			// With no delimiter given, the text is split at NUL characters only. Text without NUL
			// stays one line.
			m_delimiter = '\0';
			parseLines();
		}

		/// <summary>
		/// Creates a sequence from the given characters, split at the given delimiter.
		/// </summary>
		/// <param name="sequence">the characters to split into lines</param>
		/// <param name="delimiter">the character that ends each line</param>
		public ParsedCharSequence(CharSequence sequence, char delimiter)
		{
			m_source = sequence;
			m_autoeol = false;
			m_delimiter = delimiter;
			parseLines();
		}

		/// <summary>
		/// Creates a sequence from the lines of the given reader.
		/// </summary>
		/// <param name="reader">the reader to read lines from</param>
		[Obsolete()]
		public ParsedCharSequence(BufferedReader reader)
		{
			// The reader is closed once reading ends, even if reading fails, so the caller must
			// not use it again.
			initFromReader(reader);
		}

		/// <summary>
		/// Creates a sequence from the lines of the given reader.
		/// </summary>
		/// <param name="reader">the reader to read lines from</param>
		public ParsedCharSequence(Reader reader)
		{
			if (reader is BufferedReader)
			{
				initFromReader((BufferedReader)reader);
			}
			else
			{
				initFromReader(new BufferedReader(reader));
			}
		}

		/// <summary>
		/// Creates a sequence from the lines of the given reader, keeping their line ends.
		/// </summary>
		/// <param name="reader">the reader to read lines from</param>
		public ParsedCharSequence(com.quavavio.util.LineReader reader)
		{
			initFromReader(reader);
		}

		/// <summary>
		/// Creates a sequence from the lines of the given file.
		/// </summary>
		/// <param name="source">the file to read</param>
		public ParsedCharSequence(File source)
		{
			initFromReader(new BufferedReader(new InputStreamReader(new FileInputStream(source))));
		}

		/// <summary>
		/// Creates a sequence from the lines of the given file, read in the given encoding.
		/// </summary>
		/// <param name="source">the file to read</param>
		/// <param name="encoding">the character encoding of the file</param>
		public ParsedCharSequence(File source, string encoding)
		{
			initFromReader(new BufferedReader(new InputStreamReader(new FileInputStream(source), encoding)));
		}

		/// <summary>
		/// Creates a sequence from the lines of the given file.
		/// </summary>
		/// <param name="source">the file to read</param>
		/// <param name="bIgnoreEOLs">true to drop the line ends, false to keep them</param>
		public ParsedCharSequence(File source, bool bIgnoreEOLs)
		{
			// True drops the line ends. False keeps each line's own ending, so lines that differ
			// only in their line ending compare as different.
			if (bIgnoreEOLs)
			{
				initFromReader(new BufferedReader(new InputStreamReader(new FileInputStream(source))));
			}
			else
			{
				initFromReader(new com.quavavio.util.LineReader(new BufferedReader(new InputStreamReader(new FileInputStream(source)))));
			}
		}

		/// <summary>
		/// Creates a sequence from the lines of the given file, read in the given encoding.
		/// </summary>
		/// <param name="source">the file to read</param>
		/// <param name="encoding">the character encoding of the file</param>
		/// <param name="bIgnoreEOLs">true to drop the line ends, false to keep them</param>
		public ParsedCharSequence(File source, string encoding, bool bIgnoreEOLs)
		{
			if (bIgnoreEOLs)
			{
				initFromReader(new BufferedReader(new InputStreamReader(new FileInputStream(source), encoding)));
			}
			else
			{
				initFromReader(new com.quavavio.util.LineReader(new BufferedReader(new InputStreamReader(new FileInputStream(source), encoding))));
			}
		}

		/// <summary>
		/// Returns the line end characters for the given line end kind.
		/// </summary>
		private string getEOLCharacters(int nEOL)
		{
			// Any line-end kind other than 0, 1 or 2 adds nothing to the line, for example on a
			// last line that has no ending.
			switch (nEOL)
			{
				case 0:
					return "\r";
				case 1:
					return "\n";
				case 2:
					return "\r\n";
			}

			return "";
		}

		private void initFromReader(com.quavavio.util.LineReader reader)
		{
			try
			{
				m_autoeol = true;
				m_delimiter = '\0';
				for (string line = reader.readLine(); line != null; line = reader.readLine())
				{
					// Puts back the exact ending that the reader removed, so a mix of CR, LF and
					// CRLF in one file is kept as it was.
					line = line + getEOLCharacters(reader.getLastEOL());
					addLine(new StringCharSequence(line));
				}
			}
			finally
			{
				reader.close();
			}
		}

		private void initFromReader(BufferedReader reader)
		{
			try
			{
				m_autoeol = true;
				m_delimiter = '\0';
				for (string line = reader.readLine(); line != null; line = reader.readLine())
				{
					addLine(new StringCharSequence(line));
				}
			}
			finally
			{
				reader.close();
			}
		}

		public virtual void addLine(CharSequence aLine)
		{
			m_Lines.addElement(aLine);
		}

		public virtual CharSequence getLine(int n)
		{
			return (CharSequence)m_Lines.elementAt(n);
		}

		// Interface Sequence

		public virtual int size()
		{
			return m_Lines.size();
		}

		public virtual bool add(object o)
		{
			addLine((CharSequence)o);
			return true;
		}

		public virtual object get(int index)
		{
			return getLine(index);
		}

		/// <summary>
		/// Splits the source characters into lines, each ending with the delimiter.
		/// </summary>
		private void parseLines()
		{
			// Each line keeps its delimiter. For example, "a\nb" split at '\n' gives "a\n" (count
			// 2) and "b" (count 1). A trailing delimiter does not add an empty last line, and
			// empty text gives no lines.
			int pos = 0;
			int start = 0;
			int length = m_source.length();
			int count = 0;

			while (pos < length)
			{
				while (pos < length && m_delimiter != m_source.charAt(pos))
				{
					pos++;
				}

				if (pos >= length)
				{
					count = length - start;
				}
				else
				{
					count = pos - start + 1;
				}

				// The line is a view into m_source, not a copy, so the source must not change
				// while the lines are in use.
				addLine(new SharedCharSequence(m_source, start, count));
				pos++;
				start = pos;
			}
		}
	}
}
