/*
 * Builds a personal options page where the user can turn on an alternate editor, merge tool and
 * compare tool, each with a path box, an options box and a browse button. The constructor creates
 * the controls, lays them out from a constraint string and sets the tab order. setManager
 * registers the checkboxes and text boxes with an options manager. fixEnablement ties each group's
 * fields to its checkbox, and isValidInput checks the enabled paths before the page is accepted.
 * Each browse button opens a file dialog that writes the chosen path back into the matching box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Personal options page for the storage and retrieval of the
	/// alternate file editor, merge and comparison utilities.
	/// </summary>
	public class PersonalOptionsAltApps : FormLayoutPanel, InputValidator
	{
		/// <summary>
		/// Set by setManager and null until then; while it is null, no controls are registered
		/// anywhere.
		/// </summary>
		private PersonalOptionsManager m_manager = null;
		/// <summary>
		/// Passed to UserInput for the warnings and yes/no prompts raised during validation.
		/// </summary>
		private ErrorHandler m_handler;

		// UI
		private PersonalOptionCheckBox editorBtn = null;
		private Label edOptsLbl = null;
		private PersonalOptionTextBox editorTool = null;
		private PersonalOptionTextBox editorOpts = null;
		private Button edPicker = null;

		private Button mergePicker = null;
		private PersonalOptionTextBox mergeOpts = null;
		private PersonalOptionTextBox mergeTool = null;
		private Label mergeOptsLbl = null;
		private PersonalOptionCheckBox mergeBtn = null;

		private Button diffPicker = null;
		private PersonalOptionTextBox diffOpts = null;
		private PersonalOptionTextBox diffTool = null;
		private Label diffOptsLbl = null;
		private PersonalOptionCheckBox diffBtn = null;

		private System.ComponentModel.Container components = null;

		public PersonalOptionsAltApps()
		{
			m_handler = new ErrorHandlerImpl( this );
			initComponent();

			// The three path boxes have their left edge tied to the right edge of whichever
			// checkbox UIUtils.largestLength names, so they line up in one column just past that
			// checkbox.
			int checkboxCount = 3;
			Control[] cons = new Control[checkboxCount];
			cons[0] = editorBtn;
			cons[1] = mergeBtn;
			cons[2] = diffBtn;
			string holder = UIUtils.largestLength( cons );

			// Each rule pins one edge of a named control to an edge of the form or another control
			// plus a pixel offset. The names match those given to the controls in initComponent.
			// Each options box sits 6 below its path box and spans from the path box's left edge
			// to its picker's right edge. The groups stack downward, with mergeTool 12 below
			// editorOpts and diffTool 12 below mergeOpts.
			this.setConstraints(
			"editorTool.top=form.top+12,edPicker.right=form.right-6," +
									"mergePicker.right=form.right-6," +
									"diffPicker.right=form.right-6," +
									"edPicker.top=editorTool.top," +
									"edPicker.bottom=editorTool.bottom," +
									"diffPicker.top=diffTool.top," +
									"diffPicker.bottom=diffTool.bottom," +
									"mergePicker.top=mergeTool.top," +
									"mergePicker.bottom=mergeTool.bottom," +
									"editorTool.right=edPicker.left-6," +
									"mergeTool.right=mergePicker.left-6," +
									"diffTool.right=diffPicker.left-6," +
									"editorBtn.top=editorTool.center," +
									"mergeBtn.top=mergeTool.center," +
									"diffBtn.top=diffTool.center," +
									"editorBtn.left=form.left+6," +
									"mergeBtn.left=form.left+6," +
									"diffBtn.left=form.left+6," +
									"editorOpts.top=editorTool.bottom+6," +
									"editorOpts.right=edPicker.right," +
									"editorOpts.left=editorTool.left," +
									"diffOpts.top=diffTool.bottom+6," +
									"diffOpts.right=diffPicker.right," +
									"diffOpts.left=diffTool.left," +
									"mergeOpts.top=mergeTool.bottom+6," +
									"mergeOpts.right=mergePicker.right," +
									"mergeOpts.left=mergeTool.left," +
									"edOptsLbl.left=editorBtn.left+12," +
									"edOptsLbl.top=editorOpts.center," +
									"mergeOptsLbl.left=mergeBtn.left+12," +
									"mergeOptsLbl.top=mergeOpts.center," +
									"diffOptsLbl.left=diffBtn.left+12," +
									"diffOptsLbl.top=diffOpts.center," +
									"diffTool.left=" + holder + ".right+0," +
									"mergeTool.left=" + holder + ".right+0," +
									"editorTool.left=" + holder + ".right+0," +
									"mergeTool.top=editorOpts.bottom+12," +
									"diffTool.top=mergeOpts.bottom+12," +
									""
								);

			// Tab order follows the groups from top to bottom: checkbox, path box, browse button,
			// label, then options box.
			TabOrder.setTabOrder(
							"editorBtn, editorTool, edPicker, edOptsLbl, " +
							"editorOpts, mergeBtn, mergeTool, mergePicker, mergeOptsLbl, " +
							"mergeOpts, diffBtn, diffTool, diffPicker, diffOptsLbl, diffOpts", this );
		}

		/// <summary>
		/// The component container is disposed only on an explicit dispose; the base class then
		/// releases the panel itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void initComponent()
		{
			edOptsLbl = new Label();
			edPicker = new Button();
			mergePicker = new Button();
			mergeOptsLbl = new Label();
			diffPicker = new Button();
			diffOptsLbl = new Label();
			// Layout stays suspended while the controls are built and added, and
			// ResumeLayout(false) forces no layout pass here; positions come from the constraints
			// set in the constructor.
			this.SuspendLayout();

			// Each checkbox gets a control name, resource action info for its caption, a key
			// string and a default of false. Its Click handler recomputes enablement for all three
			// groups, not just its own.
			editorBtn = new PersonalOptionCheckBox( "editorBtn",
			Res.getActionInfo( ResIDs.WORKSTATION_FILE_EDITOR_CHECKBOX_ACTION ),
			"File Component::Use Alternate Editor", false );
			editorBtn.TabIndex = 0;
			editorBtn.Click += new EventHandler( fixEnablement );
			mergeBtn = new PersonalOptionCheckBox( "mergeBtn",
			Res.getActionInfo( ResIDs.WORKSTATION_FILE_MERGE_UTILITY_CHECKBOX_ACTION ),
			"File Component::Use Alternate Merge", false );
			mergeBtn.TabIndex = 5;
			mergeBtn.Click += new EventHandler( fixEnablement );
			diffBtn = new PersonalOptionCheckBox( "diffBtn",
			Res.getActionInfo( ResIDs.WORKSTATION_FILE_COMPARISON_UTILITY_CHECKBOX_ACTION ),
			"File Component::Use Alternate Compare", false );
			diffBtn.TabIndex = 10;
			diffBtn.Click += new EventHandler( fixEnablement );

			ButtonFactory.configureLabel( edOptsLbl, Res.getActionInfo( ResIDs.WORKSTATION_FILE_EDITOR_OPTIONS_LABEL_ACTION ) );
			edOptsLbl.Name = "edOptsLbl";
			edOptsLbl.TabIndex = 1;

			ButtonFactory.configureLabel( mergeOptsLbl, Res.getActionInfo( ResIDs.WORKSTATION_FILE_MERGE_OPTIONS_LABEL_ACTION ) );
			mergeOptsLbl.Name = "mergeOptsLbl";
			mergeOptsLbl.TabIndex = 6;

			ButtonFactory.configureLabel( diffOptsLbl, Res.getActionInfo( ResIDs.WORKSTATION_FILE_COMPARISON_OPTIONS_LABEL_ACTION ) );
			diffOptsLbl.Name = "diffOptsLbl";
			diffOptsLbl.TabIndex = 11;

			// Path and options boxes start empty, and each carries its own key string in the same
			// "Component::Option" form as the checkboxes.
			editorTool = new PersonalOptionTextBox( "editorTool", "File Component::Editor Path", "" );
			editorTool.TabIndex = 2;
			mergeTool = new PersonalOptionTextBox( "mergeTool", "File Component::Merge Path", "" );
			mergeTool.TabIndex = 7;
			diffTool = new PersonalOptionTextBox( "diffTool", "File Component::Compare Path", "" );
			diffTool.TabIndex = 12;
			editorOpts = new PersonalOptionTextBox( "editorOpts", "File Component::Editor Options", "" );
			editorOpts.TabIndex = 3;
			mergeOpts = new PersonalOptionTextBox( "mergeOpts", "File Component::Merge Options", "" );
			mergeOpts.TabIndex = 8;
			diffOpts = new PersonalOptionTextBox( "diffOpts", "File Component::Compare Options", "" );
			diffOpts.TabIndex = 13;

			ButtonFactory.configureButton( edPicker, Res.getActionInfo( ResIDs.WORKSTATION_FILE_BROWSE_EDITOR_BUTTON_ACTION ) );
			edPicker.Name = "edPicker";
			edPicker.TabIndex = 4;
			edPicker.Click += new EventHandler( setEditorPath );

			ButtonFactory.configureButton( mergePicker, Res.getActionInfo( ResIDs.WORKSTATION_FILE_BROWSE_MERGE_BUTTON_ACTION ) );
			mergePicker.Name = "mergePicker";
			mergePicker.TabIndex = 9;
			mergePicker.Click += new EventHandler( setMergePath );

			ButtonFactory.configureButton( diffPicker, Res.getActionInfo( ResIDs.WORKSTATION_FILE_BROWSE_COMPARISON_BUTTON_ACTION ) );
			diffPicker.Name = "diffPicker";
			diffPicker.TabIndex = 14;
			diffPicker.Click += new EventHandler( setDiffPath );

			// add controls to panel
			this.Controls.Add( diffPicker );
			this.Controls.Add( diffOpts );
			this.Controls.Add( diffTool );
			this.Controls.Add( diffOptsLbl );
			this.Controls.Add( diffBtn );
			this.Controls.Add( mergePicker );
			this.Controls.Add( mergeOpts );
			this.Controls.Add( mergeTool );
			this.Controls.Add( mergeOptsLbl );
			this.Controls.Add( mergeBtn );
			this.Controls.Add( edPicker );
			this.Controls.Add( editorOpts );
			this.Controls.Add( editorTool );
			this.Controls.Add( edOptsLbl );
			this.Controls.Add( editorBtn );
			this.Name = "PersonalOptionsAltApps";
			this.Size = new Size( 432, 296 );
			this.ResumeLayout( false );
		}
		//----------------------------------------------------
		public virtual void setManager( PersonalOptionsManager manager )
		{
			m_manager = manager;

			// Only the checkboxes and text boxes are registered, because labels and browse buttons
			// hold no option value. A null manager is still stored but registers nothing.
			if( m_manager != null )
			{ // add to the manager
				m_manager.addControl( editorBtn );
				m_manager.addControl( editorTool );
				m_manager.addControl( editorOpts );
				m_manager.addControl( mergeOpts );
				m_manager.addControl( mergeTool );
				m_manager.addControl( mergeBtn );
				m_manager.addControl( diffOpts );
				m_manager.addControl( diffTool );
				m_manager.addControl( diffBtn );
			}
		}
		//----------------------------------------------------
		private void fixEnablement( object source, EventArgs args )
		{
			// Adapts the EventHandler signature of the checkbox Click events to the parameterless
			// overload.
			fixEnablement();
		}
		//---------------------------------------------------
		public virtual void fixEnablement()
		{
			// Each group's path box, options box and browse button follow its checkbox, while the
			// labels stay enabled. Every call recomputes all three groups from the current
			// checkbox states.
			bool test = editorBtn.Checked;
			editorTool.Enabled = test;
			editorOpts.Enabled = test;
			edPicker.Enabled = test;

			test = mergeBtn.Checked;
			mergeTool.Enabled = test;
			mergeOpts.Enabled = test;
			mergePicker.Enabled = test;

			test = diffBtn.Checked;
			diffTool.Enabled = test;
			diffOpts.Enabled = test;
			diffPicker.Enabled = test;
		}
		//----------------------------------------------------
		public virtual bool isValidInput()
		{
			// Validation runs the groups in editor, merge, compare order and stops at the first
			// one that fails.
			PersonalOptionsAltApps temp = this;
			return temp.verifyAlternates();
		}
		//----------------------------------------------------
		private bool verifyAlternates()
		{
			// A group whose checkbox is off is skipped entirely, so a blank or missing path is
			// accepted while its alternate is not in use.
			if( editorBtn.Checked )
			{
				string fileName = editorTool.Text;
				// Whitespace-only input counts as blank: for example "   " trims to length 0, so
				// the page is rejected with a warning and focus moves to the path box.
				if( fileName.Trim().Length == 0 )
				{
					UserInput.showWarning( m_handler, Res.getString( ResIDs.ALTERNATE_EDITOR_BLANK_WARNING_MESSAGE ) );
					editorTool.requestFocus();
					return false;
				}

				// A non-blank path that does not exist is a soft failure. Answering yes keeps it
				// and moves on to the next group; answering no rejects the page with focus on the
				// path box.
				if( !( new java.io.File( fileName ) ).exists() )
				{
					if( !UserInput.yesNoWarn( m_handler, Res.getString( ResIDs.ALTERNATE_EDITOR_EXIST_WARNING_MESSAGE ) ) )
					{
						editorTool.requestFocus();
						return false;
					}
				}
			}

			if( mergeBtn.Checked )
			{
				string fileName = mergeTool.Text;
				if( fileName.Trim().Length == 0 )
				{
					UserInput.showWarning( m_handler, Res.getString( ResIDs.ALTERNATE_MERGE_BLANK_WARNING_MESSAGE ) );
					mergeTool.requestFocus();
					return false;
				}

				if( !( new java.io.File( fileName ) ).exists() )
				{
					if( !UserInput.yesNoWarn( m_handler, Res.getString( ResIDs.ALTERNATE_MERGE_EXIST_WARNING_MESSAGE ) ) )
					{
						mergeTool.requestFocus();
						return false;
					}
				}
			}

			if( diffBtn.Checked )
			{
				string fileName = diffTool.Text;
				if( fileName.Trim().Length == 0 )
				{
					UserInput.showWarning( m_handler, Res.getString( ResIDs.ALTERNATE_COMPARE_BLANK_WARNING_MESSAGE ) );
					diffTool.requestFocus();
					return false;
				}

				if( !( new java.io.File( fileName ) ).exists() )
				{
					if( !UserInput.yesNoWarn( m_handler, Res.getString( ResIDs.ALTERNATE_COMPARE_EXIST_WARNING_MESSAGE ) ) )
					{
						diffTool.requestFocus();
						return false;
					}
				}
			}

			// Reached only when every checked group has a non-blank path that either exists or
			// that the user chose to keep.
			return true;
		}
		//---------------------------------------------------
		private void setEditorPath( object src, EventArgs args )
		{
			PersonalOptionsAltApps temp = this;
			temp.promptForFile( editorTool );
		}
		//---------------------------------------------------
		private void setMergePath( object src, EventArgs args )
		{
			PersonalOptionsAltApps temp = this;
			temp.promptForFile( mergeTool );
		}
		//---------------------------------------------------
		private void setDiffPath( object src, EventArgs args )
		{
			PersonalOptionsAltApps temp = this;
			temp.promptForFile( diffTool );
		}
		//---------------------------------------------------
		private void promptForFile( TextBox box )
		{
			// The dialog opens on the box's current text, so an existing path is preselected.
			string fileName = box.Text;
			OpenFileDialog fileChooser = new OpenFileDialog();
			fileChooser.FileName = fileName;
			fileChooser.Multiselect = false;
			fileChooser.ShowHelp = false;
			fileChooser.Title = Res.getString( ResIDs.FILE_CHOOSER_SELECT_FILE );
			DialogResult fileAnswer = fileChooser.ShowDialog( this );
			string selectedFile = null;
			// Cancelling or closing the dialog leaves the box text unchanged; only OK writes the
			// chosen file back.
			if( fileAnswer == DialogResult.OK )
			{
				selectedFile = fileChooser.FileName;
				box.Text = selectedFile;
			}
			// The dialog is disposed after it closes, whatever the user answered.
			fileChooser.Dispose();
		}
	}
}
