/*
 * Supplies a drop-down list of type names for a string property in the designer. GetValues walks
 * from the IDE's current module to the project that owns it, asks that project for an
 * ITypeResolutionService, and resolves the class name of each project module. Only types marked
 * with EcoSpaceAttribute are offered, and they are listed by their short Name rather than a
 * namespace-qualified name. If there is no current module, owning project or resolution service,
 * nothing at all is listed.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using Eco.UmlCodeAttributes;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Eco.Handles;
using Elrevia.Delphi.Units;

namespace Eco.Vcl.Design {
    [TUnitName("Eco.Vcl.Design.EcoSpaceTypeEditor")]
    public class TEcoSpaceTypeNameProperty : TStringProperty {

        public override TPropertyAttributes GetAttributes() {
            // paValueList makes the designer call GetValues to fill a drop-down; paMultiSelect
            // keeps the property editable while several components are selected.
            TPropertyAttributes result = TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect;
            return result;
        }

        public override void GetValues(TGetStrProc Proc) {
            int moduleLimit, moduleIndex;
            Type value;
            IOTAModuleInfo oTAModuleInfo;
            ITypeResolutionService typeResolutionService;
            IOTAProject oTAProject;
            IOTAModule oTAModule = ElreviaIDE.ModuleServices.CurrentModule;
            if (oTAModule != null) {
                oTAProject = (IOTAProject)oTAModule.GetOwnerModule((int)TOTAModuleType.mtAny);
                if (oTAProject != null) {
                    typeResolutionService = (ITypeResolutionService)oTAProject.GetService(typeof(ITypeResolutionService));
                    if (typeResolutionService != null) {
                        // An empty entry is offered first so the property can be cleared.
                        Proc("");
                        moduleLimit = (oTAProject.ModuleCount - 1);
                        moduleIndex = 0;
                        // The loop visits indices 0 to ModuleCount - 1: with 3 modules moduleLimit
                        // becomes 2, then 3, and indices 0, 1 and 2 are visited; with no modules
                        // the body is skipped.
                        if (moduleLimit >= moduleIndex) {
                            moduleLimit++;
                            do {
                                oTAModuleInfo = oTAProject.GetModuleInfo(moduleIndex);
                                if ((Global.CompareStr(oTAModuleInfo.ClassName, "") != 0) && (oTAModuleInfo.ClassName.Length != 0)) {
                                    // GetType returns null for names that do not resolve; such
                                    // modules are skipped, as are resolved types without the
                                    // attribute.
                                    value = typeResolutionService.GetType(oTAModuleInfo.ClassName);
                                    if ((value != null) && (Attribute.GetCustomAttribute(value, typeof(EcoSpaceAttribute)) != null)) {
                                        Proc(value.Name);
                                    }
                                }
                                moduleIndex++;
                            } while (moduleIndex != moduleLimit);
                        }
                    }
                }
            }
        }
        static TEcoSpaceTypeNameProperty() {
            // Forces the unit's static initialization to run before this editor is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Design.Units.EcoSpaceTypeEditor).TypeHandle);
        }
        public TEcoSpaceTypeNameProperty([In] Elrevia.Vcl.Design.IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount) {
        }
    }
}
