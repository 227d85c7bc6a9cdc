using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A connector field for an integer column.
    /// </summary>
    public partial class TADONETIntegerField
    {
        public TADONETIntegerField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftInteger);
        }
    }
}
