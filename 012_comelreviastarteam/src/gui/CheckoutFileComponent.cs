/*
 * A WinForms panel that collects checkout options and hands them to callers through the
 * CheckoutContext getters. The main panel holds force and statistics checkboxes, a
 * view-configuration chooser, lock-status radios and an Advanced button. Location, end-of-line and
 * encoding controls sit on a second panel that is built once and shown in a modal OkCancelDialog;
 * this control owns that dialog and disposes it. Most getters read the live control state, while
 * the update-status and timestamp flags are plain fields that callers set. Cancelling the dialog
 * puts back the location and end-of-line choices captured before it opened.
 */
namespace com.elrevia.starteam.gui {

public class CheckoutFileComponent : com.elrevia.starteam.gui.FormLayoutControl, com.elrevia.starteam.gui.model.action.CheckoutContext {
    private const string EMPTY_STRING = "";
    private const string LF = "\n";
    private const string CR = "\r";
    /// <summary>
    /// Carriage return plus line feed; getEOL returns this, CR or LF to match the checked
    /// end-of-line radio.
    /// </summary>
    private const string CRLF = CR + LF;

    private System.Windows.Forms.CheckBox chkStats;
    private System.Windows.Forms.CheckBox chkForce;
    private System.Windows.Forms.Label lblLock;
    private System.Windows.Forms.RadioButton unlockedRadio;
    private System.Windows.Forms.RadioButton exclusiveRadio;
    private System.Windows.Forms.RadioButton nonExclusiveRadio;
    private System.Windows.Forms.RadioButton keepRadio;
    private System.Windows.Forms.Button advancedBtn;
    private com.elrevia.starteam.gui.ViewConfigComponent viewConfig;
    /// <summary>
    /// Set only through setTimeStampNow and defaults to true; no control on this panel changes it.
    /// </summary>
    private bool m_tsn = true;
    /// <summary>
    /// Set only through setUpdateStatus and defaults to true.
    /// </summary>
    private bool m_updateStatus = true;
    /// <summary>
    /// Holds the raw value passed to setEOL; getEOL reads the radios instead of this field.
    /// </summary>
    private System.String m_eol;
    private com.elrevia.starteam.gui.FormLayoutGroup locationGrp;
    private System.Windows.Forms.RadioButton workingRadio;
    private System.Windows.Forms.RadioButton otherRadio;
    private com.elrevia.starteam.gui.SizableTextBox overrideText;
    private System.Windows.Forms.Button browseBtn;
    private com.elrevia.starteam.gui.FormLayoutGroup eolGrp;
    private System.Windows.Forms.RadioButton noneRadio;
    private System.Windows.Forms.RadioButton crlfRadio;
    private System.Windows.Forms.RadioButton lfRadio;
    private System.Windows.Forms.RadioButton crRadio;
    private System.Windows.Forms.Label lblEncoding;
    private com.elrevia.starteam.gui.EncodingChooser cmbEncoding;
    /// <summary>
    /// Computed once in the constructor from project and client settings and never changed
    /// afterwards.
    /// </summary>
    private bool m_markUnlockedFilesRO;
    /// <summary>
    /// Created in InitializeAdvanced and reused for every Advanced click, so radio and text state
    /// persists between openings.
    /// </summary>
    private com.elrevia.starteam.gui.OkCancelDialog advancedDialog;
    /// <summary>
    /// When true, the lock radios are disabled and setLockStatus does nothing.
    /// </summary>
    private bool m_readOnlyView;
    private System.ComponentModel.Container components;

    /// <summary>
    /// The advanced dialog is a separate form and is not in this control's Controls collection, so
    /// the base dispose would not reach it; it is disposed explicitly here.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
            this.advancedDialog.Dispose();

        }
        base.Dispose(disposing);
    }

    public CheckoutFileComponent(com.quavavio.starteam.View view)
    {
                    this.m_markUnlockedFilesRO = false;
        this.m_readOnlyView = false;
        this.components = null;
        // The view counts as writable only if it is not read-only and its configuration is the
        // tip; for example, a writable view pinned to an earlier configuration still gets the
        // read-only treatment.
        this.m_readOnlyView = (!view.isReadOnly() && view.getConfiguration().isTip()) ? false : true;
        try {
            // The expression reduces to "project setting OR client setting". If either lookup
            // throws, the flag keeps the false set above.
            this.m_markUnlockedFilesRO = !(!com.elrevia.starteam.gui.model.action.FileUtils.getProjectMarkUnlockedFilesReadOnly(view.getProject()) && !com.elrevia.starteam.gui.model.action.FileUtils.getClientMarkUnlockedFilesReadOnly())?true:false;
        }
        catch (System.Exception) {}
        // The control fields must exist before the constraint and tab-order strings below refer to
        // them by name.
        this.InitializeComponent();
        this.InitializeAdvanced();
        // Checkboxes run along the top, the Advanced button sits at the bottom, the lock radios
        // form one row 12 pixels above it, and viewConfig stretches to fill the space between the
        // checkboxes and the lock label.
        this.setConstraints("chkForce.left=form.left,chkForce.top=form.top,chkStats.left=chkForce.right+6, chkStats.top=form.top, advancedBtn.left=form.left,advancedBtn.bottom=form.bottom,unlockedRadio.left=lblLock.left+12,unlockedRadio.bottom=advancedBtn.top-12,exclusiveRadio.left=unlockedRadio.right,exclusiveRadio.top=unlockedRadio.top,nonExclusiveRadio.left=exclusiveRadio.right,nonExclusiveRadio.top=unlockedRadio.top,keepRadio.left=nonExclusiveRadio.right,keepRadio.top=unlockedRadio.top,lblLock.left=form.left,lblLock.bottom=unlockedRadio.top-6,viewConfig.left=form.left,viewConfig.top=chkForce.bottom+12,viewConfig.right=form.right,viewConfig.bottom=lblLock.top-12");
        com.elrevia.starteam.gui.TabOrder.setTabOrder("chkForce, chkStats, viewConfig, lblLock, unlockedRadio, exclusiveRadio, nonExclusiveRadio, keepRadio, advancedBtn", this);
        com.elrevia.starteam.gui.model.ViewConfigModel model = new com.elrevia.starteam.gui.model.ViewConfigModel();
        model.setView(view);
        // Revisions are included in the view-configuration choices offered here.
        model.setIncludeRevisions(true);
        this.viewConfig.setModel(model);
        this.viewConfig.Text = Res.getString(ResIDs.CHECKOUT_CONTEXT_REFERENCE_BY_BORDER);
        // Keep-current is the default lock choice, so getLockStatus returns 3 until the user or
        // setLockStatus changes it.
        this.keepRadio.Checked = true;
        // Checking workingRadio fires changeWorking; the next two lines also disable the path box
        // and browse button outright.
        this.workingRadio.Checked = true;
        this.overrideText.Enabled = false;
        this.browseBtn.Enabled = false;
        this.crlfRadio.Checked = true;
        // In a read-only view the radios stay disabled with keepRadio checked, so getLockStatus
        // keeps returning 3.
        if (this.m_readOnlyView) {
            this.unlockedRadio.Enabled = false;
            this.exclusiveRadio.Enabled = false;
            this.nonExclusiveRadio.Enabled = false;
            this.keepRadio.Enabled = false;
        }
    }

    /// <summary>
    /// Creates the main-panel controls, takes their captions from resources and wires the Advanced
    /// button.
    /// </summary>
    private void InitializeComponent() {
        this.chkForce = new System.Windows.Forms.CheckBox();
        this.chkStats = new System.Windows.Forms.CheckBox();
        this.lblLock = new System.Windows.Forms.Label();
        this.unlockedRadio = new System.Windows.Forms.RadioButton();
        this.exclusiveRadio = new System.Windows.Forms.RadioButton();
        this.nonExclusiveRadio = new System.Windows.Forms.RadioButton();
        this.keepRadio = new System.Windows.Forms.RadioButton();
        this.advancedBtn = new System.Windows.Forms.Button();
        this.viewConfig = new com.elrevia.starteam.gui.ViewConfigComponent();
        this.SuspendLayout();
        // chkForce
        this.chkForce.Location = new System.Drawing.Point(8, 16);
        this.chkForce.Name = "chkForce";
        this.chkForce.Size = new System.Drawing.Size(112, 16);
        this.chkForce.TabIndex = 0;
        this.chkForce.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_FORCE_CHECKOUT_CHECKBOX_ACTION).getText();
        // chkStats
        this.chkStats.Location = new System.Drawing.Point(8, 16);
        this.chkStats.Name = "chkStats";
        this.chkStats.Size = new System.Drawing.Size(112, 16);
        this.chkStats.TabIndex = 1;
        this.chkStats.Text = Res.getActionInfo(ResIDs.SHOW_CHECKOUT_STATS_CHECKBOX).getText();
        // lblLock
        this.lblLock.Location = new System.Drawing.Point(16, 272);
        this.lblLock.Name = "lblLock";
        this.lblLock.Size = new System.Drawing.Size(72, 16);
        this.lblLock.TabIndex = 2;
        this.lblLock.Text = Res.getString(ResIDs.CHECKOUT_CONTEXT_LOCK_STATUS_LABEL);
        // unlockedRadio
        this.unlockedRadio.Location = new System.Drawing.Point(24, 296);
        this.unlockedRadio.Name = "unlockedRadio";
        this.unlockedRadio.Size = new System.Drawing.Size(72, 16);
        this.unlockedRadio.TabIndex = 3;
        this.unlockedRadio.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_UNLOCKED_RADIO_ACTION).getText();
        // exclusiveRadio
        this.exclusiveRadio.Location = new System.Drawing.Point(96, 296);
        this.exclusiveRadio.Name = "exclusiveRadio";
        this.exclusiveRadio.Size = new System.Drawing.Size(72, 16);
        this.exclusiveRadio.TabIndex = 4;
        this.exclusiveRadio.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_EXCLUSIVE_RADIO_ACTION).getText();
        // nonExclusiveRadio
        this.nonExclusiveRadio.Location = new System.Drawing.Point(176, 296);
        this.nonExclusiveRadio.Name = "nonExclusiveRadio";
        this.nonExclusiveRadio.Size = new System.Drawing.Size(96, 16);
        this.nonExclusiveRadio.TabIndex = 5;
        this.nonExclusiveRadio.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_NON_EXCLUSIVE_RADIO_ACTION).getText();
        // keepRadio
        this.keepRadio.Location = new System.Drawing.Point(272, 296);
        this.keepRadio.Name = "keepRadio";
        this.keepRadio.Size = new System.Drawing.Size(96, 16);
        this.keepRadio.TabIndex = 6;
        this.keepRadio.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_KEEP_CURRENT_RADIO_ACTION).getText();
        // advancedBtn
        this.advancedBtn.Location = new System.Drawing.Point(8, 328);
        this.advancedBtn.Name = "advancedBtn";
        this.advancedBtn.Size = new System.Drawing.Size(80, 24);
        this.advancedBtn.TabIndex = 7;
        this.advancedBtn.Text = Res.getActionInfo(ResIDs.ADVANCED_BUTTON_ACTION).getText();
        this.advancedBtn.Click += new System.EventHandler(this.advancedBtn_Click);
        // viewConfig
        this.viewConfig.Name = "viewConfig";
        this.Controls.Add(this.advancedBtn);
        this.Controls.Add(this.keepRadio);
        this.Controls.Add(this.nonExclusiveRadio);
        this.Controls.Add(this.exclusiveRadio);
        this.Controls.Add(this.unlockedRadio);
        this.Controls.Add(this.lblLock);
        this.Controls.Add(this.chkForce);
        this.Controls.Add(this.chkStats);
        this.Controls.Add(this.viewConfig);
        this.Name = "CheckoutFileComponent";
        this.Size = new System.Drawing.Size(425, 350);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Builds the advanced panel. The working and other radios share locationGrp, so they exclude
    /// each other. The end-of-line radios live in eolGrp, so picking one there does not clear the
    /// location choice.
    /// </summary>
    private void InitializeAdvanced() {
        this.locationGrp = new com.elrevia.starteam.gui.FormLayoutGroup();
        this.locationGrp.Name = "locationGrp";
        this.locationGrp.Text = Res.getString(ResIDs.CHECKOUT_CONTEXT_TO_LOCATION_BORDER);
        this.workingRadio = new System.Windows.Forms.RadioButton();
        this.workingRadio.Name = "workingRadio";
        this.workingRadio.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_DEFAULT_CHECKBOX_ACTION).getText();
        // Both location radios use the same handler, so toggling either keeps the path box and
        // browse button enabled only while "other" is chosen.
        this.workingRadio.CheckedChanged += new System.EventHandler(this.changeWorking);
        this.otherRadio = new System.Windows.Forms.RadioButton();
        this.otherRadio.Name = "otherRadio";
        this.otherRadio.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_TO_CHECKBOX_ACTION).getText();
        this.otherRadio.CheckedChanged += new System.EventHandler(this.changeWorking);
        this.overrideText = new com.elrevia.starteam.gui.SizableTextBox();
        this.overrideText.Name = "overrideText";
        this.overrideText.Text = "";
        this.browseBtn = new System.Windows.Forms.Button();
        this.browseBtn.Name = "browseBtn";
        this.browseBtn.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_BROWSE_BUTTON_ACTION).getText();
        this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
        this.eolGrp = new com.elrevia.starteam.gui.FormLayoutGroup();
        this.eolGrp.Name = "eolGrp";
        this.eolGrp.Text = Res.getString(ResIDs.CHECKOUT_CONTEXT_EOL_CONVERSION_BORDER);
        this.noneRadio = new System.Windows.Forms.RadioButton();
        this.noneRadio.Name = "noneRadio";
        this.noneRadio.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_NONE_RADIO_ACTION).getText();
        this.crlfRadio = new System.Windows.Forms.RadioButton();
        this.crlfRadio.Name = "crlfRadio";
        this.crlfRadio.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_CRLF_RADIO_ACTION).getText();
        this.lfRadio = new System.Windows.Forms.RadioButton();
        this.lfRadio.Name = "lfRadio";
        this.lfRadio.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_LF_RADIO_ACTION).getText();
        this.crRadio = new System.Windows.Forms.RadioButton();
        this.crRadio.Name = "crRadio";
        this.crRadio.Text = Res.getActionInfo(ResIDs.CHECKOUT_CONTEXT_CR_RADIO_ACTION).getText();
        this.lblEncoding = new System.Windows.Forms.Label();
        this.lblEncoding.Name = "lblEncoding";
        this.lblEncoding.Text = Res.getActionInfo(ResIDs.CHECKOUT_FILE_ENCODING_LABEL).getText();
        this.lblEncoding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.cmbEncoding = new com.elrevia.starteam.gui.EncodingChooser();
        this.cmbEncoding.Name = "cmbEncoding";
        // The panel is held only by the dialog; its controls are reached through this class's
        // fields.
        FormLayoutControl advancedPanel = new FormLayoutControl();
        this.locationGrp.Controls.Add(this.workingRadio);
        this.locationGrp.Controls.Add(this.otherRadio);
        this.locationGrp.Controls.Add(this.overrideText);
        this.locationGrp.Controls.Add(this.browseBtn);
        this.eolGrp.Controls.Add(this.noneRadio);
        this.eolGrp.Controls.Add(this.crlfRadio);
        this.eolGrp.Controls.Add(this.lfRadio);
        this.eolGrp.Controls.Add(this.crRadio);
        advancedPanel.Controls.Add(this.locationGrp);
        advancedPanel.Controls.Add(this.eolGrp);
        advancedPanel.Controls.Add(this.lblEncoding);
        advancedPanel.Controls.Add(this.cmbEncoding);
        this.locationGrp.setConstraints("workingRadio.top=form.top+18,workingRadio.left=form.left+6,otherRadio.top=workingRadio.bottom+6,otherRadio.left=form.left+6,overrideText.left=otherRadio.left+6,overrideText.top=otherRadio.bottom,overrideText.right=browseBtn.left-6,browseBtn.top=overrideText.center,browseBtn.right=form.right-6");
        com.elrevia.starteam.gui.TabOrder.setTabOrder("workingRadio, otherRadio, overrideText, browseBtn", this.locationGrp);
        this.eolGrp.setConstraints("noneRadio.top=form.top+18,noneRadio.left=form.left+6,crlfRadio.top=noneRadio.bottom,crlfRadio.left=form.left+6,lfRadio.top=crlfRadio.bottom,lfRadio.left=form.left+6,crRadio.top=lfRadio.bottom,crRadio.left=form.left+6");
        com.elrevia.starteam.gui.TabOrder.setTabOrder("noneRadio, crlfRadio, lfRadio, crRadio", this.eolGrp);
        // The encoding row goes below the end-of-line group, with its label aligned to the top and
        // bottom of the combo.
        advancedPanel.setConstraints("locationGrp.left=form.left,locationGrp.top=form.top,locationGrp.right=form.right,eolGrp.left=form.left,eolGrp.top=locationGrp.bottom+12,eolGrp.right=form.right,cmbEncoding.top=eolGrp.bottom+12,cmbEncoding.right=form.80%,lblEncoding.top=cmbEncoding.top,lblEncoding.bottom=cmbEncoding.bottom,lblEncoding.left=form.left,cmbEncoding.left=lblEncoding.right+6,cmbEncoding.right=form.right-6");
        com.elrevia.starteam.gui.TabOrder.setTabOrder("locationGrp, eolGrp, lblEncoding, cmbEncoding", advancedPanel);

        this.advancedDialog = new OkCancelDialog(Res.getString(ResIDs.ADVANCED_OPTIONS_DIALOG_TITLE));
        this.advancedDialog.addCenterControl(advancedPanel);
    }

    public virtual bool showStatistics() {
        return this.chkStats.Checked;
    }

    public virtual bool isForceCheckout() {
        return this.chkForce.Checked;
    }

    public virtual com.quavavio.starteam.ViewConfiguration getViewConfiguration() {
        return this.viewConfig.getModel().getViewConfiguration();
    }

    /// <summary>
    /// Codes map 0 to unlocked, 1 to exclusive, 2 to non-exclusive and 3 to keep current; any other
    /// value also selects keep current.
    /// </summary>
    public virtual void setLockStatus(int lockStatus) {
        if (!this.m_readOnlyView) {
            if (lockStatus == 0) {
                this.unlockedRadio.Checked = true;
            }
            else if (lockStatus == 1) {
                this.exclusiveRadio.Checked = true;
            }
            else if (lockStatus == 2) {
                this.nonExclusiveRadio.Checked = true;
            }
            else if (lockStatus == 3) {
                this.keepRadio.Checked = true;
            }
            else {
                this.keepRadio.Checked = true;
            }
        }
    }

    /// <summary>
    /// Reverses setLockStatus by checking the radios in order. If none of the first three is
    /// checked the result is 3, so setLockStatus(7) followed by getLockStatus() yields 3.
    /// </summary>
    public virtual int getLockStatus() {
        if (this.unlockedRadio.Checked) {
            return 0;
        }
        if (this.exclusiveRadio.Checked) {
            return 1;
        }
        if (this.nonExclusiveRadio.Checked) {
            return 2;
        }
        return 3;
    }

    /// <summary>
    /// Returns null when the working-folder option is chosen or when the "other" path box is empty;
    /// the text is not checked for being a valid directory.
    /// </summary>
    public virtual java.io.File getAlternateLocation() {
        if (this.isOverride() && !this.overrideText.Text.Equals("")) {
            return new java.io.File(this.overrideText.Text);
        }
        return null;
    }

    public virtual bool isOverride() {
        // The null check covers calls made before InitializeAdvanced has created the radio.
        return this.otherRadio != null && this.otherRadio.Checked;
    }

    public virtual void setUpdateStatus(bool updateStatus) {
        this.m_updateStatus = updateStatus;
    }

    public virtual bool getUpdateStatus() {
        return this.m_updateStatus;
    }

    public virtual void setTimeStampNow(bool val) {
        this.m_tsn = val;
    }

    public virtual bool getTimeStampNow() {
        return this.m_tsn;
    }

    /// <summary>
    /// The stored value is matched through its display name, not compared directly. A value whose
    /// display name matches none of CRLF, CR or LF selects the "none" radio.
    /// </summary>
    public virtual void setEOL(System.String eol) {
        this.m_eol = eol;
        System.String eolDisplay = com.elrevia.starteam.gui.model.SDKDisplayNames.getEOLDisplay(this.m_eol);
        if (eolDisplay.Equals(com.elrevia.starteam.gui.model.SDKDisplayNames.getCRLFName())) {
            this.crlfRadio.Checked = true;
        }
        else if (eolDisplay.Equals(com.elrevia.starteam.gui.model.SDKDisplayNames.getCRName())) {
            this.crRadio.Checked = true;
        }
        else if (eolDisplay.Equals(com.elrevia.starteam.gui.model.SDKDisplayNames.getLFName())) {
            this.lfRadio.Checked = true;
        }
        else {
            this.noneRadio.Checked = true;
        }
    }

    /// <summary>
    /// Reads the radios rather than m_eol. With "none" checked the result is null; after setEOL
    /// with a value that displays as the CR name, it is "\r".
    /// </summary>
    public virtual System.String getEOL() {
        if (this.crRadio.Checked) {
            return CR;
        }
        if (this.lfRadio.Checked) {
            return LF;
        }
        if (this.crlfRadio.Checked) {
            return CRLF;
        }
        return null;
    }

    public virtual bool getMarkUnlockedFilesReadOnly() {
        return this.m_markUnlockedFilesRO;
    }

    /// <summary>
    /// Always null; this panel offers no merge-encoding choice.
    /// </summary>
    public virtual System.String getDefaultMergeEncoding() {
        return null;
    }

    /// <summary>
    /// Always false; no prompt option is shown here.
    /// </summary>
    public virtual bool getPromptForMergeEncoding() {
        return false;
    }

    /// <summary>
    /// Null when the chooser has no selection; otherwise the encoding's platform name.
    /// </summary>
    public virtual System.String getFileEncoding() {
        com.elrevia.starteam.util.Encoding enc = this.cmbEncoding.getSelectedEncoding();
        return enc == null ? null : enc.getPlatformName();
    }

    /// <summary>
    /// Captures the location and end-of-line state so that Cancel can undo edits made in the
    /// dialog. The encoding selection is not captured and keeps whatever the user chose.
    /// </summary>
    private void advancedBtn_Click(System.Object sender, System.EventArgs e) {
        bool savedNone = this.noneRadio.Checked;
        bool savedCRLF = this.crlfRadio.Checked;
        bool savedCR = this.crRadio.Checked;
        bool savedLF = this.lfRadio.Checked;
        bool saveWorking = this.workingRadio.Checked;
        bool saveOther = this.otherRadio.Checked;
        System.String saveOverride = this.overrideText.Text;
        System.Drawing.Size psize = this.overrideText.Size;
        // Widens the path box's preferred width to 300 and keeps its current height before the
        // dialog is laid out.
        this.overrideText.setPreferredSize(new System.Drawing.Size(300, psize.Height));
        this.advancedDialog.ShowDialog(this);
        // Writing the saved values back also fires changeWorking through the location radios, so
        // the path box and browse button are enabled again to match.
        if (!this.advancedDialog.getIsOK()) {
            this.noneRadio.Checked = savedNone;
            this.crlfRadio.Checked = savedCRLF;
            this.crRadio.Checked = savedCR;
            this.lfRadio.Checked = savedLF;
            this.workingRadio.Checked = saveWorking;
            this.otherRadio.Checked = saveOther;
            this.overrideText.Text = saveOverride;
        }
    }

    /// <summary>
    /// Opens a folder picker rooted at the desktop. The path box is overwritten only when the user
    /// confirms with OK, and the picker is disposed after each use.
    /// </summary>
    private void browseBtn_Click(System.Object sender, System.EventArgs e) {
        System.Windows.Forms.FolderBrowserDialog fileChooser = new System.Windows.Forms.FolderBrowserDialog();
        fileChooser.Description = Res.getString(ResIDs.CHECKOUT_CONTEXT_SELECT_DIRECTORY_TITLE);
        fileChooser.RootFolder = System.Environment.SpecialFolder.Desktop;
        System.Windows.Forms.DialogResult returnValue = fileChooser.ShowDialog(this);
        if (returnValue.Equals(System.Windows.Forms.DialogResult.OK)) {
            this.overrideText.Text = fileChooser.SelectedPath;
        }
        fileChooser.Dispose();
    }

    /// <summary>
    /// Shared by both location radios, so the state follows whichever one changed.
    /// </summary>
    private void changeWorking(System.Object sender, System.EventArgs e) {
        this.overrideText.Enabled = this.otherRadio.Checked;
        this.browseBtn.Enabled = this.otherRadio.Checked;
    }

}
}
