// Stand-in for the `vjslib` runtime's java.util collection interfaces: Iterator, Collection, List, Set and Map.
namespace java.util
{
	public interface Iterator
	{
		bool hasNext();

		object next();

		void remove();
	}

	public interface Collection
	{
		int size();

		bool isEmpty();

		bool contains(object o);

		Iterator iterator();

		object[] toArray();

		object[] toArray(object[] a);

		bool add(object o);

		bool remove(object o);

		bool addAll(Collection c);

		void clear();
	}

	public interface List : Collection
	{
		object get(int index);

		object set(int index, object element);

		void add(int index, object element);

		object remove(int index);

		int indexOf(object o);
	}

	public interface Set : Collection
	{
	}

	public interface Map
	{
		int size();

		bool isEmpty();

		bool containsKey(object key);

		bool containsValue(object value);

		object get(object key);

		object put(object key, object value);

		object remove(object key);

		void putAll(Map t);

		void clear();

		Set keySet();

		Collection values();

		Set entrySet();
	}

	/// <summary>One key and value of a Map, as entrySet hands them out.</summary>
	public interface MapEntry
	{
		object getKey();

		object getValue();

		object setValue(object value);
	}
}
