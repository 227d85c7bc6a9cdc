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

        private TDataSet FNestedDataSet;

        /// <summary>
        /// The dataset that shows the field's value; the owning dataset makes it on first use
        /// (CreateNestedDataSet).
        /// </summary>
        public TDataSet NestedDataSet
        {
            get
            {
                if (FNestedDataSet == null && DataSet != null && (DataSet.ComponentState & TComponentState.csReading) == 0)
                {
                    FNestedDataSet = DataSet.CreateNestedDataSet(this);
                }
                return FNestedDataSet;
            }
            set { FNestedDataSet = value; }
        }
    }
}
