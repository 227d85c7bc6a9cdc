using System;
using System.Collections;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>An enumeration attribute type: its literals in order, each with its integer value.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldEnumTypeInfo : TBoldAttributeTypeInfo, IEnumerationType
	{
		/// <summary>
		/// Literals keep the order in which AddLiteral was called.
		/// </summary>
		private LiteralList literals = new LiteralList();

		public TBoldEnumTypeInfo(string ExpressionName, Type BoxedContentType, TBoldSystemTypeInfo SystemTypeInfo, object DefaultContent)
			: base(ExpressionName, BoxedContentType, SystemTypeInfo, DefaultContent)
		{
		}

		public override ClassifierType ClassifierType
		{
			get { return ClassifierType.Enumeration; }
		}

		public IEnumerationLiteralCollection Literals
		{
			get { return literals; }
		}

		/// <summary>
		/// Names are not checked for duplicates; with duplicates, LiteralByName finds the first.
		/// </summary>
		protected void AddLiteral(string Name, int IntegerValue)
		{
			literals.Add(new EnumerationLiteral(Name, IntegerValue));
		}

		/// <summary>The literal of a name, or null.</summary>
		public IEnumerationLiteral LiteralByName(string Name)
		{
			// A linear search comparing names with ==, which is ordinal and case-sensitive.
			foreach (IEnumerationLiteral literal in literals)
				if (literal.Name == Name)
					return literal;
			return null;
		}

		/// <summary>One literal of an enumeration.</summary>
		public class EnumerationLiteral : TModelElementImpl, IEnumerationLiteral, IEcoEnumerationLiteral
		{
			private int integerValue;

			public EnumerationLiteral(string Name, int IntegerValue)
				: base(Name)
			{
				integerValue = IntegerValue;
			}

			public IEcoEnumerationLiteral EcoEnumerationLiteral
			{
				// The literal serves as its own Eco view.
				get { return this; }
			}

			public int IntegerValue
			{
				get { return integerValue; }
			}
		}

		/// <summary>The literals of an enumeration, in order.</summary>
		public class LiteralList : IEnumerationLiteralCollection
		{
			private ArrayList items = new ArrayList();

			public void Add(IEnumerationLiteral literal)
			{
				items.Add(literal);
			}

			public int Count
			{
				get { return items.Count; }
			}

			public IEnumerationLiteral this[int index]
			{
				// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the
				// ArrayList.
				get { return (IEnumerationLiteral)items[index]; }
			}

			public IEnumerator GetEnumerator()
			{
				return items.GetEnumerator();
			}
		}
	}
}
