namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public partial class TBoldRegionExpander
    {
        /// <summary>
        /// The class reference of TBoldRegionExpander.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class RegionExpanderClassRef : DelphiClassRef
        {
            /// <summary>
            /// One shared class reference; the public constructor still allows further instances.
            /// </summary>
            public static readonly RegionExpanderClassRef Instance = new RegionExpanderClassRef();

            public RegionExpanderClassRef()
            {
                // The type handle is what ties this class reference to TBoldRegionExpander.
                FInstanceTypeHandle = typeof(TBoldRegionExpander).TypeHandle;
            }
        }
    }
}
