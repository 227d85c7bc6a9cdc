using System;
using System.Collections;
using Eco.Services;

namespace Eco.Handles
{
	/// <summary>
	/// The columns of a handle or of a nesting. StaticContext is the context the column expressions
	/// are written in (the item type of the handle). OnChange fires on every change of the
	/// collection or of a column in it.
	/// </summary>
	public sealed class ColumnCollection : CollectionBase
	{
		private readonly IStaticContext m_StaticContext;

		public event EventHandler OnChange;

		public ColumnCollection(IStaticContext staticContext)
		{
			m_StaticContext = staticContext;
		}

		public IStaticContext StaticContext
		{
			get { return m_StaticContext; }
		}

		internal void Changed()
		{
			if (OnChange != null)
				OnChange(this, EventArgs.Empty);
		}

		public AbstractColumn this[int index]
		{
			get { return (AbstractColumn)List[index]; }
		}

		/// <summary>The column with the name (case-insensitive), or null.</summary>
		public AbstractColumn this[string name]
		{
			get
			{
				for (int i = 0; i < Count; i++)
				{
					if (string.Compare(this[i].Name, name, true) == 0)
						return this[i];
				}
				return null;
			}
		}

		public int Add(AbstractColumn column)
		{
			return List.Add(column);
		}

		public void AddRange(AbstractColumn[] columns)
		{
			foreach (AbstractColumn column in columns)
				Add(column);
		}

		public void Insert(int index, AbstractColumn column)
		{
			List.Insert(index, column);
		}

		public void Remove(AbstractColumn column)
		{
			List.Remove(column);
		}

		public bool Contains(AbstractColumn column)
		{
			return List.Contains(column);
		}

		public int IndexOf(AbstractColumn column)
		{
			return List.IndexOf(column);
		}

		protected override void OnValidate(object value)
		{
			if (!(value is AbstractColumn))
				throw new ArgumentException("value");
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((AbstractColumn)value).SetOwner(this);
			Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((AbstractColumn)value).SetOwner(null);
			Changed();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			((AbstractColumn)oldValue).SetOwner(null);
			((AbstractColumn)newValue).SetOwner(this);
			Changed();
		}

		protected override void OnClearComplete()
		{
			Changed();
		}
	}
}
