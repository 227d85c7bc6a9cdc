/*
 * Opens the expression editor dialog for a string property whose component supplies its own
 * editable expression. Edit records a usage hit, fetches the IDE help service, and hands the first
 * selected component to the shared editor together with whether the project needs a rebuild.
 */
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Design.WebUpdate;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Eco.UmlRt;
using Eco.Handles.Design;

namespace Eco.Vcl.Design {
    [TUnitName("Eco.Vcl.Design.ExpressionPropertyEditor")]
    public class TOclProperty : TStringProperty {

        public override TPropertyAttributes GetAttributes() {
            // paDialog makes the designer show an ellipsis button that calls Edit.
            TPropertyAttributes result = TPropertyAttributes.paDialog;
            return result;
        }

        public override void Edit() {
            UpdateManager.IndicateUsage("VCL");
            IHelpService helpService = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));
            // The cast throws if the component does not implement IHasEditableExpression.
            OclEditorSupport.ShowEditor(helpService, ((IHasEditableExpression)GetComponent(0)), IdeHelper.ProjectNeedsRebuild());
        }
        static TOclProperty() {
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Design.Units.ExpressionPropertyEditor).TypeHandle);
        }
        public TOclProperty([In] Elrevia.Vcl.Design.IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount) {
        }
    }
}
