using System;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>The constraints of an element of the type system.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldConstraintRTInfoList : TBoldMetaElementList, IConstraintCollection
	{
		/// <summary>
		/// The indexer is emitted under the name Items rather than the default Item.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		public TBoldConstraintRTInfo this[int index]
		{
			get { return (TBoldConstraintRTInfo)BaseGetItem(index); }
		}

		/// <summary>
		/// Gives the same element as the typed indexer, seen as an IConstraint.
		/// </summary>
		IConstraint IConstraintCollection.this[int index]
		{
			get { return this[index]; }
		}
	}
}
