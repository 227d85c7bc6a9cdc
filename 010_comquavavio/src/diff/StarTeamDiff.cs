namespace com.quavavio.diff
{
	/// <summary>
	/// The differ: finds a shortest edit script between two sequences (Myers' O(ND) algorithm) and
	/// reports it as an EditList. Line numbers in the edits are 1-based and inclusive. An insert
	/// gives, as its source range, the source line before the inserted block; a delete gives, as
	/// its target range, the target line before the deleted block.
	/// </summary>
	public class StarTeamDiff : Differ
	{
		public StarTeamDiff()
		{
		}

		public virtual EditList diff(Sequence source, Sequence target, DiffCompare compare)
		{
			int n = source.size();
			int m = target.size();
			object[] src = new object[n];
			object[] trg = new object[m];
			int[] srcHash = new int[n];
			int[] trgHash = new int[m];
			for (int i = 0; i < n; i++)
			{
				src[i] = source.get(i);
				srcHash[i] = compare.hashObject(src[i]);
			}
			for (int i = 0; i < m; i++)
			{
				trg[i] = target.get(i);
				trgHash[i] = compare.hashObject(trg[i]);
			}

			// Forward pass; v[k + max] is the furthest x reached on diagonal k, kept for each d.
			int max = n + m;
			int[] v = new int[2 * max + 3];
			System.Collections.Generic.List<int[]> trace = new System.Collections.Generic.List<int[]>();
			int found = -1;
			for (int d = 0; d <= max && found < 0; d++)
			{
				int[] snapshot = new int[2 * d + 1];
				System.Array.Copy(v, max + 1 - d, snapshot, 0, 2 * d + 1);
				trace.Add(snapshot);
				for (int k = -d; k <= d; k += 2)
				{
					int x = (k == -d || (k != d && v[max + 1 + k - 1] < v[max + 1 + k + 1])) ? v[max + 1 + k + 1] : v[max + 1 + k - 1] + 1;
					int y = x - k;
					while (x < n && y < m && srcHash[x] == trgHash[y] && compare.equalObjects(src[x], trg[y]))
					{
						x++;
						y++;
					}
					v[max + 1 + k] = x;
					if (x >= n && y >= m)
					{
						found = d;
						break;
					}
				}
			}

			// Backward pass: collect the matching pairs, last first.
			System.Collections.Generic.List<int> matches = new System.Collections.Generic.List<int>();
			int cx = n, cy = m;
			for (int d = found; d > 0; d--)
			{
				int[] pv = trace[d];
				int k = cx - cy;
				int prevK = (k == -d || (k != d && pv[d + k - 1] < pv[d + k + 1])) ? k + 1 : k - 1;
				int prevX = pv[d + prevK];
				int prevY = prevX - prevK;
				while (cx > prevX && cy > prevY)
				{
					cx--;
					cy--;
					matches.Add(cx);
					matches.Add(cy);
				}
				cx = prevX;
				cy = prevY;
			}
			while (cx > 0 && cy > 0)
			{
				cx--;
				cy--;
				matches.Add(cx);
				matches.Add(cy);
			}

			// The gaps between matching pairs are the edits.
			EditList result = new EditList();
			int si = 0, ti = 0;
			for (int i = matches.Count - 2; i >= -2; i -= 2)
			{
				int mx = i >= 0 ? matches[i] : n;
				int my = i >= 0 ? matches[i + 1] : m;
				if (si < mx && ti < my)
					result.addChange(new Edit(Edit.REPLACE, si + 1, mx, ti + 1, my));
				else if (si < mx)
					result.addChange(new Edit(Edit.DELETE, si + 1, mx, ti, ti));
				else if (ti < my)
					result.addChange(new Edit(Edit.INSERT, si, si, ti + 1, my));
				si = mx + 1;
				ti = my + 1;
			}
			return result;
		}
	}
}
