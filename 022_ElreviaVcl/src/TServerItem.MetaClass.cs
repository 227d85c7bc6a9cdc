namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;

    public partial class TServerItem
    {
        /// <summary>
        /// The class reference of TServerItem; a server collection creates its items through it.
        /// </summary>
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TServerItem).TypeHandle;
            }
        }
    }
}
