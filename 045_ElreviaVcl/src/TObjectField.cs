using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The base of the fields that hold structured values.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TObjectField : TField
    {
        private TFields FFields;

        public TObjectField(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// The child fields of the structured value, in order.
        /// </summary>
        public TFields Fields
        {
            get
            {
                if (FFields == null)
                {
                    FFields = new TFields(DataSet);
                }
                return FFields;
            }
        }

        public int FieldCount { get { return Fields.Count; } }

        /// <summary>
        /// The name of the structured type the field holds.
        /// </summary>
        public string ObjectType { get; set; } = "";
    }
}
