/*
 * Renders a line-level edit list as one HTML page. The EditListWriter callbacks receive runs of
 * unchanged, inserted, deleted and replaced lines. They write preformatted rows of navigation
 * links, change symbol, optional line numbers and escaped text. start writes the head, the file
 * references and the opening PRE. finish writes the closing links and anchors, flushes, and closes
 * the output only if this writer opened it. m_anchornum numbers the change blocks so that first,
 * last, previous and next links reach anchors written at the top, at each block and at the bottom.
 * Replaced runs of equal length go through the nested IntralineDiff, which diffs each line pair
 * again and returns span markup.
 */
using System;

namespace com.quavavio.diff
{
	using java.io;
	using java.lang;

	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using System.ComponentModel;

	/// <summary>* HTMLDiffWriter generates an HTML rendering of the comparison produced by {@link com.quavavio.diff.StarTeamDiff}.
	/// <p>
	/// The simple way to use this writer is to call @link(#simpleDiff).
	/// <p>
	/// An HTMLDiffWriter instance is intended to be reused for writing the output for multiple files.  For each
	/// comparison you should create the sequence objects and call the diff algorithm and pass the resulting
	/// edit list to @link(#write).
	/// <p>
	/// An HTMLDiffWriter instance can also be reused for writing the output for the same files a second time (e.g.
	/// if some of the properties have been changed since the writer was last used).
	/// <p>
	/// 
	/// </summary>
	public class HTMLDiffWriter : EditListWriter
	{
		protected internal static string EMPTY;
		protected internal static string HTML_EOL;
		protected internal static string HTML_AMP;
		protected internal static string HTML_LT;
		protected internal static string HTML_GT;
		protected internal static string HTML_NBSP;
		protected internal static string HTML_SP;
		protected internal static string HTML_CR;
		protected internal static string HTML_LF;
		private string m_strTitle;
		private string m_strBaseURL;
		private string m_strSourceFileHTML;
		private string m_strTargetFileHTML;
		private string m_strSourceFileURL;
		private string m_strTargetFileURL;
		private string m_strAppHeaderHTML;
		private string m_strAppFooterHTML;
		private bool m_bEmbedStyles;
		private string m_strStyleSheet;
		private bool m_bShowInlineDiffs;
		public const int DEFAULT_SPACES_PER_TAB = 4;
		/// <summary>
		/// Tab width used to expand tabs in makeSourceText and in IntralineDiff.copyToBuffer. Zero
		/// or negative turns expansion off, and tabs then fall through to makeHTMLChar unchanged.
		/// </summary>
		private int m_tabs;
		private static string SPACE;
		private static string VERT_BAR;
		private static string NAV_TOP = "[[";
		private static string NAV_BOT = "]]";
		private static string NAV_FIRST = "|&lt;";
		private static string NAV_LAST = "&gt;|";
		private static string NAV_NEXT = "&gt;";
		private static string NAV_PREV = "&lt;";
		private static string NAV_NONE = " ";
		private string m_strGotoTopHTML;
		private string m_strGotoBottomHTML;
		private string m_strGotoFirstDiffHTML;
		private string m_strGotoLastDiffHTML;
		private string m_strGotoPrevDiffHTML;
		private string m_strGotoNextDiffHTML;
		private string m_strGotoBlankHTML;
		private bool m_bNavigateOnEveryLine;
		private static string ADDED_SYMBOL;
		private static string DELETED_SYMBOL;
		private static string REPLACED_SYMBOL;
		private static string UNCHANGED_SYMBOL;
		private bool m_bShowLineNumbers;
		private bool m_bShowUnchangedLines;
		/// <summary>
		/// Unchanged context lines kept next to each change by unchangedLines. InitBlock sets it to
		/// -1, which shows every unchanged line.
		/// </summary>
		private int m_nContextLines;
		/// <summary>
		/// Line counts of each side, set from size() in commonInit. unchangedLines compares the
		/// 1-based last line of a run against them to tell whether the run reaches the end of both
		/// files.
		/// </summary>
		protected internal int m_sourceLength;
		protected internal int m_targetLength;
		private bool m_bShowEOLs;
		private string m_strCRHTML;
		private string m_strLFHTML;
		private string m_strAddedSymbolHTML;
		private string m_strDeletedSymbolHTML;
		private string m_strReplacedSymbolHTML;
		private string m_strUnchangedSymbolHTML;
		private string m_strInlineInsertMarkHTML;
		private string m_strInlineDeleteMarkHTML;
		private Writer m_out;
		protected internal ParsedCharSequence m_source;
		protected internal ParsedCharSequence m_target;
		private bool m_trouble;
		protected internal static string CLASSNAME_DIFFTABLE;
		protected internal static string CLASSNAME_ADDED;
		protected internal static string CLASSNAME_DELETED;
		protected internal static string CLASSNAME_REPLACED;
		protected internal static string CLASSNAME_ADDEDSYMBOL;
		protected internal static string CLASSNAME_DELETEDSYMBOL;
		protected internal static string CLASSNAME_REPLACEDSYMBOL;
		protected internal static string CLASSNAME_INLINE_ADD;
		protected internal static string CLASSNAME_INLINE_DEL;
		protected internal static string CLASSNAME_FILENAME;
		protected internal static string CLASSNAME_EOL;
		private const int MAX_NUMBER_COLS = 5;
		/// <summary>
		/// Number of the most recent change anchor. start resets it to 0 and each change block
		/// pre-increments it, so blocks are numbered from 1.
		/// </summary>
		protected internal int m_anchornum;
		/// <summary>
		/// Charset name written into the META tag. The File constructor replaces the UTF-8 default
		/// with the encoding the stream writer actually reports.
		/// </summary>
		private string m_encoding;
		/// <summary>
		/// True only when the File constructor opened the stream itself. finish closes the output
		/// only while this is set.
		/// </summary>
		private bool m_bAutoCloseOutput;

		/// <summary>write the output out to disk in the given file.
		/// </summary>
		[JavaThrownExceptions("3;java/io/FileNotFoundException;java/io/IOException;com/quavavio/diff/DiffException;")]
		public static void  simpleDiff(File source, File target, File output)
		{
			diff(source, target, output);
		}

		[JavaThrownExceptions("3;java/io/FileNotFoundException;java/io/IOException;com/quavavio/diff/DiffException;")]
		internal static void  diff(File source, File target, File output)
		{
			// Default flag set handed to BasicCompare when the caller supplies no compare options.
			int compareFlags = 25;
			diff(source, target, compareFlags, output);
		}
		
		[JavaThrownExceptions("3;java/io/FileNotFoundException;java/io/IOException;com/quavavio/diff/DiffException;")]
		internal static void  diff(File source, File target, int compareFlags, File output)
		{
			BasicCompare compare = new BasicCompare(compareFlags, null);
			diff(source, target, compare, output);
		}
		
		[JavaThrownExceptions("3;java/io/FileNotFoundException;java/io/IOException;com/quavavio/diff/DiffException;")]
		internal static void  diff(File source, File target, DiffCompare compare, File output)
		{
			ParsedCharSequence srcSeq = new ParsedCharSequence(source);
			ParsedCharSequence targetSeq = new ParsedCharSequence(target);
			StarTeamDiff sd = new StarTeamDiff();
			// The edit list is computed before the writer is created, so the output file is not
			// opened if parsing or diffing throws.
			EditList el = sd.diff(srcSeq, targetSeq, compare);

            HTMLDiffWriter hdw = new HTMLDiffWriter(srcSeq, targetSeq, output);
			// Here the writer owns the file stream through the File constructor, so closing it is
			// left to finish rather than to this method.
			hdw.write(el, srcSeq.size(), targetSeq.size());
		}
		
		/// <summary>*
		/// Create an HTMLWriter to output the HTML rendering of the given diff.  Writes the HTML document to the given File.
		/// </summary>
        /// <param name="source">The ParsedCharSequence containing the source for the comparison.</param>
        /// <param name="target">The ParsedCharSequence containing the target for the comparison.</param>
        /// <param name="output">The File.</param>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public HTMLDiffWriter(ParsedCharSequence source, ParsedCharSequence target, File output)
		{
			// InitBlock must run first so that all defaults exist before the stream is opened and
			// before commonInit stores the sequences and output.
			InitBlock();
			OutputStreamWriter osw = null;

			try
			{
				// Asks for UTF-8. If the runtime rejects that charset name, the platform default
				// encoding is used instead, and getEncoding below records whichever one applies
				// for the META tag.
				osw = new OutputStreamWriter(new FileOutputStream(output), "UTF-8");
			}
			catch (UnsupportedEncodingException)
			{
				osw = new OutputStreamWriter(new FileOutputStream(output));
			}
	
			m_encoding = osw.getEncoding();
			BufferedWriter bw = new BufferedWriter(osw);
			
			// commonInit clears m_bAutoCloseOutput, so the flag is set to true only after this
			// call; reversing the two steps would leave the file open after finish.
			commonInit(source, target, bw);
			
			// since we created the output stream, we should close it
			m_bAutoCloseOutput = true;
		}

		/// <summary>*
		/// Create an HTMLWriter to output the HTML rendering of the given diff.  Writes the HTML document to the given Writer.
        /// This constructor is obsolete, use <see cref="HTMLDiffWriter(com.quavavio.diff.ParsedCharSequence, com.quavavio.diff.ParsedCharSequence, Writer)"/>
        /// and <see cref="setSpacesPerTab"/> instead.
		/// </summary>
		[Obsolete]
		public HTMLDiffWriter(BufferedWriter output, int tabs, ParsedCharSequence source, ParsedCharSequence target) :  this(source, target, output)
		{
			// Overrides the DEFAULT_SPACES_PER_TAB width after the delegated constructor has
			// already run InitBlock.
			setSpacesPerTab(tabs);
		}

        /// <summary>*
        /// Create an HTMLWriter to output the HTML rendering of the given diff.  Writes the HTML document to the given 
        /// <see cref="BufferedWriter"/>.  This constructor is obsolete, use 
        /// <see cref="HTMLDiffWriter(com.quavavio.diff.ParsedCharSequence, com.quavavio.diff.ParsedCharSequence, Writer)"/> 
        /// instead.
        /// </summary>
        [Obsolete]
        public HTMLDiffWriter(ParsedCharSequence source, ParsedCharSequence target, BufferedWriter output)
            : this(source, target, (Writer)output)
        {
        }

        /// <summary>
        /// The caller keeps ownership of output here, so finish flushes it but does not close it.
        /// </summary>
        public HTMLDiffWriter(ParsedCharSequence source, ParsedCharSequence target, Writer output)
		{
			InitBlock();
			commonInit(source, target, output);
		}
		
		/// <summary>
		/// Shared setup for every constructor. It caches both line counts for unchangedLines and
		/// stores the output that write and writeln use.
		/// </summary>
		private void  commonInit(ParsedCharSequence source, ParsedCharSequence target, Writer output)
		{
			m_source = source;
			m_target = target;
			m_sourceLength = source.size();
			m_targetLength = target.size();
			m_out = output;
			// we got the output stream, so the caller should close the output
			m_bAutoCloseOutput = false;
			
			// HTML_SP is static, so this sets the space markup for every instance and for
			// IntralineDiff; it is in place before any output is written.
			HTML_SP = " ";
		}
		
		/// <summary> Start a new HTML output document.</summary>
		/// <throws>  IOException </throws>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  start()
		{
			// Resetting the counter lets one instance write several documents in turn, with the
			// first change of each again getting _DIFF_1.
			m_anchornum = 0;
			writeHeader();
		}
		
		/// <summary> Finish an HTML output document.  If the current position in a Sequence is not end of file, the output
		/// will not make sense since context for understanding some statements will be lost.
		/// 
		/// </summary>
		/// <throws>  IOException </throws>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  finish()
		{
			writeFooter();
			// Flushing happens in both ownership modes. The flag is cleared after closing, so a
			// second finish does not close the stream again.
			m_out.flush();
			
			if (m_bAutoCloseOutput)
			{
				m_out.close();
				m_bAutoCloseOutput = false;
			}
		}
		
		/// <summary> Code elements of type <<EQUAL>>.  Writes a run of unchanged lines; when a number of context lines
		/// is set, only the lines next to the changes are shown and the skipped part is marked with a horizontal rule.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  unchangedLines(int sourceStart, int targetStart, int length)
		{
			if (length == 0)
				return ; // nothing to do
			
			if (!getShowUnchangedLines())
				return ; // nothing to show
			
			bool atTop = (sourceStart == 1 && targetStart == 1);
			bool atBottom = (sourceStart + length - 1 == m_sourceLength && targetStart + length - 1 == m_targetLength);
			bool fatCorners = atTop || atBottom;
			
			int nc = getNumContextLines();
			if (nc < 0 || (fatCorners && nc >= length) || (!fatCorners && 2 * nc >= length))
			{
				// 1. show all lines -or-
				// 2. just show a few lines at the corners
				for (int i = 0; i < length; i++)
					doUnchangedLine(sourceStart + i, targetStart + i);
			}
			else
			{
				// print abbreviated corners (no HR lines) at the respective corners.
				if (!atTop)
				{
					// Leading context follows the change above this run; a run at the top has
					// nothing above it, so this part is skipped. With nc 0 no lines print here,
					// and an inner run shrinks to the horizontal rule alone.
					for (int k = 0; k < nc; k++)
						doUnchangedLine(sourceStart + k, targetStart + k);
				}
				
				// Only an inner run hides lines between two shown parts, so only it gets the rule.
				if (!fatCorners)
					addHRULE();
				
				// A run that is both at the top and at the bottom, meaning the files have no
				// change at all, prints nothing in this branch.
				if (!atBottom)
				{
					// Trailing context ends at the run's last line and leads into the next change.
					// Example: length 10 and nc 3 give run offsets 7, 8 and 9.
					for (int j = length - nc; j < length; j++)
						doUnchangedLine(sourceStart + j, targetStart + j);
				}
			}
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  doUnchangedLine(int iSource, int iTarget)
		{
			// Writes one row with blank navigation, the unchanged symbol, both line numbers and
			// unstyled text. getLine takes a 0-based index, hence iSource - 1, and the text comes
			// from the source side only.
			writeNav(false);
			write(getFormattedUnchangedSymbol());
			writeLineNumbers(iSource, iTarget);
			write(HTML_SP);
			write("|");
			outputLine(m_source.getLine(iSource - 1), null);
		}
		
		/// <summary> Code elements of type <<INSERT>>.   Write items of the following type:
		/// 
		/// <A name="_DIFF_+ *"></A>
		/// &lt;A HREF="#_DIFF_+ *"&gt;&lt;/A&gt;
		/// &lt;A HREF="#_DIFF_+ *"&gt;&lt;/A&gt; ####(symbol)### ####(lineNum, lineNum)### |<SPAN CLASS="add">#### (text for line) ####</SPAN>
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  insertLines(int sourceStart, int targetStart, int length)
		{
			// Each insert block opens a new numbered anchor that encloses all its rows. Only the
			// first row gets live previous and next links unless navigation on every changed line
			// is turned on.
			startAnchor();
			bool nl = true;
			for (int i = 0; i < length; i++)
			{
				writeNav(nl);
				write(getFormattedAddedSymbol());
				// Source number 0 makes outputLineNumber print blank padding, since an inserted
				// line has no source line.
				writeLineNumbers(0, targetStart + i);
				write(HTML_SP + "|");
				outputLine(m_target.getLine(targetStart + i - 1), "add");
				nl = this.getNavigateOnEveryChangedLine();
			}
			endAnchor();
		}
		
		/// <summary> Code elements of type <<DELETE>>.   Write items of the following type:
		/// 
		/// &lt;A name="_DIFF_+ *"&gt;&lt;/A&gt;
		/// &lt;A HREF="#_DIFF_+ *"&gt;&lt;/A&gt;
		/// &lt;A HREF="#_DIFF_+ *"&gt;&lt;/A&gt; ####(symbol)### ####(lineNum, lineNum)### |<SPAN CLASS="del">#### (text for line) ####</SPAN>
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  deleteLines(int sourceStart, int targetStart, int length)
		{
			// Mirrors insertLines on the source side: rows come from m_source, the target number
			// is 0 so it prints blank, and the text gets the del class.
			startAnchor();
			bool nl = true;
			for (int i = 0; i < length; i++)
			{
				writeNav(nl);
				write(getFormattedDeletedSymbol());
				writeLineNumbers(sourceStart + i, 0);
				write(HTML_SP + "|");
				outputLine(m_source.getLine(sourceStart + i - 1), "del");
				nl = this.getNavigateOnEveryChangedLine();
			}
			endAnchor();
		}
		
		/// <summary> Code elements of type <<REPLACE>>.  Write items of the following type:
		/// 
		/// &lt;A ANNAME="_DIFF_+ *"&gt;&lt;/A&gt;
		/// &lt;A HREF="#_DIFF_+ *"&gt;&lt;/A&gt;
		/// &lt;A HREF="#_DIFF_+ *"&gt;&lt;/A&gt; ####(symbol)### ####(lineNum, lineNum)### |<SPAN CLASS="rep">XXX### (text for line) XXX</SPAN>
		/// 
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  replaceLines(int sourcePos, int sourceLen, int targetPos, int targetLen)
		{
			// Inline rendering needs a one-to-one pairing of lines, so unequal runs, or a disabled
			// option, fall back to two separate anchored blocks, with the inserted target lines
			// written before the deleted source lines.
			if (!getShowInlineDiffs() || sourceLen != targetLen)
			{
				insertLines(sourcePos, targetPos, targetLen);
				deleteLines(sourcePos, targetPos, sourceLen);
			}
			else
			{
				// The whole paired run shares one anchor number, as an insert or delete block
				// does.
				startAnchor();
				bool nl = true;
				
				// if they are the same length, then report the replace lines line-by-line.
				for (int i = 0; i < sourceLen; i++)
				{
					int iSource = sourcePos + i;
					int iTarget = targetPos + i;
					CharSequence sourceLine = m_source.getLine(iSource - 1);
					CharSequence targetLine = m_target.getLine(iTarget - 1);

					try
					{
						// Each source line is diffed against the target line at the same offset.
						// The markup already holds escaped text with ila and ild spans, so it is
						// written directly inside the rep span instead of going through
						// outputLine.
						IntralineDiff intralineDiff = new IntralineDiff(this, sourceLine, targetLine);
						string markup = intralineDiff.getCombinedMarkupText();
						writeNav(nl);
						write(getFormattedReplacedSymbol());
						writeLineNumbers(iSource, iTarget);
						write(HTML_SP + "|");
						startSpan("rep");
						writeln(markup);
						endSpan();
						// nl is updated only after a row has been written, so when a row throws
						// DiffException the live links move to the next row that renders.
						nl = this.getNavigateOnEveryChangedLine();
					}
					catch (DiffException)
					{
					}
				}
				endAnchor();
			}
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  outputLine(CharSequence sequence, string strClass)
		{
			// A null class writes the text bare, as for unchanged rows. Each row then ends with
			// CRLF inside the PRE block, because makeSourceLine strips the line's own terminator.
			if (strClass != null)
			{
				startSpan(strClass);
			}
			
			outputSourceText(sequence);
			
			if (strClass != null)
			{
				endSpan();
			}
			
			write("\r\n");
		}
		
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  outputSourceText(CharSequence sequence)
		{
			write(makeSourceLine(sequence));
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  outputSourceText(int iColumn, CharSequence sequence, int len)
		{
			write(makeSourceText(iColumn, sequence, len));
		}

		/// <summary>
		/// Renders a whole line from column 0 and drops its trailing CR and LF characters, so they
		/// neither double the row break nor show as EOL markers.
		/// </summary>
		protected internal virtual string makeSourceLine(CharSequence sequence)
		{
			return makeSourceText(0, sequence, lengthNoEOL(sequence));
		}

		/// <summary>
		/// Escapes and lays out the first len characters of sequence. iColumn is the output column
		/// of the first character and matters only for tab stops.
		/// </summary>
		protected internal virtual string makeSourceText(int iColumn, CharSequence sequence, int len)
		{
			StringBuffer line = new StringBuffer();
			
			bool lastCharWasSpace = false;
			// extra counts the output columns that tab expansion adds beyond the one column the
			// tab itself occupies, so i + iColumn + extra is the output column of character i.
			int extra = 0;
			for (int i = 0; i < len; i++)
			{
				char ch = sequence.charAt(i);
				
				if (m_tabs > 0 && ch == '\t')
				{
					// Pads to the next multiple of m_tabs. Example: m_tabs 4 and output column 6
					// give count 2.
					int count = m_tabs - ((i + iColumn + extra) % m_tabs);
					for (int j = 0; j < count; j++)
						line.append(HTML_SP);
					// A tab already on a stop gets a full m_tabs spaces: at column 8 with width 4,
					// count is 4 and extra grows by 3.
					extra += count - 1;
					lastCharWasSpace = false;
				}
				else if (ch == ' ')
				{
					// collapse spaces, except for at the end of the line, and after other
					// spaces or tabs.
					if (lastCharWasSpace && i + 1 < len)
					{
						// This is reached only when the previous character was neither a space nor
						// a tab: the last branch below sets lastCharWasSpace to true, and the
						// space and tab branches set it to false. The space becomes a plain space
						// if the next character is neither a space nor a tab. Every other space,
						// including a line's final one, becomes HTML_SP.
						char next = sequence.charAt(i + 1);
						if (next != ' ' && next != '\t')
						{
														// regular space
							line.append(' ');
						}
						else
						{
							// rule broken, put in a non-breaking space (in this case a space, but it will stand out from the others)
							line.append(HTML_SP);
						}
					}
					else
					{
						line.append(HTML_SP);
					}
									
					lastCharWasSpace = false;
				}
				else
				{
					// Every other character, including a tab when expansion is off, goes through
					// makeHTMLChar for escaping.
					line.append(makeHTMLChar(ch));
					lastCharWasSpace = true;
				}
			}
			return line.ToString();
		}
		
		/// <summary>
		/// Scans back over any mix of trailing CR and LF. Example: "ab" followed by CR and LF has
		/// length 4; the scan stops at index 1 and returns 2. An empty sequence, or one made only
		/// of line ends, returns 0.
		/// </summary>
		protected internal virtual int lengthNoEOL(CharSequence seq)
		{
			// trim off the terminating line ending
			int i;
			for (i = seq.length() - 1; i >= 0; i--)
			{
				char ch = seq.charAt(i);
				if ((ch != '\r') && (ch != '\n'))
					break;
			}
			return (i + 1);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  writeLineNumbers(int iSource, int iTarget)
		{
			// With line numbers off nothing is written, not even padding, so rows lose both number
			// columns.
			if (!getShowLineNumbers())
			{
				return ;
			}
			
			outputLineNumber(iSource);
			write(HTML_SP);
			outputLineNumber(iTarget);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  outputLineNumber(int val)
		{
			// Zero or negative marks the side a line does not exist on; it prints as blank padding
			// of the same width.
			if (val > 0)
			{
				write(makeLineNumber(val));
			}
			else
			{
				write(makeNoLineNumber());
			}
		}
		
		protected internal virtual string makeLineNumber(int val)
		{
            // The * branch is not reached from outputLineNumber, which passes only positive values
            // here.
            string strVal = (val > 0 ? StringImpl.valueOf(val) : "*");
			
			// right justify
			int len = StringImpl.length(strVal);
			// Right-justifies in a 5-column field: 42 gets 3 HTML_SP before it. A number of more
			// than 5 digits makes spaces negative, so no padding is added and the field widens.
			int spaces = 5 - len;
			
			StringBuffer sb = new StringBuffer();
			for (int i = 0; i < spaces; i++)
				sb.append(HTML_SP);
			
			sb.append(strVal);

			return sb.ToString();
		}
		
		protected internal virtual string makeNoLineNumber()
		{
			// Uses the same width as makeLineNumber's field, so rows with and without a number
			// stay aligned.
			string blanks = "";
			for (int i = 0; i < 5; i++)
				blanks = blanks + HTML_SP;

			return blanks;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  writeNav(bool doit)
		{
			write(makeNav(doit));
		}
		
		protected internal virtual string makeNav(bool doit)
		{
			// Builds the navigation cell. It holds a leading HTML_SP; then either an anchor named
			// for the current block plus a link to the previous block, or the blank placeholder;
			// then HTML_SP; then the next-block link or a second placeholder; and a trailing
			// HTML_SP.
			StringBuffer sb = new StringBuffer();
			
			sb.append(HTML_SP);
			
			if (doit)
			{
				// startAnchor has already incremented m_anchornum for this block, so nAnchor - 1
				// is the previous block, or for the first block the anchor 0 that writeHeader puts
				// at the top.
				int nAnchor = m_anchornum;
				string strAnchor = "<A NAME=\"" + getAnchorName(nAnchor) + "\">";
				
				sb.append(strAnchor);
				
				string str = getGotoPrevDiffHTML();
				sb.append(makeLink(str, nAnchor - 1, Res.getString(ResIDs.PREV_DIFF)));
			}
			else
			{
				sb.append(getGotoBlankHTML());
			}
			
			sb.append(HTML_SP);
			
			if (doit)
			{
				// For the last block, m_anchornum + 1 resolves to the extra anchor that
				// writeFooter writes after the content.
				sb.append(makeLink(getGotoNextDiffHTML(), m_anchornum + 1, Res.getString(ResIDs.NEXT_DIFF)));
			}
			else
			{
				sb.append(getGotoBlankHTML());
			}
			
			sb.append(HTML_SP);

			return sb.ToString();
		}

		protected internal virtual string getFormattedEOL(string eolHEML)
		{
			return getFormattedSymbol(eolHEML, "eol");
		}
		
		protected internal virtual string getFormattedUnchangedSymbol()
		{
			return getFormattedSymbol(getUnchangedSymbolHTML(), null);
		}
		
		protected internal virtual string getFormattedAddedSymbol()
		{
			return getFormattedSymbol(getAddedSymbolHTML(), "sadd");
		}
		
		protected internal virtual string getFormattedDeletedSymbol()
		{
			return getFormattedSymbol(getDeletedSymbolHTML(), "sdel");
		}
		
		protected internal virtual string getFormattedReplacedSymbol()
		{
			return getFormattedSymbol(getReplacedSymbolHTML(), "srep");
		}
		
		protected internal virtual string getFormattedSymbol(string strHTML, string strClass)
		{
		    // A null class returns the symbol HTML as it is; getFormattedUnchangedSymbol relies on
		    // this to leave unchanged rows unstyled.
		    if (strClass != null)
				return "<SPAN class=\"" + strClass + "\">" + strHTML + "</SPAN>";
			else
				return strHTML;
		}

		protected internal virtual string makeLink(string str, int number, string strHelp)
		{
			// Builds an in-page link to the anchor with the given number. A non-null strHelp
			// becomes the title tooltip. Neither str nor strHelp is escaped here, so both are
			// taken as ready HTML.
			StringBuffer sb = new StringBuffer();
			
			sb.append("<A href=\"#");
			sb.append(getAnchorName(number));
			sb.append("\"");
			if (strHelp != null)
			{
				sb.append(" title=\"");
				sb.append(strHelp);
				sb.append("\"");
			}
			sb.append(">");
			sb.append(str);
			sb.append("</A>");
			
			return sb.ToString();
		}
		
		protected internal virtual string makeUrl(string url, string displayName, string strHelp)
		{
			// With a null url only displayName is returned, with no link around it.
			if (url != null)
			{
				StringBuffer sb = new StringBuffer();
				
				sb.append("<A href=\"");
				sb.append(url); //$NON-NLS-1$
				sb.append("\"");
				if (strHelp != null)
				{
					sb.append(" title=\"");
					sb.append(strHelp);
					sb.append("\"");
				}
				sb.append(">");
				sb.append(displayName);
				sb.append("</A>");
				return sb.ToString();
			}
			else
			{
				return displayName;
			}
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  writeHeader()
		{
			// Writes everything up to the first diff row. The top anchor and anchor 0 come before
			// any row, so the top links and the first block's previous link have targets. The
			// application header is inserted raw before the class header.
			writeln("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 3.0//EN\"><HTML>");
			writeln("<HEAD>");
			writeln("<META http-equiv=\"content-type\" content=\"text/html; charset=" + m_encoding + "\">");
			
			// The optional BASE tag makes relative links, such as the linked style sheet and the
			// file URLs, resolve against the given URL.
			string baseURL = getPageBaseURL();
			if (baseURL != null)
			{
				writeln("<BASE HREF=\"" + baseURL + "\">");
			}
			
			writeHeaderStyles();
			writeHeaderTitle();
			
			writeln("</HEAD>");
			writeln("<BODY>");

			string bbAnchor = getTopAnchorName();
			startAnchor(bbAnchor);
			endAnchor();
			
			startAnchor(0);
			endAnchor();
			
			string appHeader = getApplicationHeaderHTML();
			if (appHeader != null)
				write(appHeader);
			
			writeClassHeader();
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  writeHeaderStyles()
		{
			// Either inlines the default rules or links to getStyleSheetURL, which defaults to
			// diff.css. A linked sheet has to define the same class names the writer emits.
			if (getEmbedDefaultStyles())
				writeEmbeddedStyleSheet();
			else
				writeln("<LINK REL=StyleSheet HREF=\"" + getStyleSheetURL() + "\" TYPE=\"text/css\">");
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  writeEmbeddedStyleSheet()
		{
			writeln("<STYLE TYPE=\"text/css\"><!--");
			
			// These class names match the ones written by startSpan calls, the symbol methods and
			// IntralineDiff, so renaming a class in one place needs the same change in the other.
			writeln("." + "difftabl" + " { BACKGROUND-COLOR: white; FONT-FAMILY: Verdana, Helvetica; FONT-SIZE: 10pt; FONT-WEIGHT: normal; COLOR: black; TEXT-ALIGN: left; VERTICAL-ALIGN: top }");
			
			writeln("." + "add" + " { COLOR: green }");
			writeln("." + "del" + " { COLOR: red; TEXT-DECORATION: line-through }");
			writeln("." + "rep" + " { COLOR: blue; }");
			
			writeln("." + "sadd" + " { COLOR: green; FONT-FAMILY: 'Courier New', Courier, Fixed }");
			writeln("." + "sdel" + " { COLOR: red; FONT-FAMILY: 'Courier New', Courier, Fixed }");
			writeln("." + "srep" + " { COLOR: blue; FONT-FAMILY: 'Courier New', Courier, Fixed }");
			
			writeln("." + "ila" + " { BACKGROUND-COLOR: green; COLOR: white; FONT-WEIGHT: bold }");
			writeln("." + "ild" + " { BACKGROUND-COLOR: red; COLOR: white; FONT-WEIGHT: bold; TEXT-DECORATION: line-through }");
			
			writeln("." + "eol" + " { FONT-FAMILY: 'Courier New', Courier, Fixed; FONT-SIZE: 6pt }");
			
		    // Subclass hook for rules that belong to the class header; it runs inside the same
		    // STYLE block.
		    writeClassStyles();
			writeln("--></STYLE>");
		}

        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal virtual void writeClassStyles()
        {
            writeln("." + "filename" + " { FONT-SIZE: larger; FONT-WEIGHT: bold }");
        }
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  writeHeaderTitle()
		{
			string title = getPageTitle();
			// A null title leaves out the TITLE element entirely.
			if (title != null)
			{
				writeln("<TITLE>" + title + "</TITLE>");
			}			
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  writeClassHeader()
		{
			// Opens the difftabl span that writeClassFooter closes, and finishes with the opening
			// PRE that the rows go into. Overrides must keep both pairs balanced with the footer.
			startSpan("difftabl");
			
			// The rule under the file names appears only when at least one file reference was
			// written.
			bool hr = false;
			hr |= writeFileReference(Res.getString(ResIDs.SOURCE_FILE), getSourceFileHTML(), getSourceFileURL());
			hr |= writeFileReference(Res.getString(ResIDs.TARGET_FILE), getTargetFileHTML(), getTargetFileURL());
			
			if (hr)
			{
				writeln("<HR>");
			}
			
			string firstDiff = Res.getString(ResIDs.FIRST_DIFF);
			// The first-change links point to _DIFF_1. When there are no changes, that anchor is
			// the one writeFooter writes after the content.
			string firstDiffRef = "<A HREF=\"#" + getFirstAnchorName() + "\" title=\"" + firstDiff + "\">";
			write(firstDiffRef + getGotoFirstDiffHTML() + "</A>");
			writeln(HTML_SP);
			writeln(firstDiffRef + firstDiff + "</A><BR>");

			string endDiff = Res.getString(ResIDs.END_OF_FILE);
			string endDiffRef = "<A HREF=\"#" + getBottomAnchorName() + "\" title=\"" + endDiff + "\">";
			write(endDiffRef + getGotoBottomHTML() + "</A>");
			writeln(HTML_SP);
			writeln(endDiffRef + endDiff + "</A>");

			
			writeln("<HR><PRE>");
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private bool writeFileReference(string strLabel, string strName, string strURL)
		{
			// Writes nothing and returns false when strName is null or empty. strName and strURL
			// are written unescaped, so strName is taken as HTML.
			bool bWroteLine = false;
			
			if (strName != null && StringImpl.length(strName) > 0)
			{
				startSpan("filename");
				write(strLabel);
				write(": ");
				
				bool bWroteHREF = false;
				
				if (strURL != null && StringImpl.length(strURL) > 0)
				{
					write("<A href=\"" + strURL + "\">");
					bWroteHREF = true;
				}
				
				write(strName);
				
				if (bWroteHREF)
				{
					write("</A>");
				}
				
				endSpan(); // filename
				
				writeln("<BR>");
				bWroteLine = true;
			}
			
			return bWroteLine;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  writeFooter()
		{
			// The order mirrors writeHeader: the class footer closes PRE and the span, then the
			// raw application footer is written, then the anchors targeted by links from the rows
			// and the header.
			writeClassFooter();
			
			string appFooter = getApplicationFooterHTML();
			if (appFooter != null)
				write(appFooter);

			// Anchor m_anchornum + 1 is the target of the last block's next link and, when there
			// are no changes, of the first-change links.
			startAnchor(m_anchornum + 1);
			endAnchor();
			
			startAnchor(getBottomAnchorName());
			endAnchor();
			
			writeln("</BODY></HTML>");
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  writeClassFooter()
		{
			writeln("</PRE><HR>");
			
			// do the links for first/last (same as at the top of the page).
			string lastDiff = Res.getString(ResIDs.LAST_DIFF);
			// getLastAnchorName reads m_anchornum here, after all blocks are written, so it names
			// the last block. With no changes it names anchor 0 at the top.
			string endDiffRef = "<A HREF=\"#" + getLastAnchorName() + "\" title=\"" + lastDiff + "\">";
			write(endDiffRef + getGotoLastDiffHTML() + "</A>");
			writeln(HTML_SP);
			writeln(endDiffRef + lastDiff + "</A><BR>");
			
			string topDiff = Res.getString(ResIDs.TOP_OF_FILE);
			string firstDiffRef = "<A HREF=\"#" + getTopAnchorName() + "\" title=\"" + topDiff + "\">";
			write(firstDiffRef + getGotoTopHTML() + "</A>");
			writeln(HTML_SP);
			writeln(firstDiffRef + topDiff + "</A>");
			
			
			endSpan(); // difftable
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  startAnchor()
		{
			// Pre-increment, so the first block of a document gets 1, matching getFirstAnchorName.
			startAnchor(++m_anchornum);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  startAnchor(int n)
		{
			startAnchor(getAnchorName(n));
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  startAnchor(string strName)
		{
			write("<A NAME=\"" + strName + "\">");
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  endAnchor()
		{
			write("</A>");
		}
		
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void  addHRULE()
		{
			write("<HR>");
		}
		
		protected internal virtual string makeHTMLChar(char c)
		{
			// there are some chars that need to be encoded per HTML formatting rules.
			// some are standard for XML/XITML/XHTML, and some we just chose.
			
			if (c == '&')
				return "&amp;";
			if (c == '<')
				return "&lt;";
			if (c == '>')
				return "&gt;";
			if (c == '\r')
				return getShowEOLs() ? getFormattedEOL(getCRHTML()) : "";
			if (c == '\n')
				return getShowEOLs() ? getFormattedEOL(getLFHTML()) : "";
			
			return StringImpl.valueOf(c);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  write(string str)
		{
			m_out.write(str);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  writeln(string str)
		{
			// Line ends are always CRLF, whatever the platform.
			m_out.write(str);
			m_out.write("\r\n");
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  startSpan(string name)
		{
			write(makeStartSpan(name));
		}

		protected internal virtual string makeStartSpan(string strName)
		{
			return "<SPAN CLASS=\"" + strName + "\">";
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal virtual void  endSpan()
		{
			write(makeEndSpan());
		}

		protected internal virtual string makeEndSpan()
		{
			return "</SPAN>";
		}
		
		protected internal virtual string getAnchorName(int n)
		{
			return getAnchorName(Integer.toString(n));
		}
		
		protected internal virtual string getAnchorName(string s)
		{
			// Every anchor shares the _DIFF_ prefix; the numbered names and the top and bottom
			// names differ in their suffix, so they do not collide.
			return "_DIFF_" + s;
		}
		
		protected internal virtual string getTopAnchorName()
		{
			return getAnchorName("top");
		}

		protected internal virtual string getBottomAnchorName()
		{
			return getAnchorName("bottom");
		}

		protected internal virtual string getFirstAnchorName()
		{
			return getAnchorName(1);
		}
		
		protected internal virtual string getLastAnchorName()
		{
			return getAnchorName(m_anchornum);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_strTitle = null;
			m_strBaseURL = null;
			m_strSourceFileHTML = null;
			m_strTargetFileHTML = null;
			m_strSourceFileURL = null;
			m_strTargetFileURL = null;
			m_strAppHeaderHTML = null;
			m_strAppFooterHTML = null;
			m_bEmbedStyles = true;
			m_strStyleSheet = "diff.css";
			m_bShowInlineDiffs = true;
			m_tabs = DEFAULT_SPACES_PER_TAB;
			m_strGotoTopHTML = "[["; //$NON-NLS-1$
			m_strGotoBottomHTML = "]]"; //$NON-NLS-1$
			m_strGotoFirstDiffHTML = NAV_FIRST;
			m_strGotoLastDiffHTML = NAV_LAST;
			m_strGotoPrevDiffHTML = NAV_PREV;
			m_strGotoNextDiffHTML = NAV_NEXT;
			m_strGotoBlankHTML = NAV_NONE;
			m_bNavigateOnEveryLine = false;
			m_bShowLineNumbers = true;
			m_bShowUnchangedLines = true;
			// -1 makes unchangedLines show every unchanged line.
			m_nContextLines = -1;
			m_sourceLength = 0;
			m_targetLength = 0;
			m_bShowEOLs = true;
			m_strCRHTML = "[CR]"; //$NON-NLS-1$
			m_strLFHTML = "[LF]"; //$NON-NLS-1$
			m_strAddedSymbolHTML = "+"; //$NON-NLS-1$
			m_strDeletedSymbolHTML = "-"; //$NON-NLS-1$
			m_strReplacedSymbolHTML = "*"; //$NON-NLS-1$
			m_strUnchangedSymbolHTML = " "; //$NON-NLS-1$
			m_strInlineInsertMarkHTML = ""; //$NON-NLS-1$
			m_strInlineDeleteMarkHTML = ""; //$NON-NLS-1$
			m_out = null;
			m_source = null;
			m_target = null;
			m_trouble = false;
			m_anchornum = 0;
			m_encoding = "UTF-8";
			m_bAutoCloseOutput = false;
		}
		
		public virtual void  setPageTitle(string strTitle)
		{
			m_strTitle = strTitle;
		}
		
		public virtual string getPageTitle()
		{
			return m_strTitle;
		}
		
		public virtual void  setPageBaseURL(string strURL)
		{
			m_strBaseURL = strURL;
		}
		
		public virtual string getPageBaseURL()
		{
			return m_strBaseURL;
		}
		
		public virtual void  setSourceFileHTML(string strHTML)
		{
			m_strSourceFileHTML = strHTML;
		}
		
		public virtual string getSourceFileHTML()
		{
			return m_strSourceFileHTML;
		}
		
		public virtual void  setTargetFileHTML(string strHTML)
		{
			m_strTargetFileHTML = strHTML;
		}
		
		public virtual string getTargetFileHTML()
		{
			return m_strTargetFileHTML;
		}
		
		public virtual void  setSourceFileURL(string strURL)
		{
			m_strSourceFileURL = strURL;
		}
		
		public virtual string getSourceFileURL()
		{
			return m_strSourceFileURL;
		}
		
		public virtual void  setTargetFileURL(string strURL)
		{
			m_strTargetFileURL = strURL;
		}
		
		public virtual string getTargetFileURL()
		{
			return m_strTargetFileURL;
		}
		
		public virtual void  setApplicationHeaderHTML(string strHTML)
		{
			m_strAppHeaderHTML = strHTML;
		}
		
		public virtual string getApplicationHeaderHTML()
		{
			return m_strAppHeaderHTML;
		}
		
		public virtual void  setApplicationFooterHTML(string strHTML)
		{
			m_strAppFooterHTML = strHTML;
		}
		
		public virtual string getApplicationFooterHTML()
		{
			return m_strAppFooterHTML;
		}
		
		public virtual void  setEmbedDefaultStyles(bool bEmbed)
		{
			m_bEmbedStyles = bEmbed;
		}
		
		public virtual bool getEmbedDefaultStyles()
		{
			return m_bEmbedStyles;
		}
		
		public virtual void  setStyleSheetURL(string strURL)
		{
			m_strStyleSheet = strURL;
		}
		
		public virtual string getStyleSheetURL()
		{
			return m_strStyleSheet;
		}
		
		public virtual void  setShowInlineDiffs(bool bShow)
		{
			m_bShowInlineDiffs = bShow;
		}
		
		public virtual bool getShowInlineDiffs()
		{
			return m_bShowInlineDiffs;
		}
		
		public virtual void  setSpacesPerTab(int nSpaces)
		{
			// Zero or negative turns tab expansion off. makeSourceText and IntralineDiff read the
			// value directly as m_tabs.
			m_tabs = nSpaces;
		}
		
		public virtual int getSpacesPerTab()
		{
			return m_tabs;
		}
		
		public virtual void  setGotoTopHTML(string strHTML)
		{
			m_strGotoTopHTML = strHTML;
		}
		
		public virtual string getGotoTopHTML()
		{
			// A null from the setter falls back to the blank placeholder. The same pattern holds
			// for the navigation getters below.
			return m_strGotoTopHTML == null ? getGotoBlankHTML() : m_strGotoTopHTML;
		}
		
		public virtual void  setGotoBottomHTML(string strHTML)
		{
			m_strGotoBottomHTML = strHTML;
		}
		
		public virtual string getGotoBottomHTML()
		{
			return m_strGotoBottomHTML == null ? getGotoBlankHTML() : m_strGotoBottomHTML;
		}
		
		public virtual void  setGotoFirstDiffHTML(string strHTML)
		{
			m_strGotoFirstDiffHTML = strHTML;
		}
		
		public virtual string getGotoFirstDiffHTML()
		{
			return m_strGotoFirstDiffHTML == null ? getGotoBlankHTML() : m_strGotoFirstDiffHTML;
		}
		
		public virtual void  setGotoLastDiffHTML(string strHTML)
		{
			m_strGotoLastDiffHTML = strHTML;
		}
		
		public virtual string getGotoLastDiffHTML()
		{
			return m_strGotoLastDiffHTML == null ? getGotoBlankHTML() : m_strGotoLastDiffHTML;
		}
		
		public virtual void  setGotoPrevDiffHTML(string strHTML)
		{
			m_strGotoPrevDiffHTML = strHTML;
		}
		
		public virtual string getGotoPrevDiffHTML()
		{
			return m_strGotoPrevDiffHTML == null ? getGotoBlankHTML() : m_strGotoPrevDiffHTML;
		}
		
		public virtual void  setGotoNextDiffHTML(string strHTML)
		{
			m_strGotoNextDiffHTML = strHTML;
		}
		
		public virtual string getGotoNextDiffHTML()
		{
			return m_strGotoNextDiffHTML == null ? getGotoBlankHTML() : m_strGotoNextDiffHTML;
		}
		
		public virtual void  setGotoBlankHTML(string strHTML)
		{
			m_strGotoBlankHTML = strHTML;
		}
		
		public virtual string getGotoBlankHTML()
		{
			// The last fallback is NAV_NONE, a single space, so none of the navigation getters
			// returns null.
			return m_strGotoBlankHTML == null ? NAV_NONE : m_strGotoBlankHTML;
		}
		
		public virtual void  setNavigateOnEveryChangedLine(bool bEveryLine)
		{
			// When true, every row of a change block gets live previous and next links instead of
			// only the first row.
			m_bNavigateOnEveryLine = bEveryLine;
		}
		
		public virtual bool getNavigateOnEveryChangedLine()
		{
			return m_bNavigateOnEveryLine;
		}
			
		public virtual void  setShowLineNumbers(bool bShowLineNumbers)
		{
			m_bShowLineNumbers = bShowLineNumbers;
		}
		
		public virtual bool getShowLineNumbers()
		{
			return m_bShowLineNumbers;
		}
		
		public virtual void  setShowUnchangedLines(bool bShowUnchangedLines)
		{
			m_bShowUnchangedLines = bShowUnchangedLines;
		}
		
		public virtual bool getShowUnchangedLines()
		{
			return m_bShowUnchangedLines;
		}
		
		//  setNumContextLines: determine how many unchanged lines are printed at the
		//  beginning and end of a chunk of code.  If negative, just print all of
		//  them.
		public virtual void  setNumContextLines(int nContextLines)
		{
			m_nContextLines = nContextLines;
		}
		
		public virtual int getNumContextLines()
		{
			return m_nContextLines;
		}
		
		public virtual void  setShowEOLs(bool bShow)
		{
			// Affects only CR and LF characters that reach makeHTMLChar.
			m_bShowEOLs = bShow;
		}
		
		public virtual bool getShowEOLs()
		{
			return m_bShowEOLs;
		}
		
		public virtual void  setCRHTML(string strCRHTML)
		{
			m_strCRHTML = strCRHTML;
		}
		
		public virtual string getCRHTML()
		{
			return m_strCRHTML;
		}
		
		public virtual void  setLFHTML(string strLFHTML)
		{
			m_strLFHTML = strLFHTML;
		}
		
		public virtual string getLFHTML()
		{
			return m_strLFHTML;
		}
		
		public virtual void  setAddedSymbolHTML(string strHTML)
		{
			m_strAddedSymbolHTML = strHTML;
		}
		
		public virtual string getAddedSymbolHTML()
		{
			// A null symbol falls back to HTML_SP, so the row keeps its symbol column.
			return m_strAddedSymbolHTML == null ? HTML_SP : m_strAddedSymbolHTML;
		}
		
		public virtual void  setDeletedSymbolHTML(string strHTML)
		{
			m_strDeletedSymbolHTML = strHTML;
		}
		
		public virtual string getDeletedSymbolHTML()
		{
			return m_strDeletedSymbolHTML == null ? HTML_SP : m_strDeletedSymbolHTML;
		}
		
		public virtual void  setReplacedSymbolHTML(string strHTML)
		{
			m_strReplacedSymbolHTML = strHTML;
		}
		
		public virtual string getReplacedSymbolHTML()
		{
			return m_strReplacedSymbolHTML == null ? HTML_SP : m_strReplacedSymbolHTML;
		}
		
		public virtual void setUnchangedSymbolHTML(string strHTML)
		{
			m_strUnchangedSymbolHTML = strHTML;
		}
		
		public virtual string getUnchangedSymbolHTML()
		{
			return m_strUnchangedSymbolHTML == null ? HTML_SP : m_strUnchangedSymbolHTML;
		}
		
		public virtual void  setInlineInsertMarkHTML(string strHTML)
		{
			m_strInlineInsertMarkHTML = strHTML;
		}
		
		public virtual string getInlineInsertMarkHTML()
		{
			// IntralineDiff writes the inline marks in place of hidden inserts in SOURCE mode and
			// hidden deletes in TARGET mode; null counts as empty.
			return m_strInlineInsertMarkHTML == null ? "" : m_strInlineInsertMarkHTML;
		}
		
		public virtual void  setInlineDeleteMarkHTML(string strHTML)
		{
			m_strInlineDeleteMarkHTML = strHTML;
		}
		
		public virtual string getInlineDeleteMarkHTML()
		{
			return m_strInlineDeleteMarkHTML == null ? "" : m_strInlineDeleteMarkHTML;
		}
		
		/// <summary>
		/// Second-level EditListWriter for one replaced line pair. The constructor diffs the two
		/// lines as IntralineSequence elements, and each markup getter replays the stored edit list
		/// into a string buffer instead of the output stream. Unchanged parts are copied plain,
		/// inserts get the ila span and deletes the ild span, with tabs expanded using the
		/// enclosing writer's tab width.
		/// </summary>
		public class IntralineDiff : EditListWriter
		{
		    /// <summary>
		    /// Element sequences built from the two line texts. copyToBuffer and sequenceToString
		    /// read their elements as strings through 1-based positions.
		    /// </summary>
		    internal Sequence m_sourceChars;
			internal Sequence m_targetChars;
			internal EditList m_edits;
			internal StringBuffer m_output;
			/// <summary>
			/// Output column at the end of the buffer, carried between callbacks so that tab stops
			/// stay correct across parts.
			/// </summary>
			internal int m_outputColumn;
			/// <summary>
			/// COMBINED shows deletions and insertions, SOURCE only deletions, and TARGET only
			/// insertions.
			/// </summary>
			private int m_mode;
			private HTMLDiffWriter enclosingInstance;
			
			[JavaThrownExceptions("1;com/quavavio/diff/DiffException;")]
			internal IntralineDiff(HTMLDiffWriter enclosingInstance, CharSequence source, CharSequence target)
			{
				this.enclosingInstance = enclosingInstance;
				InitBlock();
				m_sourceChars = new IntralineSequence(source);
				m_targetChars = new IntralineSequence(target);
				// The diff runs once, here; a DiffException propagates out of the constructor
				// before any markup is produced.
				this.m_edits = new StarTeamDiff().diff(m_sourceChars, m_targetChars, IntralineSequence.getDiffCompare());
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			internal virtual string getCombinedMarkupText()
			{
				return diff(COMBINED);
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			internal virtual string getSourceMarkupText()
			{
				return diff(SOURCE);
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			internal virtual string getTargetMarkupText()
			{
				return diff(TARGET);
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			private string diff(int mode)
			{
				// Sets up the buffer, column and mode that the callbacks write into, replays
				// m_edits through the inherited write, then resets them so the same instance can
				// render again in another mode.
				m_output = new StringBuffer();
				m_outputColumn = 0;
				m_mode = mode;
				this.write(m_edits, m_sourceChars.size(), m_targetChars.size());
				string output = m_output.ToString();
				m_output = null;
				m_outputColumn = 0;
				m_mode = COMBINED;
				return output;
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override void  start()
			{
			}
			
			/// <summary>
			/// Appends length elements of sequence, starting at the 1-based index start. It escapes
			/// characters, expands tabs to the next stop and returns the column after the last
			/// character. Every space becomes HTML_SP; the space handling of makeSourceText is not
			/// applied here.
			/// </summary>
			private int copyToBuffer(int iColumn, Sequence sequence, int start, int length, StringBuffer buffer, string cssClass)
			{
				if (cssClass != null)
				{
					buffer.append("<SPAN CLASS=\"" + cssClass + "\">");
				}

				for (int i = 0; i < length; i++)
				{
					string line = (string) sequence.get(start + i - 1);
					for (int k = 0; k < StringImpl.length(line); k++)
					{
						char ch = StringImpl.charAt(line, k);
						if (enclosingInstance.m_tabs > 0 && ch == '\t')
						{
							// Example: width 4 and iColumn 5 give 4 - 1 = 3 spaces, bringing the
							// column to 8.
							int count = enclosingInstance.m_tabs - (iColumn % enclosingInstance.m_tabs);
							for (int j = 0; j < count; j++)
							{
								buffer.append(HTML_SP);
								iColumn++;
							}
						}
						else if (ch == ' ')
						{
							buffer.append(HTML_SP);
							iColumn++;
						}
						else
						{
							buffer.append(enclosingInstance.makeHTMLChar(ch));
							iColumn++;
						}
					}
				}
				if (cssClass != null)
				{
					buffer.append("</SPAN>");
				}

				return iColumn;
			}
			
			private string sequenceToString(Sequence sequence, int start, int length)
			{
				// Joins the elements from the 1-based start into one unescaped string, so
				// replaceLines can compare characters directly.
				StringBuffer strBuf = new StringBuffer();

				for (int i = 0; i < length; i++)
				{
					string line = (string) sequence.get(start + i - 1);
					for (int k = 0; k < StringImpl.length(line); k++)
					{
						char ch = StringImpl.charAt(line, k);
						strBuf.append(ch);
					}
				}

				return strBuf.ToString();
			}

			private int copyToBuffer(int iColumn, string str, StringBuffer buffer, string cssClass)
			{
				// Same layout rules as the Sequence overload, applied to a plain string.
				if (cssClass != null)
				{
					buffer.append("<SPAN CLASS=\"" + cssClass + "\">");
				}
				for (int k = 0; k < StringImpl.length(str); k++)
				{
					char ch = StringImpl.charAt(str, k);
					if (enclosingInstance.m_tabs > 0 && ch == '\t')
					{
						int count = enclosingInstance.m_tabs - (iColumn % enclosingInstance.m_tabs);
						for (int j = 0; j < count; j++)
						{
							buffer.append(HTML_SP);
							iColumn++;
						}
					}
					else if (ch == ' ')
					{
						buffer.append(HTML_SP);
						iColumn++;
					}
					else
					{
						buffer.append(enclosingInstance.makeHTMLChar(ch));
						iColumn++;
					}
				}
				if (cssClass != null)
				{
					buffer.append("</SPAN>");
				}

				return iColumn;
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override void  unchangedLines(int sourceStart2, int targetStart2, int length2)
			{
				// Unchanged text is taken from the source side and advances the column.
				m_outputColumn = copyToBuffer(m_outputColumn, m_sourceChars, sourceStart2, length2, m_output, null);
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override void  insertLines(int sourceStart2, int targetStart2, int length2)
			{
				if (m_mode == SOURCE)
				{
					// In SOURCE mode the inserted text is left out and the configured insert mark,
					// empty by default, stands in its place; the column does not move.
					m_output.append(enclosingInstance.getInlineInsertMarkHTML()); // prevent output of the insert.
				}
				else
				{
					m_outputColumn = copyToBuffer(m_outputColumn, m_targetChars, targetStart2, length2, m_output, "ila");
				}
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override void  deleteLines(int sourceStart2, int targetStart2, int length2)
			{
				if (m_mode == TARGET)
				{
					// In TARGET mode the deleted text is left out and the configured delete mark
					// stands in its place; the column does not move.
					m_output.append(enclosingInstance.getInlineDeleteMarkHTML()); // prevent output of the delete.
				}
				else
				{
					m_outputColumn = copyToBuffer(m_outputColumn, m_sourceChars, sourceStart2, length2, m_output, "ild");
				}
			}
			
			// intralineDiff: handle intra-line diffs for lines where replace was reported, using string tests
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override void  replaceLines(int sourceStart2, int sourceLen2, int targetStart2, int targetLen2)
			{
				// coalesce into a single piece of text so that an easy intraline Diff is possible
				
				string source = sequenceToString(m_sourceChars, sourceStart2, sourceLen2);
				// Both ranges are flattened to strings so that a replace of several elements can
				// be narrowed to the characters that actually differ.
				string target = sequenceToString(m_targetChars, targetStart2, targetLen2);
				
				int sourceLength = StringImpl.length(source);
				int targetLength = StringImpl.length(target);
				
				// peel off common prefixes
				//
				int iPrefix;
				// Example: source abcXdef and target abcYYdef share the prefix abc, leaving Xdef
				// and YYdef.
				for (iPrefix = 0; iPrefix < sourceLength && iPrefix < targetLength; iPrefix++)
				{
					if (StringImpl.charAt(source, iPrefix) != StringImpl.charAt(target, iPrefix))
						break;
				}
				
				string prefix = "";
				if (iPrefix > 0)
				{
					prefix = StringImpl.substring(source, 0, iPrefix);
					source = StringImpl.substring(source, iPrefix, sourceLength);
					target = StringImpl.substring(target, iPrefix, targetLength);
					sourceLength -= StringImpl.length(prefix);
					targetLength -= StringImpl.length(prefix);
				}
				
				// peel off common suffixes
				int iSuffix;
				// Counting from the ends of the remainders, f, e and d match and X against Y stops
				// the loop, so iSuffix is 3. Working on the remainders keeps the prefix and suffix
				// from overlapping.
				for (iSuffix = 0; ((sourceLength - iSuffix - 1) >= 0) && ((targetLength - iSuffix - 1) >= 0); iSuffix++)
				{
					if (StringImpl.charAt(source, (sourceLength - iSuffix - 1)) != StringImpl.charAt(target, (targetLength - iSuffix - 1)))
						break;
				}
				string suffix = "";
				if (iSuffix > 0)
				{
					// The suffix is cut from source; the loop has shown that it equals the end of
					// target.
					suffix = StringImpl.substring(source, (sourceLength - iSuffix), sourceLength);
					source = StringImpl.substring(source, 0, (sourceLength - iSuffix));
					target = StringImpl.substring(target, 0, (targetLength - iSuffix));
					sourceLength -= StringImpl.length(suffix);
					targetLength -= StringImpl.length(suffix);
				}
					
				// For the example the output is abc plain, X in an ild span, YY in an ila span,
				// then def plain. Either middle part can be empty, which writes an empty span.
				m_outputColumn = copyToBuffer(m_outputColumn, prefix, m_output, null);
				
				if (m_mode != TARGET)
				{
					// The column returned for the deleted text is discarded, so in COMBINED mode
					// the tab stops after it are computed as if only the target text took up
					// space.
					copyToBuffer(m_outputColumn, source, m_output, "ild");
				}
				
				if (m_mode != SOURCE)
				{
					m_outputColumn = copyToBuffer(m_outputColumn, target, m_output, "ila");
				}
				
				m_outputColumn = copyToBuffer(m_outputColumn, suffix, m_output, null);
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override void  finish()
			{
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			private void  InitBlock()
			{
				this.m_sourceChars = null;
				this.m_targetChars = null;
				this.m_edits = null;
				this.m_output = null;
				this.m_outputColumn = 0;
				// Defaults before the constructor builds the sequences and the edit list; diff
				// restores COMBINED after every render.
				this.m_mode = COMBINED;
			}

			private const int COMBINED = 0;
			private const int SOURCE = 1;
			private const int TARGET = 2;
		}
	}
}
