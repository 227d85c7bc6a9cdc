/*
 * Holds the design-time resource key strings and the initializer that must run before this class
 * is used. Each key is the text "Eco.Vcl.Design.Consts:" followed by the field's own name, and
 * each is marked TResourceKeyString. Other units start this class by naming it in
 * RunClassConstructor, because reading a const field alone does not run a static constructor.
 */
namespace Eco.Vcl.Design.Units {
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;


    public sealed class Consts {
        
        /// <summary>
        /// Being const, each value is copied into every assembly that reads it at compile time, so
        /// changing a key means rebuilding those users as well.
        /// </summary>
        [TResourceKeyString]
        public const string sToolboxCategoryECO = "Eco.Vcl.Design.Consts:sToolboxCategoryECO";
        
        [TResourceKeyString]
        public const string sCategoryPresentation = "Eco.Vcl.Design.Consts:sCategoryPresentation";
        
        [TResourceKeyString]
        public const string sCategoryDerivation = "Eco.Vcl.Design.Consts:sCategoryDerivation";
        
        [TResourceKeyString]
        public const string sCategoryPersistence = "Eco.Vcl.Design.Consts:sCategoryPersistence";
        
        [TResourceKeyString]
        public const string sCategoryOCL = "Eco.Vcl.Design.Consts:sCategoryOCL";
        
        [TResourceKeyString]
        public const string sCategoryTypes = "Eco.Vcl.Design.Consts:sCategoryTypes";
        
        [TResourceKeyString]
        public const string sCategoryBehaviour = "Eco.Vcl.Design.Consts:sCategoryBehaviour";
        
        [TResourceKeyString]
        public const string sClasses = "Eco.Vcl.Design.Consts:sClasses";
        
        [TResourceKeyString]
        public const string sDataTypes = "Eco.Vcl.Design.Consts:sDataTypes";
        
        [TResourceKeyString]
        public const string sNone = "Eco.Vcl.Design.Consts:sNone";
        
        [TResourceKeyString]
        public const string sTypesInTheSystem = "Eco.Vcl.Design.Consts:sTypesInTheSystem";
        
        [TResourceKeyString]
        public const string sLists = "Eco.Vcl.Design.Consts:sLists";
        
        [TResourceKeyString]
        public const string sClassLists = "Eco.Vcl.Design.Consts:sClassLists";
        
        [TResourceKeyString]
        public const string sDataTypeLists = "Eco.Vcl.Design.Consts:sDataTypeLists";
        
        [TResourceKeyString]
        public const string sPropertyEmpty = "Eco.Vcl.Design.Consts:sPropertyEmpty";
        
        /// <summary>
        /// Used by TTypeNameProperty.Edit when the first selected component does not implement
        /// IHasTypeSystem.
        /// </summary>
        [TResourceKeyString]
        public const string sComponentWasNotIHasTypeSystem = "Eco.Vcl.Design.Consts:sComponentWasNotIHasTypeSystem";
        
        /// <summary>
        /// Used by TTypeNameProperty.Edit when the component's TypeSystem is null. Unlike its
        /// neighbours, this name begins with a capital S.
        /// </summary>
        [TResourceKeyString]
        public const string SComponentHasNoTypeSystem = "Eco.Vcl.Design.Consts:SComponentHasNoTypeSystem";
        
        [TResourceKeyString]
        public const string sCreateDefaultColumns = "Eco.Vcl.Design.Consts:sCreateDefaultColumns";
        
        [TResourceKeyString]
        public const string sEditExpression = "Eco.Vcl.Design.Consts:sEditExpression";
        
        /// <summary>
        /// Has an empty body and is called last by the static constructor, after its dependency has
        /// been initialized.
        /// </summary>
        public static void _InitUnit() {}
        
        /// <summary>
        /// Runs the System unit's class constructor first. RunClassConstructor does nothing for a
        /// type that is already initialized, so repeated requests run it only once.
        /// </summary>
        static Consts() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            _InitUnit();
        }
    }
}
