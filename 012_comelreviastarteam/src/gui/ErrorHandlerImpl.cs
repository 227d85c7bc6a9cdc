/*
 * Shows error and message dialogs owned by one window and turns the stored exception into a
 * plain-text bug report. The handleError overloads forward to handleErrorImpl. handleMessage wraps
 * the message in a control, shows it in a MessageComponent and counts the call. showBugReport
 * builds the report into m_text and shows it with a save button wired to saveClick, which writes
 * that same m_text through saveToFile. The report therefore exists before it can be saved.
 * getUnderlyingError unwraps nested SDK or .NET exceptions to their innermost cause.
 */
namespace com.elrevia.starteam.gui {
    public partial class ErrorHandlerImpl : com.elrevia.starteam.gui.model.ErrorHandler {
        private const string EMPTY_STRING = "";
        private const string LF = "\n";
        private const string SPACE = " ";
        private const string LOG_TXT_FILE = "log.txt";
        /// <summary>
        /// Owner window passed to every MessageComponent this instance shows; it may be null, as
        /// when saveToFile creates a handler for its own error.
        /// </summary>
        private System.Windows.Forms.IWin32Window m_control;
        /// <summary>
        /// Running count of messages shown; handleMessage increments it before displaying anything.
        /// </summary>
        private int m_errorCount;
        /// <summary>
        /// Exception described by createBugReport; a java.lang.Throwable and a System.Exception
        /// each get their own section, and any other value, including null, adds only the header
        /// and system properties.
        /// </summary>
        private object m_exception;
        /// <summary>
        /// Text of the last bug report built by showBugReport, kept so saveClick can write exactly
        /// what the user saw.
        /// </summary>
        private string m_text;
        /// <summary>
        /// Starts with a zero count and no stored exception or report; the control becomes the
        /// owner of later dialogs.
        /// </summary>
        public ErrorHandlerImpl(System.Windows.Forms.IWin32Window control) {
            m_errorCount = 0;
            m_exception = null;
            m_text = null;
            m_control = control;
        }
        /// <summary>
        /// Both overloads differ only in the exception family they accept and hand every argument
        /// unchanged to handleErrorImpl.
        /// </summary>
        public virtual com.elrevia.starteam.gui.model.ErrorHandlerOption handleError(string title, string extraMessage, System.Exception originalError, object source, com.elrevia.starteam.gui.model.ErrorHandlerOption[] options, int defaultSelectionIndex, int closeOperationIndex, int type) {
            return this.handleErrorImpl(title, extraMessage, originalError, source, options, defaultSelectionIndex, closeOperationIndex, type);
        }
        public virtual com.elrevia.starteam.gui.model.ErrorHandlerOption handleError(string title, string extraMessage, java.lang.Throwable originalError, object source, com.elrevia.starteam.gui.model.ErrorHandlerOption[] options, int defaultSelectionIndex, int closeOperationIndex, int type) {
            return this.handleErrorImpl(title, extraMessage, originalError, source, options, defaultSelectionIndex, closeOperationIndex, type);
        }
        /// <summary>
        /// Shows the message modally and returns the option the user picked; options, default index
        /// and close index go straight to MessageComponent.show.
        /// </summary>
        public virtual com.elrevia.starteam.gui.model.ErrorHandlerOption handleMessage(string title, object message, com.elrevia.starteam.gui.model.ErrorHandlerOption[] options, int defaultSelectionIndex, int closeOperationIndex, int type) {
            // A null title falls back to the application name, so the dialog never appears
            // untitled.
            if ((object)title == null) title = com.elrevia.starteam.gui.view.ApplicationName.getName();
            // Counted even for plain messages, so getAccumulatedErrorCount includes every call to
            // this method.
            m_errorCount++;
            // Strings go into a TextArea; a Control is embedded as it is; any other object is
            // shown through its toString text.
            if (message is string) {
                MessageComponent dlg = new MessageComponent();
                TextArea cmp = new TextArea();
                cmp.Text = (string)message;
                com.elrevia.starteam.gui.model.ErrorHandlerOption selectedOption = dlg.show(m_control, type, title, (System.Windows.Forms.Control)cmp, options, defaultSelectionIndex, closeOperationIndex);
                // The dialog is disposed once show returns, so the selected option must be read
                // before this line.
                dlg.Dispose();
                return selectedOption;
            }
            else {
                if (message is System.Windows.Forms.Control) {
                    MessageComponent dlg = new MessageComponent();
                    com.elrevia.starteam.gui.model.ErrorHandlerOption selectedOption = dlg.show(m_control, type, title, (System.Windows.Forms.Control)message, options, defaultSelectionIndex, closeOperationIndex);
                    dlg.Dispose();
                    return selectedOption;
                }
                else {
                    MessageComponent dlg = new MessageComponent();
                    TextArea cmp = new TextArea();
                    cmp.Text = com.ms.vjsharp.lang.ObjectImpl.toString(message);
                    com.elrevia.starteam.gui.model.ErrorHandlerOption selectedOption = dlg.show(m_control, type, title, (System.Windows.Forms.Control)cmp, options, defaultSelectionIndex, closeOperationIndex);
                    dlg.Dispose();
                    return selectedOption;
                }
            }
        }
        /// <summary>
        /// Returns the number of handleMessage calls made on this instance since it was built.
        /// </summary>
        public virtual int getAccumulatedErrorCount() {
            return m_errorCount;
        }
        private void reportClick(object sender, System.EventArgs e) {
            this.showBugReport(sender);
        }
        /// <summary>
        /// Captures printStackTrace output as a string; closing the PrintWriter flushes it into the
        /// StringWriter before it is read.
        /// </summary>
        private string getStackTrace(java.lang.Throwable err) {
            java.io.StringWriter sw = new java.io.StringWriter();
            java.io.PrintWriter pw = new java.io.PrintWriter(sw);
            err.printStackTrace(pw);
            pw.close();
            return sw.ToString();
        }
        /// <summary>
        /// Walks the chain through getNestedException and returns the last link. For example, an
        /// SDKRuntimeException wrapping a CommandException whose IOException has no nested
        /// exception returns that IOException. Null input returns null.
        /// </summary>
        private java.lang.Throwable getUnderlyingError(java.lang.Throwable err) {
            java.lang.Throwable cur = err;
            java.lang.Throwable nested = null;
            for (; cur != null; cur = nested) {
                nested = this.getNestedException(cur);
                if (nested == null) return cur;
            }
            return cur;
        }
        /// <summary>
        /// GetBaseException follows InnerException to the innermost exception, and returns the
        /// exception itself when it has no inner one. Null input returns null.
        /// </summary>
        private System.Exception getUnderlyingError(System.Exception err) {
            if (err != null) {
                System.Exception baseExc = err.GetBaseException();
                if (baseExc != null) return baseExc;
            }
            return err;
        }
        /// <summary>
        /// Only these two SDK exception types are unwrapped; any other Throwable ends the chain in
        /// getUnderlyingError.
        /// </summary>
        private java.lang.Throwable getNestedException(java.lang.Throwable t) {
            if (t is com.quavavio.starteam.SDKRuntimeException) return ((com.quavavio.starteam.SDKRuntimeException)t).getException();
            if (t is com.quavavio.starteam.vts.comm.CommandException) return ((com.quavavio.starteam.vts.comm.CommandException)t).getIOException();
            return null;
        }
        /// <summary>
        /// Builds the report text first, then shows it read-only in a modal dialog sized 350 by 400
        /// with a button to save it.
        /// </summary>
        private void showBugReport(object sender) {
            System.Windows.Forms.UserControl control = new System.Windows.Forms.UserControl();
            {
                System.Windows.Forms.TextBox text = new System.Windows.Forms.TextBox();
                text.Name = "text";
                text.Multiline = true;
                // Stored in m_text as well as shown, because saveClick writes m_text and not the
                // text box contents.
                m_text = this.createBugReport();
                text.Text = m_text;
                text.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                text.ReadOnly = true;
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Name = "label";
                label.Text = Res.getString(ResIDs.BUG_REPORT_WHERE_TO_SEND);
                System.Windows.Forms.Button saveButton = new System.Windows.Forms.Button();
                saveButton.Name = "saveBtn";
                saveButton.Text = Res.getActionInfo(ResIDs.SAVE_BUG_TO_FILE_ACTION).getText();
                saveButton.Click += new System.EventHandler(this.saveClick);
                control.Controls.Add(text);
                control.Controls.Add(label);
                control.Controls.Add(saveButton);
                FormLayoutEngine layout = new FormLayoutEngine();
                // The label sits top-left and the save button bottom-right, and the text box fills
                // the space between, ending 6 pixels above the button. The names used here match
                // the Name values set just above.
                layout.setConstraints("label.left=form.left,label.top=form.top,saveBtn.right=form.right,saveBtn.bottom=form.bottom,text.left=form.left,text.top=label.bottom,text.right=form.right,text.bottom=saveBtn.top-6");
                layout.SetEnabled(control, true);
                control.Name = "control";
                control.Size = new System.Drawing.Size(350, 400);
            }
            com.elrevia.starteam.gui.OkCancelDialog dlg = new com.elrevia.starteam.gui.OkCancelDialog(Res.getString(ResIDs.SUBMIT_BUG_REPORT_TITLE));
            dlg.addCenterControl(control);
            dlg.setOkInvisible(Res.getActionInfo(ResIDs.OK_BUTTON_ACTION));
            System.Windows.Forms.IWin32Window owner = null;
            // The clicked object becomes the dialog owner only when it is a window; otherwise the
            // dialog is shown without an owner.
            if (sender != null && sender is System.Windows.Forms.IWin32Window) owner = (System.Windows.Forms.IWin32Window)sender;
            dlg.ShowDialog(owner);
            dlg.Dispose();
        }
        /// <summary>
        /// Offers log.txt as the default name and writes the stored report only when the user
        /// confirms with OK.
        /// </summary>
        private void saveClick(object sender, System.EventArgs e) {
            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
            saveDialog.FileName = LOG_TXT_FILE;
            saveDialog.Filter = "*.txt|*.txt";
            System.Windows.Forms.IWin32Window owner = null;
            if (sender != null && sender is System.Windows.Forms.IWin32Window) owner = (System.Windows.Forms.IWin32Window)sender;
            System.Windows.Forms.DialogResult action = saveDialog.ShowDialog(owner);
            if (action.Equals(System.Windows.Forms.DialogResult.OK)) this.saveToFile(new java.io.File(saveDialog.FileName), m_text);
            saveDialog.Dispose();
        }
        /// <summary>
        /// Writes a header, then one exception section depending on the type of m_exception, then
        /// every system property.
        /// </summary>
        private string createBugReport() {
            java.io.StringWriter sw = new java.io.StringWriter();
            java.io.PrintWriter stream = new java.io.PrintWriter(sw);
            // The time is printed in GMT as year-month-day hours:minutes:seconds followed by a
            // literal Z, independent of the local time zone.
            java.util.TimeZone tz = new java.util.SimpleTimeZone(0, "GMT");
            java.text.SimpleDateFormat dateFormatter = new java.text.SimpleDateFormat("yyyy'-'MM'-'dd' 'HH':'mm':'ss'Z'");
            dateFormatter.setTimeZone(tz);
            stream.println("Time of report generation: " + dateFormatter.format(new java.util.Date()));
            stream.println("GUI Build: " + this.GetType().Assembly.FullName);
            stream.println("SDK Build: " + com.elrevia.starteam.gui.model.SDKDisplayNames.getSDKBuildString());
            if (m_exception is java.lang.Throwable) {
                java.lang.Throwable exc = (java.lang.Throwable)m_exception;
                // A ServerException prints its message; class, source, code and every aux key with
                // its value are added only when isLogged is false.
                if (m_exception is com.quavavio.starteam.ServerException) {
                    com.quavavio.starteam.ServerException sExc = (com.quavavio.starteam.ServerException)m_exception;
                    stream.println("Server Exception Message:");
                    stream.println("=========================");
                    stream.println(sExc.getMessage());
                    if (!sExc.isLogged()) {
                        stream.println("ClassName: " + sExc.getClassName());
                        stream.println("ErrorSource: " + sExc.getErrorSource());
                        stream.println("Error Code: " + sExc.getErrorCode());
                        System.String[] aux = sExc.getAuxKeys();
                        for (int i = 0; i < aux.Length; i++) stream.println("Aux key: " + aux[i] + " value: " + sExc.getAuxData(aux[i]));
                    }
                } else {
                    stream.println("Exception Class: " + com.ms.vjsharp.lang.ObjectImpl.getClass(exc).getName());
                    stream.println("================");
                    stream.println("");
                    stream.println("Exception Message:");
                    stream.println("==================");
                    stream.println(exc.getMessage());
                    stream.println("Localized Exception Message:");
                    stream.println("==================");
                    stream.println(exc.getLocalizedMessage());
                }
                stream.println("");
                stream.println("Stack Trace:");
                stream.println("============");
                // Prints each stack trace down the chain of SDKRuntimeException.getException; the
                // first link of any other type ends the loop.
                java.lang.Throwable nextExc = (java.lang.Throwable)m_exception;
                while (nextExc != null) {
                    nextExc.printStackTrace(stream);
                    if (nextExc is com.quavavio.starteam.SDKRuntimeException) nextExc = ((com.quavavio.starteam.SDKRuntimeException)nextExc).getException(); else nextExc = null;
                }
            }
            // .NET exceptions get class name, message and the StackTrace text, without a localized
            // message.
            if (m_exception is System.Exception) {
                System.Exception exc_0 = (System.Exception)m_exception;
                stream.println("Exception Class: " + exc_0.GetType().FullName);
                stream.println("================");
                stream.println("");
                stream.println("Exception Message:");
                stream.println("==================");
                stream.println(exc_0.Message);
                stream.println("");
                stream.println("Stack Trace:");
                stream.println("============");
                stream.println(exc_0.StackTrace);
            }
            stream.println("");
            stream.println("System Properties:");
            stream.println("==================");
            // propertyNames gives no ordering, so properties appear in enumeration order.
            java.util.Properties props = java.lang.System.getProperties();
            java.util.Enumeration sortedPropNames = props.propertyNames();
            while (sortedPropNames.hasMoreElements()) {
                System.String s = (System.String)sortedPropNames.nextElement();
                System.String property = props.getProperty(s);
                stream.print(s);
                stream.print(": ");
                // The line separator is printed as character codes so its invisible characters can
                // be read; for example "\r\n" appears as [0xd,0xa].
                if (com.ms.vjsharp.lang.StringImpl.equals(s, "line.separator")) stream.println(this.asHex(property)); else stream.println(property);
            }
            stream.close();
            return sw.ToString();
        }
        /// <summary>
        /// Copies the text line by line, so each line ends with the writer's newLine separator,
        /// including the last one; empty text gives an empty file.
        /// </summary>
        private void saveToFile(java.io.File file, string text) {
            java.io.BufferedWriter writer = null;
            try {
                writer = new java.io.BufferedWriter(new java.io.FileWriter(file));
                java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.StringReader(text));
                System.String s;
                for (s = reader.readLine(); s != null; writer.newLine(), s = reader.readLine()) ((java.io.Writer)writer).write(s);
            } catch (java.io.IOException saveE) {
                // A write failure is shown through a fresh handler with no owner window, as an
                // ERROR with default options.
                new com.elrevia.starteam.gui.ErrorHandlerImpl(null).handleError(null, null, saveE, null, null, 0, 0, com.elrevia.starteam.gui.model.ErrorHandler.ERROR);
            } finally {
                // The writer is closed even after a failure, and an error while closing is ignored
                // so it cannot hide the first one.
                if (writer != null) {
                    try {
                        writer.close();
                    } catch (java.io.IOException) {
                    }
                }
            }
        }
        /// <summary>
        /// Lists each character as hexadecimal in brackets, separated by commas; an empty string
        /// gives "[]".
        /// </summary>
        private string asHex(string arg) {
            java.lang.StringBuffer hex = new java.lang.StringBuffer();
            hex.append("[");
            for (int i = 0; i < com.ms.vjsharp.lang.StringImpl.length(arg); i++) {
                if (i != 0) hex.append(",");
                {
                    hex.append("0x");
                    hex.append(java.lang.Integer.toHexString((int)com.ms.vjsharp.lang.StringImpl.charAt(arg, i)));
                }
            }
            hex.append("]");
            return hex.ToString();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone() {
            // ObjectImpl.clone runs before the shallow copy, so the CloneNotSupportedException
            // declared in the attribute stops the copy before it is made.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            // Delegates to jloToString to build the text.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
