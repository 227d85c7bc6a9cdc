using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace BoldDefaultTaggedValues
{
    public partial class TBoldDefaultTaggedValues
    {
        /// <summary>
        /// The class reference (metaclass) of TBoldDefaultTaggedValues: the Self of its class methods.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class b : __na21253d601aa31a4612b438b
        {
            public static TBoldDefaultTaggedValues.b Instance;

            public b()
            {
                this.FInstanceTypeHandle = typeof(BoldDefaultTaggedValues.TBoldDefaultTaggedValues).TypeHandle;
            }

            static b()
            {
                Instance = new BoldDefaultTaggedValues.TBoldDefaultTaggedValues.b();
                RuntimeHelpers.RunClassConstructor(typeof(BoldDefaultTaggedValues.TBoldDefaultTaggedValues).TypeHandle);
            }
        }
    }
}
