using System;

namespace com.quavavio.diff
{
	using System;
	using java.io;

	/// <summary>
	/// A writer that displays the diffs in a side-by-side format.
	/// It uses Java's tag-based formatting to colorize the diff text and
	/// align the diffs in a tabular format.
	/// </summary>
	public class HTMLStereoDiffWriter : HTMLTableDiffWriter
	{
		private static string HTML_ROW_HEADER;
		private static string HTML_ROW_BORDER;
		private static string HTML_ROW_LINE_SAME;
		private static string HTML_ROW_LINE_ADDED;
		private static string HTML_ROW_LINE_DELETED;
		private static string HTML_ROW_LINE_REPLACED;
		private static string HTML_ROW_LINE_ELLIPSIS;

		/// <summary>
		/// Performs the diff and writes the results to the specificed HTML file.
		/// </summary>
		/// <param name="source">the source (original) text file</param>
		/// <param name="target">the target (modified) text file</param>
		/// <param name="output">the diff result file.</param>
		/// <exception cref="FileNotFoundException">if any of the files are missing.</exception>
		/// <exception cref="IOException">if any miscellaneous I/O errors occur.</exception>
		/// <exception cref="DiffException">if any of the files are invalid.</exception>
		public static void diff(File source, File target, File output)
		{
			// The flag set is passed on unchanged; to pick other options, call the overload that
			// takes compareFlags directly.
			int compareFlags = 25;
			diff(source, target, compareFlags, output);
		}

		/// <summary>
		/// Performs the diff and writes the results to the specificed HTML file.
		/// </summary>
		/// <param name="source">the source (original) text file</param>
		/// <param name="target">the target (modified) text file</param>
		/// <param name="compareFlags">comparison flags, combining compare options
		/// such as <see cref="BasicCompare.BLANK_LINES"/>and 
		/// <see cref="BasicCompare.LEADING_SPACES"/>.
		/// </param>
		/// <param name="output">the diff result file.</param>
		/// <exception cref="FileNotFoundException">if any of the files are missing.</exception>
		/// <exception cref="IOException">if any miscellaneous I/O errors occur.</exception>
		/// <exception cref="DiffException">if any of the files are invalid.</exception>
		public static void diff(File source, File target, int compareFlags, File output)
		{
			// A BasicCompare built from flags only. Use the DiffCompare overload when a
			// column-based or custom comparison is needed.
			BasicCompare compare = new BasicCompare(compareFlags, null);
			diff(source, target, compare, output);
		}

		/// <summary>
		/// Performs the diff and writes the results to the specificed HTML file.
		/// </summary>
		/// <param name="source">the source (original) text file</param>
		/// <param name="target">the target (modified) text file</param>
		/// <param name="compare">the comparison method, used to provide the 
		/// diff operation with information on how to compare objects. It's a 
		/// more flexible alternative to the compareFlags, and allows for 
		/// column-based comparisons as well.
		/// </param>
		/// <param name="output">the diff result file.</param>
		/// <exception cref="FileNotFoundException">if any of the files are missing.</exception>
		/// <exception cref="IOException">if any miscellaneous I/O errors occur.</exception>
		/// <exception cref="DiffException">if any of the files are invalid.</exception>
		public static void diff(File source, File target, DiffCompare compare, File output)
		{
			// Each file becomes one entry per line, with line ends dropped, so a change that only
			// affects line endings does not show up as a difference.
			ParsedCharSequence a = new ParsedCharSequence(source);
			ParsedCharSequence b = new ParsedCharSequence(target);

			// Construct the chain
			StarTeamDiff diff = new StarTeamDiff();

			// Create the edits
			EditList edits = diff.diff(a, b, compare);

			// Write the results
			HTMLStereoDiffWriter w = new HTMLStereoDiffWriter(a, b, output);
			// The line counts let the writer emit the unchanged lines after the last edit on each
			// side.
			w.write(edits, a.size(), b.size());
		}

		/// <summary>
		/// Creates a Java HTML based diff writer.
		/// </summary>
		/// <param name="source">the source document</param>
		/// <param name="target">the target document</param>
		/// <param name="output">the destination file</param>
		/// <exception cref="IOException">if any I/O errors occur when writing
		/// the diff.
		/// </exception>
		public HTMLStereoDiffWriter(ParsedCharSequence source, ParsedCharSequence target, File output) : base (source, target, output)
		{
		}

		/// <summary>
		/// Creates a Java HTML based diff writer.
		/// </summary>
		/// <param name="source">the source document</param>
		/// <param name="target">the target document</param>
		/// <param name="output">the writer to send the output to</param>
		[Obsolete()]
		public HTMLStereoDiffWriter(ParsedCharSequence source, ParsedCharSequence target, BufferedWriter output) : this (source, target, (Writer)output)
		{
		}

		/// <summary>
		/// Creates a Java HTML based diff writer.
		/// </summary>
		/// <param name="source">the source document</param>
		/// <param name="target">the target document</param>
		/// <param name="output">the writer to send the output to</param>
		/// <exception cref="IOException">if any I/O errors occur when writing
		/// the diff.
		/// </exception>		
		public HTMLStereoDiffWriter(ParsedCharSequence source, ParsedCharSequence target, Writer output) : base (source, target, output)
		{
		}

		/// <summary>
		/// Returns the HTML template for use by a row header. This is usually an empty
		/// text line meant to really just outline where the row starts. For instance, in
		/// side-by-side format, the entire table row is populatd with data from either side, 
		/// plus a filler thing that just draws a line down the middle.
		/// </summary>
		/// <returns>text lines to write to the output file</returns>
		protected internal override string getRowHeaderHTML()
		{
			// Every call returns the same shared static template, so callers must not expect a
			// separate copy per row.
			return HTML_ROW_HEADER;
		}

		/// <summary>
		/// Returns the HTML template for use by a row footert. This is usually an empty
		/// text line meant to really just close off a table row. 
		/// only draws a line down the middle.
		/// </summary>
		/// <returns>text lines to write to the output file</returns>
		protected internal override string getRowFooterHTML()
		{
			return HTML_ROW_HEADER;
		}

		/// <summary>
		/// Returns the HTML template for use by a break line. Some writers, such as this one,
		/// implement the break as a text line so that the table's border (see #getRowBorderHTML())
		/// are the whole height of the table, which looks fairly nice.
		/// </summary>
		/// <returns>text lines to write to the output file</returns>
		protected internal override string getRowBorderHTML()
		{
			// The border is written as a text line so that the middle divider spans the full
			// height of the table.
			return HTML_ROW_BORDER;
		}

		/// <summary>
		/// Returns the HTML template for use by a line that compares the same on both sides.
		/// </summary>
		/// <returns>text lines to write to the output file</returns>
		protected internal override string getHTMLRowLineSame()
		{
			// The same, added, deleted and replaced rows are wrapped with line numbers. The
			// border, header and ellipsis rows are not, because they do not stand for a line of
			// either file.
			return getHTMLRowLine_LineNumbers(HTML_ROW_LINE_SAME);
		}

		/// <summary>
		/// Returns the HTML template for use by a line that got added between the source and
		/// the target.
		/// </summary>
		/// <returns>text lines to write to the output file</returns>
		protected internal override string getHTMLRowLineAdded()
		{
			return getHTMLRowLine_LineNumbers(HTML_ROW_LINE_ADDED);
		}

		/// <summary>
		/// Returns the HTML template for use by a line that got deleted between the source and
		/// the target.
		/// </summary>
		/// <returns>text lines to write to the output file</returns>
		protected internal override string getHTMLRowLineDeleted()
		{
			return getHTMLRowLine_LineNumbers(HTML_ROW_LINE_DELETED);
		}

		/// <summary>
		/// Returns the HTML template for use by a line that got replaced (probably with different contents)
		/// between the source and the target.
		/// </summary>
		/// <returns>text lines to write to the output file</returns>
		protected internal override string getHTMLRowLineReplaced()
		{
			return getHTMLRowLine_LineNumbers(HTML_ROW_LINE_REPLACED);
		}

		/// <summary>
		/// Returns the HTML template for use by the source contents of a replaced line.
		/// This is used in conjunction with the HTMLIntralineDiffWriter.IntralineDiff object
		/// so that intraline replaces can work correctly.
		/// </summary>
		/// <param name="diff">the diff describing the intraline difs</param>
		/// <returns>text lines to write to the output file</returns>
		protected internal override string getLeftReplaceText(IntralineDiff diff)
		{
			// For a replaced line, the left side shows the source text with its in-line changes
			// already marked up, not the plain template.
			return diff.getSourceMarkupText();
		}

		/// <summary>
		/// Returns the HTML template for use by the target contents of a replaced line.
		/// This is used in conjunction with the HTMLIntralineDiffWriter.IntralineDiff object
		/// so that intraline replaces can work correctly.
		/// </summary>
		/// <param name="diff">the diff describing the intraline difs</param>
		/// <returns>text lines to write to the output file</returns>
		protected internal override string getRightReplaceText(IntralineDiff diff)
		{
			// The right side shows the target text with its in-line changes marked up, matching
			// the left side built from the same IntralineDiff.
			return diff.getTargetMarkupText();
		}

		/// <summary>Returns the HTML template for use by a row break.</summary>
		/// <returns>text lines to write to the output file</returns>
		protected internal override string getHTMLRowEllipsis()
		{
			return HTML_ROW_LINE_ELLIPSIS;
		}
	}
}
