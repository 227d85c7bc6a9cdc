/*
 * Builds the options form shown when files are added and answers the add-file context and
 * input-validator calls from it. Most getters read the controls directly at the moment they are
 * called. A few values live in fields instead: the update-status flag, the read-only flag, the
 * process item and the revision label. The constructor must create the controls before it lays
 * them out, loads revision labels or sizes the description box. The caller supplies the items and
 * the process settings through the setters. isValidInput must return true before getRevisionLabel
 * reflects the chosen label, because only isValidInput resolves it.
 */
using System;
using com.elrevia.starteam.gui.model.action;

namespace com.elrevia.starteam.gui
{
	public class AddFileComponent : FormLayoutControl, com.elrevia.starteam.gui.model.action.AddFileContext, com.elrevia.starteam.gui.model.InputValidator
    {
        private const String EMPTY_STRING = "";
        private const String REQ_DISABLED = "Disabled";

        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.CheckBox chkPrompt;
        private System.Windows.Forms.Label lblLock;
        private System.Windows.Forms.RadioButton unlockedRadio;
        private System.Windows.Forms.RadioButton exclusiveRadio;
        private System.Windows.Forms.RadioButton nonExclusiveRadio;
        private System.Windows.Forms.CheckBox chkLinkAndPin;
        private System.Windows.Forms.TextBox txtProcess;
        private System.Windows.Forms.Button selectProcessBtn;
        private System.Windows.Forms.Button advancedBtn;
        private System.Windows.Forms.CheckBox chkFinish;
        private System.ComponentModel.Container components = null;
        private bool m_updateStatus;
        private bool m_convertEOL;
        private bool m_markUnlockedFilesRO;
        private bool m_processRO;
        /// <summary>
        /// Items handed to the process-item chooser opened by selectProcessBtn_Click.
        /// </summary>
        private com.quavavio.starteam.Items m_items;
        private com.quavavio.starteam.Server m_server;
        private com.quavavio.starteam.View m_view;
        /// <summary>
        /// Process item chosen by the user or supplied by the caller; null means none.
        /// </summary>
        private com.quavavio.starteam.Item m_processItem;
        /// <summary>
        /// Labels loaded by initLabelInfo, kept in the same order as the combo entries after its
        /// blank first entry.
        /// </summary>
        private com.quavavio.starteam.Label [] m_revisionLabels;
        /// <summary>
        /// Resolved only by isValidInput; stays null until a non-blank label name has been
        /// validated.
        /// </summary>
        private com.quavavio.starteam.Label m_revisionLabel;
        /// <summary>
        /// Whether process rules are in force; this forces process validation in isValidInput even
        /// when linking is off.
        /// </summary>
        private bool m_processRules;
        private ErrorHandlerImpl m_handler;
        private System.Windows.Forms.CheckBox chkDeleteWorking;
        private System.Windows.Forms.CheckBox chkPerformEOL;
        private System.Windows.Forms.Label lblRevision;
        private System.Windows.Forms.ComboBox cmbRevision;
        private System.Windows.Forms.Label lblEncoding;
        private EncodingChooser cmbEncoding;
        private OkCancelDialog advancedDialog;
		
		public AddFileComponent(com.quavavio.starteam.View view) : base()
		{
            m_updateStatus = true;
            m_convertEOL = true;
            m_markUnlockedFilesRO = false;
            m_processRO = false;
            m_items = null;
            m_server = null;
            m_view = null;
            m_processItem = null;
            m_revisionLabel = null;
            m_processRules = false;

            try
            {
                // True if either the project setting or the client setting asks for unlocked files
                // to be read-only.
                m_markUnlockedFilesRO = (FileUtils.getProjectMarkUnlockedFilesReadOnly(view.getProject()) || FileUtils.getClientMarkUnlockedFilesReadOnly());
            }
            catch(Exception e0)
            {
                //Deliberately ignore this exception, defaults to false
            }
            // m_view and m_server must be set before initLabelInfo and the type lookups further
            // down, which use them.
            m_view = view;
			m_server = view.getServer();
            m_handler = new ErrorHandlerImpl(this);
            
			InitializeComponent();
            // Creates chkPerformEOL and the advanced dialog; later code here and setConvertEOL
            // touch chkPerformEOL, so this must run first.
            InitializeAdvanced();

			// Controls without a size or location from InitializeComponent (chkDeleteWorking,
			// lblRevision, cmbRevision) are placed only by these constraints; txtDesc ends at 25%
			// of the form height.
			setConstraints("lblDesc.left=form.left, lblDesc.top=form.top," +
							"txtDesc.left=lblDesc.left+12,txtDesc.top=lblDesc.bottom," +
							"txtDesc.bottom=form.25%,txtDesc.right=form.right," +
							"chkPrompt.left=txtDesc.left,chkPrompt.top=txtDesc.bottom," +
							"lblLock.left=form.left,lblLock.top=chkPrompt.bottom+12," +
							"unlockedRadio.left=form.left+12,unlockedRadio.top=lblLock.bottom+6," +
							"exclusiveRadio.left=unlockedRadio.right,exclusiveRadio.top=unlockedRadio.top," +
                            "nonExclusiveRadio.left=exclusiveRadio.right,nonExclusiveRadio.top=exclusiveRadio.top," +
                            "chkDeleteWorking.left=form.left, chkDeleteWorking.top=nonExclusiveRadio.bottom+12, " +
							"chkLinkAndPin.left=form.left,chkLinkAndPin.top=chkDeleteWorking.bottom+12," +
							"selectProcessBtn.right=form.right,selectProcessBtn.top=chkLinkAndPin.bottom+6," +
							"txtProcess.left=chkLinkAndPin.left+12,txtProcess.top=selectProcessBtn.top,"+
							"txtProcess.right=selectProcessBtn.left-6,selectProcessBtn.bottom=txtProcess.bottom," +
							"chkFinish.left=txtProcess.left,chkFinish.top=txtProcess.bottom," +
							"lblRevision.left=form.left, lblRevision.top=chkFinish.bottom+12, " +
							"cmbRevision.left=lblRevision.right+6, cmbRevision.top=chkFinish.bottom+12, " +
							"cmbRevision.right=form.right-6,advancedBtn.left=form.left,advancedBtn.top=cmbRevision.bottom+12");

			TabOrder.setTabOrder("lblDesc, txtDesc, chkPrompt, lblLock, unlockedRadio, exclusiveRadio, nonExclusiveRadio, chkDeleteWorking, chkLinkAndPin, selectProcessBtn, txtProcess, chkFinish, lblRevision, cmbRevision, advancedBtn", this);
            initLabelInfo();
            // m_processRules is still false here, so setting Checked may not change the value or
            // fire chkLinkAndPin_CheckedChanged; that is why the enabled states are set by hand.
            chkLinkAndPin.Checked = m_processRules;
            selectProcessBtn.Enabled = m_processRules;
            chkFinish.Enabled = m_processRules;
			unlockedRadio.Checked = true;
			
			com.quavavio.starteam.TypeNames typeNames = m_server.getTypeNames();
			com.quavavio.starteam.Type fileType = m_server.typeForName(typeNames.FILE);
			com.quavavio.starteam.PropertyNames propNames = m_server.getPropertyNames();
			com.quavavio.starteam.Property fileDescProp = fileType.propertyForName(propNames.FILE_DESCRIPTION);
			// Caps the description at the length the server allows for the file description
			// property.
			txtDesc.MaxLength = fileDescProp.getMaxLength();
            // m_convertEOL is still its initial true at this point.
            chkPerformEOL.Enabled = m_convertEOL;
		}

		/**
		 * @param processItem
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#setProcessItem(com.quavavio.starteam.Item)
		 */
		public virtual void setProcessItem(com.quavavio.starteam.Item processItem) 
		{
			m_processItem = processItem;
			if(processItem != null && processItem.getType().getName().Equals(m_server.getTypeNames().REQUIREMENT) == true)
			{
				m_processRO = isRequirementDisabled(processItem);
				// A disabled requirement cannot be marked finished, so the box is turned off and
				// cleared. chkLinkAndPin_CheckedChanged also reads m_processRO so the box stays off.
				if(m_processRO == true)
    				chkFinish.Enabled = chkFinish.Checked = false;					
			}
				
			txtProcess.Text = com.elrevia.starteam.gui.model.ProcessItem.getProcessItemName(processItem);
		} 

		/**
		 * @param items
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#setItems(com.quavavio.starteam.Items)
		 */
		public virtual void setItems(com.quavavio.starteam.Items items) 
		{
			m_items = items;
		} 

		/**
		 * @param processRules
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#setProcessRules(boolean)
		 */
		public virtual void setProcessRules(bool processRules) 
		{
            m_processRules = processRules;
            // Changing Checked fires chkLinkAndPin_CheckedChanged, which updates the select
            // button.
            chkLinkAndPin.Checked = processRules;
            chkFinish.Enabled = processRules;
		} 
        /**
         * @return
         * @see com.elrevia.starteam.gui.model.action.AddFileContext#getProcessRules()
         */
        public virtual bool getProcessRules()
        {
            return m_processRules;
        }
        /**
		 * @param updateStatus
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#setUpdateStatus(boolean)
		 */
		public virtual void setUpdateStatus(bool updateStatus) 
		{
			m_updateStatus = updateStatus;
		} 
		/**
		 * @param convertEOL
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#setConvertEOL(boolean)
		 */
		public virtual void setConvertEOL(bool convertEOL) 
		{
                m_convertEOL = convertEOL;
                chkPerformEOL.Checked = convertEOL;
		}
		/**
		 * @return
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#getDescription()
		 */
		public virtual String getDescription() 
		{
			// Returns null when the user chose to be prompted later, so the typed text is ignored.
			if(chkPrompt.Checked)
                return null;
			return txtDesc.Text;
		} 
		/**
		 * @return
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#getReason()
		 */
		public virtual String getReason() 
		{
			return null;
		} 
		/**
		 * @return
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#getLockStatus()
		 */
		public virtual int getLockStatus() 
		{
			// Codes returned: 0 unlocked, 1 exclusive, 2 non-exclusive. The radios share one
			// container, so normally only one is checked, and the constructor starts on unlocked.
			// 3 is returned only if none is checked.
			if(unlockedRadio.Checked == true)
                return 0;
            if(exclusiveRadio.Checked == true)
                return 1;
            if(nonExclusiveRadio.Checked == true)
                return 2;
            else
                return 3;
		} 
        /**
         * @return
         * @see com.elrevia.starteam.gui.model.action.AddFileContext#getRevisionLabel()
         */
        public virtual com.quavavio.starteam.Label getRevisionLabel()
        {
            return m_revisionLabel;
        }
        /**
         * @return
         * @see com.elrevia.starteam.gui.model.action.AddFileContext#getDeleteWorkingFiles()
         */
        public virtual bool getDeleteWorkingFiles()
        {
            return chkDeleteWorking.Checked;
        }		

		/**
		 * @return
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#getConvertEOL()
		 */
		public virtual bool getConvertEOL() 
		{
            // Reads the box rather than m_convertEOL, so it reflects the last change made in the
            // advanced dialog.
            return chkPerformEOL.Checked;
		} 
		/**
		 * @return
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#getUpdateStatus()
		 */
		public virtual bool getUpdateStatus() 
		{
			return m_updateStatus;
		} 
		/**
		 * @return
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#getProcessItem()
		 */
		public virtual com.quavavio.starteam.Item getProcessItem() 
		{
			return m_processItem;
		} 
		/**
		 * @return
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#getLinkProcessItem()
		 */
		public virtual bool getLinkProcessItem() 
		{
			return chkLinkAndPin.Checked;
		} 
		/**
		 * @return
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#getMarkProcessItemFixed()
		 */
		public virtual bool getMarkProcessItemFixed() 
		{
			return chkFinish.Checked;
		} 
		/**
		 * @return
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#getFileEncoding()
		 */
		public virtual String getFileEncoding() 
		{
            // Returns the platform name of the encoding chosen in the advanced dialog, or null when
            // none is selected. The chooser starts on the default encoding.
            com.elrevia.starteam.util.Encoding enc = cmbEncoding.getSelectedEncoding();
            return enc == null ? null : enc.getPlatformName();
		} 

		/**
		 * @return
		 * @see com.elrevia.starteam.gui.model.action.AddFileContext#getMarkUnlockedFilesReadOnly()
		 */
		public virtual bool getMarkUnlockedFilesReadOnly() 
		{
			return m_markUnlockedFilesRO;
		}
		/// <summary>
		/// advancedDialog is not in this control's Controls collection, so it is disposed here
		/// explicitly along with the designer components.
		/// </summary>
		protected override void  Dispose(bool disposing)
		{
			if( disposing )
			{
                if(components != null)
                    components.Dispose();
                ((System.ComponentModel.Component)advancedDialog).Dispose();
            }
			base.Dispose( disposing );
		}
        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.chkPrompt = new System.Windows.Forms.CheckBox();
            this.lblLock = new System.Windows.Forms.Label();
            this.unlockedRadio = new System.Windows.Forms.RadioButton();
            this.exclusiveRadio = new System.Windows.Forms.RadioButton();
            this.nonExclusiveRadio = new System.Windows.Forms.RadioButton();
            this.chkLinkAndPin = new System.Windows.Forms.CheckBox();
            this.txtProcess = new System.Windows.Forms.TextBox();
            this.selectProcessBtn = new System.Windows.Forms.Button();
            this.chkFinish = new System.Windows.Forms.CheckBox();
            this.advancedBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDesc
            // 
            this.lblDesc.Location = new System.Drawing.Point(8, 8);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(88, 16);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.Text = Res.getActionInfo(ResIDs.ADDFILE_CONTEXT_FILE_DESCRIPTION_BORDER).getText();
            // 
            // txtDesc
            // 
            this.txtDesc.Location = new System.Drawing.Point(24, 32);
            this.txtDesc.Multiline = true;
            this.txtDesc.AcceptsReturn = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(304, 64);
            this.txtDesc.TabIndex = 1;
            this.txtDesc.Text = "";
            // 
            // chkPrompt
            // 
            this.chkPrompt.Location = new System.Drawing.Point(24, 104);
            this.chkPrompt.Name = "chkPrompt";
            this.chkPrompt.Size = new System.Drawing.Size(208, 16);
            this.chkPrompt.TabIndex = 2;
            this.chkPrompt.Text = Res.getActionInfo(ResIDs.ADDFILE_CONTEXT_PROMPT_FOR_DESCRIPTION_CHECKBOX_ACTION).getText();
            this.chkPrompt.CheckedChanged += new System.EventHandler(this.chkPrompt_CheckedChanged);
            // 
            // lblLock
            // 
            this.lblLock.Location = new System.Drawing.Point(24, 136);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new System.Drawing.Size(88, 16);
            this.lblLock.TabIndex = 3;
            this.lblLock.Text = Res.getString(ResIDs.ADDFILE_CONTEXT_MY_LOCK_STATUS_BORDER);
            // 
            // unlockedRadio
            // 
            this.unlockedRadio.Location = new System.Drawing.Point(40, 160);
            this.unlockedRadio.Name = "unlockedRadio";
            this.unlockedRadio.Size = new System.Drawing.Size(72, 16);
            this.unlockedRadio.TabIndex = 4;
            this.unlockedRadio.Text = Res.getActionInfo(ResIDs.ADDFILE_CONTEXT_UNLOCKED_RADIO_ACTION).getText();
            // 
            // exclusiveRadio
            // 
            this.exclusiveRadio.Location = new System.Drawing.Point(120, 160);
            this.exclusiveRadio.Name = "exclusiveRadio";
            this.exclusiveRadio.Size = new System.Drawing.Size(72, 16);
            this.exclusiveRadio.TabIndex = 5;
            this.exclusiveRadio.Text = Res.getActionInfo(ResIDs.ADDFILE_CONTEXT_EXCLUSIVE_RADIO_ACTION).getText();
            // 
            // nonExclusiveRadio
            // 
            this.nonExclusiveRadio.Location = new System.Drawing.Point(200, 160);
            this.nonExclusiveRadio.Name = "nonExclusiveRadio";
            this.nonExclusiveRadio.Size = new System.Drawing.Size(96, 16);
            this.nonExclusiveRadio.TabIndex = 6;
            this.nonExclusiveRadio.Text = Res.getActionInfo(ResIDs.ADDFILE_CONTEXT_NON_EXCLUSIVE_RADIO_ACTION).getText();
            // 
            // chkLinkAndPin
            // 
            this.chkLinkAndPin.Location = new System.Drawing.Point(24, 184);
            this.chkLinkAndPin.Name = "chkLinkAndPin";
            this.chkLinkAndPin.Size = new System.Drawing.Size(160, 16);
            this.chkLinkAndPin.TabIndex = 7;
            this.chkLinkAndPin.Text = Res.getActionInfo(ResIDs.ADDFILE_CONTEXT_LINK_AND_PIN_PROCESS_CHECKBOX_ACTION).getText();
            this.chkLinkAndPin.CheckedChanged += new System.EventHandler(this.chkLinkAndPin_CheckedChanged);
            // 
            // txtProcess
            // 
            this.txtProcess.BackColor = System.Drawing.SystemColors.Control;
            this.txtProcess.Enabled = false;
            this.txtProcess.Location = new System.Drawing.Point(40, 208);
            this.txtProcess.Name = "txtProcess";
            this.txtProcess.Size = new System.Drawing.Size(224, 20);
            this.txtProcess.TabIndex = 8;
            this.txtProcess.Text = "";
            // 
            // selectProcessBtn
            // 
            this.selectProcessBtn.Location = new System.Drawing.Point(280, 208);
            this.selectProcessBtn.Name = "selectProcessBtn";
            this.selectProcessBtn.Size = new System.Drawing.Size(56, 24);
            this.selectProcessBtn.TabIndex = 9;
            this.selectProcessBtn.Text = Res.getActionInfo(ResIDs.ADDFILE_CONTEXT_SELECT_BUTTON_ACTION).getText();
            this.selectProcessBtn.Click += new System.EventHandler(this.selectProcessBtn_Click);
            // 
            // chkFinish
            // 
            this.chkFinish.Location = new System.Drawing.Point(40, 232);
            this.chkFinish.Name = "chkFinish";
            this.chkFinish.Size = new System.Drawing.Size(296, 16);
            this.chkFinish.TabIndex = 10;
            this.chkFinish.Text = Res.getActionInfo(ResIDs.ADDFILE_CONTEXT_MARK_PROCESS_FINISHED_CHECKBOX_ACTION).getText();
            // 
            // chkDeleteWorking
            // 
            this.chkDeleteWorking = new System.Windows.Forms.CheckBox();
            this.chkDeleteWorking.Name = "chkDeleteWorking";
            this.chkDeleteWorking.Text = Res.getActionInfo(ResIDs.ADDFILE_CONTEXT_DELETE_WORKING_FILES_CHECKBOX_ACTION).getText();
            // 
            // lblRevision
            // 
            this.lblRevision = new System.Windows.Forms.Label();
            this.lblRevision.Name = "lblRevision";
            this.lblRevision.Text = Res.getActionInfo(ResIDs.ADVANCED_REVISION_LABEL_ACTION).getText();
            this.lblRevision.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbRevision
            // 
            this.cmbRevision = new System.Windows.Forms.ComboBox();
            this.cmbRevision.Name = "cmbRevision";
            this.cmbRevision.MaxLength = 64;
            // 
            // advancedBtn
            // 
            this.advancedBtn.Location = new System.Drawing.Point(24, 256);
            this.advancedBtn.Name = "advancedBtn";
            this.advancedBtn.Size = new System.Drawing.Size(80, 24);
            this.advancedBtn.TabIndex = 11;
            this.advancedBtn.Text = Res.getActionInfo(ResIDs.ADVANCED_BUTTON_ACTION).getText();
            this.advancedBtn.Click += new System.EventHandler(this.advancedBtn_Click);
            // 
            // AddFileComponent
            //
            this.Controls.Add(advancedBtn);
            this.Controls.Add(chkFinish);
            this.Controls.Add(selectProcessBtn);
            this.Controls.Add(txtProcess);
            this.Controls.Add(chkLinkAndPin);
            this.Controls.Add(nonExclusiveRadio);
            this.Controls.Add(exclusiveRadio);
            this.Controls.Add(unlockedRadio);
            this.Controls.Add(lblLock);
            this.Controls.Add(chkDeleteWorking);
            this.Controls.Add(lblRevision);
            this.Controls.Add(cmbRevision);
            this.Controls.Add(chkPrompt);
            this.Controls.Add(txtDesc);
            this.Controls.Add(lblDesc);
            this.Name = "AddFileComponent";
            this.Size = new System.Drawing.Size(352, 375);
            this.ResumeLayout(false);
        }

        private void InitializeAdvanced()
        {
            this.chkPerformEOL = new System.Windows.Forms.CheckBox();
            this.chkPerformEOL.Name = "chkPerformEOL";
            this.chkPerformEOL.Text = Res.getActionInfo(ResIDs.ADDFILE_CONTEXT_EOL_CONVERSION_CHECKBOX_ACTION).getText();

	            // These controls live only in the advanced dialog's panel, not on this form.
	            this.lblEncoding = new System.Windows.Forms.Label();
	            this.lblEncoding.Name = "lblEncoding";
	            this.lblEncoding.Text = Res.getActionInfo(ResIDs.CHECKOUT_FILE_ENCODING_LABEL).getText();
	            this.lblEncoding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

	            this.cmbEncoding = new EncodingChooser();
	            this.cmbEncoding.setEncodings(com.elrevia.starteam.util.Encoding.getSupportedEncodings());
	            // The chooser starts on the default StarTeam encoding, so getFileEncoding returns
	            // that encoding unless the user changes it.
	            this.cmbEncoding.setSelectedEncoding(com.elrevia.starteam.util.Encoding.getDefaultStarTeamEncoding());
	            this.cmbEncoding.Name = "cmbEncoding";

	            // 
	            // Advanced options panel
	            //
	            FormLayoutControl optionsPanel = new FormLayoutControl();
	            optionsPanel.Controls.Add(chkPerformEOL);
				optionsPanel.Controls.Add(lblEncoding);
	            optionsPanel.Controls.Add(cmbEncoding);
				optionsPanel.Size = new System.Drawing.Size(425, 105);
	            
				// The encoding combo ends at 70% of the panel width, and its label is aligned to
				// the combo's bottom.
				optionsPanel.setConstraints("chkPerformEOL.top=form.top," +
				                      "chkPerformEOL.left=form.left," +
							          "cmbEncoding.top=chkPerformEOL.bottom+12," +
							          "cmbEncoding.right=form.70%," +				        							          
							          "lblEncoding.top=chkPerformEOL.bottom+12," +
							          "lblEncoding.left=form.left," +
							          "lblEncoding.bottom=cmbEncoding.bottom," +
							          "cmbEncoding.left=lblEncoding.right+6");        
								
				TabOrder.setTabOrder("chkPerformEOL, lblEncoding, cmbEncoding", optionsPanel);
				
				//
	            // advancedDialog
	            //
	            this.advancedDialog = new OkCancelDialog(Res.getString(ResIDs.ADVANCED_OPTIONS_DIALOG_TITLE));
	            // The dialog is built once and reused by every click on advancedBtn.
	            this.advancedDialog.addCenterControl(optionsPanel);
        }

        /// <summary>
        /// Fills cmbRevision with a blank entry followed by the view's label names. For example,
        /// with labels L1 and L2, count is 3 and the combo shows "", L1 and L2. The blank entry
        /// means no label.
        /// </summary>
        private void initLabelInfo()
        {
            m_revisionLabels = FileUtils.getRevisionLabels(m_view);
            // The +1 makes room for the blank entry at index 0.
            int count = m_revisionLabels.Length + 1;
            String [] revisionLabels = new String[count];
            revisionLabels[0] = EMPTY_STRING;
		    this.cmbRevision.Items.Add(((System.Object)revisionLabels[0]));
		    for( int i = 0; i < m_revisionLabels.Length; i++ ) 
            {
			    revisionLabels[i+1] = m_revisionLabels[i].getName();
                this.cmbRevision.Items.Add(((System.Object)revisionLabels[i+1]));
            }
        }
		#endregion
        /**
		 * @return
		 * @see com.elrevia.starteam.gui.model.InputValidator#isValidInput()
		 */
		public virtual bool isValidInput()
		{
		    // Validate process item
		    com.quavavio.starteam.Item processItem = getProcessItem();
			// Process validation runs only when process rules apply or the user asked to link;
			// verifyProcessItem reports problems through m_handler.
			if(m_processRules == true || getLinkProcessItem() == true)
			{
  				if(FileUtils.verifyProcessItem(processItem, getLinkProcessItem(), m_processRules, m_handler) == false)
					return false;
			}
            
            //Validate revision label
            Object selectedLabelName = cmbRevision.SelectedItem;
            // SelectedItem is null when the user typed a name instead of picking one, so the typed
            // text is used.
            if(selectedLabelName == null)
                selectedLabelName = cmbRevision.Text;
            // A blank entry leaves m_revisionLabel as it was; a non-blank name is turned into a
            // label for the view.
            if(selectedLabelName != null && selectedLabelName.ToString().Equals(EMPTY_STRING) == false)
                m_revisionLabel = FileUtils.createRevisionLabel(selectedLabelName.ToString(), m_view);
			return true;
		} 

        private bool isRequirementDisabled(com.quavavio.starteam.Item item)
		{	
			// Reads the requirement's Disabled property; only the value 1 counts as disabled.
			int disabled = item.getInt(REQ_DISABLED);
			return (disabled == 1) ? true:false;
		}

        private void advancedBtn_Click(System.Object  sender, System.EventArgs  e)
        {
            // The state is saved so that cancelling the dialog puts the EOL box back as it was.
            bool bOldPerformEOL = chkPerformEOL.Checked;
            advancedDialog.ShowDialog(this);

            if (!advancedDialog.getIsOK())
            {
                chkPerformEOL.Checked = bOldPerformEOL;
            }

        }

        private void chkPrompt_CheckedChanged(System.Object  sender, System.EventArgs  e)
		{
			bool checkStatus = true;
			// XOR with true negates, so checking the prompt box disables the description text box
			// and unchecking enables it.
			txtDesc.Enabled = chkPrompt.Checked^checkStatus;
		}

        private void chkLinkAndPin_CheckedChanged(System.Object  sender, System.EventArgs  e)
		{
			bool checkStatus = chkLinkAndPin.Checked;
			selectProcessBtn.Enabled = checkStatus;
			// Finish stays off when linking is off or the requirement is disabled. For example,
			// Checked=true and m_processRO=true gives Enabled=false, and the box is then cleared.
			chkFinish.Enabled = (checkStatus && !m_processRO);
			if(chkFinish.Enabled == false)
				chkFinish.Checked = false;	
		}

		private void selectProcessBtn_Click(System.Object  sender, System.EventArgs  e)
		{
		    // The chooser gets the items and server, may not link items, and validates its own
		    // input before the dialog can close with OK.
		    ProcessItemComponent processItemComponent = new ProcessItemComponent();
			processItemComponent.setItems(m_items);
            processItemComponent.setServer(m_server);
		    processItemComponent.setAllowLinkItems(false);
            
            OkCancelDialog processDialog = new OkCancelDialog(Res.getString(ResIDs.SELECT_PROCESS_ITEM_TITLE));
            processDialog.addCenterControl(processItemComponent);
            processDialog.setInputValidator(processItemComponent);
            processDialog.ShowDialog(this);
            if(processDialog.getIsOK())
            {
                try
                {
                    com.quavavio.starteam.Item processItem = processItemComponent.getProcessItem();
                    // The choice is stored both in the shared ProcessItem model and on this form;
                    // setProcessItem refreshes txtProcess and the disabled-requirement state.
                    com.elrevia.starteam.gui.model.ProcessItem.setProcessItem(processItem);
                    setProcessItem(processItem);
                }
                catch(java.io.IOException e0)
                {
                    // An IOException from storing the item is reported through the form's error
                    // handler at ERROR level.
                    m_handler.handleError(null, null, e0, null, null, 0, 0, com.elrevia.starteam.gui.model.ErrorHandler.ERROR);
                }
            }            
            // The dialog is disposed whether it closed with OK or Cancel.
            processDialog.Dispose();
		}

    }
}
