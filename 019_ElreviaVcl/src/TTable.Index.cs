namespace Elrevia.Vcl
{
    using System;
    using System.Text;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    public partial class TTable
    {
        /// <summary>
        /// The reverse of EncodeIndexDesc: the index's source file (for a non-maintained index of an
        /// xBase table), its name (the tag name of a maintained xBase index), its fields or key
        /// expression, its descending fields and its options.
        /// </summary>
        protected internal void DecodeIndexDesc(IDXDesc IndexDesc, ref string Source, ref string Name, ref string FieldExpression, ref string DescFields, ref TIndexOptions Options)
        {
            string indexName = "";
            string tagName = "";
            DBTables.NativeToAnsi(this.Locale, IndexDesc.szName, ref indexName);
            DBTables.NativeToAnsi(this.Locale, IndexDesc.szTagName, ref tagName);
            Source = "";
            // A tag name means the index is a tag inside the file named by szName. That file
            // becomes Source and the tag becomes Name.
            if (!string.IsNullOrEmpty(tagName))
            {
                Name = tagName;
                Source = indexName;
            }
            else
            {
                Name = indexName;
            }
            // These bits must match the TIndexOptions flag values, since the int is cast to
            // TIndexOptions at the end.
            int options = 0;
            if (IndexDesc.bPrimary) options |= 1;
            if (IndexDesc.bUnique) options |= 2;
            if (IndexDesc.bDescending) options |= 4;
            if (IndexDesc.bCaseInsensitive) options |= 8;
            if (!IndexDesc.bMaintained) options |= 0x20;
            StringBuilder fields = new StringBuilder();
            StringBuilder descFields = new StringBuilder();
            if (IndexDesc.bExpIdx)
            {
                options |= 0x10;
                string expression = "";
                DBTables.NativeToAnsi(this.Locale, IndexDesc.szKeyExp, ref expression);
                fields.Append(expression);
            }
            else
            {
                bool mixed = false;
                // Key field numbers are matched to FieldDefs by FieldNo. A number with no FieldDef
                // still adds a separator, giving e.g. "A;;C".
                for (int i = 0; i < IndexDesc.iFldsInKey; i++)
                {
                    string fieldName = "";
                    for (int j = 0; j < this.FieldDefs.Count; j++)
                    {
                        if (this.FieldDefs.get_Items(j).FieldNo == IndexDesc.aiKeyFld[i])
                        {
                            fieldName = this.FieldDefs.get_Items(j).Name;
                            break;
                        }
                    }
                    if (fields.Length > 0)
                    {
                        fields.Append(';');
                    }
                    fields.Append(fieldName);
                    // With no per-field flags, every field counts as ascending.
                    bool descending = IndexDesc.abDescending != null && IndexDesc.abDescending[i] != 0;
                    if (descending)
                    {
                        if (descFields.Length > 0)
                        {
                            descFields.Append(';');
                        }
                        descFields.Append(fieldName);
                    }
                    if (descending != (bool)IndexDesc.bDescending)
                    {
                        mixed = true;
                    }
                }
                // Per-field directions are kept only when they differ between the fields;
                // otherwise the whole-index option says it.
                if (!mixed)
                {
                    descFields.Length = 0;
                }
                else
                {
                    // DescFields now carries the directions. Example: a non-descending index on A
                    // ascending and B descending gives DescFields "B" with the descending bit
                    // clear. An index whose fields all run descending gives an empty DescFields
                    // with the bit set.
                    options &= ~4;
                }
            }
            FieldExpression = fields.ToString();
            DescFields = descFields.ToString();
            Options = (TIndexOptions)options;
        }

        internal void SetTableName(string Value)
        {
            if (this.FTableName != Value)
            {
                // Setting a different name requires the table to be inactive. FNativeTableName is
                // reset so it does not keep the old table's value.
                this.CheckInactive();
                this.FTableName = Value;
                this.FNativeTableName = "";
                this.DataEvent(TDataEvent.dePropertyChange, 0);
            }
        }

        internal bool ConstraintsStored()
        {
            return this.Constraints.Count > 0;
        }

        /// <summary>
        /// Puts the provider's parameters, in order, into the index fields of the key being set
        /// (the range start or end).
        /// </summary>
        private static void SetLinkRangesFromParams(TTable Self, ref ParamsHolder Holder)
        {
            // Parameters and index fields are paired by position. Surplus parameters or index
            // fields are left untouched.
            int count = Math.Min(Holder.AParams.Count, Self.GetIndexFieldCount());
            for (int i = 0; i < count; i++)
            {
                Self.GetIndexField(i).Value = Holder.AParams.get_Items(i).Value;
            }
        }
    }
}
