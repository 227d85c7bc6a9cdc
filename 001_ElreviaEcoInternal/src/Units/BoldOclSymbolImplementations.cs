/*
 * Provides OCL symbol helpers. CompareSymbols orders the first two parameter nodes after bringing
 * them to a common type. ToLikeRegex turns a SQL-style LIKE pattern into an anchored regular
 * expression.
 */
namespace Eco.Internal.Units {
    using Elrevia.Delphi;
    using Eco.Ocl;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    
    
    public sealed class BoldOclSymbolImplementations {
        
        /// <summary>
        /// When the types are equal, the raw objects are compared. Otherwise the side whose type
        /// conforms to the other is converted to that type. Left is checked first, so if both
        /// conform, left is converted. Types that conform in neither direction raise an error
        /// naming both.
        /// </summary>
        internal static int CompareSymbols([In()] TBoldOclSymbolParameters parameters) {
            TOclType rightType;
            TOclType leftType = parameters.Nodes[0].OCLType;
            rightType = parameters.Nodes[1].OCLType;
            object left;
            object right;
            if (object.Equals(leftType, rightType)) {
                left = parameters.Nodes[0].Element.AsObject;
                right = parameters.Nodes[1].Element.AsObject;
            }
            else if (leftType.OclConformsTo(rightType)) {
                left = TBoldOclSymbolHelp.ConvertElement(rightType, parameters.Nodes[0].Element);
                right = parameters.Nodes[1].Element.AsObject;
            }
            else if (rightType.OclConformsTo(leftType)) {
                left = parameters.Nodes[0].Element.AsObject;
                right = TBoldOclSymbolHelp.ConvertElement(leftType, parameters.Nodes[1].Element);
            }
            else {
                throw new EBoldOCLError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sTypesDoNotConform"), new object[] {
                            leftType.Name(),
                            rightType.Name()}, default(ErrorCode));
            }
            // The result is the left object's CompareTo applied to the right; a left without
            // IComparable raises an error.
            IComparable comparable = (left as IComparable);
            if ((comparable == null)) {
                throw new EBoldOCLError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sIComparableNotImplemented"));
            }
            else {
                return comparable.CompareTo(right);
            }
        }
        
        /// <summary>
        /// Regex.Escape leaves % and _ untouched, so they can then become .* and . while other
        /// metacharacters stay literal. ^ and $ force a whole-string match; for example, "a.b%"
        /// becomes ^a\.b.*$.
        /// </summary>
        internal static string ToLikeRegex(string pattern) {
            string result = Regex.Escape(pattern).Replace("%", ".*");
            result = result.Replace("_", ".");
            result = ("^" + result);
            result = (result + "$");
            return result;
        }
    }
}
