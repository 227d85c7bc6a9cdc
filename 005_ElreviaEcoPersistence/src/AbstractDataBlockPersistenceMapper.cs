namespace Eco.Persistence
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using Eco.DataRepresentation;
	using Eco.Globalization;
	using Eco.Persistence.Xml;
	using Eco.Services;
	using Eco.UmlRt;
	using ObjectId=Eco.DataRepresentation.ObjectId;

	/// <summary>
	///    Abstract base class for concrete class implementing Datablock based Persistence Mapper protocol.
	/// </summary>
	public abstract class AbstractDataBlockPersistenceMapper : PersistenceMapper, IPersistenceMapper
	{
		/// <summary>Random generator used for new ids of non-storable objects.</summary>
		private static readonly Random rndGen = new Random();

		/// <summary>Whether the persistence mapper is active.</summary>
		private bool activeField = false;

		/// <summary>Whether the cache data option has been chosen. (default is true).</summary>
		private bool m_cacheData = true;

		/// <summary>The type system service for the multiple accesses.</summary>
		private ITypeSystemService typeSystemService;

		/// <summary>The cache datablock. This is the primary in memory version of the datablock.</summary>
		private Datablock cache;

		/// <summary>Whether the store may be written by others between accesses (then a changed store is re-read).</summary>
		private bool m_MultiUser = false;

		/// <summary>Key of the counter of object ids in m_AutoIncValues.</summary>
		protected static readonly object idkey = new object();

		/// <summary>Key of the counter of update versions in m_AutoIncValues.</summary>
		protected static readonly object versionkey = new object();

		/// <summary>The last value given out per counter: idkey, versionkey or an auto-incremented IAttribute.</summary>
		protected Hashtable m_AutoIncValues = new Hashtable();

		/// <summary>
		/// Initializes an instance of AbstractDataBlockPersistenceMapper.
		/// </summary>
		protected AbstractDataBlockPersistenceMapper()
		{
		}

		/// <summary>Writes the datablock to the underlying data representation.</summary>
		/// <param name="datablock">Datablock to write.</param>
		protected abstract void WriteDatablock(Datablock datablock);

		/// <summary>Makes sure the cache holds the current contents of the store before it is used.</summary>
		protected abstract void EnsureCacheCurrent();

		/// <summary>Is the persistence mapper active.</summary>
		private bool Active
		{
			get
			{
				return this.activeField;
			}

			set
			{
				// Activating runs before the flag is set and Deactivating only on a real change,
				// so setting the current value again calls neither hook.
				if (value && !this.activeField)
				{
					this.Activating();
				}
				else if (!value && this.activeField)
				{
					this.Deactivating();
				}

				this.activeField = value;
			}
		}

		/// <summary>Returns the persistence mapper and deactivates it.</summary>
		/// <exception cref="System.Exception">
		/// When a persistence mapper instance is not obtained from this persistence mapper.
		/// </exception>
		public override void ReturnPersistenceMapper(IPersistenceMapper persistenceMapper)
		{
			// Only this instance is accepted, because GetPersistenceMapper always hands out the
			// mapper itself.
			if (persistenceMapper != this)
			{
				throw new Exception(ResManager.GetString(this, "sWrongPMapperReturned"));
			}

			this.Active = false;
		}

		/// <summary>
		/// Upon receiving a call to GetPersistenceMapper expects previous call to
		/// ReturnPerisistenceMapper and makes a persistence mapper availalbe for 
		/// activation.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// When a persistence mapper instans has not been returned 
		/// (e.g. ReturnPersistenceMapper() method has not been called).
		/// </exception>
		public override IPersistenceMapper GetPersistenceMapper(ITypeSystemService typeSystemService)
		{
			// Throws while already active, so only one holder can use the mapper between a
			// GetPersistenceMapper and its ReturnPersistenceMapper.
			this.CheckValid();
			// Stored before activation so that Activating overrides can already reach TypeSystem.
			this.typeSystemService = typeSystemService;
			this.Active = true;
			return this;
		}

		/// <summary>
		/// Called before the persistence mapper is activated.
		/// </summary>
		protected virtual void Activating()
		{
		}

		/// <summary>
		/// Called when the persistence mapper is returned; the cache is dropped so that the next
		/// activation reads the store afresh.
		/// </summary>
		protected virtual void Deactivating()
		{
			// Dropping the cache means the next activation reads the store again instead of
			// serving data another writer may have replaced.
			this.ClearCache();
		}

		/// <summary>Method for fetching objects from the underlying datastore.</summary>
		/// <param name="objectIds">
		/// The ObjectIdList of specifying the objects to be fetched.
		/// </param>
		/// <param name="datablock">
		/// The resulting datablock for use by the DataSet. 
		/// Exactly one ObjectContent object is returned per objectID in the objectIds list.
		/// </param>
		/// <param name="memberIds">
		/// if memberIds.length == 0, then this indicates that all persistent
		/// members must be fetched. If memberIds.length > 0, the returned
		/// datablock only contains membervalues for members with indices
		/// defines in this array.
		/// </param>
		/// <exception cref="System.ArgumentException">
		/// When an objectId in the objectList cannot be translated to a primary key back into the database.
		/// </exception>
		void IPersistenceMapper.Fetch(ObjectIdList objectIds, out Datablock datablock, int[] memberIds)
		{
			// The store is brought up to date first, so the existence check and the values below
			// come from the same read.
			this.EnsureCacheCurrent();
			// A null list is treated like an empty one, which means all persistent members.
			if (memberIds == null)
			{
				memberIds = new int[0];
			}

			// Every id is checked before anything is built, so one unknown id fails the whole
			// fetch and no partial datablock is returned.
			foreach (ObjectId oid in objectIds)
			{
				if (this.Cache.GetObjectContents(oid) == null)
				{
					throw new ArgumentException(ResManager.GetString(this, "sObjectNotFoundInFile"), "objectIds");
				}
			}

			datablock = this.ReturnValues(objectIds, memberIds);
		}

		/// <summary>Returns a list of ObjectIdList for objects fulfilling the condition.</summary>
		/// <param name="condition">
		/// an AllInstancesCondition specifying which objects to return.
		/// The condition must contain a ClassifierId for a Class from the TypeSystem the 
		/// persistence mapper is created to retrieve. Objects of subclasses must 
		/// also be retrieved.
		/// </param>
		/// <param name="objectIds">
		/// object of which to return the ObjectIdList.
		/// </param>
		/// <param name="maxResults">
		/// maximum number to return.
		/// </param>
		/// <param name="offset">
		/// the offset into the ordered ObjectIdList of objects to return.
		/// </param>
		/// <exception cref="System.ArgumentException">When condition is not of type AllinstancesCondition.</exception>
		/// <exception cref="System.NotSupportedException">When maxResults != -1 || offset &gt; 0.</exception>
		void IPersistenceMapper.FetchIDListWithCondition(AbstractCondition condition, out ObjectIdList objectIds, int maxResults, int offset)
		{
			objectIds = new ObjectIdList();
			this.EnsureCacheCurrent();
			if (condition is AllInstancesCondition)
			{
				// Paging is not supported: only maxResults -1 with an offset of 0 or less passes.
				if (maxResults != -1 || offset > 0)
				{
					throw new NotSupportedException();
				}

				IClassCollection types = this.TypeSystem.AllClasses;
				IClassifier searchFor = types[condition.ClassId];

				// iterate over all ObjectContents
				foreach (ObjectContents oc in this.Cache)
				{
					// IsA also matches subclasses, so instances of derived classes are part of the
					// result.
					if (types[oc.ObjectId.ClassId].EcoClassifier.IsA(searchFor))
					{
						objectIds.Add(oc.ObjectId);
					}
				}

				// clean current cache
				if (!this.CacheData)
				{
					// With CacheData off, the cache is dropped after the query and the next access
					// reads the store again.
					this.ClearCache();
				}
			}
			else
			{
				throw new ArgumentException("condition");
			}
		}

		/// <summary>
		/// Method to update the underlying data source with modifed, new and deleted objects.
		/// The precondition is allways null in the AbstractDataBlockPersistenceMapper
		/// because it is overriden to be always ok in all extending classes.
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// When precondition is not null.
		/// </exception>
		void IPersistenceMapper.Update(Datablock datablock, UpdatePrecondition precondition, out IdTranslationList translationList, out int timeStamp, out SyncVersion SyncVersion, out UpdateResult result)
		{
			// A non-null precondition is refused rather than ignored, since none is ever checked
			// here.
			if (precondition != null)
			{
				throw new ArgumentException("precondition");
			}

			IdTranslationList it;
			this.EnsureCacheCurrent();
			this.Update(datablock, out it);
			translationList = it;
			// Read after Update, which has already advanced the version counter, so the timestamp
			// is this update's own version number.
			timeStamp = this.AutoIncValue(versionkey);
			SyncVersion = SyncVersion.None;
			result = new OkResult();
		}

		/// <summary>
		/// The update method. This method utilizes the abstract methods WriteDataBlock and
		/// ReadDatablock to accomplish updating the datablock. The problem with the calls
		/// WriteDataBlock and ReadDataBlock is that for many implementations this results in
		/// a complete rewrite of the entire datastructure which might be quite ineffective
		/// even for smaller datablocks. It is the implementers repsonsibility to override 
		/// this method and implement a more effective procedure.
		/// </summary>
		/// <param name="datablock">Datablock to translate ids in.</param>
		/// <param name="translationList">
		/// ObjectIdList with new ID's. Contain one entry for every objectID without a ClassId (ClassId.IsNil()).
		/// </param>
		protected virtual void Update(Datablock datablock, out IdTranslationList translationList)
		{
			translationList = new IdTranslationList();
			// One version step per update, even when the datablock is empty.
			this.NextAutoIncValue(versionkey);
			// New ids are chosen before the changes enter the cache, so they are checked against
			// the cache as it stood before this update.
			this.GenNewIds(datablock, translationList);
			// Objects are cached under their incoming ids first; the translation below then
			// renames the non-storable ones to their new ids.
			this.CacheChanges(datablock);
			this.Cache.ApplyTranslationList(translationList);
			// Deleted objects are marked by CacheChanges and removed only now, so the written
			// store never holds them.
			this.Cache.RemoveDeletedObjects();
			// The whole cache is written, not only the changed objects.
			this.WriteDatablock(this.Cache);
		}

		/// <summary>Not supported in ARL.</summary>
		/// <exception cref="System.NotSupportedException">  Always. </exception>
		void IPersistenceMapper.VersionForTime(DateTime clockTime, out int version)
		{
			throw new NotSupportedException();
		}

		/// <summary>Not supported in ARL.</summary>
		/// <exception cref="System.NotSupportedException">  Always. </exception>
		void IPersistenceMapper.TimeForVersion(int version, out DateTime clockTime)
		{
			throw new NotSupportedException();
		}

		/// <summary>Returns false since abstract datablock persistence mapper does not support Sync.</summary>
		bool IPersistenceMapper.SupportsSync
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// A method to retrieve changes since a given time specified with a persistence operation.
		/// Not supported by this persistence mapper.
		/// </summary>
		void IPersistenceMapper.GetChangesSince(SyncVersion syncVersion, SyncVersion[] excludeList, out DBChangeCollection changes, out SyncVersion lastVersion)
		{
			throw new NotSupportedException();
		}

		/// <summary>Returns the op defining the current state of the Database.</summary>
		/// <returns>An operation applied to the database.</returns>
		/// <exception cref="System.NotSupportedException">Always.</exception>
		SyncVersion IPersistenceMapper.CurrentSyncVersion
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>Checks if persistence mapper is not being used alread.</summary>
		/// <exception cref="System.InvalidOperationException">If persistence mapper is being used.</exception>
		private void CheckValid()
		{
			if (this.Active)
			{
				throw new InvalidOperationException(ResManager.GetString(this, "sPersistenceHandleIsActive"));
			}
		}

		/// <summary>Clears the cache.</summary>
		protected void ClearCache()
		{
			this.cache = null;
		}

		/// <summary>The datablock contained in the cache. </summary>
		private Datablock Cache
		{
			get
			{
				// Loaded lazily through GetCache; ClearCache only nulls the field, so the next
				// access reloads.
				if (this.cache == null)
				{
					this.cache = this.GetCache();
				}

				return this.cache;
			}
		}

		/// <summary>Loads the cache if it is not loaded.</summary>
		protected void EnsureCache()
		{
			if (this.cache == null)
			{
				this.cache = this.GetCache();
			}
		}

		/// <summary>Get data block for cashing. Must be overriden by AbstractDataBlockPersistenceMapper.</summary>
		/// <returns>Read data block object.</returns>
		protected virtual Datablock GetCache()
		{
			return new Datablock();
		}

		/// <summary>The TypeSystem retrieved from the persistence mapper.</summary>
		protected IEcoTypeSystem TypeSystem
		{
			get
			{
				return this.typeSystemService.TypeSystem;
			}
		}

		/// <summary>
		/// Generates new ObjectId's for objects with undefined class ids,
		/// Normally these are non-storable objects.
		/// </summary>
		/// <param name="datablock">ObjectIdList to generate new ids for.</param>
		/// <param name="translationList">List with new id's.</param>
		private void GenNewIds(Datablock datablock, IdTranslationList translationList)
		{
			// temporary list to keep track of exsisting and new id's
			ObjectIdList index = new ObjectIdList();
			// Objects that are already storable keep their ids; only non-storable ones get a
			// translation.
			foreach (ObjectContents oc in datablock)
			{
				if (!oc.ObjectId.IsStorable)
				{
					DefaultId newId;

					// The loop skips any id already used in the incoming block, in the cache or
					// earlier in this call. Example: cache keys 3 and 7 make the first new id 8.
					do
					{
						// its important that new ids are also distinct from other non-storable objects
						newId = new DefaultId(this.NextAutoIncValue(idkey), oc.ObjectId.ClassId);
					}
					while (datablock.GetObjectContents(newId) != null || this.Cache.GetObjectContents(newId) != null || index.Contains(newId));

					translationList.AddTranslation(oc.ObjectId, newId);
					index.Add(newId);
				}
			}
		}

		/// <summary>The last value given out by the counter <paramref name="key"/> (0 if none yet).</summary>
		protected int AutoIncValue(object key)
		{
			object value = this.m_AutoIncValues[key];
			// Missing counters read as 0, so a version counter that was never advanced gives
			// timestamp 0.
			return value == null ? 0 : Convert.ToInt32(value);
		}

		/// <summary>
		/// Counts the counter <paramref name="key"/> on and returns the new value; an id counter
		/// that was never set starts after the highest integer key in the store.
		/// </summary>
		protected int NextAutoIncValue(object key)
		{
			// Only the id counter is seeded from the store, and only once; the version counter
			// simply starts at 1.
			if (key == idkey && !this.m_AutoIncValues.ContainsKey(idkey))
			{
				int highest = 0;
				foreach (ObjectContents oc in this.Cache)
				{
					// Keys that are not ints are ignored when seeding.
					if (oc.ObjectId.Key is int && (int)oc.ObjectId.Key > highest)
					{
						highest = (int)oc.ObjectId.Key;
					}
				}

				this.m_AutoIncValues[idkey] = highest;
			}

			int next = this.AutoIncValue(key) + 1;
			this.m_AutoIncValues[key] = next;
			return next;
		}

		/// <summary>Returns the objects corresponding to the objectIds.</summary>
		/// <param name="objectIds">The ids to get objects for.</param>
		/// <param name="memberIds">
		///   If most values of the members are to be returned, one
		///   can specify which members using the values. <b>NB:</b> that the return
		///   value is now a sparse datablock.
		/// </param>
		/// <returns>Datablock with objects whose ids were in the ObjectIdList.</returns>
		private Datablock ReturnValues(ObjectIdList objectIds, int[] memberIds)
		{
			Datablock returned = new Datablock();
			foreach (ObjectId id in objectIds)
			{
				ObjectContents source = this.Cache.GetObjectContents(id);
				ObjectContents target = returned.GetEnsuredObjectContents(id);
				if (source == null)
				{
					target.ExistenceState = ExistenceState.Deleted;
				}
				else
				{
					IClass ourClass = this.TypeSystem.AllClasses[id.ClassId];
					target.ExistenceState = source.ExistenceState;
					// An empty list means all features except those that are both delayed-fetch
					// and stored in the object.
					if (memberIds.Length == 0)
					{
						int sfc = ourClass.EcoClass.AllStructuralFeatures.Count;
						for (int i = 0; i < sfc; ++i)
						{
							// The whole store is in memory, so the link ends that are not stored in the object
							// (fetched later from a database) come with the object: both ends of a link arrive together.
							if (!ourClass.EcoClass.AllStructuralFeatures[i].EcoStructuralFeature.IsDelayedFetch || !ourClass.EcoClass.AllStructuralFeatures[i].EcoStructuralFeature.IsStoredInObject)
							{
								this.PutCachedMemberInReturnValue(target, source, i, ourClass);
							}
						}
					}
					else
					{
						// Only the listed members are filled in, so the result is sparse and the
						// indexes must be valid for the class.
						foreach (int i in memberIds)
						{
							this.PutCachedMemberInReturnValue(target, source, i, ourClass);
						}
					}
				}
			}

			return returned;
		}

		/// <summary>
		/// Used to make contracts that return assert false when result is false.
		/// </summary>
		/// <param name="b">Value to assert to be true.</param>
		/// <exception cref="System.ArgumentException">
		/// If value b is assert as false.
		/// </exception>
		private static void AssertionFailed(bool b)
		{
			if (!b)
			{
				throw new ArgumentException(ResManager.GetString(typeof(AbstractDataBlockPersistenceMapper), "sInconsistentUmlRtModel"));
			}
		}

		/// <summary>
		/// Obtains objectIDs of objects which have given object in given member.
		/// </summary>
		/// <param name="target">
		/// Object which must be contained in member specified with memberId.
		/// </param>
		/// <param name="c">Class in key Id should belong.</param>
		/// <param name="memberId">Member Index within the class.</param>
		/// <returns>List of ids of the matching objects.</returns>
		private ObjectIdList OidsOfObjectIn(ObjectId target, IClass c, int memberId)
		{
			// Scans the whole cache on each call. On matching objects the member at memberId must
			// be a single association end, or the cast throws.
			IClassCollection classifiers = this.TypeSystem.AllClasses;

			ObjectIdList computed = new ObjectIdList();
			foreach (ObjectContents oc in this.Cache)
			{
				if (classifiers[oc.ObjectId.ClassId].EcoClassifier.IsA(c))
				{
					SingleAssociationEnd carrier = (SingleAssociationEnd)oc.GetMember(memberId);
					if (carrier != null && carrier.Id != null && carrier.Id.Equals(target))
					{
						computed.Add(oc.ObjectId);
					}
				}
			}

			return computed;
		}

		/// <summary>Put cached member in retuned object.</summary>
		/// <param name="returned">Object to be returned.</param>
		/// <param name="cached">Original object.</param>
		/// <param name="index">Memebr index.</param>
		/// <param name="ourClass">Class so we don't need to evaluate it again.</param>
		private void PutCachedMemberInReturnValue(ObjectContents returned, ObjectContents cached, int index, IClass ourClass)
		{
			// Assigned values are copied as they are; only unassigned ones are rebuilt from the
			// other side of the link.
			if (cached.IsMemberAssigned(index))
			{
				returned.SetMember(index, cached.GetMember(index));
			}
			else
			{
				IStructuralFeature structuralFeature = ourClass.EcoClass.AllStructuralFeatures[index];
				// Unassigned non-persistent members, and members stored in the object itself, stay
				// unassigned in the result.
				if (!structuralFeature.EcoStructuralFeature.Persistent)
				{
					return;
				}
				else if (structuralFeature.EcoStructuralFeature.IsStoredInObject)
				{
					return;
				}
				else
				{
					// A persistent member that is not stored in its object must be an association
					// end whose other side holds the link.
					IAssociationEnd ae = structuralFeature as IAssociationEnd;
					AssertionFailed(ae != null);
					// Without an association class, this end is collected from every object whose
					// opposite single end points at this object.
					if (ae.EcoAssociationEnd.AssociationClassEndPointingHere == null)
					{
						// The association does NOT involve an AssociationClass

						AssertionFailed(!ae.Multiplicity.IsSingle);

						MultiAssociationEnd dae =
							new MultiAssociationEnd(
								this.OidsOfObjectIn(
									cached.ObjectId,
									ae.EcoAssociationEnd.Class_,
									ae.OppositeEnd.EcoAssociationEnd.IndexInAllStructuralFeatures));
						returned.SetMember(index, dae);
					}
					else
					{
						// The association DOES involve an AssociationClass
						if (ae.Multiplicity.IsSingle)
						{
							// One end of the association points to the AssociationClass
							ObjectIdList aoids = this.OidsOfObjectIn(
								cached.ObjectId,
								ae.EcoAssociationEnd.AssociationClass,
								ae.EcoAssociationEnd.AssociationClassEndPointingHere.EcoAssociationEnd.IndexInAllStructuralFeatures);
							// Exactly one link object may point here for a single end: none gives
							// an empty end, and more than one means the stored data is
							// inconsistent.
							if (aoids.Count == 0)
							{
								// No object in the position, Null object.
								returned.SetMember(index, new IndirectSingleAssociationEnd(null, null));
							}
							else if (aoids.Count == 1)
							{
								// The associator is read from the link object's end that points
								// away from this object.
								ObjectId linkId = aoids[0];
								ObjectId accosciatorId =
									((SingleAssociationEnd)this.Cache.GetObjectContents(linkId).GetMember(
										ae.EcoAssociationEnd.AssociationClassEndPointingAway.EcoAssociationEnd.IndexInAllStructuralFeatures)).Id;
								returned.SetMember(index, new IndirectSingleAssociationEnd(linkId, accosciatorId));
							}
							else
							{
								throw new Exception(ResManager.GetString(this, "sFileIsInconsistent"));
							}
						}
						else
						{
							// The AssociationClass objects point to multiple objects,
							// links and accosciators are stored into an IndirectMultiAssociationEnd.
							ObjectIdList aoids =
								this.OidsOfObjectIn(
									cached.ObjectId,
									ae.EcoAssociationEnd.AssociationClass,
									ae.EcoAssociationEnd.AssociationClassEndPointingHere.EcoAssociationEnd.IndexInAllStructuralFeatures);
							// Links and associators are filled in step, so position n of one list
							// belongs to position n of the other.
							ObjectIdList links = new ObjectIdList();
							ObjectIdList accosciatorIds = new ObjectIdList();
							foreach (ObjectId oid in aoids)
							{
								ObjectId accosciatorId =
									((SingleAssociationEnd)this.Cache.GetObjectContents(oid).GetMember(
										ae.EcoAssociationEnd.AssociationClassEndPointingAway.EcoAssociationEnd.IndexInAllStructuralFeatures)).Id;
								links.Add(oid);
								accosciatorIds.Add(accosciatorId);
							}

							returned.SetMember(index, new IndirectMultiAssociationEnd(links, accosciatorIds));
						}
					}
				}
			}
		}

		/// <summary>Cacheds the changes.</summary>
		/// <param name="datablock">Changes to cache.</param>
		private void CacheChanges(Datablock datablock)
		{
			foreach (ObjectContents objectContents in datablock)
			{
				ObjectContents cached = this.Cache.GetEnsuredObjectContents(objectContents.ObjectId);
				// Every incoming state except Deleted is stored as Existing, so Created is not
				// kept in the cache.
				cached.ExistenceState = objectContents.ExistenceState == ExistenceState.Deleted ? ExistenceState.Deleted : ExistenceState.Existing;
				for (int i = 0; i < objectContents.MemberCount; i++)
				{
					// Unassigned incoming members leave the cached values unchanged.
					if (objectContents.IsMemberAssigned(i))
					{
						cached.SetMember(i, objectContents.GetMember(i));
					}
				}
			}
		}

		/// <summary>Gets or sets a value specifying whether objects should be cached in memory.</summary>
		[Eco.Globalization.LocalizableCategory(typeof(XmlStringRes), "sCategoryPersistence")]
		[DefaultValue(true)]
		[Eco.Globalization.LocalizableDescription(typeof(XmlStringRes), "sPropertyCacheData")]
		public bool CacheData
		{
			get 
			{
				return this.m_cacheData;
			}
			
			set 
			{
				this.m_cacheData = value;
			}
		}

		/// <summary>
		/// Gets or sets whether others may write the store between accesses: a store changed since
		/// it was read is then read again instead of being refused.
		/// </summary>
		[DefaultValue(false)]
		public bool MultiUser
		{
			get
			{
				return this.m_MultiUser;
			}

			set
			{
				this.m_MultiUser = value;
			}
		}
	}
}
