using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A fixed-point number field held as a TBcd.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TFMTBCDField : TNumericField
    {
        public TFMTBCDField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftFMTBcd);
            Size = 8;
        }

        public int Precision { get; set; } = 32;

        protected internal override object GetAsVariant()
        {
            object data = null;
            if (!GetData(ref data))
            {
                return Units.Variants.Null();
            }
            // A stored value that is not a TBcd is read again through GetAsBCD, so this returns a
            // TBcd or Null.
            return data is TBcd ? data : GetAsBCD();
        }
    }
}
