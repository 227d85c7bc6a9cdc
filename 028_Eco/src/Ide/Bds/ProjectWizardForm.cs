using System;
using System.Drawing;
using System.Windows.Forms;

namespace Eco.Ide.Bds
{
	/// <summary>
	/// The new ECO project wizard's choices: the project's name and folder, its model package, its user
	/// interfaces (VCL form, ASP.NET pages, web service), its storage and its persistence server.
	/// </summary>
	public class ProjectWizardForm : Form
	{
		private readonly TextBox tbName = new TextBox();
		private readonly TextBox tbLocation = new TextBox();
		private readonly TextBox tbPackage = new TextBox();
		private readonly CheckBox cbAddModel = new CheckBox();
		private readonly CheckBox cbModelInSeparateAssembly = new CheckBox();
		private readonly CheckBox cbVcl = new CheckBox();
		private readonly CheckBox cbAsp = new CheckBox();
		private readonly CheckBox cbWebForm = new CheckBox();
		private readonly CheckBox cbEDSWebForm = new CheckBox();
		private readonly CheckBox cbWebService = new CheckBox();
		private readonly CheckBox cbGlobalAsax = new CheckBox();
		private readonly CheckBox cbPMP = new CheckBox();
		private readonly ComboBox cmbPersistence = new ComboBox();
		private readonly ComboBox cmbServer = new ComboBox();
		private readonly string appName;
		private readonly string webDir;

		public ProjectWizardForm(string projectName, string projectLocation, string appName, string webDir, string packageName)
		{
			this.appName = appName;
			this.webDir = webDir;
			Text = "New ECO project";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new Size(420, 430);
			// Rows advance top by 27 and checks by 23, and the buttons sit 10 below the last one.
			int top = 10;
			AddRow("Name", tbName, ref top).Text = projectName;
			AddRow("Location", tbLocation, ref top).Text = projectLocation;
			AddRow("Model package", tbPackage, ref top).Text = packageName;
			AddCheck(cbAddModel, "Add a model", true, ref top);
			AddCheck(cbModelInSeparateAssembly, "Model in its own assembly", false, ref top);
			AddCheck(cbVcl, "VCL.NET form", false, ref top);
			AddCheck(cbAsp, "ASP.NET application", false, ref top);
			AddCheck(cbWebForm, "Web form", false, ref top);
			AddCheck(cbEDSWebForm, "Web form with ECO data source", false, ref top);
			AddCheck(cbWebService, "Web service", false, ref top);
			AddCheck(cbGlobalAsax, "Global.asax", false, ref top);
			cmbPersistence.DropDownStyle = ComboBoxStyle.DropDownList;
			// The empty first item means no storage, and Persistence then returns "".
			cmbPersistence.Items.AddRange(new object[] { "", "Xml", "Bdp", "Blackfish", "BlackfishRemote", "Dbx", "SqlServer" });
			cmbPersistence.SelectedIndex = 0;
			AddRow("Storage", cmbPersistence, ref top);
			cmbServer.DropDownStyle = ComboBoxStyle.DropDownList;
			// The choices follow ServerMode's declaration order, and the first one is the default.
			foreach (ServerMode mode in Enum.GetValues(typeof(ServerMode)))
				cmbServer.Items.Add(mode);
			cmbServer.SelectedIndex = 0;
			AddCheck(cbPMP, "Persistence mapper provider", false, ref top);
			AddRow("Persistence server", cmbServer, ref top);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(250, top + 10);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(335, top + 10);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private Control AddRow(string caption, Control control, ref int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(10, top + 3);
			label.Width = 120;
			control.Location = new Point(135, top);
			control.Width = 270;
			Controls.Add(label);
			Controls.Add(control);
			top += 27;
			return control;
		}

		private void AddCheck(CheckBox check, string caption, bool value, ref int top)
		{
			check.Text = caption;
			check.Checked = value;
			check.Location = new Point(135, top);
			check.Width = 270;
			Controls.Add(check);
			top += 23;
		}

		public string ProjectName { get { return tbName.Text; } set { tbName.Text = value; } }
		public string ProjectLocation { get { return tbLocation.Text; } set { tbLocation.Text = value; } }
		public string PackageName { get { return tbPackage.Text; } set { tbPackage.Text = value; } }
		public string ApplicationName { get { return appName; } }
		public string WebDirectory { get { return webDir; } }

		/// <summary>Whether a VCL.NET form may be chosen (Delphi projects); it is chosen by default then.</summary>
		public bool EnableVcl
		{
			get { return cbVcl.Enabled; }
			// Enabling also checks the box and disabling unchecks it, so callers setting UseVCL
			// must do so after this.
			set { cbVcl.Enabled = value; cbVcl.Checked = value; }
		}

		public bool AddModel { get { return cbAddModel.Checked; } set { cbAddModel.Checked = value; } }
		public bool ModelInSeparateAssembly { get { return cbModelInSeparateAssembly.Checked; } set { cbModelInSeparateAssembly.Checked = value; } }
		/// <summary>
		/// A disabled box counts as false even if checked.
		/// </summary>
		public bool UseVCL { get { return cbVcl.Enabled && cbVcl.Checked; } set { cbVcl.Checked = value; } }
		public bool UseASP { get { return cbAsp.Checked; } set { cbAsp.Checked = value; } }
		/// <summary>
		/// The web choices count only while ASP.NET is chosen. Their boxes keep their state when
		/// ASP.NET is cleared.
		/// </summary>
		public bool UseWebForm { get { return UseASP && cbWebForm.Checked; } set { cbWebForm.Checked = value; } }
		public bool UseEDSWebForm { get { return UseASP && cbEDSWebForm.Checked; } set { cbEDSWebForm.Checked = value; } }
		public bool UseWebService { get { return UseASP && cbWebService.Checked; } set { cbWebService.Checked = value; } }
		public bool UseGlobalAsax { get { return UseASP && cbGlobalAsax.Checked; } set { cbGlobalAsax.Checked = value; } }
		/// <summary>The storage's name ("Xml", "Bdp", ...); empty for none.</summary>
		public string Persistence { get { return (string)cmbPersistence.SelectedItem; } set { cmbPersistence.SelectedItem = value; } }
		public ServerMode Server { get { return (ServerMode)cmbServer.SelectedItem; } set { cmbServer.SelectedItem = value; } }
		/// <summary>Whether the storage is reached through a persistence mapper provider (a persistence server).</summary>
		public bool UsePMP { get { return cbPMP.Checked || UseRemotePMP; } set { cbPMP.Checked = value; } }
		/// <summary>Whether the persistence server runs in its own process.</summary>
		public bool UseRemotePMP { get { return Server != ServerMode.None; } }

		/// <summary>The number of user interfaces chosen (VCL.NET, ASP.NET).</summary>
		public int UITargetCount
		{
			// VCL.NET and ASP.NET together give 2, and neither gives 0.
			get { return (UseVCL ? 1 : 0) + (UseASP ? 1 : 0); }
		}
	}
}
