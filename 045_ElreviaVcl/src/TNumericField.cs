using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The base of the number fields.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TNumericField : TField
    {
        public TNumericField(Component AOwner) : base(AOwner)
        {
            Alignment = TAlignment.taRightJustify;
        }

        /// <summary>
        /// Digits and signs; a floating-point field also takes the decimal separator and the
        /// exponent letter, a BCD field the decimal separator.
        /// </summary>
        public override bool IsValidChar(char InputChar)
        {
            if ((InputChar >= '0' && InputChar <= '9') || InputChar == '+' || InputChar == '-')
            {
                return true;
            }
            string separator = Elrevia.Vcl.Units.SysUtils.DecimalSeparator;
            bool isSeparator = !string.IsNullOrEmpty(separator) && InputChar == separator[0];
            switch (DataType)
            {
                case TFieldType.ftFloat:
                case TFieldType.ftCurrency:
                    return isSeparator || InputChar == 'E' || InputChar == 'e';
                case TFieldType.ftBCD:
                case TFieldType.ftFMTBcd:
                    return isSeparator;
                default:
                    return false;
            }
        }

        public string DisplayFormat { get; set; }

        public string EditFormat { get; set; }
    }
}
