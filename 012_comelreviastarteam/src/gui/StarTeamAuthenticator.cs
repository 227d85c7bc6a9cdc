/*
 * Shows a modal logon dialog for one server and returns the user name, password and a checkbox
 * state that the user entered, or null if the user cancels. Each call to getPasswordAuthentication
 * rebuilds the controls with InitializeComponent and fills the user field from the context. Then
 * setLayout arranges either a combo box of known names or a plain text box, and the panel is shown
 * inside an OkCancelDialog. m_info holds the current server so that selectionChanged, which runs
 * while the dialog is open, can look up cached passwords and connection state for the name in the
 * combo.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using com.elrevia.starteam.gui;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{

	public class StarTeamAuthenticator : com.elrevia.starteam.gui.model.PasswordAuthenticator
	{

		private const string EMPTY    = "";
    
		/// <summary>
		/// m_control is the owner the dialog is shown against; m_info stays null until
		/// getPasswordAuthentication sets it, and selectionChanged is only wired up there.
		/// </summary>
		public StarTeamAuthenticator (Control control)
		{
			m_info = null;
			m_control = control;
			m_engine = new FormLayoutEngine();
		}

		public virtual com.elrevia.starteam.gui.model.PasswordAuthentication getPasswordAuthentication(com.elrevia.starteam.gui.model.PasswordAuthenticatorContext context)
		{
			
			// Controls are recreated on every call, so the event handlers attached below go onto
			// fresh controls instead of piling up across calls.
			InitializeComponent(  );
			
			com.elrevia.starteam.gui.model.ServerConnectionsModel model =
				com.elrevia.starteam.gui.model.ServerConnectionsModel.getDefault(  );

			ServerInfo info = context.getServerInfo(  );
			// Must be set before userCombo.Text is assigned below, because that assignment raises
			// TextChanged and selectionChanged reads m_info.
			m_info = info;
			pwdText.Text = EMPTY;

			String titlePattern = ResIDs.LOG_ON_DIALOG_TITLE;

			String[] titlePatternVars = new String[2];
			titlePatternVars[0] = info.getDescription();
			titlePatternVars[1] = info.getHost();
			OkCancelDialog dialog = new OkCancelDialog(Res.formatKey(titlePattern, titlePatternVars));
	
			String[] names = context.getAllNames(  );
			// The context's user name overrides the Windows account name; when the context has
			// none, the account name without its domain prefix is used.
			String name = getSystemUserName(  );
			if (context.getUserName(  ) != null)
				name = context.getUserName(  ) ;
			if (names != null)
			{
				for (int i = 0; i < names.Length; i++)
				{
					String option = names[i];
					userCombo.Items.Add(option as Object);
				}
				// Handlers are attached before Text is set so that the initial name already
				// triggers the cached-password lookup.
				userCombo.SelectionChangeCommitted += new EventHandler(this.selectionChanged);
				userCombo.TextChanged += new EventHandler(this.selectionChanged);
				userCombo.Text = name ;
			}
			else
			{
				userText.Text = name ;
			}

			// A non-null names list selects the combo layout; the toolbar flag decides whether the
			// checkbox appears.
			setLayout(names != null, model.isToolbarInstalled() );

			dialog.addCenterControl( logonControl );
    
			// show the dialog
			dialog.ShowDialog( m_control ) ;
    
			// if they clicked okay, put the contents of the dialog somewhere
			com.elrevia.starteam.gui.model.PasswordAuthentication passwordAuthentication = null ;
			// Only OK builds a result, so cancelling returns null; the name is read from whichever
			// control setLayout made visible.
			if (dialog.getIsOK(  ))
			{
				String userName;
				if (names != null)
					userName = userCombo.Text;
				else
					userName = userText.Text;

				passwordAuthentication = new com.elrevia.starteam.gui.model.PasswordAuthentication (userName,
																									pwdText.Text,
																									toolbarCheck.Checked) ;
			}
    
			dialog.Dispose(  );
    
			return passwordAuthentication ;
		}


		/// <summary>
		/// Locations and sizes here are starting values; setLayout later applies form constraints
		/// that place the fields relative to the labels.
		/// </summary>
		private void InitializeComponent(  )
		{

			logonControl = new com.elrevia.starteam.gui.FormLayoutPanel(  );
			userText = new System.Windows.Forms.TextBox(  );
			pwdText = new System.Windows.Forms.TextBox(  );
			toolbarCheck = new System.Windows.Forms.CheckBox(  );
			userCombo = new System.Windows.Forms.ComboBox(  );
			userLabel = new System.Windows.Forms.Label(  );
			pwdLabel = new System.Windows.Forms.Label(  );
			logonControl.SuspendLayout(  );
    
			userText.Location = new System.Drawing.Point( 16, 16 ) ;
			userText.Name = "userText";
			userText.Size = new System.Drawing.Size( 184, 20 );
			userText.TabIndex = 0;
			userText.Text = EMPTY;
    
			pwdText.Location = new System.Drawing.Point( 16, 48 ) ;
			pwdText.Name = "pwdText";
			pwdText.Size = new System.Drawing.Size( 184, 20 );
			pwdText.TabIndex = 1;
			pwdText.Text = EMPTY;
			pwdText.PasswordChar = '*';

			toolbarCheck.Location = new System.Drawing.Point( 16, 80 ) ;
			toolbarCheck.Name = "toolbarCheck";
			toolbarCheck.Size = new System.Drawing.Size( 240, 16 ) ;
			toolbarCheck.TabIndex = 4;
			toolbarCheck.Text = Res.getActionInfo(ResIDs.LOGON_AS_DIALOG_SAVE_AS_DEFAULT_CHECKBOX_ACTION).getText();

			userCombo.Location = new System.Drawing.Point( 24, 32 ) ;
			userCombo.Name = "userCombo";
			userCombo.Size = new System.Drawing.Size( 168, 21 ) ;
			userCombo.TabIndex = 5;
    
			userLabel.Location = new System.Drawing.Point(8, 16);
			userLabel.Name = "userLabel";
			userLabel.Size = new System.Drawing.Size(64, 16);
			userLabel.TabIndex = 6;
			userLabel.Text = Res.getActionInfo(ResIDs.LOGON_AS_USER_NAME_LABEL_ACTION).getText();
			userLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    
			pwdLabel.Location = new System.Drawing.Point(8, 40);
			pwdLabel.Name = "pwdLabel";
			pwdLabel.Size = new System.Drawing.Size(64, 16);
			pwdLabel.TabIndex = 7;
			pwdLabel.Text = Res.getActionInfo(ResIDs.LOGON_AS_PASSWORD_LABEL_ACTION).getText();
			pwdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			logonControl.Size = new System.Drawing.Size( 288, 118 ) ;
			logonControl.Controls.Add(pwdLabel);
			logonControl.Controls.Add(userLabel);
			logonControl.Controls.Add(userCombo);
			logonControl.Controls.Add(toolbarCheck);
			logonControl.Controls.Add(pwdText);
			logonControl.Controls.Add(userText);
			logonControl.Name = "logonControl";
			logonControl.ResumeLayout(false);
    
		}

		/// <summary>
		/// When the toolbar is available, the checkbox starts checked only if there is no list of
		/// names, and the panel is 88 high instead of 60 to make room for its row.
		/// </summary>
		private void setLayout(bool cached, bool toolbarAvailable)
		{

			if ( toolbarAvailable )
			{
				toolbarCheck.Checked = ! cached ;
				toolbarCheck.Visible = true;
				logonControl.ClientSize = new System.Drawing.Size( 288, 88 ) ;
			}
			else
			{
				toolbarCheck.Checked = false;
				toolbarCheck.Visible = false;
				logonControl.ClientSize = new System.Drawing.Size( 288, 60 ) ;
			}

			// figure out the largest label
			String largestLabel = UIUtils.largestLength( new Control[]{userLabel, pwdLabel} ) ;
    
			// do layout
			// here, we can't use userCombo, because if cached
			// is false, we have to move userText into the same space.
			if (cached)
			{
				userCombo.Visible = true;
				userText.Visible = false;
				logonControl.setConstraints("userCombo.top=form.top,userCombo.right=form.right," +
											"userLabel.left=form.left,userLabel.top=userCombo.top,userLabel.bottom=userCombo.bottom," +
											"userCombo.left=" + largestLabel + ".right+6," +
											"pwdText.top=userCombo.bottom+6,pwdText.right=form.right," +
											"pwdLabel.left=form.left,pwdLabel.top=pwdText.top,pwdLabel.bottom=pwdText.bottom," +
											"pwdText.left=userCombo.left," +
											"toolbarCheck.left=form.left,toolbarCheck.top=pwdText.bottom+6");
				TabOrder.setTabOrder("userLabel, userCombo, pwdLabel, pwdText, toolbarCheck", logonControl);
			}
			else
			{
				userCombo.Visible = false;
				userText.Visible = true;
				logonControl.setConstraints("userText.top=form.top,userText.right=form.right," +
											"userLabel.left=form.left,userLabel.top=userText.top,userLabel.bottom=userText.bottom," +
											"userText.left=" + largestLabel + ".right+6," +
											"pwdText.top=userText.bottom+6,pwdText.right=form.right," +
											"pwdLabel.left=form.left,pwdLabel.top=pwdText.top,pwdLabel.bottom=pwdText.bottom," +
											"pwdText.left=userText.left," +
											"toolbarCheck.left=form.left,toolbarCheck.top=pwdText.bottom+6");
				TabOrder.setTabOrder("userLabel, userText, pwdLabel, pwdText, toolbarCheck", logonControl);
			}
		}

		/// <summary>
		/// Runs on each committed selection and on each text edit. The name counts as cached only
		/// on an exact, case-sensitive match with a combo item: with items "alice" and "bob",
		/// typing "Bob" matches nothing and leaves the password field as it is.
		/// </summary>
		private void selectionChanged(System.Object sender, EventArgs e)
		{
			com.elrevia.starteam.gui.model.ServerConnectionsModel model =
				com.elrevia.starteam.gui.model.ServerConnectionsModel.getDefault(  );
			String name = userCombo.Text;

			// is it a cached name?
			bool isCachedName = false;
			for (System.Collections.IEnumerator it = userCombo.Items.GetEnumerator(); it.MoveNext(); )
			{
				if (name.Equals(it.Current))
				{
					isCachedName = true;
					break;
				}
			}

			// if they have chosen a cached name, get the cached password
			if (isCachedName)
			{
				String password = model.getCachedPassword(m_info, name);
				if (password != null)
					pwdText.Text = password;
			}

			// if the server is already connected, no password typing needed
			bool connected = model.isServerConnected(m_info, name);
			// The password field is disabled only when the name is cached and the server is
			// already connected for it; its background then takes the panel colour to look
			// inactive.
			pwdText.Enabled = isCachedName == false || connected == false;
			pwdText.BackColor = isCachedName == false || connected == false ?
				userCombo.BackColor :
				logonControl.BackColor;
		}

		private String getSystemUserName(  )
		{
			String sysname = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
			int i = sysname.IndexOf ('\\');
			if (i >= 0)
				return sysname.Substring( i + 1 );
			else
				return sysname ;
		}

		
		
		
		#region Auto Generated Code Region

		/**
	 * @see Object#clone()
	 */
		public virtual System.Object MemberwiseClone()
		{
		    com.ms.vjsharp.lang.ObjectImpl.clone(this);
		    return base.MemberwiseClone();
		}
		
		/**
		 * @see Object#toString()
		 */
		public override System.String ToString()
		{
		    return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		#endregion
		private System.Windows.Forms.CheckBox toolbarCheck;
		private System.Windows.Forms.ComboBox userCombo;
		private System.Windows.Forms.TextBox userText;
		private System.Windows.Forms.Label userLabel;
		private System.Windows.Forms.Label pwdLabel;
		private System.Windows.Forms.TextBox pwdText;
		private FormLayoutPanel logonControl;
		
		public FormLayoutEngine m_engine;
		private System.Windows.Forms.Control m_control;
		private com.quavavio.starteam.ServerInfo m_info;
   }
}
