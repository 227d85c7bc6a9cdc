namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    internal partial class ObjectCache
    {
        /// <summary>
        /// The class reference of ObjectCache.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class CacheClassType : DelphiClassRef
        {
            /// <summary>
            /// One shared instance, made at type initialization. ObjectCache's own class
            /// constructor is not forced to run here.
            /// </summary>
            public static readonly CacheClassType Instance = new CacheClassType();

            public CacheClassType()
            {
                FInstanceTypeHandle = typeof(ObjectCache).TypeHandle;
            }
        }
    }
}
