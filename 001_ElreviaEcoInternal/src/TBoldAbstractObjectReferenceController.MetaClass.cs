namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public abstract partial class TBoldAbstractObjectReferenceController
    {
        /// <summary>
        /// The class reference of TBoldAbstractObjectReferenceController.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class AbstractObjectReferenceControllerFactory : DelphiClassRef
        {
            public static readonly AbstractObjectReferenceControllerFactory Instance = new AbstractObjectReferenceControllerFactory();

            public AbstractObjectReferenceControllerFactory()
            {
                FInstanceTypeHandle = typeof(TBoldAbstractObjectReferenceController).TypeHandle;
            }

            /// <summary>
            /// Makes the controller of a single reference; each controller class's factory makes its own kind.
            /// </summary>
            public virtual object Create(TBoldObjectReference Owner)
            {
                object result = Activator.CreateInstance(InstanceType, new object[] { Owner });
                return result;
            }
        }
    }
}
