/*
 * Stores tag/value pairs keyed by tag, one value per tag. Index access and enumeration use a list
 * snapshot of the hashtable's values, rebuilt lazily after any change. The hashtable is created on
 * the first set, so an untouched collection such as Empty reports zero items and enumerates
 * nothing.
 */
using System.Collections;

namespace Eco.UmlRt.Impl
{
	public sealed class TaggedValueCollectionImpl : ITaggedValueCollection
	{
		private static readonly ITaggedValueCollection m_Empty = new TaggedValueCollectionImpl();

		public static ITaggedValueCollection Empty
		{
			get
			{
				return m_Empty;
			}
		}

		private sealed class TaggedValueImpl : ITaggedValue
		{
			private string m_Tag;
			private string m_Value;
			public TaggedValueImpl(string tag, string value)
			{
				m_Tag = tag;
				m_Value = value;
			}

			string ITaggedValue.Tag
			{
				get
				{
					return m_Tag;
				}
			}

			string ITaggedValue.Value
			{
				get
				{
					return m_Value;
				}
			}
		}

		private ArrayList m_List;
		private Hashtable m_Hashtable;

		public void SetValue(string tag, string value)
		{
			if (m_Hashtable == null)
				m_Hashtable = new Hashtable();
			ITaggedValue v = new TaggedValueImpl(tag, value);

			m_Hashtable[tag] = v;
			// Clearing the snapshot forces the next index or enumeration to rebuild it; setting an
			// existing tag replaces its entry rather than adding one.
			m_List = null;
		}

		public void Add(string tag, string value)
		{
			SetValue(tag, value);
		}

		public void Remove(string tag)
		{
			if (m_Hashtable != null)
				m_Hashtable.Remove(tag);
			m_List = null;
		}

		public ITaggedValue GetItemByTag(string tag)
		{
			if (m_Hashtable != null)
				return (ITaggedValue) m_Hashtable[tag];
			return null;
		}

		public ITaggedValue this[int index]
		{
			get
			{
				// Order follows the hashtable, not insertion, and this path requires at least one
				// prior SetValue so the hashtable exists.
				if (m_List == null)
					m_List = new ArrayList(m_Hashtable.Values);
				return m_List[index] as ITaggedValue;
			}
		}

		/// <summary>Enumerates the tagged values in the same order as the indexer.</summary>
		public IEnumerator GetEnumerator()
		{
			if (m_Hashtable == null)
				return new ArrayList().GetEnumerator();
			if (m_List == null)
				m_List = new ArrayList(m_Hashtable.Values);
			return m_List.GetEnumerator();
		}

		public int Count
		{
			get
			{
				if (m_Hashtable != null)
					return m_Hashtable.Count;
				return 0;
			}
		}
	}
}
