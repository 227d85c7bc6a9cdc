namespace Eco.Internal
{
    using System.Collections;
    using Elrevia.Delphi;
    using Eco.Internal.CoreGate;
    using Eco.UmlRt;

    /// <summary>
    /// Gives the regions an object or a member belongs to, from the model's region definitions;
    /// one region object is kept per definition and root object.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldLockRegions")]
    public class TBoldRegionFactory : TBoldAbstractRegionFactory
    {
        private TBoldRegionDefinitions definitions;
        private IEcoTypeSystem typeSystem;
        private Eco.Framework.IObjectRepresentationProvider objectRepresentationProvider;
        private Hashtable regions = new Hashtable();

        public TBoldRegionFactory(TBoldRegionDefinitions Definitions, IEcoTypeSystem TypeSystem)
        {
            this.definitions = Definitions;
            this.typeSystem = TypeSystem;
        }

        public TBoldRegionDefinitions Definitions
        {
            get
            {
                return this.definitions;
            }
        }

        public IEcoTypeSystem TypeSystem
        {
            get
            {
                return this.typeSystem;
            }
        }

        public Eco.Framework.IObjectRepresentationProvider ObjectRepresentationProvider
        {
            get
            {
                return this.objectRepresentationProvider;
            }
            set
            {
                this.objectRepresentationProvider = value;
            }
        }

        public TBoldRegion GetRegion(TBoldConcreteRegionDefinition Definition, IDefaultCacheLocatorInternal RootLocator)
        {
            // One region object per id: the first request creates it, and later requests with the
            // same definition and root locator get that same object. Nothing here removes an
            // entry.
            string id = TBoldRegion.MakeId(Definition, RootLocator);
            TBoldRegion result = (TBoldRegion)this.regions[id];
            if (result == null)
            {
                result = new TBoldRegion(this, Definition, RootLocator);
                this.regions[id] = result;
            }
            return result;
        }

        public override void GetRegionsForObject(TBoldObject Obj, ArrayList ResultList)
        {
            // Without definitions nothing is added. The list is appended to, never cleared, so the
            // caller's existing entries stay.
            if (this.definitions == null)
            {
                return;
            }
            // Each region found here is rooted at the object itself, through its own locator.
            foreach (TBoldConcreteRegionDefinition definition in this.definitions.GetDefinitionsForClass(Obj.BoldClassTypeInfo))
            {
                ResultList.Add(GetRegion(definition, Obj.BoldObjectLocator));
            }
        }

        public override ArrayList GetRegionsForMember(TBoldObject Obj, IStructuralFeature StructuralFeature)
        {
            ArrayList result = new ArrayList();
            if (this.definitions == null)
            {
                return result;
            }
            foreach (TBoldConcreteRegionDefinition definition in this.definitions.GetDefinitionsForClass(Obj.BoldClassTypeInfo))
            {
                // Only the definitions that list the member give a region; the object is the root
                // of each.
                if (definition.IncludesMember(StructuralFeature))
                {
                    result.Add(GetRegion(definition, Obj.BoldObjectLocator));
                }
            }
            return result;
        }
    }
}
