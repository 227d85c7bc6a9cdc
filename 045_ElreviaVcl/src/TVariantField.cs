using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A field holding any value.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TVariantField : TField
    {
        public TVariantField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftVariant);
        }
    }
}
