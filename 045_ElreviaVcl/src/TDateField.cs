using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A date field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TDateField : TDateTimeField
    {
        public TDateField(Component AOwner) : base(AOwner)
        {
            // The base constructor has already set ftDateTime; this replaces it.
            SetDataType(TFieldType.ftDate);
        }
    }
}
