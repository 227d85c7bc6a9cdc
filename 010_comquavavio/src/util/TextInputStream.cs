/*
 * Presents a character Reader as a byte InputStream in which each character must fit in one byte.
 * read passes a character code from 0 to 255 through unchanged and throws IllegalArgumentException
 * for anything above. Bulk read, skip and available go back to the single-character path or to the
 * reader, so one character stays one byte position. Mark and reset are left to the InputStream
 * base behavior.
 */
using vjcor = com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.util
{
	public class TextInputStream:java.io.InputStream
	{
		private java.io.Reader m_source;
		
		public TextInputStream(java.io.Reader source):base()
		{
			m_source = source;
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
        public override int read()
		{
			int val = m_source.read();
			if (val == - 1)
				return - 1;
			checkText(val);
			return val;
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		private void  checkText(int val)
		{
			if (val < 0 || val > 255)
			{
				throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.NON_TEXT_CHARACTERS));
			}
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  close()
		{
			m_source.close();
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override long skip(long n)
		{
			return m_source.skip(n);
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int available()
		{
			// Reports at most one byte, because a ready reader only promises that the next
			// character will not block.
			if (m_source.ready() == false)
				return 0;
			
			return 1;
		}
		
		public override void  mark(int readlimit)
		{
			lock(this)
			{
				base.mark(readlimit);
			}
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  reset()
		{
			lock(this)
			{
				base.reset();
			}
		}
		
		
		public override bool markSupported()
		{
			return base.markSupported();
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(sbyte[] b, int off, int len)
		{
			// Returns -1 only when the very first character is already at the end. Otherwise it
			// returns the number read before the end, which is at least 1.
			if (len <= 0)
				return 0;
			int val = read();
			if (val == - 1)
				return - 1;
			b[off] = (sbyte) val;
			int count = 1;
			
			for (; count < len; count++)
			{
				val = read();
				if (val == - 1)
					break;
				if (b != null)
					b[off + count] = (sbyte) val;
			}
			
			return count;
		}
	}
}
