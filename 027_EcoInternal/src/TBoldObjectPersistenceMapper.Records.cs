using Eco.DataRepresentation;

namespace Eco.Internal
{
	/// <summary>The members a fetch reads: those of the default fetch and those fetched one by one.</summary>
	internal struct MemberFetchLists
	{
		public int[] MemberIdList;
		public TBoldMemberPersistenceMapperList DefaultFetchMemberList;
		public TBoldMemberPersistenceMapperList CustomFetchMemberList;
	}

	/// <summary>The mappers of the subclasses whose rows an extent query also finds.</summary>
	internal struct ExtendingMappersCollector
	{
		public TBoldObjectPersistenceMapperList ExtendingMappers;
	}

	/// <summary>What the inserts of new objects work with.</summary>
	internal struct CreateContext
	{
		public IdTranslationList TranslationList;
		public Datablock ValueSpace;
		public TDatabaseCollection Databases;
	}
}
