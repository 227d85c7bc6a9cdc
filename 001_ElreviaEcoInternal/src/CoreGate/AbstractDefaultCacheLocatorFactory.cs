namespace Eco.Internal.CoreGate
{
    /// <summary>
    /// Makes the locators of a system; TLocatorHelper gives each new locator its system and id
    /// and registers it.
    /// </summary>
    public abstract class AbstractDefaultCacheLocatorFactory
    {
        protected AbstractDefaultCacheLocatorFactory()
        {
        }

        public abstract IDefaultCacheLocatorInternal CreateLocator();
    }
}
