/*
 * Lists persistence message keys as string constants tagged with TResourceKeyString. Each value is
 * "Elrevia.Eco.Internal.PersistenceConst:" followed by the constant's own name, and new keys
 * should follow the same pattern.
 */
namespace Eco.Internal.Units {
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    
    
    public sealed class PersistenceConst {
        
        /// <summary>
        /// Because these are const, their values are copied into every compiled caller, so a
        /// changed value reaches a caller only after that caller is rebuilt. Renaming a member
        /// without editing its string leaves the old key in place.
        /// </summary>
        [TResourceKeyString()]
        public const string sActionNotAllowedOnActiveHandle = "Elrevia.Eco.Internal.PersistenceConst:sActionNotAllowedOnActiveHandle";
        
        /// <summary>
        /// Only the part after the colon differs between entries; the prefix names this class and
        /// must match it exactly.
        /// </summary>
        [TResourceKeyString()]
        public const string sOptimisticLockingFailed = "Elrevia.Eco.Internal.PersistenceConst:sOptimisticLockingFailed";
        
        [TResourceKeyString()]
        public const string sImpossibleWithoutModel = "Elrevia.Eco.Internal.PersistenceConst:sImpossibleWithoutModel";
        
        [TResourceKeyString()]
        public const string sGenerateDatabaseSchema = "Elrevia.Eco.Internal.PersistenceConst:sGenerateDatabaseSchema";
        
        [TResourceKeyString()]
        public const string sSchemaGenerationAborted = "Elrevia.Eco.Internal.PersistenceConst:sSchemaGenerationAborted";
        
        [TResourceKeyString()]
        public const string sTimeStringNotWellFormed = "Elrevia.Eco.Internal.PersistenceConst:sTimeStringNotWellFormed";
        
        [TResourceKeyString()]
        public const string sCannotSetPropertyOnActiveHandle = "Elrevia.Eco.Internal.PersistenceConst:sCannotSetPropertyOnActiveHandle";
        
        [TResourceKeyString()]
        public const string sSQLConfigMissing = "Elrevia.Eco.Internal.PersistenceConst:sSQLConfigMissing";
        
        [TResourceKeyString()]
        public const string sSQLConfigEmpty = "Elrevia.Eco.Internal.PersistenceConst:sSQLConfigEmpty";
        
        [TResourceKeyString()]
        public const string sCreateSchema = "Elrevia.Eco.Internal.PersistenceConst:sCreateSchema";
        
        [TResourceKeyString()]
        public const string sUnknownParameterMode = "Elrevia.Eco.Internal.PersistenceConst:sUnknownParameterMode";
        
        [TResourceKeyString()]
        public const string sSQLError = "Elrevia.Eco.Internal.PersistenceConst:sSQLError";
        
        [TResourceKeyString()]
        public const string sNeverCallFirst = "Elrevia.Eco.Internal.PersistenceConst:sNeverCallFirst";
        
        [TResourceKeyString()]
        public const string sCannotReuseParameters = "Elrevia.Eco.Internal.PersistenceConst:sCannotReuseParameters";
        
        [TResourceKeyString()]
        public const string sNoConnectionStringSet = "Elrevia.Eco.Internal.PersistenceConst:sNoConnectionStringSet";
        
        [TResourceKeyString()]
        public const string sNoConnectionSet = "Elrevia.Eco.Internal.PersistenceConst:sNoConnectionSet";
        
        [TResourceKeyString()]
        public const string sCannotChangeWhileAdapterActive = "Elrevia.Eco.Internal.PersistenceConst:sCannotChangeWhileAdapterActive";
        
        [TResourceKeyString()]
        public const string sGetPrimaryIndexNotImplemented = "Elrevia.Eco.Internal.PersistenceConst:sGetPrimaryIndexNotImplemented";
        
        [TResourceKeyString()]
        public const string sConnectionNotOpen = "Elrevia.Eco.Internal.PersistenceConst:sConnectionNotOpen";
        
        /// <summary>
        /// The value repeats the member name exactly, underscore included, so the name and its key
        /// stay in step only if both are edited together.
        /// </summary>
        [TResourceKeyString()]
        public const string sCannotEvolve_NoOldMapping = "Elrevia.Eco.Internal.PersistenceConst:sCannotEvolve_NoOldMapping";
        
        /// <summary>
        /// The value spells the member name as declared, NeNewMapping included; key and name must
        /// keep matching.
        /// </summary>
        [TResourceKeyString()]
        public const string sCannotEvolve_NeNewMapping = "Elrevia.Eco.Internal.PersistenceConst:sCannotEvolve_NeNewMapping";
    }
}
