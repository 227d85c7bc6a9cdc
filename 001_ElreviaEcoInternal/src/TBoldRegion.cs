namespace Eco.Internal
{
    using System.Collections;
    using Elrevia.Delphi;
    using Eco.Cache;
    using Eco.DataRepresentation;
    using Eco.Internal.CoreGate;
    using Eco.ObjectRepresentation;
    using Eco.UmlRt;

    /// <summary>
    /// A region: one region definition applied to one root object. Its elements are the root's
    /// members the definition names; its subregions are the regions of the objects its
    /// navigations lead to; its parents are the regions whose navigations lead to its root.
    /// Values are read through the front side, so objects are fetched as needed.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldLockRegions")]
    public class TBoldRegion
    {
        private TBoldRegionFactory factory;
        private TBoldConcreteRegionDefinition definition;
        private IDefaultCacheLocatorInternal rootLocator;

        public TBoldRegion(TBoldRegionFactory Factory, TBoldConcreteRegionDefinition Definition, IDefaultCacheLocatorInternal RootLocator)
        {
            this.factory = Factory;
            this.definition = Definition;
            this.rootLocator = RootLocator;
        }

        public TBoldRegionFactory Factory
        {
            get
            {
                return this.factory;
            }
        }

        public TBoldConcreteRegionDefinition Definition
        {
            get
            {
                return this.definition;
            }
        }

        public IDefaultCacheLocatorInternal RootLocator
        {
            get
            {
                return this.rootLocator;
            }
        }

        /// <summary>
        /// The id of the region: its definition and its root object's id.
        /// </summary>
        public string AsString
        {
            get
            {
                return MakeId(this.definition, this.rootLocator);
            }
        }

        internal static string MakeId(TBoldConcreteRegionDefinition Definition, IDefaultCacheLocatorInternal RootLocator)
        {
            ObjectId id = TLocatorHelper.GetBoldObjectId(RootLocator);
            return Definition.Name + ":" + id.ClassId.ToString() + ":" + (id.Key == null ? string.Empty : id.Key.ToString());
        }

        public TRegionElement[] GetRegionElements()
        {
            TBoldObject root = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(this.rootLocator);
            return new TRegionElement[] { new TRegionElement(root, this.definition.Members) };
        }

        /// <summary>
        /// The locators of the objects an association end of the object leads to.
        /// </summary>
        private ArrayList Navigate(IDefaultCacheLocatorInternal Locator, IAssociationEnd End)
        {
            ArrayList result = new ArrayList();
            Eco.Framework.IObjectRepresentationProvider provider = this.factory.ObjectRepresentationProvider;
            IObject obj = provider.IObjectForLocator((Locator)Locator);
            if (obj == null || !obj.UmlClass.EcoClass.IsA(((IFeature)End).Owner))
            {
                return result;
            }
            IElement value = obj.Properties[End];
            IObjectList list = value as IObjectList;
            if (list != null)
            {
                for (int i = 0; i <= list.Count - 1; i++)
                {
                    result.Add(provider.LocatorForIObject(list[i]));
                }
            }
            else
            {
                IObject single = Eco.ObjectRepresentation.Impl.ObjectCollectionVariableImpl.AsIObject(value.AsObject);
                if (single != null)
                {
                    result.Add(provider.LocatorForIObject(single));
                }
            }
            return result;
        }

        public void GetSubregions(ArrayList Result)
        {
            foreach (TBoldSubregionReference reference in this.definition.SubregionReferences)
            {
                foreach (IDefaultCacheLocatorInternal locator in Navigate(this.rootLocator, reference.Navigation))
                {
                    Result.Add(this.factory.GetRegion(reference.Subregion, locator));
                }
            }
        }

        public void GetParentRegions(ArrayList Result)
        {
            foreach (TBoldSubregionReference reference in this.definition.ParentReferences)
            {
                IAssociationEnd back = reference.Navigation.OppositeEnd;
                if (back == null)
                {
                    continue;
                }
                foreach (IDefaultCacheLocatorInternal locator in Navigate(this.rootLocator, back))
                {
                    Result.Add(this.factory.GetRegion(reference.Owner, locator));
                }
            }
        }
    }
}
