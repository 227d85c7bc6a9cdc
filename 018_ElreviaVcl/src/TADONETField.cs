using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The base of the connector fields: it checks a value against the field's type before it is stored.
    /// </summary>
    public partial class TADONETField
    {
        public TADONETField(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Raises a database error when Value cannot be stored in this field: a value that does
        /// not convert to the field's type, or text longer than the field's size.
        /// </summary>
        public virtual void ValidateValue([Variant] object Value)
        {
            if (Value == null || Value is DBNull)
            {
                return;
            }
            ConvertToFieldValue(Value);
            string Text = Value as string;
            if (Text != null && Size > 0 && Text.Length > Size && (DataType == TFieldType.ftString || DataType == TFieldType.ftWideString || DataType == TFieldType.ftFixedChar))
            {
                Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBConsts), "Elrevia.Vcl.DBConsts:SFieldValueTooLong"), new object[] { DisplayName }, null);
            }
        }
    }
}
