/*
 * Walks an Items collection by index. The index starts at -1, MoveNext advances it up to size()-1,
 * and Current reads getAt. The last index is fixed at construction. An empty collection gives a
 * last index of -1, so the first MoveNext returns false.
 */
using System;
using System.Collections;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	public class ItemsEnumerator : IEnumerator
	{
		private Items m_items;
		private int m_index;
		private int m_lastIndex;

		public ItemsEnumerator(Items items)
		{
			this.m_items = null;
			this.m_index = -1;
			this.m_lastIndex = 0;

			this.m_items = items;
			this.m_lastIndex = items.size() - 1;

		}

		public virtual void Reset()
		{
			this.m_index = -1;
		}

		public virtual Boolean MoveNext()
		{
			if (this.m_index >= this.m_lastIndex)
				return false;

			this.m_index = this.m_index + 1;
			return true;
		}

		public virtual Object Current
		{
			get { return this.m_items.getAt(this.m_index); }
		}
	}
}
