namespace com.quavavio.starteam
{
	// A merge sort algorithm over a MergeSortCollection, which supplies comparison,
	// swapping and a scratchpad for data movement.
	//
	internal class MergeSort
	{
		
		public static void  sort(MergeSortCollection coll)
		{
			// An empty collection gives high = -1, so sort2 returns at once with nothing moved.
			sort2(coll, 0, coll.length() - 1);
		}
		
		private static void  sort2(MergeSortCollection coll, int low, int high)
		{
			if (low >= high)
				return ;
			
			// Example: low 0, high 5 gives mid 2, splitting into 0..2 and 3..5.
			int mid = (low + high) / 2;
			sort2(coll, low, mid);
			sort2(coll, mid + 1, high);
			
			// Merge the 2 halves...
			int left = low;
			int right = mid + 1;
			for (int ii = low; ii <= high; ii++)
			{
				// A tie takes the right element because the test is strict "< 0", so equal items
				// are not kept in their original order.
				if (left <= mid && (right > high || coll.compare(left, right) < 0))
					coll.saveToScratchpad(left++, ii);
				else
					coll.saveToScratchpad(right++, ii);
			}
			
			// Now copy back to the original data...
			for (int ii = low; ii <= high; ii++)
				coll.setFromScratchpad(ii, ii);
		}
		
		/// <summary>
		/// This routine is not called by sort(), which goes through sort2; its ranges are half-open
		/// (high exclusive), unlike sort2.
		/// </summary>
		private static void  mergeSort(MergeSortCollection coll, int low, int high)
		{
			int n = high - low;
			// Ranges under 7 elements are sorted in place by adjacent swaps instead of recursing.
			if (n < 7)
			{
				// Insertion sort on smallest arrays...
				for (int i = low; i < high; i++)
					for (int j = i; j > low && coll.compare(j - 1, j) > 0; j--)
						coll.swap(j, j - 1);
				return ;
			}
			
			// Recursively sort the two partitions...
			int mid = (low + high) / 2;
			mergeSort(coll, low, mid);
			mergeSort(coll, mid, high);
			
			// OPTION: if src[mid-1] <= src[mid], just "unmerge" it...
			if (coll.compareScratchpad(mid - 1, mid) <= 0)
			{
				coll.copySequence(low, n);
				return ;
			}
			
			// Else merge the two halves to the scratchpad...
			for (int ix = low, ia = low, ib = mid; ix < high; ix++)
			{
				if (ib >= high || ia < mid && coll.compareScratchpad(ia, ib) <= 0)
					coll.setFromScratchpad(ia++, ix);
				else
					coll.setFromScratchpad(ib++, ix);
			}
		}
		/// <summary>
		/// Implementers supply element comparison and a scratchpad of at least length() slots
		/// indexed in step with the collection.
		/// </summary>
		internal interface MergeSortCollection
		{
			int length();
			void  swap(int x, int y);
			void  copySequence(int pos, int len);
			void  setFromScratchpad(int nScratchpad, int nColl);
			void  saveToScratchpad(int nColl, int nScratchpad);
			int compareScratchpad(int x, int y);
			int compare(int x, int y);
		}
	}
}
