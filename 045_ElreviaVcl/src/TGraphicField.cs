using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A picture field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TGraphicField : TBlobField
    {
        public TGraphicField(Component AOwner) : base(AOwner)
        {
            // Blob behaviour comes from TBlobField; only the data type changes.
            SetDataType(TFieldType.ftGraphic);
        }
    }
}
