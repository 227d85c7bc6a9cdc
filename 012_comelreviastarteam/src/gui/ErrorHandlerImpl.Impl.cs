namespace com.elrevia.starteam.gui {
    public partial class ErrorHandlerImpl {
        /// <summary>
        /// Shows the message with the innermost cause of the error under it, and a button that
        /// opens the bug report for it.
        /// </summary>
        private com.elrevia.starteam.gui.model.ErrorHandlerOption handleErrorImpl(string title, string extraMessage, object originalError, object source, com.elrevia.starteam.gui.model.ErrorHandlerOption[] options, int defaultSelectionIndex, int closeOperationIndex, int type) {
            m_exception = originalError;
            // A null message counts as empty so the cause can be joined to it.
            string text = (object)extraMessage == null ? EMPTY_STRING : extraMessage;
            string cause = null;
            if (originalError is java.lang.Throwable) cause = this.getUnderlyingError((java.lang.Throwable)originalError).getMessage();
            else if (originalError is System.Exception) cause = this.getUnderlyingError((System.Exception)originalError).Message;
            // The cause stands alone when there is no message, else it goes on the line below:
            // "Save failed", LF, "Disk full".
            if ((object)cause != null) text = text.Length == 0 ? cause : text + LF + cause;
            System.Windows.Forms.UserControl control = new System.Windows.Forms.UserControl();
            TextArea area = new TextArea();
            area.Name = "area";
            area.Text = text;
            System.Windows.Forms.Button report = new System.Windows.Forms.Button();
            report.Name = "report";
            report.Text = Res.getActionInfo(ResIDs.ERROR_HANDLER_REPORT_BUG_BUTTON_ACTION).getText();
            report.AutoSize = true;
            report.Click += new System.EventHandler(this.reportClick);
            control.Controls.Add(area);
            control.Controls.Add(report);
            control.Size = new System.Drawing.Size(350, 120);
            // The text area fills the space above the button with a 6-pixel gap; the button sits
            // in the bottom right corner.
            FormLayoutEngine.layoutControl(control, "area.left=form.left,area.top=form.top,area.right=form.right,area.bottom=report.top-6,report.right=form.right,report.bottom=form.bottom");
            return this.handleMessage(title, control, options, defaultSelectionIndex, closeOperationIndex, type);
        }
    }
}
