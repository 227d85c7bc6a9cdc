using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The VDBConsts unit: the resource-string keys of the data-aware controls. No resource file
	/// holds their texts, so each resolves to its key.
	/// </summary>
	[TUnitName("Elrevia.Vcl.VDBConsts")]
	public sealed class VDBConsts
	{
		[TResourceKeyString]
		public const string SDataSourceFixed = "Elrevia.Vcl.VDBConsts:SDataSourceFixed";
		[TResourceKeyString]
		public const string SNotReplicatable = "Elrevia.Vcl.VDBConsts:SNotReplicatable";
		[TResourceKeyString]
		public const string SPropDefByLookup = "Elrevia.Vcl.VDBConsts:SPropDefByLookup";
	}
}
