/*
 * Orders two strings with compareTo for QuickSort.sortStrings; both arguments are cast to string.
 */
using System;
using com.quavavio.util;
namespace com.quavavio.util
{
	
	internal class StringCompare:SortCompare
	{
		public int compare(System.Object a, System.Object b)
		{
			return com.ms.vjsharp.lang.StringImpl.compareTo((System.String)a, (System.String) b);
		}
	}
}
