namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;
    using Eco.Cache;
    using Eco.ObjectRepresentation;
    using Eco.Subscription;
    using Eco.UmlRt;

    /// <summary>
    /// Base of the properties (IProperty) of an object of the default implementation: one member
    /// of one object, read and written through the member's frontside policy. The kinds of member
    /// (attribute, single end, multi end) say how the value looks and compares.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.MemberPropertyAdapter")]
    public abstract class TBoldMemberPropertyAdapter : IProperty
    {
        protected internal DefaultFrontsideLocator fBoldObjectLocator;
        protected internal IStructuralFeature fRtInfo;

        protected TBoldMemberPropertyAdapter(Locator Locator, IStructuralFeature RtInfo)
        {
            this.fBoldObjectLocator = (DefaultFrontsideLocator)Locator;
            this.fRtInfo = RtInfo;
        }

        private Eco.Framework.DefaultImpl.MemberFrontsidePolicy MemberPolicy
        {
            get
            {
                return this.fBoldObjectLocator.GetClassFrontsidePolicy().GetMemberPolicy(this.fRtInfo.EcoStructuralFeature.IndexInAllStructuralFeatures);
            }
        }

        public virtual object AsObject
        {
            get
            {
                return MemberPolicy.RetrieveMemberValue(this.fBoldObjectLocator);
            }
            set
            {
                if (ReadOnly)
                {
                    throw new InvalidOperationException(((IModelElement)this.fRtInfo.Owner).Name + "." + ((IModelElement)this.fRtInfo).Name);
                }
                MemberPolicy.ApplyMemberValue(this.fBoldObjectLocator, value);
            }
        }

        public abstract ContentType ContentType { get; }

        public virtual IClassifier UMLType
        {
            get
            {
                return this.fRtInfo.Type_;
            }
        }

        IClassifier IElement.UmlType
        {
            get
            {
                return UMLType;
            }
        }

        public IDataType UMLDataType
        {
            get
            {
                return this.fRtInfo.Type_ as IDataType;
            }
        }

        /// <summary>
        /// The class at the other end of an association end.
        /// </summary>
        public IClass get_UMLClass()
        {
            IClass result = this.fRtInfo.Type_ as IClass;
            if (result == null && this.fRtInfo.Type_ is ICollectionType)
            {
                result = (IClass)((ICollectionType)this.fRtInfo.Type_).ElementType;
            }
            return result;
        }

        /// <summary>
        /// The collection type of the value: the end's own type for a multi end, else the
        /// collection of the member's type.
        /// </summary>
        public ICollectionType get_UMLCollectionType()
        {
            ICollectionType result = this.fRtInfo.Type_ as ICollectionType;
            if (result == null)
            {
                result = this.fRtInfo.Type_.CollectionType;
            }
            return result;
        }

        /// <summary>
        /// Frozen members, derived members and members of deleted objects cannot be changed.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                bool result = this.fRtInfo.Changeability == ChangeableKind.Frozen || this.fRtInfo.EcoStructuralFeature.IsDerived && !this.fRtInfo.EcoStructuralFeature.IsReverseDerived || this.fBoldObjectLocator.get_Deleted();
                return result;
            }
        }

        public bool Mutable
        {
            get
            {
                return !ReadOnly;
            }
        }

        public bool IsProperty
        {
            get
            {
                return true;
            }
        }

        public IObject Owner
        {
            get
            {
                return this.fBoldObjectLocator;
            }
        }

        public IStructuralFeature StructuralFeature
        {
            get
            {
                return this.fRtInfo;
            }
        }

        public abstract IElement CloneValue(bool ReadOnly);

        public abstract bool IsEqual(IElement Element);

        public abstract int GetIsEqualHashCode();

        public abstract void Assign(IElement Element);

        public abstract IElementCollection GetAsCollection();

        /// <summary>
        /// A member derived by its OCL changes with what its expression reads.
        /// </summary>
        public void SubscribeToValue(ISubscriber Subscriber)
        {
            string derivation = this.fRtInfo.EcoStructuralFeature.DerivationOcl;
            if (this.fRtInfo.EcoStructuralFeature.IsDerived && !string.IsNullOrEmpty(derivation))
            {
                ((Eco.Services.IOclService)this.fBoldObjectLocator.Policy.ServiceProvider.GetEcoService(typeof(Eco.Services.IOclService))).EvaluateAndSubscribe(this.fBoldObjectLocator, derivation, Subscriber, Subscriber);
                return;
            }
            this.fBoldObjectLocator.SubscribeToMember(this.fRtInfo.EcoStructuralFeature.IndexInAllStructuralFeatures, Subscriber);
        }

        public override string ToString()
        {
            object value = AsObject;
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// The class reference of the property adapters; each kind's factory makes its kind.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MemberAdapterFactoryBase : DelphiClassRef
        {
            public static MemberAdapterFactoryBase ClassObject = new MemberAdapterFactoryBase();
            public static MemberAdapterFactoryBase paramClassObject;

            public MemberAdapterFactoryBase()
            {
                FInstanceTypeHandle = typeof(TBoldMemberPropertyAdapter).TypeHandle;
            }

            public virtual object CreateInstance(Locator Locator, IStructuralFeature RtInfo)
            {
                object result = Activator.CreateInstance(InstanceType, new object[] { Locator, RtInfo });
                return result;
            }
        }
    }
}
