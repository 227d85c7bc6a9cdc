namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;

    public partial class EBrokerException
    {
        /// <summary>
        /// The class reference of EBrokerException.
        /// </summary>
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass()
            {
                // Records the handle of EBrokerException, not of MetaClass, so this class
                // reference stands for the exception type.
                FInstanceTypeHandle = typeof(EBrokerException).TypeHandle;
            }
        }
    }
}
