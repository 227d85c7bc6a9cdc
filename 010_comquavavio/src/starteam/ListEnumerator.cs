/*
 * Walks an ItemList by index, with m_nCount as the next position to return. nextElement checks the
 * size and fetches the item while holding the list's lock, then advances.
 */
using com.ms.vjsharp.lang;
namespace com.quavavio.starteam
{
    internal sealed class ListEnumerator : java.util.Enumeration 
    {
        internal ItemList m_List;
        internal int m_nCount;
        
        internal ListEnumerator(ItemList l)
        {
            m_List = l;
            m_nCount = 0;
        }
        
        public bool hasMoreElements()
        {
            return m_nCount < m_List.size() ? true : false;
        }
        
		public object nextElement()
		{
			lock (m_List)
			{
				if (m_nCount < m_List.size())
				{
					Item item = null;
					// Fetches index m_nCount and then advances it: with m_nCount at 0, item 0 is
					// returned and m_nCount becomes 1.
					item = m_List.getAt((m_nCount = (m_nCount) + 1) - 1);
					return item;
				}
			}
			// Calling past the end throws NoSuchElementException.
			throw new java.util.NoSuchElementException("ItemList.nextElement()");
		}

        protected internal object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
