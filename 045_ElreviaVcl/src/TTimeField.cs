using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A time-of-day field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TTimeField : TDateTimeField
    {
        public TTimeField(Component AOwner) : base(AOwner)
        {
            // Date-time behaviour comes from TDateTimeField; only the data type changes.
            SetDataType(TFieldType.ftTime);
        }
    }
}
