/*
 * Moves object state between the in-memory cache and a persistence mapper. Fetches send id lists
 * to the mapper and write the returned Datablock back through ApplyDatablock, whose
 * association-end helpers also fill the opposite end when that end is still invalid. Updates widen
 * the id list with EnsureEnclosure, build a Datablock from modified members, send it with optional
 * optimistic locks, and then mark members clean through EndUpdateForAll. Sync versions are pinned
 * lazily by EnsureSyncVersion before mapper calls, collected per update and consumed by
 * RetrieveChanges, which turns database change records into change-handler notifications. Queries
 * throw when no mapper is set, an update throws only if it has persistent objects to write, and
 * Fetch then does nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Eco.Cache;
using Eco.DataRepresentation;
using Eco.Framework;
using Eco.Internal.CoreGate;
using Eco.Persistence;
using Eco.Services;
using Eco.UmlRt;
using Eco.Exceptions;
using Eco.Internal.Units;
using __ObjectRepresentation = Eco.ObjectRepresentation;

namespace Eco.Internal
{
	/// <summary>
	/// Persistence handler that works through the owning system's cache, object representation
	/// provider and change handler; PersistenceMapper must be assigned before anything reaches a
	/// store.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystemPersistenceHandler")]
	public class TBoldSystemPersistenceHandler
	: TBoldAbstractSystemPersistenceHandler
	{
		
		
		/// <summary>
		/// Class-reference factory: its static constructor publishes Instance, and Create builds
		/// handlers with default field values and no mapper.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class PersistenceHandlerFactory
		: TBoldAbstractSystemPersistenceHandler.ClassReference
		{
			/// <summary>
			/// Set once by the static constructor below and shared by every caller.
			/// </summary>
			public static PersistenceHandlerFactory Instance;
			
			public PersistenceHandlerFactory() {
				// Records the created type and the parent class reference, so the factory chain
				// follows the inheritance of the handler classes.
				FInstanceTypeHandle = typeof(TBoldSystemPersistenceHandler).TypeHandle;
				FClassParent = TBoldAbstractSystemPersistenceHandler.ClassReference.Instance;
			}
			
			static PersistenceHandlerFactory() {
				PersistenceHandlerFactory.Instance = new TBoldSystemPersistenceHandler.PersistenceHandlerFactory();
				// Forces the handler's static constructor to run, which in turn runs the unit
				// class's static constructor, before Instance is used.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBoldSystemPersistenceHandler).TypeHandle);
			}
			/// <summary>
			/// The new handler has no mapper, so Persistent stays false until PersistenceMapper is
			/// set.
			/// </summary>
			public override object Create() {
				return new TBoldSystemPersistenceHandler();
			}
		}
		
		/// <summary>
		/// Passed by ref through the EnsureClean helpers: ObjectList grows unless ValidateOnly is
		/// set, and ListIsEnclosure drops to false as soon as any required id is missing from the
		/// list.
		/// </summary>
		private struct ObjectIdListIsEnclosureStruct
		{
			public bool ValidateOnly;
			public ObjectIdList ObjectList;
			public bool ListIsEnclosure;
		}
		
		/// <summary>
		/// Collects the distinct locators that EnsureFetched finds still needing a fetch.
		/// </summary>
		private struct ObjectIdListStruct
		{
			public ArrayList FetchList;
		}
		
		/// <summary>
		/// Null means no store: Persistent is then false, and most store calls throw.
		/// </summary>
		private IPersistenceMapper persistenceMapper;
		/// <summary>
		/// None until EnsureSyncVersion pins the mapper's current version; RetrieveChanges then
		/// replaces it with the version the mapper returns.
		/// </summary>
		private SyncVersion lastSyncVersion;
		/// <summary>
		/// Starts at -1 and is overwritten by the out parameter of every mapper Update, including
		/// one that fails.
		/// </summary>
		private int latestTimestamp;
		/// <summary>
		/// Every sync version returned by an update while sync is supported is appended here, and
		/// the whole list goes to GetChangesSince.
		/// </summary>
		private ArrayList pendingSyncVersions;
		/// <summary>
		/// supportsSyncChecked guards supportsSyncValue so the mapper is asked only once.
		/// </summary>
		private bool supportsSyncValue, supportsSyncChecked;
		
		/// <summary>
		/// Filled by GetTimeForTimestamp on every lookup miss.
		/// </summary>
		private TBoldTimeMappingCache timeForTimestampCache;
		protected TBoldTimeMappingCache timestampForTimeCache;
		
		/// <summary>
		/// Makes sure the unit class's static constructor has run before this class is used.
		/// </summary>
		static TBoldSystemPersistenceHandler() {
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.BoldSystemPersistenceHandler).TypeHandle);
		}
		
		[BrowsableAttribute(false)]
		public IPersistenceMapper PersistenceMapper {
			get { return persistenceMapper; }
			set { persistenceMapper = value; }
		}
		
		[BrowsableAttribute(false)]
		public Eco.Cache.ICache Cache {
			// Every cache read and write in this class goes through this property, so all state
			// lives in the system's cache space.
			get { return System.AsIEcoCacheSpace; }
		}
		
		[BrowsableAttribute(false)]
		public IObjectRepresentationProvider ObjectRepresentationProvider {
			get {	return System.ObjectRepresentationProvider; }
		}
		
		[BrowsableAttribute(false)]
		public IChangeHandler ChangeHandler {
			get { return System.ChangeHandler; }
		}
		
		/// <summary>
		/// The answer is fixed at the first read: a mapper assigned or replaced afterwards does not
		/// change it, and a read made before any mapper exists stays false.
		/// </summary>
		public override bool SupportsSync { get {
			if (!supportsSyncChecked) {
				supportsSyncValue = ((PersistenceMapper != null) && PersistenceMapper.SupportsSync);
				supportsSyncChecked = true;
			}
			return supportsSyncValue;
		} }
		
		/// <summary>
		/// Starts with no sync version and timestamp -1, and creates the timestamp lookup caches
		/// empty.
		/// </summary>
		public TBoldSystemPersistenceHandler()	{
			lastSyncVersion = SyncVersion.None;
			latestTimestamp = -1;
			pendingSyncVersions = new ArrayList();
			timeForTimestampCache = new TBoldTimeMappingCache(100);
			
			timestampForTimeCache = new TBoldTimeMappingCache(20);
		}
		
		/// <summary>
		/// Reports whether a fetch would load anything: true as soon as one persistent, non-delayed
		/// member is psInvalid. Delayed-fetch members are ignored, so an object whose only invalid
		/// member is delayed counts as fully fetched.
		/// </summary>
		internal bool HasUnfetchedMembers(Eco.Cache.Locator locator)
		{
			int i;
			Eco.UmlRt.IStructuralFeature feature;
			Eco.UmlRt.IClass Class = Cache.GetUmlClass(locator);
			
			// The position in AllStructuralFeatures doubles as the member index in the cache.
			for (i = 0; i <= Class.EcoClass.AllStructuralFeatures.Count - 1; ++i)
			{
				feature = Class.EcoClass.AllStructuralFeatures[i];
				if(!feature.EcoStructuralFeature.IsDelayedFetch	&& feature.EcoStructuralFeature.Persistent	&& Cache.GetMemberPersistenceState( locator, i ) == PersistenceState.psInvalid) {
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Reads the cache into a Datablock for the mapper's Update. Each id gets an existence
		/// state, and only persistent members that are stored in the object and not DbAssign are
		/// copied; they are copied when modified or when UpdateWholeObjects is set.
		/// </summary>
		internal Datablock BuildDatablock(ObjectIdList IdList)
		{
			Datablock Result = new Datablock();
			int i, j;
			ObjectId Id;
			Eco.Cache.Locator locator;
			ObjectContents Contents;
			Eco.UmlRt.IStructuralFeatureCollection StructuralFeatures;
			Eco.UmlRt.IStructuralFeature feature;
			Eco.Cache.Locator Linked;
			ObjectId LinkedId;
			
			for (i = 0; i <= IdList.Count - 1; ++i)
			{
				Id = IdList[i];
				locator = Cache.GetEnsuredLocatorById(Id);
				Contents = Result.GetEnsuredObjectContents(Id);
				// An object-level psModified means creation or deletion: a modified deleted object
				// is sent as esDeleted, and a modified existing object is sent as esNotCreated.
				// Unmodified objects are sent as esExisting and carry member changes only.
				if (Cache.GetPersistenceState(locator) == PersistenceState.psModified) {
					if (Cache.GetExistenceState(locator) == Eco.Cache.ExistenceState.esDeleted) {
						Contents.ExistenceState = Eco.DataRepresentation.ExistenceState.esDeleted;
					} else {
						Contents.ExistenceState = Eco.DataRepresentation.ExistenceState.esNotCreated;
					}
				} else {
					Contents.ExistenceState = Eco.DataRepresentation.ExistenceState.esExisting;
				}
				
				StructuralFeatures = Cache.GetUmlClass(locator).EcoClass.AllStructuralFeatures;
				for (j = 0; j <= StructuralFeatures.Count - 1; ++j)
				{
					feature = StructuralFeatures[j];
					// DbAssign members are never sent. For objects that are created by this
					// update, FetchClean later sets them to psInvalid, so the next fetch loads
					// them.
					if (feature.EcoStructuralFeature.Persistent	&& feature.EcoStructuralFeature.SaveAction != SaveAction.DbAssign	&& feature.EcoStructuralFeature.IsStoredInObject) {
						if (Cache.GetMemberPersistenceState(locator, j) == PersistenceState.psModified || System.UpdateWholeObjects) {
							// A saFreeze member is written only with a new object. For example, a
							// modified frozen member of an esExisting object is left out of the
							// block.
							if (feature.EcoStructuralFeature.SaveAction != SaveAction.saFreeze || Contents.ExistenceState == Eco.DataRepresentation.ExistenceState.esNotCreated) {
								// An association end stored in the object holds a single Locator
								// or null; it is sent as the linked id plus its order number, with
								// a null id when there is no link.
								if (feature.FeatureType == Eco.UmlRt.FeatureType.TAssociationEndFeature) {
									Linked = (Eco.Cache.Locator)Cache.GetCurrentValue(locator, j);
									if (Linked != null) {
										LinkedId = Cache.GetIdByLocator(Linked);
									}
									else LinkedId = null;
									Contents.SetMember(j, new SingleAssociationEnd(LinkedId, Cache.GetCurrentOrderNo(locator, j)));
								} else {
									Contents.SetMember(j, Cache.GetCurrentValue(locator, j));
								}
							}
						}
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Writes a fetched Datablock into the cache. Ids missing from the block are skipped, and a
		/// timestamp of -1 leaves the cached timestamp alone. Existence is overwritten only when
		/// the object is not locally modified, so an unsaved creation or deletion survives the
		/// fetch.
		/// </summary>
		internal void ApplyDatablock(ObjectIdList IdList, Datablock Block)
		{
			int i, j;
			ObjectId Id;
			ObjectContents Contents;
			Eco.Cache.Locator locator;
			object Value;
			
			for (i = 0; i <= IdList.Count - 1; ++i)
			{
				Id = IdList[i];
				Contents = Block.GetObjectContents(Id);
				if (Contents != null) {
					locator = Cache.GetEnsuredLocatorById(Id);
					if (Contents.Timestamp != -1) {
						Cache.SetTimestamp(locator, Contents.Timestamp);
					}
					if (Cache.GetPersistenceState(locator) != PersistenceState.psModified) {
						if (Contents.ExistenceState == Eco.DataRepresentation.ExistenceState.esDeleted) {
							Cache.SetExistenceState(locator, Eco.Cache.ExistenceState.esDeleted);
						} else {
							Cache.SetExistenceState(locator, Eco.Cache.ExistenceState.esExisting);
						}
					}
					for (j = 0; j <= Contents.MemberCount - 1; ++j)
					{
						// Only members the block actually carries are considered.
						if (Contents.IsMemberAssigned(j)) {
							Value = Contents.GetMember(j);
							// Members already loaded or changed locally are never overwritten;
							// only psInvalid members take the fetched value.
							if (Cache.GetMemberPersistenceState(locator, j) == PersistenceState.psInvalid) {
								// Association ends are routed to helpers that also fill the
								// opposite end; plain attribute values are set as both current and
								// fetched.
								if (Value is MultiAssociationEnd) {
									ApplyMultiAssociationEnd((MultiAssociationEnd)Value, locator, j);
								} else if (Value is IndirectMultiAssociationEnd) {
									ApplyIndirectMultiAssociationEnd((IndirectMultiAssociationEnd)Value, locator, j);
								} else if (Value is SingleAssociationEnd) {
									ApplySingleAssociationEnd((SingleAssociationEnd)Value, locator, j);
								} else if (Value is IndirectSingleAssociationEnd) {
									ApplyIndirectSingleAssociationEnd((IndirectSingleAssociationEnd)Value, locator, j);
								} else {
									Cache.SetCurrentAndFetchedValue(locator, j, Value);
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The list is not written to this member directly. Instead each linked object's opposite
		/// end is set to point here, with its list position as order number, and then this member
		/// is marked clean. For example, List [A, B] gives A order 0 and B order 1.
		/// </summary>
		internal void ApplyMultiAssociationEnd(MultiAssociationEnd End, Eco.Cache.Locator locator, int index)
		{
			int i;
			Eco.Cache.Locator Linked;
			// The opposite end is looked up through the class of the object being filled.
			Eco.UmlRt.IAssociationEnd OppositeEnd = ((Eco.UmlRt.IAssociationEnd)Cache.GetUmlClass(locator).EcoClass.AllStructuralFeatures[index]).OppositeEnd;
			int OtherIndex = OppositeEnd.EcoStructuralFeature.IndexInAllStructuralFeatures;
			
			for (i = 0; i <= End.List.Count - 1; ++i)
			{
				Linked = Cache.GetEnsuredLocatorById(End.List[i]);
				RestoreLinkedMember(Linked, OtherIndex, locator, i);
			}
			Cache.SetMemberPersistenceState(locator, index, PersistenceState.psClean);
		}
		
		/// <summary>
		/// List1 holds link objects and List2 holds the linked objects at the same positions. Each
		/// link object's end pointing here gets this object with order i, and its end pointing away
		/// gets the linked object with order -1.
		/// </summary>
		internal void ApplyIndirectMultiAssociationEnd(IndirectMultiAssociationEnd End, Eco.Cache.Locator locator, int index)
		{
			int i;
			Eco.Cache.Locator LinkObject;
			Eco.Cache.Locator Linked;
			Eco.UmlRt.IAssociationEnd AssociationEnd = (Eco.UmlRt.IAssociationEnd)Cache.GetUmlClass(locator).EcoClass.AllStructuralFeatures[index];
			int HereIndex = AssociationEnd.EcoAssociationEnd.AssociationClassEndPointingHere.EcoStructuralFeature.IndexInAllStructuralFeatures;
			int AwayIndex = AssociationEnd.EcoAssociationEnd.AssociationClassEndPointingAway.EcoStructuralFeature.IndexInAllStructuralFeatures;
			
			// The loop is bounded by List1.Count, so List2 must be at least as long.
			for (i = 0; i <= End.List1.Count - 1; ++i)
			{
				Linked = Cache.GetEnsuredLocatorById(End.List2[i]);
				LinkObject = Cache.GetEnsuredLocatorById(End.List1[i]);
				RestoreLinkedMember(LinkObject, HereIndex, locator, i);
				RestoreLinkedMember(LinkObject, AwayIndex, Linked, -1);
			}
			Cache.SetMemberPersistenceState(locator, index, PersistenceState.psClean);
		}
		
		/// <summary>
		/// A null Id1 means there is no link; the member is still marked clean, so it is not
		/// fetched again.
		/// </summary>
		internal void ApplyIndirectSingleAssociationEnd(IndirectSingleAssociationEnd End, Eco.Cache.Locator locator, int index)
		{
			Eco.Cache.Locator LinkObject;
			Eco.Cache.Locator Linked;
			Eco.UmlRt.IAssociationEnd AssociationEnd = (Eco.UmlRt.IAssociationEnd)Cache.GetUmlClass(locator).EcoClass.AllStructuralFeatures[index];
			int HereIndex = AssociationEnd.EcoAssociationEnd.AssociationClassEndPointingHere.EcoStructuralFeature.IndexInAllStructuralFeatures;
			int AwayIndex = AssociationEnd.EcoAssociationEnd.AssociationClassEndPointingAway.EcoStructuralFeature.IndexInAllStructuralFeatures;
			
			// Id2 is read only when a link object exists.
			if (End.Id1 != null) {
				Linked = Cache.GetEnsuredLocatorById(End.Id2);
				LinkObject = Cache.GetEnsuredLocatorById(End.Id1);
				RestoreLinkedMember(LinkObject, HereIndex, locator, -1);
				RestoreLinkedMember(LinkObject, AwayIndex, Linked, -1);
			}
			Cache.SetMemberPersistenceState(locator, index, PersistenceState.psClean);
		}
		
		/// <summary>
		/// When the end is stored in this object, the link is accepted only if the other side
		/// agrees. If a single opposite already points to a different object, or a loaded
		/// many-valued opposite lacks this object, a link conflict is reported and null is stored
		/// instead. When the end is stored on the other side, only that side's invalid member is
		/// filled.
		/// </summary>
		internal void ApplySingleAssociationEnd(SingleAssociationEnd End, Eco.Cache.Locator locator, int index)
		{
			Eco.Cache.Locator Linked;
			object OtherValue;
			Eco.UmlRt.IAssociationEnd AssociationEnd = (Eco.UmlRt.IAssociationEnd)Cache.GetUmlClass(locator).EcoClass.AllStructuralFeatures[index];
			Eco.UmlRt.IAssociationEnd OppositeEnd = AssociationEnd.OppositeEnd;
			int OtherIndex = OppositeEnd.EcoStructuralFeature.IndexInAllStructuralFeatures;
			
			if (End.Id != null) {
				Linked = Cache.GetEnsuredLocatorById(End.Id);
			}
			else Linked = null;
			
			if (AssociationEnd.EcoStructuralFeature.IsStoredInObject) {
				if (Linked != null) {
					// A single opposite that is null or already points here is accepted.
					if (OppositeEnd.Multiplicity.IsSingle) {
						OtherValue = Cache.GetCurrentValue(Linked, OtherIndex);
						if (OtherValue != null && !object.Equals(OtherValue, locator)) {
							ChangeHandler.AddLinkConflict(locator, AssociationEnd, Linked);
							Linked = null;
						}
					} else if (Cache.GetMemberPersistenceState(Linked, OtherIndex) != PersistenceState.psInvalid) {
						OtherValue = Cache.GetCurrentValue(Linked, OtherIndex);
						// A loaded many-valued member is expected to hold an IList of locators.
						if (!(OtherValue as IList).Contains(locator)) {
							ChangeHandler.AddLinkConflict(locator, AssociationEnd, Linked);
							Linked = null;
						}
					}
					// Only a single opposite that was accepted is marked clean; list-valued
					// opposites keep their state.
					if (Linked != null && OppositeEnd.Multiplicity.IsSingle) {
						Cache.SetMemberPersistenceState(Linked, OtherIndex, PersistenceState.psClean);
					}
				}
				// This runs even when Linked was cleared by a conflict, so the member ends up with
				// null as both its current and its fetched value.
				Cache.SetCurrentAndFetchedValue(locator, index, Linked);
				Cache.SetCurrentAndFetchedOrderNo(locator, index, End.OrderNo);
			} else if (Linked != null) {
				RestoreLinkedMember(Linked, OtherIndex, locator, -1);
			}
		}
		
		/// <summary>
		/// Fills a member only while it is psInvalid, so values already loaded or edited locally
		/// win. Callers pass -1 as OrderNo when the position carries no meaning.
		/// </summary>
		internal void RestoreLinkedMember(Eco.Cache.Locator locator, int index, Eco.Cache.Locator Value, int OrderNo)
		{
			if (Cache.GetMemberPersistenceState(locator, index) == PersistenceState.psInvalid) {
				Cache.SetCurrentAndFetchedValue(locator, index, Value);
				Cache.SetCurrentAndFetchedOrderNo(locator, index, OrderNo);
				Cache.SetMemberPersistenceState(locator, index, PersistenceState.psClean);
			}
		}
		
		/// <summary>
		/// Checks, and unless ValidateOnly is set extends, ObjectList so that every persistent
		/// object whose stored link changes together with a listed object is in the list too. The
		/// loop reads Count on every pass, so appended ids are scanned as well and the list grows
		/// transitively. Ids with no cached locator are skipped, and the result is false if any id
		/// was missing.
		/// </summary>
		public override bool EnsureEnclosure(ObjectIdList ObjectList, bool ValidateOnly)
		{
			Eco.Cache.Locator Locator;
			
			ObjectIdListIsEnclosureStruct ObjectsToEnsure;
			ObjectsToEnsure.ValidateOnly = ValidateOnly;
			ObjectsToEnsure.ObjectList = ObjectList;
			ObjectsToEnsure.ListIsEnclosure = true;
			
			int i;
			
			for(i=0; i<ObjectsToEnsure.ObjectList.Count; i++) {
				
				Locator = Cache.GetLocatorById(ObjectsToEnsure.ObjectList[i]);
				
				if(Locator != null) {
					Eco.UmlRt.IStructuralFeatureCollection StructuralFeatures = Cache.GetUmlClass(Locator).EcoClass.AllStructuralFeatures;
					int j;
					
					for(j = 0; j <= StructuralFeatures.Count - 1; ++j) {
						if(StructuralFeatures[j].FeatureType == Eco.UmlRt.FeatureType.TAssociationEndFeature) {
							Eco.UmlRt.IAssociationEnd AssociationEnd = (Eco.UmlRt.IAssociationEnd)StructuralFeatures[j];
							// Only modified single ends that are persistent and stored in this
							// object change a link held in storage.
							if ((AssociationEnd.Multiplicity.IsSingle	&& AssociationEnd.EcoStructuralFeature.Persistent	&& AssociationEnd.EcoStructuralFeature.IsStoredInObject	&& (Cache.GetMemberPersistenceState(Locator, j)	== PersistenceState.psModified))) {
								Eco.Cache.Locator Assoc = (Eco.Cache.Locator)Cache.GetCurrentValue(Locator, j);
								ObjectId AssocId;
								
								if(Assoc != null) {
									AssocId = Cache.GetIdByLocator(Assoc);
								}
								else AssocId = null;
								// AssocId may be null here
								
								if(AssociationEnd.OppositeEnd.EcoStructuralFeature.IsStoredInObject) {
									EnsureClean(ref ObjectsToEnsure, this, AssocId);
									EnsureClean(ref ObjectsToEnsure, this, Locator, j, AssociationEnd);
								} else {
									// Otherwise the new partner is required only when its id is
									// not IsStorable.
									EnsureClean(this, ref ObjectsToEnsure, AssocId);
									// With a single opposite, the object that the new partner was
									// linked to when fetched loses that link, so it joins the list
									// as well.
									if (AssociationEnd.OppositeEnd.Multiplicity.IsSingle && AssocId != null) {
										int OtherIndex = AssociationEnd.OppositeEnd.EcoStructuralFeature.IndexInAllStructuralFeatures;
										
										object FetchedLinkedWith = Cache.GetFetchedValue(Assoc, OtherIndex);
										// FetchedLinkedWith should never be null here since we just checked that the current value is not null.
										if (FetchedLinkedWith != null) {
											EnsureClean(ref ObjectsToEnsure, this, Cache.GetIdByLocator((Eco.Cache.Locator)FetchedLinkedWith));
										}
									}
								}
							}
							// A deleted object takes along every previous partner that stores its
							// side of a persistent link, whatever the member's own state.
							if (Cache.GetExistenceState(Locator) == Eco.Cache.ExistenceState.esDeleted	&& AssociationEnd.EcoStructuralFeature.Persistent) {
								EnsureClean(ref ObjectsToEnsure, this, Locator, j, AssociationEnd);
							}
						}
					}
				}
			}
			return ObjectsToEnsure.ListIsEnclosure;
		}
		
		
		/// <summary>
		/// Core check for one id. Null ids and non-persistent objects are ignored, and so are ids
		/// already listed. Otherwise the id is appended unless ValidateOnly is set, and
		/// ListIsEnclosure is cleared either way. For example, in validate-only mode a missing
		/// partner leaves the list unchanged and makes EnsureEnclosure return false.
		/// </summary>
		private static void EnsureClean([In, Out] ref TBoldSystemPersistenceHandler.ObjectIdListIsEnclosureStruct _p, [In] TBoldSystemPersistenceHandler OuterSelf, ObjectId Id)	{
			if (Id != null) {
				Eco.Cache.Locator Locator = OuterSelf.Cache.GetLocatorById(Id);
				if (OuterSelf.Cache.IsPersistent(Locator)) {
					if (!_p.ObjectList.Contains(Id)) {
						if (!_p.ValidateOnly)
						_p.ObjectList.Add(Id);
						_p.ListIsEnclosure = false;
					}
				}
			}
		}
		
		
		/// <summary>
		/// Variant that requires the id only when it is not IsStorable; the parameter order is what
		/// distinguishes this overload.
		/// </summary>
		private static void EnsureClean([In] TBoldSystemPersistenceHandler OuterSelf, [In, Out] ref TBoldSystemPersistenceHandler.ObjectIdListIsEnclosureStruct _p, ObjectId Id)	{
			if ((Id != null)	&& !Id.IsStorable)
				EnsureClean(ref _p, OuterSelf, Id);
		}
		
		
		/// <summary>
		/// Requires the previous partners, read from the fetched rather than the current value, and
		/// only when the opposite end stores the link. A single end yields one partner; a list end
		/// yields one partner per entry.
		/// </summary>
		private static void EnsureClean([In, Out] ref TBoldSystemPersistenceHandler.ObjectIdListIsEnclosureStruct _p, [In] TBoldSystemPersistenceHandler OuterSelf, Eco.Cache.Locator CurrentLocator, int StructuralFeatureIndex, Eco.UmlRt.IAssociationEnd AssociationEnd)	{
			if (AssociationEnd.OppositeEnd.EcoStructuralFeature.IsStoredInObject) {
				Eco.Cache.Locator Linked;
				object CurrentValue = OuterSelf.Cache.GetFetchedValue(CurrentLocator, StructuralFeatureIndex);
				if (AssociationEnd.Multiplicity.IsSingle) {
					Linked = (Eco.Cache.Locator)CurrentValue;
					if (Linked != null) {
						EnsureClean(ref _p, OuterSelf, OuterSelf.Cache.GetIdByLocator(Linked));
					}
				} else {
					IList List = (IList)CurrentValue;
					foreach (object iValue in List) {
						Linked = iValue as Eco.Cache.Locator;
						EnsureClean(ref _p, OuterSelf, OuterSelf.Cache.GetIdByLocator(Linked));
					}
				}
			}
		}
		
		/// <summary>
		/// Fetches the given objects, resolves LinkName on their least common class and loads that
		/// link where needed, then fetches in one batch every linked object that still has
		/// unfetched members. It throws when the objects share no class or when the name is not an
		/// association end, and does nothing when the system is not BoldPersistent or when objects
		/// is null or empty.
		/// </summary>
		public override void FetchLinksWithObjects(Eco.Cache.Locator[] objects, string LinkName) {
			ObjectIdListStruct FetchList;
			int i, j, k;
			Eco.UmlRt.IClass UmlClass;
			IList CurrentValue;
			Eco.Cache.Locator objLocator;
			Eco.UmlRt.IStructuralFeature StructuralFeature;
			Eco.UmlRt.IAssociationEnd AssociationEnd;
			int index;
			Eco.Cache.Locator[] tmpLocator;
			int[] tmpIndices = new int[2];
			
			if (System.BoldPersistent) {
				if ((objects == null ? 0 : objects.Length) != 0) {
					FetchList.FetchList = new ArrayList();
					Fetch(objects);
					// Objects must already be in the cache, because the class is read from their
					// locators.
					UmlClass = Cache.GetUmlClass(objects[0]);
					for (i = 1; i <= (objects == null ? 0 : objects.Length) - 1; ++i)
					{
						// The class narrows pairwise. For example, objects of two subclasses of
						// one common base class resolve to that base class.
						UmlClass = (Eco.UmlRt.IClass)UmlClass.EcoClassifier.LeastCommonType(Cache.GetUmlClass(objects[i]));
					}
					if (UmlClass == null)
					{
						throw new EcoException(BORepresentationConst.sNoCommonSuperClass, new object[] { this.GetType().Name }, EcoExceptionFlags.None);
					}
					
					StructuralFeature = UmlClass.EcoClass.AllStructuralFeatures.GetItemByName(LinkName);
					if (!(StructuralFeature is Eco.UmlRt.IAssociationEnd)) {
						throw new EcoException(BORepresentationConst.sNoSuchRoleInClass, new object[] { this.GetType().Name, UmlClass.Name, LinkName }, EcoExceptionFlags.None);
					}
					
					AssociationEnd = (Eco.UmlRt.IAssociationEnd)StructuralFeature;
					index = AssociationEnd.EcoStructuralFeature.IndexInAllStructuralFeatures;
					// Ends stored in the object came in with the object fetch above; the other
					// ends must be requested explicitly, for the objects where that member is
					// still invalid.
					if(!AssociationEnd.EcoStructuralFeature.IsStoredInObject) {
						if(AssociationEnd.EcoStructuralFeature.Persistent) {
							if(AssociationEnd.AssociationEndKind == AssociationEndKind.aekBoldNormal) {
								for (j = 0; j <= (objects == null ? 0 : objects.Length) - 1; ++j)
								{
									if(Cache.GetMemberPersistenceState(objects[j], index) == PersistenceState.psInvalid) FetchList.FetchList.Add(objects[j]);
								}
								if (FetchList.FetchList.Count > 0) {
									tmpLocator = new Eco.Cache.Locator[FetchList.FetchList.Count];
									FetchList.FetchList.CopyTo(tmpLocator, 0);
									tmpIndices[0] = index;
									Fetch(tmpLocator, tmpIndices);
								}
							}
						}
					}
					// The list is reused for the second batch: the linked objects themselves.
					FetchList.FetchList.Clear();
					for (i = 0; i <= (objects == null ? 0 : objects.Length) - 1; ++i)
					{
						// An upper bound above 1 means the member holds an IList of locators;
						// otherwise it holds a single locator or null.
						if(AssociationEnd.Multiplicity.Upper > 1) {
							CurrentValue = (IList)Cache.GetCurrentValue(objects[i], index);
							for (k = 0; k <= CurrentValue.Count - 1; ++k)
							{
								EnsureFetched(this, ref FetchList, (Eco.Cache.Locator)CurrentValue[k]);
							}
						} else {
							objLocator = (Eco.Cache.Locator)Cache.GetCurrentValue(objects[i], index);
							EnsureFetched(this, ref FetchList, objLocator);
						}
					}
					if (FetchList.FetchList.Count > 0) {
						tmpLocator = new Eco.Cache.Locator[FetchList.FetchList.Count];
						FetchList.FetchList.CopyTo(tmpLocator, 0);
						Fetch(tmpLocator);
					}
				}
			}
		}
		
		/// <summary>
		/// Adds a linked object only if it is non-null, not already collected and still has
		/// unfetched members, so each object is fetched at most once per call.
		/// </summary>
		private static void EnsureFetched([In] TBoldSystemPersistenceHandler OuterSelf, [In, Out] ref TBoldSystemPersistenceHandler.ObjectIdListStruct _p, Eco.Cache.Locator obj)	{
			if ((obj != null)	&& (!_p.FetchList.Contains(obj))	&& OuterSelf.HasUnfetchedMembers(obj)) {
				_p.FetchList.Add(obj);
			}
		}
		
		
		/// <summary>
		/// Used by RetrieveChanges: every persistent member that is stored in the object and
		/// already loaded is reported as changed. Invalid members are skipped because the cache
		/// holds nothing for them that could be stale.
		/// </summary>
		private void FetchClean(Eco.Cache.Locator locator, Eco.UmlRt.IClass UmlClass)
		{
			int i;
			for (i = 0; i <= UmlClass.EcoClass.AllStructuralFeatures.Count - 1; ++i)
			{
				if(UmlClass.EcoClass.AllStructuralFeatures[i].EcoStructuralFeature.IsStoredInObject	&& UmlClass.EcoClass.AllStructuralFeatures[i].EcoStructuralFeature.Persistent && Cache.GetMemberPersistenceState( locator, i ) != PersistenceState.psInvalid) {
					ChangeHandler.AddMemberChanged(locator, UmlClass.EcoClass.AllStructuralFeatures[i]);
				}
			}
		}
		

		/// <summary>
		/// Returns the ids of all instances of the class at the given time. The sync version is
		/// pinned first, so changes made after this query can be retrieved later.
		/// </summary>
		public override ObjectIdList FetchClass(Eco.UmlRt.IClass UmlClass, int Time) {
			if (PersistenceMapper == null) {
				throw new EcoException(BORepresentationConst.sNoPersistenceControllerAvailable);
			} else {
				AllInstancesCondition Condition = new AllInstancesCondition(UmlClass.EcoClass.InternalIndex, Time);
				EnsureSyncVersion();
				ObjectIdList Result;
				PersistenceMapper.FetchIDListWithCondition(Condition, out Result, -1, 0);
				return Result;
			}
		}

		/// <summary>
		/// Runs the condition in the store, then drops ids of objects that are deleted in the cache
		/// but not yet saved. Ids with no cached locator are kept.
		/// </summary>
		public override __ObjectRepresentation.IObjectList GetAllWithCondition(Eco.Persistence.AbstractCondition Condition) {
			if (PersistenceMapper == null) {
				throw new EcoException(BORepresentationConst.sNoPersistenceControllerAvailable);
			}

			EnsureSyncVersion();
			ObjectIdList Result;
			PersistenceMapper.FetchIDListWithCondition(Condition, out Result, -1, 0);
			int i;
			// The loop walks backwards so RemoveAt does not shift entries not yet visited. For
			// example, with [a, b, c] and b deleted, i=2 keeps c, i=1 removes b and i=0 keeps a.
			for(i = Result.Count - 1; i >= 0; i--) {
				Eco.Cache.Locator Locator = Cache.GetLocatorById(Result[i]);
				if (Locator != null && Cache.GetExistenceState(Locator) == Eco.Cache.ExistenceState.esDeleted) {
					Result.RemoveAt(i);
				}
			}
			// The result's element class is looked up from the condition's class id in
			// TopSortedClasses.
			return System.IdListToIObjectList(Result, (Eco.UmlRt.IClass)System.BoldSystemTypeInfo.TopSortedClasses[Condition.ClassId]);
		}

		/// <summary>
		/// Maps a store timestamp to a clock time. Hits are answered from the cache; a miss asks
		/// the mapper once and stores the answer for the next lookup.
		/// </summary>
		public override DateTime GetTimeForTimestamp(int Timestamp) {
			DateTime Result = new DateTime();
			// Try looking up in cache
			if (!timeForTimestampCache.TimeForTimestamp(Timestamp, ref Result)) {
				// A miss goes to the database and the answer is cached; without a mapper there
				// is no database to ask.
				if (PersistenceMapper == null)
					throw new EcoException(BORepresentationConst.sNoPersistenceControllerAvailable);
				PersistenceMapper.TimeForVersion(Timestamp, out Result); // Query DB
				timeForTimestampCache.Add(Timestamp, Result);
			}
			return Result; // Return found value
		}

		/// <summary>
		/// This direction is not cached: every call asks the mapper.
		/// </summary>
		public override int GetTimestampForTime(DateTime ClockTime) {
			int Result;
			if (PersistenceMapper == null)
				throw new EcoException(BORepresentationConst.sNoPersistenceControllerAvailable);
			PersistenceMapper.VersionForTime(ClockTime, out Result);
			return Result;
		}

		/// <summary>
		/// Writes the listed objects and their enclosure in one mapper Update. It then stamps
		/// timestamps, applies id translations, marks everything clean and destroys saved
		/// deletions. It is rejected inside a transaction, and a lock conflict throws after
		/// notifying the change handler.
		/// </summary>
		public override void UpdateDatabaseWithList(__ObjectRepresentation.IObjectList ObjectList)	{
			if (System.InTransaction()) {
				throw new EcoException(BORepresentationConst.sCannotUpdateInTransaction);
			}
			
			EnsureSyncVersion();
			
			// Object destruction stays delayed while the update runs; the finally block lifts the
			// delay even when the update throws.
			System.DelayObjectDestruction();
			int i;
			Eco.Cache.Locator Locator;
			
			__ObjectRepresentation.IObjectList tmpUpdateList = System.VariableFactoryService.CreateUntypedObjectList(false);
			try {
			
				// Transient objects and entries without a locator are skipped. A persistent object
				// that is not in this cache stops the whole update.
				for (i = 0; i <= ObjectList.Count - 1; ++i)
				{
					Locator = ObjectRepresentationProvider.LocatorForIObject(ObjectList[i]);
					if(Locator != null) {
						if(Cache.IsPersistent(Locator)) {
							if(!Cache.Contains(Locator)) {
								throw new InvalidOperationException(BORepresentationConst.sForeignObjectsInUpdateDatabase);
							}
							tmpUpdateList.Add(ObjectList[i]);
						}
					}
				}
				if(tmpUpdateList.Count > 0) {
					// Persistent objects to write but no store to write them to.
					if (PersistenceMapper == null)
						throw new EcoException(BORepresentationConst.sNoPersistenceControllerAvailable);
					ObjectIdList IdList = new ObjectIdList();
					for (i = 0; i <= tmpUpdateList.Count - 1; ++i)
					{
						Locator = ObjectRepresentationProvider.LocatorForIObject(tmpUpdateList[i]);
						IdList.Add(Cache.GetIdByLocator(Locator));
					}
					// With ValidateOnly false, IdList grows with the linked objects that must be
					// saved along with the listed ones.
					EnsureEnclosure(IdList, false);
					// Objects added by the enclosure are also added to the notify list, so
					// EndUpdateForAll cleans them too.
					for (i = 0; i <= IdList.Count - 1; ++i)
					{
						__ObjectRepresentation.IObject iObject = ObjectRepresentationProvider.IObjectForLocator(Cache.GetEnsuredLocatorById(IdList[i]));
						if (!tmpUpdateList.Contains(iObject)) {
							tmpUpdateList.Add(iObject);
						}
					}
					
					// make the optimistic lock precondition
					OptimisticLockingPrecondition Precondition;
					// Null means the update carries no lock check, whether locking is off or no
					// object produced a lock.
					if (!System.OptimisticLocking) {
						Precondition = null;
					} else {
						Precondition  = new OptimisticLockingPrecondition();
						System.OptimisticLockHandler.AddOptimisticLocks(tmpUpdateList, Precondition);
						if (!Precondition.HasOptimisticLocks) {
							Precondition = null;
						}
					}
					
					IdTranslationList IdTranslations;
					UpdateResult Result;
					
					SyncVersion MyNewSync;
					
					// The Datablock is built from the enlarged IdList. latestTimestamp is
					// overwritten here even when the update fails.
					PersistenceMapper.Update(BuildDatablock(IdList), Precondition, out IdTranslations, out latestTimestamp, out MyNewSync, out Result);

					// The version is recorded before the result is checked, so a failed update's
					// version is recorded too.
					if(SupportsSync) {
						pendingSyncVersions.Add(MyNewSync);
					}
					// On a lock conflict, objects deleted in the store are reported as deleted,
					// and every loaded persistent member of the other objects is reported as
					// changed. The exception then leaves all cache states modified.
					if ((Result != null) && Result.Failed) {
						if (Result as OptimisticLockingResult != null) {
							foreach (object Conflict in (Result as OptimisticLockingResult).Conflicts) {
								Eco.DataRepresentation.ObjectContents LockingResult = Conflict as Eco.DataRepresentation.ObjectContents;
								Locator = Cache.GetEnsuredLocatorById(LockingResult.ObjectId);
								if (LockingResult.ExistenceState == Eco.DataRepresentation.ExistenceState.esDeleted) {
									ChangeHandler.AddObjectDeleted(Locator);
								} else {
									Eco.UmlRt.IClass CurrentClass = Cache.GetUmlClass(Locator);
									for (i = 0; i <= CurrentClass.EcoClass.AllStructuralFeatures.Count - 1; ++i)
									{
										if(CurrentClass.EcoClass.AllStructuralFeatures[i].EcoStructuralFeature.Persistent && Cache.GetMemberPersistenceState(Locator, i) != PersistenceState.psInvalid)
										{
											ChangeHandler.AddMemberChanged(Locator, CurrentClass.EcoClass.AllStructuralFeatures[i]);
										}
									}
								}
							}
						}
						throw new OptimisticLockException();
					}
					
					// Timestamps are set while IdList still holds the ids that were sent, before
					// the translation list is applied to the cache.
					for (i = 0; i <= IdList.Count - 1; ++i)
					{
						Cache.SetTimestamp(Cache.GetLocatorById(IdList[i]), TimeStampOfLatestUpdate);
					}
					Cache.ApplyTranslationList(IdTranslations);
					
					// notify those which were sent to the database
					EndUpdateForAll(tmpUpdateList);
				}
			}
			finally
			{
				System.AllowObjectDestruction();
			}
		}
		
		/// <summary>
		/// True exactly when a mapper is assigned.
		/// </summary>
		public override bool Persistent { get {
			return PersistenceMapper != null;
		} }

		/// <summary>
		/// Sends the last pinned version and all pending update versions to the mapper and turns
		/// each returned change into a change-handler notification. It then advances
		/// lastSyncVersion; without sync support it throws NotSupportedException.
		/// </summary>
		public override void RetrieveChanges() {
			if (!SupportsSync) {
				throw new NotSupportedException();
			} else {
				EnsureSyncVersion();

				SyncVersion[] tmpAllSyncs;
				DBChange C;
				Eco.Cache.Locator Locator;
				int MemberIndex;
				int j;
				
				DBChangeCollection Changes;
				SyncVersion NewLatestSync;
				Eco.UmlRt.IClass CurrentClass;
				tmpAllSyncs = new SyncVersion[pendingSyncVersions.Count];
				pendingSyncVersions.CopyTo(tmpAllSyncs);
				PersistenceMapper.GetChangesSince(lastSyncVersion, tmpAllSyncs, out Changes, out NewLatestSync);
				// An all-changed flag is reported, and the individual changes are still processed
				// after it.
				if(Changes.All) {
					ChangeHandler.AddAllChanged();
				}
				foreach (object iChanges in Changes)
				{
					C = iChanges as Eco.Persistence.DBChange;
					
					Locator = Cache.GetLocatorById(C.ObjectId);
					switch (C.Kind)
					{
						// A whole-object change reports every loaded stored member of a cached
						// object; uncached objects are ignored.
						case Eco.Persistence.DBChange.ChangeKind.Changed: 
							if (Locator != null) {
								CurrentClass = Cache.GetUmlClass(Locator);
								FetchClean(Locator, CurrentClass);
							}
							break;
						
						case Eco.Persistence.DBChange.ChangeKind.MemberChanged: 
						case Eco.Persistence.DBChange.ChangeKind.Created: 
							if (Locator != null) {
								CurrentClass = Cache.GetUmlClass(Locator);
								// A member id of -1 stands for the whole object; null MemberIds
								// yields no notifications.
								for (j = 0; j < (C.MemberIds == null ? 0 : C.MemberIds.Length); ++j)
								{
									MemberIndex = C.MemberIds[j];
									if(MemberIndex == -1) {
										FetchClean(Locator, CurrentClass);
									} else {
										if(Cache.GetMemberPersistenceState(Locator, MemberIndex) != PersistenceState.psInvalid) {
											ChangeHandler.AddMemberChanged(Locator, CurrentClass.EcoClass.AllStructuralFeatures[MemberIndex]);
										}
									}
								}
							} else {
								// A creation of an object this cache has not seen is reported by
								// id; other changes to uncached objects are dropped.
								if (C.Kind == Eco.Persistence.DBChange.ChangeKind.Created) {
									ChangeHandler.AddObjectCreated(C.ObjectId);
								}
							}
							break;
						
						case Eco.Persistence.DBChange.ChangeKind.Deleted: 
							if (Locator != null) {
								ChangeHandler.AddObjectDeleted(Locator);
							}
							break;
						
						default: 
							break;
					}
				}
				lastSyncVersion = NewLatestSync;
			}
		}

		/// <summary>
		/// Returns -1 until the first update has run.
		/// </summary>
		protected internal override int GetTimeStampOfLatestUpdate() {
			return latestTimestamp;
		}

		/// <summary>
		/// Finishes an update for each listed object. The object-level state is reset to clean,
		/// members are cleaned, and objects still marked deleted are destroyed, so they leave the
		/// cache only after their deletion was written.
		/// </summary>
		public void EndUpdateForAll(__ObjectRepresentation.IObjectList ObjectList) {
			int i;
			Eco.Cache.Locator Locator;
			for (i = 0; i <= ObjectList.Count - 1; ++i)
			{
				Locator = ObjectRepresentationProvider.LocatorForIObject(ObjectList[i]);
				if(Locator != null) {
					bool ObjectExisted = false;
					if(Cache.GetPersistenceState(Locator) == PersistenceState.psModified) {
						// True only for modified objects that still exist, which are those
						// BuildDatablock sent as esNotCreated, such as a newly created object
						// being saved for the first time.
						ObjectExisted = (Cache.GetExistenceState(Locator) == Eco.Cache.ExistenceState.esExisting);
						Cache.SetPersistenceState(Locator, PersistenceState.psClean);
					}
					FetchClean(Locator, ObjectExisted);
					if(Cache.GetExistenceState(Locator) == Eco.Cache.ExistenceState.esDeleted) {
						Cache.DestroyObject(Locator);
					}
				}
			}
		}
		
		/// <summary>
		/// For each modified persistent member, the fetched value of a member stored in the object
		/// is set to the current value, so later enclosure checks see the saved link, and the
		/// member becomes clean. For objects just created, DbAssign members are then set to
		/// psInvalid so the next fetch reads them.
		/// </summary>
		private void FetchClean(Eco.Cache.Locator locator, bool ObjectExisted)	{
			int i;
			Eco.UmlRt.IStructuralFeature feature;
			Eco.UmlRt.IClass Class = Cache.GetUmlClass(locator);
			for (i = 0; i <= Class.EcoClass.AllStructuralFeatures.Count - 1; ++i)
			{
				feature = Class.EcoClass.AllStructuralFeatures[i];
				if(feature.EcoStructuralFeature.Persistent	&& Cache.GetMemberPersistenceState(locator, i) == PersistenceState.psModified) {
					if(feature.EcoStructuralFeature.IsStoredInObject) {
						Cache.SetFetchedValue(locator, i, Cache.GetCurrentValue(locator, i));
					}
					Cache.SetMemberPersistenceState(locator, i, PersistenceState.psClean);
				}
				if (ObjectExisted	&& feature.EcoStructuralFeature.SaveAction == SaveAction.DbAssign) {
					Cache.SetMemberPersistenceState(locator, i, PersistenceState.psInvalid);
				}
			}
		}

		/// <summary>
		/// With explicit members every given object is requested; without them, only objects that
		/// still have unfetched members are requested. Nothing happens without a mapper. After the
		/// datablock is applied, every object passed in gets EndFetchMembers, including those that
		/// were not requested.
		/// </summary>
		public override void Fetch(Eco.Cache.Locator[] objects, params int[] members) {
			ObjectIdList IdList = new ObjectIdList();
			int i, j;
			Eco.Cache.Locator locator;
			
			for (i = 0; i <= (objects == null ? 0 : objects.Length) - 1; ++i)
			{
				locator =  objects[i];
				if ((((members == null ? 0 : members.Length) > 0) || HasUnfetchedMembers(locator))) {
					IdList.Add(Cache.GetIdByLocator(locator));
				}
			}
			
			// Without a mapper there is no store to fetch from: the members stay as they are.
			if(IdList.Count != 0 && PersistenceMapper != null) {
				
				EnsureSyncVersion();
				
				Datablock objectsToFetch;

				// Fetch and update ObjectContent structures
				PersistenceMapper.Fetch(IdList, out objectsToFetch, members);
				ApplyDatablock(IdList, objectsToFetch);
				
				for (j = 0; j <= (objects == null ? 0 : objects.Length) - 1; ++j)
				{
					// All objects we tried to fetch should have been poked.
					// some may already have been flagged as fetched before but it doesn't harm to call this again.
					locator =  objects[j];
					// Each locator must be a default cache locator; the cast fails on any other
					// kind.
					TLocatorHelper.GetEnsuredBoldObjectWithoutFetching((IDefaultCacheLocatorInternal)locator).EndFetchMembers(members);
					
				}
			}
		}
		
		/// <summary>
		/// An empty member array means a whole-object fetch, limited to objects with unfetched
		/// non-delayed members.
		/// </summary>
		public override void Fetch(params Eco.Cache.Locator[] objects) {
			Fetch(objects, new int[0]);
		}
		
		/// <summary>
		/// Single-object form of the whole-object fetch.
		/// </summary>
		public override void Fetch(Eco.Cache.Locator obj) {
			Fetch(new Eco.Cache.Locator[1]
			{
				obj
				},	new int[0]);
		}
		
		/// <summary>
		/// A delayed-fetch feature is requested by its index. Any other feature triggers a
		/// whole-object fetch, which does nothing if the object has no invalid non-delayed member.
		/// </summary>
		public override void Fetch(Eco.Cache.Locator obj, Eco.UmlRt.IStructuralFeature	feature) {
			Eco.UmlRt.IEcoStructuralFeature ecoFeature;
			
			int[] tmpIndices;
			Eco.Cache.Locator[] objArray = new Eco.Cache.Locator[1];
			objArray[0] = obj;
			
			ecoFeature = feature.EcoStructuralFeature;
			if(ecoFeature.IsDelayedFetch) {
				tmpIndices = new int[1];
				tmpIndices[0] = ecoFeature.IndexInAllStructuralFeatures;
			} else {
				tmpIndices = new int[0];
			}
			
			Fetch(objArray, tmpIndices);
		}
		
		/// <summary>
		/// Pins the mapper's current version only while lastSyncVersion is None, so the first store
		/// call marks the point from which RetrieveChanges reports changes.
		/// </summary>
		internal void EnsureSyncVersion() {
			if (SupportsSync && object.Equals(lastSyncVersion, SyncVersion.None)) {
				lastSyncVersion = PersistenceMapper.CurrentSyncVersion;
			}
		}
	}
}
