namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    /// <summary>
    /// The dataset of a nested-table field: its cursor is the field's value in the parent
    /// dataset's current record.
    /// </summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public partial class TNestedTable : TBDEDataSet
    {
        public TNestedTable(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>The parent record's nested-table field holds the cursor handle.</summary>
        protected internal override IntPtr CreateHandle()
        {
            TDataSetField field = this.DataSetField;
            if (field == null)
            {
                Db.DatabaseError(BDEConst.SNoDataSetField, this);
            }
            IntPtr buffer = Marshal.AllocHGlobal(IntPtr.Size);
            try
            {
                Marshal.WriteIntPtr(buffer, IntPtr.Zero);
                if (!field.DataSet.GetFieldData(field, buffer))
                {
                    return IntPtr.Zero;
                }
                return Marshal.ReadIntPtr(buffer);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>The class reference the parent datasets use to create their nested datasets.</summary>
        [CLSCompliant(false)]
        public class NestedTableFactory : TDataSet.DataSetFactoryBase
        {
            public static readonly new NestedTableFactory Instance = new NestedTableFactory();

            public NestedTableFactory()
            {
                FInstanceTypeHandle = typeof(TNestedTable).TypeHandle;
            }

            public virtual object CreateInstance(Component AOwner)
            {
                return new TNestedTable(AOwner);
            }
        }
    }

    /// <summary>Raised when a dataset is opened on a statement that returns no rows.</summary>
    public class ENoResultSet : EDatabaseError
    {
        public ENoResultSet(string Msg) : base(Msg)
        {
        }
    }
}
