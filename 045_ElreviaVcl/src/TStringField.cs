using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A text field of at most Size characters.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TStringField : TField
    {
        public TStringField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftString);
            Size = 20;
        }

        public bool FixedChar
        {
            get { return DataType == TFieldType.ftFixedChar; }
            set { SetDataType(value ? TFieldType.ftFixedChar : TFieldType.ftString); }
        }

        protected internal override int GetDefaultWidth()
        {
            return Size;
        }

        public override void SetFieldType(TFieldType Value)
        {
            // Other types are ignored, leaving the data type as it was.
            if (Value == TFieldType.ftString || Value == TFieldType.ftFixedChar || Value == TFieldType.ftWideString || Value == TFieldType.ftGuid)
            {
                SetDataType(Value);
            }
        }

        protected internal override void SetVarValue(object Value)
        {
            // Text in the current culture; a null value becomes empty.
            string text = Convert.ToString(Value, System.Globalization.CultureInfo.CurrentCulture);
            // Cut to Size, so Size 5 turns "abcdefg" into "abcde". With Size 0, or for GUID text,
            // nothing is cut.
            if (Size > 0 && text.Length > Size && DataType != TFieldType.ftGuid)
            {
                text = text.Substring(0, Size);
            }
            SetData(text);
        }
    }
}
