using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The ADOConst unit: the resource-string keys of the ADO components. No resource file holds
	/// their texts, so each resolves to its key.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ADOConst")]
	public sealed class ADOConst
	{
		[TResourceKeyString]
		public const string SBookmarksRequired = "Elrevia.Vcl.ADOConst:SBookmarksRequired";
		[TResourceKeyString]
		public const string SCantRequery = "Elrevia.Vcl.ADOConst:SCantRequery";
		[TResourceKeyString]
		public const string SConnectionRequired = "Elrevia.Vcl.ADOConst:SConnectionRequired";
		[TResourceKeyString]
		public const string SEventsNotSupported = "Elrevia.Vcl.ADOConst:SEventsNotSupported";
		[TResourceKeyString]
		public const string SNoDetailFilter = "Elrevia.Vcl.ADOConst:SNoDetailFilter";
		[TResourceKeyString]
		public const string SNoFilterOptions = "Elrevia.Vcl.ADOConst:SNoFilterOptions";
		[TResourceKeyString]
		public const string SNoResultSet = "Elrevia.Vcl.ADOConst:SNoResultSet";
		[TResourceKeyString]
		public const string SRecordsetNotOpen = "Elrevia.Vcl.ADOConst:SRecordsetNotOpen";
		[TResourceKeyString]
		public const string SUsupportedFieldType = "Elrevia.Vcl.ADOConst:SUsupportedFieldType";
	}
}
