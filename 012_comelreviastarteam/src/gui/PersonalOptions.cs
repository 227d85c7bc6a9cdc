/*
 * Edits personal options in seven tabs: workspace, MPX, file, change request, requirement, task
 * and topic. All seven panels share one PersonalOptionsManager, whose client options are filled by
 * loadDefault. The constructor builds the tabs, hands the manager to every panel, configures the
 * controls, and then fixes enablement. editOptions shows the control in an OK/Cancel dialog with
 * itself as validator. There, isValidInput copies control settings into the manager, validates
 * them, saves the options, and pushes encoding and status settings into static state.
 */
using System;
using java.io;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using com.quavavio.starteam;
using com.elrevia.starteam;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.util;
namespace com.elrevia.starteam.gui
{
	public class PersonalOptions : System.Windows.Forms.UserControl, InputValidator, SizableComponent
	{
			private System.Windows.Forms.TabControl allTabs;
			private System.Windows.Forms.TabPage workspaceTab;
			private System.Windows.Forms.TabPage mpxTab;
			private System.Windows.Forms.TabPage fileTab;
			private System.Windows.Forms.TabPage crTab;
			private System.Windows.Forms.TabPage requirementTab;
			private System.Windows.Forms.TabPage taskTab;
			private System.Windows.Forms.TabPage topicTab;

			private PersonalOptionsWorkspace workSpace;
			private PersonalOptionsFile fileOpts;
			private PersonalOptionsMPX mpxOpts;
			private PersonalOptionsCR crOpts;
			private PersonalOptionsTask taskOpts;
			private PersonalOptionsTopic topicOpts;
			private PersonalOptionsReq reqOpts;
			/// <summary>
			/// Shared by all seven panels; it holds the client options they read and write.
			/// </summary>
			private com.elrevia.starteam.gui.model.PersonalOptionsManager m_manager;
			private com.elrevia.starteam.gui.model.ErrorHandler m_handler;
			private System.ComponentModel.Container components = null;
			public PersonalOptions()
			{
					//initLocalVars
					m_handler = new ErrorHandlerImpl(this);

					//
					components = null;

					//
					// Required for Win Form Designer support
					//
					InitializeComponent();

					m_manager = new com.elrevia.starteam.gui.model.PersonalOptionsManager();
					StarTeamClientOptions clientOptions = new StarTeamClientOptions();

					// Loaded before the manager and panels see it, so configureControls fills the
					// controls from loaded values.
					clientOptions.loadDefault();

					m_manager.setClientOptions(clientOptions);
					workSpace.setManager(m_manager);
					fileOpts.setManager(m_manager);
					mpxOpts.setManager(m_manager);
					crOpts.setManager(m_manager);
					taskOpts.setManager(m_manager);
					topicOpts.setManager(m_manager);
					reqOpts.setManager(m_manager);
					// Runs only after every panel has the manager.
					m_manager.configureControls();

					//
					// Set the options which depend on others
					//
					workSpace.fixEnablement();
					fileOpts.fixEnablement();
					mpxOpts.fixEnablement();
					crOpts.fixEnablement();
					topicOpts.fixEnablement();
					taskOpts.fixEnablement();
					reqOpts.fixEnablement();
			}




			public virtual System.Drawing.Size getPreferredSize()
			{
				return UIUtils.getPreferredSize(allTabs);
			}

			public virtual void saveOptions()
			{
				m_manager.getClientOptions().save();
			}
			private void layoutControl(Control control,string constraints)
			{
				FormLayoutEngine fle = new FormLayoutEngine();
				fle.setConstraints(constraints);
				fle.SetEnabled(control,true);
			}
		#region Windows Form Designer generated code
			//summary 
			// Clean up any resources being used.
			// </summary>
			protected override void Dispose(bool disposing)
			{
				if( disposing )
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}

			private void InitializeComponent()
			{
				this.allTabs = new System.Windows.Forms.TabControl();
				this.workspaceTab = new System.Windows.Forms.TabPage();
				this.workSpace = new PersonalOptionsWorkspace();
				this.mpxTab = new System.Windows.Forms.TabPage();
				this.mpxOpts = new PersonalOptionsMPX();
				this.fileTab = new System.Windows.Forms.TabPage();
				this.fileOpts = new PersonalOptionsFile();
				this.crTab = new System.Windows.Forms.TabPage();
				this.crOpts = new PersonalOptionsCR();
				this.requirementTab = new System.Windows.Forms.TabPage();
				this.reqOpts = new PersonalOptionsReq();
				this.taskTab = new System.Windows.Forms.TabPage();
				this.taskOpts = new PersonalOptionsTask();
				this.topicTab = new System.Windows.Forms.TabPage();
				this.topicOpts = new PersonalOptionsTopic();
				this.allTabs.SuspendLayout();
				this.workspaceTab.SuspendLayout();
				this.SuspendLayout();
				// 
				// workSpace
				// 
				workSpace.Dock = System.Windows.Forms.DockStyle.Fill;
				// 
				// fileOpts
				//
				fileOpts.Dock = System.Windows.Forms.DockStyle.Fill;
				// 
				// mpxOpts
				//
				mpxOpts.Dock = System.Windows.Forms.DockStyle.Fill;
				// 
				// crOpts
				// 
				crOpts.Dock = System.Windows.Forms.DockStyle.Fill;
				// 
				// taskOpts
				// 
				taskOpts.Dock = System.Windows.Forms.DockStyle.Fill;
				// 
				// topicOpts
				// 
				topicOpts.Dock = System.Windows.Forms.DockStyle.Fill;
				// 
				// reqOpts
				// 
				reqOpts.Dock = System.Windows.Forms.DockStyle.Fill;


				// 
				// allTabs
				// 
				this.allTabs.Controls.AddRange(new System.Windows.Forms.Control[] { this.workspaceTab,
																					this.mpxTab,
																					this.fileTab,
																					this.crTab,
																					this.requirementTab,
																					this.taskTab,
																					this.topicTab});
				this.allTabs.Dock = System.Windows.Forms.DockStyle.Fill;
				this.allTabs.Name = "allTabs";
				this.allTabs.SelectedIndex = 0;
				this.allTabs.Size = new System.Drawing.Size(200, 200);
				this.allTabs.TabIndex = 0;
				this.allTabs.SelectedIndexChanged += new System.EventHandler(workSpaceTab_SelectedIndexChanged);
				// 
				// workspaceTab
				// 
				this.workspaceTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.workSpace});
				this.workspaceTab.Location = new System.Drawing.Point(4, 22);
				this.workspaceTab.Name = "workspaceTab";
				this.workspaceTab.Size = new System.Drawing.Size(656, 374);
				this.workspaceTab.TabIndex = 0;
				this.workspaceTab.Text = Res.getString(ResIDs.WORKSPACE_TAB_NAME);

				//
				// mpxTab
				//
				this.mpxTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.mpxOpts});
				this.mpxTab.Location = new System.Drawing.Point(4, 22);
				this.mpxTab.Name = "mpxTab";
				this.mpxTab.Size = new System.Drawing.Size(656, 374);
				this.mpxTab.TabIndex = 1;
				this.mpxTab.Text = Res.getString(ResIDs.STARTEAM_MPX_SERVER_TAB_NAME);

				// 
				// fileTab
				// 
				this.fileTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.fileOpts});
				this.fileTab.Location = new System.Drawing.Point(4, 22);
				this.fileTab.Name = "fileTab";
				this.fileTab.Size = new System.Drawing.Size(656, 374);
				this.fileTab.TabIndex = 2;
				this.fileTab.Text = Res.getString(ResIDs.FILE_TAB_NAME);
				// 
				// crTab
				// 
				this.crTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.crOpts});
				this.crTab.Location = new System.Drawing.Point(4, 22);
				this.crTab.Name = "crTab";
				this.crTab.Size = new System.Drawing.Size(656, 374);
				this.crTab.TabIndex = 3;
				this.crTab.Text = Res.getString(ResIDs.CHANGE_REQUEST_TAB_NAME);
				// 
				// requirementTab
				// 
				this.requirementTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.reqOpts});
				this.requirementTab.Location = new System.Drawing.Point(4, 22);
				this.requirementTab.Name = "requirementTab";
				this.requirementTab.Size = new System.Drawing.Size(656, 374);
				this.requirementTab.TabIndex = 4;
				this.requirementTab.Text = Res.getString(ResIDs.REQUIREMENT_TAB_NAME);

				// 
				// taskTab
				// 
				this.taskTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.taskOpts});
				this.taskTab.Location = new System.Drawing.Point(4, 22);
				this.taskTab.Name = "taskTab";
				this.taskTab.Size = new System.Drawing.Size(656, 374);
				this.taskTab.TabIndex = 5;
				this.taskTab.Text = Res.getString(ResIDs.TASK_TAB_NAME);
				// 
				// topicTab
				// 
				this.topicTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.topicOpts});
				this.topicTab.Location = new System.Drawing.Point(4, 22);
				this.topicTab.Name = "topicTab";
				this.topicTab.Size = new System.Drawing.Size(656, 374);
				this.topicTab.TabIndex = 6;
				this.topicTab.Text = Res.getString(ResIDs.TOPIC_TAB_NAME);
				// 
				// PersonalOptions
				// 
				this.Controls.AddRange(new System.Windows.Forms.Control[] { this.allTabs});
				this.Name = "PersonalOptions";
				this.Size = new System.Drawing.Size(200, 200);
				this.allTabs.ResumeLayout(false);
				this.workspaceTab.ResumeLayout(false);
				this.ResumeLayout(false);

			}
		#endregion

			private void workSpaceTab_SelectedIndexChanged(object sender, System.EventArgs e)
			{

			}


			private void updateEncoding()
			{

				StarTeamClientOptions clientOptions = m_manager.getClientOptions();
				string encStr = clientOptions.getFileDefaultEncoding();
				// Applies the saved default file encoding through
				// EncodingSupport.setLocalEncoding.
				EncodingSupport.setLocalEncoding(encStr);
		
			}


			private void updateStatusSettings()
			{
				StarTeamClientOptions clientOptions = m_manager.getClientOptions();
				com.quavavio.starteam.StatusMethod.setDefaultStatusMethod(clientOptions.getDefaultStatusMethod());

				string centralStatusDir = clientOptions.getCentralStatusDirectory();
				// A null directory leaves any directory set earlier unchanged.
				if (centralStatusDir != null)
				{
					com.quavavio.starteam.StatusMethod.setCentralStatusDirectory(centralStatusDir);
				}
			}

			public virtual bool isValidInput()
			{
				// Copies what the user entered into the manager first, so validation checks the
				// edited values.
				m_manager.saveControlSettings();
				bool rv = m_manager.validateSettings(m_handler);

				//
				//save CA password, try even if not enabled to clear saved data if empty password
				//
				if (rv == true)
				{
					rv = mpxOpts.validateCAProps();
				}

				if (rv == true)
				{
					try
					{
						// Steps run in order: write options, apply encoding, apply status
						// settings, save CA properties. If an IOException stops a later step, the
						// earlier ones stay done. The user sees the error and the method returns
						// false.
						saveOptions();
						updateEncoding();
						updateStatusSettings();
						mpxOpts.saveCAProps();
					}
					catch (IOException ioe)
					{
						UserInput.showError(m_handler, ioe);
						return false;
					}
				}
				return rv;
			} //method isValidInput()


			public static bool editOptions(System.Windows.Forms.IWin32Window parent)
			{
				try
				{
					PersonalOptions opts = new PersonalOptions();
					// The same instance is both the dialog content and its validator, so OK runs
					// isValidInput. The dialog's result is returned.
					return DialogUtils.showOKCancel(opts, parent, Res.getString(ResIDs.PERSONAL_OPTIONS_TITLE),opts);
				}
				catch(IOException e)
				{
					ErrorHandler eh = new ErrorHandlerImpl(parent);
					UserInput.showError(eh, e);
				}
				// Reached only after an IOException has been shown to the user.
				return false;
			}
	}
}
