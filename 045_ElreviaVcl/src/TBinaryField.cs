using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The base of the fixed and variable byte fields.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TBinaryField : TField
    {
        public TBinaryField(Component AOwner) : base(AOwner)
        {
            Size = 16;
        }
    }
}
