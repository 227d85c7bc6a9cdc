using System;
using System.ComponentModel;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A provider over a dataset (Provider unit): it writes the dataset's records into data
    /// packets and resolves deltas back into the dataset through a TDataSetResolver, finding each
    /// changed record as UpdateMode says.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Provider")]
    public class TDataSetProvider : TCustomProvider
    {
        private TDataSet FDataSet;
        private TCustomResolver FResolver;
        /// <summary>
        /// Unless changed, records are found by all pfInWhere and key fields.
        /// </summary>
        private TUpdateMode FUpdateMode = TUpdateMode.upWhereAll;

        public TDataSetProvider(Component AOwner) : base(AOwner)
        {
        }

        public TDataSet DataSet
        {
            get { return FDataSet; }
            set
            {
                FDataSet = value;
                if (value != null)
                {
                    // The dataset will report its removal, and Notification then drops FDataSet.
                    value.FreeNotification(this);
                }
            }
        }

        public TUpdateMode UpdateMode { get { return FUpdateMode; } set { FUpdateMode = value; } }

        public TCustomResolver Resolver
        {
            get
            {
                if (FResolver == null)
                {
                    // Built on first use and then kept. Overriding CreateResolver picks its class.
                    FResolver = CreateResolver();
                }
                return FResolver;
            }
        }

        protected internal virtual TCustomResolver CreateResolver()
        {
            return new TDataSetResolver(this);
        }

        private void CheckDataSet()
        {
            if (FDataSet == null)
            {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(MidConst), "Elrevia.Vcl.MidConst:SMissingDataSet"), this);
            }
        }

        protected internal override object InternalApplyUpdates([Variant] object Delta, int MaxErrors, out int ErrorCount)
        {
            CheckDataSet();
            TPacketDataSet delta = Delta as TPacketDataSet;
            // A delta that is already a TPacketDataSet is used as is and stays the caller's. Any
            // other value is read as a packet into a temporary dataset, which is freed even when
            // resolving throws.
            bool own = delta == null;
            if (own)
            {
                delta = new TPacketDataSet(null);
                delta.LoadPacket(Delta);
            }
            try
            {
                return Resolver.ApplyUpdates(delta, FDataSet, MaxErrors, out ErrorCount);
            }
            finally
            {
                if (own)
                {
                    delta.Free();
                }
            }
        }

        protected internal override object InternalGetRecords(int Count, out int RecsOut, TGetRecordOptions Options)
        {
            CheckDataSet();
            // Only an open dataset is rewound. Without grReset the dataset is not repositioned
            // here.
            if ((Options & TGetRecordOptions.grReset) != 0 && FDataSet.Active)
            {
                FDataSet.First();
            }
            return new TDataPacketWriter().GetDataPacket(FDataSet, Count, out RecsOut);
        }

        /// <summary>
        /// Moves Source to the record Delta's current change applies to: the where fields (all,
        /// key and changed, or key only by Mode) must hold Delta's old values. Key fields are those
        /// flagged pfInKey in the delta or named by the source; with none, every field counts.
        /// </summary>
        public bool FindRecord(TDataSet Source, TDataSet Delta, TUpdateMode Mode)
        {
            string keyFields = Source.PSGetKeyFields();
            StringBuilder names = new StringBuilder();
            System.Collections.Generic.List<object> values = new System.Collections.Generic.List<object>();
            for (int i = 0; i < Delta.FieldCount; i++)
            {
                TField field = Delta.Fields[i];
                // Nested datasets, blobs and fields that Source lacks never take part in the
                // lookup.
                if (field.DataType == TFieldType.ftDataSet || field.IsBlob() || Source.FindField(field.FieldName) == null)
                {
                    continue;
                }
                bool inKey = (field.ProviderFlags & TProviderFlags.pfInKey) != 0 || IsKey(keyFields, field.FieldName);
                bool use;
                switch (Mode)
                {
                    case TUpdateMode.upWhereKeyOnly:
                        use = inKey;
                        break;
                    case TUpdateMode.upWhereChanged:
                        // A changed field is one whose NewValue is assigned, that is, not null.
                        use = inKey || field.NewValue != null;
                        break;
                    default:
                        // upWhereAll, and any other mode, uses the pfInWhere fields plus the key
                        // fields.
                        use = (field.ProviderFlags & TProviderFlags.pfInWhere) != 0 || inKey;
                        break;
                }
                if (use)
                {
                    if (names.Length > 0)
                    {
                        names.Append(';');
                    }
                    names.Append(field.FieldName);
                    // Matching uses the old values, the record as it stood before the change.
                    values.Add(field.OldValue);
                }
            }
            // With no usable field, the narrower modes retry once with upWhereAll. upWhereAll
            // itself gives up with false, which stops the recursion.
            if (names.Length == 0)
            {
                if (Mode == TUpdateMode.upWhereAll)
                {
                    return false;
                }
                return FindRecord(Source, Delta, TUpdateMode.upWhereAll);
            }
            // One field passes a bare value. Several pass an array in name order, e.g. "ID;NAME"
            // with { 7, "A" }.
            object keyValues = values.Count == 1 ? values[0] : values.ToArray();
            return Source.Locate(names.ToString(), keyValues, 0);
        }

        private static bool IsKey(string KeyFields, string FieldName)
        {
            // pos is 1-based and each ExtractFieldName call moves it past the next name. A null or
            // empty list matches no field. Names compare ignoring case.
            int pos = 1;
            while (pos <= (KeyFields == null ? 0 : KeyFields.Length))
            {
                if (string.Equals(Db.ExtractFieldName(KeyFields, ref pos), FieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove && AComponent == FDataSet)
            {
                // Clears the reference so a freed dataset is never used.
                FDataSet = null;
            }
        }
    }
}
