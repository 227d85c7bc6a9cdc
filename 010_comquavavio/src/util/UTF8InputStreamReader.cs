/*
 * Decodes UTF-8 from a byte stream one UTF-16 character at a time through UTF8.Utf8ToUtf16Char.
 * Once the decoder returns -1, m_done is set and every later read returns -1 without touching the
 * stream. The call that meets the end returns only the characters gathered so far.
 */
using vjcor = com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.util
{
	public class UTF8InputStreamReader:java.io.Reader
	{
		private java.io.InputStream m_in;
		private bool m_done;
		
		public UTF8InputStreamReader(java.io.InputStream utf8stream):base()
		{
			InitBlock();
			m_in = utf8stream;
			m_done = false;
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(char[] cbuf, int off, int len)
		{
			if (m_done)
				return - 1;
			
			if (len == 0)
				return 0;
			
			int togo = len;
			int i = 0;
			
			while (togo > 0)
			{
				int val = UTF8.Utf8ToUtf16Char(m_in);
				if (val == - 1)
				{
					m_done = true;
					break;
				}
				
				cbuf[off + i] = (char) val;
				
				i++;
				togo--;
			}
			return i;
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  close()
		{
			m_in.close();
		}
		
		private void  InitBlock()
		{
			m_in = null;
			m_done = false;
		}
	}
}
