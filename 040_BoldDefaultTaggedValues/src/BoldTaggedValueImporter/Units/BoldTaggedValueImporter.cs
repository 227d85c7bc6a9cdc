namespace BoldTaggedValueImporter.Units
{
    /// <summary>
    /// The unit BoldTaggedValueImporter: it holds no globals and no initialization of its own; its class constructor
    /// is what the unit's classes force to run first.
    /// </summary>
    public sealed class BoldTaggedValueImporter
    {
        private BoldTaggedValueImporter()
        {
        }

        static BoldTaggedValueImporter()
        {
        }
    }
}
