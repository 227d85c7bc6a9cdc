namespace Eco.Internal
{
    using Eco.DataRepresentation;
    using Eco.Internal.CoreGate;

    /// <summary>
    /// The state of one load of a single link from an id: the owning object, the id and the
    /// locator it stands for.
    /// </summary>
    internal struct LinkUpdateState
    {
        public TBoldObject OwningObject;
        public ObjectId Id;
        public IDefaultCacheLocatorInternal NewLocator;
    }
}
