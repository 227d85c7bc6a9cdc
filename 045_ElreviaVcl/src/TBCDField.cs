using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A fixed-point number field of Precision digits, Size of them after the point.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TBCDField : TNumericField
    {
        public TBCDField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftBCD);
            Size = 4;
        }

        public int Precision { get; set; } = 32;
    }
}
