using System;
using com.ms.vjsharp.cor;
using java.io;

namespace com.quavavio.util
{
	/// <summary>
	/// Reader that hands its source to a subclass one line at a time: each line read from the
	/// LineReader goes to processLine with the code of the line end that closed it, and the
	/// reader returned is read out before the next line is fetched. At the end of the source,
	/// endofInput may give a last reader; lines given back through pushBack are processed again
	/// before any further line of the source.
	/// </summary>
	public abstract class LineProcessor : Reader
	{
		/// <summary>
		/// Line end codes, the same values LineReader.getLastEOL reports; EOL_NONE is a last line
		/// that has no line end.
		/// </summary>
		public const int EOL_UNKNOWN = LineReader.EOL_UNKNOWN;
		public const int EOL_CR = LineReader.EOL_CR;
		public const int EOL_LF = LineReader.EOL_LF;
		public const int EOL_CRLF = LineReader.EOL_CRLF;
		public const int EOL_NONE = LineReader.EOL_EOF;

		private LineReader m_source;
		private Reader m_current;
		private bool m_sourceDone;
		private bool m_closed;
		// Lines given back, each followed by its line end code as a boxed int, in reading order.
		private System.Collections.ArrayList m_pushedBack = new System.Collections.ArrayList();
		// Where the next pushBack goes: lines given back during one call come before the lines
		// that were already waiting, and keep their own order.
		private int m_pushAt;

		[JavaThrownExceptions("1;java/io/IOException;")]
		public LineProcessor(LineReader source)
		{
			m_source = source;
		}

		/// <summary>
		/// Called for each line, without its line end; eol is one of the EOL_ codes. The text of
		/// the returned reader takes the line's place in the output; null gives nothing.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public abstract Reader processLine(string line, int eol);

		/// <summary>
		/// Called when the source has no more lines; a reader to append, or null when nothing
		/// more comes. It is called again after any lines pushed back meanwhile are processed.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public abstract Reader endofInput();

		/// <summary>
		/// Gives a line back, so that processLine sees it again before the rest of the source.
		/// </summary>
		public virtual void pushBack(string line, int eol)
		{
			m_pushedBack.Insert(m_pushAt++, line);
			m_pushedBack.Insert(m_pushAt++, eol);
		}

		/// <summary>
		/// Makes m_current a reader with text to give, or returns false at the end of all input.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private bool advance()
		{
			m_pushAt = 0;
			if (m_pushedBack.Count > 0)
			{
				string line = (string) m_pushedBack[0];
				int eol = (int) m_pushedBack[1];
				m_pushedBack.RemoveRange(0, 2);
				m_current = processLine(line, eol);
				return true;
			}
			if (!m_sourceDone)
			{
				string line = m_source.readLine();
				if (line != null)
				{
					m_current = processLine(line, m_source.getLastEOL());
					return true;
				}
				m_sourceDone = true;
			}
			m_current = endofInput();
			// A reader from endofInput, or lines it pushed back, mean there is more to give.
			return m_current != null || m_pushedBack.Count > 0;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(char[] cbuf, int off, int len)
		{
			if (m_closed)
				throw new IOException(Res.getString(ResIDs.STREAM_CLOSED));
			if (len == 0)
				return 0;
			for (;;)
			{
				if (m_current != null)
				{
					int n = m_current.read(cbuf, off, len);
					if (n > 0)
						return n;
					m_current = null;
				}
				if (!advance())
					return -1;
			}
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void close()
		{
			if (m_closed)
				return;
			m_closed = true;
			m_current = null;
			m_pushedBack.Clear();
			m_source.close();
		}
	}
}
