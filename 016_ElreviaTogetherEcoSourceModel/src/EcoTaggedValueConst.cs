/*
 * Shared string constants for tagged values: the "[TV]" prefix, tag names for derived,
 * derived-settable, alias and persistence, the persistence values, and the true/false spellings.
 */
using System;
namespace Elrevia.Together.EcoSourceModel
{
	public struct EcoTaggedValueConst{
		public const String TAGGEDVALUEPREFIX = "[TV]";
		public const String TAG_DERIVED = "derived";
		public const String TAG_DERIVEDSETTABLE = "Eco.DerivedSettable";
		public const String TAG_ALIAS = "Ts.Alias";

		public const string TrueString = "true";
		public const string FalseString = "false";

        public const string TAG_PERSISTENCE = "persistence";
        public const String sTVPersistence_Persistent = "persistent";
        public const String sTVPersistence_Transient = "transient";
        
	}

}
