using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A GUID stored as its 38-character text form.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TGuidField : TStringField
    {
        public TGuidField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftGuid);
            Size = 38;
        }
    }
}
