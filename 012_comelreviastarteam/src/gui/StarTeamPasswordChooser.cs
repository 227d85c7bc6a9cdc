/*
 * Shows a change-password dialog with three instruction notes and two masked fields, and returns
 * the new password, or null if the user cancels. The controls are built once, in the constructor.
 * Each call to getPassword fills the notes from the account's minimum length and MAX_LENGTH,
 * applies form constraints and the tab order, and shows an OkCancelDialog with this object as its
 * input validator. isValidInput reports whether the two fields hold exactly the same text.
 */
using System;
using System.Windows.Forms;

using com.elrevia.starteam.gui;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{

	public class StarTeamPasswordChooser : com.elrevia.starteam.gui.model.PasswordChooser, com.elrevia.starteam.gui.model.InputValidator
	{
		private const String EMPTY    = "";
		/// <summary>
		/// Upper limit quoted in the length note and also enforced as MaxLength on both password
		/// boxes.
		/// </summary>
		private const int MAX_LENGTH = 127;

		public StarTeamPasswordChooser(Control control)
    {
			m_control = control;
			m_handler = new ErrorHandlerImpl(m_control);
			InitializeComponent();
    }

    /**
     * @see com.elrevia.starteam.gui.model.PasswordChooser#getPassword
     */
    public virtual String getPassword(MyUserAccount account)
    {
      
      StarTeamPasswordChooser thisObj = this;
      int minLength = account.getMinimumPasswordLength();
      
      String instr2;
      // A minimum of 0 selects the message for blank passwords; any other value, such as 8, is
      // formatted into the standard minimum-length message.
      if (minLength == 0)
      {
        
					String blankMinLengthPattern = ResIDs.BLANK_PASSWORD_MIN_LENGTH_STRING;
	
					Object[] blankMinLengthPatternVars = new Object[1];
					blankMinLengthPatternVars[0] = new java.lang.Integer(minLength);
        instr2 = Res.formatKey(blankMinLengthPattern, blankMinLengthPatternVars);
      }
      else
      {
        
					String minLengthPattern = ResIDs.PASSWORD_MIN_LENGTH_STRING;
	
					Object[] minLengthPatternVars = new Object[1];
					minLengthPatternVars[0] = new java.lang.Integer(minLength);
        instr2 = Res.formatKey(minLengthPattern, minLengthPatternVars);
      }
      
      this.txtInstructions1.Text = Res.getString( ResIDs.PASSWORDS_CASE_SENSITIVE_NOTE );
      
			String notePattern = ResIDs.PASSWORD_LENGTH_NOTE;
	
			// The length note takes the minimum-length sentence built above and the 127-character
			// cap as its two arguments.
			Object[] notePatternVars = new Object[2];
      notePatternVars[0] = instr2;
			notePatternVars[1] = new java.lang.Integer(MAX_LENGTH);
      this.txtInstructions2.Text = Res.formatKey(notePattern, notePatternVars);
      txtInstructions3.Text = Res.getString( ResIDs.PASSWORD_STRONG_PASSWORD_NOTE );
      // figure out the largest label
      String largestLabel = UIUtils.largestLength( new Control[]{ lblPassword, lblConfirm } ) ;
      
      // do layout
      thisObj.layoutControl
				(
    	  chooserControl,
    	  "txtInstructions1.left=form.left,"		+
    		"txtInstructions1.top=form.top,"			+
    		"txtInstructions1.right=form.right,"	+
    		"txtInstructions2.left=form.left,"		+
    	  "txtInstructions2.top=txtInstructions1.bottom,"	+
        "txtInstructions2.right=form.right,"	+
        "txtInstructions3.left=form.left,"		+
    	  "txtInstructions3.top=txtInstructions2.bottom,"	+
        "txtInstructions3.right=form.right,"	+
        "txtPassword.right=form.right,"				+
    	  "txtPassword.top=txtInstructions3.bottom+12,"			+
        "lblPassword.left=form.left,"					+
    	  "lblPassword.top=txtPassword.top,"		+
        "lblPassword.bottom=txtPassword.bottom,"	+
    	  "txtPassword.left=" + largestLabel + ".right+6,"	+
    	  "txtConfirm.right=form.right,"				+
    	  "txtConfirm.top=txtPassword.bottom+6,"+
        "lblConfirm.left=form.left,"					+
    	  "lblConfirm.top=txtConfirm.top,"			+
        "lblConfirm.bottom=txtConfirm.bottom,"	+
    	  "txtConfirm.left=txtPassword.left"			+
    	  ""
    	);
      
      // The tab order runs through the notes first, then each label before its field.
      TabOrder.setTabOrder("txtInstructions1, txtInstructions2, txtInstructions3, lblPassword, txtPassword, lblConfirm, txtConfirm", chooserControl);

      OkCancelDialog dialog = new OkCancelDialog("Change password");
      dialog.addCenterControl( chooserControl );
      dialog.setInputValidator( this ) ;
      dialog.ShowDialog( m_control ) ;
      
      // if they clicked okay, put the contents of the dialog somewhere
      String password = null;
      // Only the first field's text is returned; the confirm field only feeds isValidInput.
      if (dialog.getIsOK(  ))
        password = txtPassword.Text ;
      
      dialog.Dispose(  );
      
      return password;
    }
    
    /**
     * @see com.elrevia.starteam.gui.model.InputValidator#isValidInput
     */
    public virtual bool isValidInput()
    {
      // Leading and trailing spaces count, so "abc " and "abc" do not match.
      if (this.txtPassword.Text.Equals(this.txtConfirm.Text) == false)
        return false;
      return true;
    }
    
    /// <summary>
    /// Each call builds a new FormLayoutEngine, gives it the constraint string and enables it on
    /// the given control.
    /// </summary>
    private void layoutControl(Control control, String constraints)
    {
      
			FormLayoutEngine layoutEngine = new FormLayoutEngine();
      layoutEngine.setConstraints(constraints);
      layoutEngine.SetEnabled(control, true);
    }

		/// <summary>
		/// The three notes share a starting location of 8,8; the constraints in getPassword stack
		/// them one below another.
		/// </summary>
		private void InitializeComponent()
		{
			this.chooserControl = new System.Windows.Forms.UserControl
				(
				);

			this.txtInstructions1 = com.elrevia.starteam.gui.ButtonFactory.createTextBoxNote(chooserControl);
			this.txtInstructions2 = com.elrevia.starteam.gui.ButtonFactory.createTextBoxNote(chooserControl);
			this.txtInstructions3 = com.elrevia.starteam.gui.ButtonFactory.createTextBoxNote(chooserControl);
			this.lblPassword = new System.Windows.Forms.Label(
				);
			this.lblConfirm = new System.Windows.Forms.Label(
				);
			this.txtPassword = new System.Windows.Forms.TextBox(
				);
			this.txtConfirm = new System.Windows.Forms.TextBox(
				);

			this.chooserControl.SuspendLayout();

			// 
			// txtInstructions1
			// 
			this.txtInstructions1.Location = new System.Drawing.Point(8, 8);
			this.txtInstructions1.Name = "txtInstructions1";
			this.txtInstructions1.BorderStyle = BorderStyle.None;
			this.txtInstructions1.ReadOnly = true;
			this.txtInstructions1.Multiline = true;
			this.txtInstructions1.Size = new System.Drawing.Size(268, 40);
			this.txtInstructions1.TabIndex = 0;

			// 
			// txtInstructions2
			// 
			this.txtInstructions2.Location = new System.Drawing.Point(8, 8);
			this.txtInstructions2.Name = "txtInstructions2";
			this.txtInstructions2.BorderStyle = BorderStyle.None;
			this.txtInstructions2.ReadOnly = true;
			this.txtInstructions2.Multiline = true;
			this.txtInstructions2.Size = new System.Drawing.Size(268, 28);
			this.txtInstructions2.TabIndex = 0;

			// 
			// txtInstructions3
			// 
			this.txtInstructions3.Location = new System.Drawing.Point(8, 8);
			this.txtInstructions3.Name = "txtInstructions3";
			this.txtInstructions3.BorderStyle = BorderStyle.None;
			this.txtInstructions3.ReadOnly = true;
			this.txtInstructions3.Multiline = true;
			this.txtInstructions3.Size = new System.Drawing.Size(268, 70);
			this.txtInstructions3.TabIndex = 0;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(8, 120);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(72, 16);
			this.lblPassword.TabIndex = 1;

			this.lblPassword.Text = Res.getActionInfo(ResIDs.CHANGE_PASSWORD_DIALOG_PASSWORD_LABEL_ACTION).getText();
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// 
			// lblConfirm
			// 
			this.lblConfirm.Location = new System.Drawing.Point(8, 152);
			this.lblConfirm.Name = "lblConfirm";
			this.lblConfirm.Size = new System.Drawing.Size(72, 16);
			this.lblConfirm.TabIndex = 2;

			this.lblConfirm.Text = Res.getActionInfo(ResIDs.CHANGE_PASSWORD_DIALOG_CONFIRM_LABEL_ACTION).getText();
			this.lblConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(80, 120);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(152, 20);
			this.txtPassword.TabIndex = 3;
			this.txtPassword.Text = EMPTY;
			this.txtPassword.PasswordChar = '*';

			this.txtPassword.MaxLength = MAX_LENGTH;

			// 
			// txtConfirm
			// 
			this.txtConfirm.Location = new System.Drawing.Point(80, 152);
			this.txtConfirm.Name = "txtConfirm";
			this.txtConfirm.Size = new System.Drawing.Size(152, 20);
			this.txtConfirm.TabIndex = 4;
			this.txtConfirm.Text = EMPTY;
			this.txtConfirm.PasswordChar = '*';

			this.txtConfirm.MaxLength = MAX_LENGTH;
			// 
			// chooserControl
			// 
			this.chooserControl.Controls.Add(this.txtConfirm);
			this.chooserControl.Controls.Add(this.txtPassword);
			this.chooserControl.Controls.Add(this.lblConfirm);
			this.chooserControl.Controls.Add(this.lblPassword);
			this.chooserControl.Controls.Add(this.txtInstructions1);
			this.chooserControl.Controls.Add(this.txtInstructions2);
			this.chooserControl.Controls.Add(this.txtInstructions3);
			this.chooserControl.Name = "chooserControl";
			this.chooserControl.Size = new System.Drawing.Size(280, 230);
			this.chooserControl.ResumeLayout(false);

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

		private System.Windows.Forms.TextBox txtInstructions1;
		private System.Windows.Forms.TextBox txtInstructions2;
		private System.Windows.Forms.TextBox txtInstructions3;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblConfirm;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtConfirm;
		
		
		private System.Windows.Forms.UserControl chooserControl;
		private System.Windows.Forms.Control m_control;
		private ErrorHandlerImpl m_handler;
	}
}
