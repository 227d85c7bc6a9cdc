using System;
using com.ms.vjsharp.cor;
using java.io;

namespace com.quavavio.util
{
	/// <summary>
	/// Buffered reader whose readLine also records which end-of-line sequence ended the line read
	/// (CR, LF or CRLF), or EOL_EOF for a last line that has no line end.
	/// </summary>
	public class LineReader : BufferedReader
	{
		public const int EOL_UNKNOWN = -1;
		public const int EOL_CR = 0;
		public const int EOL_LF = 1;
		public const int EOL_CRLF = 2;
		public const int EOL_EOF = 3;

		private int m_lastEOL = EOL_UNKNOWN;
		// A character read ahead after a CR that was not an LF; -2 when there is none.
		private int m_pending = -2;

		public LineReader(Reader @in) : base(@in)
		{
		}

		public LineReader(Reader @in, int sz) : base(@in, sz)
		{
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public override string readLine()
		{
			System.Text.StringBuilder line = new System.Text.StringBuilder();
			int c = m_pending != -2 ? m_pending : base.read();
			m_pending = -2;
			if (c == -1)
				return null;
			while (c != -1)
			{
				if (c == '\n')
				{
					m_lastEOL = EOL_LF;
					return line.ToString();
				}
				if (c == '\r')
				{
					int next = base.read();
					if (next == '\n')
					{
						m_lastEOL = EOL_CRLF;
					}
					else
					{
						m_pending = next;
						m_lastEOL = EOL_CR;
					}
					return line.ToString();
				}
				line.Append((char)c);
				c = base.read();
			}
			m_pending = -1;
			m_lastEOL = EOL_EOF;
			return line.ToString();
		}

		public virtual int getLastEOL()
		{
			return m_lastEOL;
		}
	}
}
