// Stand-in for the `vjslib` runtime's java.util.Hashtable: a synchronized map on System.Collections.Generic.Dictionary.
using System.Collections.Generic;
using System.Text;

namespace java.util
{
	/// <summary>Keys are matched by Equals/GetHashCode. Null keys and values are refused, as in Java.</summary>
	public class Hashtable : Dictionary, java.lang.Cloneable
	{
		private Dictionary<object, object> map;

		public Hashtable() : this(11)
		{
		}

		public Hashtable(int initialCapacity) : this(initialCapacity, 0.75f)
		{
		}

		public Hashtable(int initialCapacity, float loadFactor)
		{
			if (initialCapacity < 0)
				throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
			if (loadFactor <= 0 || float.IsNaN(loadFactor))
				throw new java.lang.IllegalArgumentException("Illegal Load: " + loadFactor);
			map = new Dictionary<object, object>(initialCapacity);
		}

		public override int size()
		{
			lock (this) return map.Count;
		}

		public override bool isEmpty()
		{
			lock (this) return map.Count == 0;
		}

		/// <summary>A walk over the keys as they are when it is made.</summary>
		public override Enumeration keys()
		{
			lock (this)
			{
				object[] k = new object[map.Count];
				map.Keys.CopyTo(k, 0);
				return new ArrayEnumeration(k, k.Length);
			}
		}

		/// <summary>A walk over the values as they are when it is made.</summary>
		public override Enumeration elements()
		{
			lock (this)
			{
				object[] v = new object[map.Count];
				map.Values.CopyTo(v, 0);
				return new ArrayEnumeration(v, v.Length);
			}
		}

		/// <summary>Whether some key maps to value (by Equals).</summary>
		public virtual bool contains(object value)
		{
			if (value == null)
				throw new java.lang.NullPointerException();
			lock (this)
			{
				foreach (object v in map.Values)
					if (value.Equals(v))
						return true;
				return false;
			}
		}

		public virtual bool containsKey(object key)
		{
			if (key == null)
				throw new java.lang.NullPointerException();
			lock (this) return map.ContainsKey(key);
		}

		/// <summary>The value of key, or null.</summary>
		public override object get(object key)
		{
			if (key == null)
				throw new java.lang.NullPointerException();
			lock (this)
			{
				object value;
				return map.TryGetValue(key, out value) ? value : null;
			}
		}

		/// <summary>Maps key to value; the value key had before, or null.</summary>
		public override object put(object key, object value)
		{
			if (key == null || value == null)
				throw new java.lang.NullPointerException();
			lock (this)
			{
				object old;
				map.TryGetValue(key, out old);
				map[key] = value;
				return old;
			}
		}

		/// <summary>Removes key; the value it had, or null.</summary>
		public override object remove(object key)
		{
			if (key == null)
				throw new java.lang.NullPointerException();
			lock (this)
			{
				object old;
				if (!map.TryGetValue(key, out old))
					return null;
				map.Remove(key);
				return old;
			}
		}

		public virtual void clear()
		{
			lock (this) map.Clear();
		}

		/// <summary>A new table with the same keys and values (not copies of them).</summary>
		public virtual object clone()
		{
			lock (this)
			{
				Hashtable t = (Hashtable)base.MemberwiseClone();
				t.map = new Dictionary<object, object>(map);
				return t;
			}
		}

		/// <summary>What code that copies a table through MemberwiseClone gets: clone().</summary>
		public new object MemberwiseClone()
		{
			return clone();
		}

		internal KeyValuePair<object, object>[] entries()
		{
			lock (this)
			{
				KeyValuePair<object, object>[] all = new KeyValuePair<object, object>[map.Count];
				((ICollection<KeyValuePair<object, object>>)map).CopyTo(all, 0);
				return all;
			}
		}

		/// <summary>"{key=value, key=value}".</summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			bool first = true;
			foreach (KeyValuePair<object, object> e in entries())
			{
				if (!first)
					sb.Append(", ");
				first = false;
				sb.Append(e.Key == this ? "(this Map)" : e.Key.ToString()).Append('=')
					.Append(e.Value == this ? "(this Map)" : e.Value.ToString());
			}
			return sb.Append('}').ToString();
		}

		public override bool Equals(object o)
		{
			if (o == this)
				return true;
			Hashtable other = o as Hashtable;
			if (other == null || other.size() != size())
				return false;
			foreach (KeyValuePair<object, object> e in entries())
				if (!e.Value.Equals(other.get(e.Key)))
					return false;
			return true;
		}

		public override int GetHashCode()
		{
			int h = 0;
			foreach (KeyValuePair<object, object> e in entries())
				h = unchecked(h + (e.Key.GetHashCode() ^ e.Value.GetHashCode()));
			return h;
		}
	}
}
