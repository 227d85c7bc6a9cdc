namespace Eco.Internal.CoreGate
{
    using System.Collections;

    /// <summary>
    /// The cache side of a locator: the system that owns it, the object it stands for (null while
    /// the object is not loaded), its ObjectId, and the single links kept for embedded roles of an
    /// unloaded object (TLocatorHelper trims the list so that it never ends in null).
    /// </summary>
    public interface IDefaultCacheLocatorInternal
    {
        object System { get; set; }
        object Object_ { get; set; }
        object ObjectId { get; set; }
        ArrayList EmbeddedSingleLinks { get; set; }
    }
}
