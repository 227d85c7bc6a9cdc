/*
 * Works out how many columns of a line to skip when a position falls inside a fixed inclusive
 * range. With the numeric option set, it skips only when the character just before the range is a
 * decimal digit. The range and the option are fixed at construction, read by skipBy and shown by
 * debugDump.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.diff
{
	
    [JavaInterfaces("1;com/quavavio/diff/ColumnMask;")]
    public class BasicColumnMask : ColumnMask
    {
		private void  InitBlock()
		{
			m_first = 0;
			m_last = 0;
			m_numeric = false;
		}

        private int m_first;
		private int m_last;
        private bool m_numeric;
		
        public BasicColumnMask(int first, int last, bool numeric)
		{
            InitBlock();
			m_first = first;
			m_last = last;
			m_numeric = numeric;
		}

        public virtual int skipBy(int column, CharSequence sequence)
		{
			// Inside the inclusive range the result counts from column through m_last: with first
			// 5, last 9 and column 7 that is 9 - 7 + 1 = 3; any column outside the range gives 0.
			if (column >= m_first && column <= m_last)
			{
				if (m_numeric)
				{
					//Ignore only if the first masked column is immediately
					// preceded by a base-10 digit character.
					int colMinus1 = m_first - 1;
					// With m_first 0 there is no preceding character, and a range starting past
					// the end of the sequence has none either, so nothing is skipped.
					if (colMinus1 < 0 || colMinus1 >= sequence.length())
						return 0;
					
					if (!System.Char.IsDigit(sequence.charAt(colMinus1)))
						return 0;
                }
				
				return m_last - column + 1;
			}
			
			return 0;
		}
		
		public virtual System.String debugDump()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
			sb.Append(GetType().FullName);
			sb.Append(": first=" + m_first);
			sb.Append("; last=" + m_last);
			sb.Append("; numeric=" + (m_numeric ? "true" : "false"));
			return sb.ToString();
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(32772)]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
    }
}
