/*
 * Holds a fixed table of OCL semantic error messages, filled once when the class is first
 * initialized.
 */
namespace Eco.Internal.Units {
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    
    
    public sealed class BoldOclSemantics {
        /// <summary>
        /// An entry's index is its position. Index 0 is sNoDeduceMethod and index 16, the last of
        /// 17, is sListWithTypeOfArg2, so inserting or reordering entries shifts every later index.
        /// Each entry is the string that __n1ed976cf218efd4876055e6d returns for BoldOclConst and
        /// the given key, taken once at type initialization rather than on each use. readonly fixes
        /// only the array reference; its elements can still be reassigned.
        /// </summary>
        internal static readonly string[] ErrorMessages = new string[] {
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sNoDeduceMethod"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsLoopVar"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsArg1"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsListElemOfArg1"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsArg2"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsArg3"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sLeastCommonSuperTypeArg1Arg2"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sLeastCommonSuperTypeArg2Arg3"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsListElemOfArg2"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sTypeIsObjectList"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sTypeIsMetaType"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sTypeIsArg2"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sArg1AsaBag"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sArg1AsaSet"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sArg1AsaSequence"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sArg1AsaOrderedSet"),
                Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sListWithTypeOfArg2")};
    }
}
