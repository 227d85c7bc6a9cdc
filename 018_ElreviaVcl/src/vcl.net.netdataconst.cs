/*
 * Holds resource key strings for data-access messages. Each constant is marked with
 * TResourceKeyString and holds a key of the form unit name, colon, name, the same form the string
 * field class passes to Ref when it raises its size error.
 */
using System;

using Elrevia.Delphi;

namespace Elrevia.Vcl {
namespace Units {


/// <summary>
/// A sealed holder of const keys only, with no instance members; the part after each colon repeats
/// the constant's own name.
/// </summary>
public sealed class NetDataConst 
{
	/// <summary>
	/// Every constant follows this pattern: the attribute, then a value made of the unit prefix and
	/// the constant name.
	/// </summary>
	[TResourceKeyString]
	public const String SDataTable = "Elrevia.Vcl.NetDataConst:SDataTable";
	[TResourceKeyString]
	public const String SNeedDataSetToSave = "Elrevia.Vcl.NetDataConst:SNeedDataSetToSave";
	[TResourceKeyString]
	public const String SNeedDataSetToLoad = "Elrevia.Vcl.NetDataConst:SNeedDataSetToLoad";
	[TResourceKeyString]
	public const String SInvalidSourceDataSet = "Elrevia.Vcl.NetDataConst:SInvalidSourceDataSet";
	[TResourceKeyString]
	public const String SNoBlobStreams = "Elrevia.Vcl.NetDataConst:SNoBlobStreams";
	[TResourceKeyString]
	public const String SInvalidRecordBuffer = "Elrevia.Vcl.NetDataConst:SInvalidRecordBuffer";
	[TResourceKeyString]
	public const String SRowNotInTable = "Elrevia.Vcl.NetDataConst:SRowNotInTable";
	[TResourceKeyString]
	public const String SCantUseCalcField = "Elrevia.Vcl.NetDataConst:SCantUseCalcField";
	[TResourceKeyString]
	public const String SUsupportedFieldType = "Elrevia.Vcl.NetDataConst:SUsupportedFieldType";
	[TResourceKeyString]
	public const String SNoFilterOptions = "Elrevia.Vcl.NetDataConst:SNoFilterOptions";
	[TResourceKeyString]
	public const String SNoDataTable = "Elrevia.Vcl.NetDataConst:SNoDataTable";
	[TResourceKeyString]
	public const String SNoList = "Elrevia.Vcl.NetDataConst:SNoList";
	[TResourceKeyString]
	public const String SNoRefresh = "Elrevia.Vcl.NetDataConst:SNoRefresh";
	[TResourceKeyString]
	public const String SNoNesting = "Elrevia.Vcl.NetDataConst:SNoNesting";
	[TResourceKeyString]
	public const String SCannotCreateDataSet = "Elrevia.Vcl.NetDataConst:SCannotCreateDataSet";
	[TResourceKeyString]
	public const String SNoITypedList = "Elrevia.Vcl.NetDataConst:SNoITypedList";
	[TResourceKeyString]
	public const String SNoIBindingList = "Elrevia.Vcl.NetDataConst:SNoIBindingList";
	[TResourceKeyString]
	public const String SNoDeletion = "Elrevia.Vcl.NetDataConst:SNoDeletion";
	[TResourceKeyString]
	public const String SNoPartialLocate = "Elrevia.Vcl.NetDataConst:SNoPartialLocate";
	[TResourceKeyString]
	public const String SNoSearching = "Elrevia.Vcl.NetDataConst:SNoSearching";
} // NetDataConst

} // Units
} // Elrevia.Vcl
