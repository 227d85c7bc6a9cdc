/*
 * Wraps a string as a character sequence, passing length and charAt straight through to the string
 * helper calls so the diff code can read it.
 */
using System;

using com.ms.vjsharp.lang;
namespace com.quavavio.diff
{
	public class StringCharSequence:CharSequence
	{
		virtual public int length()
		{
			return StringImpl.length(m_src);
		}
		virtual public char charAt(int n)
		{
			return StringImpl.charAt(m_src, n);
		}

		public StringCharSequence(System.String src):base()
		{
			this.initializeFields();
			m_src = src;
		}
		private System.String m_src;
		private void  initializeFields()
		{
			m_src = null;
		}
	}
}
