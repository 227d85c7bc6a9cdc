// Stand-in for the `vjslib` runtime's java.util.Enumeration.
namespace java.util
{
	public interface Enumeration
	{
		bool hasMoreElements();

		object nextElement();
	}

	/// <summary>Walks a fixed array of elements; what Vector and Hashtable hand out.</summary>
	internal sealed class ArrayEnumeration : Enumeration
	{
		private readonly object[] items;
		private readonly int count;
		private int next;

		internal ArrayEnumeration(object[] items, int count)
		{
			this.items = items;
			this.count = count;
		}

		public bool hasMoreElements()
		{
			return next < count;
		}

		public object nextElement()
		{
			if (next >= count)
				throw new NoSuchElementException();
			return items[next++];
		}
	}
}
