using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// The check-in options for the selected files: the comment (the reason), the lock kept
	/// after the check-in, forcing the check-in, deleting the working files, converting line
	/// ends, the process item linked to the new revisions and marked fixed, marking the change
	/// requests linked to the files fixed, the revision label attached (or moved) and the file
	/// encoding. A project that requires a comment refuses an empty one.
	/// </summary>
	public class CheckinFileComponent : FormLayoutControl, CheckinContext, InputValidator
	{
		private System.Windows.Forms.Label lblReason;
		private TextBox txtReason;
		private RadioButton unlockedRadio, exclusiveRadio, nonExclusiveRadio, keepRadio;
		private CheckBox chkForce, chkDeleteWorking, chkPerformEOL;
		private CheckBox chkLinkProcess, chkMarkProcessFixed, chkMarkCRsFixed, chkMoveLabel;
		private TextBox txtProcess;
		private Button selectProcessBtn;
		private System.Windows.Forms.Label lblRevision, lblEncoding;
		private ComboBox cmbRevision;
		private EncodingChooser cmbEncoding;
		private com.quavavio.starteam.Item m_processItem;
		private com.quavavio.starteam.Label m_revisionLabel;
		private com.quavavio.starteam.View m_view;
		private com.quavavio.starteam.Items m_items;
		private bool m_markUnlockedFilesRO;
		private ErrorHandlerImpl m_handler;

		public CheckinFileComponent(com.quavavio.starteam.View view) : base()
		{
			m_view = view;
			m_handler = new ErrorHandlerImpl(this);
			// Unlocked files are marked read-only when the project or the client option asks it.
			// This is decided once, here.
			m_markUnlockedFilesRO = FileUtils.getProjectMarkUnlockedFilesReadOnly(view.getProject()) || FileUtils.getClientMarkUnlockedFilesReadOnly();
			lblReason = new System.Windows.Forms.Label();
			lblReason.Name = "lblReason";
			lblReason.Text = Res.getString(ResIDs.CHECKIN_CONTEXT_COMMENT_BORDER);
			txtReason = new TextBox();
			txtReason.Name = "txtReason";
			txtReason.Multiline = true;
			txtReason.Size = new System.Drawing.Size(360, 80);
			unlockedRadio = radio("unlockedRadio", ResIDs.CHECKIN_CONTEXT_UNLOCK_RADIO_ACTION);
			exclusiveRadio = radio("exclusiveRadio", ResIDs.CHECKIN_CONTEXT_EXCLUSIVE_RADIO_ACTION);
			nonExclusiveRadio = radio("nonExclusiveRadio", ResIDs.CHECKIN_CONTEXT_NON_EXCLUSIVE_RADIO_ACTION);
			keepRadio = radio("keepRadio", ResIDs.CHECKIN_CONTEXT_KEEP_CURRENT_RADIO_ACTION);
			chkForce = check("chkForce", ResIDs.CHECKIN_CONTEXT_FORCE_CHECKBOX_ACTION);
			chkDeleteWorking = check("chkDeleteWorking", ResIDs.CHECKIN_CONTEXT_DELETE_WORKING_FILES_CHECKBOX_ACTION);
			chkPerformEOL = check("chkPerformEOL", ResIDs.CHECKIN_CONTEXT_EOL_CONVERSION_CHECKBOX_ACTION);
			chkLinkProcess = check("chkLinkProcess", ResIDs.CHECKIN_CONTEXT_LINK_PROCESS_CHECKBOX_ACTION);
			chkMarkProcessFixed = check("chkMarkProcessFixed", ResIDs.CHECKIN_CONTEXT_MARK_PROCESS_FIXED_CHECKBOX_ACTION);
			chkMarkCRsFixed = check("chkMarkCRsFixed", ResIDs.CHECKIN_CONTEXT_MARK_CRS_FIXED_CHECKBOX_ACTION);
			chkMoveLabel = check("chkMoveLabel", ResIDs.CHECKIN_CONTEXT_MOVE_LABEL_CHECKBOX_ACTION);
			txtProcess = new TextBox();
			txtProcess.Name = "txtProcess";
			txtProcess.ReadOnly = true;
			selectProcessBtn = new Button();
			selectProcessBtn.Name = "selectProcessBtn";
			selectProcessBtn.Text = Res.getActionInfo(ResIDs.CHECKIN_CONTEXT_SELECT_BUTTON_ACTION).getText();
			selectProcessBtn.Click += new EventHandler(selectProcessBtn_Click);
			lblRevision = new System.Windows.Forms.Label();
			lblRevision.Name = "lblRevision";
			lblRevision.Text = Res.getActionInfo(ResIDs.ADVANCED_REVISION_LABEL_ACTION).getText();
			lblRevision.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			cmbRevision = new ComboBox();
			cmbRevision.Name = "cmbRevision";
			// An empty first entry means no label; a typed name makes a new revision label.
			cmbRevision.Items.Add("");
			foreach (com.quavavio.starteam.Label label in FileUtils.getRevisionLabels(view))
				cmbRevision.Items.Add(label.getName());
			lblEncoding = new System.Windows.Forms.Label();
			lblEncoding.Name = "lblEncoding";
			lblEncoding.Text = Res.getActionInfo(ResIDs.CHECKOUT_FILE_ENCODING_LABEL).getText();
			lblEncoding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			cmbEncoding = new EncodingChooser();
			cmbEncoding.Name = "cmbEncoding";
			com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
			chkPerformEOL.Checked = options.getFilePerformEOLConversion();
			// The default lock choice follows the client option: clearing locks selects unlocked,
			// otherwise the current lock is kept.
			if (options.getFileClearLocksOnCheckIn())
				unlockedRadio.Checked = true;
			else
				keepRadio.Checked = true;
			this.Controls.AddRange(new Control[] { lblReason, txtReason, unlockedRadio, exclusiveRadio, nonExclusiveRadio, keepRadio, chkForce, chkDeleteWorking, chkPerformEOL,
				chkLinkProcess, txtProcess, selectProcessBtn, chkMarkProcessFixed, chkMarkCRsFixed, lblRevision, cmbRevision, chkMoveLabel, lblEncoding, cmbEncoding });
			this.Size = new System.Drawing.Size(380, 440);
			// Each row is placed below the previous one. The revision and encoding labels take the
			// top and bottom of their combos, and the process box is indented 12 under its check
			// box.
			setConstraints("lblReason.left=form.left+6,lblReason.top=form.top+6,txtReason.left=form.left+6,txtReason.top=lblReason.bottom+2,txtReason.right=form.right-6,"
				+ "unlockedRadio.left=form.left+6,unlockedRadio.top=txtReason.bottom+6,exclusiveRadio.left=unlockedRadio.right+6,exclusiveRadio.top=unlockedRadio.top,"
				+ "nonExclusiveRadio.left=exclusiveRadio.right+6,nonExclusiveRadio.top=unlockedRadio.top,keepRadio.left=form.left+6,keepRadio.top=unlockedRadio.bottom+2,"
				+ "chkForce.left=form.left+6,chkForce.top=keepRadio.bottom+6,chkDeleteWorking.left=form.left+6,chkDeleteWorking.top=chkForce.bottom+2,"
				+ "chkPerformEOL.left=form.left+6,chkPerformEOL.top=chkDeleteWorking.bottom+2,"
				+ "chkLinkProcess.left=form.left+6,chkLinkProcess.top=chkPerformEOL.bottom+6,selectProcessBtn.right=form.right-6,selectProcessBtn.top=chkLinkProcess.bottom+2,"
				+ "txtProcess.left=chkLinkProcess.left+12,txtProcess.top=selectProcessBtn.top,txtProcess.right=selectProcessBtn.left-6,"
				+ "chkMarkProcessFixed.left=txtProcess.left,chkMarkProcessFixed.top=selectProcessBtn.bottom+2,chkMarkCRsFixed.left=form.left+6,chkMarkCRsFixed.top=chkMarkProcessFixed.bottom+6,"
				+ "lblRevision.left=form.left+6,lblRevision.top=cmbRevision.top,lblRevision.bottom=cmbRevision.bottom,cmbRevision.left=lblRevision.right+6,cmbRevision.top=chkMarkCRsFixed.bottom+6,cmbRevision.right=form.right-6,"
				+ "chkMoveLabel.left=cmbRevision.left,chkMoveLabel.top=cmbRevision.bottom+2,"
				+ "lblEncoding.left=form.left+6,lblEncoding.top=cmbEncoding.top,lblEncoding.bottom=cmbEncoding.bottom,cmbEncoding.left=lblEncoding.right+6,cmbEncoding.top=chkMoveLabel.bottom+6");
		}

		private RadioButton radio(string name, string key)
		{
			RadioButton button = new RadioButton();
			button.Name = name;
			// AutoSize gives each radio its text's width, which the constraints use to place the
			// next one to its right.
			button.AutoSize = true;
			button.Text = Res.getActionInfo(key).getText();
			return button;
		}

		private CheckBox check(string name, string key)
		{
			CheckBox box = new CheckBox();
			box.Name = name;
			box.AutoSize = true;
			box.Text = Res.getActionInfo(key).getText();
			return box;
		}

		public virtual void setItems(com.quavavio.starteam.Items items)
		{
			m_items = items;
		}

		/// <summary>
		/// The change request, task or requirement the check-in is done for.
		/// </summary>
		public virtual void setProcessItem(com.quavavio.starteam.Item processItem)
		{
			m_processItem = processItem;
			txtProcess.Text = ProcessItem.getProcessItemName(processItem);
		}

		private void selectProcessBtn_Click(object sender, EventArgs e)
		{
			ProcessItemComponent component = new ProcessItemComponent();
			component.setItems(m_items);
			component.setServer(m_view.getServer());
			component.setAllowLinkItems(false);
			OkCancelDialog dialog = new OkCancelDialog(Res.getString(ResIDs.SELECT_PROCESS_ITEM_TITLE));
			dialog.addCenterControl(component);
			dialog.setInputValidator(component);
			dialog.ShowDialog(this);
			// Cancel keeps the previous process item.
			if (dialog.getIsOK())
				setProcessItem(component.getProcessItem());
			dialog.Dispose();
		}

		public virtual string getReason()
		{
			return txtReason.Text;
		}

		/// <summary>
		/// 0 unlocked, 1 exclusive, 2 non-exclusive, 3 the lock the file has now.
		/// </summary>
		public virtual int getLockStatus()
		{
			// The first checked radio wins. With none checked the answer is 3.
			if (unlockedRadio.Checked) return 0;
			if (exclusiveRadio.Checked) return 1;
			if (nonExclusiveRadio.Checked) return 2;
			return 3;
		}

		public virtual bool getForceCheckin() { return chkForce.Checked; }
		public virtual bool getDeleteWorkingFiles() { return chkDeleteWorking.Checked; }
		public virtual com.quavavio.starteam.Item getProcessItem() { return m_processItem; }
		/// <summary>
		/// Null until isValidInput has run.
		/// </summary>
		public virtual com.quavavio.starteam.Label getRevisionLabel() { return m_revisionLabel; }
		public virtual bool getMoveLabelIfAssigned() { return chkMoveLabel.Checked; }
		public virtual bool getConvertEOL() { return chkPerformEOL.Checked; }
		/// <summary>
		/// Always true.
		/// </summary>
		public virtual bool getUpdateStatus() { return true; }
		public virtual bool getLinkProcessItem() { return chkLinkProcess.Checked; }
		public virtual bool getMarkProcessItemFixed() { return chkMarkProcessFixed.Checked; }
		public virtual bool getMarkUnlockedFilesReadOnly() { return m_markUnlockedFilesRO; }
		/// <summary>
		/// Null when no encoding is chosen.
		/// </summary>
		public virtual string getFileEncoding() { com.elrevia.starteam.util.Encoding enc = cmbEncoding.getSelectedEncoding(); return enc == null ? null : enc.getPlatformName(); }

		/// <summary>
		/// The change requests linked to the files, when they are to be marked fixed.
		/// </summary>
		public virtual com.quavavio.starteam.ChangeRequest[] getMarkAsFixed()
		{
			System.Collections.ArrayList crs = new System.Collections.ArrayList();
			com.quavavio.starteam.Server server = m_view.getServer();
			// An unchecked box gives an empty array. Otherwise setItems must have been called.
			// Both ends of each link are tested, and the type names are compared by value and
			// case-sensitively. A request linked to the files more than once appears more than
			// once.
			for (int i = 0; chkMarkCRsFixed.Checked && i < m_items.size(); i++)
				foreach (com.quavavio.starteam.Link link in server.findLinks(m_items.getAt(i)))
					foreach (com.quavavio.starteam.LinkEndpoint end in new com.quavavio.starteam.LinkEndpoint[] { link.getParentEndpoint(), link.getChildEndpoint() })
						if (end.getType().getName() == server.getTypeNames().CHANGEREQUEST)
							crs.Add(m_view.findItem(end.getType(), end.getItemID()));
			return (com.quavavio.starteam.ChangeRequest[])crs.ToArray(typeof(com.quavavio.starteam.ChangeRequest));
		}

		/// <summary>
		/// A project that requires a check-in comment refuses an empty one; linking or marking a
		/// process item needs a valid one. The revision label named is found or made here.
		/// </summary>
		public virtual bool isValidInput()
		{
			// A comment of only whitespace counts as empty.
			if (FileUtils.requiresCheckinComment(m_view.getProject()) && txtReason.Text.Trim().Length == 0)
			{
				m_handler.handleMessage(null, Res.getString(ResIDs.CHECKIN_CONTEXT_REASON_REQUIRED_WARNING_MSG), null, 0, 0, ErrorHandler.WARNING);
				return false;
			}
			// The process item is checked only when it is to be linked or marked fixed.
			if ((chkLinkProcess.Checked || chkMarkProcessFixed.Checked) && !FileUtils.verifyProcessItem(m_processItem, chkLinkProcess.Checked, false, m_handler))
				return false;
			// The label is found or made from the combo's text only after the other checks pass,
			// so a refused input creates no label. A typed name is used as well as a picked one.
			m_revisionLabel = FileUtils.createRevisionLabel(cmbRevision.Text, m_view);
			return true;
		}
	}
}
