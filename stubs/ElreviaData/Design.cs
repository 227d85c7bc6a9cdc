// Stands in for the design-time part of the BDP provider (Elrevia.Data.Design): property manipulators and the connection editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Data.Provider;

namespace Elrevia.Data.Design
{
	/// <summary>What a manipulator is given: the component whose property is set and the component that owns the value.</summary>
	public class PropertyParams
	{
		private readonly IComponent invokingComponent;
		private readonly object owningComponent;

		public IComponent InvokingComponent
		{
			get { return invokingComponent; }
		}

		public object OwningComponent
		{
			get { return owningComponent; }
		}
	}

	/// <summary>Sets a property of a component at design time (e.g. by showing an editor).</summary>
	public abstract class AbstractManipulator
	{
		public abstract void SetPropertyValue(PropertyParams propertyParams);
	}

	/// <summary>Edits the connection string of a BDP connection in a dialog.</summary>
	public class BdpConnectionEditor : Form
	{
		private readonly BdpConnection connection;
		private readonly TextBox connectionString = new TextBox();

		public BdpConnectionEditor(IServiceProvider serviceProvider, BdpConnection connection)
		{
			this.connection = connection;
			Text = "Connection";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(480, 80);
			connectionString.SetBounds(8, 12, 464, 20);
			connectionString.Text = connection != null ? connection.ConnectionString : string.Empty;
			connectionString.Enabled = connection != null;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(316, 46, 75, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(397, 46, 75, 23);
			Controls.Add(connectionString);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		protected override void OnClosed(EventArgs e)
		{
			if (DialogResult == DialogResult.OK && connection != null)
				connection.ConnectionString = connectionString.Text;
			base.OnClosed(e);
		}
	}
}
