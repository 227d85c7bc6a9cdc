namespace Elrevia.Vcl
{
    public partial class TDispatchAppServer
    {
        /// <summary>
        /// The late-bound server every call is handed to.
        /// </summary>
        internal IAppServerDisp FAppServer;

        public partial class MetaClass
        {
            /// <summary>
            /// The shared class record of TDispatchAppServer.
            /// </summary>
            public static MetaClass Instance;
        }
    }
}
