using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The base of the connector number fields.
    /// </summary>
    public partial class TADONETNumericField
    {
        public TADONETNumericField(Component AOwner) : base(AOwner)
        {
        }
    }
}
