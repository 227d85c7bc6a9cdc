/*
 * Bridges the ADO/OLE DB COM layer and the VCL data classes. Static tables turn enum ordinals into
 * COM numeric codes and back. Conversion helpers move values between managed objects and the
 * fixed-size TOleVarData struct by round-tripping them through a temporary unmanaged buffer.
 * Public helpers create, list and pick data link (.udl) files and provider names. The static
 * constructor registers Finalization and then runs Initialization, which prepares GlobalMalloc,
 * NativeBuffers and EmptyParam before any other member reads them.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl.Units {
public sealed partial class ADODB
{
/// <summary>
/// Built once by InitEmptyParam from ADOInt.EmptyParamData during Initialization. It is null until
/// the static constructor has run.
/// </summary>
public static object EmptyParam;
/// <summary>
/// Created in Initialization and released with Free in Finalization, so it lives for as long as the
/// class is loaded.
/// </summary>
internal static TDBBufferList NativeBuffers;
/// <summary>
/// Filled by CoGetMalloc in Initialization and set back to null in Finalization.
/// </summary>
internal static Elrevia.Vcl.IMalloc GlobalMalloc;
/// <summary>
/// Each table is indexed by the ordinal of the matching enum, so OrdValues[ord] gives the COM code
/// and OleEnumToOrd searches the other way. Some tables repeat a value. In IsolationLevelValues,
/// ordinals 2 and 3 both hold 256, so a reverse lookup of 256 always lands on ordinal 2. Entries
/// written as unchecked((uint)(-1)) hold 0xFFFFFFFF.
/// </summary>
internal static readonly uint[]
CommandTypeValues={8,1,2,4,256,512},
ConnectModeValues={0,1,2,3,4,8,12,16},
ConnectOptionValues={unchecked((uint)(-1)),16},
CursorLocationValues={2,3},
CursorOptionValues={256,512,16778240,16779264,16809984,8192,16384,65536,131072,262144,524288,4194304,8388608},
CursorTypeValues={unchecked((uint)(-1)),0,1,2,3},
DataTypeValues={
           0,200,2,3,18,11,5,5,6,7,
           7,7,128,204,3,205,201,205,205,205,
           205,205,0,129,202,20,0,0,0,0,
           0,0,12,13,9,72,0,0
       },
EventReasonValues={1,2,3,4,5,6,7,8,9,10,11,12,13,14,15},
EventStatusValues={1,2,3,4,5},
ExecuteOptionValues={16,32,64,128},
FilterGroupValues={unchecked((uint)(-1)),0,1,2,3,4,5},
IsolationLevelValues={unchecked((uint)(-1)),16,256,256,4096,4096,65536,1048576,1048576},
LockTypeValues={unchecked((uint)(-1)),1,2,3,4},
MarshalOptionValues={0,1},
ObjectStateValues={0,1,2,4,8},
ParameterAttributeValues={16,64,128},
ParameterDirectionValues={0,1,2,3,4},
RecordStatusValues={0,1,2,4,8,16,64,128,256,1024,2048,4096,8192,16384,32768,65536,131072,262144},
SeekOptionValues={1,2,4,8,16,32},
AffectRecordsValues={1,2,3,4},
XactAttributeValues={131072,262144};
/// <summary>
/// Requested as the interface ID in CreateADOObject and in the data-source prompt calls, so those
/// calls return a plain IUnknown-based object.
/// </summary>
internal static Guid IID_IUnknown=new Guid("00000000-0000-0000-C000-000000000046");
/// <summary>
/// Has 38 entries, the same count as DataTypeValues, so one ordinal can index both tables.
/// </summary>
internal static readonly UInt16[] vtFieldMap={
           (ushort)0,(ushort)8,(ushort)2,(ushort)3,(ushort)18,(ushort)11,(ushort)5,(ushort)5,(ushort)6,(ushort)7,
           (ushort)7,(ushort)7,(ushort)8209,(ushort)8209,(ushort)3,(ushort)8209,(ushort)8,(ushort)8209,(ushort)8209,(ushort)0,
           (ushort)0,(ushort)0,(ushort)0,(ushort)8,(ushort)8,(ushort)14,(ushort)0,(ushort)0,(ushort)0,(ushort)0,
           (ushort)0,(ushort)0,(ushort)0,(ushort)0,(ushort)0,(ushort)8,(ushort)0,(ushort)0
       };
/// <summary>
/// Finalization is handed to __na72c6c8fc57917a5275fac75 before Initialization runs.
/// </summary>
static ADODB() {
Elrevia.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
Initialization();
}
   /// <summary>
   /// Reads bStrVal as a pointer to a UTF-16 string. A zero pointer gives null.
   /// </summary>
   internal static string OleVarToStr(Elrevia.Vcl.TOleVarData OleVarData)
   {
      return Marshal.PtrToStringUni(OleVarData.bStrVal);
   }

   /// <summary>
   /// Any nonzero vBool counts as true, not only the all-ones value.
   /// </summary>
   internal static bool OleVarToBool(Elrevia.Vcl.TOleVarData OleVarData)
   {
      return OleVarData.vBool != ((ushort)0);
   }

   /// <summary>
   /// Non-Currency values are marshaled into a scratch unmanaged buffer the size of TOleVarData.
   /// The filled struct is copied out, and the buffer is freed even if marshaling throws. Currency
   /// skips marshaling: VT is set to 6 and cyVal takes the value from ToOACurrency.
   /// </summary>
   internal static Elrevia.Vcl.TOleVarData VariantToOleVarData([Variant] object AVariant)
   {
      Elrevia.Vcl.TOleVarData result = default;
      IntPtr BufferPtr;
      if (!(AVariant is Currency))
      {
         BufferPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Elrevia.Vcl.TOleVarData)));
         try
         {
            // A TDateTime is first converted through VariantHelper's implicit operator, so the
            // marshaler receives the converted object rather than the TDateTime itself.
            if (!(AVariant is TDateTime))
            {
               Marshal.GetNativeVariantForObject(AVariant, BufferPtr);
            }
            else
            {
               Marshal.GetNativeVariantForObject((object)Elrevia.Vcl.VariantHelper.op_Implicit(AVariant), BufferPtr);
            }
            // Copies the native variant bytes into the managed struct. Only the copy outlives the
            // finally block.
            result = (Elrevia.Vcl.TOleVarData)Marshal.PtrToStructure(BufferPtr, typeof(Elrevia.Vcl.TOleVarData));
         }
         finally
         {
            Marshal.FreeHGlobal(BufferPtr);
         }
      }
      else
      {
         result.VT = 6;
         Currency Value = Elrevia.Vcl.VariantHelper.op_Implicit(AVariant);
         result.cyVal = Value.ToOACurrency();
      }
      return result;
   }

   /// <summary>
   /// Reverses VariantToOleVarData. The struct is written into a temporary buffer without deleting
   /// old contents (fDeleteOld false), read back with GetObjectForNativeVariant, and the buffer is
   /// then freed.
   /// </summary>
   [return: Variant]
   internal static object OleVarDataToVariant(Elrevia.Vcl.TOleVarData OleVarData)
   {
      object result;
      IntPtr BufferPtr;
      BufferPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Elrevia.Vcl.TOleVarData)));
      try
      {
         Marshal.StructureToPtr(OleVarData, BufferPtr, false);
         result = Marshal.GetObjectForNativeVariant(BufferPtr);
      }
      finally
      {
         Marshal.FreeHGlobal(BufferPtr);
      }
      return result;
   }

   /// <summary>
   /// Creates the COM class with the given ID and asks for IUnknown. The result code is checked
   /// only after the out value is copied into Intf.
   /// </summary>
   internal static object CreateADOObject([In] Guid ClassID)
   {
      int RetCode;
      object Intf;
      object tmp;
      RetCode = ActiveX.CoCreateInstance(ClassID, null, 5, IID_IUnknown, out tmp);
      Intf = tmp;
      // This one result code raises the unit's own SADOCreateError message. Every other code is
      // left to ComObj.OleCheck.
      if (RetCode == unchecked((int)0x80040154))
         throw new Exception(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(ADOConst), "Elrevia.Vcl.ADOConst:SADOCreateError"));
      ComObj.OleCheck(RetCode);
      return Intf;
   }

   /// <summary>
   /// Maps a numeric ADO type code to a TFieldType. Several codes share a target, for example 3, 10
   /// and 19 all give ftInteger. Code 6 always gives ftBCD. Unlisted codes give ftUnknown.
   /// </summary>
   internal static Elrevia.Vcl.TFieldType ADOTypeToFieldType([In] [TOleEnum]
   uint ADOType, [DefaultParameterValue(true)] 
   bool EnableBCD)
   {
      Elrevia.Vcl.TFieldType result;
      switch (ADOType)
      {
         case 0: 
            result = Elrevia.Vcl.TFieldType.ftUnknown;
            break;
         case 2: case 16: 
            result = Elrevia.Vcl.TFieldType.ftSmallint;
            break;
         case 3: case 10: case 19: 
            result = Elrevia.Vcl.TFieldType.ftInteger;
            break;
         case 20: case 21: 
            result = Elrevia.Vcl.TFieldType.ftLargeint;
            break;
         case 17: case 18: 
            result = Elrevia.Vcl.TFieldType.ftWord;
            break;
         case 4: case 5: 
            result = Elrevia.Vcl.TFieldType.ftFloat;
            break;
         case 6: 
            result = Elrevia.Vcl.TFieldType.ftBCD;
            break;
         case 11: 
            result = Elrevia.Vcl.TFieldType.ftBoolean;
            break;
         case 133: 
            result = Elrevia.Vcl.TFieldType.ftDate;
            break;
         case 134: 
            result = Elrevia.Vcl.TFieldType.ftTime;
            break;
         case 7: case 64: case 135: case 137: 
            result = Elrevia.Vcl.TFieldType.ftDateTime;
            break;
         case 129: 
            result = Elrevia.Vcl.TFieldType.ftFixedChar;
            break;
         case 200: 
            result = Elrevia.Vcl.TFieldType.ftString;
            break;
         case 8: case 130: case 202: 
            result = Elrevia.Vcl.TFieldType.ftWideString;
            break;
         case 201: case 203: 
            result = Elrevia.Vcl.TFieldType.ftMemo;
            break;
         case 205: 
            result = Elrevia.Vcl.TFieldType.ftBlob;
            break;
         case 128: 
            result = Elrevia.Vcl.TFieldType.ftBytes;
            break;
         case 204: 
            result = Elrevia.Vcl.TFieldType.ftVarBytes;
            break;
         case 136: 
            result = Elrevia.Vcl.TFieldType.ftDataSet;
            break;
         case 12: case 138: 
            result = Elrevia.Vcl.TFieldType.ftVariant;
            break;
         case 13: 
            result = Elrevia.Vcl.TFieldType.ftInterface;
            break;
         case 9: 
            result = Elrevia.Vcl.TFieldType.ftIDispatch;
            break;
         case 72: 
            result = Elrevia.Vcl.TFieldType.ftGuid;
            break;
         // Only these three codes depend on EnableBCD. For example, 131 with EnableBCD false gives
         // ftFloat, and with the default true gives ftBCD.
         case 14: case 131: case 139: 
            if (EnableBCD)
            result = Elrevia.Vcl.TFieldType.ftBCD;
            else
            result = Elrevia.Vcl.TFieldType.ftFloat;
            break;
         default: 
            result = Elrevia.Vcl.TFieldType.ftUnknown;
            break;
      }
      return result;
   }

   /// <summary>
   /// Not an exact inverse of ADOTypeToFieldType. ftWideString goes to 200, which maps back to
   /// ftString. ftCurrency goes to 6, which maps back to ftBCD. ftAutoInc goes to 3, which maps
   /// back to ftInteger.
   /// </summary>
   [return: TOleEnum]
   internal static uint FieldTypeToADOType([In] Elrevia.Vcl.TFieldType FieldType)
   {
      uint result;
      switch (FieldType)
      {
         case Elrevia.Vcl.TFieldType.ftUnknown: 
            result = 0;
            break;
         case Elrevia.Vcl.TFieldType.ftString: case Elrevia.Vcl.TFieldType.ftWideString: 
            result = 200;
            break;
         case Elrevia.Vcl.TFieldType.ftSmallint: 
            result = 2;
            break;
         case Elrevia.Vcl.TFieldType.ftInteger: case Elrevia.Vcl.TFieldType.ftAutoInc: 
            result = 3;
            break;
         case Elrevia.Vcl.TFieldType.ftWord: 
            result = 18;
            break;
         case Elrevia.Vcl.TFieldType.ftBoolean: 
            result = 11;
            break;
         case Elrevia.Vcl.TFieldType.ftFloat: 
            result = 5;
            break;
         case Elrevia.Vcl.TFieldType.ftCurrency: case Elrevia.Vcl.TFieldType.ftBCD: 
            result = 6;
            break;
         case Elrevia.Vcl.TFieldType.ftDate: 
            result = 133;
            break;
         case Elrevia.Vcl.TFieldType.ftTime: 
            result = 134;
            break;
         case Elrevia.Vcl.TFieldType.ftDateTime: 
            result = 135;
            break;
         case Elrevia.Vcl.TFieldType.ftBytes: 
            result = 128;
            break;
         case Elrevia.Vcl.TFieldType.ftVarBytes: 
            result = 204;
            break;
         case Elrevia.Vcl.TFieldType.ftMemo: 
            result = 201;
            break;
         case Elrevia.Vcl.TFieldType.ftBlob: case Elrevia.Vcl.TFieldType.ftGraphic: case Elrevia.Vcl.TFieldType.ftFmtMemo: case Elrevia.Vcl.TFieldType.ftParadoxOle: case Elrevia.Vcl.TFieldType.ftDBaseOle: case Elrevia.Vcl.TFieldType.ftTypedBinary: 
            result = 205;
            break;
         case Elrevia.Vcl.TFieldType.ftFixedChar: 
            result = 129;
            break;
         case Elrevia.Vcl.TFieldType.ftLargeint: 
            result = 20;
            break;
         case Elrevia.Vcl.TFieldType.ftVariant: 
            result = 12;
            break;
         case Elrevia.Vcl.TFieldType.ftInterface: 
            result = 13;
            break;
         case Elrevia.Vcl.TFieldType.ftIDispatch: 
            result = 9;
            break;
         case Elrevia.Vcl.TFieldType.ftGuid: 
            result = 72;
            break;
         // Field types with no case here are reported through DatabaseErrorFmt, with the type's
         // name from Db.FieldTypeNames.
         default: 
            Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(ADOConst), "Elrevia.Vcl.ADOConst:SNoMatchingADOType"), new object[]
            {
               Db.FieldTypeNames[(int)(byte)FieldType]
            }, null);
            result = 0;
            break;
      }
      return result;
   }

   /// <summary>
   /// Returns the result of BytesOf, so the variant holds a byte array built from the string, not
   /// the string itself.
   /// </summary>
   [return: OleVariant]
   internal static object StringToVarArray([In] string Value)
   {
      return Elrevia.Delphi.Units.System.BytesOf(Value);
   }

   /// <summary>
   /// Returns -1 for a null variant and the element count for an array. A variant of type 8 gives
   /// its string length, except that an empty or null string also gives -1. Any other variant gives
   /// the byte size of TOleVarData. For example, "abc" gives 3 and "" gives -1.
   /// </summary>
   internal static unsafe int VarDataSize([In] [OleVariant] object Value)
   {
      int result;
      if (Variants.VarIsNull((object)Elrevia.Vcl.OleVariantHelper.op_Implicit(Value)))
      result = -1;
      else
      if (Variants.VarIsArray((object)Elrevia.Vcl.OleVariantHelper.op_Implicit(Value)))
      result = (Value as Array).Length;
      else
      if (Elrevia.Vcl.VariantHelper.VarType((object)Elrevia.Vcl.OleVariantHelper.op_Implicit(Value)) == 8)
      {
         string tmp;
         result = (tmp = Elrevia.Vcl.OleVariantHelper.op_Implicit(Value)) == null ? 0 : tmp.Length;
         if (result == 0)
         result = -1;
      }
      else
      result = sizeof(Elrevia.Vcl.TOleVarData);
      return result;
   }

   /// <summary>
   /// Linear search that returns the first index whose entry equals Value. A null or empty array,
   /// or a value not in the table, throws EADOError with SInvalidEnumValue. Because the first match
   /// wins, duplicate entries always resolve to the lowest ordinal.
   /// </summary>
   internal static int OleEnumToOrd(uint[] OleEnumArray, uint Value)
   {
      int I, Cnt;
      I = 0;
      // Cnt becomes the last valid index, or -1 for a null or empty array, in which case the loop
      // is skipped and the method throws.
      Cnt=(OleEnumArray?.Length ?? 0) - 1;
      if (I<=Cnt) {
         Cnt=Cnt+1;
         do {
      if ( Value == OleEnumArray[I] )
      return I;
            I=(int)unchecked(I+1);
         } while (I != Cnt);
      }
      throw new Elrevia.Vcl.EADOError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(ADOConst), "Elrevia.Vcl.ADOConst:SInvalidEnumValue"));
   }

   /// <summary>
   /// Turns a COM state bitmask into a set. Each state from stOpen through stFetching is tested by
   /// ANDing its ObjectStateValues entry, taken at the state's ordinal, with State. The matching
   /// ordinal's bit is set in the byte-based set.
   /// </summary>
   internal static Elrevia.Vcl.TObjectStates GetStates(int State)
   {
      Elrevia.Vcl.TObjectState S;
      Elrevia.Vcl.TObjectStates result = (Elrevia.Vcl.TObjectStates)0;
      S=Elrevia.Vcl.TObjectState.stOpen;
      do {
         if ( (((int)ObjectStateValues[(int)S]) & State) != 0 )
            result=(Elrevia.Vcl.TObjectStates)((byte)result | (1 << (int)S));
         S=(Elrevia.Vcl.TObjectState)(unchecked((byte)S+1));
       } while (S<=Elrevia.Vcl.TObjectState.stFetching);
      // When no tested state matched, including State 0, the result is the stClosed set rather
      // than an empty set.
      if ( result == (Elrevia.Vcl.TObjectStates)0 )
         result=Elrevia.Vcl.TObjectStates.stClosed;
      return result;
   }

   /// <summary>
   /// Sums ExecuteOptionValues for every option present in the set. Since the values are distinct
   /// powers of two, the sum equals a bitwise OR. For example, options at ordinals 0 and 3 (set
   /// value 9) give 16 + 128 = 144. An empty set returns 0 at once.
   /// </summary>
   internal static int ExecuteOptionsToOrd(Elrevia.Vcl.TExecuteOptions ExecuteOptions)
   {
      Elrevia.Vcl.TExecuteOption I;
      int result = 0;
      if ( ExecuteOptions != (Elrevia.Vcl.TExecuteOptions)0 )
      {
         I=Elrevia.Vcl.TExecuteOption.eoAsyncExecute;
         do {
            if ( (((int)ExecuteOptions) & (1 << (int)I)) != 0 )
               result=(int)unchecked(result+ExecuteOptionValues[(int)I]);
            I=(Elrevia.Vcl.TExecuteOption)(unchecked((byte)I+1));
          } while (I<=Elrevia.Vcl.TExecuteOption.eoExecuteNoRecords);
      }
      return result;
   }

   /// <summary>
   /// Reverse of ExecuteOptionsToOrd. Each option whose code shares a bit with Options is added.
   /// For example, 144 sets ordinals 0 and 3, giving set value 9. Bits that match no table entry
   /// are ignored.
   /// </summary>
   internal static Elrevia.Vcl.TExecuteOptions OrdToExecuteOptions(int Options)
   {
      Elrevia.Vcl.TExecuteOption I;
      Elrevia.Vcl.TExecuteOptions result = (Elrevia.Vcl.TExecuteOptions)0;
      if ( Options != 0 )
      {
         I=Elrevia.Vcl.TExecuteOption.eoAsyncExecute;
         do {
            if ( (((int)ExecuteOptionValues[(int)I]) & Options) != 0 )
               result=(Elrevia.Vcl.TExecuteOptions)((byte)result | (1 << (int)I));
            I=(Elrevia.Vcl.TExecuteOption)(unchecked((byte)I+1));
          } while (I<=Elrevia.Vcl.TExecuteOption.eoExecuteNoRecords);
      }
      return result;
   }

   /// <summary>
   /// Pos is 1-based and is advanced in place so repeated calls walk a ';'-separated list. For
   /// "A;BC", a call with Pos 1 stops at the ';' at 2, passes start 1 and count 1, then skips the
   /// ';' and leaves Pos at 3. The next call passes start 3 and count 2 and leaves Pos at 5, past
   /// the end.
   /// </summary>
   internal static string ExtractFieldName([In] string Fields, ref int Pos)
   {
      string result;
      int I;
      I=Pos;
      // Fields[I-1] converts the 1-based position into the 0-based string index. The length check
      // runs first, so the scan stops at the end of the string without indexing beyond it.
      while (I<=(Fields?.Length ?? 0) && Fields[I-1] != ';')
         I=(int)unchecked(I+1);
      result=Elrevia.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Fields, Pos, I-Pos);
      // Only a real ';' is skipped. At the end of the string Pos becomes Length + 1, which callers
      // can test to stop.
      if ( I<=(Fields?.Length ?? 0) && Fields[I-1] == ';' )
         I=(int)unchecked(I+1);
      Pos=I;
      return result;
   }

   /// <summary>
   /// Walks the collection from the last item down to index 0. It returns true on the first item
   /// whose Name compares as 0 with PropName under __n5c13c701d68c16d38d30a747. An empty collection
   /// returns false.
   /// </summary>
   internal static bool PropertyExists([In] Elrevia.Vcl.Properties PropList, [In] string PropName)
   {
      bool result;
      int I;
      I=(int)unchecked(PropList.Count-1);
      if ( I >= 0 )
      {
         do {
            // The integer index is wrapped as an OleVariant because the collection's indexer takes
            // an object.
            if ( Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(PropList[(object)Elrevia.Vcl.OleVariantHelper.op_Implicit(I)].Name, PropName) == 0 )
            {
               return true;
            }
            I=(int)unchecked(I-1);
          } while (I!=-1);
      }
      result=false;
      return result;
   }

   /// <summary>
   /// Adds up each field object's hash code, unsigned-shifted right by its index mod 16. For
   /// example, field 17 is shifted by 1. The sum depends on field order and identity, so swapping
   /// or replacing fields usually changes it. Different lists can still collide. A dataset with no
   /// fields gives 0.
   /// </summary>
   internal static int FieldListCheckSum(Elrevia.Vcl.TDataSet DataSet)
   {
      int result;
      int I;
      int Cnt;
      result = 0;
      Cnt=DataSet.Fields.Count-1;
      I=0;
      if (I<=Cnt) {
         Cnt=Cnt+1;
         do {
      result=result+(((DataSet.Fields.get_Fields(I) as object).GetHashCode() >>> I%16));
            I=I+1;
         } while (I != Cnt);
      }
      return result;
   }

   /// <summary>
   /// Creates the COM object for the class ID and builds "Provider=&lt;ProviderName&gt;;Data
   /// Source=&lt;DataSourceName&gt;". It then writes that string to FileName, passing 1 as the
   /// third argument. A failing result is passed to OleCheck.
   /// </summary>
   public static void CreateUDLFile([In] string FileName, [In] string ProviderName, [In] string DataSourceName)
   {
      string ConnectStr;
      Elrevia.Vcl.IDataInitialize DataInit=(Elrevia.Vcl.IDataInitialize)ComObj.CreateComObject(new Guid("{2206CDB2-19C1-11D1-89E0-00C04FD7A829}"));
      ConnectStr=SysUtils.Format("Provider=%s;Data Source=%s", new object[]{ProviderName, DataSourceName});
      ComObj.OleCheck(DataInit.WriteStringToStorage(FileName, ConnectStr, 1));
   }

   /// <summary>
   /// Wraps the OLE DB sources rowset in an ADO recordset, then in a temporary TADODataSet. Names
   /// from SOURCES_NAME are appended only for rows whose SOURCES_TYPE is 1. Names is not cleared
   /// first.
   /// </summary>
   public static void GetProviderNames(Elrevia.Vcl.TStrings Names)
   {
      Elrevia.Vcl.TADODataSet ADODataSet;
      Elrevia.Vcl.TField NameField, TypeField;
      int RetCode;
      Elrevia.Vcl._Recordset Recordset =(Elrevia.Vcl._Recordset)CreateADOObject(new Guid("{00000535-0000-0010-8000-00AA006D2EA4}"));
      Elrevia.Vcl.ADORecordsetConstruction ADORecordsetConstruction=(Elrevia.Vcl.ADORecordsetConstruction)(object)Recordset;
      Elrevia.Vcl.ISourcesRowset SourcesRowset=(Elrevia.Vcl.ISourcesRowset)ComObj.CreateComObject(new Guid("{C8B522D0-5CF3-11CE-ADE5-00AA0044773D}"));
      object Intf;
      // The returned object is cast with as, so it becomes null if it lacks IRowset. The result
      // code is checked by OleCheck on the next lines.
      RetCode=SourcesRowset.GetSourcesRowset(null, new Guid("{0C733A7C-2A1C-11CE-ADE5-00AA0044773D}"), 0, IntPtr.Zero, out Intf);
      Elrevia.Vcl.IRowset Rowset=Intf as Elrevia.Vcl.IRowset;
      ComObj.OleCheck(RetCode);
      // The rowset must be attached to the recordset before ADODataSet.Recordset is assigned,
      // because the dataset reads rows from it straight away.
      ADORecordsetConstruction.Rowset=Rowset;
      ADODataSet=new Elrevia.Vcl.TADODataSet(null);
      try {
         ADODataSet.Recordset=Recordset;
         ADODataSet.First();
         NameField=ADODataSet.FieldByName("SOURCES_NAME");
         TypeField=ADODataSet.FieldByName("SOURCES_TYPE");
         // BeginUpdate is paired with EndUpdate in the finally block, so the list leaves update
         // mode even if a field read or Next fails.
         Names.BeginUpdate();
         try {
            while (!ADODataSet.Eof)
            {
               if ( TypeField.AsInteger == 1 )
                  Names.Add(NameField.AsString);
               ADODataSet.Next();
            }
         }
         finally {
        Names.EndUpdate();
         }
      }
      finally {
        ADODataSet.Free();
      }
   }

   /// <summary>
   /// Returns InitialString unchanged unless the prompt reports success. A non-empty InitialString
   /// is first turned into a data source object, so the dialog opens already filled in. On success,
   /// the chosen connection's initialization string is read back as a UTF-16 string.
   /// </summary>
   public static string PromptDataSource(int ParentHandle, string InitialString)
   {
      string result;
      int RetCode;
      bool S_OK;
      result = InitialString;
      Elrevia.Vcl.IDataInitialize DataInit=(Elrevia.Vcl.IDataInitialize)ComObj.CreateComObject(new Guid("{2206CDB2-19C1-11D1-89E0-00C04FD7A829}"));
      Elrevia.Vcl.IDBPromptInitialize DBPrompt;
      object InitConnection=default;
      IntPtr ConnPtr;
      if ( Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(InitialString, "") != 0 )
      {
         // The result code from this call is replaced by the prompt's result below, so only the
         // prompt's outcome decides what is returned.
         RetCode=DataInit.GetDataSource(null, 1, InitialString, IID_IUnknown, ref InitConnection);
      }
      DBPrompt=(Elrevia.Vcl.IDBPromptInitialize)ComObj.CreateComObject(new Guid("{2206CDB2-19C1-11D1-89E0-00C04FD7A829}"));
      RetCode=DBPrompt.PromptDataSource(null, (uint)ParentHandle, 2, 0, IntPtr.Zero, null, IID_IUnknown, ref InitConnection);
      // A result counts as success when its high (severity) bit is clear. Non-error codes such as
      // a cancel with a positive value still pass this test.
      S_OK=(RetCode & unchecked((int)0x80000000)) == 0;
      if ( S_OK )
      {
         DataInit.GetInitializationString(InitConnection, true, out ConnPtr);
         result=Marshal.PtrToStringUni(ConnPtr);
      }
      return result;
   }

   /// <summary>
   /// Shows a file-name prompt filtered to *.udl and starting in InitialFile's folder, or with a
   /// null directory when InitialFile is empty. Returns the chosen path on success and InitialFile
   /// otherwise.
   /// </summary>
   public static string PromptDataLinkFile(int ParentHandle, string InitialFile)
   {
      string result;
      int RetCode;
      bool S_OK;
      string InDir;
      IntPtr SelectedFile=default;
      string Filters;
      result = InitialFile;
      Elrevia.Vcl.IDBPromptInitialize DBPrompt=(Elrevia.Vcl.IDBPromptInitialize)ComObj.CreateComObject(new Guid("{2206CDB2-19C1-11D1-89E0-00C04FD7A829}"));
      if ( Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(InitialFile, "") != 0 )
         InDir=SysUtils.ExtractFilePath(InitialFile);
      else
         InDir=null;
      Filters="*.udl";
      RetCode=DBPrompt.PromptFileName((uint)ParentHandle, 0, InDir, Filters, ref SelectedFile);
      S_OK=(RetCode & unchecked((int)0x80000000)) == 0;
      if ( S_OK )
         result=Marshal.PtrToStringUni(SelectedFile);
      return result;
   }

   /// <summary>
   /// Reads CommonFilesDir from the SOFTWARE\Microsoft\Windows\CurrentVersion key and appends
   /// "\System\OLE DB\Data Links". Returns "" when the key cannot be opened or the value cannot be
   /// read. The key is closed in finally once it has been opened.
   /// </summary>
   public static string DataLinkDir()
   {
      string result;
      uint Handle;
      StringBuilder Buffer;
      int Size;
      result = "";
      if ( Windows.RegOpenKeyEx(unchecked((uint)((int)0x80000002)), "SOFTWARE\\Microsoft\\Windows\\CurrentVersion", 0, 1, out Handle) == 0 )
      {
         try {
            // Size is passed by ref, so the query can overwrite it with the length of data it
            // returns.
            Size=260;
            Buffer=new StringBuilder(Size);
            if ( Windows.RegQueryValueEx(Handle, "CommonFilesDir", IntPtr.Zero, IntPtr.Zero, Buffer, ref Size) == 0 )
            {
               Buffer.Append("\\System\\OLE DB\\Data Links");
               result=Buffer.ToString();
            }
         }
         finally {
        Windows.RegCloseKey(Handle);
         }
      }
      return result;
   }

   /// <summary>
   /// Replaces FileNames with the .udl entries of Directory, or of DataLinkDir() when Directory is
   /// empty. Only bare names are added, without the folder, and the new count is returned.
   /// </summary>
   public static int GetDataLinkFiles(Elrevia.Vcl.TStrings FileNames, [DefaultParameterValue("")] 
   string Directory)
   {
      int result;
      int RetCode;
      TSearchRec fsRec = default;
      FileNames.BeginUpdate();
      try {
         FileNames.Clear();
         if ( Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Directory, "") == 0 )
            Directory=DataLinkDir();
         // The attribute mask 63 widens the search to entries that carry extra attribute bits.
         RetCode=SysUtils.FindFirst(Directory + "\\*.udl", 63, ref fsRec);
         if ( RetCode == 0 )
         {
            do {
               // Entries with attribute bit 16 set are skipped, so that bit's entries never reach
               // the list.
               if ( (fsRec.Attr & 16) == 0 )
                  FileNames.Add(fsRec.Name);
               RetCode=SysUtils.FindNext(ref fsRec);
             } while (RetCode==0);
         }
         SysUtils.FindClose(ref fsRec);
      }
      finally {
        FileNames.EndUpdate();
      }
      result=FileNames.Count;
      return result;
   }

   /// <summary>
   /// Forwards to the Classes.ApplicationHandleException hook when one is assigned and does nothing
   /// otherwise.
   /// </summary>
   internal static void ApplicationHandleException(object Sender)
   {
      if ( Classes.ApplicationHandleException != null )
         Classes.ApplicationHandleException((object)Sender);
   }

   /// <summary>
   /// Runs only when the dataset has parameters and a master data source with a dataset. It joins
   /// the names of input and input-output parameters that exist as master fields with ';'. It then
   /// stores that as MasterFields and copies the values in with SetParamsFromCursor.
   /// </summary>
   internal static void InitializeMasterFields(Elrevia.Vcl.TCustomADODataSet Dataset)
   {
      int I, Cnt;
      string TempStr;
      if ( ((Elrevia.Vcl.TCollection)Dataset.Parameters).Count > 0 && ((Elrevia.Vcl.TDataLink)Dataset.MasterDataLink).DataSource != null && ((Elrevia.Vcl.TDataLink)Dataset.MasterDataLink).DataSource.DataSet != null )
      {
         TempStr=default;
         I=0;
         Cnt=(int)unchecked((int)(((Elrevia.Vcl.TCollection)Dataset.Parameters).Count-1));
         if (I<=Cnt) {
            Cnt=Cnt+1;
            do {
         Elrevia.Vcl.TParameterDirection dir=Dataset.Parameters.get_Items(I).Direction;
         if ( (dir == Elrevia.Vcl.TParameterDirection.pdInput || dir == Elrevia.Vcl.TParameterDirection.pdInputOutput) && ((Elrevia.Vcl.TDataLink)Dataset.MasterDataLink).DataSource.DataSet.FindField(Dataset.Parameters.get_Items(I).Name) != null )
               TempStr=TempStr + (Dataset.Parameters.get_Items(I).Name + ";");
               I=I+1;
            } while (I != Cnt);
         }
         // Drops the trailing ';' left by the loop. For example, "ID;Code;" becomes "ID;Code",
         // passed as start 1 and count length - 1.
         Dataset.MasterFields=Elrevia.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(TempStr, 1, (TempStr?.Length ?? 0) - 1);
         Dataset.SetParamsFromCursor();
      }
   }

   /// <summary>
   /// Compares the two 8-byte halves of OleVar1 with the 16 bytes at OleVar2, so it is a raw byte
   /// comparison rather than a value comparison. OleVar2 must point to at least 16 readable bytes.
   /// </summary>
   internal static bool CompareOleVariantData(Elrevia.Vcl.TOleVarData OleVar1, IntPtr OleVar2)
   {
      return OleVar1.Reserved1 == Marshal.ReadInt64(OleVar2) && OleVar1.Reserved2 == Marshal.ReadInt64(OleVar2, 8);
   }

   /// <summary>
   /// Deletes through the recordset using the AffectRecordsValues code for AffectRecords, then
   /// moves forward.
   /// </summary>
   internal static void DoRecordsetDelete(Elrevia.Vcl.TCustomADODataSet DataSet, Elrevia.Vcl.TAffectRecords AffectRecords)
   {
      try {
         DataSet.Recordset.Delete(AffectRecordsValues[(int)AffectRecords]);
         // With a cache larger than one row, and the Int32 at offset 21 of the active buffer not
         // equal to 1, the cursor steps back and forth before the final MoveNext.
         if ( DataSet.CacheSize > 1 && Marshal.ReadInt32((IntPtr)DataSet.ActiveBuffer(), 21) != 1 )
         {
            DataSet.Recordset.MovePrevious();
            DataSet.Recordset.MoveNext();
         }
         DataSet.Recordset.MoveNext();
      }
      catch (Exception E) {
         // Any failure cancels the pending update before the error is raised again as a database
         // error with the same message, so the recordset is not left in an edit state.
         DataSet.Recordset.CancelUpdate();
         Db.DatabaseError(E.Message, null);
      }
   }

   /// <summary>
   /// Marshals ADOInt.EmptyParamData through a temporary native buffer into a managed object and
   /// stores it in EmptyParam. The buffer is freed even if the conversion throws.
   /// </summary>
   internal static unsafe void InitEmptyParam()
   {
      IntPtr BufferPtr;
      BufferPtr = Marshal.AllocHGlobal(sizeof(Elrevia.Vcl.TOleVarData));
      try {
         Marshal.StructureToPtr(ADOInt.EmptyParamData, BufferPtr, false);
         EmptyParam = Marshal.GetObjectForNativeVariant(BufferPtr);
      }
      finally {
        Marshal.FreeHGlobal(BufferPtr);
      }
   }

   /// <summary>
   /// Undoes Initialization. It frees NativeBuffers and drops the GlobalMalloc reference.
   /// EmptyParam is left as it is.
   /// </summary>
   public static void Finalization()
   {
      NativeBuffers.Free();
      GlobalMalloc = null;
   }

   /// <summary>
   /// Order matters here. CoGetMalloc is checked first, so a failure stops before the buffer list
   /// and EmptyParam are created.
   /// </summary>
   public static void Initialization()
   {
      ComObj.OleCheck(ActiveX.CoGetMalloc(1, out GlobalMalloc));
      NativeBuffers = new Elrevia.Vcl.TDBBufferList();
      InitEmptyParam();
   }

   private sealed class UnitTypes
   {
private  Elrevia.Vcl._Connection _Connection;
private  Elrevia.Vcl._Command _Command;
private  Elrevia.Vcl._Recordset _Recordset;
private  Elrevia.Vcl.Error Error;
private  Elrevia.Vcl.Errors Errors;
private  Elrevia.Vcl._Parameter _Parameter;
private  Elrevia.Vcl.Parameters Parameters;
private  Elrevia.Vcl.Property_ Property_;
private  Elrevia.Vcl.Properties Properties;
private  Elrevia.Vcl.EADOError EADOError;
private  Elrevia.Vcl.TConnectMode TConnectMode;
private  Elrevia.Vcl.TConnectOption TConnectOption;
private  Elrevia.Vcl.TCursorLocation TCursorLocation;
private  Elrevia.Vcl.TCursorType TCursorType;
private  Elrevia.Vcl.TEventStatus TEventStatus;
private  Elrevia.Vcl.TExecuteOption TExecuteOption;
private  Elrevia.Vcl.TExecuteOptions TExecuteOptions;
private  Elrevia.Vcl.TIsolationLevel TIsolationLevel;
private  Elrevia.Vcl.TADOLockType TADOLockType;
private  Elrevia.Vcl.TObjectState TObjectState;
private  Elrevia.Vcl.TObjectStates TObjectStates;
private  Elrevia.Vcl.TSchemaInfo TSchemaInfo;
private  Elrevia.Vcl.TXactAttribute TXactAttribute;
private  Elrevia.Vcl.TXactAttributes TXactAttributes;
private  Elrevia.Vcl.TBeginTransCompleteEvent TBeginTransCompleteEvent;
private  Elrevia.Vcl.TCommandType TCommandType;
private  Elrevia.Vcl.TConnectErrorEvent TConnectErrorEvent;
private  Elrevia.Vcl.TDisconnectEvent TDisconnectEvent;
private  Elrevia.Vcl.TExecuteCompleteEvent TExecuteCompleteEvent;
private  Elrevia.Vcl.TWillConnectEvent TWillConnectEvent;
private  Elrevia.Vcl.TWillExecuteEvent TWillExecuteEvent;
private  Elrevia.Vcl.TInfoMessageEvent TInfoMessageEvent;
private  Elrevia.Vcl.TADOConnection TADOConnection;
private  Elrevia.Vcl.TRDSConnection TRDSConnection;
private  Elrevia.Vcl.TFieldType TDataType;
private  Elrevia.Vcl.TParameterAttribute TParameterAttribute;
private  Elrevia.Vcl.TParameterAttributes TParameterAttributes;
private  Elrevia.Vcl.TParameterDirection TParameterDirection;
private  Elrevia.Vcl.TParameter TParameter;
private  System.Reflection.MemberInfo[] TPropList;
private  Elrevia.Vcl.TCursorOption TCursorOption;
private  Elrevia.Vcl.TCursorOptions TCursorOptions;
private  Elrevia.Vcl.TEventReason TEventReason;
private  Elrevia.Vcl.TFilterGroup TFilterGroup;
private  Elrevia.Vcl.TMarshalOption TMarshalOption;
private  Elrevia.Vcl.TRecordStatus TRecordStatus;
private  Elrevia.Vcl.TRecordStatusSet TRecordStatusSet;
private  Elrevia.Vcl.TAffectRecords TAffectRecords;
private  Elrevia.Vcl.TPersistFormat TPersistFormat;
private  Elrevia.Vcl.TSeekOption TSeekOption;
private  object[] TVariantList;
private  Elrevia.Vcl.TWillChangeFieldEvent TWillChangeFieldEvent;
private  Elrevia.Vcl.TFieldChangeCompleteEvent TFieldChangeCompleteEvent;
private  Elrevia.Vcl.TWillChangeRecordEvent TWillChangeRecordEvent;
private  Elrevia.Vcl.TRecordChangeCompleteEvent TRecordChangeCompleteEvent;
private  Elrevia.Vcl.TEndOfRecordsetEvent TEndOfRecordsetEvent;
private  Elrevia.Vcl.TFetchProgressEvent TFetchProgressEvent;
private  Elrevia.Vcl.TRecordsetErrorEvent TRecordsetErrorEvent;
private  Elrevia.Vcl.TRecordsetReasonEvent TRecordsetReasonEvent;
private  Elrevia.Vcl.TRecordsetEvent TRecordsetEvent;
private  Elrevia.Vcl.TRecordsetCreate TRecordsetCreate;
private  Elrevia.Vcl.TCustomADODataSet TCustomADODataSet;
private  Elrevia.Vcl.TADODataSet TADODataSet;
private  Elrevia.Vcl.TADOTable TADOTable;
private  Elrevia.Vcl.TADOQuery TADOQuery;
private  Elrevia.Vcl.TADOStoredProc TADOStoredProc;
private  Elrevia.Vcl.TADOBlobStream TADOBlobStream;
   }
}
}
