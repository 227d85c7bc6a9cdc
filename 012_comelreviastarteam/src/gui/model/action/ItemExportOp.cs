/*
 * Exports a container's items through an ExportComponent dialog. doBulkOperation sets the
 * component up from the container's filter when there is one, and otherwise from its item type. It
 * gives the component both the full and the selected item lists and shows it with an
 * ExportValidator, which runs ExportModel.doExport when the dialog input is validated.
 * performAction handles only ItemContainer contexts and passes them on to performItemsAction.
 */
namespace com.elrevia.starteam.gui.model.action {

    using System;
    using System.Windows.Forms;

    public class ItemExportOp : BulkItemsOperation {
    
        public override string getID() {
            return "starteam.item.export";
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.quavavio.starteam.Items getValidItems(com.quavavio.starteam.Items list, ItemCollection skipped) {
            // Every item is valid; the dialog itself is given the container's lists.
            return list;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isEnabled(com.quavavio.starteam.Items list) {
            // Always enabled, even with no selection.
            return true;
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool doBulkOperation(ItemContainer container, com.quavavio.starteam.Items validItems, ErrorHandler h) {
            com.quavavio.starteam.Type itemType = container.getItemType();
            com.quavavio.starteam.Server server = itemType.getServer();
            com.quavavio.starteam.Filter filter = null;
        
            // The filter is used only when the container implements IFilteredItems and returns a
            // non-null filter.
            if (container is com.elrevia.starteam.gui.model.IFilteredItems)
                filter = ((com.elrevia.starteam.gui.model.IFilteredItems) container).getFilter();
        
            ExportComponent component = new ExportComponent();
            if (filter != null)
                component.initFromFilter(filter);
            else
                component.initFromType(itemType);
        
            // The component gets the container's full and selected lists, whatever validItems
            // holds.
            component.setAllItems(container.getAllItems());
            component.setSelectedItems(container.getSelectedItems());
        
            // These are the component and handler that the validator keeps and uses when the
            // export runs.
            ExportComponent finalComponent = component;
            ErrorHandler finalErrorHandler = h;
            InputValidator validator = new ItemExportOp.ExportValidator(finalComponent, finalErrorHandler);
        
            // The dialog's outcome is returned; the export itself happens inside the validator.
            return DialogUtils.showOKCancel(component, container, component.getDialogTitle(), validator);
        }
    
        public override void performAction(object context, ErrorHandler h) {
            // Contexts that are not ItemContainers are ignored without an error.
            if (context is ItemContainer) {
                ItemContainer container = (ItemContainer) context;
                this.performItemsAction(container, h);
            }
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection) {
            return new com.quavavio.starteam.Items[] { selection };
        }
    
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/starteam/gui/model/InputValidator;")]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class ExportValidator : InputValidator {
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly ExportComponent m_component;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly ErrorHandler m_errorHandler;
    
            /// <summary>
            /// The export runs here, during validation, and its boolean result is the validation
            /// result. An IOException goes to the stored handler as an ERROR and counts as invalid
            /// input.
            /// </summary>
            public virtual bool isValidInput() {
                try {
                    return ExportModel.doExport(m_component, m_errorHandler);
                } catch (java.io.IOException e) {
                    m_errorHandler.handleError(null, null, e, null, null, 0, 0, ErrorHandler.ERROR);
                    return false;
                }
            }
    
            public ExportValidator(ExportComponent component, ErrorHandler errorHandler) {
                m_component = component;
                m_errorHandler = errorHandler;
            }
    
            [com.ms.vjsharp.cor.JavaFlags(4227076)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
    
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override System.String ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
