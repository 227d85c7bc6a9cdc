using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The base of the number fields.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TNumericField : TField
    {
        public TNumericField(Component AOwner) : base(AOwner)
        {
        }

        public string DisplayFormat { get; set; }

        public string EditFormat { get; set; }
    }
}
