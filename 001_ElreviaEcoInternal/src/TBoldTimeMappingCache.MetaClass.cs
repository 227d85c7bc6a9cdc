namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public partial class TBoldTimeMappingCache
    {
        /// <summary>
        /// The class reference of TBoldTimeMappingCache.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class TBoldTimeMappingCacheFactory : DelphiClassRef
        {
            /// <summary>
            /// One shared class reference for TBoldTimeMappingCache. The public constructor still
            /// allows more instances, all bound to the same type handle.
            /// </summary>
            public static readonly TBoldTimeMappingCacheFactory Instance = new TBoldTimeMappingCacheFactory();

            public TBoldTimeMappingCacheFactory()
            {
                // Sets the inherited handle to TBoldTimeMappingCache's runtime type, so this
                // reference stands for exactly that class.
                FInstanceTypeHandle = typeof(TBoldTimeMappingCache).TypeHandle;
            }
        }
    }
}
