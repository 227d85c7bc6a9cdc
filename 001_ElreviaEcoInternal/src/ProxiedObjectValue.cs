namespace Eco.Internal
{
    using Elrevia.Delphi;

    /// <summary>
    /// Base of the proxies of an object list member: the list and its controller, for one owning
    /// object.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldLinks")]
    internal abstract class ProxiedObjectValue : ProxiedValue
    {
        private TBoldObjectList proxedObjectList;

        protected ProxiedObjectValue(TBoldObject OwningObject, TBoldObjectList ProxedObjectList, TBoldDomainElementProxyMode Mode) : base(Mode, OwningObject)
        {
            this.proxedObjectList = ProxedObjectList;
        }

        protected TBoldObjectList ProxedObjectList
        {
            get
            {
                return this.proxedObjectList;
            }
        }

        protected override TBoldMember GetProxedMember()
        {
            return this.proxedObjectList;
        }

        /// <summary>
        /// Looked up on each call, so the proxy follows the list's current controller.
        /// </summary>
        protected TBoldAbstractController ProxedController
        {
            get
            {
                return this.proxedObjectList.GetController();
            }
        }
    }
}
