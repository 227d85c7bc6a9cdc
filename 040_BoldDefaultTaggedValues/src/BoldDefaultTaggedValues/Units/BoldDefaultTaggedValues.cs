namespace BoldDefaultTaggedValues.Units
{
    /// <summary>
    /// The unit BoldDefaultTaggedValues: it holds no globals and no initialization of its own; its class constructor
    /// is what the unit's classes force to run first.
    /// </summary>
    public sealed class BoldDefaultTaggedValues
    {
        private BoldDefaultTaggedValues()
        {
        }

        static BoldDefaultTaggedValues()
        {
        }
    }
}
