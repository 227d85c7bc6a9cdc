/*
 * Edits an element handle's Filter text in the expression editor dialog. The editor object itself
 * is passed as the IHasEditableExpression and IStaticContext, so the dialog reads and writes
 * Filter through Expression. It takes type information from the handle, while requiring a boolean
 * result evaluated against single elements. Edit stores the first selected component in
 * fElementHandle before opening the dialog. Every other member dereferences that field, so they
 * only work after Edit has run.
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
    public class TFilterProperty : TStringProperty, IHasEditableExpression, IStaticContext {

        /// <summary>
        /// Set only by Edit; null until then.
        /// </summary>
        internal TElementHandle fElementHandle;
        public override TPropertyAttributes GetAttributes() {
            TPropertyAttributes result = TPropertyAttributes.paDialog;
            return result;
        }

        public override void Edit() {
            UpdateManager.IndicateUsage("VCL");
            IHelpService helpService = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));
            // Must come before ShowEditor, because the dialog queries this object's properties,
            // which read the handle; the cast throws for any component that is not a
            // TElementHandle.
            fElementHandle = (TElementHandle)GetComponent(0);
            OclEditorSupport.ShowEditor(helpService, ((IHasEditableExpression)this), IdeHelper.ProjectNeedsRebuild());
        }

        public IStaticContext StaticContext {
            get {
                IStaticContext result = this;
                return result;
            }
        }

        /// <summary>
        /// Setting the value writes straight into the handle's Filter, so edits made in the dialog
        /// apply directly to the component.
        /// </summary>
        public string Expression {
            get {
                string result = fElementHandle.Filter;
                return result;
            }
            set {  fElementHandle.Filter = value;
            }
        }

        public ExpressionKind ExpressionKind {
            get {
                ExpressionKind result = ExpressionKind.Ocl;
                return result;
            }
        }

        public IClassifier ExpectedType {
            get {
                // A filter must yield a boolean for each element, so the expected type is whatever
                // classifier the handle's type system maps bool to.
                IClassifier result = fElementHandle.TypeSystem.GetClassifierByType(typeof(bool));
                return result;
            }
        }

        public IEcoTypeSystem TypeSystem {
            get {
                IEcoTypeSystem result = fElementHandle.TypeSystem;
                return result;
            }
        }

        public IOclTypeService OclTypeService {
            get {
                // The OCL, PS and action language services and the variable list are taken
                // unchanged from the handle's own static context.
                IOclTypeService result = ((IStaticContext)fElementHandle).OclTypeService;
                return result;
            }
        }

        public IOclPsTypeService OclPsTypeService {
            get {
                IOclPsTypeService result = ((IStaticContext)fElementHandle).OclPsTypeService;
                return result;
            }
        }

        public IActionLanguageTypeService ActionLanguageTypeService {
            get {
                IActionLanguageTypeService result = ((IStaticContext)fElementHandle).ActionLanguageTypeService;
                return result;
            }
        }

        public IExternalVariableList VariableList {
            get {
                IExternalVariableList result = ((IStaticContext)fElementHandle).VariableList;
                return result;
            }
        }

        public IClassifier StaticUmlType {
            get {
                IClassifier result = ((IStaticContext)fElementHandle).StaticUmlType;
                // A filter tests one element at a time, so when the handle holds a collection
                // type, its element type becomes the context: a collection of Person yields
                // Person, while a non-collection type is returned as is.
                if (result is ICollectionType) {
                    result = ((ICollectionType)result).ElementType;
                }
                return result;
            }
        }
        static TFilterProperty() {
            // Runs the same unit's static constructor as TOclProperty, matching the shared
            // TUnitName.
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Design.Units.ExpressionPropertyEditor).TypeHandle);
        }
        public TFilterProperty([In] Elrevia.Vcl.Design.IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount) {
        }
    }
}
