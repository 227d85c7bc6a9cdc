namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public abstract partial class TBoldAbstractSystemPersistenceHandler
    {
        /// <summary>
        /// The class reference of TBoldAbstractSystemPersistenceHandler. Create makes an instance of
        /// the class the reference stands for; the class here is abstract, so each concrete
        /// handler's reference overrides it.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ClassReference : DelphiClassRef
        {
            public static readonly ClassReference Instance = new ClassReference();

            public ClassReference()
            {
                FInstanceTypeHandle = typeof(TBoldAbstractSystemPersistenceHandler).TypeHandle;
            }

            public virtual object Create()
            {
                return Activator.CreateInstance(InstanceType);
            }
        }
    }
}
