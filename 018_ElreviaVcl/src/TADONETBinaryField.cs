using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A connector field for a byte-array column.
    /// </summary>
    public partial class TADONETBinaryField
    {
        public TADONETBinaryField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftBytes);
        }
    }
}
