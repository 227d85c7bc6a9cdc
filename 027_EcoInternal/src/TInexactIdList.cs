/*
 * Set of TInexactId values, each stored in the Hashtable under itself as key, so an id equal to
 * one already present is dropped. It remembers the first id added so Any can return it cheaply.
 * The contents can be copied to a new list, to an ObjectIdList, to an ObjectIdCollection of inner
 * ids, or to a comma-separated string of keys.
 */
namespace Eco.Internal
{
	using System.Collections;
	using System;
	using System.ComponentModel;
	using System.Text;
	using Elrevia.Delphi;
	using Eco.Internal.Units;
	using Eco.DataRepresentation;
	
	[TUnitName("Eco.Internal.BoldPMappers")]
	public class TInexactIdList : Hashtable
	{
		/// <summary>
		/// Set by the first Add on an empty list; Hashtable Remove and Clear do not reset it.
		/// </summary>
		private TInexactId fFirstId;

		[System.ComponentModel.Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				return Count == 0;
			}
		}

		public TInexactIdList()
		{
			fFirstId = null;
		}
		
		public void Add(TInexactId id)
		{
			if (fFirstId == null) fFirstId = id;
			// Resolves to Hashtable.Add(key, value); the ContainsKey check prevents the
			// duplicate-key exception Hashtable would throw.
			if (!this.ContainsKey(id)) Add(id, id);
		}

		public TInexactIdList Clone()
		{
			TInexactIdList result;
			TInexactId ItemOuter;
			System.Collections.IEnumerator enumerator;
			// The copy shares the same TInexactId instances, and its Any is the first id met in
			// hashtable order, which may differ from this list's Any.
			result = new TInexactIdList();
			enumerator = Values.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ItemOuter = enumerator.Current as TInexactId;
					result.Add(ItemOuter);
				}
			}
			finally
			{
				if (enumerator is IDisposable) ((IDisposable) enumerator).Dispose();
				enumerator = null;
			}
			return result;
		}

		public ObjectIdList CloneToIdList()
		{
			ObjectIdList result;
			TInexactId ItemOuter;
			System.Collections.IEnumerator enumerator;
			result = new ObjectIdList();
			enumerator = Values.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ItemOuter = enumerator.Current as TInexactId;
					result.Add(ItemOuter.InnerId);
				}
			}
			finally
			{
				if (enumerator is IDisposable) ((IDisposable) enumerator).Dispose();
				enumerator = null;
			}
			return result;
		}

		public ObjectIdCollection CloneToIdCollection()
		{
			ObjectIdCollection result;
			TInexactId ItemOuter;
			System.Collections.IEnumerator enumerator;
			result = new ObjectIdCollection();
			enumerator = Values.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ItemOuter = enumerator.Current as TInexactId;
					result.Add(ItemOuter.InnerId);
				}
			}
			finally
			{
				if (enumerator is IDisposable) ((IDisposable) enumerator).Dispose();
				enumerator = null;
			}
			return result;
		}

		public TInexactId Any()
		{
			return fFirstId;
		}

		public TInexactId FindId(TInexactId Id)
		{
			TInexactId result;
			// Looks up by TInexactId equality and returns the stored instance, whose class id may
			// differ from the probe's; returns null when no match exists.
			result = (TInexactId) base[Id];
			return result;
		}

		public string CommaSeparatedIdList()
		{
			string result;
			StringBuilder s;
			TInexactId ItemOuter;
			System.Collections.IEnumerator enumerator;
			s = new StringBuilder();
			enumerator = Values.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ItemOuter = enumerator.Current as TInexactId;
					// Example: keys 5 and 9 produce "5, 9", in hashtable order; an empty list
					// gives an empty string.
					if (s.Length > 0) s.Append(", ");
					s.Append(ItemOuter.InnerId.Key);
				}
			}
			finally
			{
				if (enumerator is IDisposable) ((IDisposable) enumerator).Dispose();
				enumerator = null;
			}
			result = s.ToString();
			return result;
		}
	}
}
