using System;
using System.Collections;

namespace Eco.Handles
{
	/// <summary>The nestings of a handle. OnChange fires on every change of a nesting or of the collection.</summary>
	public sealed class NestingCollection : CollectionBase
	{
		private readonly ElementHandle m_Owner;

		public event EventHandler OnChange;

		public NestingCollection(ElementHandle owner)
		{
			m_Owner = owner;
		}

		public ElementHandle Owner
		{
			get { return m_Owner; }
		}

		internal void Changed()
		{
			if (OnChange != null)
				OnChange(this, EventArgs.Empty);
		}

		public Nesting this[int index]
		{
			get { return (Nesting)List[index]; }
		}

		/// <summary>The nesting with the name (case-insensitive), or null.</summary>
		public Nesting this[string name]
		{
			get
			{
				// A null or empty name matches nothing, not even a nesting whose Name is empty.
				if (name == null || name.Length == 0)
					return null;
				for (int i = 0; i < Count; i++)
				{
					// The first match wins, so of two names that differ only in case, the later
					// nesting is never found by name.
					if (string.Compare(this[i].Name, name, true) == 0)
						return this[i];
				}
				return null;
			}
		}

		public int Add(Nesting nesting)
		{
			return List.Add(nesting);
		}

		public void AddRange(Nesting[] nestings)
		{
			foreach (Nesting nesting in nestings)
				Add(nesting);
		}

		public void Remove(Nesting nesting)
		{
			List.Remove(nesting);
		}

		public bool Contains(Nesting nesting)
		{
			return List.Contains(nesting);
		}

		public int IndexOf(Nesting nesting)
		{
			return List.IndexOf(nesting);
		}

		protected override void OnValidate(object value)
		{
			// Only Nesting instances are stored, so the casts in the indexer and the hooks below
			// cannot fail.
			if (!(value is Nesting))
				throw new ArgumentException("value");
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((Nesting)value).SetOwner(this);
			Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((Nesting)value).SetOwner(null);
			Changed();
		}

		/// <summary>
		/// The replaced nesting is detached, so its later edits no longer raise OnChange here.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			((Nesting)oldValue).SetOwner(null);
			((Nesting)newValue).SetOwner(this);
			Changed();
		}

		protected override void OnClearComplete()
		{
			Changed();
		}
	}
}
