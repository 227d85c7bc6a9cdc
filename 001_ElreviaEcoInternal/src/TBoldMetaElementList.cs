using System;
using System.Collections;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// A list of elements of the type system, in the order they were added, also looked up by
	/// expression name (the first element of a name wins; a name that matches none exactly is
	/// matched ignoring case).
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldMetaElementList : IEnumerable
	{
		private ArrayList items = new ArrayList();
		private Hashtable byName = new Hashtable(StringComparer.Ordinal);
		private Hashtable byNameIgnoringCase = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public int Count
		{
			get { return items.Count; }
		}

		public void Add(TModelElementImpl Element)
		{
			items.Add(Element);
			if (Element != null && !byName.ContainsKey(Element.ExpressionName))
				byName[Element.ExpressionName] = Element;
			if (Element != null && !byNameIgnoringCase.ContainsKey(Element.ExpressionName))
				byNameIgnoringCase[Element.ExpressionName] = Element;
		}

		public int IndexOf(TModelElementImpl Element)
		{
			return items.IndexOf(Element);
		}

		public bool Includes(TModelElementImpl Element)
		{
			return items.Contains(Element);
		}

		protected internal object BaseGetItem(int Index)
		{
			return items[Index];
		}

		protected internal object BaseGetItemByExpressionName(string ExpressionName)
		{
			return ExpressionName == null ? null : byName[ExpressionName] ?? byNameIgnoringCase[ExpressionName];
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
