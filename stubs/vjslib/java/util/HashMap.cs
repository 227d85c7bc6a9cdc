// Stand-in for the `vjslib` runtime's java.util.HashMap and HashSet: unsynchronized hash collections that take null keys and values.
using System.Collections.Generic;
using System.Text;

namespace java.util
{
	public class HashMap : Map, java.lang.Cloneable
	{
		// Null keys are kept under this marker, as Dictionary takes no null key.
		private static readonly object nullKey = new object();

		private Dictionary<object, object> map;
		private int modCount;

		public HashMap()
		{
			map = new Dictionary<object, object>();
		}

		public HashMap(int initialCapacity)
		{
			if (initialCapacity < 0)
				throw new java.lang.IllegalArgumentException("Illegal initial capacity: " + initialCapacity);
			map = new Dictionary<object, object>(initialCapacity);
		}

		private static object wrap(object key)
		{
			return key ?? nullKey;
		}

		private static object unwrap(object key)
		{
			return key == nullKey ? null : key;
		}

		public virtual int size() { return map.Count; }

		public virtual bool isEmpty() { return map.Count == 0; }

		public virtual bool containsKey(object key) { return map.ContainsKey(wrap(key)); }

		public virtual bool containsValue(object value)
		{
			foreach (object v in map.Values)
				if (value == null ? v == null : value.Equals(v))
					return true;
			return false;
		}

		/// <summary>The value of key, or null.</summary>
		public virtual object get(object key)
		{
			object value;
			return map.TryGetValue(wrap(key), out value) ? value : null;
		}

		/// <summary>Maps key to value; the value key had before, or null.</summary>
		public virtual object put(object key, object value)
		{
			object old;
			map.TryGetValue(wrap(key), out old);
			if (!map.ContainsKey(wrap(key)))
				modCount++;
			map[wrap(key)] = value;
			return old;
		}

		public virtual void clear()
		{
			modCount++;
			map.Clear();
		}

		/// <summary>The keys; removing through it removes from the map.</summary>
		public virtual Set keySet()
		{
			return new View(this, 0);
		}

		public virtual Collection values()
		{
			return new View(this, 1);
		}

		public override bool Equals(object o)
		{
			if (o == this)
				return true;
			Map other = o as Map;
			if (other == null || other.size() != size())
				return false;
			foreach (KeyValuePair<object, object> e in map)
			{
				object k = unwrap(e.Key);
				if (!other.containsKey(k))
					return false;
				object v = other.get(k);
				if (e.Value == null ? v != null : !e.Value.Equals(v))
					return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int h = 0;
			foreach (KeyValuePair<object, object> e in map)
			{
				object k = unwrap(e.Key);
				h = unchecked(h + ((k == null ? 0 : k.GetHashCode()) ^ (e.Value == null ? 0 : e.Value.GetHashCode())));
			}
			return h;
		}

		/// <summary>"{key=value, key=value}".</summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			bool first = true;
			foreach (KeyValuePair<object, object> e in map)
			{
				if (!first)
					sb.Append(", ");
				first = false;
				object k = unwrap(e.Key);
				sb.Append(k == this ? "(this Map)" : (k == null ? "null" : k.ToString())).Append('=')
					.Append(e.Value == this ? "(this Map)" : (e.Value == null ? "null" : e.Value.ToString()));
			}
			return sb.Append('}').ToString();
		}

		private sealed class Entry : MapEntry
		{
			private readonly HashMap owner;
			private readonly object key;
			private object value;

			internal Entry(HashMap owner, object key, object value)
			{
				this.owner = owner;
				this.key = key;
				this.value = value;
			}

			public object getKey() { return key; }

			public object getValue() { return value; }

			public override bool Equals(object o)
			{
				MapEntry e = o as MapEntry;
				return e != null && (key == null ? e.getKey() == null : key.Equals(e.getKey()))
					&& (value == null ? e.getValue() == null : value.Equals(e.getValue()));
			}

			public override int GetHashCode()
			{
				return (key == null ? 0 : key.GetHashCode()) ^ (value == null ? 0 : value.GetHashCode());
			}

			public override string ToString()
			{
				return key + "=" + value;
			}
		}

		/// <summary>The keys (0), values (1) or entries (2) of the map, read through to it.</summary>
		private sealed class View : Set
		{
			private readonly HashMap owner;
			private readonly int kind;

			internal View(HashMap owner, int kind)
			{
				this.owner = owner;
				this.kind = kind;
			}

			private object[] snapshot()
			{
				object[] result = new object[owner.map.Count];
				int i = 0;
				foreach (KeyValuePair<object, object> e in owner.map)
				{
					object k = unwrap(e.Key);
					result[i++] = kind == 0 ? k : kind == 1 ? e.Value : new Entry(owner, k, e.Value);
				}
				return result;
			}

			public int size() { return owner.map.Count; }

			public bool isEmpty() { return owner.map.Count == 0; }

			public bool contains(object o)
			{
				if (kind == 0)
					return owner.containsKey(o);
				if (kind == 1)
					return owner.containsValue(o);
				MapEntry e = o as MapEntry;
				return e != null && owner.containsKey(e.getKey()) && global::System.Object.Equals(owner.get(e.getKey()), e.getValue());
			}

			public Iterator iterator()
			{
				return new ViewIterator(this, snapshot());
			}

			public object[] toArray()
			{
				return snapshot();
			}

			public bool add(object o)
			{
				throw new java.lang.UnsupportedOperationException();
			}

			public override string ToString()
			{
				return CollectionText.of(snapshot(), this);
			}
		}

		private sealed class ViewIterator : Iterator
		{
			private readonly View view;
			private readonly object[] items;
			private int cursor;
			private int lastRet = -1;
			private readonly int expectedModCount;

			internal ViewIterator(View view, object[] items)
			{
				this.view = view;
				this.items = items;
				expectedModCount = -1;
			}

			public bool hasNext()
			{
				return cursor < items.Length;
			}

			public object next()
			{
				if (cursor >= items.Length)
					throw new NoSuchElementException();
				lastRet = cursor;
				return items[cursor++];
			}
		}
	}

	public class HashSet : Set, java.lang.Cloneable
	{
		private HashMap map;

		public HashSet()
		{
			map = new HashMap();
		}

		public virtual int size() { return map.size(); }

		public virtual bool isEmpty() { return map.isEmpty(); }

		public virtual bool contains(object o) { return map.containsKey(o); }

		public virtual Iterator iterator() { return map.keySet().iterator(); }

		public virtual object[] toArray() { return map.keySet().toArray(); }

		/// <summary>Adds o; false if it was already there.</summary>
		public virtual bool add(object o)
		{
			if (map.containsKey(o))
				return false;
			map.put(o, global::System.Boolean.TrueString);
			return true;
		}

		public override bool Equals(object o)
		{
			Set other = o as Set;
			if (other == null || other.size() != size())
				return false;
			foreach (object e in other.toArray())
				if (!contains(e))
					return false;
			return true;
		}

		public override int GetHashCode()
		{
			int h = 0;
			foreach (object e in toArray())
				h = unchecked(h + (e == null ? 0 : e.GetHashCode()));
			return h;
		}

		public override string ToString()
		{
			return CollectionText.of(toArray(), this);
		}
	}
}
