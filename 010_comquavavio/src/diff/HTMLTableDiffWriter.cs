/*
 * Renders a line diff as an HTML table. The header opens the table and writes a file-name row with
 * navigation links. The diff callbacks (unchanged, insert, delete, replace) then write table rows,
 * and the footer writes a second file-name row and closes the table. Every row comes from a
 * subclass-supplied template whose {n} placeholders are filled from a string array by
 * messageFormat, so the slot positions in those arrays are a contract between this class and its
 * subclasses. Unchanged blocks are trimmed to a number of context lines around an ellipsis row.
 * Replaced blocks of equal length get per-line intraline diffs, and each changed block increments
 * the inherited m_anchornum counter once.
 */
namespace com.quavavio.diff
{
	/// <summary>
	/// A base class for all HTML diff writers that generate diffs based on a table.
	/// </summary>
	public abstract class HTMLTableDiffWriter : HTMLDiffWriter
	{
		/// <summary>
		/// Fourteen arguments that turn a row template back into itself except for slots 4 and 8,
		/// which become empty; filled by init and used by getHTMLRowLine_LineNumbers.
		/// </summary>
		internal string[] m_noLineNumberArguments;

		/// <summary>
		/// Short class names, used as selectors in writeClassStyles and wrapped into the CSS_
		/// attribute fragments below, so renaming one changes both the style rule and every tag
		/// that uses it.
		/// </summary>
		protected internal static string CLASSNAME_HEADING = "HD";
		protected internal static string CLASSNAME_CELL_HEADING = "CHD";
		protected internal static string CLASSNAME_CELL_HEADING2 = "CH2";
		protected internal static string CLASSNAME_CELL_FILE_NAME = "CFN";
		protected internal static string CLASSNAME_CELL_FILE_NAME2 = "CF2";
		protected internal static string CLASSNAME_CELL_NAV = "CNV";
		protected internal static string CLASSNAME_CELL_NAVHD = "CNVD";
		protected internal static string CLASSNAME_CELL_CHGTYPHD = "CCHD";
		protected internal static string CLASSNAME_CELL_CHGTYP_UNCHANGED = "CTU";
		protected internal static string CLASSNAME_CELL_CHGTYP_ADDED = "CTA";
		protected internal static string CLASSNAME_CELL_CHGTYP_DELETED = "CTD";
		protected internal static string CLASSNAME_CELL_CHGTYP_REPLACED = "CTR";
		protected internal static string CLASSNAME_CELL_LINE_NUMBERS = "CLN";
		protected internal static string CLASSNAME_CELL_LINE_NUMBERSD = "CLND";
		protected internal static string CLASSNAME_CELL_LINE_NUMBERS2 = "CL2";
		protected internal static string CLASSNAME_CELL_LINE_NUMBERS2D = "CL2D";
		protected internal static string CLASSNAME_CELL_UNCHANGED = "CSM";
		protected internal static string CLASSNAME_CELL_ADDED = "CAD";
		protected internal static string CLASSNAME_CELL_DELETED = "CDL";
		protected internal static string CLASSNAME_CELL_REPLACED = "CRL";
		protected internal static string CLASSNAME_CELL_PHANTOM = "CPH";
		protected internal static string CLASSNAME_CELL_BOR = "CBR";
		/// <summary>
		/// These four are bare names rather than class attribute fragments; CSS_SOURCE_TABLE is
		/// concatenated as-is into the opening TABLE tag, and the CSS_LINE_ values are dropped into
		/// template slots of the changed-line rows.
		/// </summary>
		protected internal static string CSS_SOURCE_TABLE = "STM";
		protected internal static string CSS_LINE_ADD = "LAD";
		protected internal static string CSS_LINE_DEL = "LDL";
		protected internal static string CSS_LINE_REPL = "LRL";
		/// <summary>
		/// Each fragment has a leading and trailing space so it can be placed between a tag name
		/// and other attributes without further spacing.
		/// </summary>
		protected internal static string CSS_HEADING = " class=\"" + CLASSNAME_HEADING + "\" ";
		protected internal static string CSS_CELL_HEADING = " class=\"" + CLASSNAME_CELL_HEADING + "\" ";
		protected internal static string CSS_CELL_HEADING2 = " class=\"" + CLASSNAME_CELL_HEADING2 + "\" ";
		protected internal static string CSS_CELL_FILE_NAME = " class=\"" + CLASSNAME_CELL_FILE_NAME + "\" ";
		protected internal static string CSS_CELL_FILE_NAME2 = " class=\"" + CLASSNAME_CELL_FILE_NAME2 + "\" ";
		protected internal static string CSS_CELL_NAV = " class=\"" + CLASSNAME_CELL_NAV + "\" ";
		protected internal static string CSS_CELL_NAVHD = " class=\"" + CLASSNAME_CELL_NAVHD + "\" ";
		protected internal static string CSS_CELL_CHGTYPHD = " class=\"" + CLASSNAME_CELL_CHGTYPHD + "\" ";
		protected internal static string CSS_CELL_CHGTYP_UNCHANGED = " class=\"" + CLASSNAME_CELL_CHGTYP_UNCHANGED + "\" ";
		protected internal static string CSS_CELL_CHGTYP_ADDED = " class=\"" + CLASSNAME_CELL_CHGTYP_ADDED + "\" ";
		protected internal static string CSS_CELL_CHGTYP_DELETED = " class=\"" + CLASSNAME_CELL_CHGTYP_DELETED + "\" ";
		protected internal static string CSS_CELL_CHGTYP_REPLACED = " class=\"" + CLASSNAME_CELL_CHGTYP_REPLACED + "\" ";
		protected internal static string CSS_CELL_LINE_NUMBERS = " class=\"" + CLASSNAME_CELL_LINE_NUMBERS + "\" ";
		protected internal static string CSS_CELL_LINE_NUMBERSD = " class=\"" + CLASSNAME_CELL_LINE_NUMBERSD + "\" ";
		protected internal static string CSS_CELL_LINE_NUMBERS2 = " class=\"" + CLASSNAME_CELL_LINE_NUMBERS2 + "\" ";
		protected internal static string CSS_CELL_LINE_NUMBERS2D = " class=\"" + CLASSNAME_CELL_LINE_NUMBERS2D + "\" ";
		protected internal static string CSS_CELL_UNCHANGED = " class=\"" + CLASSNAME_CELL_UNCHANGED + "\" ";
		protected internal static string CSS_CELL_ADDED = " class=\"" + CLASSNAME_CELL_ADDED + "\" ";
		protected internal static string CSS_CELL_DELETED = " class=\"" + CLASSNAME_CELL_DELETED + "\" ";
		protected internal static string CSS_CELL_REPLACED = " class=\"" + CLASSNAME_CELL_REPLACED + "\" ";
		protected internal static string CSS_CELL_PHANTOM = " class=\"" + CLASSNAME_CELL_PHANTOM + "\" ";
		protected internal static string CSS_CELL_BOR = " class=\"" + CLASSNAME_CELL_BOR + "\" ";


		/// <summary>
		/// Class constructor for internal use and not meant for external use.
		/// </summary>
		protected internal HTMLTableDiffWriter(ParsedCharSequence source, ParsedCharSequence target, java.io.File output)
			: base(source, target, output)
		{
			// Runs after the base constructor so the no-line-number arguments exist before any row
			// is written; the obsolete BufferedWriter constructor reaches this setup through the
			// Writer overload below.
			init();
		}

		/// <summary>
		/// Class constructor for internal use and not meant for external use.
		/// </summary>
		[System.Obsolete]
		protected internal HTMLTableDiffWriter(ParsedCharSequence source, ParsedCharSequence target, java.io.BufferedWriter output)
			: this(source, target, (java.io.Writer)output)
		{
		}

		/// <summary>
		/// Class constructor for internal use and not meant for external use.
		/// </summary>
		protected internal HTMLTableDiffWriter(ParsedCharSequence source, ParsedCharSequence target, java.io.Writer output)
			: base(source, target, output)
		{
			// Same setup as the File constructor; both public paths into this class must call
			// init.
			init();
		}

		private void init()
		{
			// Slots 4 and 8 are the source and target line-number slots in every line-row array
			// below; mapping every other index to its own placeholder keeps those placeholders for
			// a second formatting pass. For example "{4}|{5}" becomes "|{5}".
			m_noLineNumberArguments = new string[14];
			m_noLineNumberArguments[0] = "{0}";
			m_noLineNumberArguments[1] = "{1}";
			m_noLineNumberArguments[2] = "{2}";
			m_noLineNumberArguments[3] = "{3}";
			m_noLineNumberArguments[4] = "";
			m_noLineNumberArguments[5] = "{5}";
			m_noLineNumberArguments[6] = "{6}";
			m_noLineNumberArguments[7] = "{7}";
			m_noLineNumberArguments[8] = "";
			m_noLineNumberArguments[9] = "{9}";
			m_noLineNumberArguments[10] = "{10}";
			m_noLineNumberArguments[11] = "{11}";
			m_noLineNumberArguments[12] = "{12}";
			m_noLineNumberArguments[13] = "{13}";
			// Assigns a static on the base class, so it affects every HTMLDiffWriter in the
			// process, not just this instance.
			HTMLDiffWriter.HTML_SP = "&nbsp;";
		}

		protected internal override void writeClassHeader()
		{
			// Opens the table that writeClassFooter closes; the two must be called as a pair or
			// the output is left with an unclosed TABLE.
			writeln("<TABLE cellspacing=0 cellpadding=0 border=0 width=\"100%\" " + CSS_SOURCE_TABLE + ">");
			writeFileNameRow(false);
		}

		/// <summary>
		/// Subclasses supply the HTML templates. Header and footer templates are filled from a
		/// five-slot array, line templates from fourteen-slot arrays, and the ellipsis row is
		/// written without any substitution.
		/// </summary>
		protected internal abstract string getRowHeaderHTML();
		protected internal abstract string getRowFooterHTML();
		protected internal abstract string getRowBorderHTML();
		protected internal abstract string getHTMLRowLineSame();
		protected internal abstract string getHTMLRowLineAdded();
		protected internal abstract string getHTMLRowLineDeleted();
		protected internal abstract string getHTMLRowLineReplaced();
		protected internal abstract string getHTMLRowEllipsis();
		protected internal abstract string getLeftReplaceText(HTMLDiffWriter.IntralineDiff diff);
		protected internal abstract string getRightReplaceText(HTMLDiffWriter.IntralineDiff diff);

		/// <summary>
		/// With bottom false, slot 1 links down to the bottom anchor and slot 2 to the first
		/// difference; with bottom true, slot 1 links to the last difference and slot 2 to the top.
		/// Slots 3 and 4 fall back to localized "source" and "target" labels when no file HTML is
		/// set.
		/// </summary>
		protected internal virtual void writeFileNameRow(bool bottom)
		{
			string sourceFileHTML = getSourceFileHTML();
			string targetFileHTML = getTargetFileHTML();
			string[] sa = {
				null,				// 0: reserved for the row image
				makeUrl(!bottom ? "#" + getBottomAnchorName() : "#" + getLastAnchorName(),
					!bottom ? getGotoBottomHTML() : getGotoLastDiffHTML(), !bottom ? Res.getString(ResIDs.END_OF_FILE) : Res.getString(ResIDs.LAST_DIFF)),	// 1: last/end
				makeUrl(!bottom ? "#" + getFirstAnchorName() : "#" + getTopAnchorName(),
					!bottom ? getGotoFirstDiffHTML() : getGotoTopHTML(), !bottom ? Res.getString(ResIDs.FIRST_DIFF) : Res.getString(ResIDs.TOP_OF_FILE)),			// 2: first/top
				makeUrl(getSourceFileURL(), sourceFileHTML == null ? Res.getString(ResIDs.SOURCE_FILE) : sourceFileHTML, null),	// 3: source file
				makeUrl(getTargetFileURL(), targetFileHTML == null ? Res.getString(ResIDs.TARGET_FILE) : targetFileHTML, null)		// 4: target file
			};
			// The border row is written after the top file-name row and before the bottom one, so
			// it always sits between a file-name row and the diff rows.
			if (bottom)
			{
				write(getRowBorderHTML());
			}
			write(messageFormat(!bottom ? getRowHeaderHTML() : getRowFooterHTML(), sa));
			if (!bottom)
			{
				write(getRowBorderHTML());
			}
		}

		/// <summary>
		/// Emits one rule per short class name; the rules for the cell classes of the unchanged,
		/// added, deleted, replaced and navigation cells are empty and only give the class a place
		/// in the stylesheet.
		/// </summary>
		protected internal override void writeClassStyles()
		{
			writeln("." + CLASSNAME_HEADING + " { COLOR: white; FONT-WEIGHT: bold; TEXT-ALIGN: center }");
			writeln("." + CLASSNAME_HEADING + " A:link { COLOR: white; FONT-WEIGHT: bold }");
			writeln("." + CLASSNAME_HEADING + " A:active { COLOR: white; FONT-WEIGHT: bold }");
			writeln("." + CLASSNAME_HEADING + " A:visited { COLOR: white; FONT-WEIGHT: bold }");
			writeln("." + CLASSNAME_CELL_HEADING + " { BACKGROUND-COLOR: maroon; PADDING-BOTTOM: 4pt; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt; PADDING-TOP: 4pt; TEXT-ALIGN: center }");
			writeln("." + CLASSNAME_CELL_HEADING2 + " { BACKGROUND-COLOR: navy; TEXT-ALIGN: center }");
			writeln("." + CLASSNAME_CELL_FILE_NAME + " { BACKGROUND-COLOR: maroon; COLOR: white; FONT-WEIGHT: bold; PADDING-BOTTOM: 4pt; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt; PADDING-TOP: 4pt }");
			writeln("." + CLASSNAME_CELL_FILE_NAME2 + " { BACKGROUND-COLOR: navy; COLOR: white; FONT-WEIGHT: bold; PADDING-BOTTOM: 4pt; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt; PADDING-TOP: 4pt }");
			writeln("." + CLASSNAME_CELL_NAV + " { }");
			writeln("." + CLASSNAME_CELL_NAVHD + " { FONT-FAMILY: 'Courier New', Courier, Fixed }");
			writeln("." + CLASSNAME_CELL_CHGTYPHD + " { FONT-FAMILY: 'Courier New', Courier, Fixed; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt }");
			writeln("." + CLASSNAME_CELL_CHGTYP_UNCHANGED + " { FONT-FAMILY: 'Courier New', Courier, Fixed; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt }");
			writeln("." + CLASSNAME_CELL_CHGTYP_ADDED + " { COLOR: green; FONT-FAMILY: 'Courier New', Courier, Fixed; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt }");
			writeln("." + CLASSNAME_CELL_CHGTYP_DELETED + " { COLOR: red; FONT-FAMILY: 'Courier New', Courier, Fixed; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt }");
			writeln("." + CLASSNAME_CELL_CHGTYP_REPLACED + " { COLOR: blue; FONT-FAMILY: 'Courier New', Courier, Fixed; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt }");
			writeln("." + CLASSNAME_CELL_LINE_NUMBERS + " { BACKGROUND-COLOR: maroon; COLOR: white; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt; TEXT-ALIGN: right }");
			writeln("." + CLASSNAME_CELL_LINE_NUMBERSD + " { BACKGROUND-COLOR: maroon; COLOR: white; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt; TEXT-ALIGN: right }");
			writeln("." + CLASSNAME_CELL_LINE_NUMBERS2 + " { BACKGROUND-COLOR: navy; COLOR: white; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt; TEXT-ALIGN: right }");
			writeln("." + CLASSNAME_CELL_LINE_NUMBERS2D + " { BACKGROUND-COLOR: navy; COLOR: white; PADDING-LEFT: 4pt; PADDING-RIGHT: 4pt; TEXT-ALIGN: right }");
			writeln("." + CLASSNAME_CELL_UNCHANGED + " { }");
			writeln("." + CLASSNAME_CELL_ADDED + " { }");
			writeln("." + CLASSNAME_CELL_DELETED + " { }");
			writeln("." + CLASSNAME_CELL_REPLACED + " { }");
			writeln("." + CLASSNAME_CELL_PHANTOM + " { BACKGROUND-COLOR: silver }");
			writeln("." + CLASSNAME_CELL_BOR + " { BACKGROUND-COLOR: silver }");
		}

		/// <summary>
		/// Mirrors writeClassHeader: the bottom file-name row is written, then the table opened
		/// there is closed.
		/// </summary>
		protected internal override void writeClassFooter()
		{
			writeFileNameRow(true);
			writeln("</TABLE>");
		}

		public override void unchangedLines(int sourceStart, int targetStart, int length)
		{
			if (length == 0)
				return;  // shouldn't ever happen, but just in case...
			if (!getShowUnchangedLines())
				return;

			// The first and last blocks of the file are trimmed only on their inner side, so they
			// need just one side of context rather than two.
			bool isFirst = (sourceStart == 1 && targetStart == 1);
			bool isLast = (sourceStart + length - 1 == m_sourceLength) && (targetStart + length - 1 == m_targetLength);
			bool containsExtremes = isFirst || isLast;

			// A negative context count means unchanged blocks are shown in full.
			int numUnchanged = getNumContextLines();

			// Shows the whole block when trimming would hide nothing. For example, with 3 context
			// lines a middle block of 6 lines is shown in full (2*3 >= 6), while a middle block of
			// 10 lines is trimmed.
			if (numUnchanged < 0 || (containsExtremes && numUnchanged >= length) || (!containsExtremes && 2*numUnchanged >= length))
			{
				for (int i = 0; i < length; i++)
				{
					doUnchangedLine(sourceStart + i, targetStart + i);
				}
			}
			else
			{
				// Tracing a middle block of 10 lines with 3 context lines: offsets 0..2 are
				// written, then an ellipsis row, then offsets 7..9. A first block of 10 lines
				// writes only offsets 7..9, with no ellipsis.
				if (!isFirst)
				{
					for (int i = 0; i < numUnchanged; i++)
					{
						doUnchangedLine(sourceStart + i, targetStart + i);
					}
				}
				// No ellipsis row is written for the first or last block; the hidden lines run off
				// the edge of the table instead.
				if (!containsExtremes)
				{
					writeEllipsis();
				}
				if (!isLast)
				{
					for (int i = length - numUnchanged; i < length; i++)
					{
						doUnchangedLine(sourceStart + i, targetStart + i);
					}
				}
			}
		}

		/// <summary>
		/// Slot 0 is empty, so unchanged rows never carry a navigation image, and slots 2, 3, 6, 7,
		/// 11 and 13 hold no CSS class.
		/// </summary>
		protected internal virtual void doUnchangedLine(int iSource, int iTarget)
		{
			string[] sa = {
				"",								//	0:	reserved for the row image
				null,							//	1:	the line type
				"",								//	2:	cell for the line type
				"",								//	3:	an empty cell for formatting
				null,							//	4:	source line number
				null,							//	5:	source line contents
				"",								//	6:	an empty cell for formatting
				"",								//	7:	an empty cell for formatting
				null,							//	8:	target line number
				null,							//	9:	target line contents
				CSS_CELL_LINE_NUMBERS,			//	10:
				"",								//	11:	an empty cell for formatting
				CSS_CELL_LINE_NUMBERS,			//	12:
				""								//	13:	an empty cell for formatting
			};
			sa[1] = getFormattedUnchangedSymbol();
			sa[4] = makeLineNumber(iSource);
			// The line numbers are 1-based but getLine takes a 0-based index, hence the
			// subtraction.
			sa[5] = makeSourceLine(m_source.getLine(iSource - 1));
			sa[8] = makeLineNumber(iTarget);
			sa[9] = makeSourceLine(m_target.getLine(iTarget - 1));
			write(messageFormat(getHTMLRowLineSame(), sa));
		}

		protected internal virtual void writeEllipsis()
		{
			write(getHTMLRowEllipsis());
		}

		/// <summary>
		/// The source side of every added row is a phantom cell filled with &amp;nbsp;, and the
		/// row's own values go into slots 8 and 9.
		/// </summary>
		public override void insertLines(int sourceStart, int targetStart, int length)
		{
			string[] sa = {
				null,							//	0:	reserved for the row image
				null,							//	1:	the line type
				CSS_CELL_PHANTOM,				//	2:
				"",								//	3:
				"&nbsp;",						//	4:
				"&nbsp;",						//	5:
				CSS_CELL_ADDED,					//	6:
				CSS_LINE_ADD,					//	7:
				null,							//	8:	target line number
				null,							//	9:	target line contents
				CSS_CELL_PHANTOM,				//	10:
				"",								//	11:	an empty cell for formatting
				CSS_CELL_LINE_NUMBERS,			//	12:
				""								//	13:	an empty cell for formatting
			};
			bool first = true;
			// Incremented once per block before any row is written, so all rows of the block share
			// one anchor number.
			m_anchornum++;
			for (int i = 0; i < length; i++)
			{
				sa[0] = makeNav(first);
				sa[1] = getFormattedAddedSymbol();
				sa[8] = makeLineNumber(targetStart + i);
				sa[9] = makeSourceLine(m_target.getLine(targetStart + i - 1));
				write(messageFormat(getHTMLRowLineAdded(), sa));
				// Only the first row of a block receives true for makeNav, unless the
				// navigate-on-every-changed-line option is set, in which case every row does.
				first = getNavigateOnEveryChangedLine();
			}
		}

		/// <summary>
		/// Mirror of insertLines: source values go into slots 4 and 5, and the target side is a
		/// phantom cell filled with &amp;nbsp;.
		/// </summary>
		public override void deleteLines(int sourceStart, int targetStart, int length)
		{
			string[] sa = {
				null,							//	0:	reserved for the row image
				null,							//	1:	the line type
				CSS_CELL_DELETED,				//	2:
				CSS_LINE_DEL,					//	3:
				null,							//	4: source line number
				null,							//	5: source line contents
				CSS_CELL_PHANTOM,				//	6:
				"",								//	7:	an empty cell for formatting
				"&nbsp;",						//	8:
				"&nbsp;",						//	9:
				CSS_CELL_LINE_NUMBERS,			//	10:
				"",								//	11:	an empty cell for formatting
				CSS_CELL_PHANTOM,						//	12:
				CSS_CELL_PHANTOM				//	13:
			};
			bool first = true;
			m_anchornum++;
			for (int i = 0; i < length; i++)
			{
				sa[0] = makeNav(first);
				sa[1] = getFormattedDeletedSymbol();
				sa[4] = makeLineNumber(sourceStart + i);
				sa[5] = makeSourceLine(m_source.getLine(sourceStart + i - 1));
				write(messageFormat(getHTMLRowLineDeleted(), sa));
				first = getNavigateOnEveryChangedLine();
			}
		}

		public override void replaceLines(int sourcePos, int sourceLen, int targetPos, int targetLen)
		{
			// When inline diffs are off or the blocks differ in length, lines cannot be paired.
			// The added rows are written before the deleted rows, and each call increments
			// m_anchornum, so the block takes two anchor numbers.
			if (!getShowInlineDiffs() || sourceLen != targetLen)
			{
				insertLines(sourcePos, targetPos, targetLen);
				deleteLines(sourcePos, targetPos, sourceLen);
			}
			else
			{
				string[] sa = {
					null,							//	0: reserved for the row image
					null,							//	1:
					CSS_CELL_REPLACED,				//	2:
					CSS_LINE_REPL,					//	3:
					null,							//	4: source line number
					null,							//	5: source line contents
					CSS_CELL_REPLACED,				//	6:
					CSS_LINE_REPL,					//	7:
					null,							//	8: target line number
					null,							//	9: target line contents
					CSS_CELL_LINE_NUMBERS,			//	10:
					"",								//	11:	an empty cell for formatting
					CSS_CELL_LINE_NUMBERS,			//	12:
					""								//	13:	an empty cell for formatting
				};
				bool first = true;
				m_anchornum++;
				// Equal lengths let source line sourcePos+i be paired with target line
				// targetPos+i. For example, pos 5 and 8 with length 2 pair 5 with 8 and 6 with 9.
				for (int i = 0; i < sourceLen; i++)
				{
					int iSource = sourcePos + i;
					int iTarget = targetPos + i;
					CharSequence lineSource = m_source.getLine(iSource - 1);
					CharSequence lineTarget = m_target.getLine(iTarget - 1);
					try
					{
						// If the intraline diff throws DiffException, that pair writes no row and
						// first keeps its value, so the next row written can still take the
						// navigation image.
						HTMLDiffWriter.IntralineDiff diff = new HTMLDiffWriter.IntralineDiff(this, lineSource, lineTarget);
						// The subclass decides how the diff is marked up on each side; the results
						// go straight into the content slots without passing through
						// makeSourceLine.
						string sLeftText = getLeftReplaceText(diff);
						string sRightText = getRightReplaceText(diff);

						sa[0] = makeNav(first);
						sa[1] = getFormattedReplacedSymbol();
						sa[4] = makeLineNumber(iSource);
						sa[5] = sLeftText;
						sa[8] = makeLineNumber(iTarget);
						sa[9] = sRightText;
						write(messageFormat(getHTMLRowLineReplaced(), sa));
						first = getNavigateOnEveryChangedLine();
					}
					catch (DiffException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Returns a formatted string, where the tokens (which are of the form {nn}) are replaced with members of the string array.
		/// </summary>
		private static string messageFormat(string pattern, string[] args)
		{
			// The pattern is split on single braces, with the braces returned as tokens. A "{"
			// must be followed by a decimal index and a "}", so the pattern cannot contain a
			// literal "{".
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			java.util.StringTokenizer tok = new java.util.StringTokenizer(pattern, "{}", true);
			while (tok.hasMoreTokens())
			{
				string str = tok.nextToken();
				if (str == "{")
				{
					string strArg = tok.nextToken();
					// The index selects the argument array entry. A non-numeric index makes
					// parseInt throw, and an index of 14 or more fails on the array access.
					buffer.append(args[java.lang.Integer.parseInt(strArg)]);
					if (tok.nextToken() != "}")
					{
						com.quavavio.util.Assert.internalError("HTMLTableDiffWriter.messageFormat()");
					}
				}
				else
				{
					// Plain text, including a stray "}" that does not close a placeholder, is
					// copied through unchanged.
					buffer.append(str);
				}
			}
			return buffer.ToString();
		}

		/// <summary>
		///	This does the job of setting a blank value in the NL# cells for the cases
		///	when "no line number" mode is turned on.
		/// </summary>
		protected internal virtual string getHTMLRowLine_LineNumbers(string strRowLine)
		{
			// With line numbers hidden, the template is pre-formatted so that slots 4 and 8 vanish
			// and the other placeholders remain for the real formatting pass.
			return getShowLineNumbers() ? strRowLine : messageFormat(strRowLine, m_noLineNumberArguments);
		}

		/// <summary>
		///	Returns the val if it's greater than 0, otherwise empty string.
		/// </summary>
		protected internal override string makeLineNumber(int val)
		{
			// Zero and negative values yield an empty cell, for example 0 gives "" and 12 gives
			// "12".
			return val <= 0 ? "" : val.ToString();
		}

		protected internal override string getFormattedUnchangedSymbol()
		{
			// IE does weird things on a <IMG> plus a &nbsp;, so I'll take the &nbsp; out.
			string sym = getUnchangedSymbolHTML();
			// Only an exact "&nbsp;" string is dropped; any other symbol HTML is returned
			// unchanged.
			return sym == "&nbsp;" ? "" : sym;
		}

		protected internal override string getFormattedAddedSymbol()
		{
			// Unlike the unchanged symbol, the added, deleted and replaced symbols are passed
			// through without any filtering.
			return getAddedSymbolHTML();
		}

		protected internal override string getFormattedDeletedSymbol()
		{
			return getDeletedSymbolHTML();
		}

		protected internal override string getFormattedReplacedSymbol()
		{
			return getReplacedSymbolHTML();
		}
	}
}
