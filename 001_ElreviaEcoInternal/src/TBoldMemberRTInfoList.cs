using System;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>The members of a class (attributes and association ends), in their index order.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldMemberRTInfoList : TBoldMetaElementList, IStructuralFeatureCollection
	{
		/// <summary>
		/// IndexerName makes the indexer appear as Items rather than Item.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		public TBoldMemberRTInfo this[int index]
		{
			get { return (TBoldMemberRTInfo)BaseGetItem(index); }
		}

		IStructuralFeature IStructuralFeatureCollection.this[int index]
		{
			get { return this[index]; }
		}

		public IStructuralFeature GetItemByName(string name)
		{
			// Looks up by expression name. A missing name gives null, and so does a found element
			// that is not a TBoldMemberRTInfo.
			return BaseGetItemByExpressionName(name) as TBoldMemberRTInfo;
		}

		public TBoldMemberRTInfo get_ItemsByExpressionName(string ExpressionName)
		{
			return BaseGetItemByExpressionName(ExpressionName) as TBoldMemberRTInfo;
		}
	}
}
