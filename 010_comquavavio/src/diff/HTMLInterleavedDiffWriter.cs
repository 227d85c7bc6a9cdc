/*
 * Renders a diff as an HTML table by overriding the row-markup hooks of HTMLTableDiffWriter. For a
 * replaced line, the combined markup of both versions goes on the left and nothing on the right.
 * The static diff overloads chain from default flags to a BasicCompare, parse both files into
 * ParsedCharSequence, diff them into an EditList and write it with both line counts. Row hooks
 * return fixed static markup, the line templates passed through getHTMLRowLine_LineNumbers.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavavio.diff
{
    public class HTMLInterleavedDiffWriter : HTMLTableDiffWriter
    {
        [JavaFlags(26)]
        private static System.String HTML_ROW_HEADER;
        [JavaFlags(26)]
        private static System.String HTML_ROW_FOOTER;
        [JavaFlags(26)]
        private static System.String HTML_ROW_LINE_SAME;
        [JavaFlags(26)]
        private static System.String HTML_ROW_LINE_ADDED;
        [JavaFlags(26)]
        private static System.String HTML_ROW_LINE_DELETED;
        [JavaFlags(26)]
        private static System.String HTML_ROW_LINE_REPLACED;
        [JavaFlags(26)]
        private static System.String HTML_ROW_LINE_ELLIPSIS;
		
        [JavaThrownExceptions("3;java/io/FileNotFoundException;java/io/IOException;com/quavavio/diff/DiffException;")]
        public static void  diff(java.io.File source, java.io.File target, java.io.File output)
        {
            // The default is 1 | 8 | 16 = 25: leading and trailing whitespace ignored, interior
            // whitespace under the EQUIV option.
            int compareFlags = BasicCompare.LEADING_WS_IGNORE | BasicCompare.INTERIOR_WS_EQUIV | BasicCompare.TRAILING_WS_IGNORE;
            diff(source, target, compareFlags, output);
        }
		
        [JavaThrownExceptions("3;java/io/FileNotFoundException;java/io/IOException;com/quavavio/diff/DiffException;")]
        public static void  diff(java.io.File source, java.io.File target, int compareFlags, java.io.File output)
        {
            BasicCompare compare = new BasicCompare(compareFlags, null);
            diff(source, target, compare, output);
        }
		
        [JavaThrownExceptions("3;java/io/FileNotFoundException;java/io/IOException;com/quavavio/diff/DiffException;")]
        public static void  diff(java.io.File source, java.io.File target, DiffCompare compare, java.io.File output)
        {
            ParsedCharSequence srcData = new ParsedCharSequence(source);
            ParsedCharSequence trgData = new ParsedCharSequence(target);
			
            StarTeamDiff differ = new StarTeamDiff();
            // The same parsed sequences are both the diff input and the lines the writer prints,
            // so the sizes passed to write match what was diffed.
            EditList edits = differ.diff(srcData, trgData, compare);
			
            HTMLInterleavedDiffWriter writer = new HTMLInterleavedDiffWriter(srcData, trgData, output);
            writer.write(edits, srcData.size(), trgData.size());
        }
		

		[JavaThrownExceptions("1;java/io/IOException;")]
        public HTMLInterleavedDiffWriter(ParsedCharSequence source, ParsedCharSequence target, java.io.File output) : base(source, target, output)
        {
        }
		
		/// <summary>
		/// Takes a BufferedWriter and forwards it as a plain Writer.
		/// </summary>
		[Obsolete(null)]
        public HTMLInterleavedDiffWriter(ParsedCharSequence source, ParsedCharSequence target, java.io.BufferedWriter output) : this(source, target, (java.io.Writer) output)
        {
        }
		
        public HTMLInterleavedDiffWriter(ParsedCharSequence source, ParsedCharSequence target, java.io.Writer output) : base(source, target, output)
        {
        }

        [JavaFlags(4)]
        protected internal override System.String getRowHeaderHTML()
        {
            return HTML_ROW_HEADER;
        }

        [JavaFlags(4)]
        protected internal override System.String getRowFooterHTML()
        {
            return HTML_ROW_FOOTER;
        }

        [JavaFlags(4)]
        protected internal override System.String getRowBorderHTML()
        {
            // No border markup is placed between rows.
            return "";
        }

        [JavaFlags(4)]
        protected internal override System.String getHTMLRowLineSame()
        {
            // Each row template goes through the base class's getHTMLRowLine_LineNumbers, and its
            // result is returned unchanged.
            return getHTMLRowLine_LineNumbers(HTML_ROW_LINE_SAME);
        }

        [JavaFlags(4)]
        protected internal override System.String getHTMLRowLineAdded()
        {
            return getHTMLRowLine_LineNumbers(HTML_ROW_LINE_ADDED);
        }

        [JavaFlags(4)]
        protected internal override System.String getHTMLRowLineDeleted()
        {
            return getHTMLRowLine_LineNumbers(HTML_ROW_LINE_DELETED);
        }

        [JavaFlags(4)]
        protected internal override System.String getHTMLRowLineReplaced()
        {
            return getHTMLRowLine_LineNumbers(HTML_ROW_LINE_REPLACED);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        [JavaFlags(4)]
        protected internal override System.String getLeftReplaceText(HTMLDiffWriter.IntralineDiff diff)
        {
            // The left cell carries the combined markup of both versions of a replaced line, and
            // the right cell gets an empty string.
            return diff.getCombinedMarkupText();
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        [JavaFlags(4)]
        protected internal override System.String getRightReplaceText(HTMLDiffWriter.IntralineDiff diff)
        {
            return "";
        }

        [JavaFlags(4)]
        protected internal override System.String getHTMLRowEllipsis()
        {
            return HTML_ROW_LINE_ELLIPSIS;
        }
    }
}
