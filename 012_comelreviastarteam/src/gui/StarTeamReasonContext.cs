using System;

using System.Windows.Forms;

using System.Drawing;
using java.lang;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model.action;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Implements the ReasonContext interface for typical StarTeam actions.
	/// This includes actons which take a comment or description. A file
	/// check-in action is an example of one which takes a comment. A file get
	/// action might take a description. This implementation suppors the ability
	/// to enforce the "required comment/description" policy common to 
	/// StarTeam actions.
	/// </summary>
	public class StarTeamReasonContext : UserControl, ReasonContext
	{
		private System.Windows.Forms.Label labelField;
		private System.Windows.Forms.Label descriptionField;
		private System.Windows.Forms.TextBox textField;
		
		private ErrorHandler m_handler = null;
		private IWin32Window m_owner = null;
		
		public StarTeamReasonContext() : this(null)
		{}
		
		public StarTeamReasonContext(object parent)
		: base()
		{
            m_handler = new ErrorHandlerImpl(this);

			if (parent is IWin32Window)
				m_owner = (IWin32Window)parent;

	        InitializeComponent();

		    // Specify a set of layout constraints that will be applied
		    // to the specified form after validating that the constraints
		    // are legal for the various controls contained therein.
		    System.String constraints =
		                "labelField.top=form.top+6," +
		                "labelField.left=form.left+6," +
		                "descriptionField.top=labelField.bottom+12," +
		                "descriptionField.left=labelField.left," +
		                "textField.top=descriptionField.bottom," +
		                "textField.left=descriptionField.left," +
		                "textField.bottom=form.bottom-6," +
		                "textField.right=form.right-6,";
    		// Apply and validate the layout constraints
		    FormLayoutEngine.layoutControl(this, constraints);
		    
		    // Arrange the controls within the form to force them
		    // to adhere to the user-interface standard for accessibility.
		    System.String order = "labelField, descriptionField, textField";
		    TabOrder.setTabOrder(order, this);
	    }
		
		/// <summary>
		/// This method is called from the constructor to initialized 
		/// the layout of the form. Code between the start and end regions
		/// when this method is shown in design mode, should not be edited
		/// by the user as it is auto-generated code and any change you make
		/// by hand will likely be lost.
		/// </summary>
		private void InitializeComponent() 
		{
			this.labelField = new System.Windows.Forms.Label();
			this.descriptionField = new System.Windows.Forms.Label();
			this.textField = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelField
			// 
			this.labelField.Location = new System.Drawing.Point(8, 8);
			this.labelField.Name = "labelField";
			this.labelField.Size = new System.Drawing.Size(216, 24);
			this.labelField.TabIndex = 0;
			this.labelField.Text = "label field";
			// 
			// descriptionField
			// 
			this.descriptionField.Location = new System.Drawing.Point(8, 56);
			this.descriptionField.Name = "descriptionField";
			this.descriptionField.Size = new System.Drawing.Size(216, 24);
			this.descriptionField.TabIndex = 1;
			this.descriptionField.Text = "decription";
			// 
			// textField
			// 
			this.textField.Location = new System.Drawing.Point(8, 96);
			this.textField.Multiline = true;
			this.textField.Name = "textField";
			this.textField.Size = new System.Drawing.Size(400, 80);
			this.textField.TabIndex = 2;
			this.textField.Text = "";
			
			this.Controls.Add(this.textField);
			this.Controls.Add(this.descriptionField);
			this.Controls.Add(this.labelField);
			this.Name = "StarTeamReasonContext";
			this.Size = new System.Drawing.Size(416, 184);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Each call builds a fresh context owned by the same window, so the text box, labels and
		/// validator state of this instance are never reused between prompts.
		/// </summary>
		public virtual System.String getReason(com.quavavio.starteam.File file, bool description)
		{
			 StarTeamReasonContext comment = new StarTeamReasonContext(m_owner);
			 return comment.getReasonImpl(file, description);
		}
		
		private System.String getReasonImpl(com.quavavio.starteam.File file, bool description)
		{
			System.String filename = file.getFullName();
			// A comment is demanded only for files that already exist in the repository and whose
			// project policy requires one; new files may be added without a comment.
			bool requireComment = !file.isNew() && FileUtils.requiresCheckinComment(file.getView().getProject());
						 
			ButtonFactory.configureLabel(labelField, Res.getActionInfo(ResIDs.FILE_METHOD_FILE_NAME_LABEL_ACTION), new System.Object[]{filename});						 
			
			ButtonFactory.configureLabel(descriptionField, Res.getActionInfo(ResIDs.FILE_METHOD_DESCRIPTION_LABEL_ACTION), new System.Object[]{description ? Res.getString(ResIDs.FILE_METHOD_DESCRIPTION) : Res.getString(ResIDs.FILE_METHOD_COMMENT)});
			
			// If we're asking for a decsription, query the max length for the
			// Description file property and make sure it doesn't get exceeded. For
			// comment, the length is limited to 65535 characters.
			int maxLength = 65535;
			if(description)
			{
				// The description limit comes from the server's FILE type metadata, so it can
				// differ per server, while comments keep the fixed limit of 65535 characters.
				com.quavavio.starteam.Property property = file.getServer().typeForName(file.getServer().getTypeNames().FILE).propertyForName(file.getServer().getPropertyNames().FILE_DESCRIPTION);
				maxLength   = property.getMaxLength();
			}
			textField.MaxLength = maxLength;
			
			// Cleared so the prompt always starts empty rather than showing text left from an
			// earlier use of this control.
			textField.Text = "";
			
			OkCancelDialog dialog = new OkCancelDialog(description ? Res.getString(ResIDs.FILE_METHOD_FILE_DESCRIPTION_TITLE) : Res.getString(ResIDs.FILE_METHOD_FILE_COMMENT_TITLE)); // Embedded control - no need to supply a help resource ID.
			// The validator sees this instance's text box, so the check runs against what the user
			// typed before the dialog is allowed to close with OK.
			dialog.setInputValidator(new ReasonValidator(this, requireComment));
			dialog.addCenterControl(this);				
			dialog.ShowDialog(m_owner);
			System.String reason = null;
			// Null is returned on cancel, which lets callers tell a cancelled prompt apart from an
			// empty comment.
			if (dialog.getIsOK())
				reason = textField.Text;
			dialog.Dispose();
			return reason;
		}

		/// <summary>
		/// Rejects an empty reason only when the policy flag is set; whitespace alone counts as
		/// non-empty and passes.
		/// </summary>
		public class ReasonValidator : com.elrevia.starteam.gui.model.InputValidator
		{
			private StarTeamReasonContext m_context;
			public readonly bool m_requireComment;

			public ReasonValidator(StarTeamReasonContext context, bool requireComment)
			{
				m_context = context;
				m_requireComment = requireComment;
			}

			public virtual bool isValidInput()
			{
				if(m_requireComment && m_context.textField.Text.Length == 0)
				{
					UserInput.showWarning(m_context.m_handler, Res.getString(ResIDs.FILE_METHOD_REASON_REQUIRED_WARNING_MSG));
		            return false;
				}
		        return true;
			}
		}
	}
}
