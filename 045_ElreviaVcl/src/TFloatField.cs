using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A double-precision number field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TFloatField : TNumericField
    {
        public TFloatField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftFloat);
        }

        /// <summary>
        /// Every new float field starts with a Precision of 15.
        /// </summary>
        public int Precision { get; set; } = 15;
    }
}
