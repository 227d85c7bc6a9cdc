namespace Eco.Internal.CoreGate
{
    /// <summary>
    /// A locator factory whose locators are also the front side's locators: LocatorOwner is
    /// handed to every locator it makes.
    /// </summary>
    public interface IDefaultLocatorFactory
    {
        object LocatorOwner { get; set; }
        AbstractDefaultCacheLocatorFactory Factory { get; }
    }
}
