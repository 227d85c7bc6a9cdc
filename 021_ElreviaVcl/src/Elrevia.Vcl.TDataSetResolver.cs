/*
 * Applies changes held in a delta dataset back to the provider's source dataset, one update tree
 * at a time. BeginUpdate opens the dataset if it is closed, or else saves a bookmark, and
 * EndUpdate undoes exactly that, so the two must be called as a pair around the DoUpdate, DoDelete
 * and DoInsert calls. Update and delete first locate the target row with the provider's
 * FindRecord. PutRecord and CopyField then copy delta values field by field, going into nested
 * object fields. A nested metaclass type acts as the factory for the resolver.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.Provider")]
    public class TDataSetResolver : TCustomResolver {

        /// <summary>
        /// Bit tested against a field's ProviderFlags; a value is copied only when this bit is set
        /// and the new value is not clear.
        /// </summary>
        private const int pfInUpdateFlag = 1;
        /// <summary>
        /// True only when BeginUpdate opened the dataset itself, which tells EndUpdate to close it
        /// rather than restore the bookmark.
        /// </summary>
        private bool FOpened;
        private string FBookmark;
        
        private TDataSetProvider GetProvider() { TDataSetProvider result = default;
            result = base.Provider as TDataSetProvider;
            return result;
             }
        
        /// <summary>
        /// Matches each delta field to a source field by name, copies it, then posts. Delta fields
        /// of type ftDataSet and names missing from the source are skipped.
        /// </summary>
        private void PutRecord(TUpdateTree Tree) { try {
                int i = 0;
                TField Source = default;
                int FieldsCount = default;
                int _forvar1 = default;
                FieldsCount = Tree.Delta.FieldCount - 1;
                _forvar1 = i;
                if (FieldsCount >= _forvar1) {
                    // Turns the inclusive upper index into an exclusive bound. For example,
                    // FieldCount 3 gives a bound of 3 and visits 0, 1 and 2. With FieldCount 0 the
                    // loop is skipped, but Post still runs.
                    FieldsCount++;
                    do {
                        Source = Tree.Source.FindField(Tree.Delta.Fields.get_Fields(_forvar1).FieldName);
                        if (!(Source == null) && Tree.Delta.Fields.get_Fields(_forvar1).DataType != TFieldType.ftDataSet) {
                            CopyField(Tree.Delta.Fields.get_Fields(_forvar1), Source);
                        }
                        _forvar1++;
                    } while (_forvar1 != FieldsCount);
                }
                Tree.Source.Post();
            } catch (Exception e) {
            // Stores the caught exception in a shared static, unwrapping a RuntimeWrappedException
            // first. It then cancels the pending edit or append and rethrows the original
            // exception.
            Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
            Tree.Source.Cancel();
            throw;
            }
             }
        
        protected internal TDataSetProvider Provider { get { TDataSetProvider result = default;
                result = this.GetProvider();
                return result;
                 } }
        
        /// <summary>
        /// When the dataset is already active, saving its bookmark lets EndUpdate put the cursor
        /// back where the caller left it.
        /// </summary>
        protected internal override void BeginUpdate() { this.FOpened = !this.Provider.DataSet.Active;
            if (this.FOpened) {
                this.Provider.DataSet.Open();
                this.FBookmark = null;
            } else {
                this.FBookmark = this.Provider.DataSet.Bookmark;
            }
             }
        
        /// <summary>
        /// Raises a database error when the row cannot be found under the provider's UpdateMode, so
        /// a stale edit never reaches another row.
        /// </summary>
        protected internal override void DoUpdate(TUpdateTree Tree) { if (!this.Provider.FindRecord(Tree.Source, Tree.Delta, this.Provider.UpdateMode)) {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.DBConsts), "Elrevia.Vcl.DBConsts:SRecordChanged"), (System.ComponentModel.Component)null);
            }
            Tree.Source.Edit();
            this.PutRecord(Tree);
             }
        
        protected internal override void DoDelete(TUpdateTree Tree) { if (this.Provider.FindRecord(Tree.Source, Tree.Delta, this.Provider.UpdateMode)) {
                Tree.Source.Delete();
            } else {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.DBConsts), "Elrevia.Vcl.DBConsts:SRecordChanged"), (System.ComponentModel.Component)null);
            }
             }
        
        /// <summary>
        /// Append leaves the new row in insert state, and PutRecord fills it and posts it.
        /// </summary>
        protected internal override void DoInsert(TUpdateTree Tree) { Tree.Source.Append();
            this.PutRecord(Tree);
             }
        
        protected internal override void EndUpdate() { IntPtr HelperVar0 = default;
            if (this.FOpened) {
                this.Provider.DataSet.Close();
                this.FOpened = false;
            } else {
                // A null or empty bookmark is never restored.
                if ((this.FBookmark == null ? 0 : this.FBookmark.Length) > 0) {
                    try {
                        // BookmarkValid takes an unmanaged pointer, so the bookmark is marshaled
                        // to ANSI memory, and the finally block frees it.
                        HelperVar0 = Marshal.StringToHGlobalAnsi(this.FBookmark);
                        if (this.Provider.DataSet.BookmarkValid(HelperVar0)) {
                            this.Provider.DataSet.Bookmark = this.FBookmark;
                        }
                    } finally {
                        Marshal.FreeHGlobal(HelperVar0);
                    }
                }
            }
             }
        
        /// <summary>
        /// Looks the row up by key only, whatever the UpdateMode. When the row is found, its
        /// current values are loaded into the delta for conflict reporting.
        /// </summary>
        protected internal override void InitializeConflictBuffer(TUpdateTree Tree) { if (this.Provider.FindRecord(Tree.Source, Tree.Delta, TUpdateMode.upWhereKeyOnly)) {
                Tree.Delta.AssignCurValues(Tree.Source);
            }
             }
        
        public TDataSetResolver(TDataSetProvider AProvider) : base(AProvider) { this.FOpened = false; }
        
        /// <summary>
        /// Positions the source on the matching record before resolving. The found/not-found result
        /// is ignored here.
        /// </summary>
        public override void InternalBeforeResolve(TUpdateTree Tree) { this.Provider.FindRecord(Tree.Source, Tree.Delta, this.Provider.UpdateMode);
             }
        static TDataSetResolver() { RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.Provider).TypeHandle); }
        /// <summary>
        /// A null new value, or an array value of length zero, clears the whole destination object
        /// field. Otherwise subfields are copied by index, which assumes both fields list their
        /// subfields in the same order.
        /// </summary>
        private static void CopyObjectField(TObjectField Src, TObjectField Dest) { if (Elrevia.Vcl.Units.Variants.VarIsNull(Src.NewValue) || Elrevia.Vcl.Units.Variants.VarIsArray(Src.NewValue) && (Src.NewValue as Array).Length == 0) {
                Dest.Clear();
            } else {
                int HelperVar0 = default;
                int HelperVar1 = default;
                int _forvar1 = default;
                HelperVar0 = 0;
                HelperVar1 = Src.FieldCount - 1;
                _forvar1 = HelperVar0;
                if (HelperVar1 >= _forvar1) {
                    HelperVar1++;
                    do {
                        if (!Elrevia.Vcl.Units.Variants.VarIsClear(Src.Fields.get_Fields(_forvar1).NewValue) && ((int)Src.Fields.get_Fields(_forvar1).ProviderFlags & pfInUpdateFlag) != 0) {
                            CopyField(Src.Fields.get_Fields(_forvar1), Dest.Fields.get_Fields(_forvar1));
                        }
                        _forvar1++;
                    } while (_forvar1 != HelperVar1);
                }
            }
             }
        
        /// <summary>
        /// Routes by the ordering of TFieldType: values from ftADT up to ftReference are copied as
        /// object fields, and values from ftReference up to ftOraBlob raise an exception. All other
        /// types are assigned directly when flagged.
        /// </summary>
        private static void CopyField(TField Src, TField Dest) { if (Src.DataType >= TFieldType.ftADT && Src.DataType < TFieldType.ftReference) {
                CopyObjectField(Src as TObjectField, Dest as TObjectField);
            } else {
                if (Src.DataType >= TFieldType.ftReference && Src.DataType < TFieldType.ftOraBlob) {
                    throw new Exception(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SNoDataSets"));
                }
                if (!Elrevia.Vcl.Units.Variants.VarIsClear(Src.NewValue) && ((int)Src.ProviderFlags & pfInUpdateFlag) != 0) {
                    Dest.Assign(Src);
                }
            }
             }
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class TDataSetResolverClass : TCustomResolver.TCustomResolverClass {
            
            public TDataSetResolverClass() { this.FInstanceTypeHandle = typeof(TDataSetResolver).TypeHandle;
                this.FClassParent = TCustomResolver.TCustomResolverClass.Reference; }
            
            /// <summary>
            /// Creates the single shared Instance and makes sure the resolver's static setup runs.
            /// </summary>
            static TDataSetResolverClass() { Instance = new TDataSetResolver.TDataSetResolverClass();
                RuntimeHelpers.RunClassConstructor(typeof(TDataSetResolver).TypeHandle);
                 }
            
            /// <summary>
            /// Factory method that builds a resolver bound to the given provider.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TDataSetProvider AProvider) { object result = default;
                result = new TDataSetResolver(AProvider);
                return result;
                 }
        }
    }
}
