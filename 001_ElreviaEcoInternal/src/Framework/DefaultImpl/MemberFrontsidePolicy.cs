namespace Eco.Framework.DefaultImpl
{
    using System.Collections;
    using Eco.Cache;
    using Eco.Internal;
    using Eco.ObjectRepresentation;
    using Eco.Services;
    using Eco.UmlRt;

    /// <summary>
    /// How the front side reads and writes one member through the cache. An attribute's value is
    /// passed as it is; a single association end holds the object at the other end (the locator
    /// is the object); a multi end is the live list of the objects at the other end, which links
    /// and unlinks as it is changed. A member that is not loaded is fetched first. A member derived
    /// by its OCL takes the value of that expression, evaluated on its object when it is read.
    /// </summary>
    public class MemberFrontsidePolicy
    {
        private FrontsidePolicy policy;
        private IStructuralFeature feature;
        private int index;

        public MemberFrontsidePolicy(FrontsidePolicy Policy, IStructuralFeature Feature)
        {
            this.policy = Policy;
            this.feature = Feature;
            this.index = Feature.IndexInAllStructuralFeatures;
        }

        public IStructuralFeature Feature
        {
            get
            {
                return this.feature;
            }
        }

        private bool IsAssociationEnd
        {
            get
            {
                return this.feature is IAssociationEnd;
            }
        }

        private bool IsMulti
        {
            get
            {
                return IsAssociationEnd && !this.feature.Multiplicity.IsSingle;
            }
        }

        private void EnsureFetched(Locator locator)
        {
            ICache cache = this.policy.Cache;
            if (cache.IsPersistent(locator) && cache.GetMemberPersistenceState(locator, this.index) == PersistenceState.Invalid && this.policy.PersistenceHandler != null)
            {
                this.policy.PersistenceHandler.Fetch(locator, this.feature);
            }
        }

        /// <summary>
        /// The member's value as the program sees it: objects are the objects the program holds
        /// (see FrontsidePolicy.GetFrontendObject), and a multi end is a live list of them.
        /// </summary>
        public object RetrieveMemberValue(Locator locator)
        {
            string derivation = this.feature.EcoStructuralFeature.DerivationOcl;
            if (this.feature.EcoStructuralFeature.IsDerived && !string.IsNullOrEmpty(derivation))
            {
                return DerivedMemberValue(locator, derivation);
            }
            EnsureFetched(locator);
            object result = this.policy.Cache.GetCurrentValue(locator, this.index);
            if (IsMulti)
            {
                result = new FrontendObjectList(this.policy, (IList)result);
            }
            else if (IsAssociationEnd)
            {
                result = this.policy.GetFrontendObject(result as DefaultFrontsideLocator);
            }
            return result;
        }

        /// <summary>
        /// The value of the member's derivation on the object, as RetrieveMemberValue gives it.
        /// </summary>
        private object DerivedMemberValue(Locator locator, string derivation)
        {
            IOclService ocl = (IOclService)this.policy.ServiceProvider.GetEcoService(typeof(IOclService));
            IElement value = ocl.Evaluate(this.policy.IObjectForLocator(locator), derivation);
            if (IsMulti)
            {
                ArrayList locators = new ArrayList();
                if (value != null)
                {
                    foreach (IElement item in value.GetAsCollection())
                    {
                        locators.Add(this.policy.LocatorForIObject((IObject)item));
                    }
                }
                return new FrontendObjectList(this.policy, locators);
            }
            return value == null ? null : value.AsObject;
        }

        /// <summary>
        /// Writes the value: an attribute's value is checked by the cache against the attribute's
        /// type; an object is written as its locator; a list replaces the end's contents.
        /// </summary>
        public void ApplyMemberValue(Locator locator, object value)
        {
            if (this.feature.Changeability == ChangeableKind.Frozen && this.policy.Cache.GetPersistenceState(locator) != PersistenceState.Modified)
            {
                throw new System.InvalidOperationException(((IModelElement)this.feature).Name);
            }
            EnsureFetched(locator);
            if (IsMulti)
            {
                IList list = (IList)this.policy.Cache.GetCurrentValue(locator, this.index);
                list.Clear();
                if (value != null)
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        list.Add(this.policy.GetLocatorFromFrontendObject(item));
                    }
                }
            }
            else if (IsAssociationEnd)
            {
                this.policy.Cache.SetCurrentValue(locator, this.index, this.policy.GetLocatorFromFrontendObject(value));
            }
            else
            {
                this.policy.Cache.SetCurrentValue(locator, this.index, value);
            }
        }

        /// <summary>
        /// Empties an association end (used when its object is deleted).
        /// </summary>
        public void ClearMemberValue(Locator locator)
        {
            if (IsMulti)
            {
                EnsureFetched(locator);
                ((IList)this.policy.Cache.GetCurrentValue(locator, this.index)).Clear();
            }
            else if (RetrieveMemberValue(locator) != null)
            {
                this.policy.Cache.SetCurrentValue(locator, this.index, null);
            }
        }

        /// <summary>
        /// The property of this member on one object.
        /// </summary>
        public IProperty CreatePropertyAdapter(DefaultFrontsideLocator locator)
        {
            IProperty result;
            if (IsMulti)
            {
                result = new TBoldObjectListPropertyAdapter(locator, this.feature);
            }
            else if (IsAssociationEnd)
            {
                result = new TBoldObjectReferencePropertyAdapter(locator, this.feature);
            }
            else
            {
                result = new TBoldAttributePropertyAdapter(locator, this.feature);
            }
            return result;
        }
    }
}
