namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public partial class TBoldTimeStampHolder
    {
        /// <summary>
        /// The class reference of TBoldTimeStampHolder.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class TBoldTimeStampHolderClass : DelphiClassRef
        {
            /// <summary>
            /// One shared class reference for TBoldTimeStampHolder. The public constructor still
            /// allows more instances, all bound to the same type handle.
            /// </summary>
            public static readonly TBoldTimeStampHolderClass Instance = new TBoldTimeStampHolderClass();

            public TBoldTimeStampHolderClass()
            {
                // Sets the inherited handle to TBoldTimeStampHolder's runtime type, so this
                // reference stands for exactly that class.
                FInstanceTypeHandle = typeof(TBoldTimeStampHolder).TypeHandle;
            }
        }
    }
}
