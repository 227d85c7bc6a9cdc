using System;
using Eco.DataRepresentation;
using Eco.Persistence;
using Eco.Persistence.Connection;

namespace Eco.Internal.DefaultImpl
{
	/// <summary>
	/// The core's persistence mapper for one model and database, working on a connection it is lent
	/// for each call (PersistenceMapperAdapter lends one from the pool and takes it back).
	/// </summary>
	public interface IPersistenceMapperWithIDatabase
	{
		/// <summary>The contents of the objects; memberIdList names the members wanted (null for the default members).</summary>
		void Fetch(IDatabase database, ObjectIdList idList, out Datablock datablock, int[] memberIdList);

		/// <summary>The ids the condition selects; maxResults -1 for all, offset the number of ids to skip.</summary>
		void FetchIDListWithCondition(IDatabase database, AbstractCondition condition, out ObjectIdList idList, int maxResults, int offset);

		void VersionForTime(IDatabase database, DateTime clockTime, out int version);

		void TimeForVersion(IDatabase database, int version, out DateTime clockTime);

		/// <summary>
		/// Writes the block; syncSink (null when synchronisation is off) records the commit and gives
		/// its syncVersion.
		/// </summary>
		void Update(IDatabase database, Datablock datablock, UpdatePrecondition precondition, out IdTranslationList translationList, out int version, out UpdateResult result, out SyncVersion syncVersion, ISyncSink syncSink);

		/// <summary>Fetch on the databases of a mapping over several (PersistenceMapperMultiDb lends one connection to each).</summary>
		void Fetch(IDatabaseCollection databases, ObjectIdList idList, out Datablock datablock, int[] memberIdList, Eco.Framework.FetchStrategy fetchStrategy);

		void FetchIDListWithCondition(IDatabaseCollection databases, AbstractCondition condition, out ObjectIdList idList, int maxResults, int offset);

		void Update(IDatabaseCollection databases, Datablock datablock, UpdatePrecondition precondition, out IdTranslationList translationList, out int version, out UpdateResult result, out SyncVersion syncVersion, ISyncSink syncSink);
	}
}
