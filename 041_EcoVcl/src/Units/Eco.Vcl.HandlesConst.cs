/*
 * Declares message keys for the handle code as constant strings tagged with TResourceKeyString.
 * Each value is the unit name, a colon and the constant's own name. The static constructor runs
 * the Delphi System unit's class constructor and then calls StaticHelper, which is empty.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;

namespace Eco.Vcl.Units
{
	public sealed class HandlesConst
	{
		/// <summary>
		/// Keep the key pattern when adding entries: SNoList, for example, holds
		/// "Eco.Vcl.HandlesConst:SNoList".
		/// </summary>
		[TResourceKeyString]
		public const string SNoBlobStreams = "Eco.Vcl.HandlesConst:SNoBlobStreams";
		
		[TResourceKeyString]
		public const string SInvalidRecordBuffer = "Eco.Vcl.HandlesConst:SInvalidRecordBuffer";
		
		[TResourceKeyString]
		public const string SCantUseCalcField = "Eco.Vcl.HandlesConst:SCantUseCalcField";
		
		[TResourceKeyString]
		public const string SUnsupportedFieldType = "Eco.Vcl.HandlesConst:SUnsupportedFieldType";
		
		[TResourceKeyString]
		public const string SNoFilterOptions = "Eco.Vcl.HandlesConst:SNoFilterOptions";
		
		[TResourceKeyString]
		public const string SNoList = "Eco.Vcl.HandlesConst:SNoList";
		
		[TResourceKeyString]
		public const string SNoRefresh = "Eco.Vcl.HandlesConst:SNoRefresh";
		
		[TResourceKeyString]
		public const string SNoNesting = "Eco.Vcl.HandlesConst:SNoNesting";
		
		[TResourceKeyString]
		public const string SCannotCreateDataSet = "Eco.Vcl.HandlesConst:SCannotCreateDataSet";
		
		[TResourceKeyString]
		public const string SNoITypedList = "Eco.Vcl.HandlesConst:SNoITypedList";
		
		[TResourceKeyString]
		public const string SNoIBindingList = "Eco.Vcl.HandlesConst:SNoIBindingList";
		
		[TResourceKeyString]
		public const string SNoDeletion = "Eco.Vcl.HandlesConst:SNoDeletion";
		
		[TResourceKeyString]
		public const string SNoPartialLocate = "Eco.Vcl.HandlesConst:SNoPartialLocate";
		
		[TResourceKeyString]
		public const string SNoSearching = "Eco.Vcl.HandlesConst:SNoSearching";
		
		/// <summary>
		/// From here on the names start with a lowercase s, and the key text repeats that casing
		/// exactly.
		/// </summary>
		[TResourceKeyString]
		public const string sCircularReference = "Eco.Vcl.HandlesConst:sCircularReference";
		
		[TResourceKeyString]
		public const string sOclPsHandleNotConnected = "Eco.Vcl.HandlesConst:sOclPsHandleNotConnected";
		
		[TResourceKeyString]
		public const string sOclPsHandleUnableToFindService = "Eco.Vcl.HandlesConst:sOclPsHandleUnableToFindService";
		
		[TResourceKeyString]
		public const string sUnknownTypeName = "Eco.Vcl.HandlesConst:sUnknownTypeName";
		
		[TResourceKeyString]
		public const string sHandleHasNoEcoSpaceTypeName = "Eco.Vcl.HandlesConst:sHandleHasNoEcoSpaceTypeName";
		
		static HandlesConst()
		{
			RuntimeHelpers.RunClassConstructor(typeof(HandlesConst).TypeHandle);
			// RunClassConstructor runs a type's class constructor at most once, so calling it here
			// costs nothing if that constructor has already run.
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
			StaticHelper();
		}
		
		/// <summary>
		/// Calling this from outside triggers the class's static constructor, because the class
		/// declares one explicitly.
		/// </summary>
		public static void StaticHelper()
		{
		}
	}
}
