/*
 * Writes an edit list as plain text. Each line gets a one-character marker (space, + or -),
 * optional source and target line-number columns, and the line text with tabs expanded. The
 * callbacks take 1-based line numbers and subtract one for getLine. start and finish each print a
 * divider, and finish also flushes. Both line counts are cached at construction so that
 * unchangedLines can tell whether a run touches the start or end of both files when trimming
 * context.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavavio.diff
{
	
    public class ConsoleWriter : EditListWriter
    {
        [JavaFlags(26)]
        private static System.String EOL;
        private const char TAB = '\t';
        private const char SPACE = ' ';
        private const char DIVIDER_SYMBOL = '-';
        private const char ADD_SYMBOL = '+';
        private const char DEL_SYMBOL = '-';
        private const char VSEP_SYMBOL = '|';
		
        private int m_tabs;
        private java.io.Writer m_out;
        private ParsedCharSequence m_source;
        private ParsedCharSequence m_target;
        private int m_contextLines;
        private int m_sourceLength;
        private int m_targetLength;
        private bool m_showLineNumbers = true;
		
		private void  InitBlock()
		{
			m_tabs = 0;
			m_out = null;
			m_source = null;
			m_target = null;
			// A negative value means no trimming, so unchangedLines prints every unchanged line.
			m_contextLines = -1;
			m_sourceLength = 0;
			m_targetLength = 0;
			m_showLineNumbers = true;
		}
		
		[Obsolete(null)]
        public ConsoleWriter(java.io.BufferedWriter output, bool lineNumbers, int tabs, int contextLines, ParsedCharSequence source, ParsedCharSequence target) : this((java.io.Writer) output, lineNumbers, tabs, contextLines, source, target)
        {
        }
		
        public ConsoleWriter(java.io.Writer output, bool lineNumbers, int tabs, int contextLines, ParsedCharSequence source, ParsedCharSequence target)
		{
            InitBlock();
			m_tabs = tabs;
			m_out = output;
			m_source = source;
			m_target = target;
			m_contextLines = contextLines;
			m_sourceLength = source.size();
			m_targetLength = target.size();
			m_showLineNumbers = lineNumbers;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  start()
		{
			printDivider();
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  finish()
		{
			printDivider();
			m_out.flush();
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  unchangedLines(int sourceStart, int targetStart, int length)
		{
			if (length == 0)
				return ;
			
			bool needContext = (m_contextLines >= 0);
			
			// Determine if this section starts both files.
			bool blockStartOfSrcFile = (sourceStart == 1 && targetStart == 1);
			
			// Determine if this section ends both files.
			bool blockEndOfSrcFile = (((sourceStart + length - 1) == m_sourceLength) && ((targetStart + length - 1) == m_targetLength));
			
			// With m_contextLines 3, a run of 10 between changes (6 < 10) prints its first 3
			// lines, a divider and its last 3. A run of 5 opening both files (3 < 5) prints only
			// its last 3. A run of 6 between changes (6 < 6 is false) prints in full.
			bool blockAtFileEdge = (blockStartOfSrcFile || blockEndOfSrcFile);
			
			// Determine if context contraction is desirable for this block.
			bool contract = (needContext && ((blockAtFileEdge && m_contextLines < length) || (!blockAtFileEdge && (2 * m_contextLines) < length)));
			
			// Output if no context contraction deemed necessary or desired.
			if (!contract)
			{
				for (int i = 0; i < length; i++)
					doUnchangedLine(sourceStart + i, targetStart + i);
			}
			else
			{
				// Otherwise, we'll have to contract the context of this unchanged
				// section. Only include m_contextLines at top and bottom of this
				// block.
				if (!blockStartOfSrcFile)
				{
					// Only output contextLines following the previous changed lines.
					for (int i = 0; i < m_contextLines; i++)
						doUnchangedLine(sourceStart + i, targetStart + i);
				}
				
				if (!blockAtFileEdge)
				{
					// This unchanged block lies between changed lines. Print a
					// divider so that the user will know we're not printing the
					// whole file, just those areas that are different.
					printDivider();
				}
				
				// A run that both starts and ends both files and is longer than m_contextLines
				// skips both trimmed parts and the divider, so none of its lines are printed.
				if (!blockEndOfSrcFile)
				{
					// Only output contextLines before changed lines.
					for (int i = length - m_contextLines; i < length; i++)
						doUnchangedLine(sourceStart + i, targetStart + i);
				}
			}
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  doUnchangedLine(int sourceLine, int targetLine)
		{
			// The leading space marks the line as unchanged; the text is taken from the source
			// only.
			m_out.write(' ');
			outputLineNumbers(sourceLine, targetLine);
			outputLine(m_source.getLine(sourceLine - 1));
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  insertLines(int sourceStart, int targetStart, int length)
		{
			for (int i = 0; i < length; i++)
			{
				m_out.write('+');
				// Passing 0 for the source leaves that number column blank, because
				// outputLineNumbers prints only values above 0.
				outputLineNumbers(0, targetStart + i);
				outputLine(m_target.getLine(targetStart + i - 1));
			}
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  deleteLines(int sourceStart, int targetStart, int length)
		{
			for (int i = 0; i < length; i++)
			{
				m_out.write('-');
				outputLineNumbers(sourceStart + i, 0);
				outputLine(m_source.getLine(sourceStart + i - 1));
			}
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  replaceLines(int sourcePos, int sourceLen, int targetPos, int targetLen)
		{
			// Print the inserted lines, then the deleted ones.
			insertLines(sourcePos, targetPos, targetLen);
			deleteLines(sourcePos, targetPos, sourceLen);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  outputLineNumbers(int source, int target)
		{
			// Each number is right-aligned in 7 columns, or left blank when not above 0, with a
			// space between the two, then two spaces and '|'. For source 12 and target 0 that is
			// five spaces, 12, a space, seven spaces, two spaces and '|'.
			if (m_showLineNumbers)
			{
				// Line numbers in source.
				if (source > 0)
					outputLineNumber(source, false);
				else
					outputNoLineNumber();
				
				// Line numbers in target.
				m_out.write(' ');
				if (target > 0)
					outputLineNumber(target, false);
				else
					outputNoLineNumber();
				
				// Columns in view.
				m_out.write(' ');
				m_out.write(' ');
				m_out.write(VSEP_SYMBOL);
			}
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  outputLine(CharSequence sequence)
		{
			int len = lengthNoEOL(sequence);
			int tabs = 0;
			for (int i = 0; i < len; i++)
			{
				char ch = sequence.charAt(i);
				// tabs tracks the output column so far; when m_tabs is not above 0, a tab is
				// written unchanged.
				if (m_tabs > 0 && ch == TAB)
				{
					tabs += outputTab(tabs);
				}
				else
				{
					m_out.write(ch);
					tabs++;
				}
			}
			m_out.write(EOL);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private int outputTab(int pos)
		{
			// Pads to the next multiple of m_tabs: with m_tabs 4 at column 6, 4 - 6 % 4 = 2
			// spaces, reaching column 8; at column 8 a full 4 are written.
			int spaces = m_tabs - pos % m_tabs;
			for (int i = 0; i < spaces; i++)
				m_out.write(' ');
			return spaces;
		}
		
		private int lengthNoEOL(CharSequence seq)
		{
			// Drops one trailing \n, \r\n or lone \r so EOL is the only line ending written:
			// "ab\r\n" gives 2, and an empty sequence gives 0.
			int len = seq.length();
			if (len > 0)
			{
				char ch = seq.charAt(len - 1);
				if (ch == '\n')
				{
					len--;
					if (len > 0)
					{
						ch = seq.charAt(len - 1);
						if (ch == '\r')
							len--;
					}
				}
				else if (ch == '\r')
					len--;
				return len;
			}
			return 0;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  outputNoLineNumber()
		{
			for (int i = 0, size = 7; i < size; i++)
				m_out.write(' ');
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  outputLineNumber(int val, bool parens)
		{
			int len = 7;
			System.String str = System.Convert.ToString(val);
			int strLen = str.Length;
			// A number with more than 7 digits gets no padding and widens its column.
			for (int i = 0, size = len - strLen; i < size; i++)
				m_out.write(' ');
			m_out.write(str);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  printDivider()
		{
			for (int i = 0, size = 79; i < size; i++)
				m_out.write(DIVIDER_SYMBOL);
			m_out.write(EOL);
		}
    }
}
