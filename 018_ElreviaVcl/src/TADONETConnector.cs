using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The connector component placed on forms: a TCustomADONETConnector with nothing added.
    /// </summary>
    public partial class TADONETConnector
    {
        public TADONETConnector(Component AOwner) : base(AOwner)
        {
        }
    }
}
