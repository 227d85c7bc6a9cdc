/*
 * Rewrites lines from a LineReader, handing back one StringReader per line, with the caller's EOL
 * string appended according to the line's eol code. Nothing is added after the last line.
 */
using System.ComponentModel;
using System.Text;

namespace com.quavavio.util
{
	public class EOLReader:com.quavavio.util.LineProcessor
	{
		
		public override java.io.Reader endofInput()
		{
			// A null return adds no extra text at end of input.
			return null;
		}
		private string m_EOL;
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public EOLReader(com.quavavio.util.LineReader source, string newEOL):base(source)
		{
			
			initFields();
			m_EOL = newEOL;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override java.io.Reader processLine(string line, int eol)
		{
			// For eol code 3 the line is passed on with nothing appended. Every other code gets
			// m_EOL: "abc" with "\r\n" becomes "abc\r\n".
			if (eol != 3)
			{
				return new java.io.StringReader(new System.Text.StringBuilder().Append(line).Append(m_EOL).ToString());
			}
			else
			{
				return new java.io.StringReader(line);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  initFields()
		{
			m_EOL = null;
		}
	}
}
