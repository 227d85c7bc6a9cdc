using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A connector field for a Boolean column.
    /// </summary>
    public partial class TADONETBooleanField
    {
        public TADONETBooleanField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftBoolean);
        }
    }
}
