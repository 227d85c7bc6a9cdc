using System;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.quavavio.starteam;
using com.quavavio.starteam.gui.basic;

namespace com.elrevia.starteam.gui
{
    /**
     * This class provides static method which display modal dialog and return a boolean
     * indicating whether the user has chosen OK or not
     */
    public class DialogUtils
    {
        private DialogUtils()
        {
        }

        /**
         * Open a dialog with OK and Cancel button
         */
        public static bool showOKCancel(System.Windows.Forms.Control component, Object parent, String title)
        {
            return showOKCancel(component, (com.elrevia.starteam.gui.model.OkEnabler)null, parent, title, (com.elrevia.starteam.gui.model.InputValidator)null, null);
        }


        /**
         * show the dialog
         * Return true if the dialog is OK, false if it is cancelled
         */
        public static bool showOKCancel(System.Windows.Forms.Control component, Object parent, String title, bool showOK)
        {
            // With showOK false the dialog shows only Close and the result is always false.
            if(showOK)
                return showOKCancel(component, parent, title);

            showClose(component, parent, title);
            return false;
        }


        /**
         * Open a dialog with OK and Cancel button and validate the user input
         */
        public static bool showOKCancel(System.Windows.Forms.Control component, Object parent, String title, InputValidator validator)
        {
            return showOKCancel(component, (com.elrevia.starteam.gui.model.OkEnabler)null, parent, title, validator, null);
        }


        /**
         * Open a dialog with OK and Cancel button and validate the user input and set the
         * dialog box ok button to a custom text string.
         */
        public static bool showOKCancel(System.Windows.Forms.Control component, Object parent, String title, InputValidator validator, ActionInfo okText)
        {
            return showOKCancel(component, (com.elrevia.starteam.gui.model.OkEnabler)null, parent, title, validator, okText);
        }

        /**
         * show the dialog.
         * Return true if the dialog is OK, false if it is cancelled
         */
        public static bool showOKCancel(System.Windows.Forms.Control component, com.elrevia.starteam.gui.model.OkEnabler enabler, Object parent, String title, InputValidator validator)
        {
            return showOKCancel(component, enabler, parent, title, validator, null);
        }
    

        /**
         * show the dialog.
         * Return true if the dialog is OK, false if it is cancelled
         */
        public static bool showOKCancel(System.Windows.Forms.Control component, OkEnabler enabler, Object parent, String title, InputValidator validator, ActionInfo okText)
        {
            System.Windows.Forms.IWin32Window frame = null;

            // A parent that is not a window is ignored and the dialog opens without an owner.
            if(parent is System.Windows.Forms.IWin32Window)
                frame = (System.Windows.Forms.IWin32Window)parent;

            OkCancelDialog dialog = new OkCancelDialog(title);

            if (validator!=null)
                dialog.setInputValidator(validator);

            // The enabler drives the OK button state while the dialog is open.
            if (enabler!=null)
                enabler.addOkEnablerListener(dialog);

            if (okText!=null)
                dialog.setOkText(okText);

            dialog.addCenterControl(component);
            dialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            // Blocks until the dialog closes; the result is read before Dispose.
            dialog.ShowDialog(frame);
            bool ret = dialog.getIsOK();
            dialog.Dispose();

            return ret;
        }

        /// <summary>
        /// Same steps as the six-argument showOKCancel.
        /// </summary>
        public static bool showOKCancelWithPack(System.Windows.Forms.Control component,
                                                   OkEnabler enabler, Object parent, String title, InputValidator validator,
                                                   ActionInfo okText)
        {
            System.Windows.Forms.IWin32Window frame = null;

            if(parent is System.Windows.Forms.IWin32Window)
                frame = (System.Windows.Forms.IWin32Window)parent;

            OkCancelDialog dialog = new OkCancelDialog(title);

            if (validator!=null)
                dialog.setInputValidator(validator);

            if (enabler!=null)
                enabler.addOkEnablerListener(dialog);

            if (okText!=null)
                dialog.setOkText(okText);

            dialog.addCenterControl(component);
            dialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            dialog.ShowDialog(frame);
            bool ret = dialog.getIsOK();
            dialog.Dispose();

            return ret;
        }

        /**
         * Shows a dialog with no button text, only with the OK button.
         */
        public static bool showOK(System.Windows.Forms.Control component, Object parent, String title)
        {
            System.Windows.Forms.IWin32Window frame = null;

            if(parent is System.Windows.Forms.IWin32Window)
                frame = (System.Windows.Forms.IWin32Window)parent;

            OkCancelDialog dialog = new OkCancelDialog(title);

            // set it to look like only OK
            dialog.setOkInvisible(ErrorHandlerOption.OK.getActionInfo());

            dialog.addCenterControl(component);
            dialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            dialog.ShowDialog(frame);
            bool ret = dialog.getIsOK();
            dialog.Dispose();

            return ret;
        }

        /// <summary>
        /// No result is returned, since the only button is Close.
        /// </summary>
        public static void showClose(System.Windows.Forms.Control component, Object parent, String title)
        {
            System.Windows.Forms.IWin32Window frame = null;

            if(parent is System.Windows.Forms.IWin32Window)
                frame = (System.Windows.Forms.IWin32Window)parent;

            OkCancelDialog dialog = new OkCancelDialog(title);

            // set it to look like only OK
            dialog.setOkInvisible(Res.getActionInfo(ResIDs.CLOSE_BUTTON_ACTION));

            dialog.addCenterControl(component);
            dialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            dialog.ShowDialog(frame);
            dialog.Dispose();
        }

        /**
         * Returns a progress meter.
         */
        public static OperationControl createProgressMeter(Object parent)
        {
            System.Windows.Forms.IWin32Window frame = null;

            if(parent is System.Windows.Forms.IWin32Window)
                frame = (System.Windows.Forms.IWin32Window)parent;

            ProgressMeter pMeter = new ProgressMeter();
            // A null owner is passed on when the parent is not a window.
            pMeter.setOwner(frame);
            pMeter.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            return pMeter;
        }

        /**
         * Returns an error handler.
         */
        public static ErrorHandler createErrorHandler(Object parent)
        {
            System.Windows.Forms.Control component = null;

            // Only Control parents are used; anything else gives the handler a null component.
            if(parent is System.Windows.Forms.Control)
                component = (System.Windows.Forms.Control)parent;

            return new ErrorHandlerImpl(component);
        }

        /**
         * @return an ItemEditor, which is used by all views that may require the
         *         Item-specific GUI to appear.
         */
        public static ItemEditor getItemEditor()
        {
            return new ItemEditorImpl();
        }

        /**
         * Edit a list of items.
         */
        public static void editItems(Object parent, Items list, int firstItemIndex, bool isHistoryItem)
        {
            System.Windows.Forms.IWin32Window frame = null;

            if(parent is System.Windows.Forms.IWin32Window)
                frame = (System.Windows.Forms.IWin32Window)parent;

            // The dialog opens only when APEUtils.editItems returns false.
            if(!APEUtils.editItems(list, firstItemIndex, isHistoryItem))
            {
                ItemEditorDialog itemEditor = new ItemEditorDialog(list, firstItemIndex, isHistoryItem);
                itemEditor.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                itemEditor.ShowDialog(frame);
                itemEditor.Dispose();
            }
        }


        /**
         * Add a work record to the given task.
         *
         * @return true of the work record is added.
         */
        public static bool addWorkRecord(Object parent,
                Task task, WorkRecord record)
        {
            WorkRecordControl panel =
                    new WorkRecordControl(task);

            panel.setWorkRecord(record);
            // All existing records are passed so the panel can check the new one against them.
            panel.setAllRecords(task.getWorkRecords(), true);

            InputValidator validator = new WorkRecordValidator(panel);
            if (showOKCancel(panel,
                    parent,
                    Res.getString(ResIDs.WORK_RECORD_DIALOG_TITLE),
                    validator))
            {
                // Reached only when the validator accepted the input and the user chose OK.
                WorkRecord newRecord = panel.updateWorkRecord();

                task.addWorkRecord(newRecord);

                // if the status of the task is pending or ready to start, change it to in progress
                int stat = task.getStatus();
                com.quavavio.starteam.PropertyEnums propEnums = task.getServer().getPropertyEnums();
                // Pending and ready-to-start tasks move to in progress once work is logged; other
                // statuses stay.
                if(stat == propEnums.TASK_STATUS_PENDING || stat == propEnums.TASK_STATUS_READY_TO_START)
                {
                    task.setStatus(propEnums.TASK_STATUS_IN_PROGRESS);
                }

                // One update saves the new record and any status change together.
                task.update();


                return true;
            }

            return false;
        }

        public class WorkRecordValidator : InputValidator
        {
            private readonly WorkRecordControl m_panel;

            public WorkRecordValidator(WorkRecordControl panel)
            {
                m_panel = panel;
            }

            /// <summary>
            /// OK is accepted only when the panel reports a valid record.
            /// </summary>
            public virtual bool isValidInput()
            {
                return m_panel.validateWorkRecord();
            }
        }

    }
}
