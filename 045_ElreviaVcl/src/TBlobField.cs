using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A binary large object field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TBlobField : TField
    {
        public TBlobField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftBlob);
        }

        /// <summary>
        /// Set while the value written to the blob in the record being edited is not yet
        /// closed (see TDataSet.FreeFieldBuffers).
        /// </summary>
        public bool Modified { get; set; }

        public override bool IsBlob()
        {
            return true;
        }

        public int BlobSize
        {
            get
            {
                byte[] data = GetAsByteArray();
                return data == null ? 0 : data.Length;
            }
        }

        public TFieldType BlobType
        {
            get { return DataType; }
            set { SetFieldType(value); }
        }
    }
}
