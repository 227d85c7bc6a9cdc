namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public partial class TLocatorHelper
    {
        /// <summary>
        /// The class reference of TLocatorHelper.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class LocatorHelperClass : DelphiClassRef
        {
            public static readonly LocatorHelperClass Instance = new LocatorHelperClass();

            public LocatorHelperClass()
            {
                FInstanceTypeHandle = typeof(TLocatorHelper).TypeHandle;
            }
        }
    }
}
