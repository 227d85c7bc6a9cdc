/*
 * A workspace options panel that builds twelve option controls, each with an option key and
 * default, and groups them. Positions come from constraint strings applied after the child
 * controls are added. setManager registers all twelve controls with a manager. Toggling the
 * auto-refresh checkbox enables or disables the refresh-delay field. The browse button fills the
 * report path from a folder dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using java.lang;
using System.Xml.Serialization;

using com.elrevia.starteam;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	public class PersonalOptionsWorkspace : FormLayoutPanel
	{
		/// <summary>
		/// Null until setManager is called; the panel itself never reads it afterwards.
		/// </summary>
		private PersonalOptionsManager m_manager = null;

		private FormLayoutGroup confirmBox;
		private FormLayoutGroup displayBox;
		private FormLayoutGroup reportsBox;

		private System.Windows.Forms.Label minutesLbl;
		private System.Windows.Forms.Label reportPathLbl;
		private System.Windows.Forms.Button browseReportBtn;

		private PersonalOptionCheckBox wsDeleteBtn;
		private PersonalOptionCheckBox wsMoveBtn;
		private PersonalOptionCheckBox wsWarnBtn;
		private PersonalOptionCheckBox toolbarBtn;
		private PersonalOptionCheckBox statusbarBtn;
		private PersonalOptionCheckBox utcHistoryBtn;
		private PersonalOptionCheckBox restoreFolderBtn;
		private PersonalOptionCheckBox resetScopeBtn;
		private PersonalOptionCheckBox maintainGroupsBtn;
		private PersonalOptionCheckBox autoRefreshBtn;
		/// <summary>
		/// Accepts whole values from 1 to 1440, the same bounds that are set again as Minimum and
		/// Maximum during construction.
		/// </summary>
		private PersonalOptionIntegerField delayField;
		/// <summary>
		/// Defaults to the "user.home" property, or "C:/" when that property is absent.
		/// </summary>
		private PersonalOptionTextBox reportPathField;

		private FolderBrowserDialog reportFileDialog;
		private System.ComponentModel.Container components = null;

		
		public PersonalOptionsWorkspace() : base()
		{
			InitializeComponent();
		}

		private void layoutControl(Control control , string constraints ) 
		{
			FormLayoutEngine layout = new FormLayoutEngine();
			layout.setConstraints( constraints );
			layout.SetEnabled( control , true );
		}


		/// <summary>
		/// The folder dialog is not added to the components container, so it is disposed separately
		/// here.
		/// </summary>
		protected override void Dispose(System.Boolean disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (reportFileDialog != null)
				{
					reportFileDialog.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{		
			this.reportFileDialog = new FolderBrowserDialog();


			this.minutesLbl = new Label();
			this.reportPathLbl = new Label();

			this.reportsBox = new FormLayoutGroup();
			this.displayBox = new FormLayoutGroup();
			this.confirmBox = new FormLayoutGroup();
			

			this.browseReportBtn = new Button();

			this.utcHistoryBtn = new PersonalOptionCheckBox("utcHistoryBtn", Res.getActionInfo(ResIDs.WORKSPACE_SHOW_TIMES_AS_UTC_CHECKBOX_ACTION), "Workspace::History UTC", false);
			this.statusbarBtn = new PersonalOptionCheckBox("statusbarBtn", Res.getActionInfo(ResIDs.WORKSPACE_STATUS_BAR_CHECKBOX_ACTION), "Workspace::Show StatusBar", true);
			this.toolbarBtn = new PersonalOptionCheckBox("toolbarBtn", Res.getActionInfo(ResIDs.WORKSPACE_TOOLBARS_CHECKBOX_ACTION), "Workspace::Show Toolbars", true);
			this.autoRefreshBtn = new PersonalOptionCheckBox("autoRefreshBtn", Res.getActionInfo(ResIDs.WORKSPACE_AUTOMATIC_REFRESH_CHECKBOX_ACTION), "Workspace::Auto Refresh", false);
			this.maintainGroupsBtn = new PersonalOptionCheckBox("maintainGroupsBtn", Res.getActionInfo(ResIDs.WORKSPACE_MAINTAIN_GROUP_STATE_CHECKBOX_ACTION), "Workspace::Maintain Group State", true);
			this.resetScopeBtn = new PersonalOptionCheckBox("resetScopeBtn", Res.getActionInfo(ResIDs.WORKSPACE_RESET_SCOPE_CHECKBOX_ACTION), "Workspace::Change Scope Folder", false);
			this.restoreFolderBtn = new PersonalOptionCheckBox("restoreFolderBtn", Res.getActionInfo(ResIDs.WORKSPACE_RESTORE_FOLDER_SELECTION_CHECKBOX_ACTION), "Workspace::Folder Context", true);
			this.wsDeleteBtn = new PersonalOptionCheckBox("wsDeleteBtn", Res.getActionInfo( ResIDs.WORKSPACE_DELETE_CHECKBOX_ACTION) , "Workspace::Confirm Delete" , true );
			this.wsMoveBtn = new PersonalOptionCheckBox("wsMoveBtn", Res.getActionInfo( ResIDs.WORKSPACE_MOVE_SHARE_CHECKBOX_ACTION) , "Workspace::Confirm Move" , true );
			this.wsWarnBtn = new PersonalOptionCheckBox("wsWarnBtn", Res.getActionInfo( ResIDs.WORKSPACE_WARNINGS_CHECKBOX_ACTION) , "Workspace::Warnings" , true );
			this.delayField = new PersonalOptionIntegerField("delayField", "Workspace::Refresh Time", 1, 1440, 10, 1);
			this.reportPathField = new PersonalOptionTextBox("reportPathField", "Workspace::Report Output Path", java.lang.System.getProperty( "user.home" , "C:/" ) );
			reportsBox.SuspendLayout();
			displayBox.SuspendLayout();
			confirmBox.SuspendLayout();
			this.SuspendLayout();



			//
			// minutesLbl
			//
			this.minutesLbl.Location = new System.Drawing.Point(544, 240);
			this.minutesLbl.Name = "minutesLbl";
			this.minutesLbl.Size = new System.Drawing.Size(80, 16);
			this.minutesLbl.TabIndex = 11;
			ButtonFactory.configureLabel( this.minutesLbl , Res.getActionInfo( ResIDs.WORKSPACE_MINUTES_LABEL_ACTION ) );

			
			this.delayField.Minimum = new Decimal( 1 );
			this.delayField.Maximum = new Decimal( 1440 );
			this.autoRefreshBtn.TabIndex = 9;
			this.autoRefreshBtn.CheckStateChanged += new EventHandler( fixEnablement );


			//
			// reportsBox
			//
			this.reportsBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.browseReportBtn,
																					 this.reportPathField,
																					 this.reportPathLbl});
			this.reportsBox.Location = new System.Drawing.Point(32, 296);
			this.reportsBox.Name = "reportsBox";
			this.reportsBox.Size = new System.Drawing.Size(576, 64);
			this.reportsBox.TabIndex = 5;
			this.reportsBox.TabStop = false;
			this.reportsBox.Text = Res.getString(ResIDs.REPORTS_TITLE_BORDER);



			//
			// browseReportBtn
			//
			this.browseReportBtn.Location = new System.Drawing.Point(472, 16);
			this.browseReportBtn.Name = "browseReportBtn";
			this.browseReportBtn.Size = new System.Drawing.Size(88, 32);
			this.browseReportBtn.TabIndex = 2;
			ButtonFactory.configureButton( this.browseReportBtn , Res.getActionInfo( ResIDs.WORKSPACE_BROWSE_LOG_PATH_BUTTON_ACTION) );
			this.browseReportBtn.Click += new System.EventHandler(this.browseReportBtn_Click);


			//
			// reportPathLbl
			//
			this.reportPathLbl.Location = new System.Drawing.Point(8, 24);
			this.reportPathLbl.Name = "reportPathLbl";
			this.reportPathLbl.Size = new System.Drawing.Size(136, 24);
			this.reportPathLbl.TabIndex = 0;
			ButtonFactory.configureLabel( this.reportPathLbl , Res.getActionInfo( ResIDs.WORKSPACE_REPORT_OUTPUT_PATH_LABEL_ACTION) );

			    
			//
			// displayBox
			//
			this.displayBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.utcHistoryBtn,
																					 this.statusbarBtn,
																					 this.toolbarBtn});

			this.displayBox.Location = new System.Drawing.Point(336, 24);
			this.displayBox.Name = "displayBox";
			this.displayBox.Size = new System.Drawing.Size(256, 168);
			this.displayBox.TabIndex = 4;
			this.displayBox.TabStop = false;
			this.displayBox.Text = Res.getString(ResIDs.DISPLAY_TITLE_BORDER);


			//
			// confirmBox
			//
			this.confirmBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.wsDeleteBtn,
																					 this.wsMoveBtn,
																					 this.wsWarnBtn});
			this.confirmBox.Location = new System.Drawing.Point(32, 24);
			this.confirmBox.Name = "confirmBox";
			this.confirmBox.Size = new System.Drawing.Size(208, 176);
			this.confirmBox.TabIndex = 3;
			this.confirmBox.TabStop = false;
			this.confirmBox.Text = Res.getString(ResIDs.CONFIRM_TITLE_BORDER);

			
			//
			// PersonalOptionsWorkSpace
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.minutesLbl,
																		   this.delayField,
																		   this.autoRefreshBtn,
																		   this.maintainGroupsBtn,
																		   this.resetScopeBtn,
																		   this.restoreFolderBtn,
																		   this.reportsBox,
																		   this.displayBox,
																		   this.confirmBox});
			this.Name = "PersonalOptionsWorkspace";
			this.Size = new System.Drawing.Size(664, 400);

			// Done making components, now let the groupbox manage their layoutConstraints.

			
			this.reportsBox.ResumeLayout(false);
			this.displayBox.ResumeLayout(false);
			this.confirmBox.ResumeLayout(false);


			this.confirmBox.setConstraints("wsDeleteBtn.left=form.left+10," +
											"wsDeleteBtn.top=form.top+20," +
											"wsMoveBtn.left=wsDeleteBtn.left," +
											"wsMoveBtn.top=wsDeleteBtn.bottom+0," +
											"wsWarnBtn.left=wsDeleteBtn.left," +
											"wsWarnBtn.top=wsMoveBtn.bottom+0," );
			TabOrder.setTabOrder("wsDeleteBtn, wsMoveBtn, wsWarnBtn", confirmBox );

			this.displayBox.setConstraints( "toolbarBtn.left=form.left+10,"+
											"toolbarBtn.top=form.top+20,"+
											"statusbarBtn.left=toolbarBtn.left,"+
											"statusbarBtn.top=toolbarBtn.bottom+0,"+
											"utcHistoryBtn.left=toolbarBtn.left,"+
											"utcHistoryBtn.top=statusbarBtn.bottom+0," );
			TabOrder.setTabOrder("toolbarBtn, statusbarBtn, utcHistoryBtn", displayBox ); 		

			this.reportsBox.setConstraints( "reportPathLbl.top=reportPathField.center,"+
											"reportPathLbl.left=form.left+6,"+
											"reportPathField.top=form.top+20,"+
											"reportPathField.left=reportPathLbl.right+6,"+
											"reportPathField.right=browseReportBtn.left-6,"+
											"browseReportBtn.top=reportPathField.center,"+
											"browseReportBtn.right=form.right-6,");
			TabOrder.setTabOrder("reportPathLbl, reportPathField, browseReportBtn" , reportsBox );
								

			this.setConstraints("confirmBox.top=form.top+10," +
								"confirmBox.left=form.left+10," +
								"confirmBox.right=form.50%-6,"+
								"displayBox.top=confirmBox.top," +
								"displayBox.left=confirmBox.right+10,"+
								"displayBox.right=form.right-10,"+

								"restoreFolderBtn.top=confirmBox.bottom+12," +
								"restoreFolderBtn.left=confirmBox.left," +
								"resetScopeBtn.top=restoreFolderBtn.bottom+0," +
								"resetScopeBtn.left=confirmBox.left," +
								"maintainGroupsBtn.top=resetScopeBtn.bottom+0," +
								"maintainGroupsBtn.left=confirmBox.left," +

								"reportsBox.left=confirmBox.left," +
								"reportsBox.top=maintainGroupsBtn.bottom+12," +
								"reportsBox.right=form.right-10," +

								"autoRefreshBtn.left=displayBox.left,"+
								"autoRefreshBtn.top=displayBox.bottom+12,"+


								"delayField.top=autoRefreshBtn.bottom+0,"+
								"delayField.left=autoRefreshBtn.left+12," +
								"delayField.right=minutesLbl.left-6," +

								"minutesLbl.top=delayField.center,"+
								"minutesLbl.right=form.right-10," );

		
			TabOrder.setTabOrder( "confirmBox, displayBox, restoreFolderBtn, resetScopeBtn, maintainGroupsBtn, autoRefreshBtn, delayField, minutesLbl, reportsBox", this);			

			

			this.ResumeLayout(true);
		}

		private void workSpaceTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
		
		private void browseReportBtn_Click(object sender, System.EventArgs e) 
		{
			reportFileDialog.Description = Res.getString( ResIDs.FILE_CHOOSER_SELECT_DIRECTORY );
			// Only an OK result changes the path field, so cancelling keeps whatever the user had
			// typed.
			DialogResult result = reportFileDialog.ShowDialog( (System.Windows.Forms.IWin32Window) this );
			if( result.Equals( DialogResult.OK ) )
				reportPathField.Text = reportFileDialog.SelectedPath;
		}
		

		public virtual void setManager( PersonalOptionsManager manager )
		{
			m_manager = manager;
			// A null manager is stored as is, and no controls are registered.
			if( m_manager != null )
			{
				m_manager.addControl( this.wsDeleteBtn );
				m_manager.addControl( this.wsMoveBtn );
				m_manager.addControl( this.wsWarnBtn );
	

				m_manager.addControl( this.toolbarBtn );
				m_manager.addControl( this.statusbarBtn );
				m_manager.addControl( this.utcHistoryBtn );

				m_manager.addControl( this.restoreFolderBtn );
				m_manager.addControl( this.resetScopeBtn );
				m_manager.addControl( this.maintainGroupsBtn );
				m_manager.addControl( this.autoRefreshBtn );
				m_manager.addControl( this.delayField );
			
				m_manager.addControl( this.reportPathField );
				
			}
		}

		/// <summary>
		/// Adapts the CheckStateChanged event signature to the public fixEnablement so it can be
		/// called directly too.
		/// </summary>
		private void fixEnablement( System.Object source , System.EventArgs args )
		{
			this.fixEnablement();
		}

		public virtual void fixEnablement()
		{
			// The delay only matters while auto refresh is on. Unchecking the box disables the
			// field but leaves its value untouched.
			bool autoRefreshEnabled = autoRefreshBtn.Checked;
			delayField.Enabled = autoRefreshEnabled;
		}

	}
}
