namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public abstract partial class TBoldAbstractOldValueHandler
    {
        /// <summary>
        /// The class reference of TBoldAbstractOldValueHandler.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class AbstractOldValueHandlerFactory : DelphiClassRef
        {
            /// <summary>
            /// One shared instance stands for the class.
            /// </summary>
            public static readonly AbstractOldValueHandlerFactory Instance = new AbstractOldValueHandlerFactory();

            public AbstractOldValueHandlerFactory()
            {
                // The handle names the abstract TBoldAbstractOldValueHandler itself, not any
                // subclass.
                FInstanceTypeHandle = typeof(TBoldAbstractOldValueHandler).TypeHandle;
            }
        }
    }
}
