using System;
using System.IO;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui.model.action
{
    /// <summary>
    /// Collects parameters for an "Add" operation.
    /// </summary>
    public interface AddFileContext
    {
        /// <summary>
        /// Description text recorded with newly added files.
        /// </summary>
        string getDescription();
        string getReason();
        /// <summary>
        /// The lock state requested for the files once they are added.
        /// </summary>
        int getLockStatus();
        bool getDeleteWorkingFiles();
        
        /// <summary>
            /// retrieve the label to be applied during the check-in operation, may be
            /// null
        /// </summary>
        com.quavavio.starteam.Label getRevisionLabel();
        /// <summary>
        /// Whether line endings are converted when the file content is sent.
        /// </summary>
        bool getConvertEOL();
        bool getUpdateStatus();
        /// 
        ///*
        ///       * This is the last non-null Item that was encountered in a multiple selection. If no non-null Item
        ///       * was encountered prior to exiting the selection, processItem is null.
        ///       * 
        ///       * @return sets the item to be processed.
        ///       
        com.quavavio.starteam.Item getProcessItem();
        /// <summary>
        /// Whether the added files are linked to the process item returned above.
        /// </summary>
        bool getLinkProcessItem();
        bool getMarkProcessItemFixed();
        bool getMarkUnlockedFilesReadOnly();
        
        /// <summary>
            /// our current typecast to use when processing the file(s)
        /// </summary>
        string getFileEncoding();
    }
    /// <summary>
    /// Collects check-in information for a given file. The gather() method is designed to be used with the ViewActionDispatcher gatherCheckIn
    /// argument.
    /// 
    /// @see ViewActionDispatcher
    /// </summary>
    public interface CheckinContext
    {
        string getReason();
        int getLockStatus();
        /// <summary>
        /// Whether the check-in goes ahead even when the normal status checks would stop it.
        /// </summary>
        bool getForceCheckin();
        bool getDeleteWorkingFiles();
        /// 
        ///*
        ///       * This is the last non-null Item that was encountered in a multiple
        ///       * selection. If no non-null Item was encountered prior to exiting the selection,
        ///       * the item is null.
        ///       * 
        ///       * @return sets the item to be processed.
        ///       
        com.quavavio.starteam.Item getProcessItem();
        /// <summary>
            /// retrieve the label to be applied during the check-in operation, may be
            /// null
        /// </summary>
        com.quavavio.starteam.Label getRevisionLabel();
        /// <summary>
        /// Whether a revision label that is already attached to another revision is moved to this
        /// one.
        /// </summary>
        bool getMoveLabelIfAssigned();
        bool getConvertEOL();
        bool getUpdateStatus();
        /// <summary>
        /// Change requests to be marked as fixed by this check-in.
        /// </summary>
        com.quavavio.starteam.ChangeRequest[] getMarkAsFixed();
        bool getLinkProcessItem();
        bool getMarkProcessItemFixed();
        bool getMarkUnlockedFilesReadOnly();
        
        /// <summary>
            /// our current typecast to use when processing the file(s)
        /// </summary>
        string getFileEncoding();
    }
    /// <summary>
    /// Collects parameters for a checkout operation.
    /// </summary>
    public interface CheckoutContext
    {
        /// <summary>
        /// Whether files are checked out even when the working copy would otherwise block it.
        /// </summary>
        bool isForceCheckout();
        com.quavavio.starteam.ViewConfiguration getViewConfiguration();
        int getLockStatus();
        /// <summary>
        /// A folder used in place of the default working folder.
        /// </summary>
        java.io.File getAlternateLocation();
        bool getUpdateStatus();
        /// <summary>
        /// Whether checked-out files are stamped with the current time instead of their stored
        /// time.
        /// </summary>
        bool getTimeStampNow();
        bool getMarkUnlockedFilesReadOnly();
        /// <summary>
        /// The end-of-line sequence written into checked-out files.
        /// </summary>
        string getEOL();
        /// 
        ///*
        ///       * Retrieve the encoding that should be used when a file is saved after
        ///       * merging.
        ///       * 
        ///       * @return the name of the encoding used for merged files (e.g. "UTF-8")
        ///       
        string getDefaultMergeEncoding();
        /// 
        ///*
        ///       * Indicates whether the merge encoding should be determined
        ///       * interactively by the user (rather than relying on the default
        ///       * encoding).
        ///       * 
        ///       * @return <code>true</code> if the encoding should be selected
        ///       * interactively by the user
        ///       
        bool getPromptForMergeEncoding();
        /// <summary>
            /// our current typecast to use when processing the file(s)
        /// </summary>
        string getFileEncoding();
        /// 
        ///*
        ///       * Indicates whether the user wants to display the check-out statistics
        ///       * after a check-out operation has been completed.
        ///       * 
        ///       * @return <code>true</code> if check-out statistics should be
        ///       * displayed after a check-out; <code>false</code> otherwise.
        ///       
        bool showStatistics();
    }
    /// <summary>
    /// A context that can be used with the
    /// <seealso> ItemsOperation ItemsOperation </seealso>
    /// operations to collect
    /// information about exporting of files and folders.
    /// </summary>
    public interface ExportContext
    {
        com.quavavio.starteam.Items getSelectedItems();
        string getOutputPath();
        /// 
        ///*
        ///       * Indicates which fields to be exported.
        ///       * 
        ///       * @returns fields to be exported.
        ///       
        com.quavavio.starteam.Property[] getFields();
        /// <summary>
        /// Whether field values are written out along with the items.
        /// </summary>
        bool exportFields();
        /// <summary>
        /// Whether carriage returns inside exported values are replaced so each record stays on one
        /// line.
        /// </summary>
        bool replaceCarriageReturns();
        string getQuoteString();
        string getDelimiter();
        string getEncoding();
    }
    /// <summary>
    /// Represents an operation that acts on a Set of com.quavavio.starteam.Item. For example, check or a delete.
    /// </summary>
    public interface ItemsOperation
    {
        
        /// <summary>
        /// returns this ItemOperation's unique identifier.
        /// </summary>
        string getID();
    }
    /// <summary>
    /// Listens for the beginning and ending of an item operation.
    /// </summary>
    public interface ItemsOperationListener
    {
        
        /// <summary>
            /// Called before the operation starts acting on any items in an
            /// ItemTypeOperation. This method is only called for
            /// ItemTypeOperations.
        /// </summary>
        /// <param name="ev">Contains information about the operation that is being acted
        /// on as well as the items that the operations is to act on</param>
        void preHook(PreItemsOpEvent ev);
        /// <summary>
            /// Called after the operation is complete. This method is called for
            /// all ItemsOperations.
        /// </summary>
        void postHook(PostItemsOpEvent ev);
        /// <summary>
            /// Called before the operation starts acting on the sub items for
            /// each item selected in ViewTreeExplorer. This method is only
            /// called for ItemTypeOperations. {@see #preHook(PreItemsOpEvent)}
        /// </summary>
        /// <param name="ev">Contains information about the operation that is being acted
        /// on as well as the items that the operations is to act on</param>
        void preSubHook(PreItemsOpEvent ev);
        /// <summary>
            /// Called after the operation is complete for the sub items for each
            /// item selected in the ViewTreeExplorer. This method is only called
            /// for ItemTypeOperations. {@see #postHook(PostItemsOpEvent)}
        /// </summary>
        void postSubHook(PostItemsOpEvent ev);
    }
    /// <summary>
    /// This interface may be used by certain developers to provide customization of the Menus of the Gui.
    /// </summary>
    public interface MenuBuilder
    {
        /// <summary>
        /// Calls to startSubMenu and endSubMenu come in nested pairs. Items added in between belong
        /// to the open submenu.
        /// </summary>
        void startSubMenu(ActionInfo info);
        void addSeparator();
        void addMenuItem(ActionInfo name, Operation op);
        void addCheckMenuItem(ActionInfo name, ToggleOperation op);
        void endSubMenu();
    }
    /// <summary>
    /// Drives the progress, cancellation and reporting of a running operation.
    /// </summary>
    public interface OperationControl
    {
        bool isCanceled();
        /// <summary>
        /// Starts the runner with a caption and the expected total count of steps. next is then
        /// called once for each step.
        /// </summary>
        void start(string caption, int total, java.lang.Runnable runner);
        void next(string name);
        void reportNotDone(string message);
        void done();
        /// <summary>
        /// Marks the operation as stopped at the user's request; isCanceled reports this
        /// afterwards.
        /// </summary>
        void userCancled();
        bool isVisible();
        void waitForVisible();
        void warn(string typeKey, string subject, string description);
        ErrorHandler getErrorHandler();
        void setSubTitle(string subtitle);
    }
    /// <summary>
    /// Supplies the reason text recorded with an operation on a single file.
    /// </summary>
    public interface ReasonContext
    {
        
        /// <summary>
        /// Get the reason, if needed, otherwise return null. If description is true actually open the reason dialog, else just get the stored reason.
        /// </summary>
        string getReason(com.quavavio.starteam.File file, bool description);
    }
    /// <summary>
    /// Provides information for reports such as currently selected items, configuration
    /// and where to save the resulting report.
    /// </summary>
    public interface ReportsContext
    {
        com.quavavio.starteam.Items getSelectedItems();
        com.quavavio.starteam.Items getAllItems();
        /// <summary>
        /// The grouping applied to the report rows, in the order given.
        /// </summary>
        GroupNode[] getGrouping();
        string getReportTitle();
        string getTemplateName();
        /// 
        ///*
        ///       * Path to where the report file should be saved.
        ///       * 
        ///       * @return path to where the report file should be saved.
        ///       
        string getOutputPath();
        com.quavavio.starteam.Type getType();
        com.quavavio.starteam.Filter getCurrentFilter();
    }
}

namespace com.elrevia.starteam.gui.model.customlayout
{
    /// <summary>
    /// Describes the behavior hints for rendering dynamic information about properties and values.
    /// Instances should be created through a BehaviorRulebaseFactory service.
    /// </summary>
    public interface BehaviorRulebase
    {
        /// 
        ///*
        ///       * Gets the instructions for initializing the edit control.
        ///       
        BehaviorInstruction[] getInitObjectInstructions();
        /// 
        ///*
        ///       * Sets the instructions for initializing the edit control.
        ///       
        void setInitObjectInstructions(BehaviorInstruction[] instructions);
        /// 
        ///*
        ///       * Gets instructions describing how the edit control should be affected 
        ///       * when the value changes between from/to.
        ///       
        BehaviorInstruction[] getPropValueChangeInstructions(string propertyName, object valueFrom, object valueTo);
        /// 
        ///*
        ///       * Sets instructions describing how the edit control should be affected 
        ///       * when the value changes between from/to.
        ///       
        void setPropValueChangeInstructions(string propertyName, object valueFrom, object valueTo, BehaviorInstruction[] instructions);
    }
}

namespace com.elrevia.starteam.gui.util
{
    /// <summary>
    /// Sends state downstream
    /// </summary>
    public interface StateTransmitter
    {
        
        /// <summary>
            /// Enable all children of this renderer
        /// </summary>
        void setChildrenEnabled(bool enable);
    }
}

namespace com.elrevia.starteam.gui.view
{
    /// <summary>
    /// Provides all of the necessary information for views to function. Implementations of this interface should handle specifics for the ItemModel set or the ViewNode set. Specifically, the ItemView classes which are provided assume a Set of ItemModels, while the ViewView classes assume a Set of ViewNodes.
    /// </summary>
    public interface TreeNodeView
    {
        
        /// <summary>
            /// Returns the text that should be displayed for this node.
        /// </summary>
        /// <param name="userObject"> a ViewNode in the Tree</param>
        /// <returns> the text that should be displayed for this node.</returns>
        string getText(object userObject);
        /// 
        ///*
        ///       * Returns true if the node is to be displayed with 
        ///       * a BOLD font.
        ///       * 
        ///       * @param userObject a ViewNode in the Tree 
        ///       * @return true if the node should be rendered bold
        ///       
        bool isBold(object userObject);
        /// <summary>
            /// Return the Type of the userObject
        /// </summary>
        object getNodeType(object userObject);
    }
}

namespace com.quavavio.starteam.gui.basic
{
    /// <summary>
    /// The contract that editors of a single item implement. apply commits the edits and reset
    /// discards them.
    /// </summary>
    public interface ItemEditor
    {
        Item getItem();
        void setItem(Item item);
        Control getComponent();
        bool apply();
        void reset();
        bool isDirty();
        void addPropertyChangeListener(java.beans.PropertyChangeListener listener);
        void addPropertyChangeListener(string propertyName, java.beans.PropertyChangeListener listener);
        void removePropertyChangeListener(java.beans.PropertyChangeListener listener);
        void removePropertyChangeListener(string propertyName, java.beans.PropertyChangeListener listener);
        /// <summary>
        /// While read-only is set, the editor shows the item without accepting changes.
        /// </summary>
        void setReadOnly(bool @readonly);
        bool isReadOnly();
        /// <summary>
        /// The handler the editor reports its errors to.
        /// </summary>
        void setErrorHandler(com.elrevia.starteam.gui.model.ErrorHandler handler);
    }
}

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Provides the basic behaviors needed by type specific implementors.
    /// </summary>
    public abstract partial class AbstractItemEditor : System.Windows.Forms.UserControl, com.elrevia.starteam.gui.model.ItemModelListener
    {
        /// <summary>
        /// Passes property changes made through workflow controls on to the item model.
        /// </summary>
        public class WorkAction : com.elrevia.starteam.gui.model.ItemModelListener
        {
            private AbstractItemEditor editor;
            
            public WorkAction(AbstractItemEditor editor)
            {
                this.editor = editor;
            }
            
            public virtual void propertyChanged(com.quavavio.starteam.Property prop, object value)
            {
                // Changes made through workflow controls go into the model rather than into the
                // controls. The model then notifies the editor, which refreshes the controls bound
                // to that property.
                this.editor.m_itemModel.setPropertyValue(prop, value);
            }
            
            /// <summary>
            /// Workflow listeners ignore value limits and enable changes; only the editor itself
            /// applies those to controls.
            /// </summary>
            public virtual void limitValues(com.quavavio.starteam.Property prop, object[] values)
            {
            }
            
            public virtual void enableProperty(com.quavavio.starteam.Property prop, bool enable)
            {
            }
        }
        
        public AbstractItemEditor()
        {
            // m_customList holds every CustomControl on the form. Each loop below casts its
            // elements to CustomControl, so nothing else may be stored in it.
            this.m_customList = new java.util.Vector();
            this.components = null;
            // A fresh layout engine, error handler and model are created for each editor instance,
            // so editors never share item state.
            this.engine = new FormLayoutEngine();
            this.m_handler = new ErrorHandlerImpl(this);
            this.m_itemModel = new com.elrevia.starteam.gui.model.ItemModel();
            // The editor registers as a listener on its own model. Every model property change,
            // value limit and enable toggle is routed back into propertyChanged, limitValues and
            // enableProperty below.
            this.m_itemModel.addItemModelListener((com.elrevia.starteam.gui.model.ItemModelListener) this);
            // Double buffering, together with AllPaintingInWmPaint and UserPaint, keeps the form
            // from flickering when many bound controls repaint at once.
            this.SetStyle(ControlStyles.DoubleBuffer,true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
            this.SetStyle(ControlStyles.UserPaint,true);
        }
        
        public virtual com.elrevia.starteam.gui.model.ItemModel getItemModel()
        {
            return this.m_itemModel;
        }
        
        public virtual com.quavavio.starteam.Item getItem()
        {
            return this.m_itemModel.getItem();
        }
        
        public virtual void setInitialControlValues()
        {
            // Each custom control is filled from the model's current item. The true argument is
            // passed for every control during this initial fill.
            for (int i = 0; i < this.m_customList.size(); i++)
            {
                CustomControl cc = (CustomControl) this.m_customList.elementAt(i);
                cc.setControlValue(this.m_itemModel.getItem(), true);
            }
        }
        
        /// <summary>
        /// The same WorkAction is attached to every custom control. Workflow edits from any control
        /// therefore flow into this editor's single item model.
        /// </summary>
        public virtual void setWorkflowListeners(AbstractItemEditor.WorkAction action)
        {
            for (int i = 0; i < this.m_customList.size(); i++)
            {
                CustomControl cc = (CustomControl) this.m_customList.elementAt(i);
                cc.addWorkflowListener(action);
            }
        }
        
        private void refreshUsers(com.quavavio.starteam.Item item)
        {
            item.getServer().refreshUsers();
        }
        
        public virtual bool isDirty()
        {
            return this.m_itemModel.isItemDirty();
        }
        
        public virtual void setReadOnly(bool value)
        {
            this.m_itemModel.setReadOnly(value);
        }
        
        public virtual bool isReadOnly()
        {
            return this.m_itemModel.isReadOnly();
        }
        
        public virtual bool apply()
        {
            // updateItem reports failures through this editor's error handler. Its result decides
            // whether the editor is rebound below.
            bool b = this.m_itemModel.updateItem(this.m_handler);
            // Only after a successful update is the item passed back through setItem so the editor
            // rebinds to its current state. On failure, the form keeps the user's unsaved values.
            if (b == true)
                this.setItem(this.m_itemModel.getItem());
            return b;
        }
        
        public virtual void reset()
        {
            // Only the model is reset here. Controls change to match it through the
            // propertyChanged callbacks this editor receives as a model listener.
            this.m_itemModel.resetItem();
        }
        
        public virtual void propertyChanged(com.quavavio.starteam.Property prop, object value)
        {
            for (int i = 0; i < this.m_customList.size(); i++)
            {
                CustomControl cc = (CustomControl) this.m_customList.elementAt(i);
                // Non-property controls carry no property attribute to compare, so they are
                // filtered out before the name is compared.
                if (cc.isPropertyControl() && cc.getPropertyAtt().Equals(prop.getName()))
                {
                    // Static controls display a value without editing it, so the new value is also
                    // written straight into the item. That way the item they read from already
                    // holds it when updateControlValue runs.
                    if (cc is CustomStaticControl)
                        this.m_itemModel.getItem().put(prop.getName(), value);
                    // Every control bound to this property name is updated, not only the first, so
                    // duplicate bindings of one property stay in step.
                    cc.updateControlValue(this.m_itemModel.getItem(), value);
                }
            }
        }
        
        public virtual void limitValues(com.quavavio.starteam.Property prop, object[] values)
        {
            for (int i = 0; i < this.m_customList.size(); i++)
            {
                CustomControl cc = (CustomControl) this.m_customList.elementAt(i);
                if (cc.isPropertyControl() && cc.getPropertyAtt().Equals(prop.getName()))
                {
                    // Only combo box and list controls can restrict their choices. Other control
                    // types bound to the same property keep their full range.
                    if (cc is CustomComboBoxControl)
                        ((CustomComboBoxControl) cc).limitValues(values);
                    else if (cc is CustomListControl)
                        ((CustomListControl) cc).limitValues(values);
                }
            }
        }
        
        public virtual void enableProperty(com.quavavio.starteam.Property prop, bool enable)
        {
            bool flipper = true;
            for (int i = 0; i < this.m_customList.size(); i++)
            {
                CustomControl cc = (CustomControl) this.m_customList.elementAt(i);
                if (cc.isPropertyControl() && cc.getPropertyAtt().Equals(prop.getName()))
                    cc.setDisabledAtt(enable ^ flipper);
            }
        }
        
        /// <summary>
        /// Lays out a control respecting a given constraint set. This method is a hack to get a control onto the form when a layout is available.
        /// </summary>
        virtual protected internal void layoutControl(Control control, System.String constraints)
        {
            FormLayoutEngine fl = new FormLayoutEngine();
            fl.setConstraints(constraints);
            fl.SetEnabled(control, true);
        }
        
        public virtual void setErrorHandler(com.elrevia.starteam.gui.model.ErrorHandler handle)
        {
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// <param name="disposing" /> true if all managed resources should be disposed; otherwise, false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is set to null in the constructor and may still be null here, so it
                // is checked before disposal.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // The base control must still be disposed whether or not disposing is true, so it can
            // release its window handle.
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Disposes of all child controls and removes them from this editor.
        /// </summary>
        private void  wipeOutControls()
        {
            // The count is taken once before the loop and does not change with later removals.
            System.Windows.Forms.Control.ControlCollection coll = this.Controls;
            int count = coll.Count;
            // Iterate from the last index down, because disposing a child control removes it from
            // this collection. A forward loop would skip every second control as the later ones
            // shift down.
            for (int cntr = count - 1; cntr >= 0; cntr--)
            {
                Control temp = coll[cntr];
                temp.Dispose();
            }
            //remove all the controls just to be safe
            this.Controls.Clear();
        }
    }
}
