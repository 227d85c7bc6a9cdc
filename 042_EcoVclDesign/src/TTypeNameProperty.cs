/*
 * Supplies a string property editor that lets the designer pick a type name from a modal selector
 * built on the edited component's type system. The choice is written back only when the dialog
 * closes with OK.
 */
namespace Eco.Vcl.Design {
    using System;
    using System.Runtime.CompilerServices;
    using Eco.Handles;
    using Eco.Vcl.Design.Units;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;


    [TUnitName("Eco.Vcl.Design.TypeNamePropertyEditor")]
    public class TTypeNameProperty : TStringProperty {
        /// <summary>
        /// Reports paDialog alone, marking this property as one edited through the dialog that Edit
        /// opens.
        /// </summary>
        public override TPropertyAttributes GetAttributes() {
            return TPropertyAttributes.paDialog;
        }
        public override void Edit() {
            IHasTypeSystem dummyInterface;
            TTypeNameSelectorForm form;
            
            // Only the first selected component is inspected. A missing IHasTypeSystem or a null
            // TypeSystem raises InvalidOperationException before any form is created, with the
            // matching Consts key as the message argument.
            dummyInterface = GetComponent(0) as IHasTypeSystem;
            if ( dummyInterface == null ) {
                throw new InvalidOperationException(Consts.sComponentWasNotIHasTypeSystem);
            }
            if ( dummyInterface.TypeSystem == null ) {
                throw new InvalidOperationException(Consts.SComponentHasNoTypeSystem);
            }
            form = new TTypeNameSelectorForm(dummyInterface.TypeSystem, true);
            if ( form.ShowModal() == TModalResult.mrOk ) {
                SetValue(form.SelectedTypeName);
            }
        }
        /// <summary>
        /// Starts the TypeNamePropertyEditor class, whose own static constructor initializes the
        /// chain of units this editor relies on.
        /// </summary>
        static TTypeNameProperty() {
            RuntimeHelpers.RunClassConstructor(typeof(TypeNamePropertyEditor).TypeHandle);
        }
        public TTypeNameProperty([global::System.Runtime.InteropServices.In()] Elrevia.Vcl.Design.IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount) {
        }
    }
}
