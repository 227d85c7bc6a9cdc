// Stand-in for the `vjslib` runtime's java.util collection interfaces: Iterator, Collection, List, Set and Map.
namespace java.util
{
	public interface Iterator
	{
		bool hasNext();

		object next();
	}

	public interface Collection
	{
		int size();

		bool isEmpty();

		bool contains(object o);

		Iterator iterator();

		object[] toArray();

		bool add(object o);
	}

	public interface List : Collection
	{
		object get(int index);

		object set(int index, object element);

		void add(int index, object element);
	}

	public interface Set : Collection
	{
	}

	public interface Map
	{
		int size();

		bool isEmpty();

		bool containsKey(object key);

		object get(object key);

		Collection values();
	}

	/// <summary>One key and value of a Map, as entrySet hands them out.</summary>
	public interface MapEntry
	{
		object getKey();

		object getValue();
	}
}
