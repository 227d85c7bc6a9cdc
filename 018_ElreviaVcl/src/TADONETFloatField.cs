using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A connector field for a floating-point column.
    /// </summary>
    public partial class TADONETFloatField
    {
        public TADONETFloatField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftFloat);
        }
    }
}
