namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;
    using Eco.DataRepresentation;
    using Eco.Internal.CoreGate;
    using Eco.Internal.Units;

    /// <summary>
    /// The controller of the end that leads from an object to the link object of a single end
    /// with a link class. It keeps nothing of its own: the link object is the one the main
    /// (indirect) end holds, and it changes only when the main end does.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldLinks")]
    public class TBoldLinkObjectReferenceController : TBoldAbstractObjectReferenceController
    {
        public TBoldLinkObjectReferenceController(TBoldObjectReference Owner) : base(Owner)
        {
        }

        private TBoldIndirectSingleLinkController MainController(TBoldObject OwningObject)
        {
            return ControllerForMainRole(OwningObject) as TBoldIndirectSingleLinkController;
        }

        protected internal override IBoldValue GetProxyObject(TBoldObject OwningObject, TBoldDomainElementProxyMode Mode)
        {
            IBoldValue result = new LinkObjectReferenceProxy(OwningObject, OwningReference, Mode);
            return result;
        }

        public override IDefaultCacheLocatorInternal GetLocator(TBoldObject OwningObject)
        {
            TBoldIndirectSingleLinkController main = MainController(OwningObject);
            return main == null ? null : main.FLinkLocator;
        }

        public override void SetLocator_fcache(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            throw new InvalidOperationException(BORepresentationConst.sCannotSetAssociationEndDirectly);
        }

        public override object GetBoxedContent(TBoldObject OwningObject)
        {
            IDefaultCacheLocatorInternal locator = GetLocator(OwningObject);
            object result = new SingleAssociationEnd(locator != null ? TLocatorHelper.GetBoldObjectId(locator) : null, -1);
            return result;
        }

        public override void SetBoxedContent(object value, TBoldObject OwningObject)
        {
        }

        public override void SetCurrentAndFetchedValue(object Value, TBoldObject OwningObject)
        {
        }

        /// <summary>
        /// The value of a link-object end is the id of the link object; writing it changes nothing,
        /// since the main end holds the link.
        /// </summary>
        internal class LinkObjectReferenceProxy : ObjectReferenceProxy
        {
            public LinkObjectReferenceProxy(TBoldObject OwningObject, TBoldObjectReference ProxedObjectReference, TBoldDomainElementProxyMode Mode) : base(OwningObject, ProxedObjectReference, Mode)
            {
            }

            public override object BoxedContent
            {
                get
                {
                    return ProxedController.GetBoxedContent(OwningObject);
                }
                set
                {
                }
            }

            public override Type BoxedType
            {
                get
                {
                    return typeof(SingleAssociationEnd);
                }
            }
        }

        static TBoldLinkObjectReferenceController()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldLinks).TypeHandle);
        }
    }
}
