using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// An unsigned 16-bit integer field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TWordField : TIntegerField
    {
        public TWordField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftWord);
        }
    }
}
