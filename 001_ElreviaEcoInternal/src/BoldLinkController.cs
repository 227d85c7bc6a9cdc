/*
 * Two proxies expose a link controller's single association end as one boxed value.
 * SingleLinkProxy reads and writes a direct link as a SingleAssociationEnd that holds the target
 * object id and an order number. IndirectSingleLinkProxy reports the from and for ids as an
 * IndirectSingleAssociationEnd and accepts writes only in bdepContents mode. Each proxy reaches
 * its controller by casting the base class's ProxedController, so it must wrap a controller of the
 * matching type. Each nested factory keeps a shared instance of itself in paramClassObject and
 * builds proxies through CreateInstance.
 */
using System;
using Eco.UmlRt;
using Eco.DataRepresentation;
using Eco.Internal;
using Eco;

namespace Eco.Internal
{
    // Proxy for a direct single link
    internal class SingleLinkProxy : ObjectReferenceProxy
    {
        public override object BoxedContent
        {
            get
            {
                // A null locator gives a null id, so an unset link boxes as an end whose Id is
                // null instead of failing.
                ObjectId targetId = DirectSingleLInkController.FLocator != null ? TLocatorHelper.GetBoldObjectId(DirectSingleLInkController.FLocator) : null;
                return new SingleAssociationEnd(targetId, DirectSingleLInkController.OrderNo);
            }
            set
            {
                // The cast throws InvalidCastException unless value is a SingleAssociationEnd. The
                // id is set before the order number, and both use this proxy's mode and owning
                // object.
                SingleAssociationEnd end = (SingleAssociationEnd)value;
                DirectSingleLInkController.SetFromId(end.Id, Mode, OwningObject);
                DirectSingleLInkController.SetOrderNo(end.OrderNo, Mode, OwningObject);
            }
        }
        public override Type BoxedType { get { return typeof(SingleAssociationEnd); } }

        protected internal TBoldDirectSingleLinkController DirectSingleLInkController
        {
            get
            {
                // The cast throws InvalidCastException if the proxied controller is not a
                // TBoldDirectSingleLinkController.
                return (TBoldDirectSingleLinkController)ProxedController;
            }
        }

        #region ToBoldValueConversion

        protected override void AssignContentValue(IBoldValue Source)
        {
            // Going through the BoxedContent setter sends both the id and the order number to the
            // controller.
            BoxedContent = Source.BoxedContent;

            // HasOldValues changes only in modes ordered before bdepPreparetimeBoxing. A
            // PersistentDirty source whose end has a non-null Id sets it true. A null Id, or any
            // other persistence state, sets it false.
            if (Mode < TBoldDomainElementProxyMode.bdepPreparetimeBoxing)
            {
                ProxedObjectReference.HasOldValues = (Source.BoldPersistenceState == Cache.PersistenceState.PersistentDirty) && (((SingleAssociationEnd)Source.BoxedContent).Id != null);
            };
        }

        #endregion ToBoldValueConversion

        public SingleLinkProxy(TBoldObject OwningObject, TBoldObjectReference ProxedObjectReference, TBoldDomainElementProxyMode Mode) : base(OwningObject, ProxedObjectReference, Mode) { }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        protected internal class SingleLinkProxyFactory : ObjectReferenceProxy.ObjectReferenceProxyFactory
        {
            public SingleLinkProxyFactory()
            {
                // Ties this factory to the proxy type it builds and to the base factory's class
                // object.
                FInstanceTypeHandle = typeof(SingleLinkProxy).TypeHandle;
                FClassParent = ObjectReferenceProxy.ObjectReferenceProxyFactory.ClassObject;
            }

            static SingleLinkProxyFactory()
            {
                // Creates the shared factory instance, then forces SingleLinkProxy's static
                // constructor to run.
                paramClassObject = new SingleLinkProxyFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SingleLinkProxy).TypeHandle);
            }

            public override object CreateInstance(TBoldObject OwningObject, TBoldObjectReference ProxedObjectReference, TBoldDomainElementProxyMode Mode)
            {
                return new SingleLinkProxy(OwningObject, ProxedObjectReference, Mode);
            }
        }
    }

    // Proxy for an indirect single link; contents can only be set in mode bdepContents
    internal class IndirectSingleLinkProxy : ObjectReferenceProxy
    {
        public override object BoxedContent
        {
            get
            {
                // Each locator is converted on its own, so either id may be null while the other
                // is set.
                ObjectId fromId = InDirectSingleLInkController.FFromLocator != null ? TLocatorHelper.GetBoldObjectId(InDirectSingleLInkController.FFromLocator) : null;
                ObjectId forId = InDirectSingleLInkController.FForLocator != null ? TLocatorHelper.GetBoldObjectId(InDirectSingleLInkController.FForLocator) : null;
                return new IndirectSingleAssociationEnd(fromId, forId);
            }
            set
            {
                IndirectSingleAssociationEnd end = (IndirectSingleAssociationEnd)value;
                // In any other mode the value is not passed to the controller. UnsupportedMode is
                // called with the member name instead.
                if (Mode == TBoldDomainElementProxyMode.bdepContents)
                    InDirectSingleLInkController.SetFromIds(end.Id1, end.Id2, Mode, OwningObject);
                else
                    UnsupportedMode(Mode, "Set_BoxedContent");
            }
        }
        public override Type BoxedType { get { return typeof(IndirectSingleAssociationEnd); } }

        protected internal TBoldIndirectSingleLinkController InDirectSingleLInkController
        {
            get
            {
                return (TBoldIndirectSingleLinkController)ProxedController;
            }
        }

        public IndirectSingleLinkProxy(TBoldObject OwningObject, TBoldObjectReference ProxedObjectReference, TBoldDomainElementProxyMode Mode) : base(OwningObject, ProxedObjectReference, Mode) { }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        protected internal class IndirectSingleLinkProxyFactory : ObjectReferenceProxy.ObjectReferenceProxyFactory
        {
            public IndirectSingleLinkProxyFactory()
            {
                FInstanceTypeHandle = typeof(IndirectSingleLinkProxy).TypeHandle;
                FClassParent = ObjectReferenceProxy.ObjectReferenceProxyFactory.ClassObject;
            }

            static IndirectSingleLinkProxyFactory()
            {
                // Creates the shared factory instance, then forces IndirectSingleLinkProxy's
                // static constructor to run.
                paramClassObject = new IndirectSingleLinkProxyFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IndirectSingleLinkProxy).TypeHandle);
            }

            public override object CreateInstance(TBoldObject OwningObject, TBoldObjectReference ProxedObjectReference, TBoldDomainElementProxyMode Mode)
            {
                return new IndirectSingleLinkProxy(OwningObject, ProxedObjectReference, Mode);
            }
        }
    }
}
