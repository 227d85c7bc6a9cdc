using System;

namespace com.quavavio.diff
{
	/// <summary>
	/// Three-way merge of line sequences. The merge result is written
	/// with conflict markers in the manner of "diff3 -m".
	/// </summary>
	public partial class StarTeamMerge
    {
		private static readonly System.String PREFIX_OUT;
		private static readonly System.String PREFIX_DIV;
		private static readonly System.String PREFIX_IN;
		private static readonly System.String PREFIX_FLAG;
		private static readonly System.String ENCODING;

		internal const int MINE = 0;
		internal const int COMMON = 1;
		internal const int YOURS = 2;
		internal const int START = 0;
		internal const int END = 1;

		private StarTeamMerge()
		{
		}

		public static bool merge( java.io.File mine, java.io.File common, java.io.File yours, DiffCompare compare, java.io.File output, System.String mineLabel, System.String commonLabel, System.String yoursLabel, bool showFromCommon, bool overlapOnly)
		{
			return StarTeamMerge.mergeToFile (mine, common, yours, compare, output, mineLabel, commonLabel, yoursLabel, showFromCommon, overlapOnly, java.lang.System.getProperty("line.separator"));
		}

		public static bool mergeToFile(java.io.File mine, java.io.File common, java.io.File yours, DiffCompare compare, java.io.File output, System.String mineLabel, System.String commonLabel, System.String yoursLabel, bool showFromCommon, bool overlapOnly, System.String eol)
		{
			// ISO-8859-1 maps every byte to one char, so input bytes pass through to the output
			// unchanged whatever the real encoding.
			System.String inputEncoding = "8859_1";
			return StarTeamMerge.mergeToFile (mine, inputEncoding, common, inputEncoding, yours, inputEncoding, compare, output, inputEncoding, mineLabel, commonLabel, yoursLabel, showFromCommon, overlapOnly, eol);
		}

		public static bool mergeToFile(java.io.File mine, System.String mineEncoding, java.io.File common, System.String commonEncoding, java.io.File yours, System.String yoursEncoding, DiffCompare compare, java.io.File output, System.String outputEncoding, System.String mineLabel, System.String commonLabel, System.String yoursLabel, bool showFromCommon, bool overlapOnly,  System.String eol)
		{
			// The stream is closed only on the normal path; an exception from merge leaves it
			// open.
			java.io.OutputStream stream = new java.io.BufferedOutputStream(new java.io.FileOutputStream(output));
			bool status = StarTeamMerge.merge (mine, mineEncoding, common, commonEncoding, yours, yoursEncoding, compare, stream, outputEncoding, mineLabel, commonLabel, yoursLabel, showFromCommon, overlapOnly, eol);
			stream.flush();
			stream.close();
			
			return status;
		}

		public static bool merge(java.io.File mine, java.io.File common, java.io.File yours, DiffCompare compare, java.io.OutputStream output, System.String mineLabel, System.String commonLabel, System.String yoursLabel, bool showFromCommon, bool overlapOnly)
		{
			return StarTeamMerge.merge (mine, common, yours, compare, output, mineLabel, commonLabel, yoursLabel, showFromCommon, overlapOnly, java.lang.System.getProperty("line.separator"));
		}

		public static bool merge(java.io.File mine, java.io.File common, java.io.File yours, DiffCompare compare, java.io.OutputStream output, System.String mineLabel, System.String commonLabel, System.String yoursLabel, bool showFromCommon, bool overlapOnly, System.String eol)
		{
			System.String inputEncoding = "8859_1";
			return StarTeamMerge.merge (mine, inputEncoding, common, inputEncoding, yours, inputEncoding, compare, output, inputEncoding, mineLabel, commonLabel, yoursLabel, showFromCommon, overlapOnly, eol);
		}

		public static bool merge(java.io.File mine, System.String mineEncoding, java.io.File common, System.String commonEncoding, java.io.File yours, System.String yoursEncoding, DiffCompare compare, java.io.OutputStream output, System.String outputEncoding, System.String mineLabel, System.String commonLabel, System.String yoursLabel, bool showFromCommon, bool overlapOnly, System.String eol)
		{
			ParsedCharSequence mineFile = new ParsedCharSequence (mine, mineEncoding);
			ParsedCharSequence commonFile = new ParsedCharSequence (common, commonEncoding);
			ParsedCharSequence yoursFile = new ParsedCharSequence (yours, yoursEncoding);

			MergeEdit diffs = StarTeamMerge.merge(mineFile, commonFile, yoursFile, compare);

			java.io.BufferedWriter writer = new java.io.BufferedWriter(new java.io.OutputStreamWriter(output, outputEncoding));
			bool hasConflict = StarTeamMerge.outputMergeEdits(writer, mineFile, commonFile, yoursFile, compare, diffs, mineLabel, commonLabel, yoursLabel, showFromCommon, overlapOnly, eol);
			writer.flush();

			return hasConflict;
		}
				
		/// <summary> Merge the results of two DiffEdit sequences.
		/// 
		/// </summary>
		internal static MergeEdit merge(Sequence mine, Sequence common, Sequence yours, DiffCompare compare)
		{
			// Both diffs are taken against yours, so yours line numbers are the common axis that
			// the two edit lists are walked along.
			StarTeamDiff differ = new StarTeamDiff();
			DiffEdit commonDiffs = getDiff(common, yours, differ, compare);
			DiffEdit mineDiffs = getDiff(mine, yours, differ, compare);
			DiffEdit[] current_using = new DiffEdit[2];
			DiffEdit[] last_using = new DiffEdit[2];
			DiffEdit[] next_using = new DiffEdit[2];
			
			DiffEdit least = null;
			DiffEdit other = null;
			MergeEdit diff;
			
			MergeEdit headDiff = null;
			MergeEdit lastDiff = null;
			
			diff = null;
			next_using[START] = mineDiffs;
			next_using[END] = commonDiffs;
			
			while (next_using[START] != null || next_using[END] != null)
			{
				current_using[START] = null;
				current_using[END] = null;
				last_using[START] = null;
				last_using[END] = null;
				
				// Picks the list whose next edit starts earliest in yours, taking mine on a tie.
				int leastThread = next_using[START] == null?END:(next_using[END] == null?START:(next_using[START].targetStart <= next_using[END].targetStart?START:END));
				int highThread = leastThread;
				least = next_using[leastThread];
				
				int highestLine = least.targetEnd;
				current_using[leastThread] = last_using[leastThread] = least;
				next_using[leastThread] = least.next;
				last_using[leastThread].next = null;
				
				int otherThread = leastThread ^ 1;
				other = next_using[otherThread];
				
				// Edits that overlap or merely touch (start <= highestLine + 1) join one block.
				// The loop alternates to whichever list did not set the current high end, so
				// chains such as mine[1-3], common[3-6], mine[6-8] become one block ending at 8.
				while (other != null && other.targetStart <= highestLine + 1)
				{
					if (current_using[otherThread] != null)
					{
						last_using[otherThread].next = other;
					}
					else
					{
						current_using[otherThread] = other;
					}
					
					last_using[otherThread] = other;
					next_using[otherThread] = next_using[otherThread].next;
					// Detached edits are relinked into per-block chains, so the input lists are
					// consumed and reshaped.
					other.next = null;
					
					if (highestLine < other.targetEnd)
					{
						highThread ^= 1;
						least = other;
						highestLine = other.targetEnd;
					}
					
					otherThread = highThread ^ 1;
					other = next_using[otherThread];
				}

				diff = convertToMergeEdit(compare, current_using, last_using, leastThread, highThread, lastDiff);
				
				if (headDiff == null)
				{
					headDiff = diff;
				}
				
				if (lastDiff != null)
				{
					lastDiff.next = diff;
				}
				
				lastDiff = diff;
			}
			
			return headDiff;
		}

		private static MergeEdit convertToMergeEdit(DiffCompare compare, DiffEdit[] current_using, DiffEdit[] last_using, int low_thread, int high_thread, MergeEdit lastMergeEdit)
		{
			
			int[] fr;
			int[] to;
			MergeEdit diff;
			DiffEdit other;
			int orgLine, linesBefore, linesAfter, theirLine, i, j, k, fromLine, j_adj;
			DiffEdit lower_diff = current_using[low_thread];
			DiffEdit upper_last_diff = last_using[high_thread];
			int len1, len2;
			
			fr = new int[2];
			to = new int[2];
			
			//
			// We now have two lists of DiffEdits that use the first half of the array.
			// Find the starting and ending lines of this contiguous block of differences.
			//
			orgLine = lower_diff.targetStart;
			theirLine = upper_last_diff.targetEnd;
			
			//
			// Get the range for each file.  If either thread doesn't have a diff,
			// it means that that thread didn't have a common line and should
			// use the last mapping from the last thread.
			//
			for (j = 0; j < 2; j++)
			{
				if (current_using[j] != null)
				{
					// Maps the block bounds from yours into this file by keeping the offset of the
					// outermost edits. Example: block yours 5..9, first edit target 6 source 4,
					// gives fr = 5 - 6 + 4 = 3.
					fr[j] = orgLine - current_using[j].targetStart + current_using[j].sourceStart;
					to[j] = theirLine - last_using[j].targetEnd + last_using[j].sourceEnd;
				}
				else
				{
					if (lastMergeEdit == null)
					{
						fr[j] = orgLine;
						to[j] = theirLine;
					}
					else
					{
						// A file with no edit in the block is unchanged there and is shifted by
						// the same offset the previous block ended with. With no previous block,
						// lines still match one to one.
						fr[j] = lastMergeEdit.highMapLine(YOURS, j, orgLine);
						to[j] = lastMergeEdit.highMapLine(YOURS, j, theirLine);
					}
				}
			}
			
			diff = new MergeEdit(fr[0], to[0], fr[1], to[1], orgLine, theirLine);
			
			//
			// Record the original lines to the DiffEdit range.  We can always
			// add the original lines to the diff list because each line will
			// be used only once for either the mine or yours changes.
			//
			for (j = 0; j < 2; j++)
			{
				for (other = current_using[j]; other != null; other = other.next)
				{
					j_adj = other.targetStart - orgLine;
					// Lines of yours come from whichever edit covers them; copyLines treats a
					// second write of the same object as harmless.
					copyLines(other.targetLines, diff.lines[YOURS], j_adj, other.numTargetLines());
				}
			}
			
			for (j = 0; j < 2; j++)
			{
				lower_diff = current_using[j];
				linesBefore = fr[j];
				linesAfter = to[j];
				
				//
				// Handle the untouched lines between the target line and the first diff line.
				// This will handle the case of lower_diff == null, besides being a
				// more concise "for" loop.
				//
				for (i = 0; i + linesBefore < (lower_diff == null?linesAfter + 1:lower_diff.sourceStart); ++i)
				{
					// Lines before this file's first edit are unchanged and are taken from yours
					// at the same offset.
					diff.lines[j][i] = diff.lines[YOURS][i];
				}

				for (other = lower_diff; other != null; other = other.next)
				{
					k = other.sourceStart - linesBefore;
					copyLines(other.sourceLines, diff.lines[j], k, other.numSourceLines());
					fromLine = other.targetEnd + 1 - orgLine;
					i = other.sourceEnd + 1 - linesBefore;
					// Fills the unchanged gap up to the next edit, or to the block end, from
					// yours.
					while (i < (other.next == null?linesAfter + 1:other.next.sourceStart) - linesBefore)
					{
						diff.lines[j][i] = diff.lines[YOURS][fromLine];
						fromLine++;
						i++;
					}
				}
			}

			if (current_using[0] == null)
			{
				diff.correspond = MergeEdit.DIFF_2ND;
			}
			else if (current_using[1] == null)
			{
				diff.correspond = MergeEdit.DIFF_1ST;
			}
			else
			{
				len1 = diff.numLines(0);
				len2 = diff.numLines(1);
				
				// Mine and common changed identically, so the block takes yours as a single-sided
				// change.
				if (len1 != len2 || !sameLines(compare, diff.lines[0], diff.lines[1]))
				{
					diff.correspond = MergeEdit.DIFF_ALL;
				}
				else
				{
					diff.correspond = MergeEdit.DIFF_3RD;
				}
			}
			
			return diff;
		}
		
		/// <summary> Do all the lines in the given lists correspond?
		/// 
		/// </summary>
		private static bool sameLines(DiffCompare compare, System.Object[] listA, System.Object[] listB)
		{
			if (listA.Length != listB.Length)
			{
				return false;
			}
			
			for (int i = 0; i < listA.Length; i++)
			{
				if (!compare.equalObjects(listA[i], listB[i]))
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary> Copies lines from one list to another, checking to make sure we aren't
		/// overwriting an existing line.  This should never happen, because for
		/// any mine or yours change, there is a DiffEdit and vice versa.
		/// 
		/// </summary>
		private static void  copyLines(System.Object[] from, System.Object[] to, int offset, int count)
		{
			// A slot may already hold a line from another edit; only a different object there is
			// reported.
			for (int i = 0; i < count; i++)
			{
				if (to[offset + i] != null)
				{
					if (to[offset + i] != from[i])
					{
						System.String warning = "StarTeamMerge.copyLines()";
						com.quavavio.util.Assert.internalError(warning);
					}
				}
				else
				{
					to[offset + i] = from[i];
				}
			}
		}
		
		/// <summary> Return a list of Diff.Edits from two sequences.  Each Edit points to a list of objects
		/// from the source and target Sequences that are affected by that Edit.
		/// 
		/// </summary>
		private static DiffEdit getDiff(Sequence source, Sequence target, Differ differ, DiffCompare compare)
		{
			EditList diffs;
			DiffEdit head = null;
			DiffEdit curr = null;
			Edit[] changes;
			
			
			diffs = differ.diff(source, target, compare);
			changes = diffs.getChanges();
			
			for (int i = 0; i < changes.Length; i++)
			{
				DiffEdit diff = new DiffEdit();
				Edit change = changes[i];
				
				diff.sourceStart = change.startSource();
				diff.sourceEnd = change.endSource();
				diff.targetStart = change.startTarget();
				diff.targetEnd = change.endTarget();
				
				// adjust start lines because Diff gives a line BEFORE each missing block of lines.
				if (change.getAction() == 1)
				{
					diff.sourceStart = diff.sourceStart + 1;
				}
				else if (change.getAction() == 2)
				{
					diff.targetStart = diff.targetStart + 1;
				}
				
				// for expediency sake, use links (not clones) to reference
				// original objects
				int numLines = diff.numSourceLines();
				diff.sourceLines = new System.Object[numLines];
				
				for (int j = 0; j < numLines; j++)
				{
					// Edit numbers are 1-based while Sequence.get is 0-based.
					diff.sourceLines[j] = source.get(diff.sourceStart + j - 1);
				}
				
				numLines = diff.numTargetLines();
				diff.targetLines = new System.Object[numLines];
				
				for (int j = 0; j < numLines; j++)
				{
					diff.targetLines[j] = target.get(diff.targetStart + j - 1);
				}
				
				if (curr == null)
				{
					curr = diff;
				}
				
				if (head != null)
				{
					head.next = diff;
				}
				
				head = diff;
			}
			
			// curr is the first edit and head the last; the list is returned from its first node,
			// or null when the sequences match.
			return curr;
		}
		
		/// <summary> Writes the result of the merge, like the "diff3 -m" command.
		/// Returns true if a conflict was written.
		/// 
		/// </summary>
		internal static bool outputMergeEdits(java.io.BufferedWriter writer, Sequence mine, Sequence common, Sequence yours, DiffCompare compare, MergeEdit diff, System.String mineTitle, System.String commonTitle, System.String yoursTitle, bool show_2nd, bool overlap_only, System.String eol)
		{
			bool unmatchedConflict = false;
			bool thisConflict = false;
			bool conflict = false;
			
			bool bShow1Way = true;
			int output;
			int skip;
			MergeEdit d;
			int lastLineNo = 0;
			// 1-based file line number
			int currentLine = 1;
			System.String prefix_out = "<<<<<<<";
			System.String prefix_div = "|||||||";
			System.String prefix_in = "=======";
			System.String prefix_flag = ">>>>>>>";
			
			// Check each change or conflict.
			for (d = diff; d != null; d = d.next)
			{
				int corr = d.correspond;
				
				System.String prefix_common = prefix_out;

				// What type of change/correspond is this?
				switch (corr)
				{
					
					// In the event that the two input files are identical,
					// no difference entries will be returned.  thus,
					// we need to check for this and treat those cases
					// as unchanged lines.
					
					case MergeEdit.DIFF_3RD: 
						if (overlap_only)
						{
							continue;
						}
						
						thisConflict = false;
						break;
					
					// We show output for a 3-way difference.
					case MergeEdit.DIFF_ALL: 
						// After an unmatched conflict every later three-way block is skipped; the
						// flag is never set in the code shown.
						if (unmatchedConflict == false)
						{
							thisConflict = bShow1Way;
							prefix_common = prefix_div;
						}
						else
						{
							continue;
						}
						
						break;
					
					
					// Change against the common file only; shown when show_2nd is set.
					case MergeEdit.DIFF_2ND: 
						if (!show_2nd)
						{
							continue;
						}
						
						thisConflict = true;
						break;
					
					default: 
						continue;
					
				}
				
				// Lines of mine between the previous block and this one are copied unchanged.
				// ranges[0][0] is 1-based, so skip counts the lines before it.
				skip = d.ranges[0][0] - lastLineNo - 1;
				lastLineNo += skip;
				
				output = 0;
				while ((skip--) > 0)
				{
					output += 1;
				}

				// Write line and increment counter to account for
				// copied in file 1 lines.
				writeLines(writer, mine, currentLine, output, eol);
				currentLine += output;
				
				if (thisConflict)
				{
					conflict = true;
					
					// Start with mine so as to do things in the shortest
					// order possible.
					
					if (corr == MergeEdit.DIFF_ALL)
					{
						writer.write(prefix_out + " " + mineTitle);
						writer.write(eol);
						
						// FOR DEBUGGING ONLY:
						//
						for (int i = 0; i < d.numLines(0); i++)
						{
							if (!compare.equalObjects(d.lines[0][i], mine.get(d.ranges[0][0] + i - 1)))
							{
								System.String what = "StarTeamMerge.outputMergeEdits(), MINE";
								com.quavavio.util.Assert.internalError(what);
							}
						}
						
						writeLines(writer, mine, d.ranges[0][0], d.numLines(0), eol);
					}
					
					// Beginning of diff3 printout this chunk:
					// Original File SUBTRACTED:
					
					if (show_2nd)
					{
						writer.write(prefix_common + " " + commonTitle);
						writer.write(eol);

						// FOR DEBUGGING ONLY:
						//
						for (int i = 0; i < d.numLines(1); i++)
						{
							if (!compare.equalObjects(d.lines[1][i], common.get(d.ranges[1][0] + i - 1)))
							{
								System.String what = "StarTeamMerge.outputMergeEdits(), COMMON";
								com.quavavio.util.Assert.internalError(what);
							}
						}
						
						writeLines(writer, common, d.ranges[1][0], d.numLines(1), eol);
					}
					
					writer.write(prefix_in);
					writer.write(eol);
				}
				
				// Original File ADDED:

				//
				// FOR DEBUGGING ONLY:
				//
				for (int i = 0; i < d.numLines(2); i++)
				{
					if (!compare.equalObjects(d.lines[2][i], yours.get(d.ranges[2][0] + i - 1)))
					{
						System.String what = "StarTeamMerge.outputMergeEdits(), YOURS";
						com.quavavio.util.Assert.internalError(what);
					}
				}
				
				// Yours is written for every block shown, so a non-conflicting block takes yours
				// in place of mine.
				writeLines(writer, yours, d.ranges[2][0], d.numLines(2), eol);
				
				if (thisConflict)
				{
					writer.write(prefix_flag + " " + yoursTitle);
					writer.write(eol);
				}
				
				// Update line counter.
				skip = d.numLines(0);
				lastLineNo += skip;
				
				while ((skip--) > 0)
				{
					currentLine++;
				}
			}
			
			// Writes the unchanged tail of mine that follows the last block.
			if (currentLine <= mine.size())
			{
				writeLines(writer, mine, currentLine, mine.size() - currentLine + 1, eol);
			}
			
			return conflict;
		}
		
		/// <summary> Writes cnt number of lines from the sequence to the writer
		/// starting with line index, each followed by eol.  If eol is an
		/// empty string, no line separator shows up in the output.
		/// 
		/// </summary>
		private static void  writeLines(java.io.BufferedWriter w, Sequence s, int index, int cnt, System.String eol)
		{
			for (int i = 0; i < cnt; i++)
			{
				// index is 1-based. Each element must be a diff CharSequence, otherwise the cast
				// throws.
				System.Object tmp = s.get(index + i - 1);
				com.quavavio.diff.CharSequence charSeq = (com.quavavio.diff.CharSequence)tmp;
				for (int j = 0; (j < charSeq.length()); j++)
				{
					w.write(charSeq.charAt(j));
				}

				w.write(eol);
			}
		}

		internal class DiffEdit
		{
			internal int sourceStart;
			internal int sourceEnd;
			internal int targetStart;
			internal int targetEnd;
			internal System.Object[] sourceLines;
			internal System.Object[] targetLines;
			internal DiffEdit next;

			internal DiffEdit()
			{
				this.initializeFields();
			}

			internal virtual int numSourceLines()
			{
				return sourceEnd - sourceStart + 1;
			}

			internal virtual int numTargetLines()
			{
				return targetEnd - targetStart + 1;
			}

			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this) + ": source: [" + sourceStart + ", " + sourceEnd + "]; target: [" + targetStart + ", " + targetEnd + "]";
			}

			private void initializeFields()
			{
				sourceStart = 0;
				sourceEnd = 0;
				targetStart = 0;
				targetEnd = 0;
				sourceLines = null;
				targetLines = null;
				next = null;
			}
		}

		internal partial class MergeEdit
		{
			public const int ERROR = 0;
			public const int DIFF_ALL = 4;
			public const int DIFF_1ST = 5;
			public const int DIFF_2ND = 6;
			public const int DIFF_3RD = 7;

			internal int correspond;
			internal int[][] ranges;
			internal System.Object[][] lines;
			internal MergeEdit next;

			/// <summary>
			/// Maps a line across files through the distance from the block end: with yours ending
			/// at 20 and mine at 18, yours line 25 maps to mine 23.
			/// </summary>
			internal virtual int highMapLine(int fromfile, int tofile, int lineno)
			{
				return lineno - ranges[fromfile][1] + ranges[tofile][1];
			}

			internal virtual int numLines(int file)
			{
				return ranges[file][1] - ranges[file][0] + 1;
			}

			public override System.String ToString()
			{
				System.String name = null;
				switch (correspond)
				{
					case ERROR:
						name = "ERROR";
						break;
					case DIFF_ALL:
						name = "DIFF_ALL";
						break;
					case DIFF_1ST:
						name = "DIFF_1ST";
						break;
					case DIFF_2ND:
						name = "DIFF_2ND";
						break;
					case DIFF_3RD:
						name = "DIFF_3RD";
						break;
					default:
						name = "ERROR!!!!";
						break;
				}
				return name + " [" + ranges[0][0] + ", " + ranges[0][1] + "] [" + ranges[1][0] + ", " + ranges[1][1] + "] [" + ranges[2][0] + ", " + ranges[2][1] + "]";
			}
		}
	}
}
