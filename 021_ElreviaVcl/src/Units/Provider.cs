/*
 * Holds shared helpers and tables for the provider unit. The static constructor fills the option
 * constants and lookup tables, runs the class constructors of the units it depends on, and then
 * calls an empty InitializeUnit. The helpers read a named object or string property through
 * TypInfo, turn a TStrings list into a variant array, and quote each dot-separated part of a
 * qualified name.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Units
{
  public sealed class Provider
  {
    /// <summary>
    /// Fields are set before the other units initialize. The option values 2, 1, 4 and 8 are
    /// distinct bits, so an OR of several, for example MetaDataOption | XMLOption = 5, still shows
    /// which options are set.
    /// </summary>
    static Provider()
    {
      ResetOption = 2;
      MetaDataOption = 1;
      XMLOption = 4;
      XMLUTF8Option = 8;
      // 38 integers, read by position.
      PacketTypeMap = new[] { 0, 9, 1, 1, 1, 3, 4, 4, 5, 6, 7, 8, 11, 11, 1, 11, 11, 11, 11, 11, 11, 11, 0, 9, 10, 1, 12, 13, 14, 14, 11, 11, 0, 0, 0, 9, 17, 18 };
      // Eleven field property names, in a fixed order.
      ExtraFieldProps = new[] { "Alignment", "DisplayLabel", "DisplayWidth", "Visible", "EditMask", "DisplayFormat", "EditFormat", "MinValue", "MaxValue", "currency", "DisplayValues" };
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SqlTimSt).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBClient).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DSIntf).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Midas).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(FMTBcd).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MidConst).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
      InitializeUnit();
    }

    private class UnitTypes
    {
      private TLocalAppServer TLocalAppServer;
      private IProviderContainer IProviderContainer;
      private EDSWriter EDSWriter;
      private TCustomPacketWriter TCustomPacketWriter;
      private TGetRecordOption TGetRecordOption;
      private TGetRecordOptions TGetRecordOptions;
      private TDataRequestEvent TDataRequestEvent;
      private TProviderOption TProviderOption;
      private TProviderOptions TProviderOptions;
      private TPutFieldInfo TPutFieldInfo;
      private TPutFieldInfo[] TInfoArray;
      private TGetParamsEvent TGetParamsEvent;
      private TDataPacketWriter TDataPacketWriter;
      private TPacketDataSet TPacketDataSet;
      private TResolverResponse TResolverResponse;
      private TProviderDataEvent TProviderDataEvent;
      private TBeforeUpdateRecordEvent TBeforeUpdateRecordEvent;
      private TAfterUpdateRecordEvent TAfterUpdateRecordEvent;
      private TResolverErrorEvent TResolverErrorEvent;
      private TBeforeCommitEvent TBeforeCommitEvent;
      private TGetTableNameEvent TGetTableNameEvent;
      private TGetDSProps TGetDSProps;
      private TSQLInfo TSQLInfo;
      private TUpdateTree TUpdateTree;
    }

    public static bool InformixLob;
    /// <summary>
    /// Looks up the property through TypInfo.GetPropInfo with an empty type-kind set. If it is not
    /// found, the method returns null instead of attempting a read.
    /// </summary>
    public static object GetObjectProperty(MarshalByRefObject Instance, [In]string PropName)
    {
      object Result;
      MemberInfo PropInfo;

      PropInfo = TypInfo.GetPropInfo(Instance, PropName, TTypeKinds.ASet_Empty());
      if (PropInfo == null)
        Result = null;
      else
        Result = TypInfo.GetObjectProp(Instance, PropInfo, null);

      return Result;
    }

    /// <summary>
    /// Same lookup as GetObjectProperty, but a missing property yields an empty string rather than
    /// null.
    /// </summary>
    public static string GetStringProperty(MarshalByRefObject Instance, [In]string PropName)
    {
      string Result;
      MemberInfo PropInfo;

      PropInfo = TypInfo.GetPropInfo(Instance, PropName, TTypeKinds.ASet_Empty());
      if (PropInfo == null)
        Result = "";
      else
        Result = TypInfo.GetStrProp(Instance, PropInfo);

      return Result;
    }

    /// <summary>
    /// Returns Variants.Null() for an empty list. Otherwise it creates a zero-based variant array
    /// and copies each string to the same index; for example, three strings give bounds 0..2.
    /// </summary>
    [return: Variant()]
    public static object VarArrayFromStrings(TStrings Strings)
    {
      int i, LastIndex;
      object Result = Variants.Null();

      if (Strings.Count > 0)
      {
        var Bounds = new int[2];
        Bounds[0] = 0;
        Bounds[1] = Strings.Count - 1;
        Result = Variants.VarArrayCreate(Bounds, 8);
        LastIndex = Strings.Count - 1;
        for (i = 0; i <= LastIndex; i++)
        {
          VariantHelper.set_Items(Result, new Int32[] { i }, Strings.get_Strings(i));
        }
      }
      return Result;
    }

    /// <summary>
    /// Wraps the whole name in QuoteChar and also puts QuoteChar on both sides of every dot. With
    /// QuoteChar " the name dbo.Orders becomes "dbo"."Orders".
    /// </summary>
    internal static string QuoteFullName
    (
    [In]string FullName,
    [In]string QuoteChar
    )
    {
      int i;
      StringBuilder SB;
      // A null FullName counts as length 0.
      int NameLength = FullName == null ? 0 : FullName.Length;
      int StartIndex;
      string Result;

      // The first character is dropped only when the name has at least two characters and that
      // character's code is 0 or 1.
      if (NameLength > 1)
      {
        if (FullName[0] < 2u)
          StartIndex = 1;
        else
          StartIndex = 0;
      }
      else
        StartIndex = 0;

      // Copies the name, minus any dropped first character. The capacity is twice (length + 1), so
      // a 10-character name reserves 22.
      SB = new StringBuilder(FullName, StartIndex, NameLength - StartIndex, ((NameLength + 1) << 1));
      SB.Insert(0, QuoteChar);
      SB.Append(QuoteChar);

      // The scan runs backwards so that inserting quotes only moves characters that have already
      // been checked. Inserting at i + 1 before inserting at i keeps index i on the dot until the
      // second insert.
      for (i = SB.Length - 1; i >= 0; i--)
      {
        if (SB[i] == '.')
        {
          SB.Insert(i + 1, QuoteChar);
          SB.Insert(i, QuoteChar);
        }
      }

      Result = SB.ToString();

      return Result;
    }

    /// <summary>
    /// Read-only after the static constructor sets them.
    /// </summary>
    public static readonly int ResetOption;
    public static readonly int MetaDataOption;
    public static readonly int XMLOption;
    public static readonly int XMLUTF8Option;
    internal static readonly int[] PacketTypeMap;
    internal static readonly string[] ExtraFieldProps;
    /// <summary>
    /// Empty; the static constructor calls it last.
    /// </summary>
    public static void InitializeUnit()
    {
    }
  }
}
