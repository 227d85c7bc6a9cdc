namespace Eco.Framework
{
    using Eco.Cache;
    using Eco.UmlRt;

    /// <summary>
    /// Loads what the cache lacks: whole objects, single members, and the objects a link leads
    /// to.
    /// </summary>
    public interface IPersistenceHandler
    {
        bool Persistent { get; }
        void Fetch(params Locator[] objects);
        void Fetch(Locator obj);
        void Fetch(Locator obj, IStructuralFeature feature);
        void FetchLinksWithObjects(Locator[] objects, string LinkName);
    }
}
