using System;
using System.Collections;
using System.Collections.Specialized;

namespace Eco.Persistence.ORMapping
{
	/// <summary>A part of an object-relational mapping that is known by its name.</summary>
	public abstract class NamedDefinition
	{
		private string m_Name = "";

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value ?? ""; }
		}

		public override string ToString()
		{
			return m_Name;
		}
	}

	/// <summary>
	/// A list of named definitions in the order they were added, found by position or by name
	/// (names compare without case, as the database does).
	/// </summary>
	public class NamedDefinitionCollection<T> : Eco.Collections.CollectionBase where T : NamedDefinition
	{
		public T this[int index]
		{
			get { return (T)InnerList[index]; }
		}

		/// <summary>The definition of that name, or null.</summary>
		public T this[string name]
		{
			get { return FindByName(name); }
		}

		public T FindByName(string name)
		{
			if (name == null)
				return null;
			foreach (T item in InnerList)
				if (string.Compare(item.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
					return item;
			return null;
		}

		/// <summary>The first definition, or null when there is none.</summary>
		public T Any
		{
			get { return Count > 0 ? this[0] : null; }
		}

		public int Add(T item)
		{
			return InnerList.Add(item);
		}

		public void AddRange(IEnumerable items)
		{
			foreach (T item in items)
				InnerList.Add(item);
		}

		public bool Contains(T item)
		{
			return InnerList.Contains(item);
		}

		public bool Contains(string name)
		{
			return FindByName(name) != null;
		}

		public int IndexOf(T item)
		{
			return InnerList.IndexOf(item);
		}

		public void Remove(T item)
		{
			InnerList.Remove(item);
		}

		public StringCollection Names
		{
			get
			{
				StringCollection result = new StringCollection();
				foreach (T item in InnerList)
					result.Add(item.Name);
				return result;
			}
		}
	}

	/// <summary>How a column name is written in SQL: alone, or after its table's name.</summary>
	public enum AliasMode
	{
		NotAliased,
		amRead,
		amWithAlias
	}
}
