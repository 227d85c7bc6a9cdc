using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A variable-size byte field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TVarBytesField : TBytesField
    {
        public TVarBytesField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftVarBytes);
            // A new var-bytes field starts with Size 16.
            Size = 16;
        }
    }
}
