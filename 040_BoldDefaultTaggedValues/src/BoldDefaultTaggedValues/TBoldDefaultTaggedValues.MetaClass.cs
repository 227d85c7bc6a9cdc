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
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// The single metaclass object, set once by the static constructor.
            /// </summary>
            public static TBoldDefaultTaggedValues.MetaClass Instance;

            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(BoldDefaultTaggedValues.TBoldDefaultTaggedValues).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new BoldDefaultTaggedValues.TBoldDefaultTaggedValues.MetaClass();
                // Runs TBoldDefaultTaggedValues's static constructor now, so its class-level setup
                // is done before this metaclass is used.
                RuntimeHelpers.RunClassConstructor(typeof(BoldDefaultTaggedValues.TBoldDefaultTaggedValues).TypeHandle);
            }
        }
    }
}
