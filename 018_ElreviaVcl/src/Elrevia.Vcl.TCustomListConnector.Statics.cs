/*
 * Builds field definitions from list property descriptors and makes sure a dataset has fields
 * before it opens. AddPropertyFieldDef maps a property's type to a field type, gives the field a
 * unique name, a default size and a precision, and flags it read-only when the property is.
 * Properties whose type maps to ftUnknown get no definition. EnsureFields creates default fields
 * and raises a database error when none result.
 */
using System;

namespace Elrevia.Vcl
{
    public partial class TCustomListConnector
    {
        private static void AddPropertyFieldDef([System.Runtime.InteropServices.In] TCustomListConnector Self,
            global::System.ComponentModel.PropertyDescriptor Pd,
            int Index,
            TFieldDefs FieldDefs)
        {
            int I;
            string S;
            TFieldType AFieldType = Elrevia.Vcl.Units.ADONETDb.SystemTypeToFieldType(Pd.PropertyType);
            if (AFieldType != global::Elrevia.Vcl.TFieldType.ftUnknown)
            {
                int PSize = 0;
                TFieldDef ReadFieldDef;
                int RightScale = 0;
                ReadFieldDef = FieldDefs.AddFieldDef();
                // FieldNo is the 1-based position of the new def within FieldDefs.
                ReadFieldDef.FieldNo = ReadFieldDef.Index + 1;
                I = 0;
                S = Pd.DisplayName;
                // Repeats until the name is non-empty and unused. A second "Price" becomes
                // "Price_1", or "Price_2" if "Price_1" is taken too. An empty display name yields
                // "COLUMN1", then "COLUMN2" and so on.
                while (string.IsNullOrEmpty(S) || FieldDefs.IndexOf(S) >= 0)
                {
                    I++;
                    if (string.IsNullOrEmpty(Pd.DisplayName))
                    {
                        S = Elrevia.Vcl.Units.SysUtils.Format("COLUMN%d", new object[] { I });
                    }
                    else
                    {
                        S = Elrevia.Vcl.Units.SysUtils.Format("%s_%d", new object[] { Pd.DisplayName, I });
                    }
                }

                ReadFieldDef.Name = S;
                // Sets the default size for each type. Any type not listed keeps size 0 and
                // precision 0.
                switch (AFieldType)
                {
                    case global::Elrevia.Vcl.TFieldType.ftString:
                        PSize = 255;
                        break;
                    case global::Elrevia.Vcl.TFieldType.ftBytes:
                    case global::Elrevia.Vcl.TFieldType.ftVarBytes:
                        PSize = 255;
                        break;
                    case global::Elrevia.Vcl.TFieldType.ftFixedChar:
                        PSize = 40;
                        break;
                    case global::Elrevia.Vcl.TFieldType.ftWideString:
                        PSize = 255;
                        break;
                    case global::Elrevia.Vcl.TFieldType.ftBCD:
                    case global::Elrevia.Vcl.TFieldType.ftFMTBcd:
                        // A UInt64 property gets precision 19 and keeps size 0. Any other BCD
                        // property gets precision 32 and size 4.
                        if (global::System.Type.GetTypeCode(Pd.PropertyType) == global::System.TypeCode.UInt64)
                        {
                            RightScale = 19;
                            break;
                        }

                        RightScale = 32;
                        PSize = 4;
                        break;
                    case global::Elrevia.Vcl.TFieldType.ftGuid:
                        PSize = 38;
                        break;
                    default:
                        break;
                }

                if (Pd.IsReadOnly)
                {
                    ReadFieldDef.Attributes = ReadFieldDef.Attributes |
                                              global::Elrevia.Vcl.TFieldAttributes.faReadonly;
                }

                ReadFieldDef.DataType = AFieldType;
                ReadFieldDef.Size = PSize;
                ReadFieldDef.Precision = RightScale;
                // A nested dataset field switches on ObjectView, but only while the connector has
                // no fields yet.
                if (ReadFieldDef.DataType == global::Elrevia.Vcl.TFieldType.ftDataSet &&
                    Self.Fields.Count == 0)
                {
                    Self.ObjectView = true;
                }
            }
        }

        private static void EnsureFields([System.Runtime.InteropServices.In] TCustomListConnector Self)
        {
            // CreateFields runs only when there are no persistent fields. The second check catches
            // the case where creating fields produced none.
            if (Self.Fields.Count == 0)
            {
                Self.CreateFields();
            }

            if (Self.Fields.Count == 0)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Units.NetDataConst), "Elrevia.Vcl.NetDataConst:SCannotCreateDataSet"), null);
            }
        }
    }
}
