using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace RosePropertySupport
{
    public partial class TRosePropertySupport
    {
        /// <summary>
        /// The class reference (metaclass) of TRosePropertySupport: the Self of its class methods.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// The single metaclass object, set once by the static constructor.
            /// </summary>
            public static TRosePropertySupport.MetaClass Instance;

            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(RosePropertySupport.TRosePropertySupport).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new RosePropertySupport.TRosePropertySupport.MetaClass();
                // Runs TRosePropertySupport's static constructor now, so its class-level setup is
                // done before this metaclass is used.
                RuntimeHelpers.RunClassConstructor(typeof(RosePropertySupport.TRosePropertySupport).TypeHandle);
            }
        }
    }
}
