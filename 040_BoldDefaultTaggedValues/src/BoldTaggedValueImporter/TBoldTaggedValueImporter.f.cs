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
        public class f : __na21253d601aa31a4612b438b
        {
            public static TBoldTaggedValueImporter.f Instance;

            public f()
            {
                this.FInstanceTypeHandle = typeof(BoldTaggedValueImporter.TBoldTaggedValueImporter).TypeHandle;
            }

            static f()
            {
                Instance = new BoldTaggedValueImporter.TBoldTaggedValueImporter.f();
                RuntimeHelpers.RunClassConstructor(typeof(BoldTaggedValueImporter.TBoldTaggedValueImporter).TypeHandle);
            }
        }
    }
}
