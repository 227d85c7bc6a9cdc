/*
 * Lists message resource keys for undo blocks and operations as string constants, each tagged with
 * TResourceKeyString. Every value is the prefix Elrevia.Eco.Internal.UndoConst, a colon and the
 * constant's own name. The static constructor only forces the Elrevia.Delphi.Units.System
 * initializer and then calls the empty Initialize.
 */
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    public sealed class UndoConst
    {
        /// <summary>
        /// Because these are const, their values are copied into calling code at compile time.
        /// Changing one therefore needs a rebuild of every assembly that uses it.
        /// </summary>
        [TResourceKeyString]
        public const string sNameInUse = "Elrevia.Eco.Internal.UndoConst:sNameInUse";
        [TResourceKeyString]
        public const string sCannotPerformInTransaction = "Elrevia.Eco.Internal.UndoConst:sCannotPerformInTransaction";
        [TResourceKeyString]
        public const string sInvalidBlockName = "Elrevia.Eco.Internal.UndoConst:sInvalidBlockName";
        [TResourceKeyString]
        public const string sCannotMoveToTop = "Elrevia.Eco.Internal.UndoConst:sCannotMoveToTop";
        [TResourceKeyString]
        public const string sCannotMoveBlock = "Elrevia.Eco.Internal.UndoConst:sCannotMoveBlock";
        [TResourceKeyString]
        public const string sCannotRenameBlock = "Elrevia.Eco.Internal.UndoConst:sCannotRenameBlock";
        [TResourceKeyString]
        public const string sCannotMergeBlock = "Elrevia.Eco.Internal.UndoConst:sCannotMergeBlock";
        [TResourceKeyString]
        public const string sUnnamedBlockName = "Elrevia.Eco.Internal.UndoConst:sUnnamedBlockName";
        [TResourceKeyString]
        public const string sNoSuchBlock = "Elrevia.Eco.Internal.UndoConst:sNoSuchBlock";
        [TResourceKeyString]
        public const string sDependantBlocksNotAssigned = "Elrevia.Eco.Internal.UndoConst:sDependantBlocksNotAssigned";
        [TResourceKeyString]
        public const string sNoBlockWithIndex = "Elrevia.Eco.Internal.UndoConst:sNoBlockWithIndex";
        [TResourceKeyString]
        public const string sNotACallableOperation = "Elrevia.Eco.Internal.UndoConst:sNotACallableOperation";
        public static void Initialize()
        {
        }
        /// <summary>
        /// Runs once, before the first call to a static method of the class. Reading the const keys
        /// does not trigger it, because their values are inlined at the use site.
        /// </summary>
        static UndoConst()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }
    }
}
