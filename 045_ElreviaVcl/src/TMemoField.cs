using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A long text field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TMemoField : TBlobField
    {
        public TMemoField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftMemo);
        }

        protected internal override object GetAsVariant()
        {
            object data = null;
            if (!GetData(ref data))
            {
                return Units.Variants.Null();
            }
            // Null when there is no data. String data is returned as is, and anything else goes
            // through GetAsString.
            return data as string ?? GetAsString();
        }
    }
}
