using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A 32-bit integer field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TIntegerField : TNumericField
    {
        public TIntegerField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftInteger);
        }

        protected internal override int GetDefaultWidth()
        {
            // Eleven characters fit the longest 32-bit value as text, "-2147483648".
            return 11;
        }
    }
}
