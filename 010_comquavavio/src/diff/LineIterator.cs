using com.quavavio.util;
using java.lang;
using java.util;

namespace com.quavavio.diff
{
	/// <summary>
	/// This class is an iterator useful for implementing
	/// CharSequences. It handles filtering the characters
	/// returned by whatever masks and flags are in effect.
	/// This class is NOT thread safe, because it uses a
	/// single internal state that is changed over iterations.
	/// Filtered characters are converted on-the-fly, so no
	/// extra storage is required.
	///
	/// Even thought the flags and masks are embedded in the sequence,
	/// it is still possible to get uncased versions out of sequences
	/// that actually have case, etc. This is because the flags, et cetera
	/// are always passed from the caller
	///</summary> 
	
	public class LineIterator
	{
		/// <summary>
		/// Flags select which whitespace is skipped or folded: bits 0x03 leading, 0x0C interior,
		/// 0x30 trailing, 0x80 compares line ends, 0x100 lowercases. The constructor positions on
		/// the first unmasked character, so m_current starts at -1.
		/// </summary>
		public LineIterator(CharSequence sequence, int flags, ColumnMask[] mask)
		{
			this.initializeFields();
			m_current = -1;
			m_flags = flags;
			m_sequence = sequence;
			m_ignore_any_white = ((WHITE_SPACE & m_flags) != 0);
			m_bCompareEOLs = ((0x80 & m_flags) != 0);
			m_mask = mask;
			findEnds();
			advance();
		}
		
		private bool isEOL(char c)  
		{
			return c == '\r' || c == '\n';
		}
		
		/// <summary>
		/// Records the first and last non-whitespace positions so each whitespace run can be
		/// classed as leading, interior or trailing. When end-of-line comparison is on, CR and LF
		/// count as content for the trailing bound. With whitespace ignoring off, both stay -1 and
		/// every run is trailing.
		/// </summary>
		private void  findEnds()  
		{
			m_firstInterior = - 1;
			m_lastInterior = - 1;
			if (m_ignore_any_white)
			{
				int length = m_sequence.length();
				for (int i = 0; i < length; i++)
				{
					char c = m_sequence.charAt(i);
					if (Character.isWhitespace(c) == true)
					{
						if (m_bCompareEOLs && isEOL(c))
						{
							m_lastInterior = i;
						}
					}
					else
					{
						if (m_firstInterior == - 1)
							m_firstInterior = i;
						m_lastInterior = i;
					}
				}
			}
		}
		
		public virtual bool hasNext()  
		{
			return m_current < m_sequence.length();
		}
		
		public virtual char nextChar()  
		{
			char value_Renamed = m_nextChar;
			advance();
			return value_Renamed;
		}
		
		public virtual int index()  
		{
			return m_nextCharPos;
		}
		
		private void  setNextChar(char val, int position)  
		{
			m_nextCharPos = position;
			if ((m_flags & 0x100) != 0)
				m_nextChar = Character.toLowerCase(val);
			else
				m_nextChar = val;
		}
		
		/// <summary>
		/// Steps one position and then past any masked columns. m_lastSkip remembers the full step
		/// so backup() can undo exactly one inc().
		/// </summary>
		private void  inc()  
		{
			++m_current;
			int amt = skipMaskedAmount();
			m_current += amt;
			m_lastSkip = amt + 1;
		}
		
		private void  backup()  
		{
			m_current -= m_lastSkip;
		}
		
		// Client visible current _column_, unlike _current which is client invisible
		private int currentColumn()  
		{
			return m_current + 1;
		}
		
		/// <summary>
		/// Columns are 1-based for masks, so index 0 is column 1. The largest skip of any mask wins
		/// when several masks overlap.
		/// </summary>
		private int skipMaskedAmount()  
		{
			int curCol = currentColumn();
			int max_skip = 0;
			if (m_mask != null)
			{
				for (int i = 0; i < m_mask.Length; i++)
				{
					int t_skip = m_mask[i].skipBy(curCol, m_sequence);
					if (t_skip > max_skip)
						max_skip = t_skip;
				}
			}
			return max_skip;
		}
		
		/// <summary>
		/// A skippable whitespace run is consumed whole. If the run counts as equivalent, it is
		/// reported as one space and the position backs up one step, so the following real
		/// character is read again on the next call.
		/// </summary>
		private void  advance()  
		{
			inc();
			if (hasNext() == false)
				return ;
			setNextChar(m_sequence.charAt(m_current), m_current);
			if (m_ignore_any_white && Character.isWhitespace(m_nextChar) == true && skipHere() == true)
			{
				bool equivalentWS = equivHere();
				while (Character.isWhitespace(m_nextChar) == true && hasNext() == true)
				{
					inc();
					if (hasNext() == true)
						setNextChar(m_sequence.charAt(m_current), m_current);
				}
				if (equivalentWS == true)
				{
					setNextChar(' ', m_current);
					backup();
				}
			}
		}
		
		/// <summary>
		/// The higher bit of each pair (0x20, 0x08, 0x02) means a run is replaced by a single space
		/// rather than dropped, letting "a  b" match "a b" without matching "ab".
		/// </summary>
		private bool equivHere()  
		{
			if (m_lastInterior <= m_current)
			{
				return (m_flags & 0x20) != 0;
			}
			else if (m_firstInterior <= m_current)
			{
				return (m_flags & 0x08) != 0;
			}
			
			return (m_flags & 0x02) != 0;
		}
		
		/// <summary>
		/// Trailing is tested first because m_lastInterior is -1 when the line has no content,
		/// which makes a whitespace-only line entirely trailing.
		/// </summary>
		private bool skipHere()  
		{
			if (m_lastInterior <= m_current)
			{
				return (m_flags & TRAILING_WS) != 0;
			}
			else if (m_firstInterior <= m_current)
			{
				return (m_flags & INTERIOR_WS) != 0;
			}
			
			// must be leading whitespace!
			return (m_flags & LEADING_WS) != 0;
		}
		
		private const int WHITE_SPACE = 0xff;
		private const int TRAILING_WS = 0x30;
		private const int LEADING_WS = 0x03;
		private const int INTERIOR_WS = 0x0C;
		
		private int m_current;
		private CharSequence m_sequence;
		private char m_nextChar;
		private int m_nextCharPos;
		
		private int m_firstInterior;
		private int m_lastInterior;
		private int m_lastSkip;
		private int m_flags;
		private ColumnMask[] m_mask;
		
		private bool m_ignore_any_white;
		private bool m_bCompareEOLs;
		private void  initializeFields()
		{
			m_nextChar = '\u0000';
			m_nextCharPos = - 1;
			m_firstInterior = 0;
			m_lastInterior = 0;
			m_lastSkip = 0;
			m_mask = null;
			m_ignore_any_white = false;
			m_bCompareEOLs = false;
		}
	}
}
