using System;
using Eco.DataRepresentation;
using Eco.Services;

namespace Eco.Persistence
{
	/// <summary>
	/// What the object space asks of a persistence store: fetch object contents, find the ids a
	/// condition selects, write a block of changes, map versions to times, and report the changes
	/// other spaces wrote (synchronisation).
	/// </summary>
	public interface IPersistenceMapper
	{
		/// <summary>The contents of the objects; memberIdList names the members wanted (null for the default members).</summary>
		void Fetch(ObjectIdList idList, out Datablock datablock, int[] memberIdList);

		/// <summary>The ids the condition selects; maxResults -1 for all, offset the number of ids to skip.</summary>
		void FetchIDListWithCondition(AbstractCondition condition, out ObjectIdList idList, int maxResults, int offset);

		/// <summary>
		/// Writes the block. New objects get their ids in translationList; version is the version the
		/// write made; result tells whether the precondition (optimistic locking) held.
		/// </summary>
		void Update(Datablock datablock, UpdatePrecondition precondition, out IdTranslationList translationList, out int version, out SyncVersion syncVersion, out UpdateResult result);

		void VersionForTime(DateTime clockTime, out int version);

		void TimeForVersion(int version, out DateTime clockTime);

		bool SupportsSync { get; }

		/// <summary>The changes written since syncVersion, leaving out the writes of excludeList (this space's own).</summary>
		void GetChangesSince(SyncVersion syncVersion, SyncVersion[] excludeList, out DBChangeCollection changes, out SyncVersion lastSyncVersion);

		SyncVersion CurrentSyncVersion { get; }
	}

	/// <summary>Lends persistence mappers to EcoSpaces: one per activation, handed back on deactivation.</summary>
	public interface IPersistencemapperProvider
	{
		IPersistenceMapper GetPersistenceMapper(ITypeSystemService typeSystemService);
		void ReturnPersistenceMapper(IPersistenceMapper persistenceMapper);
	}
}
