using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A date and time field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TDateTimeField : TField
    {
        public TDateTimeField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftDateTime);
        }

        public string DisplayFormat { get; set; }

        protected internal override int GetDefaultWidth()
        {
            // Used when DisplayWidth is zero or less: 18 characters, against 10 for the base
            // field.
            return 18;
        }
    }
}
