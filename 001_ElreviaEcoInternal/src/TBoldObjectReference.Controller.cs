namespace Eco.Internal
{
    using System.ComponentModel;

    /// <summary>
    /// The controller of a single reference, chosen by InitializeMember for the kind of end.
    /// </summary>
    public partial class TBoldObjectReference
    {
        internal TBoldAbstractObjectReferenceController controller;

        [Browsable(false)]
        public TBoldAbstractObjectReferenceController LinkController
        {
            get
            {
                return this.controller;
            }
        }

        public TBoldAbstractObjectReferenceController get_Controller()
        {
            return this.controller;
        }
    }
}
