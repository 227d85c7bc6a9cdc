namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public partial class TBoldSystem
    {
        /// <summary>
        /// The class reference of TBoldSystem.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class SystemFactory : DelphiClassRef
        {
            /// <summary>
            /// One shared class reference for TBoldSystem. The constructor is public, so further
            /// instances can still be made, and each one binds to the same type handle.
            /// </summary>
            public static readonly SystemFactory Instance = new SystemFactory();

            public SystemFactory()
            {
                // Sets the inherited handle to TBoldSystem's runtime type, tying this reference to
                // that class and not to any subclass.
                FInstanceTypeHandle = typeof(TBoldSystem).TypeHandle;
            }
        }
    }
}
