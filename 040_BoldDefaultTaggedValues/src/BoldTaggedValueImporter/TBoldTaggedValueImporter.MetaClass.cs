using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace BoldTaggedValueImporter
{
    public partial class TBoldTaggedValueImporter
    {
        /// <summary>
        /// The class reference (metaclass) of TBoldTaggedValueImporter: the Self of its class methods.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// The single metaclass object, set once by the static constructor.
            /// </summary>
            public static TBoldTaggedValueImporter.MetaClass Instance;

            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(BoldTaggedValueImporter.TBoldTaggedValueImporter).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new BoldTaggedValueImporter.TBoldTaggedValueImporter.MetaClass();
                // Runs TBoldTaggedValueImporter's static constructor now, so its class-level setup
                // is done before this metaclass is used.
                RuntimeHelpers.RunClassConstructor(typeof(BoldTaggedValueImporter.TBoldTaggedValueImporter).TypeHandle);
            }
        }
    }
}
