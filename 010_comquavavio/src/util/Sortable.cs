/*
 * An indexed, changeable collection with its own comparison, so that QuickSort can sort it in
 * place.
 */
using System;
using com.quavavio.util;
namespace com.quavavio.util
{
	
	public interface Sortable
	{
		void  @set(int i, System.Object value);
		System.Object @get(int i);
		int size();
		int compare(System.Object a, System.Object b);
	}
}
