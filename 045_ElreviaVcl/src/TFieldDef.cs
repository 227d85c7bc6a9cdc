using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The description of one column a dataset offers (Db unit): name, number, type and size.
    /// CreateField builds the matching field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TFieldDef : TCollectionItem
    {
        private string FName = "";
        private int FFieldNo;
        private TFieldType FDataType;
        private int FSize;
        private int FPrecision;
        private TFieldAttributes FAttributes;

        public TFieldDef(TCollection Collection) : base(Collection)
        {
            TFieldDefs defs = Collection as TFieldDefs;
            // FieldNo starts as the collection's Count at the time this body runs. Assign and the
            // FieldNo setter can overwrite it.
            FFieldNo = defs == null ? 0 : defs.Count;
        }

        /// <summary>
        /// Null is stored as "".
        /// </summary>
        public string Name { get { return FName; } set { FName = value ?? ""; Changed(false); } }
        /// <summary>
        /// Unlike the other setters, this one does not call Changed.
        /// </summary>
        public int FieldNo { get { return FFieldNo; } set { FFieldNo = value; } }
        public TFieldType DataType { get { return FDataType; } set { FDataType = value; Changed(false); } }
        public int Size { get { return FSize; } set { FSize = value; Changed(false); } }
        public int Precision { get { return FPrecision; } set { FPrecision = value; Changed(false); } }
        public TFieldAttributes Attributes { get { return FAttributes; } set { FAttributes = value; Changed(false); } }

        public bool Required
        {
            get { return (FAttributes & TFieldAttributes.faRequired) != 0; }
            // Goes through Attributes so that Changed is raised.
            set { Attributes = value ? FAttributes | TFieldAttributes.faRequired : FAttributes & ~TFieldAttributes.faRequired; }
        }

        private TFieldDefs FChildDefs;

        /// <summary>
        /// The definitions of the parts of a structured field.
        /// </summary>
        public TFieldDefs ChildDefs
        {
            get
            {
                if (FChildDefs == null)
                {
                    // Created on first use and bound to the dataset known at that moment.
                    FChildDefs = new TFieldDefs(DataSet);
                }
                return FChildDefs;
            }
        }

        public bool InternalCalcField { get; set; }

        public TDataSet DataSet
        {
            get
            {
                TFieldDefs defs = Collection as TFieldDefs;
                return defs == null ? null : defs.DataSet;
            }
        }

        public Type FieldClass
        {
            get
            {
                TDataSet dataSet = DataSet;
                // Without a dataset, the class comes from Db.DefaultFieldClass.
                return dataSet != null ? dataSet.GetFieldClass(FDataType) : Db.DefaultFieldClass(FDataType);
            }
        }

        protected internal override string GetDisplayName()
        {
            return FName;
        }

        /// <summary>
        /// Builds the field for this definition and adds it to the dataset's fields.
        /// </summary>
        public TField CreateField(Component Owner)
        {
            Type fieldClass = FieldClass;
            if (fieldClass == null)
            {
                // Raised when no field class is known for the type, and names the definition.
                Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SUnknownFieldType"), new object[] { FName }, null);
            }
            // The field class needs a constructor that takes the owner Component.
            TField result = (TField)Activator.CreateInstance(fieldClass, Owner);
            try
            {
                result.FieldName = FName;
                // String and binary fields always take Size, even 0. Other fields keep their own
                // size when Size is 0.
                if (FSize != 0 || result is TStringField || result is TBinaryField)
                {
                    result.Size = FSize;
                }
                result.Required = (FAttributes & TFieldAttributes.faRequired) != 0;
                result.ReadOnly = (FAttributes & TFieldAttributes.faReadonly) != 0;
                result.SetFieldType(FDataType);
                if (result is TBCDField)
                {
                    ((TBCDField)result).Precision = FPrecision;
                }
                else if (result is TFMTBCDField)
                {
                    ((TFMTBCDField)result).Precision = FPrecision;
                }
                if ((FAttributes & TFieldAttributes.faHiddenCol) != 0)
                {
                    result.Visible = false;
                }
                // Joining the dataset comes last, so a failure in an earlier step frees the field
                // before any dataset holds it.
                result.DataSet = DataSet;
            }
            catch
            {
                result.Free();
                throw;
            }
            return result;
        }

        public override void Assign(TPersistent Source)
        {
            TFieldDef source = Source as TFieldDef;
            if (source == null)
            {
                base.Assign(Source);
                return;
            }
            // FieldNo is copied as well. ChildDefs and InternalCalcField are not. Changed is
            // raised once, after all fields are set.
            FName = source.FName;
            FDataType = source.FDataType;
            FSize = source.FSize;
            FPrecision = source.FPrecision;
            FAttributes = source.FAttributes;
            FFieldNo = source.FFieldNo;
            Changed(false);
        }
    }
}
