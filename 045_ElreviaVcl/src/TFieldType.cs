using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The data types of fields and field definitions (Db unit), in their declared order.
    /// </summary>
    public enum TFieldType
    {
        /// <summary>
        /// Values are the implicit ordinals 0, 1, 2 and so on, so inserting a member renumbers all
        /// later ones.
        /// </summary>
        ftUnknown, ftString, ftSmallint, ftInteger, ftWord, ftBoolean, ftFloat, ftCurrency, ftBCD, ftDate, ftTime, ftDateTime,
        ftBytes, ftVarBytes, ftAutoInc, ftBlob, ftMemo, ftGraphic, ftFmtMemo, ftParadoxOle, ftDBaseOle, ftTypedBinary, ftCursor,
        ftFixedChar, ftWideString, ftLargeint, ftADT, ftArray, ftReference, ftDataSet, ftOraBlob, ftOraClob, ftVariant, ftInterface,
        ftIDispatch, ftGuid, ftTimeStamp, ftFMTBcd,
    }

    /// <summary>
    /// The states of a dataset. dsInactive is closed; dsBrowse..dsInsert are the user states;
    /// the others are set for a moment while the dataset works.
    /// </summary>
    public enum TDataSetState
    {
        dsInactive, dsBrowse, dsEdit, dsInsert, dsSetKey, dsCalcFields, dsFilter, dsNewValue, dsOldValue, dsCurValue,
        dsBlockRead, dsInternalCalc, dsOpening,
    }

    public enum TGetMode { gmCurrent, gmNext, gmPrior }

    public enum TGetResult { grOK, grBOF, grEOF, grError }

    /// <summary>
    /// Flag values; rmExact | rmCenter is 3.
    /// </summary>
    [Flags]
    public enum TResyncMode { rmExact = 1, rmCenter = 2 }

    public enum TBookmarkFlag { bfCurrent, bfBOF, bfEOF, bfInserted }

    public enum TFieldKind { fkData, fkCalculated, fkLookup, fkInternalCalc, fkAggregate }

    /// <summary>
    /// Powers of two, so attributes combine; faReadonly | faRequired is 6.
    /// </summary>
    [Flags]
    public enum TFieldAttributes { faHiddenCol = 1, faReadonly = 2, faRequired = 4, faLink = 8, faUnNamed = 16, faFixed = 32 }

    [Flags]
    public enum TIndexOptions { ixPrimary = 1, ixUnique = 2, ixDescending = 4, ixCaseInsensitive = 8, ixExpression = 16, ixNonMaintained = 32 }

    [Flags]
    public enum TLocateOptions { loCaseInsensitive = 1, loPartialKey = 2 }

    [Flags]
    public enum TFilterOptions { foCaseInsensitive = 1, foNoPartialCompare = 2 }

    public enum TUpdateKind { ukModify, ukInsert, ukDelete }

    public enum TUpdateStatus { usUnmodified, usModified, usInserted, usDeleted }

    /// <summary>
    /// A bit-flag set with the same names as TUpdateStatus, but the values differ (usModified is 1
    /// there, 2 here), so map by name, not by cast.
    /// </summary>
    [Flags]
    public enum TUpdateStatusSet { usUnmodified = 1, usModified = 2, usInserted = 4, usDeleted = 8 }

    public enum TUpdateAction { uaFail, uaAbort, uaSkip, uaRetry, uaApplied }

    public enum TDataAction { daFail, daAbort, daRetry }

    public enum TBlobStreamMode { bmRead, bmWrite, bmReadWrite }

    public enum TDataEvent
    {
        deFieldChange, deRecordChange, deDataSetChange, deDataSetScroll, deLayoutChange, deUpdateRecord, deUpdateState,
        deCheckBrowseMode, dePropertyChange, deFieldListChange, deFocusControl, deParentScroll, deConnectChange,
        deReconcileError, deDisabledStateChange,
    }

    [Flags]
    public enum TProviderFlags { pfInUpdate = 1, pfInWhere = 2, pfInKey = 4, pfHidden = 8 }

    public delegate void TDataSetNotifyEvent(TDataSet DataSet);

    /// <summary>
    /// Action is ref so the handler can pick the outcome.
    /// </summary>
    public delegate void TDataSetErrorEvent(TDataSet DataSet, EDatabaseError E, ref TDataAction Action);

    /// <summary>
    /// Accept is ref so the handler's value comes back to the caller.
    /// </summary>
    public delegate void TFilterRecordEvent(TDataSet DataSet, ref bool Accept);

    public delegate void TFieldNotifyEvent(TField Sender);

    /// <summary>
    /// Text is ref so the handler's text is returned to the caller.
    /// </summary>
    public delegate void TFieldGetTextEvent(TField Sender, ref string Text, bool DisplayText);

    public delegate void TFieldSetTextEvent(TField Sender, string Text);

    public delegate void TDataChangeEvent(object Sender, TField Field);

    /// <summary>
    /// UpdateAction is ref so the handler can choose the action.
    /// </summary>
    public delegate void TUpdateErrorEvent(TDataSet DataSet, EDatabaseError E, TUpdateKind UpdateKind, ref TUpdateAction UpdateAction);

    public delegate void TLoginEvent(object Sender, string Username, string Password);

    public delegate void TConnectChangeEvent(object Sender, bool Connecting);

    public delegate void TUpdateRecordEvent(TDataSet DataSet, TUpdateKind UpdateKind, ref TUpdateAction UpdateAction);
}
