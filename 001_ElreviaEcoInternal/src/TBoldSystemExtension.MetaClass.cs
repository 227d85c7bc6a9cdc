namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public partial class TBoldSystemExtension
    {
        /// <summary>
        /// The class reference of TBoldSystemExtension.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ExtensionClassType : DelphiClassRef
        {
            /// <summary>
            /// One shared class reference for TBoldSystemExtension. The public constructor still
            /// allows more instances, all bound to the same type handle.
            /// </summary>
            public static readonly ExtensionClassType Instance = new ExtensionClassType();

            public ExtensionClassType()
            {
                // Sets the inherited handle to TBoldSystemExtension's runtime type, so this
                // reference stands for exactly that class.
                FInstanceTypeHandle = typeof(TBoldSystemExtension).TypeHandle;
            }
        }
    }
}
