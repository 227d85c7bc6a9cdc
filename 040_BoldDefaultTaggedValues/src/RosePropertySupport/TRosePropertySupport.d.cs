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
        public class d : __na21253d601aa31a4612b438b
        {
            public static TRosePropertySupport.d an;

            public d()
            {
                this.FInstanceTypeHandle = typeof(RosePropertySupport.TRosePropertySupport).TypeHandle;
            }

            static d()
            {
                an = new RosePropertySupport.TRosePropertySupport.d();
                RuntimeHelpers.RunClassConstructor(typeof(RosePropertySupport.TRosePropertySupport).TypeHandle);
            }
        }
    }
}
