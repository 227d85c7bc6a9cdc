/*
 * Shows the titles of two binary revisions in read-only fields, a status line that reports which
 * side changed, and two radio buttons that choose which revision's contents to keep. Callers fill
 * in the titles with setSourceFileTitle and setTargetFileTitle, pass the change flags to
 * setChangedInfo, and later read the choice back through keepSourceFile. setChangedInfo rewrites
 * the status text and also preselects one radio button, so the suggested choice follows the latest
 * flags given.
 */
using System;

namespace com.elrevia.starteam.gui
{
	/*
	 * This component handles the UI for reviewing and editing changes between
	 * two revisions of a binary file.  Because we cannot show most file formats
	 * in this form, we just allow the user to state which file he wants to keep
	 * as the final result.  The user may choose to keep one of the two original
	 * revisions.
	 */
	public class BinaryMergeComponent : FormLayoutControl
	{
		private const string EMPTY_STRING = "";

		private System.Windows.Forms.Label sourceLabel;
		private System.Windows.Forms.Label targetLabel;
		private System.Windows.Forms.TextBox sourceField;
		private System.Windows.Forms.TextBox targetField;
		private System.Windows.Forms.Label statusField;
		private System.Windows.Forms.Label mergeLabel;
		private System.Windows.Forms.RadioButton useSourceBox;
		private System.Windows.Forms.RadioButton useTargetBox;
		private System.ComponentModel.Container components = null;
		
		/* Create the UI. */
		public BinaryMergeComponent()
		{
			this.InitializeComponent();
            com.elrevia.starteam.gui.ButtonFactory.configureLabel(this.sourceLabel, Res.getActionInfo(ResIDs.FILE_METHOD_SOURCE_LABEL_ACTION));
            com.elrevia.starteam.gui.ButtonFactory.configureLabel(this.targetLabel, Res.getActionInfo(ResIDs.FILE_METHOD_TARGET_LABEL_ACTION));
            com.elrevia.starteam.gui.ButtonFactory.configureLabel(this.mergeLabel, Res.getActionInfo(ResIDs.FILE_METHOD_MERGE_RESULTS_LABEL_ACTION));
            // The status pattern is formatted with a blank argument, so no change description
            // shows until setChangedInfo supplies one.
            com.elrevia.starteam.gui.ButtonFactory.configureLabel(this.statusField, Res.getActionInfo(ResIDs.FILE_METHOD_STATUS_LABEL_ACTION), new object[] {BinaryMergeComponent.EMPTY_STRING});
            com.elrevia.starteam.gui.ButtonFactory.configureRadioButton(this.useSourceBox, Res.getActionInfo(ResIDs.FILE_METHOD_SOURCE_CONTENTS_CHECKBOX_ACTION));
			com.elrevia.starteam.gui.ButtonFactory.configureRadioButton(this.useTargetBox, Res.getActionInfo(ResIDs.FILE_METHOD_TARGET_CONTENTS_LABEL_ACTION));
			// Each field is placed to the right of sourceLabel and centred on its own label, and
			// the names in this string are the Name values set in InitializeComponent.
			this.setConstraints("sourceLabel.left=form.left+6, sourceLabel.top=form.top+6, sourceField.left=sourceLabel.right+6," + 
				"sourceField.right=form.right-6, sourceField.top=sourceLabel.center," + 
				"targetLabel.left=form.left+6, targetLabel.top=sourceLabel.bottom+6," + 
				"targetField.left=sourceLabel.right+6, targetField.right=form.right-6, targetField.top=targetLabel.center," + 
				"statusField.left=form.left+6, statusField.top=targetField.bottom+20, statusField.right=form.right-6," + 
				"mergeLabel.left=form.left+6, mergeLabel.top=statusField.bottom+20," + 
				"useSourceBox.left=mergeLabel.right+6, useSourceBox.top=mergeLabel.center," + 
				"useTargetBox.left=useSourceBox.right+6, useTargetBox.top=mergeLabel.center");
			TabOrder.setTabOrder("sourceLabel, sourceField, targetLabel, targetField, statusField," + 
				"mergeLabel, useSourceBox, useTargetBox", this);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected override void Dispose(bool disposing)
		{
			// components starts as null and InitializeComponent never assigns it, so it is
			// disposed only if something else has set it.
			if (disposing && !(this.components == null))
			{
				this.components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.sourceLabel = new System.Windows.Forms.Label();
			this.targetLabel = new System.Windows.Forms.Label();
			this.sourceField = new System.Windows.Forms.TextBox();
			this.targetField = new System.Windows.Forms.TextBox();
			this.statusField = new System.Windows.Forms.Label();
			this.mergeLabel = new System.Windows.Forms.Label();
			this.useSourceBox = new System.Windows.Forms.RadioButton();
			this.useTargetBox = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			this.sourceLabel.Location = new System.Drawing.Point(8, 16);
			this.sourceLabel.Name = "sourceLabel";
			this.sourceLabel.Size = new System.Drawing.Size(64, 16);
			this.sourceLabel.TabIndex = 0;
			this.sourceLabel.Text = Res.getActionInfo(ResIDs.FILE_METHOD_SOURCE_LABEL_ACTION).getText();
			this.targetLabel.Location = new System.Drawing.Point(8, 48);
			this.targetLabel.Name = "targetLabel";
			this.targetLabel.Size = new System.Drawing.Size(72, 24);
			this.targetLabel.TabIndex = 1;
			this.targetLabel.Text = Res.getActionInfo(ResIDs.FILE_METHOD_TARGET_LABEL_ACTION).getText();
			this.sourceField.Location = new System.Drawing.Point(64, 8);
			this.sourceField.Name = "sourceField";
			this.sourceField.ReadOnly = true;
			this.sourceField.Size = new System.Drawing.Size(272, 20);
			this.sourceField.TabIndex = 2;
			this.sourceField.Text = EMPTY_STRING;
			this.targetField.Location = new System.Drawing.Point(56, 48);
			this.targetField.Name = "targetField";
			this.targetField.ReadOnly = true;
			this.targetField.Size = new System.Drawing.Size(272, 20);
			this.targetField.TabIndex = 3;
			this.targetField.Text = EMPTY_STRING;
			this.statusField.Location = new System.Drawing.Point(16, 96);
			this.statusField.Name = "statusField";
			this.statusField.Size = new System.Drawing.Size(320, 24);
			this.statusField.TabIndex = 4;
			this.statusField.Text = Res.getActionInfo(ResIDs.FILE_METHOD_STATUS_LABEL_ACTION).getText();
			this.mergeLabel.Location = new System.Drawing.Point(8, 144);
			this.mergeLabel.Name = "mergeLabel";
			this.mergeLabel.Size = new System.Drawing.Size(104, 24);
			this.mergeLabel.TabIndex = 5;
			this.mergeLabel.Text = Res.getActionInfo(ResIDs.FILE_METHOD_MERGE_RESULTS_LABEL_ACTION).getText();
			this.useSourceBox.Location = new System.Drawing.Point(136, 144);
			this.useSourceBox.Name = "useSourceBox";
			this.useSourceBox.Size = new System.Drawing.Size(80, 24);
			this.useSourceBox.TabIndex = 6;
			this.useSourceBox.Text = Res.getActionInfo(ResIDs.FILE_METHOD_SOURCE_CONTENTS_CHECKBOX_ACTION).getText();
			this.useTargetBox.Location = new System.Drawing.Point(232, 144);
			this.useTargetBox.Name = "useTargetBox";
			this.useTargetBox.TabIndex = 7;
			this.useTargetBox.Text = Res.getActionInfo(ResIDs.FILE_METHOD_TARGET_CONTENTS_LABEL_ACTION).getText();
			this.Controls.Add(this.useTargetBox);
			this.Controls.Add(this.useSourceBox);
			this.Controls.Add(this.mergeLabel);
			this.Controls.Add(this.statusField);
			this.Controls.Add(this.targetField);
			this.Controls.Add(this.sourceField);
			this.Controls.Add(this.targetLabel);
			this.Controls.Add(this.sourceLabel);
			this.Name = "BinaryMergeComponent";
			this.Size = new System.Drawing.Size(500, 200);
			this.ResumeLayout(false);
		}
		#endregion

		/* See if we need to keep the source file or not. */
		public virtual bool keepSourceFile()
		{
			// A false result means the target revision's contents are to be kept.
			return useSourceBox.Checked;
		}	

		/* Display the source revision label. */
		public virtual void setSourceFileTitle(string title)
		{
			sourceField.Text = title;
		}

		/* Display the target revision label. */
		public virtual void setTargetFileTitle(string title)
		{
			targetField.Text = title;
		}

		/* Display the change information. */
		public virtual void setChangedInfo(bool sourceChanged, bool targetChanged)
		{
			// Any change to the source makes source the default choice, whatever happened to the
			// target, and otherwise the target is the default. For example, sourceChanged=false
			// and targetChanged=true gives the target-changed message with useTargetBox checked.
			String changeInfo = EMPTY_STRING;
			bool preferSource = false;
			if (sourceChanged)
			{
				if (targetChanged)
				{
					changeInfo = Res.getString(ResIDs.FILE_METHOD_MERGE_SOURCE_TARGET_CHANGED);
					preferSource = true;
				}
				else
				{
					changeInfo = Res.getString(ResIDs.FILE_METHOD_MERGE_SOURCE_CHANGED);
					preferSource = true;
				}
			}
			else if (targetChanged)
			{
				changeInfo = Res.getString(ResIDs.FILE_METHOD_TARGET_CHANGED);
				preferSource = false;
			}
			else
			{
				changeInfo = Res.getString(ResIDs.FILE_METHOD_MERGE_NEITHER_CHANGED);
				preferSource = false;
			}
			// The chosen message is put into the status label's pattern through MessageFormat,
			// replacing the blank text set in the constructor.
			com.elrevia.starteam.gui.ButtonFactory.configureLabel(this.statusField, Res.getActionInfo(ResIDs.FILE_METHOD_STATUS_LABEL_ACTION), new object[] {changeInfo});
			// Both buttons are set explicitly so that exactly one is checked after each call.
			useSourceBox.Checked = preferSource;
			useTargetBox.Checked = !preferSource;
		}
	}
}
