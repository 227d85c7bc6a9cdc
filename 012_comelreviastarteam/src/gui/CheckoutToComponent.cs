using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	/// <summary>A component for checking out files from a VCS with the option to 
	/// change the default directory as part of the check out or for converting 
	/// line endings set.
	/// The&nbsp;<b>CheckOutToComponent</b>&nbsp;class is a type of&nbsp;<b>Control</b>
	/// object.
	/// </summary>
	public class CheckoutToComponent : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.RadioButton m_to;
		private System.Windows.Forms.RadioButton m_default;
		private System.Windows.Forms.TextBox m_pathField;
		private System.Windows.Forms.RadioButton m_none;
		private System.Windows.Forms.RadioButton m_crlf;
		private System.Windows.Forms.RadioButton m_lf;
		private System.Windows.Forms.RadioButton m_cr;
		private System.Windows.Forms.Button m_browseBtn;
		private System.Windows.Forms.GroupBox m_eolBox;
		private System.Windows.Forms.GroupBox m_locBox;
		// statics
		private const string EOL_CR = "\r";
		private const string EMPTY = "";
		private const string EOL_LF = "\n";
		private const string EOL_CRLF = "\r\n";

		private string m_workingPath;
		private System.Windows.Forms.SaveFileDialog m_saveToDialog;
		private string m_eol;

		/// <summary>
		/// Constructs a&nbsp;<b>CheckOutTo</b>&nbsp;object.
		/// </summary>
		public CheckoutToComponent()
		{
			// The controls must exist before the layout and tab-order calls below, because those
			// calls name them in their constraint strings.
			this.InitializeComponent();

			//layout the first border, the location border
			layoutControl(m_locBox,"m_default.left=form.left+6,m_default.top=form.top+18," + 
				"m_to.left=form.left+6,m_to.top=m_default.bottom+12," + 
				"m_browseBtn.right=form.right-6,m_browseBtn.left=form.92%,m_pathField.left=m_to.left+18," + 
				"m_pathField.right=m_browseBtn.left-6,m_pathField.top=m_to.bottom+3," + 
				"m_browseBtn.top=m_pathField.top,m_browseBtn.bottom=m_pathField.bottom");

			//setting the tab order
			TabOrder.setTabOrder("m_default, m_to, m_pathField, m_browseBtn", m_locBox);

			//layout the eol-border
			layoutControl(m_eolBox,"m_none.left=form.left+6,m_none.top=form.top+18," + 
				"m_crlf.left=form.left+6,m_crlf.top=m_none.bottom+6," + 
				"m_lf.left=form.left+6,m_lf.top=m_crlf.bottom+6," + 
				"m_cr.left=form.left+6,m_cr.top=m_lf.bottom+6");
			//setting the tab order
			TabOrder.setTabOrder("m_none, m_crlf, m_lf, m_cr", m_eolBox);

			//layout the two borders
			layoutControl(this,"m_locBox.left=form.left,m_locBox.right=form.right,m_locBox.top=form.top," + 
				"m_eolBox.left=form.left,m_eolBox.right=form.right,m_eolBox.bottom=form.bottom," + 
				"m_eolBox.top=m_locBox.bottom+12");
			//setting the tab order of the two borders
			TabOrder.setTabOrder("m_locBox, m_eolBox", this);

			// Starts empty, so getPath returns an empty string until setPath is called.
			m_workingPath = "";

			try
			{
				// The client's automatic end-of-line setting decides which conversion choice
				// starts out selected.
				m_eol = com.elrevia.starteam.gui.model.action.FileUtils.getClientAutoEOL();
			}
			catch (java.io.IOException)
			{
				// If the setting cannot be read, conversion is treated as unknown, and only the
				// "none" choice stays usable below.
				m_eol = null;
			}

			// The default location starts selected, so the path field and browse button start
			// disabled until the "to" choice is checked.
			m_default.Checked = true;
			m_pathField.Enabled = m_to.Checked;
			m_browseBtn.Enabled = m_to.Checked;

			if (m_eol != null)
			{
				m_none.Enabled = true;
				m_crlf.Enabled = true;
				m_lf.Enabled = true;
				m_cr.Enabled = true;

				// Any value other than CRLF, CR or LF falls through to "none".
				if (m_eol.Equals(EOL_CRLF))
				{
					m_crlf.Checked = true;
				}
				else if (m_eol.Equals(EOL_CR))
				{
					m_cr.Checked = true;
				}
				else if (m_eol.Equals(EOL_LF))
				{
					m_lf.Checked = true;
				}
				else
				{
					m_none.Checked = true;
				}
			}
			else
			{
				// The other choices are disabled, so getEOL can only return null in this state.
				m_none.Checked = true;
				m_crlf.Enabled = false;
				m_lf.Enabled = false;
				m_cr.Enabled = false;
			}
		}

		/// <summary>Sets the path to be displayed by this component.</summary>
		/// <param name="path">Path to be displayed.</param>
		/// <returns>Nothing.</returns>
		public virtual void setPath(String path)
		{
			m_pathField.Text = path;
			m_workingPath = path;
		}

		/// <summary>Gets the path from this object.</summary>
		/// <returns>The path.</returns> 
		public virtual String getPath()
		{
			// The typed path is used only while the "to" choice is checked. Otherwise the path
			// given to setPath is returned, even if the field was edited.
			if (!m_to.Checked) 
				return m_workingPath;

			String result = m_pathField.Text;
			// A cleared field falls back to the working path instead of returning an empty string.
			if (String.IsNullOrEmpty(result)) 
				return m_workingPath;
			return result;
		}

		/// <summary>
		/// Gets EOL as it is selected in this object. It can be one of
		/// three choices: EOL_CRLF, EOL_CR, EOL_LF or null.
		/// </summary>
		/// <returns> End of line as a string object.</returns>        
		public virtual String getEOL()
		{
			// The "none" choice matches no branch, so it maps to null.
			if (m_cr.Checked) 
				return EOL_CR;

			if (m_lf.Checked) 
				return EOL_LF;

			if (m_crlf.Checked) 
				return EOL_CRLF;

			return null;
		}

		// helpers
		// ---------------------------------------------------

		private void layoutControl(System.Windows.Forms.Control control, String constraints)
		{
			FormLayoutEngine constrain = new FormLayoutEngine();
			constrain.setConstraints(constraints);
			constrain.SetEnabled(control, true);
		}

		/// <summary>
		/// This method initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_to = new System.Windows.Forms.RadioButton();
			this.m_default = new System.Windows.Forms.RadioButton();
			this.m_pathField = new System.Windows.Forms.TextBox();
			this.m_none = new System.Windows.Forms.RadioButton();
			this.m_crlf = new System.Windows.Forms.RadioButton();
			this.m_lf = new System.Windows.Forms.RadioButton();
			this.m_cr = new System.Windows.Forms.RadioButton();
			this.m_browseBtn = new System.Windows.Forms.Button();
			this.m_eolBox = new System.Windows.Forms.GroupBox();
			this.m_locBox = new System.Windows.Forms.GroupBox();
			this.m_saveToDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			this.m_eolBox.SuspendLayout();
			this.m_locBox.SuspendLayout();
			//
			//m_to
			// 
			this.m_to.Name = "m_to";
			this.m_to.Text = Res.getActionInfo(ResIDs.CHECKOUT_TO_TO_CHECKBOX_ACTION).getText();
			m_to.CheckedChanged +=new System.EventHandler(this.toChanged);
			//
			//m_default
			// 
			m_default.Name = "m_default";
			m_default.Text = Res.getActionInfo(ResIDs.CHECKOUT_DEFAULT_CHECKBOX_ACTION).getText();
			//
			//m_pathField
			// 
			this.m_pathField.Name = "m_pathField";
			//
			//m_none
			// 
			m_none.Name = "m_none";
			m_none.Text = Res.getActionInfo(ResIDs.CHECKOUT_TO_EOL_NONE_RADIO_ACTION).getText();
			//
			//m_crlf
			// 
			m_crlf.Name = "m_crlf";
			m_crlf.Text = Res.getActionInfo(ResIDs.CHECKOUT_TO_EOL_CRLF_RADIO_ACTION).getText();
			//
			//m_lf
			// 
			m_lf.Name = "m_lf";
			m_lf.Text = Res.getActionInfo(ResIDs.CHECKOUT_TO_EOL_LF_RADIO_ACTION).getText();
			//
			//m_cr
			// 
			m_cr.Name = "m_cr";
			m_cr.Text = Res.getActionInfo(ResIDs.CHECKOUT_TO_EOL_CR_RADIO_ACTION).getText();
			//
			//m_browseBtn
			// 
			m_browseBtn.Name = "m_browseBtn";
			m_browseBtn.Text = Res.getActionInfo(ResIDs.BROWSE_ABBREV_BUTTON_ACTION).getText();
			m_browseBtn.Click += new System.EventHandler(this.browseClicked);
			//
			//m_eolBox
			// 
			m_eolBox.Name = "m_eolBox";
			m_eolBox.Text = Res.getString(ResIDs.EOL_CONVERSION_TITLE_BORDER);
			//
			//m_locBox
			// 
			m_locBox.Name = "m_locBox";
			m_locBox.Text = Res.getString(ResIDs.TO_LOCATION_TITLE_BORDER);
			
			// Add the controls to the borders.
			m_locBox.Controls.Add(m_to);
			m_locBox.Controls.Add(m_default);
			m_locBox.Controls.Add(m_pathField);
			m_locBox.Controls.Add(m_browseBtn);

			m_eolBox.Controls.Add(m_none);
			m_eolBox.Controls.Add(m_crlf);
			m_eolBox.Controls.Add(m_lf);
			m_eolBox.Controls.Add(m_cr);
			//
			//this
			// 
			this.Name = "CheckoutToComponent";
			this.Size = new System.Drawing.Size(430, 270);

			// Add the controls of the main component to itself.
			this.Controls.Add(m_eolBox);
			this.Controls.Add(m_locBox);

			m_eolBox.ResumeLayout(false);
			m_locBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Handles changes to the CHECKOUT_TO checkbox.
		/// </summary>
		private void toChanged(System.Object sender, System.EventArgs e)
		{
			// The path field and browse button follow the "to" choice; toggling it does not clear
			// the typed text.
			m_pathField.Enabled = m_to.Checked;
			m_browseBtn.Enabled = m_to.Checked;
		}

		/// <summary>
		/// Handles the browse button click.
		/// </summary>
		private void browseClicked(System.Object sender, System.EventArgs e)
		{
			m_saveToDialog.Title = Res.getString(ResIDs.FILE_CHOOSER_SELECT_FILE);
			// The dialog opens in whatever the path field holds, which may be empty or a file
			// path.
			m_saveToDialog.InitialDirectory = m_pathField.Text;
			DialogResult result = m_saveToDialog.ShowDialog(this);
			if (result.Equals(DialogResult.OK))
			{
				// A cancelled dialog leaves the field unchanged.
				m_pathField.Text = m_saveToDialog.FileName;
			}
		}

		// implements IDisposable
		protected override void Dispose( bool disposing )
		{
			// The save dialog is created in InitializeComponent and is not in a components
			// container, so it is disposed here explicitly.
			if( disposing )
			{
			    if (m_saveToDialog != null )
			    {
			        m_saveToDialog.Dispose();
			        m_saveToDialog = null;
			    }
			}
			base.Dispose(disposing);
		}

		#region VJ++ Header

		/// <summary>Creates a copy of this object.</summary>
		/// <returns>The new object.</returns>
		/// <exception>CloneNotSupportedException Object cannot be cloned.</exception>
		/// <exception>OutOfMemoryException If there is insufficient memory to create a new object.</exception>
		public new System.Object MemberwiseClone() // implements java.lang.Cloneable
		{
			// The runtime clone check runs first; if it throws, no copy is made.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} //MemberwiseClone

		#endregion VJ++ Header
	} //CheckoutToComponent
} //com.elrevia.starteam.gui
