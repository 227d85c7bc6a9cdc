namespace Eco.Internal
{
    using Eco.DataRepresentation;

    /// <summary>
    /// The state of one load of an indirect multi link from id lists: the owning object, the two
    /// id lists, and whether PreChange has been called yet (it is called once, before the first
    /// change).
    /// </summary>
    internal struct PendingLinkChange
    {
        public TBoldObject OwningObject;
        public ObjectIdList ListOfOtherEnd;
        public ObjectIdList ListOfLinkObjects;
        public bool PreChangeCalled;
    }
}
