using System.Runtime;
using System.Windows.Forms;
using System.Drawing;

namespace com.elrevia.starteam.gui
{
/// <summary>
/// Summary description for TestDialog.
/// </summary>
public class TestDialog : System.Windows.Forms.Form
{
	private System.Windows.Forms.Button button1;
	
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public TestDialog()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.button1 = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// button1
		// 
		this.button1.Location = new System.Drawing.Point(56, 96);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(96, 56);
		this.button1.TabIndex = 0;
		this.button1.Text = "button1";
		// 
		// TestDialog
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(292, 266);
		this.Controls.AddRange(new System.Windows.Forms.Control[] {this.button1});
		this.Name = "TestDialog";
		this.Text = "TestDialog";
		this.ResumeLayout(false);

	}
	#endregion

	public virtual void ShowDialog(IWin32Window parent, Control mycontrol)
	{
		SuspendLayout();
		mycontrol.Dock = System.Windows.Forms.DockStyle.Fill;
		// Clearing the controls removes the designer's button, so only the hosted control is
		// shown.
		Controls.Clear();
		Controls.AddRange(new Control[]{mycontrol});
		// The form takes its size from the control before docking stretches the control with the
		// form.
		ClientSize = mycontrol.Size;
		ResumeLayout(false);		
		ShowDialog(parent);
		// The form is disposed once the modal dialog returns, so an instance can be shown this way
		// only once.
		Dispose();
	}
	
	public virtual void ShowForm(Control mycontrol)
	{
		ShowForm(mycontrol, true);
	}
	
	public virtual void ShowForm(Control mycontrol, bool dockfill)
	{
		SuspendLayout();
		if (dockfill)
			mycontrol.Dock = System.Windows.Forms.DockStyle.Fill;
		Controls.Clear();
		Controls.AddRange(new Control[]{mycontrol});
		ClientSize = mycontrol.Size;
		ResumeLayout(false);		
		// The form is shown modeless here and is not disposed.
		Show();
	}}
}
