using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A connector field for a Guid column.
    /// </summary>
    public partial class TADONETGuidField
    {
        public TADONETGuidField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftGuid);
        }
    }
}
