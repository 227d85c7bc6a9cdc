using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A fixed-size byte field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TBytesField : TBinaryField
    {
        public TBytesField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftBytes);
            // 16 bytes is only the starting size; the owner may set another Size afterwards.
            Size = 16;
        }
    }
}
