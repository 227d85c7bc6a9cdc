namespace Eco.Internal
{
    using System.Collections;
    using Elrevia.Delphi;
    using Eco.UmlRt;

    /// <summary>
    /// A set of regions, found by their id (TBoldRegion.AsString), with indexes that may be added
    /// over it (an ordered lookup keeps an index by sequence). Adding a region that is already in
    /// the set does nothing.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldLockRegions")]
    public class TBoldRegionLookup
    {
        private IEcoTypeSystem typeSystem;
        private ArrayList items = new ArrayList();
        private Hashtable byId = new Hashtable();
        private ArrayList indexes = new ArrayList();

        public TBoldRegionLookup(IEcoTypeSystem typeSystem)
        {
            this.typeSystem = typeSystem;
        }

        public IEcoTypeSystem TypeSystem
        {
            get
            {
                return this.typeSystem;
            }
        }

        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        /// <summary>
        /// The index at the position AddIndex gave it.
        /// </summary>
        public TBoldIndex this[int IndexPosition]
        {
            get
            {
                return (TBoldIndex)this.indexes[IndexPosition];
            }
        }

        public int AddIndex(TBoldIndex Index)
        {
            foreach (object item in this.items)
            {
                Index.Add(item);
            }
            this.indexes.Add(Index);
            return this.indexes.Count - 1;
        }

        public void Add(object Item)
        {
            TBoldRegion region = (TBoldRegion)Item;
            if (!this.byId.ContainsKey(region.AsString))
            {
                this.items.Add(region);
                this.byId[region.AsString] = region;
                foreach (TBoldIndex index in this.indexes)
                {
                    index.Add(region);
                }
            }
        }

        public void Remove(object Item)
        {
            TBoldRegion region = (TBoldRegion)Item;
            if (this.byId.ContainsKey(region.AsString))
            {
                TBoldRegion held = (TBoldRegion)this.byId[region.AsString];
                this.items.Remove(held);
                this.byId.Remove(region.AsString);
                foreach (TBoldIndex index in this.indexes)
                {
                    index.Remove(held);
                }
            }
        }

        public void Clear()
        {
            this.items.Clear();
            this.byId.Clear();
            foreach (TBoldIndex index in this.indexes)
            {
                index.Clear(false);
            }
        }

        public bool Includes(TBoldRegion Region)
        {
            return this.byId.ContainsKey(Region.AsString);
        }

        public TBoldRegion FindByID(string Id)
        {
            return (TBoldRegion)this.byId[Id];
        }

        public TBoldIndexableListTraverser CreateTraverser()
        {
            return new TBoldIndexableListTraverser(this.items);
        }

        public void AddRegionLookup(TBoldRegionLookup Regions)
        {
            foreach (TBoldRegion region in Regions.items)
            {
                Add(region);
            }
        }

        /// <summary>
        /// Adds the regions of Regions that Filter does not hold.
        /// </summary>
        public void AddRegionLookupWithFilter(TBoldRegionLookup Regions, TBoldRegionLookup Filter)
        {
            foreach (TBoldRegion region in Regions.items)
            {
                if (!Filter.Includes(region))
                {
                    Add(region);
                }
            }
        }

        /// <summary>
        /// Puts in Result the parent regions of the regions here that none of NewParentRegions,
        /// KnownParentRegions and Result hold yet (the objects are fetched as needed).
        /// </summary>
        public void FetchAndExpandOneLevelParentRegions(TBoldRegionLookup Result, TBoldRegionLookup NewParentRegions, TBoldRegionLookup KnownParentRegions, TBoldSystem System)
        {
            ArrayList parents = new ArrayList();
            foreach (TBoldRegion region in new ArrayList(this.items))
            {
                parents.Clear();
                region.GetParentRegions(parents);
                foreach (TBoldRegion parent in parents)
                {
                    if (!NewParentRegions.Includes(parent) && !KnownParentRegions.Includes(parent))
                    {
                        Result.Add(parent);
                    }
                }
            }
        }

        /// <summary>
        /// Puts in Result the subregions of the regions here that none of the queue, NewSubRegions,
        /// KnownSubregions and Result hold yet (the objects are fetched as needed).
        /// </summary>
        public void FetchAndExpandOneLevelSubRegions(TBoldRegionLookup Result, TBoldRegionLookup Queue, TBoldRegionLookup NewSubRegions, TBoldRegionLookup KnownSubregions, TBoldSystem System)
        {
            ArrayList subregions = new ArrayList();
            foreach (TBoldRegion region in new ArrayList(this.items))
            {
                subregions.Clear();
                region.GetSubregions(subregions);
                foreach (TBoldRegion subregion in subregions)
                {
                    if (!Queue.Includes(subregion) && !NewSubRegions.Includes(subregion) && !KnownSubregions.Includes(subregion))
                    {
                        Result.Add(subregion);
                    }
                }
            }
        }
    }
}
