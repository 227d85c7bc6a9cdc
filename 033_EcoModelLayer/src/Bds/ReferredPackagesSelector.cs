using System;
using System.Collections;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;

namespace Eco.ModelLayer.Bds
{
	/// <summary>
	/// Picks the package files (.ecopkg) that a project's model refers to: packages of other
	/// projects, read into the model read-only.
	/// </summary>
	public class ReferredPackagesSelector : Form
	{
		private readonly ListBox lbPackages = new ListBox();
		private readonly Button btnAdd = new Button();
		private readonly Button btnRemove = new Button();
		private readonly Button btnOk = new Button();
		private readonly Button btnCancel = new Button();
		private readonly Button btnHelp = new Button();
		private readonly string projectDirectory;
		private readonly IHelpService helpService;

		/// <summary>
		/// The given paths are listed as they are, duplicates included. Only paths added later are
		/// made full.
		/// </summary>
		public ReferredPackagesSelector(IList packages, string projectDirectory, IHelpService helpService)
		{
			this.projectDirectory = projectDirectory;
			this.helpService = helpService;
			Text = ModelLayerStringRes.sReferredPackages;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(480, 260);
			lbPackages.SetBounds(10, 10, 370, 240);
			// Allows several entries to be removed at once.
			lbPackages.SelectionMode = SelectionMode.MultiExtended;
			btnAdd.Text = "Add...";
			btnAdd.SetBounds(390, 10, 80, 25);
			btnAdd.Click += new EventHandler(AddClick);
			btnRemove.Text = "Remove";
			btnRemove.SetBounds(390, 40, 80, 25);
			btnRemove.Click += new EventHandler(RemoveClick);
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.SetBounds(390, 165, 80, 25);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(390, 195, 80, 25);
			btnHelp.Text = "Help";
			btnHelp.SetBounds(390, 225, 80, 25);
			// HelpClick calls the service without a check, so Help must stay disabled when there
			// is no service.
			btnHelp.Enabled = helpService != null;
			btnHelp.Click += new EventHandler(HelpClick);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { lbPackages, btnAdd, btnRemove, btnOk, btnCancel, btnHelp });
			if (packages != null)
				foreach (string package in packages)
					lbPackages.Items.Add(package);
		}

		/// <summary>The chosen package files (full paths).</summary>
		public string[] Packages
		{
			get
			{
				// A copy in list order, so changing the array does not change the list.
				string[] result = new string[lbPackages.Items.Count];
				lbPackages.Items.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>Adds a package file, by its full path; one already chosen is not added again.</summary>
		public void AddPackage(string fileName)
		{
			// A relative name is taken against the project directory, or against the current
			// directory when there is none. The full path lets the same file given two ways be
			// found as already chosen.
			string fullName = Path.GetFullPath(Path.Combine(projectDirectory == null ? "" : projectDirectory, fileName));
			if (!lbPackages.Items.Contains(fullName))
				lbPackages.Items.Add(fullName);
		}

		private void AddClick(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "ECO packages (*.ecopkg)|*.ecopkg";
				dialog.Multiselect = true;
				dialog.InitialDirectory = projectDirectory;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					foreach (string fileName in dialog.FileNames)
						AddPackage(fileName);
			}
		}

		private void RemoveClick(object sender, EventArgs e)
		{
			// Copied first, because removing items while walking SelectedItems would change the
			// collection being walked.
			ArrayList selected = new ArrayList(lbPackages.SelectedItems);
			foreach (object item in selected)
				lbPackages.Items.Remove(item);
		}

		private void HelpClick(object sender, EventArgs e)
		{
			// The help keyword is the full type name.
			helpService.ShowHelpFromKeyword(GetType().FullName);
		}
	}
}
