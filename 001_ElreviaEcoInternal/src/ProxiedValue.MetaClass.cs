namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    internal abstract partial class ProxiedValue
    {
        /// <summary>
        /// The class reference of ProxiedValue.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        protected internal class ProxiedValueFactory : DelphiClassRef
        {
            /// <summary>
            /// One shared instance stands for the class.
            /// </summary>
            public static readonly ProxiedValueFactory Instance = new ProxiedValueFactory();

            public ProxiedValueFactory()
            {
                // The handle names the abstract ProxiedValue itself, not any subclass.
                FInstanceTypeHandle = typeof(ProxiedValue).TypeHandle;
            }
        }
    }
}
