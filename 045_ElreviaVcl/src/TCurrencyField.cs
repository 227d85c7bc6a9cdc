using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A money field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TCurrencyField : TFloatField
    {
        public TCurrencyField(Component AOwner) : base(AOwner)
        {
            // This runs after the TFloatField constructor, so ftCurrency is the data type the
            // field ends up with.
            SetDataType(TFieldType.ftCurrency);
        }
    }
}
