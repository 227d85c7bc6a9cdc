/*
 * Defines single-bit byte flag constants and a helper that resets a TBoldOclSymbolParameters value
 * so it can be reused.
 */
namespace Eco.Internal.Units {
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    
    
    public sealed class BoldOclClasses {
        
        /// <summary>
        /// Each flag is a distinct power of two, so flags combine with | and are tested with &amp;.
        /// </summary>
        public const byte befNeedsListCoercion = 2;
        
        public const byte befIsConstant = 4;
        
        public const byte befResubscribe = 8;
        
        public const byte befHastemporaryDummyValue = 16;
        
        public const byte befOwnsValue = 32;
        
        internal static int UnresolvedIndex = -1;
        
        /// <summary>
        /// Clears Nodes slots 0 through 10, then Result and SubscriberBlock. Nodes must hold at
        /// least 11 slots.
        /// </summary>
        public static void BoldClearOclSymbolParameters(ref TBoldOclSymbolParameters p) {
            for (int i = 0; (i < 11); i = (i + 1)) {
                p.Nodes[i] = null;
            }
            p.Result = null;
            p.SubscriberBlock = null;
        }
    }
}
