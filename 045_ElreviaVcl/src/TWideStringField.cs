using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A Unicode text field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TWideStringField : TStringField
    {
        public TWideStringField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftWideString);
            // Set again to 20, the same default TStringField gives.
            Size = 20;
        }
    }
}
