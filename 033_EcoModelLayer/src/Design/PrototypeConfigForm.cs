using System;
using System.Windows.Forms;

namespace Eco.ModelLayer.Design
{
	/// <summary>
	/// Asks how the prototype keeps its objects: in memory only, or in an XML file (and which).
	/// </summary>
	public class PrototypeConfigForm : Form
	{
		private readonly RadioButton rbMemory = new RadioButton();
		private readonly RadioButton rbXml = new RadioButton();
		private readonly TextBox tbFileName = new TextBox();
		private readonly Button btnBrowse = new Button();
		private readonly Button btnOk = new Button();
		private readonly Button btnCancel = new Button();

		public PrototypeConfigForm()
		{
			Text = DesignStringRes.ToolCaption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(420, 130);

			rbMemory.Text = "Memory";
			rbMemory.SetBounds(10, 10, 200, 20);
			// Memory is the default.
			rbMemory.Checked = true;
			rbXml.Text = "XML";
			rbXml.SetBounds(10, 35, 60, 20);
			rbXml.CheckedChanged += new EventHandler(UseXmlChanged);
			tbFileName.SetBounds(75, 35, 260, 20);
			btnBrowse.Text = "...";
			btnBrowse.SetBounds(340, 34, 30, 22);
			btnBrowse.Click += new EventHandler(BrowseClick);
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.SetBounds(250, 95, 75, 25);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(335, 95, 75, 25);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { rbMemory, rbXml, tbFileName, btnBrowse, btnOk, btnCancel });
			// Runs the handler once, so the file box and browse button start disabled to match the
			// default.
			UseXmlChanged(this, EventArgs.Empty);
		}

		/// <summary>True when the objects are kept in the XML file.</summary>
		public bool UseXml
		{
			get { return rbXml.Checked; }
			set
			{
				// Both are set because unchecking Xml alone would leave neither button checked.
				rbXml.Checked = value;
				rbMemory.Checked = !value;
			}
		}

		/// <summary>The XML file.</summary>
		public string FileName
		{
			// Keeps its text even when Memory is chosen. Only UseXml says whether it applies.
			get { return tbFileName.Text; }
			set { tbFileName.Text = value; }
		}

		/// <summary>Leaves only Cancel enabled (there is nothing to run).</summary>
		public void DisableForm()
		{
			// Cancel stays enabled so the dialog can still be closed.
			foreach (Control c in Controls)
				c.Enabled = c == btnCancel;
		}

		private void UseXmlChanged(object sender, EventArgs e)
		{
			tbFileName.Enabled = rbXml.Checked;
			btnBrowse.Enabled = rbXml.Checked;
		}

		private void BrowseClick(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "XML (*.xml)|*.xml";
				// An existing file is a valid choice here, so the user is not asked about
				// overwriting it.
				dialog.OverwritePrompt = false;
				dialog.FileName = FileName;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					FileName = dialog.FileName;
			}
		}
	}
}
