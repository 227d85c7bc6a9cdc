using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A connector field for a DateTime column.
    /// </summary>
    public partial class TADONETDateTimeField
    {
        public TADONETDateTimeField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftDateTime);
        }
    }
}
