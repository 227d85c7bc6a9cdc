/*
 * Builds a Windows Forms panel that collects e-mail recipients, subject, body text and several
 * send options. The To and CC buttons each open a modal user chooser. An accepted choice replaces
 * m_to or m_cc, is shown as a "; "-joined name list, and triggers fixEnablement, which tells every
 * registered OkEnablerListener whether any recipient exists. setSupportsAttachments shows or hides
 * the attachment and HTML checkboxes and switches between two layout constraint strings and tab
 * orders. setAllUsers supplies the user pool that both choosers offer; until it is called that
 * pool is null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Collections;
using com.elrevia.starteam;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui {
	public class EmailItemsComponent : FormLayoutControl, OkEnabler {
		/// <summary>
		/// Separator placed between names in the recipient boxes; users A, B and C display as "A;
		/// B; C".
		/// </summary>
		const string DELIMITER = "; ";
		const string EMPTY = "";
		
		/// <summary>
		/// Starts false, so the constructor lays out the variant without the attachment and HTML
		/// checkboxes, and setSupportsAttachments(false) at startup changes nothing.
		/// </summary>
		bool m_supportsAttachments = false;
		/// <summary>
		/// Pool handed to each chooser; it stays null until setAllUsers is called.
		/// </summary>
		User[] m_users;
		/// <summary>
		/// Recipient lists start as empty arrays rather than null, so fixEnablement and setUserList
		/// can read Length before any choice is made.
		/// </summary>
		User[] m_to = new User[0];
		User[] m_cc = new User[0];
		
		/// <summary>
		/// ArrayList allows duplicates, so a listener added twice is notified twice, and Remove
		/// drops only one of its entries.
		/// </summary>
		ArrayList m_listeners;
		
		/// <summary>
		/// The two branches differ only in the checkbox rows: with attachments, attachmentsChk
		/// follows shortcutChk, htmlChk gets its own row, and bodyLabel sits below htmlChk instead
		/// of sendCopyChk. Hidden checkboxes are left out of both the constraints and the tab
		/// order.
		/// </summary>
		private void redisplayComponents() {
			if (m_supportsAttachments) {
				attachmentsChk.Visible = true;
				htmlChk.Visible = true;
				setConstraints("toBtn.left=form.left,toBtn.top=form.top,ccBtn.left=toBtn.left,ccBtn.top=toBtn.bottom+6,ccBtn.right=toBtn.right,toUsersTxt.left=form.12%+6,toUsersTxt.right=form.right,toUsersTxt.top=form.top,toBtn.bottom=toUsersTxt.bottom,toBtn.right=toUsersTxt.left-6,ccUsersTxt.left=toUsersTxt.left,ccUsersTxt.right=toUsersTxt.right,ccUsersTxt.top=toUsersTxt.bottom+6,ccBtn.bottom=ccUsersTxt.bottom,subjectLabel.left=toBtn.left,subjectLabel.right=toBtn.right,subjectLabel.top=ccBtn.bottom+6,subjectTxt.left=toUsersTxt.left,subjectTxt.right=toUsersTxt.right,subjectTxt.top=ccUsersTxt.bottom+6,subjectLabel.bottom=subjectTxt.bottom,sendCopyChk.left=form.left,sendCopyChk.top=subjectTxt.bottom+6,shortcutChk.left=sendCopyChk.right,shortcutChk.top=sendCopyChk.top,attachmentsChk.left=shortcutChk.right,attachmentsChk.top=sendCopyChk.top,htmlChk.left=form.left,htmlChk.top=sendCopyChk.bottom+6,bodyLabel.left=form.left,bodyLabel.top=htmlChk.bottom+6,bodyTxt.left=form.left,bodyTxt.right=form.right,bodyTxt.top=bodyLabel.bottom,bodyTxt.bottom=form.bottom");
				TabOrder.setTabOrder("toBtn, toUsersTxt, ccBtn, ccUsersTxt, subjectLabel, subjectTxt, sendCopyChk, shortcutChk, attachmentsChk, htmlChk, bodyLabel, bodyTxt", this);
			} else {
				attachmentsChk.Visible = false;
				htmlChk.Visible = false;
				setConstraints("toBtn.left=form.left,toBtn.top=form.top,ccBtn.left=toBtn.left,ccBtn.top=toBtn.bottom+6,ccBtn.right=toBtn.right,toUsersTxt.left=form.12%+6,toUsersTxt.right=form.right,toUsersTxt.top=form.top,toBtn.bottom=toUsersTxt.bottom,toBtn.right=toUsersTxt.left-6,ccUsersTxt.left=toUsersTxt.left,ccUsersTxt.right=toUsersTxt.right,ccUsersTxt.top=toUsersTxt.bottom+6,ccBtn.bottom=ccUsersTxt.bottom,subjectLabel.left=toBtn.left,subjectLabel.right=toBtn.right,subjectLabel.top=ccBtn.bottom+6,subjectTxt.left=toUsersTxt.left,subjectTxt.right=toUsersTxt.right,subjectTxt.top=ccUsersTxt.bottom+6,subjectLabel.bottom=subjectTxt.bottom,sendCopyChk.left=form.left,sendCopyChk.top=subjectTxt.bottom+6,shortcutChk.left=sendCopyChk.right,shortcutChk.top=sendCopyChk.top,bodyLabel.left=form.left,bodyLabel.top=sendCopyChk.bottom+6,bodyTxt.left=form.left,bodyTxt.right=form.right,bodyTxt.top=bodyLabel.bottom,bodyTxt.bottom=form.bottom");
				TabOrder.setTabOrder("toBtn, toUsersTxt, ccBtn, ccUsersTxt, subjectLabel, subjectTxt, sendCopyChk, shortcutChk, bodyLabel, bodyTxt", this);
			}
		}

		public EmailItemsComponent() {
			components = null;
			InitializeComponent();

			m_listeners = new ArrayList();

			// This call must come after InitializeComponent, because the constraints and tab order
			// refer to controls created there.
			redisplayComponents();
		}

		/// <summary>
		/// Registration does not notify the listener; its first call comes only after a chooser is
		/// accepted.
		/// </summary>
		public virtual void  addOkEnablerListener(OkEnablerListener l) {
			m_listeners.Add(l);
		}
		
		public virtual void  removeOkEnablerListener(OkEnablerListener l) {
			m_listeners.Remove(l);
		}
		
		public virtual void  setSupportsAttachments(bool value) {
			if (value != m_supportsAttachments) {
				m_supportsAttachments = value;
				redisplayComponents();
			}
		}

		public virtual void  setAllUsers(User[] value) {
			m_users = value;
		}

		/// <summary>
		/// Returns the stored array itself, not a copy; it is empty when no primary recipients were
		/// chosen.
		/// </summary>
		public virtual User[] getToUsers() {
			return m_to;
		}

		public virtual User[] getCCUsers() {
			return m_cc;
		}

		public virtual bool isCopyMyself() {
			return sendCopyChk.Checked;
		}

		public virtual String getSubject() {
			return subjectTxt.Text;
		}

		public virtual void  setSubject(String value) {
			subjectTxt.Text = value;
		}

		public virtual String getBody() {
			return bodyTxt.Text;
		}

		public virtual bool isAttachShortcut() {
			return shortcutChk.Checked;
		}

		public virtual bool isSendAttachments() {
			return attachmentsChk.Checked;
		}
		
		public virtual bool isHTMLItems() {
			return htmlChk.Checked;
		}
		
		/// <summary>
		/// The chooser is seeded with the pool and the current To list. Only OK with a non-null
		/// selection replaces m_to, refreshes the text box and notifies listeners. Cancel or a null
		/// selection keeps the old list. The dialog is disposed once ShowDialog returns.
		/// </summary>
		void toBtn_Click(Object sender, EventArgs e) {
			UserListChooser choose = new UserListChooser();
			choose.initializeUsers(m_users, m_to);
			
			OkCancelDialog dlg = new OkCancelDialog(Res.getString(ResIDs.PRIMARY_MAIL_RECIPIENTS_DIALOG_TITLE));
			dlg.addCenterControl(choose);
			dlg.ShowDialog(this);
			
			if (dlg.getIsOK()) {
				User[] selected = choose.getModel().getSelectedUsers();
				if (selected != null) {
					m_to = selected;
					setUserList(toUsersTxt, m_to);
					fixEnablement();
				}
			}
			
			dlg.Dispose();
		}

		/// <summary>
		/// Same flow as toBtn_Click, but for the CC list and under its own dialog title.
		/// </summary>
		void ccBtn_Click(Object sender, EventArgs e) {
			UserListChooser choose = new UserListChooser();
			choose.initializeUsers(m_users, m_cc);
			
			OkCancelDialog dlg = new OkCancelDialog(Res.getString(ResIDs.SECONDARY_MAIL_RECIPIENTS_DIALOG_TITLE));
			dlg.addCenterControl(choose);
			dlg.ShowDialog(this);
			if (dlg.getIsOK()) {
				User[] selected = choose.getModel().getSelectedUsers();
				if (selected != null) {
					m_cc = selected;
					setUserList(ccUsersTxt, m_cc);
					fixEnablement();
				}
			}

			dlg.Dispose();
		}
		
		/// <summary>
		/// OK is enabled when either list is non-empty. For example, an empty To list with one CC
		/// user gives true. Every listener receives the same value.
		/// </summary>
		void fixEnablement() {
			bool ena = (m_to.Length>0 || m_cc.Length>0);
			IEnumerator e = m_listeners.GetEnumerator();
			while (e.MoveNext()) {
				OkEnablerListener listener = (OkEnablerListener)e.Current;
				listener.setOKEnabled(ena);
			}
		}
		
		/// <summary>
		/// The delimiter goes before every name except the first, so there is no leading or
		/// trailing separator, and an empty list yields an empty string.
		/// </summary>
		void setUserList(TextBox field, User[] list) {
			StringBuilder buf = new StringBuilder();
			for (int i=0; i<list.Length; i++) {
				if (i != 0) buf.Append(DELIMITER);
				buf.Append(list[i].getName());
			}
			field.Text = buf.ToString();
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.toBtn = new System.Windows.Forms.Button();
            this.ccBtn = new System.Windows.Forms.Button();
            this.toUsersTxt = new System.Windows.Forms.TextBox();
            this.ccUsersTxt = new System.Windows.Forms.TextBox();
            this.subjectLabel = new System.Windows.Forms.Label();
            this.subjectTxt = new System.Windows.Forms.TextBox();
            this.sendCopyChk = new System.Windows.Forms.CheckBox();
            this.bodyLabel = new System.Windows.Forms.Label();
            this.bodyTxt = new System.Windows.Forms.TextBox();
            this.shortcutChk = new System.Windows.Forms.CheckBox();
            this.attachmentsChk = new System.Windows.Forms.CheckBox();
            this.htmlChk = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // toBtn
            // 
            this.toBtn.Location = new System.Drawing.Point(8, 8);
            this.toBtn.Name = "toBtn";
            this.toBtn.Size = new System.Drawing.Size(40, 23);
            this.toBtn.TabIndex = 0;
            this.toBtn.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.MAIL_DIALOG_TO_BUTTON_ACTION).getText();
            this.toBtn.Click += new System.EventHandler(this.toBtn_Click);
            // 
            // ccBtn
            // 
            this.ccBtn.Location = new System.Drawing.Point(8, 40);
            this.ccBtn.Name = "ccBtn";
            this.ccBtn.Size = new System.Drawing.Size(40, 23);
            this.ccBtn.TabIndex = 1;
            this.ccBtn.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.MAIL_DIALOG_CC_BUTTON_ACTION).getText();
            this.ccBtn.Click += new System.EventHandler(this.ccBtn_Click);
            // 
            // toUsersTxt
            // 
            this.toUsersTxt.Enabled = false;
            this.toUsersTxt.Location = new System.Drawing.Point(56, 8);
            this.toUsersTxt.Name = "toUsersTxt";
            this.toUsersTxt.Size = new System.Drawing.Size(360, 20);
            this.toUsersTxt.TabIndex = 2;
            this.toUsersTxt.Text = "";
            // 
            // ccUsersTxt
            // 
            this.ccUsersTxt.Enabled = false;
            this.ccUsersTxt.Location = new System.Drawing.Point(56, 40);
            this.ccUsersTxt.Name = "ccUsersTxt";
            this.ccUsersTxt.Size = new System.Drawing.Size(360, 20);
            this.ccUsersTxt.TabIndex = 3;
            this.ccUsersTxt.Text = "";
            // 
            // subjectLabel
            // 
            this.subjectLabel.Location = new System.Drawing.Point(8, 72);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Size = new System.Drawing.Size(48, 16);
            this.subjectLabel.TabIndex = 4;
            this.subjectLabel.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.SEND_MAIL_SUBJECT_LABEL_ACTION).getText();
            this.subjectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // subjectTxt
            // 
            this.subjectTxt.Location = new System.Drawing.Point(56, 72);
            this.subjectTxt.Name = "subjectTxt";
            this.subjectTxt.Size = new System.Drawing.Size(360, 20);
            this.subjectTxt.TabIndex = 5;
            this.subjectTxt.Text = "";
            // 
            // sendCopyChk
            // 
            this.sendCopyChk.Location = new System.Drawing.Point(8, 104);
            this.sendCopyChk.Name = "sendCopyChk";
            this.sendCopyChk.Size = new System.Drawing.Size(136, 16);
            this.sendCopyChk.TabIndex = 6;
            this.sendCopyChk.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.MAIL_DIALOG_SEND_COPY_TO_SELF_CHECKBOX_ACTION).getText();
            // 
            // bodyLabel
            // 
            this.bodyLabel.Location = new System.Drawing.Point(8, 152);
            this.bodyLabel.Name = "bodyLabel";
            this.bodyLabel.Size = new System.Drawing.Size(160, 16);
            this.bodyLabel.TabIndex = 7;
            this.bodyLabel.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.SEND_MAIL_ADD_TEXT_LABEL_ACTION).getText();
            // 
            // bodyTxt
            // 
            this.bodyTxt.AcceptsReturn = true;
            this.bodyTxt.Location = new System.Drawing.Point(8, 176);
            this.bodyTxt.Multiline = true;
            this.bodyTxt.Name = "bodyTxt";
            this.bodyTxt.Size = new System.Drawing.Size(408, 392);
            this.bodyTxt.TabIndex = 8;
            this.bodyTxt.Text = "";
            // 
            // shortcutChk
            // 
            this.shortcutChk.Location = new System.Drawing.Point(144, 104);
            this.shortcutChk.Name = "shortcutChk";
            this.shortcutChk.Size = new System.Drawing.Size(128, 16);
            this.shortcutChk.TabIndex = 9;
            this.shortcutChk.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.MAIL_DIALOG_ATTACH_SHORTCUT_CHECKBOX_ACTION).getText();
            // 
            // attachmentsChk
            // 
            this.attachmentsChk.Location = new System.Drawing.Point(264, 104);
            this.attachmentsChk.Name = "attachmentsChk";
            this.attachmentsChk.Size = new System.Drawing.Size(152, 16);
            this.attachmentsChk.TabIndex = 10;
            this.attachmentsChk.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.MAIL_DIALOG_INCLUDE_ATTACHMENTS_CHECKBOX_ACTION).getText();
            // 
            // htmlChk
            // 
            this.htmlChk.Location = new System.Drawing.Point(8, 128);
            this.htmlChk.Name = "htmlChk";
            this.htmlChk.Size = new System.Drawing.Size(200, 16);
            this.htmlChk.TabIndex = 11;
            this.htmlChk.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.MAIL_DIALOG_SEND_AS_HTML_CHECKBOX_ACTION).getText();
            // 
            // EmailItemsComponent
            // 
            this.Controls.Add(this.htmlChk);
            this.Controls.Add(this.attachmentsChk);
            this.Controls.Add(this.shortcutChk);
            this.Controls.Add(this.bodyTxt);
            this.Controls.Add(this.bodyLabel);
            this.Controls.Add(this.sendCopyChk);
            this.Controls.Add(this.subjectTxt);
            this.Controls.Add(this.subjectLabel);
            this.Controls.Add(this.ccUsersTxt);
            this.Controls.Add(this.toUsersTxt);
            this.Controls.Add(this.ccBtn);
            this.Controls.Add(this.toBtn);
            this.Name = "EmailItemsComponent";
            this.Size = new System.Drawing.Size(424, 576);
            this.ResumeLayout(false);

        }
		#endregion
		System.Windows.Forms.Button toBtn;
		System.Windows.Forms.Button ccBtn;
        /// <summary>
        /// The designer disables both recipient text boxes, so these lists change only through the
        /// chooser buttons.
        /// </summary>
        private System.Windows.Forms.TextBox toUsersTxt;
		private System.Windows.Forms.TextBox ccUsersTxt;
		private System.Windows.Forms.Label subjectLabel;
		private System.Windows.Forms.TextBox subjectTxt;
		private System.Windows.Forms.CheckBox sendCopyChk;
		private System.Windows.Forms.Label bodyLabel;
		private System.Windows.Forms.TextBox bodyTxt;
		private System.Windows.Forms.CheckBox shortcutChk;
		private System.Windows.Forms.CheckBox attachmentsChk;
		private System.Windows.Forms.CheckBox htmlChk;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
	}
}
