using System;
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The Db unit's routines: raising database errors, splitting field lists and the default
    /// field class of each field type.
    /// </summary>
    /// <summary>
    /// Asks for a user name and password for a remote login; false when the user cancels.
    /// </summary>
    public delegate bool TRemoteLoginDialogProc(ref string UserName, ref string Password);

    /// <summary>
    /// Asks for a user name and password to log in to DatabaseName; false when the user cancels.
    /// </summary>
    public delegate bool TLoginDialogExProc(string DatabaseName, ref string UserName, ref string Password, bool NameReadOnly);

    public sealed partial class Db
    {
        /// <summary>
        /// The login dialogs a connection shows when LoginPrompt is set. A user interface assigns
        /// them; while they are unassigned no dialog is shown.
        /// </summary>
        public static TRemoteLoginDialogProc RemoteLoginDialogProc;

        public static TLoginDialogExProc LoginDialogExProc;

        /// <summary>
        /// Raises EDatabaseError; with a named component the message is prefixed "Name: ".
        /// </summary>
        public static void DatabaseError(string Message, Component Component = null)
        {
            TComponent named = Component as TComponent;
            if (named != null && !string.IsNullOrEmpty(named.Name))
            {
                throw new EDatabaseError(string.Format("{0}: {1}", named.Name, Message));
            }
            throw new EDatabaseError(Message);
        }

        public static void DatabaseErrorFmt(string Message, object[] Args, Component Component = null)
        {
            DatabaseError(SysUtils.Format(Message, Args), Component);
        }

        /// <summary>
        /// Returns the field name starting at the 1-based Pos in a ';'-separated list and moves Pos
        /// past it and its separator. Names are trimmed.
        /// </summary>
        public static string ExtractFieldName(string Fields, ref int Pos)
        {
            int length = Fields == null ? 0 : Fields.Length;
            int i = Pos;
            while (i <= length && Fields[i - 1] != ';')
            {
                i++;
            }
            string result = Pos > length ? "" : Fields.Substring(Pos - 1, i - Pos).Trim();
            if (i <= length && Fields[i - 1] == ';')
            {
                i++;
            }
            Pos = i;
            return result;
        }

        /// <summary>
        /// The field class that CreateFields builds for each field type.
        /// </summary>
        public static Type DefaultFieldClass(TFieldType DataType)
        {
            switch (DataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftFixedChar:
                    return typeof(TStringField);
                case TFieldType.ftWideString:
                    return typeof(TWideStringField);
                case TFieldType.ftSmallint:
                    return typeof(TSmallintField);
                case TFieldType.ftInteger:
                    return typeof(TIntegerField);
                case TFieldType.ftWord:
                    return typeof(TWordField);
                case TFieldType.ftAutoInc:
                    return typeof(TAutoIncField);
                case TFieldType.ftLargeint:
                    return typeof(TLargeintField);
                case TFieldType.ftBoolean:
                    return typeof(TBooleanField);
                case TFieldType.ftFloat:
                    return typeof(TFloatField);
                case TFieldType.ftCurrency:
                    return typeof(TCurrencyField);
                case TFieldType.ftBCD:
                    return typeof(TBCDField);
                case TFieldType.ftFMTBcd:
                    return typeof(TFMTBCDField);
                case TFieldType.ftDate:
                    return typeof(TDateField);
                case TFieldType.ftTime:
                    return typeof(TTimeField);
                case TFieldType.ftDateTime:
                    return typeof(TDateTimeField);
                case TFieldType.ftTimeStamp:
                    return typeof(TSQLTimeStampField);
                case TFieldType.ftBytes:
                    return typeof(TBytesField);
                case TFieldType.ftVarBytes:
                    return typeof(TVarBytesField);
                case TFieldType.ftBlob:
                case TFieldType.ftTypedBinary:
                case TFieldType.ftParadoxOle:
                case TFieldType.ftDBaseOle:
                case TFieldType.ftOraBlob:
                    return typeof(TBlobField);
                case TFieldType.ftMemo:
                case TFieldType.ftFmtMemo:
                case TFieldType.ftOraClob:
                    return typeof(TMemoField);
                case TFieldType.ftGraphic:
                    return typeof(TGraphicField);
                case TFieldType.ftGuid:
                    return typeof(TGuidField);
                case TFieldType.ftVariant:
                    return typeof(TVariantField);
                case TFieldType.ftDataSet:
                    return typeof(TDataSetField);
                default:
                    return null;
            }
        }
    }
}
