namespace Elrevia.Eco.Persistence
{
	using System;
	using System.Collections;
	using System.Threading;
	using Elrevia.Eco.Globalization;
	using Elrevia.Eco.Internal.DefaultImpl;
	using Elrevia.Eco.UmlRt;
	using Elrevia.Eco.DataRepresentation;

	/// <summary>
	///     Implementation of ISyncSink interface used in Persistence mappers which
	///     support data synchronization
	/// </summary>
	public class SyncHandler : ISyncSink
	{
		//Fileds
		/// <summary>
		///     Queue of commit blocks that are submited but not yet transfered in
		///     history list
		/// </summary>
		private Queue m_syncSubmitQueue = null;

		/// <summary>
		///     List of all commit blocks that are not released locking SyncHandler.
		///     When submited block comes from submit queue it is trasfered in this queue.
		/// </summary>
		private ArrayList m_syncHistoryQueue = null;

		/// <summary>
		///     Flag determining if SyncHandler is active.
		/// </summary>
		private bool m_isActive = false;

		/// <summary>
		///     Sync list is identified by Guid value. If any part of system works
		///     with differend list, it must register all objects.
		/// </summary>
		private Guid m_syncListIdGuid;
		
		/// <summary>
		///     When list is exchanged number of first commit block that need to be
		///     stored is remembered.  
		/// </summary>
		private int m_syncListFirstId;
		
		/// <summary>
		///     Used to correctly evaluate current sync version
		/// </summary>
		private int m_syncNextId;

		/// <summary>
		///     Boudary of history buffer. When history buffer is longer then boudary + 100
		///     first 100 member are removed.
		/// </summary>
		private int m_historyLength = 10000;

		//Properties

		/// <summary>
		///     Enables or disables SyncHandler. For more information about sync mechanism
		///     see documentation to persistence mappers.
		/// </summary>
		/// <value>True if syn is being carried out.</value>
		public bool Active
		{
			get
			{
				return m_isActive;
			}
			set
			{
				m_isActive = value;
				if (value)
				{
					m_syncSubmitQueue = new Queue();
					m_syncHistoryQueue = new ArrayList();
					// Each activation starts a new list with a fresh Guid, so versions handed out
					// earlier no longer match and force a full change set.
					m_syncListIdGuid = Guid.NewGuid();
					// Versions start at 1: the first block submitted gets number 1 and is stored
					// at history index 0.
					m_syncListFirstId = 1;
					m_syncNextId = 0;
				}
				else
				{
					// Deactivating drops all history; SyncRoot and Synchronize need an active
					// handler.
					m_syncSubmitQueue = null;
					m_syncHistoryQueue = null;
				}
			}
		}

		/// <summary>
		///     Sync operation enumerates the list of commited transaction from the
		///     time last sync was carried out. That enumeration is performed from
		///     the first commited transaction to the end of a list. If that list
		///     is too long time of transaction carried out can be significant. 
		/// </summary>
		/// <remarks>
		/// Boundary of history buffer. When history buffer is longer then
		/// boudary + 100 first 100 member are removed.
		/// The default HistoryLength value is 10000.
		/// </remarks>
		/// <value>
		/// Maximum number of transaction history is maintained.
		/// </value>
		public int HistoryLength
		{
			get
			{
				return m_historyLength;
			}
			set
			{
				m_historyLength = value;
			}
		}


		/// <summary>
		///     Synchronizes elements from queue to history list.
		/// </summary>
		private void Synchronize()
		{
			lock(m_syncSubmitQueue.SyncRoot)
			{
				while (m_syncSubmitQueue.Count > 0)
				{
					// Blocks move in submit order and m_syncNextId counts them, so version i sits
					// at history index i - m_syncListFirstId.
					m_syncHistoryQueue.Add(m_syncSubmitQueue.Dequeue());
					m_syncNextId++;
				}
			}
		}


		/// <summary>
		///     Object used to lock sink.
		/// </summary>
		object ISyncSink.SyncRoot
		{
			get
			{
				return m_syncSubmitQueue.SyncRoot;
			}
		}

		/// <summary>
		///     Submits block into sync sink.
		/// </summary>
		/// <param name="block">Data block to submit.</param>
		/// <returns>Sync version of submited block or SyncVersion.none</returns>
		SyncVersion ISyncSink.submit(CommitBlock block)
		{
			if (Active)
			{
				m_syncSubmitQueue.Enqueue(block);
				// The version is the number of blocks already moved plus this block's position in
				// the queue. Example: 5 moved and 2 queued gives 7, the number Synchronize later
				// assigns to it.
				return new SyncVersion(m_syncNextId + m_syncSubmitQueue.Count, m_syncListIdGuid);
			}
			else
				return SyncVersion.None;
		}

		/// <summary>
		///     Marks objects embeded in the object which was changed by this change
		///     as changed.
		/// </summary>
		/// <param name="op">Operation in which change is packed.</param>
		/// <param name="oc">Changed object.</param>
		private void ExtractChangesForEmbededObjects(
			DBChangeCollection op, 
			ObjectContents oc,
			IEcoTypeSystem ts)
		{
			IClass ic = ts.AllClasses[oc.ObjectId.ClassId] as IClass;
			for(int mi = 0; mi < oc.MemberCount; mi++)
			{
				IStructuralFeature sf = ic.EcoClass.AllStructuralFeatures[mi];
				if (sf.FeatureType == FeatureType.OneEnd && 
					sf.EcoStructuralFeature.IsStoredInObject)
				{
					// Each single end stored here changes the opposite end of the object it points
					// to, so that member is marked changed on the target.
					SingleAssociationEnd ase = oc.GetMember(mi) as SingleAssociationEnd;
					if (ase != null)
					{
						ObjectId embededId = ase.Id as ObjectId;
						if (embededId != null)
						{
							IAssociationEnd end = (IAssociationEnd)sf;
							int oppIndex = 
								end.OppositeEnd.EcoAssociationEnd.IndexInAllStructuralFeatures;
							DBChange dbc = op[embededId];
							dbc.MemberChanged(oppIndex);
						}
					}
				}
			}
		}

		/// <summary>
		///      Returns the current sync version.
		/// </summary>
		internal SyncVersion CurrentSyncVersion()
		{
			if (!Active)
				throw new System.InvalidOperationException(
					ResManager.GetString(this, "sSyncNotActive"));

			lock(this)
			{
				Synchronize();
				return new SyncVersion(m_syncNextId, m_syncListIdGuid);
			}
		}

		/// <summary>
		///     Returns true if the list holds a sync version with the given number.
		/// </summary>
		private static bool ContainsVersion(SyncVersion [] list, int version)
		{
			// Only the version number is compared; Guids are checked separately by the caller.
			foreach(SyncVersion sv in list)
			{
				if (sv.Version == version)
					return true;
			}
			return false;
		}


		/// <summary>
		///     Retrieves changes done since version operation of last sync 
		///     carried out. That object is needed by ISyncHandle obtained from 
		///     Persistence mapper. It uses this method to gather all changes 
		///     done in eco system since that last ISyncHandle.SyncHandle method call.
		/// </summary>
		/// <param name="syncVersion">
		/// Changes done after operation with this version are retrieved.
		/// </param>
		/// <param name="excludeList">
		/// Changes done by operation in this list are not collected.
		/// </param>
		/// <param name="lastVersion"></param>
		/// <param name="ts">Type system to be used.</param>
		internal DBChangeCollection SyncHandle(
			SyncVersion syncVersion,
			SyncVersion [] excludeList,
			out SyncVersion lastVersion,
			IEcoTypeSystem ts)
		{
			if (!Active)
				throw new System.InvalidOperationException(
					ResManager.GetString(this, "sSyncNotActive"));

			//Commit blocks whose changes are collected
			ArrayList authorCommits = new ArrayList();

			//Variable used to make merging with history faster
			DBChangeCollection curChanges = new DBChangeCollection();
			// A version from another list cannot be matched against this history, so everything is
			// reported as changed.
			if (!(syncVersion.Guid.Equals(m_syncListIdGuid)))
			{
				curChanges.All = true;
			}
			foreach(SyncVersion sv in excludeList)
			{
				// An exclusion from another list cannot be matched either, so everything is
				// reported as changed.
				if (!sv.Guid.Equals(m_syncListIdGuid))
				{
					curChanges.All = true;
				}
			}


			try
			{
				Monitor.Enter(this);
				
				Synchronize();

				lastVersion = new SyncVersion(m_syncNextId, m_syncListIdGuid);
				// The needed versions were already pruned. Example: with first id 101, a caller at
				// 99 would need 100, which is gone.
				if (syncVersion.Version + 1 < m_syncListFirstId)
				{
					curChanges.All = true;
				}

				// A caller already at or beyond the current version gets an empty change set.
				if (curChanges.All || syncVersion.Version >= m_syncNextId)
				{
					return curChanges;
				}
				else
				{
					//Go trough versions since last sync was performed
					for(int i = syncVersion.Version + 1; i <= m_syncNextId; i++)
					{
						//If change was not made by ecosystem
						if (excludeList != null && 
                            !ContainsVersion(excludeList, i))
						{
							//Both lists that contain operations must be keept in sync
							authorCommits.Add(m_syncHistoryQueue[i - m_syncListFirstId]);
						}
					}

					// If the history length is exceeded:
                    // remove the first 100 elements
					if (m_syncHistoryQueue.Count > m_historyLength + 100)
					{
						// Pruning happens after collecting, and the first id moves by the same
						// 100, so the version-to-index mapping stays valid.
						m_syncHistoryQueue.RemoveRange(0, 100);
						m_syncListFirstId += 100;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}

			//Go trough all unreleased commit blocks and collect changes
			foreach(CommitBlock op in authorCommits)
			{
				// Changed objects
				foreach(ObjectContents oc in op.Changes)
				{
					// Changes are gathered outside the lock from the local list, so submits are
					// not blocked while this runs.
					DBChange dbc = curChanges[oc.ObjectId];
					if (oc.ExistenceState == ExistenceState.Created)		//Created
					{
						dbc.ObjectCreated();
					}
					else if (oc.ExistenceState == ExistenceState.Deleted)	//Deleted
					{
						dbc.ObjectDeleted();
					}
					else													//Changed
					{
						// Objects that are neither created nor deleted are reported as having
						// changed embedded members.
						dbc.EmbeddedMembersChanged = true;
					}
					ExtractChangesForEmbededObjects(curChanges, oc, ts);
				}

				// It's about the old values:
				foreach (ObjectContents oc in op.OldValues)
				{
					// Old values mark the former link targets, so objects that lost a link are
					// reported as well.
					ExtractChangesForEmbededObjects(curChanges, oc, ts);
				}
			}

			return curChanges;
		}
	}
}
