using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A field whose value is a nested dataset.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TDataSetField : TObjectField
    {
        public TDataSetField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftDataSet);
        }

        public TDataSet NestedDataSet { get; set; }
    }
}
