/*
 * In-place quicksort for Sortable containers, object arrays with a SortCompare, and int arrays;
 * strings use StringCompare. Each public entry sorts the whole range 0 to length minus one. The
 * private sortRange overloads share one scheme: a middle-element pivot, two scans moving inward
 * with swaps, then recursion on each side. An empty input gives hi0 = -1, and the call returns
 * without work.
 */
using System;
using vjcor = com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.util
{
	public class QuickSort
	{
		
		[System.Obsolete]
		public QuickSort()
		{
		}
		
		public static void  sort(com.quavavio.util.Sortable s)
		{
			// The one-element array holds the pivot for every recursion level. Each level reads it
			// only while partitioning, before its recursive calls overwrite it.
			sortRange(s, 0, s.size() - 1, new System.Object[1]);
		}
		
		public static void  sortArray(System.Object[] a, com.quavavio.util.SortCompare d)
		{
			sortRange(a, 0, a.Length - 1, d);
		}
		
		public static void  sortStrings(System.String[] a)
		{
			sortRange((System.Object[]) a, 0, a.Length - 1, new StringCompare());
		}
		
		public static void  sortInts(int[] a)
		{
			sortRange(a, 0, a.Length - 1);
		}
		
		// private methods
		private static void  sortRange(com.quavavio.util.Sortable data, int lo0, int hi0, System.Object[] cache)
		{
			int lo = lo0;
			int hi = hi0;
			if (hi0 > lo0)
			{
				cache[0] = data.@get((lo0 + hi0) / 2);
				
				// Example on 3,1,2: the pivot is 1. lo stops at index 0 and hi moves to index 1;
				// they swap to give 1,3,2 and cross with lo 1 and hi 0. Only the range 1..2 is
				// then sorted.
				while (lo <= hi)
				{
					// The lo < hi0 and hi > lo0 guards keep both scans inside the range even when
					// no element stops them.
					while (lo < hi0 && data.compare(data.@get(lo), cache[0]) < 0)
						lo++;
					while (hi > lo0 && data.compare(data.@get(hi), cache[0]) > 0)
						hi--;
					if (lo <= hi)
					{
						swap(data, lo, hi);
						lo++;
						hi--;
					}
				}
				
				// Once the scans cross, lo0..hi holds values not above the pivot and lo..hi0 holds
				// values not below it.
				if (lo0 < hi)
					sortRange(data, lo0, hi, cache);
				if (lo < hi0)
					sortRange(data, lo, hi0, cache);
			}
		}
		
		private static void  swap(com.quavavio.util.Sortable s, int a, int b)
		{
			System.Object temp;
			temp = s.@get(b);
			s.@set(b, s.@get(a));
			s.@set(a, temp);
		}
		
		private static void  sortRange(System.Object[] a, int lo0, int hi0, com.quavavio.util.SortCompare comp)
		{
			int lo = lo0;
			int hi = hi0;
			if (hi0 > lo0)
			{
				System.Object pivotValue = a[(lo0 + hi0) / 2];
				
				while (lo <= hi)
				{
					while (lo < hi0 && comp.compare(a[lo], pivotValue) < 0)
						lo++;
					while (hi > lo0 && comp.compare(a[hi], pivotValue) > 0)
						hi--;
					if (lo <= hi)
					{
						swap(a, lo, hi);
						lo++;
						hi--;
					}
				}
				
				if (lo0 < hi)
					sortRange(a, lo0, hi, comp);
				if (lo < hi0)
					sortRange(a, lo, hi0, comp);
			}
		}
		
		private static void  sortRange(int[] a, int lo0, int hi0)
		{
			int lo = lo0;
			int hi = hi0;
			if (hi0 > lo0)
			{
				int pivotValue = a[(lo0 + hi0) / 2];
				
				while (lo <= hi)
				{
					while (lo < hi0 && a[lo] < pivotValue)
						lo++;
					while (hi > lo0 && a[hi] > pivotValue)
						hi--;
					if (lo <= hi)
					{
						swap(a, lo, hi);
						lo++;
						hi--;
					}
				}
				
				if (lo0 < hi)
					sortRange(a, lo0, hi);
				if (lo < hi0)
					sortRange(a, lo, hi0);
			}
		}
		
		private static void  swap(System.Object[] a, int i, int j)
		{
			System.Object T = a[i];
			a[i] = a[j];
			a[j] = T;
		}
		
		private static void  swap(int[] a, int i, int j)
		{
			int T = a[i];
			a[i] = a[j];
			a[j] = T;
		}
	}
}
