/*
 * Registers the ECO handle components with the VCL designer. Initialize adds handle classes to the
 * toolbox, binds component editors and property editors to given classes and property names, and
 * files properties into designer categories. It then installs an EcoSpace type lookup service and
 * activates the VCL forms dequeuer. Initialize is a static member, so C# runs the static
 * constructor before Initialize's body. That constructor forces the class constructors of the
 * runtime, VCL, designer and ECO units that Initialize relies on, and calls only the empty Init,
 * never Initialize.
 */
namespace Eco.Vcl.Design.Units {
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Vcl.Units;
    
    
    public sealed class Register {
        
        /// <summary>
        /// Runs the listed class constructors in the order written before calling Init.
        /// RuntimeHelpers.RunClassConstructor does nothing for a type whose class constructor has
        /// already run.
        /// </summary>
        static Register() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Design.Units.Register).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.Columns).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.ElementHandle).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.Roothandle).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.ReferenceHandle).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.RootedHandle).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.ExpressionHandle).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.OclVariables).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.OclPsHandle).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.VariableHandle).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EcoSpaceTypeLookupService).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HandleComponentEditors).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EcoSpaceTypeEditor).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExpressionPropertyEditor).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TypeNamePropertyEditor).TypeHandle);
            // Consts supplies the resource strings that Initialize loads for the toolbox category
            // and the property category titles.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValidateForms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OclVariablesComponentEditor).TypeHandle);
            // The Dequeuer unit is forced here, ahead of Initialize switching TVclFormsDequeuer
            // on.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.Dequeuer).TypeHandle);
            // Init is empty, so the static constructor ends once the forced class constructors
            // have run.
            Init();
        }
        
        /// <summary>
        /// Editors and toolbox entries are registered first, then property categories, and the
        /// global lookup service and dequeuer last. Each RegisterPropertyEditor call is keyed by
        /// property type, owning component class and property name, so one editor class can serve
        /// several owners.
        /// </summary>
        public static void Initialize() {
            // TElementHandle gets its own component editor, and its string Filter property is
            // edited with TFilterProperty.
            DesignIntf.RegisterComponentEditor(typeof(TElementHandle), typeof(TElementHandleEditor));
            DesignIntf.RegisterPropertyEditor(typeof(string), typeof(TElementHandle), "Filter", typeof(TFilterProperty));
            // Both type-name properties of TRootHandle are strings. EcoSpaceTypeName gets a
            // dedicated editor, while StaticValueTypeName shares TTypeNameProperty with the column
            // TypeName property registered further down.
            DesignIntf.RegisterPropertyEditor(typeof(string), typeof(TRootHandle), "EcoSpaceTypeName", typeof(TEcoSpaceTypeNameProperty));
            DesignIntf.RegisterPropertyEditor(typeof(string), typeof(TRootHandle), "StaticValueTypeName", typeof(TTypeNameProperty));
            DesignIntf.RegisterComponentEditor(typeof(TRootHandle), typeof(TRootHandleEditor));
            // The property type here is TElementHandle rather than string, so this editor targets
            // the RootHandle reference on TRootedHandle.
            DesignIntf.RegisterPropertyEditor(typeof(TElementHandle), typeof(TRootedHandle), "RootHandle", typeof(TBoldRootedHandleRootHandlePropertyEditor));
            // Each component gets its own RegisterComponents call with a one-element array. All
            // five calls load the same sToolboxCategoryECO resource string, so every handle lands
            // in one toolbox category.
            Classes.RegisterComponents(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sToolboxCategoryECO"), new Elrevia.Delphi.TClass[] {
                        typeof(TReferenceHandle)});
            Classes.RegisterComponents(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sToolboxCategoryECO"), new Elrevia.Delphi.TClass[] {
                        typeof(TExpressionHandle)});
            // TExpressionHandle, TOclPsHandle and TColumnCollectionItem all edit their string
            // Expression property through TOclProperty.
            DesignIntf.RegisterComponentEditor(typeof(TExpressionHandle), typeof(TExpressionHandleEditor));
            DesignIntf.RegisterPropertyEditor(typeof(string), typeof(TExpressionHandle), "Expression", typeof(TOclProperty));
            Classes.RegisterComponents(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sToolboxCategoryECO"), new Elrevia.Delphi.TClass[] {
                        typeof(TOclPsHandle)});
            DesignIntf.RegisterComponentEditor(typeof(TOclPsHandle), typeof(TOclPsHandleEditor));
            DesignIntf.RegisterPropertyEditor(typeof(string), typeof(TOclPsHandle), "Expression", typeof(TOclProperty));
            // Like TReferenceHandle, TVariableHandle is added to the toolbox without a component
            // editor.
            Classes.RegisterComponents(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sToolboxCategoryECO"), new Elrevia.Delphi.TClass[] {
                        typeof(TVariableHandle)});
            Classes.RegisterComponents(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sToolboxCategoryECO"), new Elrevia.Delphi.TClass[] {
                        typeof(TOclVariables)});
            DesignIntf.RegisterComponentEditor(typeof(TOclVariables), typeof(TOclVariablesEditor));
            // Column items get no component editor, only editors for their TypeName and Expression
            // strings.
            DesignIntf.RegisterPropertyEditor(typeof(string), typeof(TColumnCollectionItem), "TypeName", typeof(TTypeNameProperty));
            DesignIntf.RegisterPropertyEditor(typeof(string), typeof(TColumnCollectionItem), "Expression", typeof(TOclProperty));
            // Categories are assigned by property name alone, with no component class. Any
            // component exposing one of these names shows it in the category whose title comes
            // from Consts.
            DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sCategoryPresentation"), new object[] {
                        "Columns",
                        "Nestings",
                        "AddDefaultProperties",
                        "AddSelfColumn",
                        "AddExternalId",
                        "AddDefaultNestings",
                        "MemberVisibility",
                        "DeriveValue",
                        "ReverseDeriveValue",
                        "Enabled",
                        "Active",
                        "RootMode"});
            DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sCategoryDerivation"), new object[] {
                        "TypeName"});
            DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sCategoryPersistence"), new object[] {
                        "MaxAnswers",
                        "Offset"});
            // Expression is placed in the OCL category by name, so it falls there for every owner,
            // including column items.
            DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sCategoryOCL"), new object[] {
                        "Variables",
                        "Expression",
                        "VariableName",
                        "OclVariableCollection",
                        "AddRootVariables"});
            DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sCategoryTypes"), new object[] {
                        "StaticValueTypeName",
                        "EcoSpaceType",
                        "EcoSpaceTypeName"});
            DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Eco.Vcl.Design.Consts:sCategoryBehaviour"), new object[] {
                        "AllowNew",
                        "DeleteMode",
                        "SupportSorting",
                        "NullRowMode"});
            // Assigns a new lookup service instance to the static EcoSpaceTypeLookupService of
            // Eco.Handles.EcoSpace. Calling Initialize again would replace it with another
            // instance.
            Eco.Handles.EcoSpace.EcoSpaceTypeLookupService = new TEcoSpaceTypeLookupService();
            // The dequeuer is activated only after all registrations and the lookup service are in
            // place.
            TVclFormsDequeuer.Active = true;
        }
        
        /// <summary>
        /// Empty hook called from the static constructor; it registers nothing.
        /// </summary>
        public static void Init() {
        }
    }
}
