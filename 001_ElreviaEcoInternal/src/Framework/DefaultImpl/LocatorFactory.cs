namespace Eco.Framework.DefaultImpl
{
    using Eco.Internal;
    using Eco.Internal.CoreGate;

    /// <summary>
    /// The locator factory an EcoSpace gives its object system: its locators are the front
    /// side's objects, owned by LocatorOwner (the frontside policy).
    /// </summary>
    public class LocatorFactory
    {
        private DefaultLocatorFactoryImpl factory = new DefaultLocatorFactoryImpl();

        public LocatorFactory()
        {
        }

        public AbstractDefaultCacheLocatorFactory Factory
        {
            get
            {
                return this.factory.Factory;
            }
        }

        public object LocatorOwner
        {
            get
            {
                return this.factory.LocatorOwner;
            }
            set
            {
                this.factory.LocatorOwner = value;
            }
        }
    }
}
