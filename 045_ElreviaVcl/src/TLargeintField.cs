using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A 64-bit integer field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TLargeintField : TNumericField
    {
        public TLargeintField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftLargeint);
        }

        protected internal override int GetDefaultWidth()
        {
            // Default width of 15 characters, four more than TIntegerField's 11.
            return 15;
        }
    }
}
