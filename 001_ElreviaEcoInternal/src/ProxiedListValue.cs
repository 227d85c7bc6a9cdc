/*
 * Presents an indirect multi-link of a proxied object as an IndirectMultiAssociationEnd: the
 * getter gathers paired link and other-end ids from the link controller, and the setter passes
 * both id lists back to it. Each member reaches the controller by casting the base class's
 * ProxedController.
 */
using System;
using Eco.Internal.Units;
using Eco.DataRepresentation;
namespace Eco.Internal
{
    internal class ProxiedListValue : ProxiedObjectValue
    {
        static ProxiedListValue()
        {
            // Forces the BoldLinks static constructor to run before this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldLinks).TypeHandle);
        }

        public ProxiedListValue(TBoldObject OwningObject, TBoldObjectList ProxedObjectList, TBoldDomainElementProxyMode Mode) : base(OwningObject, ProxedObjectList, Mode)
        {
        }

        public override object BoxedContent { get 
        {
            int i;
            ObjectIdList linkIds;
            ObjectIdList otherEndIds;

            linkIds = new ObjectIdList();
            otherEndIds = new ObjectIdList();
            // Index i pairs the i-th link with the i-th other end, and a count of zero yields two
            // empty lists.
            for (i = 0; i <= (InDirectMultiLinkController.GetCount(OwningObject) - 1); i += 1)
            {
                linkIds.Add(TLocatorHelper.GetBoldObjectId(InDirectMultiLinkController.LinkLocatorList()[i]));
                otherEndIds.Add(TLocatorHelper.GetBoldObjectId(InDirectMultiLinkController.OtherEndLocatorList()[i]));
            }
            return new IndirectMultiAssociationEnd(linkIds, otherEndIds);
        }
        
        set {
            // Only bdepContents writes; any other mode goes to UnsupportedMode, and a value of
            // another type fails the cast.
            switch (Mode) 
            {
                case TBoldDomainElementProxyMode.bdepContents :
                {
                    InDirectMultiLinkController.SetFromIDLists(((IndirectMultiAssociationEnd)value).List1, ((IndirectMultiAssociationEnd)value).List2, Mode, OwningObject);
                    return ;
                }
                default :
                {
                    UnsupportedMode(Mode, "SetFromIdList");
                    return ;
                }
            }
        } }
        
        public override Type BoxedType { get 
        {
            return typeof(Eco.DataRepresentation.IndirectMultiAssociationEnd);
        } }
        private TBoldIndirectMultiLinkController ProxedObjectList() 
        {
            // Throws InvalidCastException if the base holds a different controller type.
            return ((TBoldIndirectMultiLinkController)(ProxedController));
        }
        
        protected internal TBoldIndirectMultiLinkController InDirectMultiLinkController 
        {
            get 
            {
                return this.ProxedObjectList();
            }
        }
    }
}
