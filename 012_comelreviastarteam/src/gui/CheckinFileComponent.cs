using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// The check-in options for the selected files: the comment (the reason), the lock kept
	/// after the check-in, forcing the check-in, deleting the working files and converting line
	/// ends. A project that requires a comment refuses an empty one.
	/// </summary>
	public class CheckinFileComponent : FormLayoutControl, CheckinContext, InputValidator
	{
		private System.Windows.Forms.Label lblReason;
		private TextBox txtReason;
		private RadioButton unlockedRadio, exclusiveRadio, nonExclusiveRadio, keepRadio;
		private CheckBox chkForce, chkDeleteWorking, chkPerformEOL;
		private com.quavavio.starteam.View m_view;
		private com.quavavio.starteam.Items m_items;
		private bool m_markUnlockedFilesRO;
		private ErrorHandlerImpl m_handler;

		public CheckinFileComponent(com.quavavio.starteam.View view) : base()
		{
			m_view = view;
			m_handler = new ErrorHandlerImpl(this);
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
			com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
			chkPerformEOL.Checked = options.getFilePerformEOLConversion();
			if (options.getFileClearLocksOnCheckIn())
				unlockedRadio.Checked = true;
			else
				keepRadio.Checked = true;
			this.Controls.AddRange(new Control[] { lblReason, txtReason, unlockedRadio, exclusiveRadio, nonExclusiveRadio, keepRadio, chkForce, chkDeleteWorking, chkPerformEOL });
			this.Size = new System.Drawing.Size(380, 280);
			setConstraints("lblReason.left=form.left+6,lblReason.top=form.top+6,txtReason.left=form.left+6,txtReason.top=lblReason.bottom+2,txtReason.right=form.right-6,"
				+ "unlockedRadio.left=form.left+6,unlockedRadio.top=txtReason.bottom+6,exclusiveRadio.left=unlockedRadio.right+6,exclusiveRadio.top=unlockedRadio.top,"
				+ "nonExclusiveRadio.left=exclusiveRadio.right+6,nonExclusiveRadio.top=unlockedRadio.top,keepRadio.left=form.left+6,keepRadio.top=unlockedRadio.bottom+2,"
				+ "chkForce.left=form.left+6,chkForce.top=keepRadio.bottom+6,chkDeleteWorking.left=form.left+6,chkDeleteWorking.top=chkForce.bottom+2,"
				+ "chkPerformEOL.left=form.left+6,chkPerformEOL.top=chkDeleteWorking.bottom+2");
		}

		private RadioButton radio(string name, string key)
		{
			RadioButton button = new RadioButton();
			button.Name = name;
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

		public virtual string getReason()
		{
			return txtReason.Text;
		}

		/// <summary>
		/// 0 unlocked, 1 exclusive, 2 non-exclusive, 3 the lock the file has now.
		/// </summary>
		public virtual int getLockStatus()
		{
			if (unlockedRadio.Checked) return 0;
			if (exclusiveRadio.Checked) return 1;
			if (nonExclusiveRadio.Checked) return 2;
			return 3;
		}

		public virtual bool getForceCheckin() { return chkForce.Checked; }
		public virtual bool getDeleteWorkingFiles() { return chkDeleteWorking.Checked; }
		public virtual com.quavavio.starteam.Item getProcessItem() { return null; }
		public virtual com.quavavio.starteam.Label getRevisionLabel() { return null; }
		public virtual bool getMoveLabelIfAssigned() { return false; }
		public virtual bool getConvertEOL() { return chkPerformEOL.Checked; }
		public virtual bool getUpdateStatus() { return true; }
		public virtual com.quavavio.starteam.ChangeRequest[] getMarkAsFixed() { return new com.quavavio.starteam.ChangeRequest[0]; }
		public virtual bool getLinkProcessItem() { return false; }
		public virtual bool getMarkProcessItemFixed() { return false; }
		public virtual bool getMarkUnlockedFilesReadOnly() { return m_markUnlockedFilesRO; }
		public virtual string getFileEncoding() { return null; }

		/// <summary>
		/// A project that requires a check-in comment refuses an empty one.
		/// </summary>
		public virtual bool isValidInput()
		{
			if (FileUtils.requiresCheckinComment(m_view.getProject()) && txtReason.Text.Trim().Length == 0)
			{
				m_handler.handleMessage(null, Res.getString(ResIDs.CHECKIN_CONTEXT_REASON_REQUIRED_WARNING_MSG), null, 0, 0, ErrorHandler.WARNING);
				return false;
			}
			return true;
		}
	}
}
