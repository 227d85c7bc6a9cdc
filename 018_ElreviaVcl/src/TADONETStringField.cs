using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A connector field for a text column.
    /// </summary>
    public partial class TADONETStringField
    {
        public TADONETStringField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftWideString);
        }
    }
}
