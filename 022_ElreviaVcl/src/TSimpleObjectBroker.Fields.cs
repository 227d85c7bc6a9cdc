namespace Elrevia.Vcl
{
    public partial class TSimpleObjectBroker
    {
        /// <summary>
        /// The servers to choose from; owned by the broker.
        /// </summary>
        internal TServerCollection FServers;

        /// <summary>
        /// Whether a random enabled server is picked each time instead of the next one in turn.
        /// </summary>
        internal bool FLoadBalanced;

        public partial class MetaClass
        {
            /// <summary>
            /// The shared class record of TSimpleObjectBroker.
            /// </summary>
            public static new MetaClass Instance;
        }
    }
}
