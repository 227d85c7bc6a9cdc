/*
 * Shows a modal dialog listing the pending rename and delete FileEvents of a VcsProject in a
 * RefactorTree, which is created at run time rather than by the designer. Selecting an event looks
 * up its refactor group through EventClosure.GetRefactorGroupWithMemberPath and enables Commit and
 * Delete according to where the event sits in that group. Delete removes either the whole group or
 * a single event. Commit passes the event to RefactorSupport.Utils.HandleRefactoring; the first
 * commit starts a message operation, and ShowDialog ends it after the window closes.
 * StarTeamUtils.ParentWindow points at the dialog while it is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Elrevia.StarTeam;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.StarTeam.IDE.RefactorSupport;
using Elrevia.StarTeam.IDE.UI.Controls;

namespace Elrevia.StarTeam.IDE.UI.Dialogs
{
	public class RefactorDialog : System.Windows.Forms.Form
	{
		private static int initHeight = 0;
		private static int initWidth = 0;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonCommit;
		private System.Windows.Forms.Button buttonClose;
		private System.ComponentModel.Container components = null;
		private TextArea panelMsg;
		/// <summary>
		/// Null until LayoutComponents creates it, so SelectedFileEvent must not be read before
		/// that call.
		/// </summary>
		private RefactorTree refactorTree = null;
		/// <summary>
		/// Becomes true on the first Commit click, so that EndMessageOperation in ShowDialog runs
		/// only after a matching StartMessageOperation.
		/// </summary>
		private bool fileEventsExecuted = false;
		private VcsProject vcsProject;

		public RefactorDialog(VcsProject vcsProject)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Text = String.Format(Res.getString(ResIDs.REFACTORDIALOG_PENDING_RENAME_DELETE),Path.GetFileName(vcsProject.ProjectFilePath));
			this.Icon = Global.StarTeamIcon;
			this.panelMsg.Message = Res.getString(ResIDs.REFACTORDIALOG_MESSAGE);
			// Must be assigned before LoadLocalizedString, which reads this field to build the
			// title.
			this.vcsProject = vcsProject;
			this.MinimumSize = new Size(this.Size.Width,this.Size.Height);
			StarTeamUtils.setInitDialogSize(this,initWidth, initHeight);
			LoadLocalizedString();
			LayoutComponents(vcsProject);
			// Runs after LayoutComponents has created the tree; with nothing selected, both
			// buttons start disabled.
			if (SelectedFileEvent == null)
			{
				setButtonStatus(false,false);
			}
		}

		public FileEvent SelectedFileEvent
		{
			get
			{
				return this.refactorTree.SelectedFileEvent;
			}
			set
			{
				this.refactorTree.SelectedFileEvent = value;
			}
		}

		private void LoadLocalizedString()
		{
			buttonDelete.Text = Res.getString(ResIDs.REFACTORDIALOG_DELETE);
			buttonCommit.Text = Res.getString(ResIDs.REFACTORDIALOG_COMMIT);
			buttonClose.Text = Res.getString(ResIDs.CLOSE);
			string format = Res.getString(ResIDs.REFACTORDIALOG_PENDING_RENAME_DELETE);
			this.Text = String.Format(format,Path.GetFileName(vcsProject.ProjectFilePath));
		}

		private void LayoutComponents(VcsProject vcsProject)
		{
			// The tree's Name matches the refactorTree entries in the layout string below, and it
			// is added to Controls before LayoutControl runs.
			refactorTree = new RefactorTree();
			refactorTree.VcsProject = vcsProject;
			refactorTree.Name = "refactorTree";
			refactorTree.TabIndex = 0;
			refactorTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(refactorTree_AfterSelect);
			Controls.Add(refactorTree);
			
			// The message panel is a strip across the top, the tree fills the space between the
			// panel and the buttons, Delete and Commit run from the left edge, and Close sits at
			// the right.
			StarTeamUtils.LayoutControl(this,"buttonClose.right=form.right-6,buttonClose.bottom=form.bottom-12," +
											 "buttonDelete.left=form.left+6,buttonDelete.bottom=form.bottom-12," +
											 "buttonCommit.left=buttonDelete.right+6,buttonCommit.bottom=form.bottom-12," +
											 "panelMsg.top=form.top+6,panelMsg.left=form.left+2,panelMsg.right=form.right-2,"+
											 "refactorTree.left=form.left,refactorTree.right=form.right," +
											 "refactorTree.top=panelMsg.bottom+6," +
											 "refactorTree.bottom=buttonClose.top-6");
			// For example, with Close at X=496, Y=312 and size 80x24, this gives width
			// 496+80+6=582 and height 312+24+20=356.
			int width = this.buttonClose.Location.X + this.buttonClose.Width + 6;
			int height =  this.buttonClose.Location.Y + this.buttonClose.Height + 20;
			this.Height = height;
			this.Width = width;
		}

		private void refactorTree_AfterSelect(Object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// String nodes are labels, not events, so selecting one disables both buttons.
			object selectedObject = refactorTree.getSelectedUserObject();
			if (selectedObject is String)
			{
				setButtonStatus(false,false);
				return;
			}

			if (selectedObject is FileEvent)
			{
				// determine if this object is the first or last of a refactor group, if so,
				// enable the commit and delete buttons
				FileEvent fileEvent = (FileEvent)selectedObject;
				// Every FileEvent is expected to be a RenameEvent (keyed by FromPath) or a
				// DeleteEvent (keyed by Path); the cast throws for any other type.
				string memberPath;
				if(fileEvent is RenameEvent)
				{
					memberPath = ((RenameEvent)fileEvent).FromPath;
				}
				else
				{
					memberPath = ((DeleteEvent)fileEvent).Path;
				}
				FileEvent[] fileEvents = this.vcsProject.EventClosure.GetRefactorGroupWithMemberPath(memberPath);
				// Commit is enabled only for the last event in the group, and Delete for the first
				// or last. For a group [A,B,C]: A enables Delete only, B enables neither, and C
				// enables both; a group of one enables both.
				setButtonStatus(fileEvents[fileEvents.Length - 1] == fileEvent,fileEvents[0] == fileEvent || fileEvents[fileEvents.Length - 1] == fileEvent);
			}

		}

		private void buttonDelete_Click(Object sender, System.EventArgs e)
		{
			FileEvent fileEvent = this.refactorTree.getSelectedUserObject() as FileEvent;

			if (fileEvent == null)
			{
				return;
			}

			// determine if this is the first or last event in a refactor group
			string memberPath;
			if(fileEvent is RenameEvent)
			{
				memberPath = ((RenameEvent)fileEvent).FromPath;
			}
			else
			{
				memberPath = ((DeleteEvent)fileEvent).Path;
			}
			// The group is looked up again here instead of trusting the button state.
			FileEvent[] fileEvents = this.vcsProject.EventClosure.GetRefactorGroupWithMemberPath(memberPath);
			bool lastItem = fileEvents[fileEvents.Length-1] == fileEvent;
			// Deleting the last event drops the whole group; otherwise only the selected event is
			// removed. Because Delete is enabled only on the first or last event, the single
			// removal applies to the first one.
			if (lastItem)
			{
				// perform the delete of the entire group
				this.vcsProject.EventClosure.DeleteEventGroup(fileEvent);
			}
			else
			{
				// perform the delete of the single item
				this.vcsProject.EventClosure.RemoveEvent(fileEvent);
			}

			// refresh the tree and custom draw items
			this.refactorTree.refreshTree();
			this.refactorTree.Focus();
			// The selection may no longer be valid after the refresh, so both buttons stay
			// disabled until the next AfterSelect.
			setButtonStatus(false,false);
			
		}

		private void buttonCommit_Click(Object sender, System.EventArgs e)
		{
			// This runs before the null check, so the first click starts the message operation
			// even when no event is selected.
			if (!this.fileEventsExecuted)
			{
				this.fileEventsExecuted = true;
				StarTeamUtils.StartMessageOperation(this.vcsProject);
			}

			// The event is committed against the tree's project, which LayoutComponents set to the
			// same VcsProject this dialog holds; the tree is then refreshed and the buttons
			// disabled, as in Delete.
			FileEvent fileEvent = this.refactorTree.getSelectedUserObject() as FileEvent;

			if (fileEvent == null)
			{
				return;
			}

			// call the commit method
			RefactorSupport.Utils.HandleRefactoring(fileEvent,this.refactorTree.VcsProject);

			// refresh the tree and custom draw items
			this.refactorTree.refreshTree();
			this.refactorTree.Focus();
			setButtonStatus(false,false);
		}


		private void RefactorDialog_Resize(object sender, System.EventArgs e)
		{
			// Records the current size so later instances can be opened at it.
			initWidth = this.Size.Width;
			initHeight = this.Size.Height;
		}

		private void setButtonStatus(bool commit, bool delete)
		{
			this.buttonCommit.Enabled = commit;
			this.buttonDelete.Enabled = delete;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The window argument is ignored; the owner always comes from StarTeamUtils.ParentWindow.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window w)
		{
			return ShowDialog();
		}

		public DialogResult ShowDialog()
		{
			IWin32Window parent = StarTeamUtils.ParentWindow;
			StarTeamUtils.ParentWindow = this;
			try
			{
				DialogResult result = base.ShowDialog(parent);
				// Closes the message operation started by the first Commit, after the window has
				// closed and whatever the dialog result.
				if (fileEventsExecuted)
				{
					StarTeamUtils.EndMessageOperation(Res.getString(ResIDs.REFACTORDIALOG_EXECUTING_PENDING));
				}
				return result;
			}
			finally
			{
				// Restores the previous parent even if ShowDialog or EndMessageOperation throws.
				StarTeamUtils.ParentWindow = parent;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonCommit = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.panelMsg = new TextArea();
			this.SuspendLayout();
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(16, 312);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(80, 24);
			this.buttonDelete.TabIndex = 1;
			this.buttonDelete.Text = "&Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonCommit
			// 
			this.buttonCommit.Location = new System.Drawing.Point(168, 312);
			this.buttonCommit.Name = "buttonCommit";
			this.buttonCommit.Size = new System.Drawing.Size(80, 24);
			this.buttonCommit.TabIndex = 2;
			this.buttonCommit.Text = "&Commit";
			this.buttonCommit.Click += new System.EventHandler(this.buttonCommit_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Location = new System.Drawing.Point(496, 312);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 24);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "&Close";
			// 
			// panelMsg
			// 
			this.panelMsg.Location = new System.Drawing.Point(8, 8);
			this.panelMsg.Message = "";
			this.panelMsg.Name = "panelMsg";
			this.panelMsg.Size = new System.Drawing.Size(584, 48);
			this.panelMsg.TabIndex = 4;
			// 
			// RefactorDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(600, 344);
			this.Controls.Add(this.panelMsg);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonCommit);
			this.Controls.Add(this.buttonDelete);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RefactorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "RefactorDialog";
			this.Resize += new System.EventHandler(this.RefactorDialog_Resize);
			this.ResumeLayout(false);

		}
		#endregion


	}
}
