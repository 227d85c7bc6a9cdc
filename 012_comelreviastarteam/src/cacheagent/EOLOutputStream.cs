/*
 * Rewrites line endings on the way out: each LF, each CRLF pair and each lone CR written through
 * the stream is replaced by the eol string given to the constructor, and all other bytes pass
 * through unchanged. m_last remembers the previous byte so that a CR can be resolved once the next
 * byte arrives, and close writes the pending ending for a trailing CR.
 */
#pragma warning disable 108
using java.lang;
using java.util;
using java.io;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.cacheagent
{
	
	public class EOLOutputStream : java.io.FilterOutputStream
	{
		private System.SByte[] m_eol;
		private System.SByte[] m_tmp;
		private int m_last;
		[JavaThrownExceptions("1;java/io/IOException;")]
		public EOLOutputStream(java.io.OutputStream @out, System.String eol) : base(@out)
		{
			m_eol = null;
			EOLOutputStream enclosingInstance = this;
			int size = 1;
			if (size >= 0)
			{
			}
			else
				throw new java.lang.NegativeArraySizeException();
			enclosingInstance.m_tmp = new System.SByte[size];
			m_last = -1;
			m_eol = com.ms.vjsharp.lang.StringImpl.getBytes(eol);
		}
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  write(int b)
		{
			// LF always writes the ending; a CR just before it was held back, so CRLF yields one
			// ending, not two.
			if (b == 10)
			{
				@out.write(m_eol);
			}
			else if (b != 13)
			{
				// A held CR followed by an ordinary byte was a lone CR, so its ending is written
				// before the byte.
				if (m_last == 13)
					@out.write(m_eol);
				@out.write(b);
			}
			else if (m_last == 13)
			{
				// CR after CR: the first CR becomes an ending and the new one is held.
				@out.write(m_eol);
			}
			m_last = b;
		}
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  close()
		{
			// A CR written last has no following byte, so its ending is written and flushed here
			// before the underlying stream is closed.
			if (m_last == 13)
			{
				@out.write(m_eol);
				@out.flush();
			}
			base.close();
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public new System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
