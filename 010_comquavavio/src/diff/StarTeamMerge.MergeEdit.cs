namespace com.quavavio.diff
{
	public partial class StarTeamMerge
	{
		internal partial class MergeEdit
		{
			/// <summary>
			/// A block of the merge with its inclusive line range in mine, common and yours, and room
			/// for the lines of each range.
			/// </summary>
			internal MergeEdit(int mineStart, int mineEnd, int commonStart, int commonEnd, int yoursStart, int yoursEnd)
			{
				correspond = ERROR;
				ranges = new int[][] { new int[] { mineStart, mineEnd }, new int[] { commonStart, commonEnd }, new int[] { yoursStart, yoursEnd } };
				lines = new System.Object[3][];
				for (int file = 0; file < 3; file++)
					lines[file] = new System.Object[numLines(file)];
			}
		}
	}
}
