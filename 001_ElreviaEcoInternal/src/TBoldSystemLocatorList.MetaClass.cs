namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public partial class TBoldSystemLocatorList
    {
        /// <summary>
        /// The class reference of TBoldSystemLocatorList.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class SystemLocatorListFactory : DelphiClassRef
        {
            /// <summary>
            /// One shared class reference for TBoldSystemLocatorList. The public constructor still
            /// allows more instances, all bound to the same type handle.
            /// </summary>
            public static readonly SystemLocatorListFactory Instance = new SystemLocatorListFactory();

            public SystemLocatorListFactory()
            {
                // Sets the inherited handle to TBoldSystemLocatorList's runtime type, so this
                // reference stands for exactly that class.
                FInstanceTypeHandle = typeof(TBoldSystemLocatorList).TypeHandle;
            }
        }
    }
}
