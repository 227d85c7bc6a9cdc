namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public abstract partial class TBoldAbstractController
    {
        /// <summary>
        /// The class reference of TBoldAbstractController.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class AbstractControllerFactory : DelphiClassRef
        {
            /// <summary>
            /// One shared instance stands for the class.
            /// </summary>
            public static readonly AbstractControllerFactory Instance = new AbstractControllerFactory();

            public AbstractControllerFactory()
            {
                // The handle names the abstract TBoldAbstractController itself, not any subclass.
                FInstanceTypeHandle = typeof(TBoldAbstractController).TypeHandle;
            }
        }
    }
}
