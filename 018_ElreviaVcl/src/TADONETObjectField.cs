using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A connector field for a column of any other type.
    /// </summary>
    public partial class TADONETObjectField
    {
        public TADONETObjectField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftVariant);
        }
    }
}
