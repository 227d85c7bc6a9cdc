using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A true/false field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TBooleanField : TField
    {
        public TBooleanField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftBoolean);
        }

        /// <summary>
        /// The default width is always 5 here, whatever text the field displays.
        /// </summary>
        protected internal override int GetDefaultWidth()
        {
            return 5;
        }
    }
}
