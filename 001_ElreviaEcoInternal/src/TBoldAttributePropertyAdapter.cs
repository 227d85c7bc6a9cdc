/*
 * Exposes one attribute of an object, identified by a locator and its structural-feature runtime
 * info, as a primitive element. Reads go to the class frontside policy's member policy at the
 * feature's index in all structural features. When the feature has a loopback index and the
 * fetched value is non-null, that value is replaced by the loopback member at that index. Null
 * writes go straight to the member policy, and other values go to the base adapter. Equality,
 * hashing, assignment, cloning and the collection view are all built on AsObject.
 */
using System;
using Eco.Cache;
using Eco.UmlRt;
using Eco.DataRepresentation;
using Eco.ObjectRepresentation;
using Elrevia.Delphi;

namespace Eco.Internal
{
    public class TBoldAttributePropertyAdapter : TBoldMemberPropertyAdapter, IPrimitive, IElement
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class AttributePropertyAdapterFactory : TBoldMemberPropertyAdapter.MemberAdapterFactoryBase
        {
            public AttributePropertyAdapterFactory()
            {
                FInstanceTypeHandle = typeof(TBoldAttributePropertyAdapter).TypeHandle;
                FClassParent = TBoldMemberPropertyAdapter.MemberAdapterFactoryBase.ClassObject;
            }

            static AttributePropertyAdapterFactory()
            {
                // Creates the shared factory instance, then forces the adapter's static
                // constructor to run.
                paramClassObject = new TBoldAttributePropertyAdapter.AttributePropertyAdapterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBoldAttributePropertyAdapter).TypeHandle);
            }
            public override object CreateInstance(Locator Locator, IStructuralFeature RtInfo)
            {
                return new TBoldAttributePropertyAdapter(Locator, RtInfo);
            }
        }


        public TBoldAttributePropertyAdapter(Locator Locator, IStructuralFeature RtInfo) : base(Locator, RtInfo) { }
        #region Representation
        public override Eco.ObjectRepresentation.IElement CloneValue(bool ReadOnly)
        {
            // A read-only request yields a constant, and any other request yields a variable. Both
            // are built from the value AsObject returns at this call, so later changes to the
            // attribute are not reflected in them.
            if (ReadOnly)
            {
                return new Eco.ObjectRepresentation.Impl.PrimitiveConstantImpl(UMLDataType, AsObject);
            }
            else
            {
                return new Eco.ObjectRepresentation.Impl.PrimitiveVariableImpl(UMLDataType, AsObject);
            }
        }

        public override Eco.ObjectRepresentation.ContentType ContentType
        {
            get
            {
                // The content type is always Undefined, whatever the attribute's type.
                return Eco.ObjectRepresentation.ContentType.Undefined;
            }
        }
        #endregion Representation

        #region PropertyAdapter
        public override Object AsObject
        {
            get
            {
                object fetched = fBoldObjectLocator.GetClassFrontsidePolicy().GetMemberPolicy(fRtInfo.EcoStructuralFeature.IndexInAllStructuralFeatures).RetrieveMemberValue(fBoldObjectLocator);
                // return the looped back value if there is one
                if ((fRtInfo.EcoStructuralFeature.LoopbackIndex != -1) && (fetched != null))
                  fetched = fBoldObjectLocator.get_LoopBack().get_MemberByIndex(fRtInfo.EcoStructuralFeature.LoopbackIndex);
                return fetched;
            }
            set
            {
                // A null value skips the base setter and is applied directly through the member
                // policy at the feature's index.
                if (value == null)
                    fBoldObjectLocator.GetClassFrontsidePolicy().GetMemberPolicy(fRtInfo.EcoStructuralFeature.IndexInAllStructuralFeatures).ApplyMemberValue(fBoldObjectLocator, value);
                else
                    base.AsObject = value;
            }
        }

        public override IElementCollection GetAsCollection()
        {
            // The current value is wrapped in a one-element constant ordered set. A null attribute
            // gives a set holding one null.
            object[] values = new object[1];
            values[0] = this.AsObject;
            return new Eco.ObjectRepresentation.Impl.ElementCollectionConstantImpl(this.UMLType.CollectionType.CollectionKinds.OrderedSetType, values);
        }

        public override bool IsEqual(IElement Element)
        {
            // A null Element counts as a null value, so a null attribute compared with a null
            // Element is equal. A non-null attribute compared with a null Element is not.
            object otherAsObject = Element != null ? Element.AsObject : null;
            if (AsObject != null)
                return AsObject.Equals(otherAsObject);
            else
                return otherAsObject == null;
        }

        /// <summary>
        /// This matches IsEqual: a null value hashes to 0, and a non-null value uses its own
        /// GetHashCode.
        /// </summary>
        public override int GetIsEqualHashCode()
        {
            if (AsObject != null)
                return AsObject.GetHashCode();
            else
                return 0;
        }

        public override void Assign(IElement Element)
        {
            // A null Element throws rather than clearing the attribute. To clear it, assign an
            // element whose AsObject is null.
            if (Element != null)
                AsObject = Element.AsObject;
            else
                throw new ArgumentNullException();
        }
        #endregion PropertyAdapter

        #region IPrimitive Members

        IDataType IPrimitive.UmlDataType
        {
            // The cast throws InvalidCastException if the feature's Type_ is not an IDataType.
            get { return (IDataType)fRtInfo.Type_; }
        }

        #endregion

        #region Subscription
        /// <summary>
        /// The new modifier hides the base member. Calls made through a base-typed reference bind
        /// to the base member directly.
        /// </summary>
        public new void SubscribeToValue(Eco.Subscription.ISubscriber Subscriber)
        {
            base.SubscribeToValue(Subscriber);
        }

        public new bool Mutable { get { return base.Mutable; } }
        public new bool ReadOnly { get { return base.ReadOnly; } }
        public new bool IsProperty { get { return base.IsProperty; } }
        public override IClassifier UMLType { get { return base.UMLType; } }
        #endregion Subscription
    }
}
