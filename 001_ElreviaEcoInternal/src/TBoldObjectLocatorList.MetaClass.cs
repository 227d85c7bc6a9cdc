namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public partial class TBoldObjectLocatorList
    {
        /// <summary>
        /// The class reference of TBoldObjectLocatorList.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class InstanceHandle : DelphiClassRef
        {
            /// <summary>
            /// The single shared class reference; its constructor ties it to the type handle of
            /// TBoldObjectLocatorList.
            /// </summary>
            public static readonly InstanceHandle Instance = new InstanceHandle();

            public InstanceHandle()
            {
                FInstanceTypeHandle = typeof(TBoldObjectLocatorList).TypeHandle;
            }
        }
    }
}
