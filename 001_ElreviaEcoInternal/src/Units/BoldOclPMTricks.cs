/*
 * Declares BoldOclPMTricks as a sealed class with no members.
 */
namespace Eco.Internal.Units {
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    
    
    public sealed class BoldOclPMTricks {
    }
}
