using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// How a provider finds the source record of a change: by all fields, by the key and the
    /// changed fields, or by the key alone.
    /// </summary>
    public enum TUpdateMode { upWhereAll, upWhereChanged, upWhereKeyOnly }

    /// <summary>
    /// The provider options (Provider unit).
    /// </summary>
    public enum TProviderOption
    {
        poFetchBlobsOnDemand, poFetchDetailsOnDemand, poIncFieldProps, poCascadeDeletes, poCascadeUpdates, poReadOnly,
        poAllowMultiRecordUpdates, poDisableInserts, poDisableEdits, poDisableDeletes, poNoReset, poAutoRefresh,
        poPropogateChanges, poAllowCommandText, poRetainServerOrder, poUseQuoteChar,
    }

    [Flags]
    public enum TProviderOptions
    {
        poFetchBlobsOnDemand = 1, poFetchDetailsOnDemand = 2, poIncFieldProps = 4, poCascadeDeletes = 8, poCascadeUpdates = 16,
        poReadOnly = 32, poAllowMultiRecordUpdates = 64, poDisableInserts = 128, poDisableEdits = 256, poDisableDeletes = 512,
        poNoReset = 1024, poAutoRefresh = 2048, poPropogateChanges = 4096, poAllowCommandText = 8192, poRetainServerOrder = 16384,
        poUseQuoteChar = 32768,
    }

    /// <summary>
    /// What a data packet request asks for besides the records.
    /// </summary>
    public enum TGetRecordOption { grMetaData, grReset, grXML, grXMLUTF8 }

    [Flags]
    public enum TGetRecordOptions { grMetaData = 1, grReset = 2, grXML = 4, grXMLUTF8 = 8 }

    /// <summary>
    /// What a resolver does after an error or reconcile: skip, abort, merge, apply or ignore.
    /// </summary>
    public enum TResolverResponse { rrSkip, rrAbort, rrMerge, rrApply, rrIgnore }

    public delegate object TDataRequestEvent(object Sender, [Variant] object Input);

    public delegate void TGetParamsEvent(object Sender, ref object OwnerData);

    public delegate void TProviderDataEvent(object Sender, TPacketDataSet DataSet);

    public delegate void TBeforeUpdateRecordEvent(object Sender, TDataSet SourceDS, TPacketDataSet DeltaDS, TUpdateKind UpdateKind, ref bool Applied);

    public delegate void TAfterUpdateRecordEvent(object Sender, TDataSet SourceDS, TPacketDataSet DeltaDS, TUpdateKind UpdateKind);

    public delegate void TResolverErrorEvent(object Sender, TPacketDataSet DataSet, EUpdateError E, TUpdateKind UpdateKind, ref TResolverResponse Response);

    public delegate void TBeforeCommitEvent(object Sender, TPacketDataSet DeltaDS, int ErrorCount, int MaxErrors, [Variant] object ResultVal);

    public delegate void TGetTableNameEvent(object Sender, TDataSet DataSet, ref string TableName);

    public delegate void TGetDSProps(object Sender, TDataSet DataSet, out object Properties);

    /// <summary>
    /// Where a field's value goes in a data packet row: its position and field.
    /// </summary>
    public struct TPutFieldInfo
    {
        public int FieldNo;

        public TField Field;

        public TFieldType DataType;

        public int Size;
    }

    /// <summary>
    /// The statements a SQL resolver builds for one change.
    /// </summary>
    public struct TSQLInfo
    {
        public string Statement;

        public TParams Params;
    }
}
