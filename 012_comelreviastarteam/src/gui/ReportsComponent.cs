/*
 * A WinForms user control that gathers the inputs for a report: a template from a list that the
 * model fills for the filter's item type, whether to use the selected items or all items, an
 * output file path and a title. The host passes in items, the filter and group nodes through
 * setters. The model then reads them back through the context getters, because this control is
 * passed to it when the report is generated. Registered OK-enabler listeners are told, on every
 * output-path text change, to enable OK only when the path is non-empty. isValidInput checks the
 * template choice, generates the report and opens the output file on success.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using java.io;
using java.text;
using System.ComponentModel;
using com.elrevia.starteam.gui.util;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.quavavio.starteam;
using com.elrevia.starteam.util;
using com.ms.vjsharp.lang;
using GroupNode = com.elrevia.starteam.gui.model.GroupNode;
namespace com.elrevia.starteam.gui {
	public class ReportsComponent : System.Windows.Forms.UserControl, 
		ReportsContext, OkEnabler, InputValidator {
		//////////
		// A few widget constants
		//
		private const String EMPTY = ""; // NO I18N
		private const String REPORT_TEMP_FILE_NAME = "STReport"; // NO I18N
		private const String REPORT_TEMP_FILE_EXTENSION = ".html"; // NO I18N


		private System.Windows.Forms.GroupBox selectionGroupBox;
		private System.Windows.Forms.RadioButton curSelectionRadio, allSelectionRadio;
		private System.Windows.Forms.Label availableLabel;
		private System.Windows.Forms.ListBox reportsList;
		private System.Windows.Forms.Label outputLabel, reportLabel;
		private System.Windows.Forms.TextBox titleText, outputText;
		private System.Windows.Forms.Button browseBtn;
		private System.Windows.Forms.SaveFileDialog saveReportDialog;
		private FormLayoutEngine engine;
		private System.ComponentModel.Container components = null;

		private ReportsModel m_model;
		private Items m_items, m_selitems;
		private Filter m_filter;
		private com.quavavio.starteam.Type m_type;
		private GroupNode[] m_groupNodes;

		private Random m_random;
		private ErrorHandlerImpl m_handler;
		private java.util.Vector m_listeners;

		public virtual ReportsModel getModel() {
			return m_model;
		}

		public virtual void  setModel(ReportsModel value) {
			m_model = value;
		}

		public virtual void  addOkEnablerListener(OkEnablerListener l) {
			m_listeners.addElement(l);
			// A new listener gets the current state at once rather than waiting for the next text
			// change.
			l.setOKEnabled(!outputText.Text.Equals(EMPTY));
		}
    
		public virtual void  removeOkEnablerListener(OkEnablerListener l) {
			m_listeners.removeElement(l);
		}

		public virtual void  setAllItems(Items value) {
			m_items = value;
		}

		public virtual void  setSelectedItems(Items value) {
			m_selitems = value;
			// A null or empty selection disables the current-selection radio and forces the
			// all-items radio, so getSelectedItems then returns m_items.
			if (m_selitems != null && m_selitems.size() > 0) {
				curSelectionRadio.Enabled = true;
				curSelectionRadio.Checked = true;
			} else {
				curSelectionRadio.Enabled = false;
				allSelectionRadio.Checked = true;
			}
		}

		public virtual Filter getFilter() {
			return m_filter;
		}
    
		public virtual void  setFilter(Filter value) {
			m_filter = value;
			// A null filter leaves the previous type and the list contents as they were.
			if (value != null) {
				m_type = m_filter.getType();

				System.String[] templates = m_model.getReportTemplates(m_type);
				// When the model returns no templates, the list holds one placeholder entry.
				// isValidInput rejects it by comparing against the same resource string.
				if (templates == null || templates.Length == 0) {
					System.String[] temp = {Res.getString(ResIDs.NO_REPORTS_AVAILABLE_TEXT)};
					templates = temp;
				}

				reportsList.DataSource = templates;
			}
		}
    
		public virtual GroupNode[] getGroupNodes() {
			return m_groupNodes;
		}

		public virtual void  setGroupNodes(GroupNode[] value) {
			m_groupNodes = value;
		}

		/// <summary>
		/// Returns the same array as getGroupNodes.
		/// </summary>
		public virtual GroupNode[] getGrouping() {
			return m_groupNodes;
		}

		public virtual Items getAllItems() {
			return m_items;
		}

		public virtual Items getSelectedItems() {
			return (allSelectionRadio.Checked ? m_items : m_selitems);
		}

		public virtual System.String getOutputPath() {
			return outputText.Text;
		}

		public virtual System.String getTemplateName() {
			return ObjectImpl.toString(reportsList.SelectedItem);
		}

		public virtual System.String getReportTitle() {
			return titleText.Text;
		}

		public virtual com.quavavio.starteam.Type getType() {
			return m_type;
		}
    
		public virtual Filter getCurrentFilter() {
			return m_filter;
		}

		public virtual bool getUseAllAsSelection() {
			return allSelectionRadio.Checked;
		}
    
		public static  System.String getDialogTitle() {
			return Res.getString(ResIDs.REPORTS_DIALOG_TITLE);
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected override void  Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
				// The dialog is created in InitializeComponent but never added to components, so
				// it is disposed of separately here.
				if (saveReportDialog != null)
					((System.ComponentModel.Component)saveReportDialog).Dispose();
			}
			base.Dispose(disposing);
		}

		public ReportsComponent() {
			// The listener vector and the model are created before InitializeComponent, so event
			// handlers and setters find them non-null.
			m_listeners = new java.util.Vector();
			m_random = new Random();
			m_model = new ReportsModel();
			InitializeComponent();
			m_handler = new ErrorHandlerImpl(this);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void  InitializeComponent() {
			this.selectionGroupBox = new System.Windows.Forms.GroupBox();
			this.curSelectionRadio = new System.Windows.Forms.RadioButton();
			this.allSelectionRadio = new System.Windows.Forms.RadioButton();
			this.availableLabel = new System.Windows.Forms.Label();
			this.reportsList = new System.Windows.Forms.ListBox();
			this.outputLabel = new System.Windows.Forms.Label();
			this.reportLabel = new System.Windows.Forms.Label();
			this.outputText = new System.Windows.Forms.TextBox();
			this.titleText = new System.Windows.Forms.TextBox();
			this.browseBtn = new System.Windows.Forms.Button();
			this.saveReportDialog = new System.Windows.Forms.SaveFileDialog();
			this.selectionGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// selectionGroupBox
			// 
			this.selectionGroupBox.Controls.Add(this.curSelectionRadio);
			this.selectionGroupBox.Controls.Add(this.allSelectionRadio);
			this.selectionGroupBox.Location = new System.Drawing.Point(176, 32);
			this.selectionGroupBox.Name = "selectionGroupBox";
			this.selectionGroupBox.Size = new System.Drawing.Size(160, 72);
			this.selectionGroupBox.TabIndex = 2;
			this.selectionGroupBox.TabStop = false;
			this.selectionGroupBox.Text = Res.getString(ResIDs.CREATE_REPORT_FOR_TITLE_BORDER);
			// 
			// curSelectionRadio
			// 
			this.curSelectionRadio.Location = new System.Drawing.Point(16, 24);
			this.curSelectionRadio.Name = "curSelectionRadio";
			this.curSelectionRadio.Size = new System.Drawing.Size(120, 16);
			this.curSelectionRadio.TabIndex = 0;
			this.curSelectionRadio.Text = Res.getActionInfo(ResIDs.REPORTS_DIALOG_CURRENT_SELECTION_RADIO_ACTION).getText();
			// 
			// allSelectionRadio
			// 
			this.allSelectionRadio.Location = new System.Drawing.Point(16, 48);
			this.allSelectionRadio.Name = "allSelectionRadio";
			this.allSelectionRadio.Size = new System.Drawing.Size(96, 16);
			this.allSelectionRadio.TabIndex = 1;
			this.allSelectionRadio.Text = Res.getActionInfo(ResIDs.REPORTS_DIALOG_SELECT_ALL_RADIO_ACTION).getText();
			// 
			// availableLabel
			// 
			this.availableLabel.Location = new System.Drawing.Point(16, 16);
			this.availableLabel.Name = "availableLabel";
			this.availableLabel.Size = new System.Drawing.Size(104, 16);
			this.availableLabel.TabIndex = 3;
			this.availableLabel.Text = Res.getActionInfo(ResIDs.REPORTS_AVAILABLE_REPORTS_LABEL_ACTION).getText();
			// 
			// reportsList
			// 
			this.reportsList.Location = new System.Drawing.Point(16, 40);
			this.reportsList.Name = "reportsList";
			this.reportsList.Size = new System.Drawing.Size(152, 134);
			this.reportsList.TabIndex = 4;
			// 
			// outputLabel
			// 
			this.outputLabel.Location = new System.Drawing.Point(16, 184);
			this.outputLabel.Name = "outputLabel";
			this.outputLabel.Size = new System.Drawing.Size(96, 24);
			this.outputLabel.TabIndex = 5;
			this.outputLabel.Text = Res.getActionInfo(ResIDs.REPORT_OUTPUT_FILE_NAME_LABEL_ACTION).getText();
			// 
			// reportLabel
			// 
			this.reportLabel.Location = new System.Drawing.Point(16, 232);
			this.reportLabel.Name = "reportLabel";
			this.reportLabel.Size = new System.Drawing.Size(72, 24);
			this.reportLabel.TabIndex = 6;
			this.reportLabel.Text = Res.getActionInfo(ResIDs.REPORT_TITLE_LABEL_ACTION).getText();
			// 
			// outputText
			// 
			this.outputText.Location = new System.Drawing.Point(16, 208);
			this.outputText.Name = "outputText";
			this.outputText.Size = new System.Drawing.Size(352, 20);
			this.outputText.TabIndex = 7;
			this.outputText.Text = "";
			this.outputText.TextChanged += new System.EventHandler(this.outputText_TextChanged);
			// 
			// titleText
			// 
			this.titleText.Location = new System.Drawing.Point(16, 256);
			this.titleText.Name = "titleText";
			this.titleText.Size = new System.Drawing.Size(392, 20);
			this.titleText.TabIndex = 8;
			this.titleText.Text = "";
			// 
			// browseBtn
			// 
			this.browseBtn.Location = new System.Drawing.Point(376, 208);
			this.browseBtn.Name = "browseBtn";
			this.browseBtn.Size = new System.Drawing.Size(32, 24);
			this.browseBtn.TabIndex = 9;
			this.browseBtn.Text = Res.getActionInfo(ResIDs.BROWSE_ABBREV_BUTTON_ACTION).getText();
			this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
			// 
			// ReportsComponent
			// 
			this.Size = new System.Drawing.Size(448, 286);
			this.Controls.Add(this.browseBtn);
			this.Controls.Add(this.titleText);
			this.Controls.Add(this.outputText);
			this.Controls.Add(this.reportLabel);
			this.Controls.Add(this.outputLabel);
			this.Controls.Add(this.reportsList);
			this.Controls.Add(this.availableLabel);
			this.Controls.Add(this.selectionGroupBox);
			this.Name = "ReportsComponent";
			this.selectionGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void  browseBtn_Click(System.Object sender, System.EventArgs e) {
			saveReportDialog.Title = Res.getString(ResIDs.FILE_CHOOSER_SELECT_FILE); 
			// The current path seeds the dialog. For example, C:\r\out.html gives the initial
			// directory C:\r and the file name out.html.
			java.io.File chosen = new java.io.File(outputText.Text);
			saveReportDialog.InitialDirectory = chosen.getParent();
			saveReportDialog.FileName = chosen.getName();				
			// Builds "*.html|*.html", which uses the same pattern as both the filter's description
			// and its pattern.
			saveReportDialog.Filter = "*" + REPORT_TEMP_FILE_EXTENSION + "|*" + REPORT_TEMP_FILE_EXTENSION;; // NO I18N
			System.Windows.Forms.DialogResult response = saveReportDialog.ShowDialog(this);
			// On cancel the path is kept. On OK the new text raises TextChanged, which notifies
			// the listeners.
			if (response.Equals(System.Windows.Forms.DialogResult.OK))
				outputText.Text = saveReportDialog.FileName;
		}

		private void  outputText_TextChanged(System.Object sender, System.EventArgs e) {
			for (int i = 0; i < m_listeners.size(); i++) {
				OkEnablerListener l = (OkEnablerListener) m_listeners.elementAt(i);
				l.setOKEnabled(!outputText.Text.Equals(EMPTY));
			}
		}
    
		/// <summary>
		/// Returns the first path that does not yet exist, built from dir, a separator (added only
		/// if dir lacks one), the prefix, a display of the current time and the suffix. For
		/// example, dir C:\tmp with STReport and .html gives C:\tmp\STReport&lt;time&gt;.html.
		/// Retries wait about a second so the time part can change, and the loop runs until a free
		/// name is found.
		/// </summary>
		private System.String createTempFile(System.String prefix, System.String suffix, System.String dir) {
			bool firstTry = true;
			while (true) {
				System.Object sync;
				// The first attempt runs without waiting. Each later attempt waits on a fresh lock
				// object, and an interrupt only ends that wait early.
				if (!firstTry) {
					lock((sync = new System.Object())) {
						try {
							com.ms.vjsharp.lang.ObjectImpl.wait(sync, 1000);
						} catch (java.lang.InterruptedException ex) {}
					}
				} else
					firstTry = false;
				System.String filename = dir;
				System.String dirsep = "" + System.IO.Path.DirectorySeparatorChar;
				if (!dir.EndsWith(dirsep))
					filename = filename + dirsep;
				filename = filename + (prefix + SDKDisplayNames.getFileUTCDisplay(new java.util.Date()) + suffix);
				if (!(System.IO.File.Exists(filename)))
					return filename;
			}
		}
    
		public virtual bool isValidInput() {
			if (reportsList.SelectedItem == null) {
				m_handler.handleMessage(null, Res.getString(ResIDs.NO_TEMPLATE_SELECTED_ERROR_MSG), null, ErrorHandler.HALT, ErrorHandler.HALT, ErrorHandler.ERROR);
				return false;
			}
			else if (reportsList.SelectedItem.Equals(Res.getString(ResIDs.NO_REPORTS_AVAILABLE_TEXT))) {
				m_handler.handleMessage(null, Res.getString(ResIDs.NO_REPORTS_AVAILABLE_ERROR_MSG), null, ErrorHandler.HALT, ErrorHandler.HALT, ErrorHandler.ERROR);
				return false;
			}
			else {
				try {
					// Returns true only when generation succeeds; the output file is then
					// launched. Exceptions from generating or launching are reported through the
					// handler, and the method returns false.
					if (m_model.generateReport(this, m_handler)) {
						RuntimeEnvironment.launchFile(new java.io.File(getOutputPath()), m_handler);
						return true;
					}
				} catch (System.Exception ex) {
					m_handler.handleError(null, null, ex, null, null, ErrorHandler.HALT, ErrorHandler.HALT, ErrorHandler.ERROR);
				}
				return false;
			}
		}

		[
		com.ms.vjsharp.cor.JavaFlags(4227076),
		com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")
		]
		public new System.Object MemberwiseClone() {
			// The result of ObjectImpl.clone is discarded. The returned copy comes from
			// base.MemberwiseClone, which makes a shallow copy.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
