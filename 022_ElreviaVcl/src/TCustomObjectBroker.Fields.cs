namespace Elrevia.Vcl
{
    public abstract partial class TCustomObjectBroker
    {
        /// <summary>
        /// Set once the broker has been disposed, so a second dispose does nothing.
        /// </summary>
        protected bool Disposed_;

        public partial class MetaClass
        {
            /// <summary>
            /// The shared class record of TCustomObjectBroker.
            /// </summary>
            public static MetaClass Instance;
        }
    }
}
