/*
 * Wraps an ArrayList of items behind the Items interface. Items from a java.util.List, a plain
 * array or another Items source are copied in order into one mutable collection that is read by
 * index.
 */
using System.Collections;
using System.Resources;
using System.Runtime.CompilerServices;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model {
	public class ItemCollection : Items {
		private System.Collections.ArrayList m_impl = new System.Collections.ArrayList();
		
		public ItemCollection() {
		}
		
		public ItemCollection(java.util.List items) {
			int n = items.size();
			// Each copying constructor replaces the default list with one presized to the source's
			// count.
			m_impl = new System.Collections.ArrayList(n);
			for (int i = 0; i < n; i++) {
				m_impl.Add(items.get(i));
			}
		}
		
		public ItemCollection(com.quavavio.starteam.Item[] items) {
			int n = items.Length;
			m_impl = new System.Collections.ArrayList(n);
			for (int i = 0; i < n; i++) {
				m_impl.Add(items[i]);
			}
		}
		
		public ItemCollection(com.quavavio.starteam.Items items) {
			int n = items.size();
			m_impl = new System.Collections.ArrayList(n);
			for (int i = 0; i < n; i++) {
				m_impl.Add(items.getAt(i));
			}
		}
		
		public virtual int size() {
			return m_impl.Count;
		}
		
		public virtual com.quavavio.starteam.Item getAt(int index) {
			// A java.util.List source is copied without type checks, so a non-Item element fails
			// here with InvalidCastException.
			return (com.quavavio.starteam.Item) m_impl[index];
		}
		
		public virtual void  setAt(int index, com.quavavio.starteam.Item item) {
			m_impl[index] = item;
		}
		
		public virtual void  add(com.quavavio.starteam.Item item) {
			m_impl.Add(item);
		}
		
		public virtual void  addAll(com.quavavio.starteam.Items list) {
			int n = list.size();
			for (int i = 0; i < n; i++)
				add(list.getAt(i));
		}
		
		public virtual void  clear() {
			m_impl.Clear();
		}
	}
}
