using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The list connector component placed on forms: a TCustomListConnector with nothing added.
    /// </summary>
    public partial class TListConnector
    {
        public TListConnector(Component AOwner) : base(AOwner)
        {
        }
    }
}
