/*
 * Collects the settings for exporting items to a delimited text file and exposes them through the
 * ExportContext getters. The constructor creates every control in InitializeComponent, then
 * positions them with FormLayoutEngine constraint strings that refer to the controls by their Name
 * values. The two item sets come from setAllItems and setSelectedItems, and the latter also
 * decides which radio button is enabled and checked. getDelimiter turns the delimiter display
 * names back into characters. createTempFile produces a not-yet-existing file name from a
 * timestamp, retrying once a second.
 */
namespace com.elrevia.starteam.gui {
    public class ExportComponent : System.Windows.Forms.UserControl, com.elrevia.starteam.gui.model.action.ExportContext {
        private const string SPACE_STRING = " ";
        private const string SEMICOLON_STRING = ";";
        private const string COMMA_STRING = ",";
        private const string TAB_STRING = "\t";
        private const string BACKSLASH_STRING = "\"";
        private const string REPORT_TEMP_FILE_EXTENSION = ".txt";
        private const string SYSTEM_PROP_TEMP_DIR = "java.io.tmpdir";
        private const string EMPTY = "";
        private const string REPORT_TEMP_FILE_NAME = "STReport";
        public const string COMMA = ",";
        public const string SEMICOLON = ";";
        /// <summary>
        /// Display names in the delimiter list; getDelimiter maps them to a tab and a space.
        /// </summary>
        public const string TAB = "<TAB>";
        public const string SPACE = "<SPACE>";
        /// <summary>
        /// Delimiter choice for no delimiter; getDelimiter returns an empty string for it.
        /// </summary>
        public const string NONE = "- none -";
        private System.Windows.Forms.TextBox m_outputField;
        private System.Windows.Forms.RadioButton m_selectedItems;
        private System.Windows.Forms.RadioButton m_allItems;
        private System.Windows.Forms.CheckBox m_exportFieldNames;
        private System.Windows.Forms.CheckBox m_replaceCarriage;
        private System.Windows.Forms.TextBox m_quoteField;
        private System.Windows.Forms.ComboBox m_delimBox;
        private com.elrevia.starteam.gui.EncodingChooser m_encodingBox;
        private com.elrevia.starteam.gui.PropertyChooserComponent m_propChooser;
        private System.Windows.Forms.Button m_browseBtn;
        private System.Windows.Forms.GroupBox m_selBox;
        private System.Windows.Forms.GroupBox m_optBox;
        private System.Windows.Forms.Label m_fieldLabel;
        private System.Windows.Forms.Label m_delimLabel;
        private System.Windows.Forms.Label m_carLabel;
        private System.Windows.Forms.Label m_encodingLabel;
        private System.Windows.Forms.Label m_outputLabel;
        private System.Windows.Forms.SaveFileDialog m_saveExportDialog;
        /// <summary>
        /// Item sets for the two radio buttons; getSelectedItems picks one of them.
        /// </summary>
        private com.quavavio.starteam.Items m_all;
        private com.quavavio.starteam.Items m_selected;
        private com.elrevia.starteam.gui.ErrorHandlerImpl m_handler;
        private System.Random m_random;
        public void initFromFilter(com.quavavio.starteam.Filter f) {
            m_propChooser.setFilter(f);
        }
        public void initFromType(com.quavavio.starteam.Type t) {
            m_propChooser.setType(t);
        }
        public string getDialogTitle() {
            return Res.getString(ResIDs.EXPORT_DIALOG_TITLE);
        }
        public void setAllItems(com.quavavio.starteam.Items items) {
            m_all = items;
        }
        /// <summary>
        /// A non-empty selection enables and checks the current-selection radio button. A null or
        /// empty one disables it and checks all items, so the disabled radio button can never be
        /// the active choice.
        /// </summary>
        public void setSelectedItems(com.quavavio.starteam.Items items) {
            m_selected = items;
            if (m_selected != null && m_selected.size() > 0) {
                m_selectedItems.Enabled = true;
                m_selectedItems.Checked = true;
            } else {
                m_selectedItems.Enabled = false;
                m_allItems.Checked = true;
            }
        }
        /// <summary>
        /// The selection is returned only while its radio button is both enabled and checked; in
        /// every other state the full set is returned.
        /// </summary>
        public com.quavavio.starteam.Items getSelectedItems() {
            if (m_selectedItems.Enabled && m_selectedItems.Checked) return m_selected;
            return m_all;
        }
        public bool useAllAsSelection() {
            return m_allItems.Checked;
        }
        public bool exportFields() {
            return m_exportFieldNames.Checked;
        }
        public bool replaceCarriageReturns() {
            return m_replaceCarriage.Checked;
        }
        public System.String getQuoteString() {
            return m_quoteField.Text;
        }
        public System.String getEncoding() {
            return m_encodingBox.getSelectedEncoding().getPlatformName();
        }
        /// <summary>
        /// Maps the shown entry back to a character: "&lt;TAB&gt;" gives "\t", "&lt;SPACE&gt;"
        /// gives " ", comma and semicolon give themselves, and "- none -" or anything else gives
        /// "".
        /// </summary>
        public System.String getDelimiter() {
            System.String delimeter = com.ms.vjsharp.lang.ObjectImpl.toString(m_delimBox.SelectedItem);
            if (com.ms.vjsharp.lang.StringImpl.equals(delimeter, ",")) return ",";
            if (com.ms.vjsharp.lang.StringImpl.equals(delimeter, ";")) return ";";
            if (com.ms.vjsharp.lang.StringImpl.equals(delimeter, TAB)) return "\t";
            if (com.ms.vjsharp.lang.StringImpl.equals(delimeter, SPACE)) return " ";
            return "";
        }
        public System.String getOutputPath() {
            return m_outputField.Text;
        }
        public com.quavavio.starteam.Property[] getFields() {
            return m_propChooser.getModel().getSelectedProperties();
        }
        /// <exception cref="java.io.IOException"></exception>
        private System.String createTempFile(System.String prefix, System.String suffix, System.String dir) {
            System.String filename;
            bool firstPass = true;
            do {
                {
                    if (!firstPass) {
                        try {
                            // The lock object is new and private, so nothing notifies it; the wait
                            // simply pauses for up to 1000 ms, and an interrupt just ends the
                            // pause early.
                            object waitLock = new object();
                            lock (waitLock) {
                                com.ms.vjsharp.lang.ObjectImpl.wait(waitLock, 1000L);
                            }
                        } catch (java.lang.InterruptedException) {
                        }
                    } else firstPass = false;
                    filename = dir;
                    System.String fs = "" + System.IO.Path.DirectorySeparatorChar;
                    // The separator is added only when dir lacks one, so "C:\tmp" and "C:\tmp\"
                    // both give "C:\tmp\STReport…".
                    if (!dir.EndsWith(fs)) filename += fs;
                    filename += prefix + com.elrevia.starteam.gui.model.SDKDisplayNames.getFileUTCDisplay(new java.util.Date()) + suffix;
                }
            } while (System.IO.File.Exists(filename));
            return filename;
        }
        /// <summary>
        /// Applies a fresh layout engine to one container; the constraint identifiers must match
        /// the Name values given to its children in InitializeComponent.
        /// </summary>
        private void layoutControl(System.Windows.Forms.Control control, System.String constraints) {
            FormLayoutEngine lay = new FormLayoutEngine();
            lay.setConstraints(constraints);
            lay.SetEnabled(control, true);
        }
        public ExportComponent() {
            m_random = new System.Random();
            // Controls must exist before the handler and the layouts below refer to them.
            InitializeComponent();
            m_handler = new com.elrevia.starteam.gui.ErrorHandlerImpl(this);
            // The output file and its browse button on top, the fields below, then what is
            // exported beside the options; the option fields line up after the longest label.
            System.String label = UIUtils.largestLength(new System.Windows.Forms.Control[] { m_fieldLabel, m_delimLabel, m_encodingLabel });
            // Stacks the two radio buttons inside the selection box, 2 pixels apart.
            layoutControl(m_selBox, "m_allItems.left=form.left+6,m_allItems.top=form.top+18,m_selectedItems.left=form.left+6,m_selectedItems.top=m_allItems.bottom+2");
            // Checkboxes and the carriage-return note go on top. Quote field, delimiter and
            // encoding follow, 6 pixels apart, each with its label stretched to the height of its
            // field.
            layoutControl(m_optBox, "m_exportFieldNames.left=form.left+6,m_exportFieldNames.top=form.top+18,m_replaceCarriage.left=form.left+6,m_replaceCarriage.top=m_exportFieldNames.bottom+2,"
                + "m_carLabel.left=m_replaceCarriage.left+18,m_carLabel.top=m_replaceCarriage.bottom,"
                + "m_fieldLabel.left=form.left+6,m_fieldLabel.top=m_quoteField.top,m_fieldLabel.bottom=m_quoteField.bottom,m_quoteField.left=" + label + ".right+6,m_quoteField.top=m_carLabel.bottom+6,"
                + "m_delimLabel.left=form.left+6,m_delimLabel.top=m_delimBox.top,m_delimLabel.bottom=m_delimBox.bottom,m_delimBox.left=m_quoteField.left,m_delimBox.top=m_quoteField.bottom+6,"
                + "m_encodingLabel.left=form.left+6,m_encodingLabel.top=m_encodingBox.top,m_encodingLabel.bottom=m_encodingBox.bottom,m_encodingBox.left=m_quoteField.left,m_encodingBox.top=m_delimBox.bottom+6");
            layoutControl(this, "m_outputLabel.left=form.left,m_outputLabel.top=form.top,m_browseBtn.right=form.right,m_browseBtn.top=m_outputLabel.bottom+2,"
                + "m_outputField.left=form.left,m_outputField.top=m_browseBtn.top,m_outputField.bottom=m_browseBtn.bottom,m_outputField.right=m_browseBtn.left-6,"
                + "m_propChooser.left=form.left,m_propChooser.top=m_browseBtn.bottom+6,m_propChooser.right=form.right,"
                + "m_selBox.left=form.left,m_selBox.top=m_propChooser.bottom+6,m_selBox.bottom=form.bottom,"
                + "m_optBox.left=m_selBox.right+6,m_optBox.top=m_selBox.top,m_optBox.right=form.right,m_optBox.bottom=form.bottom");
        }
        /// <summary>
        /// Creates and names every control, with all items checked and the current-selection radio
        /// button disabled until setSelectedItems runs. It limits the quote field to one character
        /// and fills the delimiter list with its five entries. The encoding comes from the client's
        /// default file encoding and falls back to UTF-8 when reading the options throws
        /// IOException.
        /// </summary>
        private void InitializeComponent() {
            m_outputField = new System.Windows.Forms.TextBox();
            m_selectedItems = new System.Windows.Forms.RadioButton();
            m_allItems = new System.Windows.Forms.RadioButton();
            m_exportFieldNames = new System.Windows.Forms.CheckBox();
            m_replaceCarriage = new System.Windows.Forms.CheckBox();
            m_quoteField = new System.Windows.Forms.TextBox();
            m_delimBox = new System.Windows.Forms.ComboBox();
            m_encodingBox = new com.elrevia.starteam.gui.EncodingChooser();
            m_propChooser = new com.elrevia.starteam.gui.PropertyChooserComponent();
            m_browseBtn = new System.Windows.Forms.Button();
            m_selBox = new System.Windows.Forms.GroupBox();
            m_optBox = new System.Windows.Forms.GroupBox();
            m_fieldLabel = new System.Windows.Forms.Label();
            m_delimLabel = new System.Windows.Forms.Label();
            m_carLabel = new System.Windows.Forms.Label();
            m_encodingLabel = new System.Windows.Forms.Label();
            m_outputLabel = new System.Windows.Forms.Label();
            m_saveExportDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            m_selBox.SuspendLayout();
            m_optBox.SuspendLayout();
            m_outputField.Name = "m_outputField";
            m_selectedItems.Name = "m_selectedItems";
            m_selectedItems.Text = Res.getActionInfo(ResIDs.EXPORT_DIALOG_CURRENT_SELECTION_RADIO_ACTION).getText();
            m_selectedItems.Enabled = false;
            m_allItems.Name = "m_allItems";
            m_allItems.Text = Res.getActionInfo(ResIDs.EXPORT_DIALOG_ALL_ITEMS_RADIO_ACTION).getText();
            m_allItems.Checked = true;
            m_exportFieldNames.Name = "m_exportFieldNames";
            m_exportFieldNames.Text = Res.getActionInfo(ResIDs.EXPORT_DIALOG_EXPORT_FIELD_NAMES_CHECKBOX_ACTION).getText();
            m_replaceCarriage.Name = "m_replaceCarriage";
            m_replaceCarriage.Text = Res.getActionInfo(ResIDs.EXPORT_DIALOG_REPLACE_EMBEDDED_CARRIAGE_CHECKBOX_ACTION).getText();
            m_quoteField.Name = "m_quoteField";
            m_quoteField.MaxLength = 1;
            m_quoteField.Text = BACKSLASH_STRING;
            m_quoteField.Size = new System.Drawing.Size(25, 25);
            m_delimBox.Name = "m_delimBox";
            m_delimBox.DataSource = new string[]{COMMA_STRING, SEMICOLON_STRING, TAB, SPACE, NONE};
            m_encodingBox.Name = "m_encodingBox";
            m_encodingBox.setEncodings(com.elrevia.starteam.util.Encoding.getWritableEncodings());
            com.elrevia.starteam.util.Encoding encoding = com.elrevia.starteam.util.Encoding.UTF_8;
            try {
                com.quavavio.starteam.StarTeamClientOptions opts = com.quavavio.starteam.StarTeamClientOptions.getDefault();
                opts.reloadIfNeeded();
                System.String encDefault = opts.getFileDefaultEncoding();
                encoding = com.elrevia.starteam.util.Encoding.forName(encDefault);
            } catch (java.io.IOException) {
                encoding = com.elrevia.starteam.util.Encoding.UTF_8;
            }
            m_encodingBox.setSelectedEncoding(encoding);
            m_propChooser.Name = "m_propChooser";
            m_browseBtn.Name = "m_browseBtn";
            m_browseBtn.Text = Res.getActionInfo(ResIDs.BROWSE_ABBREV_BUTTON_ACTION).getText();
            m_browseBtn.Click += new System.EventHandler(browseClicked);
            m_selBox.Name = "m_selBox";
            m_selBox.Text = Res.getString(ResIDs.EXPORT_FOR_TITLE_BORDER);
            m_optBox.Name = "m_optBox";
            m_optBox.Text = Res.getString(ResIDs.OPTIONS_TITLE_BORDER);
            m_fieldLabel.Name = "m_fieldLabel";
            m_fieldLabel.Text = Res.getActionInfo(ResIDs.EXPORT_TEXT_QUALIFIER_LABEL_ACTION).getText();
            m_fieldLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_delimLabel.Name = "m_delimLabel";
            m_delimLabel.Text = Res.getActionInfo(ResIDs.EXPORT_DELIMITER_LABEL_ACTION).getText();
            m_delimLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_carLabel.Name = "m_carLabel";
            m_carLabel.Text = Res.getActionInfo(ResIDs.EXPORT_RETURNS_WITH_SPACES_LABEL_ACTION).getText();
            m_encodingLabel.Name = "m_encodingLabel";
            m_encodingLabel.Text = Res.getActionInfo(ResIDs.EXPORT_ENCODING_LABEL_ACTION).getText();
            m_encodingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_outputLabel.Name = "m_outputLabel";
            m_outputLabel.Text = Res.getActionInfo(ResIDs.EXPORT_OUTPUT_FILE_NAME_LABEL_ACTION).getText();
            m_selBox.Controls.Add(m_selectedItems);
            m_selBox.Controls.Add(m_allItems);
            m_optBox.Controls.Add(m_exportFieldNames);
            m_optBox.Controls.Add(m_replaceCarriage);
            m_optBox.Controls.Add(m_quoteField);
            m_optBox.Controls.Add(m_delimBox);
            m_optBox.Controls.Add(m_encodingBox);
            m_optBox.Controls.Add(m_fieldLabel);
            m_optBox.Controls.Add(m_delimLabel);
            m_optBox.Controls.Add(m_carLabel);
            m_optBox.Controls.Add(m_encodingLabel);
            this.Controls.Add(m_outputField);
            this.Controls.Add(m_propChooser);
            this.Controls.Add(m_browseBtn);
            this.Controls.Add(m_selBox);
            this.Controls.Add(m_optBox);
            this.Controls.Add(m_outputLabel);
            this.Name = "ExportComponent";
            this.Size = new System.Drawing.Size(630, 340);
            m_selBox.ResumeLayout(false);
            m_optBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Opens the save dialog at the folder and name currently typed in the output field, and
        /// replaces that text only when the user confirms with OK.
        /// </summary>
        private void browseClicked(object sender, System.EventArgs e) {
            m_saveExportDialog.Title = Res.getString(ResIDs.FILE_CHOOSER_SELECT_FILE);
            java.io.File file = new java.io.File(m_outputField.Text);
            m_saveExportDialog.InitialDirectory = file.getParent();
            m_saveExportDialog.FileName = file.getName();
            m_saveExportDialog.Filter = "*.txt|*.txt";
            System.Windows.Forms.DialogResult action = m_saveExportDialog.ShowDialog(this);
            if (action.Equals(System.Windows.Forms.DialogResult.OK)) m_outputField.Text = m_saveExportDialog.FileName;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected override void Dispose(bool disposing) {
            // The save dialog is not in the Controls collection, so base.Dispose does not reach it
            // and it is disposed here.
            if (disposing) m_saveExportDialog.Dispose();
            base.Dispose(disposing);
        }
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
