using System;
using System.Drawing;
using System.Windows.Forms;
using Eco.Licensing;

namespace Eco.Handles.Design
{
	/// <summary>The framework's about box: its name, version and licence state.</summary>
	public class AboutForm : Form
	{
		public AboutForm()
		{
			Text = "About ECO";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(360, 130);
			Label label = new Label();
			label.Location = new Point(12, 12);
			label.Size = new Size(336, 70);
			// The version is that of the assembly holding AboutForm. {0} puts name, version and
			// licence text on separate lines.
			label.Text = string.Format("Enterprise Core Objects{0}Version {1}{0}{2}", Environment.NewLine,
				typeof(AboutForm).Assembly.GetName().Version, LicenseHandler.LicenseInfo);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(273, 95);
			Controls.Add(label);
			Controls.Add(ok);
			// OK is both accept and cancel, so Enter and Escape both close the dialog.
			AcceptButton = ok;
			CancelButton = ok;
		}
	}
}
