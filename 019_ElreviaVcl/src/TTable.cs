/*
 * Wraps one database table, opened by name and table type, as a dataset. It adds key lookups, key
 * ranges, master-detail linking and table maintenance on top of the engine cursor: create, delete,
 * empty, rename, lock, and add or drop indexes. Many operations branch on Active: with a cursor
 * open they act through Handle, otherwise they pass NativeTableName and GetTableTypeName with DB
 * flag 3 set around the call. The chosen index lives in FIndexName and FFieldsIndex, and
 * GetIndexParams turns it into engine index and tag names whenever a cursor is opened or switched.
 * SetTempLocale returns the locale that RestoreLocale must later be given back.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    [TUnitName("Elrevia.Vcl.DBTables")]
    public partial class TTable : TDBDataSet
    {
        /// <summary>
        /// When true, GetHandle opens the table with index id 0; when false it passes 0xFFFF. The
        /// constructor starts it as true.
        /// </summary>
        internal bool FDefaultIndex;
        /// <summary>
        /// Chooses ShareModes[1] instead of ShareModes[0] in GetHandle, so it only takes effect on
        /// the next open. SetExclusive refuses to change it while the dataset is active.
        /// </summary>
        internal bool FExclusive;
        /// <summary>
        /// Owned link to the master data source. Its field list is copied into the range key
        /// buffers by SetLinkRanges, and its change and disable events are wired to MasterChanged
        /// and MasterDisabled in the constructor.
        /// </summary>
        internal TMasterDataLink FMasterLink;
        /// <summary>
        /// Selects OpenModes[1] in GetHandle and forces GetCanModify to false. SetReadOnly only
        /// allows it to change while inactive.
        /// </summary>
        internal bool FReadOnly;
        /// <summary>
        /// Table level used when no cursor is open. GetTableLevel prefers the live cursor property.
        /// A value above zero makes CreateTable send it as the optional LEVEL parameter.
        /// </summary>
        internal int FTableLevel;
        /// <summary>
        /// Extra index file names that GetHandle opens on the cursor after opening an xBase table.
        /// </summary>
        internal TStrings FIndexFiles;
        /// <summary>
        /// Holds either an index name or a semicolon-separated field list, depending on
        /// FFieldsIndex. The IndexName and IndexFieldNames getters each return it only in their own
        /// mode and return an empty string otherwise.
        /// </summary>
        internal string FIndexName;
        internal TIndexDefs FIndexDefs;
        internal TTableType FTableType;
        internal string FTableName;
        internal bool FFieldsIndex;
        /// <summary>
        /// Cache filled lazily by NativeTableName. It is recomputed only while it is null or empty.
        /// </summary>
        internal string FNativeTableName;
        /// <summary>
        /// Cloned cursor switched to an index matching the last lookup key fields, or IntPtr.Zero
        /// when none was built. DestroyLookupCursor closes it.
        /// </summary>
        internal IntPtr FLookupHandle;
        /// <summary>
        /// Key fields and case flag (next field) that the lookup cursor was built for.
        /// GetLookupCursor compares against both to decide whether the existing clone can be
        /// reused.
        /// </summary>
        internal string FLookupKeyFields;
        internal bool FLookupCaseIns;
        /// <summary>
        /// Set to true by DefChanged. Combined with a non-empty definition list, it decides whether
        /// FieldDefs and IndexDefs are reported as stored.
        /// </summary>
        internal bool FStoreDefs;

        /// <summary>
        /// Creates the owned index definitions, master link and index file list, all freed in
        /// Destroy. The master link's events are routed to this table's range handlers.
        /// </summary>
        public TTable(Component AOwner) : base(AOwner)
        {
            this.FIndexDefs = new TIndexDefs(this);
            this.FMasterLink = new TMasterDataLink(this);
            this.FMasterLink.OnMasterChange = new TNotifyEvent(this.MasterChanged);
            this.FMasterLink.OnMasterDisable = new TNotifyEvent(this.MasterDisabled);
            this.FIndexFiles = new TIndexFiles(this);
            this.FDefaultIndex = true;
        }

        /// <summary>
        /// The Disposed_ guard makes repeated calls do nothing. The base teardown runs first, and
        /// only then are the owned helper objects freed and the flag set.
        /// </summary>
        public override void Destroy()
        {
            if (!base.Disposed_)
            {
                base.Destroy();
                this.FIndexFiles.Free();
                this.FMasterLink.Free();
                this.FIndexDefs.Free();
                base.Disposed_ = true;
            }
        }

        /// <summary>
        /// With a cursor open, the index is added through Handle after leaving edit mode. Otherwise
        /// the descriptor is encoded under the table's language-driver locale and added by table
        /// name and driver type. Either way IndexDefs is marked stale, so its next Update reloads
        /// the list with the new index.
        /// </summary>
        public void AddIndex(string Name, string Fields, TIndexOptions Options, [DefaultParameterValue("")] string DescFields)
        {
            IDXDesc desc = new IDXDesc();
            desc.__Initialize__();
            // EncodeIndexDesc resolves each key field name to a field number through
            // FieldDefs.Find, so the field definitions must be current before encoding.
            this.FieldDefs.Update();
            if (this.Active)
            {
                this.EncodeIndexDesc(ref desc, Name, Fields, Options, DescFields);
                this.CheckBrowseMode();
                this.CursorPosChanged();
                DBTables.Check(BDE.DbiAddIndex(this.DBHandle, this.Handle, IntPtr.Zero, IntPtr.Zero, ref desc, IntPtr.Zero));
            }
            else
            {
                // The temporary locale covers only the encoding step, because EncodeIndexDesc
                // converts names with this.Locale. RestoreLocale in the finally block puts the
                // previous locale back even if encoding throws.
                IntPtr locale = this.SetTempLocale(false);
                try
                {
                    this.EncodeIndexDesc(ref desc, Name, Fields, Options, DescFields);
                }
                finally
                {
                    this.RestoreLocale(locale);
                }
                // Flag 3 is held only for the engine call and is cleared in the finally block, so
                // a failing Check does not leave it set.
                this.SetDBFlag(3, true);
                try
                {
                    DBTables.Check(BDE.DbiAddIndex(this.DBHandle, IntPtr.Zero, this.NativeTableName(), this.GetTableTypeName(), ref desc, IntPtr.Zero));
                }
                finally
                {
                    this.SetDBFlag(3, false);
                }
            }
            this.IndexDefs.Updated = false;
        }

        /// <summary>
        /// Leaves edit mode, pushes the start and end key buffers to the cursor, and moves to the
        /// first record only when SetCursorRange reports true.
        /// </summary>
        public void ApplyRange()
        {
            this.CheckBrowseMode();
            if (this.SetCursorRange())
            {
                this.First();
            }
        }

        /// <summary>
        /// This table is always the destination of the move. The temporary TBatchMove has no owner
        /// and is freed in the finally block, even when Execute throws. The result is the number of
        /// records moved.
        /// </summary>
        public int BatchMove(TBDEDataSet ASource, TBatchMode AMode)
        {
            TBatchMove move = new TBatchMove(null);
            try
            {
                move.Destination = this;
                move.Source = ASource;
                move.Mode = AMode;
                move.Execute();
                return move.MovedCount;
            }
            finally
            {
                move.Free();
            }
        }

        /// <summary>
        /// UpdateCursorPos runs first so the engine cursor sits on the current record before the
        /// range is dropped. The buffers are resynchronised only when ResetCursorRange reports
        /// true.
        /// </summary>
        public void CancelRange()
        {
            this.CheckBrowseMode();
            this.UpdateCursorPos();
            if (this.ResetCursorRange())
            {
                this.Resync(0);
            }
        }

        /// <summary>
        /// Applies the master's current field values as the range only when the link is active and
        /// names at least one field. With no master fields, any existing range is left as it is.
        /// </summary>
        internal void CheckMasterRange()
        {
            if (this.FMasterLink.Active && (this.FMasterLink.Fields.Count > 0))
            {
                this.SetLinkRanges(this.FMasterLink.Fields);
                this.SetCursorRange();
            }
        }

        /// <summary>
        /// Resolves the current index to its engine name and compares it with the file being
        /// closed, uppercasing both sides. For example, a current index "orders.ndx" and a file
        /// "ORDERS.NDX" match, so IndexName is cleared first and the cursor switches away from that
        /// index before the file is closed.
        /// </summary>
        public void CloseIndexFile(string IndexFileName)
        {
            string CurIndexName = null;
            string TagName = null;
            string strIndaux4;
            string strIndaux1;
            string strIndaux2;
            string strIndaux3;
            this.GetIndexParams(this.FIndexName, this.FFieldsIndex, ref CurIndexName, ref TagName);
            if (!string.IsNullOrEmpty(CurIndexName))
            {
                strIndaux4 = CurIndexName.ToUpper();
            }
            else
            {
                strIndaux4 = "";
            }
            strIndaux3 = strIndaux4;
            if (!string.IsNullOrEmpty(IndexFileName))
            {
                strIndaux1 = IndexFileName.ToUpper();
            }
            else
            {
                strIndaux1 = "";
            }
            strIndaux2 = strIndaux1;
            if (strIndaux3 == strIndaux2)
            {
                this.IndexName = "";
            }
            // The file name is converted to the native character set with the table's locale
            // before being passed to the engine.
            DBTables.Check(BDE.DbiCloseIndex(this.Handle, DBTables.AnsiToNative(this.Locale, IndexFileName, 31), 0));
        }

        /// <summary>
        /// Requires an inactive dataset. It builds the creation descriptor in stages: table name,
        /// type and optional level; physical field descriptors; index descriptors; then validation
        /// checks. The order matters, because field encoding fills FieldDefs and counts required
        /// fields, and later stages depend on both. Unmanaged buffers are released in nested
        /// finally blocks. Marshal.FreeHGlobal ignores IntPtr.Zero, so stages that allocated
        /// nothing are harmless.
        /// </summary>
        public void CreateTable()
        {
            TableInfo TableDesc = new TableInfo();
            TableDesc.LvlFldDesc.__Initialize__();
            this.CheckInactive();
            this.SetDBFlag(3, true);
            try
            {
                // Allocates pOptData and pfldOptParams when a table level is set. Those two are
                // freed by the outermost inner finally block below.
                FillTableDescriptor(this, ref TableDesc);
                try
                {
                    IntPtr locale = this.SetTempLocale(false);
                    try
                    {
                        EncodeFieldDescs(ref TableDesc, this);
                        // Must follow EncodeFieldDescs, because index key fields are resolved
                        // against the FieldDefs that EncodeFieldDescs fills from the dataset's
                        // fields.
                        EncodeIndexDescs(this, ref TableDesc);
                        // Uses the required-field count that EncodeFieldDescs accumulated in
                        // iValChkCount. When that count is zero, pvchkDesc stays unset.
                        EncodeValidationChecks(this, ref TableDesc);
                        try
                        {
                            DBTables.Check(BDE.DbiCreateTable(this.DBHandle, unchecked((LongBool) (-1)), ref TableDesc.TableDesc));
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(TableDesc.TableDesc.pidxDesc);
                            Marshal.FreeHGlobal(TableDesc.TableDesc.pvchkDesc);
                        }
                    }
                    finally
                    {
                        this.RestoreLocale(locale);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(TableDesc.TableDesc.pOptData);
                    Marshal.FreeHGlobal(TableDesc.TableDesc.pfldOptParams);
                }
            }
            finally
            {
                this.SetDBFlag(3, false);
            }
        }

        /// <summary>
        /// Raises when no table name is set, and marks IndexDefs stale. On SQL databases the cursor
        /// is opened directly on the resolved index. On file databases it is opened without an
        /// index, the table's own locale is adopted, and then the cursor switches to the index, but
        /// only for production indexes. Non-production xBase indexes are applied later in
        /// PrepareCursor.
        /// </summary>
        protected internal override IntPtr CreateHandle()
        {
            if (string.IsNullOrEmpty(this.FTableName))
            {
                Db.DatabaseError(BDEConst.SNoTableName, this);
            }
            this.IndexDefs.Updated = false;
            IntPtr handle;
            IntPtr locale;
            string IndexName = null;
            string TagName = null;
            if (this.Database.IsSQLBased)
            {
                this.GetIndexParams(this.FIndexName, this.FFieldsIndex, ref IndexName, ref TagName);
                handle = this.GetHandle(IndexName, TagName);
            }
            else
            {
                handle = this.GetHandle("", "");
                // FHandle is assigned before GetIndexParams runs. GetIndexParams calls
                // SetTempLocale(true), which reads the locale from FHandle when FHandle is set, so
                // index names are converted with the table's own locale.
                this.FHandle = handle;
                if (BDE.DbiGetLdObj(handle, out locale) == 0)
                {
                    this.SetLocale(locale);
                }
                this.GetIndexParams(this.FIndexName, this.FFieldsIndex, ref IndexName, ref TagName);
                if (!string.IsNullOrEmpty(IndexName) && this.IsProductionIndex(IndexName))
                {
                    DBTables.Check(BDE.DbiSwitchToIndex(ref handle, IndexName, TagName, 0, (LongBool) 0));
                }
            }
            return handle;
        }

        /// <summary>
        /// Any property change may alter which indexes apply, so the index list is marked stale.
        /// The null check covers events raised by the base constructor before FIndexDefs is
        /// assigned.
        /// </summary>
        protected internal override void DataEvent(TDataEvent Event, object Info)
        {
            if ((Event == TDataEvent.dePropertyChange) && (this.IndexDefs != null))
            {
                this.IndexDefs.Updated = false;
            }
            base.DataEvent(Event, Info);
        }

        /// <summary>
        /// Any change to the field or index definitions marks them for streaming through StoreDefs.
        /// </summary>
        protected internal override void DefChanged(object Sender)
        {
            this.StoreDefs = true;
        }

        /// <summary>
        /// Name is always treated as an index name, never a field list. With a cursor open it
        /// deletes through Handle after leaving edit mode; otherwise it deletes by table name under
        /// flag 3. IndexDefs is then marked stale.
        /// </summary>
        public void DeleteIndex(string Name)
        {
            string IndexName = null;
            string TagName = null;
            if (this.Active)
            {
                this.GetIndexParams(Name, false, ref IndexName, ref TagName);
                this.CheckBrowseMode();
                DBTables.Check(BDE.DbiDeleteIndex(this.DBHandle, this.Handle, IntPtr.Zero, IntPtr.Zero, IndexName, TagName, 0));
            }
            else
            {
                this.GetIndexParams(Name, false, ref IndexName, ref TagName);
                this.SetDBFlag(3, true);
                try
                {
                    DBTables.Check(BDE.DbiDeleteIndex(this.DBHandle, IntPtr.Zero, this.NativeTableName(), this.GetTableTypeName(), IndexName, TagName, 0));
                }
                finally
                {
                    this.SetDBFlag(3, false);
                }
            }
            this.IndexDefs.Updated = false;
        }

        /// <summary>
        /// Requires an inactive dataset and deletes by native name and driver type. Check throws on
        /// failure, after the finally block clears flag 3.
        /// </summary>
        public void DeleteTable()
        {
            this.CheckInactive();
            this.SetDBFlag(3, true);
            try
            {
                DBTables.Check(BDE.DbiDeleteTable(this.DBHandle, this.NativeTableName(), this.GetTableTypeName()));
            }
            finally
            {
                this.SetDBFlag(3, false);
            }
        }

        /// <summary>
        /// The lookup cursor is a clone of the main cursor, so it is closed before the base class
        /// releases the main handle.
        /// </summary>
        protected internal override void DestroyHandle()
        {
            this.DestroyLookupCursor();
            base.DestroyHandle();
        }

        /// <summary>
        /// Clearing FLookupKeyFields makes the next GetLookupCursor call with non-empty key fields
        /// rebuild the clone instead of returning the closed handle.
        /// </summary>
        protected internal override void DestroyLookupCursor()
        {
            if (this.FLookupHandle != IntPtr.Zero)
            {
                BDE.DbiCloseCursor(ref this.FLookupHandle);
                this.FLookupHandle = IntPtr.Zero;
                this.FLookupKeyFields = "";
            }
        }

        /// <summary>
        /// Differs from SetKey only in passing false as the second argument to SetKeyBuffer.
        /// </summary>
        public void EditKey()
        {
            this.SetKeyBuffer(TKeyIndex.kiLookup, false);
        }

        public void EditRangeEnd()
        {
            this.SetKeyBuffer(TKeyIndex.kiRangeEnd, false);
        }

        public void EditRangeStart()
        {
            this.SetKeyBuffer(TKeyIndex.kiRangeStart, false);
        }

        /// <summary>
        /// With a cursor open, it empties the table through Handle, then drops the cached record
        /// buffers and raises deDataSetChange so linked consumers redisplay the now empty set. When
        /// inactive, it empties the table by name under flag 3.
        /// </summary>
        public void EmptyTable()
        {
            if (this.Active)
            {
                this.CheckBrowseMode();
                DBTables.Check(BDE.DbiEmptyTable(this.DBHandle, this.Handle, IntPtr.Zero, IntPtr.Zero));
                this.ClearBuffers();
                this.DataEvent(TDataEvent.deDataSetChange, 0);
            }
            else
            {
                this.SetDBFlag(3, true);
                try
                {
                    DBTables.Check(BDE.DbiEmptyTable(this.DBHandle, IntPtr.Zero, this.NativeTableName(), this.GetTableTypeName()));
                }
                finally
                {
                    this.SetDBFlag(3, false);
                }
            }
        }

        /// <summary>
        /// Fills one logical field descriptor. The engine type and subtype come from lookup tables
        /// indexed by the TFieldType ordinal. Size goes to iUnits1 for string, byte and blob kinds.
        /// For BCD, iUnits1 holds the precision, limited to 1..32, and iUnits2 holds Size. For
        /// example, precision 10 stays 10, while precision 0 or 40 becomes 32. Other types leave
        /// both unit fields as they were.
        /// </summary>
        protected internal void EncodeFieldDesc(ref FLDDesc FieldDesc, string Name, TFieldType DataType, int Size, int Precision)
        {
            FieldDesc.szName = DBTables.AnsiToNative(this.Locale, Name, 31);
            FieldDesc.iFldType = DBTables.FldTypeMap[(int) DataType];
            FieldDesc.iSubType = DBTables.FldSubTypeMap[(int) DataType];
            switch (DataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftFixedChar:
                case TFieldType.ftBytes:
                case TFieldType.ftVarBytes:
                case TFieldType.ftBlob:
                case TFieldType.ftMemo:
                case TFieldType.ftGraphic:
                case TFieldType.ftFmtMemo:
                case TFieldType.ftParadoxOle:
                case TFieldType.ftDBaseOle:
                case TFieldType.ftTypedBinary:
                    FieldDesc.iUnits1 = (short) Size;
                    break;

                case TFieldType.ftBCD:
                    if ((Precision > 0) && (Precision <= 0x20))
                    {
                        FieldDesc.iUnits1 = (short) Precision;
                    }
                    else
                    {
                        FieldDesc.iUnits1 = 0x20;
                    }
                    FieldDesc.iUnits2 = (short) Size;
                    break;
            }
        }

        /// <summary>
        /// Engine booleans are written as -1 for true and 0 for false. On xBase tables a maintained
        /// index is named through its tag and a non-maintained one through its file name; other
        /// tables always use szName. Expression indexes store the key expression. Otherwise the
        /// fields are parsed left to right into aiKeyFld as field numbers. For example, "Name;City"
        /// with DescFields "City" gives two key fields, and only the City slot is marked
        /// descending.
        /// </summary>
        protected internal void EncodeIndexDesc(ref IDXDesc IndexDesc, string Name, string FieldExpression, TIndexOptions Options, [DefaultParameterValue("")] string DescFields)
        {
            bool isDescending;
            IndexDesc.bPrimary = ((Options & TIndexOptions.ixPrimary) != 0) ? unchecked((WordBool) (-1)) : (WordBool) 0;
            IndexDesc.bUnique = ((Options & TIndexOptions.ixUnique) != 0) ? unchecked((WordBool) (-1)) : (WordBool) 0;
            // The whole-index descending flag is set only when ixDescending is given without
            // DescFields. With DescFields, only the listed fields are flagged below.
            if (((Options & TIndexOptions.ixDescending) != 0) && string.IsNullOrEmpty(DescFields))
            {
                isDescending = true;
            }
            else
            {
                isDescending = false;
            }
            IndexDesc.bDescending = isDescending ? unchecked((WordBool) (-1)) : (WordBool) 0;
            IndexDesc.bMaintained = !((Options & TIndexOptions.ixNonMaintained) != 0) ? unchecked((WordBool) (-1)) : (WordBool) 0;
            IndexDesc.bCaseInsensitive = ((Options & TIndexOptions.ixCaseInsensitive) != 0) ? unchecked((WordBool) (-1)) : (WordBool) 0;
            if (this.IsXBaseTable())
            {
                if (IndexDesc.bMaintained != (WordBool) 0)
                {
                    IndexDesc.szTagName = DBTables.AnsiToNative(this.Locale, Name, 0x1f);
                }
                else
                {
                    IndexDesc.szName = DBTables.AnsiToNative(this.Locale, Name, 260);
                }
            }
            else
            {
                IndexDesc.szName = DBTables.AnsiToNative(this.Locale, Name, 260);
            }
            if ((Options & TIndexOptions.ixExpression) != 0)
            {
                IndexDesc.bExpIdx = unchecked((WordBool) (-1));
                IndexDesc.szKeyExp = DBTables.AnsiToNative(this.Locale, FieldExpression, 220);
            }
            else
            {
                int StartPos = 1;
                // Stops after 16 key fields, and any further names in the list are not encoded. A
                // null or empty expression yields zero key fields.
                while ((StartPos <= (FieldExpression?.Length ?? 0)) && (IndexDesc.iFldsInKey < 0x10))
                {
                    IndexDesc.aiKeyFld[IndexDesc.iFldsInKey] = (ushort) this.FieldDefs.Find(Db.ExtractFieldName(FieldExpression, ref StartPos)).FieldNo;
                    // Copies the whole-index descending flag into each field's slot, so an index
                    // without DescFields is uniformly ascending or descending.
                    IndexDesc.abDescending[IndexDesc.iFldsInKey] = (ushort) (int) IndexDesc.bDescending;
                    IndexDesc.iFldsInKey = (ushort) (IndexDesc.iFldsInKey + 1);
                }
                if (!string.IsNullOrEmpty(DescFields))
                {
                    // DescFields turns on the index-level flag, while the per-field array records
                    // which key slots are actually descending.
                    IndexDesc.bDescending = unchecked((WordBool) (-1));
                    StartPos = 1;
                    while (StartPos <= DescFields.Length)
                    {
                        // FindIndexKeyField raises SIndexFieldMissing when a descending field is
                        // not one of the key fields parsed above.
                        IndexDesc.abDescending[FindIndexKeyField(ref IndexDesc, this, Db.ExtractFieldName(DescFields, ref StartPos))] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// True only when StoreDefs is set and at least one field definition exists, so an empty
        /// list is never streamed.
        /// </summary>
        internal bool FieldDefsStored()
        {
            bool result;
            if (this.StoreDefs && (this.FieldDefs.Count > 0))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Leaves edit mode, writes the values into the lookup key buffer, and seeks an exact
        /// match. Returns false without moving when no record matches.
        /// </summary>
        public bool FindKey(params object[] KeyValues)
        {
            this.CheckBrowseMode();
            this.SetKeyFields(TKeyIndex.kiLookup, KeyValues);
            return this.GotoKey();
        }

        /// <summary>
        /// Same key setup as FindKey, but positions on the closest matching record instead of
        /// requiring an exact match.
        /// </summary>
        public void FindNearest(params object[] KeyValues)
        {
            this.CheckBrowseMode();
            this.SetKeyFields(TKeyIndex.kiLookup, KeyValues);
            this.GotoNearest();
        }

        /// <summary>
        /// A read-only table refuses modification even when the base dataset would allow it.
        /// </summary>
        protected internal override bool GetCanModify()
        {
            bool result;
            if (base.GetCanModify() && !this.ReadOnly)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        protected internal override TDataSource GetDataSource()
        {
            return this.FMasterLink.DataSource;
        }

        /// <summary>
        /// Both lists are cleared first, so they come back empty when no master source, master
        /// dataset or master field list is set. The detail-side index is chosen from IndexName,
        /// then IndexFieldNames, then the first primary index. If none is found, DetailFields stays
        /// empty while MasterFields is still filled.
        /// </summary>
        public override void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields)
        {
            TIndexDef IndexDef = null;
            MasterFields.Clear();
            DetailFields.Clear();
            if (((this.MasterSource != null) && (this.MasterSource.DataSet != null)) && !string.IsNullOrEmpty(this.MasterFields))
            {
                this.MasterSource.DataSet.GetFieldList(MasterFields, this.MasterFields);
                this.UpdateIndexDefs();
                if (!string.IsNullOrEmpty(this.IndexName))
                {
                    IndexDef = this.IndexDefs.Find(this.IndexName);
                }
                else if (!string.IsNullOrEmpty(this.IndexFieldNames))
                {
                    IndexDef = this.IndexDefs.GetIndexForFields(this.IndexFieldNames, false);
                }
                else
                {
                    for (int i = 0; i < this.IndexDefs.Count; i++)
                    {
                        if ((this.IndexDefs.get_Items(i).Options & TIndexOptions.ixPrimary) != 0)
                        {
                            IndexDef = this.IndexDefs.get_Items(i);
                            break;
                        }
                    }
                }
                if (IndexDef != null)
                {
                    base.GetFieldList(DetailFields, IndexDef.Fields);
                }
            }
        }

        /// <summary>
        /// An active dataset always exists. An empty table name reports false. On SQL databases,
        /// opening the field list is the existence test: success closes it and reports true, two
        /// specific result codes report false, and any other code raises. File databases test
        /// whether the file from GetFileName exists. The early returns still run the finally block
        /// that clears flag 3.
        /// </summary>
        internal bool GetExists()
        {
            ushort res;
            bool Flag2;
            bool result = this.Active;
            if (!result && !string.IsNullOrEmpty(this.TableName))
            {
                this.SetDBFlag(3, true);
                try
                {
                    if (this.Database.IsSQLBased)
                    {
                        IntPtr TableHandle;
                        res = BDE.DbiOpenFieldList(this.DBHandle, this.NativeTableName(), IntPtr.Zero, (LongBool) 0, out TableHandle);
                        result = res == 0;
                        if (result)
                        {
                            BDE.DbiCloseCursor(ref TableHandle);
                            return result;
                        }
                        if ((res != 0x2728) && (res != 0x2208))
                        {
                            DBTables.DbiError(res);
                        }
                        return result;
                    }
                    string FileName = this.GetFileName();
                    Flag2 = File.Exists(FileName);
                    result = Flag2;
                }
                finally
                {
                    this.SetDBFlag(3, false);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a file path from Database.Directory and TableName, adding a backslash when the
        /// directory lacks one. A table name without an extension gets the extension from Exts for
        /// the stored TableType. For example, directory "C:\Data" and table "orders" become
        /// "C:\Data\orders" plus that extension. Flag 9 is restored to its previous value rather
        /// than simply cleared.
        /// </summary>
        protected internal string GetFileName()
        {
            bool oldFlag = this.SetDBFlag(9, true);
            try
            {
                string result;
                string directory = this.Database.Directory;
                if (!string.IsNullOrEmpty(directory))
                {
                    if (!SysUtils.IsPathDelimiter(directory, directory.Length))
                    {
                        directory = directory + @"\";
                    }
                }
                string fileName = this.TableName;
                if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
                {
                    result = directory + SysUtils.ChangeFileExt(this.TableName, DBTables.Exts[(int) this.TableType]);
                }
                else
                {
                    result = directory + this.TableName;
                }
                return result;
            }
            finally
            {
                this.SetDBFlag(9, oldFlag);
            }
        }

        /// <summary>
        /// Opens the engine cursor on the given index and tag. Read-only mode is chosen when
        /// FReadOnly or ForceUpdateCallback is set. One specific result code downgrades the mode to
        /// dbiREADONLY and retries. Any other result goes to CheckOpen, and the loop repeats until
        /// CheckOpen returns true. For xBase tables, each entry of IndexFiles is converted with
        /// CharToOemA and opened on the new cursor.
        /// </summary>
        protected internal IntPtr GetHandle(string IndexName, string IndexTag)
        {
            ushort res;
            ushort indexId;
            IntPtr cursor = IntPtr.Zero;
            DBIOpenMode[] openModes = DBTables.OpenModes;
            int index = (this.FReadOnly || this.ForceUpdateCallback()) ? 1 : 0;
            DBIOpenMode dbiReadOnly = openModes[index];
            if (this.DefaultIndex)
            {
                indexId = 0;
            }
            else
            {
                indexId = 0xFFFF;
            }
            while (true)
            {
                res = BDE.DbiOpenTable(this.DBHandle, this.NativeTableName(), this.GetTableTypeName(), IndexName, IndexTag, indexId, dbiReadOnly, DBTables.ShareModes[this.FExclusive ? 1 : 0], XLTMode.xltFIELD, (LongBool) 0, IntPtr.Zero, out cursor);
                if (res == 0x2A0B)
                {
                    dbiReadOnly = DBIOpenMode.dbiREADONLY;
                    continue;
                }
                if (this.CheckOpen(res))
                {
                    break;
                }
            }
            if (this.IsXBaseTable())
            {
                for (int i = 0; i < this.IndexFiles.Count; i++)
                {
                    StringBuilder IndexFileName = new StringBuilder(260 + 1);
                    Windows.CharToOemA(this.IndexFiles.get_Strings(i), IndexFileName);
                    DBTables.CheckIndexOpen(BDE.DbiOpenIndex(cursor, IndexFileName.ToString(), 0));
                }
            }
            return cursor;
        }

        internal string GetIndexFieldNames()
        {
            string result;
            if (this.FFieldsIndex)
            {
                result = this.FIndexName;
            }
            else
            {
                result = "";
            }
            return result;
        }

        internal string GetIndexName()
        {
            string result;
            if (this.FFieldsIndex)
            {
                result = "";
            }
            else
            {
                result = this.FIndexName;
            }
            return result;
        }

        /// <summary>
        /// Resolves an index name or field list into the engine's index name and tag. An empty
        /// IndexName yields two empty outputs. For xBase names without an .NDX extension, the name
        /// is a tag: the tag gets the name, and the index file comes from the matching IndexDef's
        /// Source. A missing definition raises SIndexDoesNotExist. All other names are converted
        /// directly with the table locale.
        /// </summary>
        internal void GetIndexParams(string IndexName, bool FieldsIndex, ref string IndexedName, ref string IndexTag)
        {
            bool NativeIndex;
            int index;
            int stop;
            TIndexDefs indexDefs;
            string indexStr;
            string nativeName = "";
            string tag = "";
            if (!string.IsNullOrEmpty(IndexName))
            {
                // Both FindIndexForFields and IndexOf read the definitions, so they are refreshed
                // before the lookup.
                this.IndexDefs.Update();
                indexStr = IndexName;
                // With a cursor open, this takes the locale from the cursor itself; otherwise it
                // loads the language driver for the table. It is always restored in the finally
                // block.
                IntPtr locale = this.SetTempLocale(true);
                try
                {
                    if (FieldsIndex)
                    {
                        // On pseudo-index databases a field list is turned into a pseudo index
                        // name by replacing each ';' with '@' and adding a leading '@'. For
                        // example, "Name;City" becomes "@Name@City".
                        if (this.Database.FPseudoIndexes)
                        {
                            int ind = 1;
                            stop = indexStr.Length;
                            index = ind;
                            if (stop >= index)
                            {
                                stop++;
                                do
                                {
                                    if (indexStr[index - 1] == ';')
                                    {
                                        indexStr = indexStr.Remove(index - 1, 1).Insert(index - 1, "@");
                                    }
                                    index++;
                                }
                                while (index != stop);
                            }
                            indexStr = "@" + indexStr;
                        }
                        else
                        {
                            // Without pseudo indexes, the field list must match an existing index
                            // definition, whose name is then used.
                            indexStr = this.IndexDefs.FindIndexForFields(IndexName).Name;
                        }
                    }
                    if (this.IsXBaseTable())
                    {
                        string ext = Path.GetExtension(indexStr);
                        string upperExt;
                        if (!string.IsNullOrEmpty(ext))
                        {
                            upperExt = ext.ToUpper();
                        }
                        else
                        {
                            upperExt = "";
                        }
                        NativeIndex = upperExt != ".NDX";
                    }
                    else
                    {
                        NativeIndex = false;
                    }
                    if (NativeIndex)
                    {
                        tag = DBTables.AnsiToNative(this.Locale, indexStr, 0x1f);
                        indexDefs = this.IndexDefs;
                        index = indexDefs.IndexOf(indexStr);
                        if (index != -1)
                        {
                            indexStr = indexDefs.get_Items(index).Source;
                        }
                        else
                        {
                            Db.DatabaseErrorFmt(BDEConst.SIndexDoesNotExist, new object[] { IndexName }, this);
                        }
                        // The index file name taken from Source is converted without the table
                        // locale, unlike the tag above.
                        nativeName = DBTables.AnsiToNative(IntPtr.Zero, indexStr, 0x7f);
                    }
                    else
                    {
                        nativeName = DBTables.AnsiToNative(this.Locale, indexStr, 0x7f);
                    }
                }
                finally
                {
                    this.RestoreLocale(locale);
                }
            }
            IndexedName = nativeName;
            IndexTag = tag;
        }

        public void GetIndexNames(TStrings List)
        {
            this.IndexDefs.Update();
            this.IndexDefs.GetItemNames(List);
        }

        /// <summary>
        /// Finds the language driver name for this table. On SQL databases the driver comes from
        /// the session alias and the object name is formatted as ":database:table", for example
        /// ":SALES:ORDERS". On file databases the engine forms the full name and the driver is the
        /// table type. If no driver is found for the object, the call is retried without an object.
        /// </summary>
        protected internal string GetLanguageDriverName()
        {
            StringBuilder BufName;
            bool oldFlag = this.SetDBFlag(9, true);
            try
            {
                string objectName;
                string driverName;
                BufName = new StringBuilder(260 + 1);
                if (this.Database.IsSQLBased)
                {
                    driverName = this.DBSession.GetAliasDriverName(this.DatabaseName);
                    string fullName = null;
                    object[] args = new object[] { this.DatabaseName, this.TableName };
                    SysUtils.FmtStr(ref fullName, ":%s:%s", args);
                    objectName = DBTables.AnsiToNative(this.DBLocale, fullName, 260);
                }
                else
                {
                    BDE.DbiFormFullName(this.Database.Handle, this.NativeTableName(), IntPtr.Zero, BufName);
                    objectName = BufName.ToString();
                    driverName = this.GetTableTypeName();
                }
                // The same buffer is reused for the driver name result, so any full name written
                // into it is cleared and its capacity reset to 32.
                if (BufName.Length > 0)
                {
                    BufName.Length = 0;
                }
                BufName.Capacity = 0x20;
                if (BDE.DbiGetLdName(driverName, objectName, BufName) != 0)
                {
                    BDE.DbiGetLdName(driverName, IntPtr.Zero, BufName);
                }
            }
            finally
            {
                this.SetDBFlag(9, oldFlag);
            }
            return BufName.ToString();
        }

        /// <summary>
        /// Returns a cursor cloned from the main one and switched to an index on KeyFields,
        /// rebuilding it only when the key fields or case flag changed. Nothing is built while the
        /// first byte of key buffer 3 or 4 is non-zero. When no suitable index exists, or the field
        /// string is 127 characters or longer, the request is still remembered and IntPtr.Zero is
        /// returned.
        /// </summary>
        protected internal override IntPtr GetLookupCursor(string KeyFields, bool CaseInsensitive)
        {
            bool fieldsIndex;
            bool useIndex;
            TIndexDef def;
            string SeqName = null;
            string IndexedName = null;
            string TagName = null;
            if (((KeyFields ?? "") != (this.FLookupKeyFields ?? "")) || (CaseInsensitive != this.FLookupCaseIns))
            {
                this.DestroyLookupCursor();
                fieldsIndex = false;
                useIndex = false;
                if ((Marshal.ReadByte(this.FKeyBuffers[3]) == 0) && (Marshal.ReadByte(this.FKeyBuffers[4]) == 0))
                {
                    // Pseudo-index databases use the field list itself as the index, but only for
                    // case-sensitive lookups. Otherwise an index definition must match both the
                    // fields and the case sensitivity.
                    if (this.Database.FPseudoIndexes)
                    {
                        if (!CaseInsensitive)
                        {
                            SeqName = KeyFields;
                            fieldsIndex = true;
                            useIndex = true;
                        }
                    }
                    else
                    {
                        def = this.IndexDefs.GetIndexForFields(KeyFields, CaseInsensitive);
                        if ((def != null) && (CaseInsensitive == ((def.Options & TIndexOptions.ixCaseInsensitive) != 0)))
                        {
                            SeqName = def.Name;
                            fieldsIndex = false;
                            useIndex = true;
                        }
                    }
                    if (useIndex && ((KeyFields?.Length ?? 0) < 0x7f))
                    {
                        DBTables.Check(BDE.DbiCloneCursor(this.Handle, unchecked((LongBool) (-1)), (LongBool) 0, out this.FLookupHandle));
                        this.GetIndexParams(SeqName, fieldsIndex, ref IndexedName, ref TagName);
                        DBTables.Check(BDE.DbiSwitchToIndex(ref this.FLookupHandle, IndexedName, TagName, 0, (LongBool) 0));
                    }
                    this.FLookupKeyFields = KeyFields;
                    this.FLookupCaseIns = CaseInsensitive;
                }
            }
            return this.FLookupHandle;
        }

        internal string GetMasterFields()
        {
            return this.FMasterLink.FieldNames;
        }

        /// <summary>
        /// With a cursor open, the level is read from an integer property of the cursor. Otherwise
        /// the value assigned to TableLevel is returned.
        /// </summary>
        internal int GetTableLevel()
        {
            int level;
            if (this.Handle != IntPtr.Zero)
            {
                level = DBTables.GetIntProp(this.Handle, 0x50003);
            }
            else
            {
                level = this.FTableLevel;
            }
            return level;
        }

        /// <summary>
        /// SQL databases always yield ttDefault. An explicit TableType is returned as is. Otherwise
        /// the type is guessed from the file extension: ".DB" gives Paradox, ".TXT" gives ASCII,
        /// and ".DBF" gives FoxPro when a matching ".FPT" or ".CDX" file exists, or dBase
        /// otherwise. For example, "orders.dbf" next to "orders.cdx" gives ttFoxPro. Unknown
        /// extensions give ttDefault.
        /// </summary>
        protected internal TTableType GetTableType()
        {
            bool oldFlag;
            bool isFoxPro;
            string fileName;
            TTableType ttDefault = TTableType.ttDefault;
            oldFlag = this.SetDBFlag(9, true);
            try
            {
                if (!this.Database.IsSQLBased)
                {
                    if (this.TableType != TTableType.ttDefault)
                    {
                        return this.TableType;
                    }
                    fileName = this.TableName;
                    fileName = Path.GetExtension(fileName);
                    if (SysUtils.CompareText(fileName, ".DB") == 0)
                    {
                        ttDefault = TTableType.ttParadox;
                    }
                    else if (SysUtils.CompareText(fileName, ".DBF") == 0)
                    {
                        isFoxPro = false;
                        string DBFName = this.GetFileName();
                        string path = SysUtils.ChangeFileExt(DBFName, ".FPT");
                        if (File.Exists(path))
                        {
                            isFoxPro = true;
                        }
                        else
                        {
                            path = SysUtils.ChangeFileExt(DBFName, ".CDX");
                            isFoxPro = File.Exists(path);
                        }
                        if (isFoxPro)
                        {
                            ttDefault = TTableType.ttFoxPro;
                        }
                        else
                        {
                            ttDefault = TTableType.ttDBase;
                        }
                    }
                    else if (SysUtils.CompareText(fileName, ".TXT") == 0)
                    {
                        ttDefault = TTableType.ttASCII;
                    }
                }
            }
            finally
            {
                // Flag 9 is cleared only if it was not already set before this call, so an outer
                // caller's setting survives.
                if (!oldFlag)
                {
                    this.SetDBFlag(9, false);
                }
            }
            return ttDefault;
        }

        /// <summary>
        /// SQL tables pass an empty type name to the engine. File tables use the driver name
        /// indexed by the resolved table type.
        /// </summary>
        internal string GetTableTypeName()
        {
            string result;
            if (this.Database.IsSQLBased)
            {
                result = "";
            }
            else
            {
                result = DBTables.TableTypeDriverNames[(int) this.GetTableType()];
            }
            return result;
        }

        /// <summary>
        /// Reads a driver-type string property of the database handle. The generic value "STANDARD"
        /// is replaced by the table's own driver name so record translation targets the actual file
        /// format.
        /// </summary>
        internal string GetDriverTypeName()
        {
            StringBuilder StrBuf = new StringBuilder(0x20);
            string driverTypeName;
            ushort len;
            DBTables.Check(BDE.DbiGetProp(this.DBHandle, 0x40002, StrBuf, (ushort) StrBuf.Capacity, out len));
            driverTypeName = StrBuf.ToString();
            if (SysUtils.CompareText(driverTypeName, "STANDARD") == 0)
            {
                driverTypeName = this.GetTableTypeName();
            }
            return driverTypeName;
        }

        /// <summary>
        /// Both tables must share database and table names, compared ignoring case; otherwise it
        /// raises STableMismatch. The other table's cursor is synced to its current record first,
        /// then this cursor is placed on the same record. Scroll events wrap the exact, centred
        /// resync.
        /// </summary>
        public void GotoCurrent(TTable Table)
        {
            bool mismatch;
            string ownName;
            string otherName;
            this.CheckBrowseMode();
            Table.CheckBrowseMode();
            ownName = this.DatabaseName;
            otherName = Table.DatabaseName;
            if (string.Compare(ownName, otherName, true) != 0)
            {
                mismatch = true;
            }
            else
            {
                ownName = this.TableName;
                otherName = Table.TableName;
                mismatch = string.Compare(ownName, otherName, true) != 0;
            }
            if (mismatch)
            {
                Db.DatabaseError(BDEConst.STableMismatch, this);
            }
            Table.UpdateCursorPos();
            DBTables.Check(BDE.DbiSetToCursor(this.Handle, Table.Handle));
            this.DoBeforeScroll();
            this.Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
            this.DoAfterScroll();
        }

        /// <summary>
        /// Lookup key values follow the TKeyBuffer header in the lookup buffer. The method first
        /// tries to extract an engine key into a KeySize scratch buffer. On success that key is
        /// passed as a direct key; otherwise the raw field values are used. The field count is read
        /// from offset 2 of the header. BeforeScroll always fires, but the resync and AfterScroll
        /// happen only when a record is found. The scratch buffer is freed in the finally block.
        /// </summary>
        public bool GotoKey()
        {
            bool result;
            this.CheckBrowseMode();
            this.DoBeforeScroll();
            this.CursorPosChanged();
            bool keyExtracted = false;
            IntPtr keyBufFromKeyBuf_ = this.GetKeyBuffer(TKeyIndex.kiLookup);
            IntPtr a = Marshal.AllocHGlobal((int) this.KeySize);
            try
            {
                IntPtr keyValues = (IntPtr) (((int) keyBufFromKeyBuf_) + Marshal.SizeOf(typeof(TKeyBuffer)));
                keyExtracted = BDE.DbiExtractKey(this.Handle, keyValues, a) == 0;
                if (keyExtracted)
                {
                    keyValues = a;
                }
                result = BDE.DbiGetRecordForKey(this.Handle, keyExtracted ? unchecked((LongBool) (-1)) : (LongBool) 0, (ushort) Marshal.ReadInt32(keyBufFromKeyBuf_, 2), 0, keyValues, IntPtr.Zero) == 0;
                if (result)
                {
                    this.Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
                }
                if (result)
                {
                    this.DoAfterScroll();
                }
            }
            finally
            {
                Marshal.FreeHGlobal(a);
            }
            return result;
        }

        /// <summary>
        /// Uses the same key preparation as GotoKey. A non-zero byte at offset 1 of the buffer
        /// header selects keySEARCHGT; otherwise keySEARCHGEQ is used. Unlike GotoKey, a failed
        /// search raises through Check, the buffers are always resynchronised, and no scroll events
        /// are raised.
        /// </summary>
        public void GotoNearest()
        {
            DBISearchCond cond;
            bool keyExtracted;
            this.CheckBrowseMode();
            this.CursorPosChanged();
            IntPtr keyBufFromKeyBuf_ = this.GetKeyBuffer(TKeyIndex.kiLookup);
            if (Marshal.ReadByte(keyBufFromKeyBuf_, 1) != 0)
            {
                cond = DBISearchCond.keySEARCHGT;
            }
            else
            {
                cond = DBISearchCond.keySEARCHGEQ;
            }
            IntPtr a = Marshal.AllocHGlobal((int) this.KeySize);
            try
            {
                IntPtr keyValues = (IntPtr) (((int) keyBufFromKeyBuf_) + Marshal.SizeOf(typeof(TKeyBuffer)));
                keyExtracted = BDE.DbiExtractKey(this.Handle, keyValues, a) == 0;
                if (keyExtracted)
                {
                    keyValues = a;
                }
                DBTables.Check(BDE.DbiSetToKey(this.Handle, cond, keyExtracted ? unchecked((LongBool) (-1)) : (LongBool) 0, (ushort) Marshal.ReadInt32(keyBufFromKeyBuf_, 2), 0, keyValues));
                this.Resync(TResyncMode.rmCenter);
            }
            finally
            {
                Marshal.FreeHGlobal(a);
            }
        }

        /// <summary>
        /// True only when StoreDefs is set and at least one index definition exists.
        /// </summary>
        internal bool IndexDefsStored()
        {
            bool result;
            if (this.StoreDefs && (this.IndexDefs.Count > 0))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// With a cursor open, field definitions come from the cursor. Otherwise the engine field
        /// list is opened by table name, retrying until CheckOpen accepts the result. Every
        /// descriptor is read, and fields that are required and have no default are flagged from
        /// the validation list. FieldDefs is then rebuilt inside BeginUpdate and EndUpdate. Flag 4,
        /// the temporary locale and both engine lists are released in finally blocks.
        /// </summary>
        protected internal override void InitFieldDefs()
        {
            if (this.FHandle != IntPtr.Zero)
            {
                this.InternalInitFieldDefs();
            }
            else
            {
                this.SetDBFlag(4, true);
                try
                {
                    if (string.IsNullOrEmpty(this.FTableName))
                    {
                        Db.DatabaseError(BDEConst.SNoTableName, this);
                    }
                    IntPtr locale = this.SetTempLocale(true);
                    try
                    {
                        IntPtr fieldList;
                        while (!this.CheckOpen(BDE.DbiOpenFieldList(this.DBHandle, this.NativeTableName(), this.GetTableTypeName(), (LongBool) 0, out fieldList)))
                        {
                        }
                        try
                        {
                            int fieldCount = 0;
                            DBTables.Check(BDE.DbiGetRecordCount(fieldList, ref fieldCount));
                            FLDDesc[] fieldDescs = new FLDDesc[fieldCount < 0 ? 0 : fieldCount];
                            for (int i = 0; i < fieldCount; i++)
                            {
                                fieldDescs[i].__Initialize__();
                            }
                            for (int i = 0; i < fieldCount; i++)
                            {
                                DBTables.Check(BDE.DbiGetNextRecord(fieldList, DBILockType.dbiNOLOCK, out fieldDescs[i], IntPtr.Zero));
                            }
                            // The bits are indexed by 1-based field number, so the size is one
                            // more than the larger of the last field number and the field count.
                            // For example, five fields whose last number is 7 give a size of 8.
                            TBits requiredFields = new TBits();
                            try
                            {
                                if (fieldDescs[fieldCount - 1].iFldNum > fieldCount)
                                {
                                    requiredFields.Size = fieldDescs[fieldCount - 1].iFldNum + 1;
                                }
                                else
                                {
                                    requiredFields.Size = fieldCount + 1;
                                }
                                IntPtr checkList;
                                // The validation list is optional. If it cannot be opened, no
                                // field is marked required.
                                if (BDE.DbiOpenVchkList(this.DBHandle, this.NativeTableName(), this.GetTableTypeName(), out checkList) == 0)
                                {
                                    try
                                    {
                                        VCHKDesc check = new VCHKDesc();
                                        check.__Initialize__();
                                        while (BDE.DbiGetNextRecord(checkList, DBILockType.dbiNOLOCK, out check, IntPtr.Zero) == 0)
                                        {
                                            if ((check.bRequired != (WordBool) 0) && (check.bHasDefVal == (WordBool) 0))
                                            {
                                                // Grows the bit set by 100 when a check refers to a
                                                // field number beyond its current size.
                                                if (check.iFldNum > requiredFields.Size - 1)
                                                {
                                                    requiredFields.Size = requiredFields.Size + 100;
                                                }
                                                requiredFields.set_Bits(check.iFldNum, true);
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        BDE.DbiCloseCursor(ref checkList);
                                    }
                                }
                                this.FieldDefs.BeginUpdate();
                                try
                                {
                                    this.FieldDefs.Clear();
                                    int index = 0;
                                    int fieldNo = 1;
                                    // AddFieldDesc advances index itself, so the loop ends once
                                    // every descriptor has been consumed.
                                    while (index < fieldCount)
                                    {
                                        this.AddFieldDesc(fieldDescs, ref index, ref fieldNo, requiredFields, this.FieldDefs);
                                    }
                                }
                                finally
                                {
                                    this.FieldDefs.EndUpdate();
                                }
                            }
                            finally
                            {
                                requiredFields.Free();
                            }
                        }
                        finally
                        {
                            BDE.DbiCloseCursor(ref fieldList);
                        }
                    }
                    finally
                    {
                        this.RestoreLocale(locale);
                    }
                }
                finally
                {
                    this.SetDBFlag(4, false);
                }
            }
        }

        /// <summary>
        /// Non-xBase tables and empty names always count as production indexes. ".NDX" files never
        /// do. Any other index is production only when its base name matches the table's, ignoring
        /// case. For example, table "orders.dbf" with "ORDERS.CDX" gives true, while "custidx.mdx"
        /// gives false.
        /// </summary>
        protected internal bool IsProductionIndex(string IndexName)
        {
            bool result = true;
            if (this.IsXBaseTable() && !string.IsNullOrEmpty(IndexName))
            {
                string extension = SysUtils.WideUpperCase(Path.GetExtension(IndexName));
                if (extension == ".NDX")
                {
                    result = false;
                }
                else
                {
                    string tableBase = SysUtils.ChangeFileExt(this.NativeTableName(), "");
                    string tableUpper;
                    if (!string.IsNullOrEmpty(tableBase))
                    {
                        tableUpper = tableBase.ToUpper();
                    }
                    else
                    {
                        tableUpper = "";
                    }
                    string indexBase = SysUtils.ChangeFileExt(IndexName, "");
                    string indexUpper;
                    if (!string.IsNullOrEmpty(indexBase))
                    {
                        indexUpper = indexBase.ToUpper();
                    }
                    else
                    {
                        indexUpper = "";
                    }
                    result = tableUpper == indexUpper;
                }
            }
            return result;
        }

        /// <summary>
        /// A table counts as xBase when its type is dBase or FoxPro, or when its type is unset but
        /// the name ends in ".DBF".
        /// </summary>
        internal bool IsXBaseTable()
        {
            bool result;
            TTableType tableType = this.TableType;
            if ((tableType == TTableType.ttDBase) || (tableType == TTableType.ttFoxPro))
            {
                result = true;
            }
            else
            {
                string extension = Path.GetExtension(this.TableName);
                result = SysUtils.CompareText(extension, ".DBF") == 0;
            }
            return result;
        }

        public void LockTable(TLockType LockType)
        {
            this.SetTableLock(LockType, true);
        }

        /// <summary>
        /// Leaves edit mode, copies the master's current field values into the range buffers, and
        /// applies them as the new range.
        /// </summary>
        internal void MasterChanged(object Sender)
        {
            this.CheckBrowseMode();
            this.UpdateRange();
            this.ApplyRange();
        }

        internal void MasterDisabled(object Sender)
        {
            this.CancelRange();
        }

        /// <summary>
        /// The cached value is reused while it is non-empty, so it reflects FTableName as of the
        /// first call after the cache was last empty.
        /// </summary>
        protected internal string NativeTableName()
        {
            if ((this.FNativeTableName?.Length ?? 0) == 0)
            {
                this.FNativeTableName = DBTables.AnsiToNative(this.DBLocale, this.FTableName, 260);
            }
            return this.FNativeTableName;
        }

        public void OpenIndexFile(string IndexName)
        {
            DBTables.CheckIndexOpen(BDE.DbiOpenIndex(this.Handle, DBTables.AnsiToNative(this.Locale, IndexName, 0x1f), 0));
        }

        /// <summary>
        /// CreateHandle only switches to production indexes on file tables, so a non-production
        /// xBase index such as an .NDX file is applied here once the cursor exists. An empty index
        /// name counts as production and causes no switch. The master range is applied last, so it
        /// uses the final index order.
        /// </summary>
        protected internal override void PrepareCursor()
        {
            string indexName = null;
            string tagName = null;
            if (this.IsXBaseTable())
            {
                this.GetIndexParams(this.FIndexName, this.FFieldsIndex, ref indexName, ref tagName);
                if (!this.IsProductionIndex(indexName))
                {
                    this.SwitchToIndex(indexName, tagName);
                }
            }
            this.CheckMasterRange();
        }

        /// <summary>
        /// Picks the default ordering index: the current IndexName, then the index matching
        /// IndexFieldNames, then the first primary index, then the first unique index. A candidate
        /// whose fields cannot be resolved in this dataset is discarded, because the exception sets
        /// it back to null. The caller receives a fresh TIndexDef copy with no owning collection,
        /// or null.
        /// </summary>
        protected internal override TIndexDef PSGetDefaultOrder()
        {
            TIndexDef sourceR4 = null;
            this.IndexDefs.Update();
            try
            {
                if (!string.IsNullOrEmpty(this.IndexName))
                {
                    sourceR4 = this.IndexDefs.Find(this.IndexName);
                }
                else if (!string.IsNullOrEmpty(this.IndexFieldNames))
                {
                    sourceR4 = this.IndexDefs.FindIndexForFields(this.IndexFieldNames);
                }
                if (sourceR4 != null)
                {
                    base.GetFieldList((TObjectList) null, sourceR4.Fields);
                }
            }
            catch (Exception)
            {
                sourceR4 = null;
            }
            if (sourceR4 == null)
            {
                sourceR4 = FindIndexWithOption(this, TIndexOption.ixPrimary);
            }
            if (sourceR4 == null)
            {
                sourceR4 = FindIndexWithOption(this, TIndexOption.ixUnique);
            }
            TIndexDef TobjaccauxR0 = null;
            if (sourceR4 != null)
            {
                TobjaccauxR0 = new TIndexDef(null);
                TobjaccauxR0.Assign(sourceR4);
            }
            return TobjaccauxR0;
        }

        protected internal override TIndexDefs PSGetIndexDefs(TIndexOptions IndexTypes)
        {
            return base.GetIndexDefs(this.IndexDefs, IndexTypes);
        }

        /// <summary>
        /// Uses the base key fields when present. Otherwise, for an existing table, it scans the
        /// unique indexes and takes the first one whose fields are all present in the dataset. When
        /// the dataset has no fields, any unique index is accepted. If no index qualifies, the
        /// result is an empty string.
        /// </summary>
        protected internal override string PSGetKeyFields()
        {
            bool found;
            string result = base.PSGetKeyFields();
            if (string.IsNullOrEmpty(result) && this.Exists)
            {
                found = false;
                this.IndexDefs.Update();
                for (int i = 0; i < this.IndexDefs.Count; i++)
                {
                    if ((this.IndexDefs.get_Items(i).Options & TIndexOptions.ixUnique) != 0)
                    {
                        result = this.IndexDefs.get_Items(i).Fields;
                        found = this.FieldCount == 0;
                        if (!found)
                        {
                            int currentPos = 1;
                            while (currentPos <= (result?.Length ?? 0))
                            {
                                found = base.FindField(Db.ExtractFieldName(result, ref currentPos)) != null;
                                if (!found)
                                {
                                    break;
                                }
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }
                if (!found)
                {
                    result = "";
                }
            }
            return result;
        }

        protected internal override string PSGetTableName()
        {
            return this.TableName;
        }

        /// <summary>
        /// An empty command text leaves TableName unchanged.
        /// </summary>
        protected internal override void PSSetCommandText(string CommandText)
        {
            if (!string.IsNullOrEmpty(CommandText))
            {
                this.TableName = CommandText;
            }
        }

        /// <summary>
        /// With parameters, it opens the table and fills both the range start and the range end
        /// from the same parameter holder before applying the range. With no parameters, an active
        /// range is cancelled. PSReset runs in both cases.
        /// </summary>
        protected internal override void PSSetParams(TParams AParams)
        {
            ParamsHolder holder = new ParamsHolder();
            holder.AParams = AParams;
            if (holder.AParams.Count > 0)
            {
                this.Open();
                this.SetRangeStart();
                SetLinkRangesFromParams(this, ref holder);
                this.SetRangeEnd();
                SetLinkRangesFromParams(this, ref holder);
                this.ApplyRange();
            }
            else if (this.Active)
            {
                this.CancelRange();
            }
            this.PSReset();
        }

        /// <summary>
        /// Acts only when the current locale differs from the saved one and is set: it unloads the
        /// current locale object and reinstates the saved one. Passing back the value SetTempLocale
        /// returned for an open cursor therefore does nothing.
        /// </summary>
        internal void RestoreLocale(IntPtr LocaleSave)
        {
            if ((LocaleSave != this.Locale) && (this.Locale != IntPtr.Zero))
            {
                BDE.OsLdUnloadObj(ref this.FLocale);
                this.SetLocale(LocaleSave);
            }
        }

        /// <summary>
        /// Requires an inactive dataset. TableName is updated only after the engine rename
        /// succeeds, because a failing Check throws before the assignment.
        /// </summary>
        public void RenameTable(string NewTableName)
        {
            this.CheckInactive();
            this.SetDBFlag(3, true);
            try
            {
                DBTables.Check(BDE.DbiRenameTable(this.DBHandle, this.NativeTableName(), this.GetTableTypeName(), DBTables.AnsiToNative(this.DBLocale, NewTableName, 260)));
            }
            finally
            {
                this.SetDBFlag(3, false);
            }
            this.TableName = NewTableName;
        }

        /// <summary>
        /// Raises SCircularDataLink when the proposed master is already linked to this table, and
        /// leaves the current master link unchanged.
        /// </summary>
        internal void SetDataSource(TDataSource Value)
        {
            if (this.IsLinkedTo(Value))
            {
                Db.DatabaseError(DBConsts.SCircularDataLink, this);
            }
            this.FMasterLink.DataSource = Value;
        }

        internal void SetExclusive(bool Value)
        {
            this.CheckInactive();
            this.FExclusive = Value;
        }

        /// <summary>
        /// Does nothing when both the value and the mode are unchanged, treating null as empty.
        /// When active, the cursor switches to the new index and the master range is re-applied
        /// before the fields are stored, and the buffers are resynchronised afterwards. For
        /// example, setting IndexFieldNames "Name" while IndexName was "ByCity" changes the mode
        /// and triggers a switch.
        /// </summary>
        internal void SetIndex(string Value, bool FieldsIndex)
        {
            string indexedName = null;
            string indexTag = null;
            if (this.Active)
            {
                this.CheckBrowseMode();
            }
            if (((this.FIndexName ?? "") != (Value ?? "")) || (this.FFieldsIndex != FieldsIndex))
            {
                if (this.Active)
                {
                    this.GetIndexParams(Value, FieldsIndex, ref indexedName, ref indexTag);
                    this.SwitchToIndex(indexedName, indexTag);
                    this.CheckMasterRange();
                }
                this.FIndexName = Value;
                this.FFieldsIndex = FieldsIndex;
                if (this.Active)
                {
                    this.Resync(0);
                }
            }
        }

        internal void SetIndexDefs(TIndexDefs Value)
        {
            this.IndexDefs.Assign(Value);
        }

        /// <summary>
        /// A non-empty value is stored as a field list. An empty value stores an empty index name,
        /// which returns to the default order.
        /// </summary>
        internal void SetIndexFieldNames(string Value)
        {
            this.SetIndex(Value, !string.IsNullOrEmpty(Value));
        }

        internal void SetIndexFiles(TStrings Value)
        {
            this.FIndexFiles.Assign(Value);
        }

        internal void SetIndexName(string Value)
        {
            this.SetIndex(Value, false);
        }

        public void SetKey()
        {
            this.SetKeyBuffer(TKeyIndex.kiLookup, true);
        }

        internal void SetMasterFields(string Value)
        {
            this.FMasterLink.FieldNames = Value;
        }

        /// <summary>
        /// Writes both range ends from the given values and applies them, which moves to the first
        /// record in the range when it changed.
        /// </summary>
        public void SetRange(object[] StartValues, object[] EndValues)
        {
            this.CheckBrowseMode();
            this.SetKeyFields(TKeyIndex.kiRangeStart, StartValues);
            this.SetKeyFields(TKeyIndex.kiRangeEnd, EndValues);
            this.ApplyRange();
        }

        public void SetRangeEnd()
        {
            this.SetKeyBuffer(TKeyIndex.kiRangeEnd, true);
        }

        public void SetRangeStart()
        {
            this.SetKeyBuffer(TKeyIndex.kiRangeStart, true);
        }

        internal void SetReadOnly(bool Value)
        {
            this.CheckInactive();
            this.FReadOnly = Value;
        }

        /// <summary>
        /// Requires an open cursor. Anything other than ltReadLock is treated as a write lock.
        /// Release passes false as the first flag, so only the lock of the given type is released.
        /// </summary>
        internal void SetTableLock(TLockType LockType, bool Lock)
        {
            DBILockType type;
            this.CheckActive();
            if (LockType == TLockType.ltReadLock)
            {
                type = DBILockType.dbiREADLOCK;
            }
            else
            {
                type = DBILockType.dbiWRITELOCK;
            }
            if (Lock)
            {
                DBTables.Check(BDE.DbiAcqTableLock(this.Handle, type));
            }
            else
            {
                DBTables.Check(BDE.DbiRelTableLock(this.Handle, (LongBool) 0, type));
            }
        }

        internal void SetTableType(TTableType Value)
        {
            this.CheckInactive();
            this.FTableType = Value;
        }

        /// <summary>
        /// Without an open cursor, or when ActiveCheck is false, it returns the current locale for
        /// RestoreLocale and loads the table's language driver. A different locale is installed,
        /// while a reload of the same one is unloaded again. With an open cursor and ActiveCheck
        /// true, it adopts the cursor's locale and returns it, so the paired RestoreLocale call
        /// does nothing.
        /// </summary>
        internal IntPtr SetTempLocale(bool ActiveCheck)
        {
            IntPtr result;
            string driverName;
            IntPtr LocaleLoc = IntPtr.Zero;
            if (!ActiveCheck || (this.FHandle == IntPtr.Zero))
            {
                result = this.Locale;
                driverName = this.GetLanguageDriverName();
                if (!string.IsNullOrEmpty(driverName) && (BDE.OsLdLoadBySymbName(driverName, ref LocaleLoc) == 0))
                {
                    if (LocaleLoc != this.Locale)
                    {
                        this.SetLocale(LocaleLoc);
                    }
                    else
                    {
                        BDE.OsLdUnloadObj(ref LocaleLoc);
                    }
                }
            }
            else
            {
                if (BDE.DbiGetLdObj(this.FHandle, out LocaleLoc) == 0)
                {
                    this.SetLocale(LocaleLoc);
                }
                result = LocaleLoc;
            }
            return result;
        }

        public void UnlockTable(TLockType LockType)
        {
            this.SetTableLock(LockType, false);
        }

        /// <summary>
        /// Rebuilds the index list under flag 5, refreshing field definitions first so the field
        /// lists of decoded indexes can be resolved. The list is read from a cursor when one is
        /// open or the database is file-based. Closed SQL tables use the engine's index list
        /// instead.
        /// </summary>
        protected internal override void UpdateIndexDefs()
        {
            this.SetDBFlag(5, true);
            IndexDefinition definition = new IndexDefinition();
            try
            {
                this.FieldDefs.Update();
                this.IndexDefs.Clear();
                if (this.IsCursorOpen() || !this.Database.IsSQLBased)
                {
                    LoadIndexDefsFromCursor(ref definition, this);
                }
                else
                {
                    LoadIndexDefsFromIndexList(ref definition, this);
                }
            }
            finally
            {
                this.SetDBFlag(5, false);
            }
        }

        internal void UpdateRange()
        {
            this.SetLinkRanges(this.FMasterLink.Fields);
        }

        protected internal TMasterDataLink MasterLink
        {
            get { return this.FMasterLink; }
        }

        [Browsable(false)]
        public bool Exists
        {
            get { return this.GetExists(); }
        }

        [Browsable(false)]
        public int IndexFieldCount
        {
            get { return this.GetIndexFieldCount(); }
        }

        [IndexerName("IndexFields")]
        [Browsable(false)]
        public TField this[int Index]
        {
            get { return this.GetIndexField(Index); }
            set { this.SetIndexField(Index, value); }
        }

        [Browsable(false)]
        public bool KeyExclusive
        {
            get { return this.GetKeyExclusive(); }
            set { this.SetKeyExclusive(value); }
        }

        [Browsable(false)]
        public int KeyFieldCount
        {
            get { return this.GetKeyFieldCount(); }
            set { this.SetKeyFieldCount(value); }
        }

        [Browsable(false)]
        public int TableLevel
        {
            // The getter prefers the live cursor's level, while the setter only changes the stored
            // value used when creating a table.
            get { return this.GetTableLevel(); }
            set { this.FTableLevel = value; }
        }

        public new TCheckConstraints Constraints
        {
            get { return base.Constraints; }
            set { base.Constraints = value; }
        }

        public bool stored_Constraints()
        {
            return this.ConstraintsStored();
        }

        [Browsable(true)]
        [DefaultValue((short) -1)]
        public bool DefaultIndex
        {
            get { return this.FDefaultIndex; }
            set { this.FDefaultIndex = value; }
        }

        [Browsable(true)]
        [DefaultValue((short) 0)]
        public bool Exclusive
        {
            get { return this.FExclusive; }
            set { this.SetExclusive(value); }
        }

        public new TFieldDefs FieldDefs
        {
            get { return base.FieldDefs; }
            set { base.FieldDefs = value; }
        }

        public bool stored_FieldDefs()
        {
            return this.FieldDefsStored();
        }

        public TIndexDefs IndexDefs
        {
            get { return this.FIndexDefs; }
            set { this.SetIndexDefs(value); }
        }

        public bool stored_IndexDefs()
        {
            return this.IndexDefsStored();
        }

        [Browsable(true)]
        public string IndexFieldNames
        {
            // Shares FIndexName with IndexName; which property reports it depends on FFieldsIndex.
            get { return this.GetIndexFieldNames(); }
            set { this.SetIndexFieldNames(value); }
        }

        [Browsable(true)]
        public TStrings IndexFiles
        {
            get { return this.FIndexFiles; }
            set { this.SetIndexFiles(value); }
        }

        [Browsable(true)]
        public string IndexName
        {
            get { return this.GetIndexName(); }
            set { this.SetIndexName(value); }
        }

        [Browsable(true)]
        public string MasterFields
        {
            get { return this.GetMasterFields(); }
            set { this.SetMasterFields(value); }
        }

        [Browsable(true)]
        public TDataSource MasterSource
        {
            get { return this.GetDataSource(); }
            set { this.SetDataSource(value); }
        }

        [Browsable(true)]
        [DefaultValue((short) 0)]
        public bool ReadOnly
        {
            get { return this.FReadOnly; }
            set { this.SetReadOnly(value); }
        }

        [Browsable(true)]
        [DefaultValue((short) 0)]
        public bool StoreDefs
        {
            get { return this.FStoreDefs; }
            set { this.FStoreDefs = value; }
        }

        [TFileName]
        [Browsable(true)]
        public string TableName
        {
            [return: TFileName]
            get { return this.FTableName; }
            [param: TFileName]
            set { this.SetTableName(value); }
        }

        [Browsable(true)]
        [DefaultValue((short) 0)]
        public TTableType TableType
        {
            get { return this.FTableType; }
            set { this.SetTableType(value); }
        }

        [DefaultValue((short) 0)]
        [Browsable(true)]
        public new TUpdateMode UpdateMode
        {
            get { return base.UpdateMode; }
            set { base.UpdateMode = value; }
        }

        [Browsable(true)]
        public new TDataSetUpdateObject UpdateObject
        {
            get { return base.UpdateObject; }
            set { base.UpdateObject = value; }
        }

        /// <summary>
        /// Joins names with ';'. For example, an empty list plus "Name" gives "Name", and then
        /// adding "City" gives "Name;City".
        /// </summary>
        private static void AppendFieldName(ref string FieldList, string FieldName)
        {
            if (string.IsNullOrEmpty(FieldList))
            {
                FieldList = FieldName;
            }
            else
            {
                FieldList = SysUtils.Format("%s;%s", new object[] { FieldList, FieldName });
            }
        }

        /// <summary>
        /// Returns the zero-based slot of the field in the key already encoded into IndexDesc,
        /// matching by field number. A field that is not part of the key raises SIndexFieldMissing.
        /// </summary>
        private static int FindIndexKeyField(ref IDXDesc IndexDesc, TTable Self, string FieldName)
        {
            int FieldNumber = Self.FieldDefs.Find(FieldName).FieldNo;
            for (int i = 0; i < IndexDesc.iFldsInKey; i++)
            {
                if (IndexDesc.aiKeyFld[i] == FieldNumber)
                {
                    return i;
                }
            }
            Db.DatabaseErrorFmt(DBConsts.SIndexFieldMissing, new object[] { FieldName }, Self);
            return -1;
        }

        /// <summary>
        /// Uses the open handle, or opens a temporary cursor without an index and adopts its
        /// locale. The index count comes from the cursor properties. All descriptors are fetched
        /// into one unmanaged buffer of count times the descriptor size and copied back into an
        /// array. Each is decoded into a new definition, and Source is set only when non-empty. The
        /// finally block closes only a temporary cursor and restores the original locale.
        /// </summary>
        private static void LoadIndexDefsFromCursor(ref IndexDefinition Definition, TTable Self)
        {
            TIndexDef def;
            IntPtr cursor;
            CURProps props = new CURProps();
            props.__Initialize__();
            IDXDesc[] descs;
            IntPtr buffer;
            IntPtr savedLocale = Self.Locale;
            if (Self.Handle == IntPtr.Zero)
            {
                cursor = Self.GetHandle("", "");
                IntPtr locale;
                if (BDE.DbiGetLdObj(cursor, out locale) == 0)
                {
                    Self.SetLocale(locale);
                }
            }
            else
            {
                cursor = Self.Handle;
            }
            try
            {
                BDE.DbiGetCursorProps(cursor, out props);
                if (props.iIndexes > 0)
                {
                    int count = props.iIndexes;
                    descs = new IDXDesc[count];
                    for (int i = 0; i < count; i++)
                    {
                        descs[i].__Initialize__();
                    }
                    int descSize = Marshal.SizeOf(typeof(IDXDesc));
                    buffer = Marshal.AllocHGlobal(count * descSize);
                    try
                    {
                        BDE.DbiGetIndexDescs(cursor, buffer);
                        descs = WinUtils.NativeBufToArray(buffer, descs) as IDXDesc[];
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(buffer);
                    }
                    for (int i = 0; i < count; i++)
                    {
                        Self.DecodeIndexDesc(descs[i], ref Definition.Src, ref Definition.IdxName, ref Definition.Flds, ref Definition.DescFlds, ref Definition.Opts);
                        def = Self.IndexDefs.AddIndexDef();
                        def.Name = Definition.IdxName;
                        def.Fields = Definition.Flds;
                        def.DescFields = Definition.DescFlds;
                        def.Options = Definition.Opts;
                        if (!string.IsNullOrEmpty(Definition.Src))
                        {
                            def.Source = Definition.Src;
                        }
                    }
                }
            }
            finally
            {
                if ((cursor != IntPtr.Zero) && (cursor != Self.Handle))
                {
                    BDE.DbiCloseCursor(ref cursor);
                }
                if (Self.Locale != savedLocale)
                {
                    Self.SetLocale(savedLocale);
                }
            }
        }

        /// <summary>
        /// Opens the engine's index list by table name, retrying until CheckOpen accepts the
        /// result. Only maintained indexes become definitions, and Source is never set on this
        /// path. The list cursor is closed in the finally block.
        /// </summary>
        private static void LoadIndexDefsFromIndexList(ref IndexDefinition Definition, TTable Self)
        {
            TIndexDef def;
            IntPtr cursor;
            IDXDesc desc = new IDXDesc();
            desc.__Initialize__();
            while (!Self.CheckOpen(BDE.DbiOpenIndexList(Self.DBHandle, Self.NativeTableName(), Self.GetTableTypeName(), out cursor)))
            {
            }
            try
            {
                while (BDE.DbiGetNextRecord(cursor, DBILockType.dbiNOLOCK, out desc, IntPtr.Zero) == 0)
                {
                    if (desc.bMaintained != (WordBool) 0)
                    {
                        Self.DecodeIndexDesc(desc, ref Definition.Src, ref Definition.IdxName, ref Definition.Flds, ref Definition.DescFlds, ref Definition.Opts);
                        def = Self.IndexDefs.AddIndexDef();
                        def.Name = Definition.IdxName;
                        def.Fields = Definition.Flds;
                        def.DescFields = Definition.DescFlds;
                        def.Options = Definition.Opts;
                    }
                }
            }
            finally
            {
                BDE.DbiCloseCursor(ref cursor);
            }
        }

        /// <summary>
        /// Sets the table name and driver type. When the level is above zero, it adds one optional
        /// parameter named LEVEL whose value is the level as an ANSI string. Its length includes
        /// the terminator, so level 7 gives "7" with iLen 2. CreateTable frees both buffers
        /// allocated here.
        /// </summary>
        private static void FillTableDescriptor(TTable Self, ref TableInfo Info)
        {
            Info.TableDesc.szTblName = DBTables.AnsiToNative(Self.Locale, Self.TableName, 260);
            Info.TableDesc.szTblType = Self.GetTableTypeName();
            if (Self.FTableLevel > 0)
            {
                Info.TableDesc.iOptParams = 1;
                Info.Level = Convert.ToString(Self.FTableLevel);
                Info.TableDesc.pOptData = Marshal.StringToHGlobalAnsi(Info.Level);
                Info.LvlFldDesc.szName = "LEVEL";
                Info.LvlFldDesc.iLen = (ushort) ((Info.Level?.Length ?? 0) + 1);
                Info.LvlFldDesc.iOffset = 0;
                Info.TableDesc.pfldOptParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FLDDesc)));
                Marshal.StructureToPtr(Info.LvlFldDesc, Info.TableDesc.pfldOptParams, false);
            }
        }

        /// <summary>
        /// FieldDefs is refilled from the dataset's fields first, and iValChkCount counts required
        /// fields for EncodeValidationChecks. The logical descriptors are translated into the
        /// driver's physical descriptors in pfldDesc. The driver type name is used, and for SQL
        /// databases also the database's language driver name, which is null when that lookup
        /// fails.
        /// </summary>
        private static void EncodeFieldDescs(ref TableInfo Info, TTable Self)
        {
            TFieldDef def;
            Self.InitFieldDefsFromFields();
            Info.TableDesc.iFldCount = (ushort) Self.FieldDefs.Count;
            int count = Info.TableDesc.iFldCount;
            FLDDesc[] fieldDescs = new FLDDesc[count];
            for (int i = 0; i < count; i++)
            {
                fieldDescs[i].__Initialize__();
            }
            for (int i = 0; i < Self.FieldDefs.Count; i++)
            {
                def = Self.FieldDefs.get_Items(i);
                Self.EncodeFieldDesc(ref fieldDescs[i], def.Name, def.DataType, def.Size, def.Precision);
                if (def.Required)
                {
                    Info.TableDesc.iValChkCount = (ushort) (Info.TableDesc.iValChkCount + 1);
                }
            }
            Info.TableDesc.pfldDesc = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FLDDesc)) * Info.TableDesc.iFldCount);
            if (Self.Database.IsSQLBased)
            {
                Info.SQLLName = new StringBuilder(32);
                if (BDE.DbiGetLdNameFromDb(Self.DBHandle, IntPtr.Zero, Info.SQLLName) != 0)
                {
                    Info.SQLLName = null;
                }
            }
            DBTables.Check(BDE.DbiTranslateRecordStructure(IntPtr.Zero, Info.TableDesc.iFldCount, fieldDescs, Self.GetDriverTypeName(), Info.SQLLName, Info.TableDesc.pfldDesc, (LongBool) 0));
        }

        /// <summary>
        /// Encodes one index descriptor per definition, in collection order, and marshals the array
        /// into pidxDesc, which CreateTable frees after the create call.
        /// </summary>
        private static void EncodeIndexDescs(TTable Self, ref TableInfo Info)
        {
            TIndexDef def;
            Info.TableDesc.iIdxCount = (ushort) Self.IndexDefs.Count;
            int count = Info.TableDesc.iIdxCount;
            Info.IndexDescs = new IDXDesc[count];
            for (int i = 0; i < count; i++)
            {
                Info.IndexDescs[i].__Initialize__();
            }
            for (int i = 0; i < Self.IndexDefs.Count; i++)
            {
                def = Self.IndexDefs.get_Items(i);
                Self.EncodeIndexDesc(ref Info.IndexDescs[i], def.Name, def.FieldExpression, def.Options, def.DescFields);
            }
            Info.TableDesc.pidxDesc = WinUtils.ArrayToNativeBuf(Info.IndexDescs, IntPtr.Zero);
        }

        /// <summary>
        /// Runs only when at least one field is required, so pvchkDesc otherwise stays unset. Field
        /// numbers are the 1-based positions in FieldDefs; for example, a required third field gets
        /// iFldNum 3.
        /// </summary>
        private static void EncodeValidationChecks(TTable Self, ref TableInfo Info)
        {
            if (Info.TableDesc.iValChkCount > 0)
            {
                int count = Info.TableDesc.iValChkCount;
                Info.ValChecks = new VCHKDesc[count];
                for (int i = 0; i < count; i++)
                {
                    Info.ValChecks[i].__Initialize__();
                }
                int checkIndex = 0;
                for (int i = 0; i < Self.FieldDefs.Count; i++)
                {
                    if (Self.FieldDefs.get_Items(i).Required)
                    {
                        Info.ValChecks[checkIndex].iFldNum = (ushort) (i + 1);
                        Info.ValChecks[checkIndex].bRequired = unchecked((WordBool) (-1));
                        checkIndex++;
                    }
                }
                Info.TableDesc.pvchkDesc = WinUtils.ArrayToNativeBuf(Info.ValChecks, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Tests each index's option set against the bit at the option's ordinal position. The
        /// first match whose fields resolve in this dataset is returned. Matches that fail to
        /// resolve are skipped by the catch block, and null is returned when none qualifies.
        /// </summary>
        private static TIndexDef FindIndexWithOption(TTable Self, TIndexOption IdxType)
        {
            TIndexDef result = null;
            for (int i = 0; i < Self.IndexDefs.Count; i++)
            {
                if (((int) Self.IndexDefs.get_Items(i).Options & (1 << (int) IdxType)) != 0)
                {
                    try
                    {
                        result = Self.IndexDefs.get_Items(i);
                        Self.GetFieldList((TObjectList) null, result.Fields);
                    }
                    catch (Exception)
                    {
                        result = null;
                        continue;
                    }
                    break;
                }
            }
            return result;
        }
    }
}
