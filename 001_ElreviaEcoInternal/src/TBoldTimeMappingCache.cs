/*
 * Supports lock-region expansion, mapping between timestamps and clock times, external object ids
 * and locator creation for the object cache. TBoldRegionExpander drains two ordered queues: each
 * round it pulls every queued region that matches the first one's definition and root type,
 * expands that batch one level, and feeds the new regions back into the queue and into
 * NewParentRegions or NewSubRegions. Parent expansion also seeds the subregion queue, so expanding
 * parents before subregions matters. TBoldTimeMappingCache is a fixed-size ring of timestamp and
 * clock-time pairs searched linearly, and TBoldExternalIdServiceImpl turns objects into strings
 * and back.
 */
using Eco.Exceptions;
namespace Eco.Internal {
    using System;

    /// <summary>
    /// Pairs one object with an array of its structural features; the constructor keeps both
    /// references exactly as passed.
    /// </summary>
    public struct TRegionElement {
        private TBoldObject _BoldObject;
        private Eco.UmlRt.IStructuralFeature[] _Members;

        public TRegionElement(TBoldObject BoldObject, Eco.UmlRt.IStructuralFeature[] Members) {
            this._BoldObject = BoldObject;
            this._Members = Members;
        }

        [System.ComponentModel.Browsable(false)]
        public TBoldObject BoldObject {
            get {
                return this._BoldObject;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Eco.UmlRt.IStructuralFeature[] Members {
            get {
                return this._Members;
            }
        }

        /// <summary>
        /// Running the BoldLockRegions unit's class constructor first means its shared statics are
        /// initialised before this type is used; each type in this document has a matching static
        /// constructor for its own unit.
        /// </summary>
        static TRegionElement() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldLockRegions).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldLockRegions")]
    public partial class TBoldRegionExpander {
        /// <summary>
        /// The type system is handed to every lookup this expander creates, both the four
        /// long-lived ones below and the temporary ones made per expansion call.
        /// </summary>
        internal Eco.UmlRt.IEcoTypeSystem typeSystem;
        /// <summary>
        /// These two lookups collect results and keep growing across expansion calls until Clear is
        /// called; the Expand methods never empty them.
        /// </summary>
        internal TBoldRegionLookup newParentRegions;
        internal TBoldRegionLookup newSubRegions;
        /// <summary>
        /// Work queues; each loop runs while its queue is non-empty and is refilled by the regions
        /// found in the previous round.
        /// </summary>
        internal TBoldOrderedRegionLookup subregionQueue;
        internal TBoldOrderedRegionLookup parentQueue;
        internal TBoldLockManagerProgressEvent progressHandler;

        /// <summary>
        /// The first number passed to the handler counts regions found so far and the second counts
        /// regions still waiting in both queues, so a caller can show progress as found against
        /// found plus pending.
        /// </summary>
        internal void ReportProgress() {
            if (get_OnProgress() != null) {
                get_OnProgress().Invoke(
                 newParentRegions.Count + newSubRegions.Count,
                  parentQueue.Count + subregionQueue.Count);
            }
        }

        protected internal void Clear() {
            // Clear all local structures. This prepares the region expander for a new expansion
            newParentRegions.Clear();
            newSubRegions.Clear();
            parentQueue.Clear();
            subregionQueue.Clear();
        }

        /// <summary>
        /// Empties Result, then moves every region in Regions whose Definition and exact
        /// root-locator type both equal those of Region into Result, removing each one from
        /// Regions. Region is still in Regions when this runs, so it is compared against itself as
        /// well. The traverser is released in the finally block even if a comparison throws.
        /// </summary>
        protected internal void ExtractSimilarRegions(TBoldRegionLookup Regions, TBoldRegion Region, TBoldRegionLookup Result) {
            TBoldRegion LoopRegion;
            TBoldIndexableListTraverser ListTraverser;
            // Clear result
            Result.Clear();
            // Extract similar regions, ie. regions with the same definition and type of root locator
            ListTraverser = Regions.CreateTraverser();
            try {
                while (!(ListTraverser.EndOfList)) {
                    LoopRegion = ((TBoldRegion)(ListTraverser.Item));
                    if ((System.Object.Equals(LoopRegion.Definition, Region.Definition)
                                && System.Object.Equals(TLocatorHelper.GetExactBoldType(LoopRegion.RootLocator), TLocatorHelper.GetExactBoldType(Region.RootLocator)))) {
                        Result.Add(LoopRegion);
                        Regions.Remove(LoopRegion);
                    }
                    ListTraverser.Next();
                }
            }
            finally {
                ListTraverser.DisconnectTraverser();
                ListTraverser.Free();
            }
        }

        /// <summary>
        /// All four working lookups are created here and live as long as the expander; Clear
        /// empties them for reuse.
        /// </summary>
        public TBoldRegionExpander(Eco.UmlRt.IEcoTypeSystem typeSystem) {
            this.typeSystem = typeSystem;
            this.newParentRegions = new TBoldRegionLookup(typeSystem);
            this.newSubRegions = new TBoldRegionLookup(typeSystem);
            this.parentQueue = new TBoldOrderedRegionLookup(typeSystem);
            this.subregionQueue = new TBoldOrderedRegionLookup(typeSystem);
        }

        /*
        **  Expand all regions in RegionsToExpand with all their known parents.
        */
        public void ExpandParentRegions(TBoldRegionLookup RegionsToExpand, TBoldRegionLookup KnownParentRegions, TBoldRegionLookup KnownSubregions, TBoldSystem System) {
            // Holds the batch of similar regions taken from the queue each round;
            // ExtractSimilarRegions clears it before refilling it.
            TBoldRegionLookup RegionsToExpandWithSimilarRegions;
            TBoldRegionLookup ExpandedParentRegions;

            // Logging happens only when a debug log handler has been set in the BoldLockRegions
            // unit.
            if (Eco.Internal.Units.BoldLockRegions.BoldRegionExpansionDebugLogHandler != null) {
                Eco.Internal.Units.BoldLockRegions.BoldRegionExpansionDebugLogHandler.Separator();
                Eco.Internal.Units.BoldLockRegions.BoldRegionExpansionDebugLogHandler.Log(Eco.Internal.Units.BORepresentationConst.sRegionLogExpandingParents);
            }
            // Initialize data structures
            parentQueue.AddRegionLookup(RegionsToExpand);
            RegionsToExpandWithSimilarRegions = new TBoldRegionLookup(typeSystem);
            ExpandedParentRegions = new TBoldRegionLookup(typeSystem);
            while (parentQueue.Count > 0) {
                // Get all regions that will be expanded at a later phase and expand the first one together
                // with these regions
                ExtractSimilarRegions(parentQueue, parentQueue.FirstRegion, RegionsToExpandWithSimilarRegions);
                // Expands the whole batch one level up, with NewParentRegions and
                // KnownParentRegions passed in alongside the batch, and writes the regions it
                // finds into ExpandedParentRegions.
                RegionsToExpandWithSimilarRegions.FetchAndExpandOneLevelParentRegions(ExpandedParentRegions, NewParentRegions, KnownParentRegions, System);

                // Update internal lookups
                parentQueue.AddRegionLookup(ExpandedParentRegions);
                NewParentRegions.AddRegionLookup(ExpandedParentRegions);

                // Add sub regions referenced from the expansion to expand list
                subregionQueue.AddRegionLookupWithFilter(ExpandedParentRegions, KnownSubregions);

                // Clear result for next round
                ExpandedParentRegions.Clear();
                this.ReportProgress();
            }
        }
        /*
        **  Expand all regions in RegionsToExpand with all their known sub regions.
        */
        public void ExpandSubregions(TBoldRegionLookup RegionsToExpand, TBoldRegionLookup KnownSubregions, TBoldSystem System) {
            TBoldRegionLookup RegionsToExpandWithSimilarRegions;
            TBoldRegionLookup ExpandedSubRegions;

            if (Eco.Internal.Units.BoldLockRegions.BoldRegionExpansionDebugLogHandler != null) {
                Eco.Internal.Units.BoldLockRegions.BoldRegionExpansionDebugLogHandler.Separator();
                Eco.Internal.Units.BoldLockRegions.BoldRegionExpansionDebugLogHandler.Log(Eco.Internal.Units.BORepresentationConst.sRegionLogExpandingSubregions);
            }

            // Initialize data structures
            subregionQueue.AddRegionLookup(RegionsToExpand);
            RegionsToExpandWithSimilarRegions = new TBoldRegionLookup(typeSystem);
            ExpandedSubRegions = new TBoldRegionLookup(typeSystem);

            while (subregionQueue.Count > 0) {
                // Get all regions that will be expanded at a later phase and expand the first one together
                // with these regions
                ExtractSimilarRegions(subregionQueue, subregionQueue.FirstRegion, RegionsToExpandWithSimilarRegions);
                // Unlike the parent case, the subregion queue itself is passed in here, together
                // with NewSubRegions and KnownSubregions.
                RegionsToExpandWithSimilarRegions.FetchAndExpandOneLevelSubRegions(ExpandedSubRegions, subregionQueue, NewSubRegions, KnownSubregions, System);

                // Update internal lookups
                subregionQueue.AddRegionLookup(ExpandedSubRegions);
                NewSubRegions.AddRegionLookup(ExpandedSubRegions);

                // Clear result for next round
                ExpandedSubRegions.Clear();
                this.ReportProgress();
            }
        }

        /// <summary>
        /// Grows Regions in place to its full enclosure: first every parent, then every subregion
        /// of the enlarged set, which now includes the parents. The same empty lookup is passed for
        /// both known sets.
        /// </summary>
        public void ExpandRegionEnclosure(TBoldRegionLookup Regions, TBoldSystem System) {
            TBoldRegionLookup DummyLookup;

            DummyLookup = new TBoldRegionLookup(typeSystem);
            // First expand with all parent regions and add the result to the enclosure
            ExpandParentRegions(Regions, DummyLookup, DummyLookup, System);
            // Parents must be merged into Regions before the subregion pass so their subregions
            // are expanded too.
            Regions.AddRegionLookup(NewParentRegions);
            // Then expand with all sub regions and add the result to the enclosure
            ExpandSubregions(Regions, DummyLookup, System);
            // NewParentRegions and NewSubRegions keep their contents after this call, so call
            // Clear before reusing the expander.
            Regions.AddRegionLookup(NewSubRegions);
        }

        [System.ComponentModel.Browsable(false)]
        public TBoldRegionLookup NewParentRegions {
            get {
                return newParentRegions;
            }
        }


        [System.ComponentModel.Browsable(false)]
        public TBoldRegionLookup NewSubRegions {
            get {
                return newSubRegions;
            }
        }

        /// <summary>
        /// Reads and writes of the single handler field are guarded by a lock on the expander, as
        /// are the event accessors below.
        /// </summary>
        public TBoldLockManagerProgressEvent get_OnProgress() {
            lock (this) {
                return progressHandler;
            }
        }

        public void set_OnProgress(TBoldLockManagerProgressEvent Value) {
            lock (this) {
                progressHandler = Value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public event TBoldLockManagerProgressEvent OnProgress {
            add {
              lock (this) {
                progressHandler = value;
              }
            }
            remove {
              lock (this) {
                if (progressHandler == value) {
                  progressHandler = null;
                }
              }
            }
        }

        /// <summary>
        /// This method and the class-level helpers below forward to TObjectHelper, passing either
        /// this instance or the given class reference.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        public Elrevia.Delphi.DelphiClassRef ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static string ClassName(RegionExpanderClassRef Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static bool ClassNameIs(RegionExpanderClassRef Self, [System.Runtime.InteropServices.InAttribute()] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static Elrevia.Delphi.DelphiClassRef ClassParent(RegionExpanderClassRef Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static System.Type ClassInfo(RegionExpanderClassRef Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static bool InheritsFrom(RegionExpanderClassRef Self, Elrevia.Delphi.DelphiClassRef AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static System.Reflection.MemberInfo MethodAddress(RegionExpanderClassRef Self, [System.Runtime.InteropServices.InAttribute()] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static string MethodName(RegionExpanderClassRef Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TBoldRegionExpander() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldLockRegions).TypeHandle);
        }

    }

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldLockRegions")]
    public class TBoldOrderedRegionLookup : TBoldRegionLookup {
        /// <summary>
        /// The first region is element zero of the integer index stored in the shared IndexSeqNum
        /// slot; callers here only read it when Count is above zero.
        /// </summary>
        internal TBoldRegion GetFirstIndexedRegion() {
            TBoldRegion FirstRegion;
            TBoldRegionLookup Regions;
            Regions = this;
            FirstRegion = ((TBoldRegion)(((TBoldIntegerIndex)(Regions[Eco.Internal.Units.BoldLockRegions.IndexSeqNum]))[0]));
            return FirstRegion;
        }

        /// <summary>
        /// Each construction adds a new integer index and passes the static IndexSeqNum to
        /// SetIndexVariable by reference, so the index position is shared by every ordered lookup
        /// rather than kept per instance.
        /// </summary>
        public TBoldOrderedRegionLookup(Eco.UmlRt.IEcoTypeSystem typeSystem) : 
                base(typeSystem) {
            TBoldIntegerIndex IndexSeqNum;
            IndexSeqNum = new TBoldIntegerIndex();
            Eco.Internal.Units.BoldIndexableList.SetIndexVariable(ref Eco.Internal.Units.BoldLockRegions.IndexSeqNum, this.AddIndex(IndexSeqNum));
        }

        [System.ComponentModel.Browsable(false)]
        public TBoldRegion FirstRegion {
            get {
                return this.GetFirstIndexedRegion();
            }
        }

        static TBoldOrderedRegionLookup() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldLockRegions).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldSystemPersistenceHandler")]
    public partial class TBoldTimeMappingCache {
        /// <summary>
        /// Two parallel arrays of equal length: slot i of timestamps pairs with slot i of
        /// clockTimes.
        /// </summary>
        internal int[] timestamps;
        internal System.DateTime[] clockTimes;
        /// <summary>
        /// Position of the next write; it wraps to zero at the end of the arrays, so the oldest
        /// pair is overwritten once the ring is full.
        /// </summary>
        internal int nextIndex;
        /// <summary>
        /// Number of valid slots, capped at the array length; lookups scan only this many slots
        /// from index zero.
        /// </summary>
        internal int storedCount;

        /// <summary>
        /// Both arrays get length MaxCount, or zero when MaxCount is negative. The copy branches
        /// read the fields before they are first assigned. Add needs a MaxCount above zero to have
        /// a slot to write to.
        /// </summary>
        public TBoldTimeMappingCache(int MaxCount) {
            int[] newTimestamps;
            System.DateTime[] newClockTimes;
            int copyLength;
            // Setup entries for timestamps
            newTimestamps = new int[(MaxCount < 0) ? 0 : MaxCount];
            if ((MaxCount > 0) && (timestamps != null)) {
                copyLength = timestamps.Length;
                if (copyLength > MaxCount) {
                    copyLength = MaxCount;
                }
                if (copyLength > 0) {
                    System.Array.Copy(timestamps, newTimestamps, copyLength);
                }
            }
            timestamps = newTimestamps;
            // Setup entries for clock times
            newClockTimes = new System.DateTime[(MaxCount < 0) ? 0 : MaxCount];
            if ((MaxCount > 0) && (clockTimes != null)) {
                copyLength = clockTimes.Length;
                if (copyLength > MaxCount) {
                    copyLength = MaxCount;
                }
                if (copyLength > 0) {
                    System.Array.Copy(clockTimes, newClockTimes, copyLength);
                }
            }
            clockTimes = newClockTimes;
        }

        /// <summary>
        /// Linear scan of the first storedCount slots that returns the first match; ClockTime is
        /// changed only when a match is found. With nothing stored the bound is -1, the loop is
        /// skipped and the result is false.
        /// </summary>
        public bool TimeForTimestamp(int Timestamp, ref System.DateTime ClockTime) {
            int LoopBound;
            int LoopCounter;
            bool found;
            found = false;
            // The bound is the smaller of the last array index and the last used slot. For
            // example, with MaxCount 3 and one Add, min(2, 0) gives 0, so only slot 0 is checked.
            LoopBound = System.Math.Min(((timestamps != null) ? (timestamps.Length - 1) : -1), (storedCount - 1));
            LoopCounter = 0;
            if (LoopBound >= LoopCounter) {
                // The do-while stops when the counter reaches bound plus one, so slots 0 up to the
                // original bound are checked.
                LoopBound = (LoopBound + 1);
                do {
                    if ((timestamps[LoopCounter] == Timestamp)) {
                        ClockTime = clockTimes[LoopCounter];
                        found = true;
                        break;
                    }
                    LoopCounter = (LoopCounter + 1);
                }
                while (!(LoopCounter == LoopBound));
            }
            return found;
        }

        /// <summary>
        /// Mirror of TimeForTimestamp that searches by clock time, using DateTime equality;
        /// Timestamp is changed only on a match. If the same time was added twice, the lower slot
        /// wins.
        /// </summary>
        public bool TimestampForTime(System.DateTime ClockTime, ref int Timestamp) {
            int LoopBound;
            int LoopCounter;
            bool found;
            found = false;
            LoopBound = System.Math.Min(((clockTimes != null) ? (clockTimes.Length - 1) : -1), (storedCount - 1));
            LoopCounter = 0;
            if (LoopBound >= LoopCounter) {
                LoopBound = (LoopBound + 1);
                do {
                    if ((clockTimes[LoopCounter] == ClockTime)) {
                        Timestamp = timestamps[LoopCounter];
                        found = true;
                        break;
                    }
                    LoopCounter = (LoopCounter + 1);
                }
                while (!(LoopCounter == LoopBound));
            }
            return found;
        }

        /// <summary>
        /// Stores the pair at nextIndex, then advances it. With MaxCount 3, four Adds write slots
        /// 0, 1, 2 and then 0 again, leaving nextIndex 1 and storedCount 3; the first pair is gone.
        /// </summary>
        public void Add(int Timestamp, System.DateTime ClockTime) {
            // Add entries to current pointer position
            timestamps[nextIndex] = Timestamp;
            clockTimes[nextIndex] = ClockTime;
            // increase mapping pointer and let it wrap around at end of array
            this.nextIndex = ((this.nextIndex + 1) % ((timestamps != null) ? timestamps.Length : 0));
            // keep track of number of stored mappings
            if ((this.storedCount < ((timestamps != null) ? timestamps.Length : 0))) {
                storedCount = (storedCount + 1);
            }
        }

        /// <summary>
        /// Same forwarding helpers as on the region expander, here taking
        /// TBoldTimeMappingCacheFactory as the class reference.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        public Elrevia.Delphi.DelphiClassRef ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static string ClassName(TBoldTimeMappingCacheFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static bool ClassNameIs(TBoldTimeMappingCacheFactory Self, [System.Runtime.InteropServices.InAttribute()] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static Elrevia.Delphi.DelphiClassRef ClassParent(TBoldTimeMappingCacheFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static System.Type ClassInfo(TBoldTimeMappingCacheFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static bool InheritsFrom(TBoldTimeMappingCacheFactory Self, Elrevia.Delphi.DelphiClassRef AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static System.Reflection.MemberInfo MethodAddress(TBoldTimeMappingCacheFactory Self, [System.Runtime.InteropServices.InAttribute()] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod((Elrevia.Delphi.TMethodKind.Function | Elrevia.Delphi.TMethodKind.ClassMethod))]
        public static string MethodName(TBoldTimeMappingCacheFactory Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TBoldTimeMappingCache() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystemPersistenceHandler).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public class TBoldExternalIdServiceImpl : TBoldSystemExtension, Eco.Services.IExternalIdService {
        private System.Collections.ArrayList locators;
        /// <summary>
        /// A new GUID is made for each service instance, so ids built from it resolve only through
        /// this instance; ObjectForId rejects the GUID of any other.
        /// </summary>
        private System.Guid spaceId;

        /// <summary>
        /// The locator list starts empty and is only ever appended to, so its indexes stay stable
        /// for the life of the service.
        /// </summary>
        public TBoldExternalIdServiceImpl(TBoldSystem BoldSystem) : 
                base(BoldSystem) {
            this.spaceId = System.Guid.NewGuid();
            locators = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Produces one of four shapes. A null locator gives "&lt;null&gt;". A DefaultId with an
        /// int key gives "classId:key", such as "5:42". A DefaultId with another key gives
        /// "classId:C:" followed by the key serialized as SOAP. Any other id gives "spaceGuid:n",
        /// where n is the locator's position in the list.
        /// </summary>
        public string IdForObject(Eco.ObjectRepresentation.IObject obj) {
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal locator;
            Eco.DataRepresentation.ObjectId id;
            System.Runtime.Serialization.Formatters.Soap.SoapFormatter SoapFormatter_;
            System.IO.MemoryStream stream;
            System.IO.StreamReader streamReader;
            string externalId;

            locator = ((Eco.Internal.CoreGate.IDefaultCacheLocatorInternal)(BoldSystem.ObjectRepresentationProvider.LocatorForIObject(obj)));
            if ((locator == null)) {
                externalId = "<null>";
            }
            else {
                id = TLocatorHelper.GetBoldObjectId(locator);
                // Only DefaultId values are encoded from the id itself; any other id kind goes
                // through the in-memory locator list.
                if ((id is Eco.DataRepresentation.DefaultId)) {
                    if ((id.Key is int)) {
                        externalId = (id.ClassId.ToString() + (":" + ((int)(id.Key)).ToString()));
                    }
                    else {
                        SoapFormatter_ = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
                        stream = new System.IO.MemoryStream();
                        SoapFormatter_.FilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
                        SoapFormatter_.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.XsdString;
                        SoapFormatter_.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                        // The key is written as SOAP XML into memory, then the stream is rewound
                        // so the reader returns the whole document, which becomes the tail of the
                        // id.
                        SoapFormatter_.Serialize(stream, id.Key);
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        streamReader = new System.IO.StreamReader(stream);
                        externalId = (id.ClassId.ToString() + (":C:" + streamReader.ReadToEnd()));
                    }
                }
                else {
                    // The index comes from the count before the Add, so the first such id ends in
                    // ":0". Each call appends, so asking twice for the same object gives two
                    // different ids.
                    externalId = (spaceId.ToString() + (":" + locators.Count.ToString()));
                    locators.Add(locator);
                }
            }
            return externalId;
        }

        /// <summary>
        /// Reverses IdForObject. The id is split into at most three parts, so a colon inside the
        /// serialized key stays in the third part. Ids that name a DefaultId are looked up in the
        /// cache and fetched through the persistence handler when no object is present yet.
        /// </summary>
        public Eco.ObjectRepresentation.IObject ObjectForId(string id) {
            object boldId;
            System.Runtime.Serialization.Formatters.Soap.SoapFormatter SoapFormatter_;
            System.IO.MemoryStream stream;
            string[] pairs;
            Eco.DataRepresentation.ObjectId boldObjectId;
            Eco.Cache.Locator locator;
            Eco.ObjectRepresentation.IObject foundObject;
            System.IO.StreamWriter streamWriter;
            System.Guid spaceGuid;
            string[] parts;

            // A fixed three-slot array lets pairs[1] and pairs[2] be read even when the split
            // gives fewer parts; missing slots stay null.
            pairs = new string[3];
            if (id == "<null>") {
                foundObject = null;
            }
            else {
                parts = id.Split(new char[] {
                        ':'}, 3);
                System.Array.Copy(parts, 0, pairs, 0, ((parts.Length > 3) ? 3 : parts.Length));
                // A second part of "C" marks the serialized-key form; here pairs[0] is the class
                // id and pairs[2] the SOAP text.
                if (pairs[1] == "C") {
                    SoapFormatter_ = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
                    stream = new System.IO.MemoryStream();
                    streamWriter = new System.IO.StreamWriter(stream);
                    // Deserialization uses TypeFilterLevel.Low, while serialization in IdForObject
                    // used Full.
                    SoapFormatter_.FilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                    SoapFormatter_.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.XsdString;
                    SoapFormatter_.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                    streamWriter.Write(pairs[2]);
                    streamWriter.Flush();
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    boldId = SoapFormatter_.Deserialize(stream);
                    // The deserialized key is cast to int and paired with the class id parsed from
                    // the first part to rebuild the DefaultId.
                    boldObjectId = new Eco.DataRepresentation.DefaultId((int)boldId, int.Parse(pairs[0]));
                    foundObject = BoldSystem.ObjectRepresentationProvider.IObjectForLocator(BoldSystem.AsIEcoCacheSpace.GetLocatorById(boldObjectId));
                    if ((foundObject == null)) {
                        // When the cache holds no object for the id, an ensured locator is created
                        // and fetched, then the object is read from that locator.
                        locator = BoldSystem.AsIEcoCacheSpace.GetEnsuredLocatorById(boldObjectId);
                        BoldSystem.SystemPersistenceHandler.Fetch(locator);
                        foundObject = BoldSystem.ObjectRepresentationProvider.IObjectForLocator(locator);
                    }
                }
                else {
                    string rawId = pairs[0];
                    // A first part longer than ten characters is read as the space GUID written
                    // for locator-list ids; shorter ones are parsed as class ids.
                    if (((rawId != null) ? rawId.Length : 0) > 10) {
                        spaceGuid = new System.Guid(pairs[0]);
                        // Locator indexes are meaningful only for the service instance that issued
                        // them, so a different GUID raises an ArgumentException.
                        if (!(spaceGuid.Equals(spaceId))) {
                            throw new System.ArgumentException(Eco.Internal.Units.BORepresentationConst.sInternalIDFromOtherEcoSpace);
                        }
                        // The second part is the index into the locator list recorded by
                        // IdForObject.
                        foundObject = BoldSystem.ObjectRepresentationProvider.IObjectForLocator(((Eco.Cache.Locator)(locators[int.Parse(pairs[1])])));
                    }
                    else {
                        // For the plain "classId:key" form, pairs[1] is the key and pairs[0] the
                        // class id; the lookup and fetch follow the same steps as the
                        // serialized-key branch.
                        boldObjectId = new Eco.DataRepresentation.DefaultId(int.Parse(pairs[1]), int.Parse(pairs[0]));
                        foundObject = BoldSystem.ObjectRepresentationProvider.IObjectForLocator(BoldSystem.AsIEcoCacheSpace.GetLocatorById(boldObjectId));
                        if ((foundObject == null)) {
                            locator = BoldSystem.AsIEcoCacheSpace.GetEnsuredLocatorById(boldObjectId);
                            BoldSystem.SystemPersistenceHandler.Fetch(locator);
                            foundObject = BoldSystem.ObjectRepresentationProvider.IObjectForLocator(locator);
                        }
                    }
                }
            }
            return foundObject;
        }

        static TBoldExternalIdServiceImpl() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public abstract class TBoldAbstractTransActionHandler : TBoldAbstractOldValueHandler {

        /// <summary>
        /// Subclasses supply the state; the TransactionState property simply returns whatever this
        /// reports.
        /// </summary>
        protected internal abstract TBoldTransactionState GetTransactionState();

        public abstract void StartTransaction();

        public abstract void CommitTransaction();

        public abstract void RollbackTransaction();

        [System.ComponentModel.Browsable(false)]
        public TBoldTransactionState TransactionState {
            get {
                return this.GetTransactionState();
            }
        }

        static TBoldAbstractTransActionHandler() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    [System.Serializable()]
    public class EBoldOperationFailedForObjectList : EcoException {
        /// <summary>
        /// Set only by the constructor that takes an id list; with the CreateFmt constructor it
        /// stays null, so ObjectList returns null.
        /// </summary>
        internal Eco.ObjectRepresentation.IObjectList failedObjects;

        public EBoldOperationFailedForObjectList(string msg, object[] args, Eco.DataRepresentation.ObjectIdList IdList, TBoldSystem System) : 
                base(msg, args, default(EcoExceptionFlags)) {
            // The failing ids are turned into live objects at construction time through the given
            // system.
            failedObjects = System.IdListToIObjectList(IdList);
        }

        static EBoldOperationFailedForObjectList() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
        }

        [Elrevia.Delphi.TIdentifier("CreateFmt")]
        public EBoldOperationFailedForObjectList([System.Runtime.InteropServices.InAttribute()] string msg, object[] args, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(default(EcoExceptionFlags))] EcoExceptionFlags flags) : 
                base(msg, args, flags) {
        }

        [System.ComponentModel.Browsable(false)]
        public Eco.ObjectRepresentation.IObjectList ObjectList {
            get {
                return failedObjects;
            }
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.DefaultCacheAndFrontsideLocator")]
    public class DefaultLocatorFactoryImpl : Eco.Internal.CoreGate.AbstractDefaultCacheLocatorFactory, Eco.Internal.CoreGate.IDefaultLocatorFactory {
        /// <summary>
        /// Passed to every locator created afterwards, so set LocatorOwner before calling
        /// CreateLocator; changing it later does not touch locators already made.
        /// </summary>
        internal object locatorOwner;

        public override Eco.Internal.CoreGate.IDefaultCacheLocatorInternal CreateLocator() {
            return new TLocatorImpl(locatorOwner);
        }

        public object LocatorOwner {
            get {
                return locatorOwner;
            }
            set {
                locatorOwner = value;
            }
        }

        /// <summary>
        /// Returns this same instance typed as the abstract factory.
        /// </summary>
        public Eco.Internal.CoreGate.AbstractDefaultCacheLocatorFactory Factory {
            get {
                return this;
            }
        }

        static DefaultLocatorFactoryImpl() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.DefaultCacheAndFrontsideLocator).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.DefaultCacheAndFrontsideLocator")]
    public class TLocatorImpl : DefaultFrontsideLocator, Eco.Internal.CoreGate.IDefaultCacheLocatorInternal {
        /// <summary>
        /// Plain storage fields with no checks; the properties below read and write them directly.
        /// </summary>
        internal object system;
        internal object objectRef;
        internal object objectId;
        internal System.Collections.ArrayList embeddedSingleLinks;

        /// <summary>
        /// Because this property is named System, code inside the class must write global::System
        /// to reach the System namespace, as the static constructor does.
        /// </summary>
        public object System {
            get {
                return system;
            }
            set {
                system = value;
            }
        }

        public object Object_ {
            get {
                return objectRef;
            }
            set {
                objectRef = value;
            }
        }

        public object ObjectId {
            get {
                return objectId;
            }
            set {
                objectId = value;
            }
        }

        public System.Collections.ArrayList EmbeddedSingleLinks {
            get {
                return embeddedSingleLinks;
            }
            set {
                embeddedSingleLinks = value;
            }
        }

        static TLocatorImpl() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.DefaultCacheAndFrontsideLocator).TypeHandle);
        }

        /// <summary>
        /// The owner goes only to the base constructor; the system, object, id and link fields
        /// start out null.
        /// </summary>
        public TLocatorImpl(object owner) : 
                base(owner) {
        }
    }
}
