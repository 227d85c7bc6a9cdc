/*
 * Builds and runs a one-shot modal message dialog. show fills in an icon, a caller-supplied
 * message control and one button per ErrorHandlerOption, lays them out with constraint strings,
 * and blocks until the dialog closes. Each button carries its option in Tag; a click stores that
 * option in m_selectedOption and closes the form, and show returns whatever is stored there. show
 * disposes the form before returning, so each instance can be shown only once.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing;

using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;

namespace com.elrevia.starteam.gui {
	public class MessageComponent : Form {
		FormLayoutPanel			buttonPanel;
		FormLayoutPanel			topPanel;

		PictureBox				pictureBox1;
		Button					button1;

		private FormLayoutEngine m_mainLayout = new FormLayoutEngine();

		/// <summary>
		/// Set to the default option in show, so closing the dialog without a button, for instance
		/// with the close box, returns the default.
		/// </summary>
		ErrorHandlerOption m_selectedOption = null;

		private System.ComponentModel.Container components = null;

		public MessageComponent() 
		{
			InitializeComponent();

			UIDefaults.configureAsDialog(this);
			this.Icon = UIDefaults.getDefaultTormeLinIcon();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.buttonPanel = new FormLayoutPanel();
			this.button1 = new Button();
			this.pictureBox1 = new PictureBox();
			this.topPanel = new FormLayoutPanel();
			this.buttonPanel.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.button1});
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Location = new System.Drawing.Point(0, 110);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(440, 32);
			this.buttonPanel.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(80, 8);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(96, 16);
			this.button1.TabIndex = 0;
			this.button1.Text = "button1";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(0, 0);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// topPanel
			// 
			this.topPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.pictureBox1});
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(440, 110);
			this.topPanel.TabIndex = 2;
			// 
			// MessageComponent
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 142);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.topPanel,
																		  this.buttonPanel});
			this.Name = "MessageComponent";
			this.buttonPanel.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public virtual ErrorHandlerOption show(IWin32Window parent, 
			int messageType, 
			string title, 
			Control message,
			ErrorHandlerOption[] options,
			int selectedIndex,
			int defaultOptionIndex) 
		{
			
			if(title == null)
				title = ApplicationName.getName();

			// With no options a single OK button is used and both indices reset to 0, so the
			// lookup below stays in range.
			if(options == null) 
			{
				options = new ErrorHandlerOption[] {ErrorHandlerOption.OK};
				selectedIndex = 0;
				defaultOptionIndex = 0;
			}

			this.Text = title;
			this.m_selectedOption = options[defaultOptionIndex];

			// This name lets the constraint string below refer to the control as "message".
			message.Name = "message";
			Bitmap img = this.getMessageImage(messageType);

			this.pictureBox1.Image = img;
			if(img != null)
				this.pictureBox1.Size = img.Size;
			else
				this.pictureBox1.Size = new Size(0, 0);

			this.buttonPanel.Controls.Clear();
			System.Text.StringBuilder csbuf = new System.Text.StringBuilder();
			int opLen	= options.Length;
			Button cb	= null;
			for(int i = 0; i < opLen; i++) 
			{
				ErrorHandlerOption op	= options[i];
				Button b				= this.createButton(op);
				String bn				= new System.Text.StringBuilder().Append("b").Append(i).ToString();
				b.Name = bn;
				this.buttonPanel.Controls.Add(b);
				// Buttons are chained right to left: the last is pinned near the form's right
				// edge, each earlier one 6 pixels left of its successor. For three options:
				// b2.right=form.right-10, b1.right=b2.left-6, b0.right=b1.left-6.
				if(i == opLen - 1)
					csbuf.Append(bn).Append(".right=form.right-10,").Append(bn).Append(".top=form.top+6,").Append(bn).Append(".bottom=form.bottom-6");
				else 
				{
					csbuf.Append(bn).Append(".right=b").Append(i + 1).Append(".left-6,");
					csbuf.Append(bn).Append(".top=b").Append(i + 1).Append(".center,");
				}
				cb = b;
			}
			String buttonConstraints	= csbuf.ToString();
			this.buttonPanel.setConstraints(buttonConstraints);
			this.topPanel.Controls.Clear();

			this.topPanel.Controls.Add(this.pictureBox1);
			this.topPanel.Controls.Add(message);
			this.topPanel.setConstraints("pictureBox1.left=form.left+20,pictureBox1.top=form.top+20,message.left=pictureBox1.right+10,message.right=form.right-6,message.top=pictureBox1.top+10,message.bottom=form.bottom");
			// The button panel is pinned to the bottom and the top panel fills the space above it.
			this.m_mainLayout.setConstraints("buttonPanel.left=form.left+6,buttonPanel.bottom=form.bottom-6,buttonPanel.right=form.right-6,topPanel.left=form.left+6,topPanel.right=form.right-6,topPanel.top=form.top+6,topPanel.bottom=buttonPanel.top-6");

			this.m_mainLayout.SetEnabled(this, true);

			this.m_mainLayout.setMargin(6);

			this.StartPosition = FormStartPosition.CenterParent;

			// The window's size at the preferred client size becomes its minimum, so the user can
			// enlarge the dialog but not shrink it.
			Size s = this.m_mainLayout.getPreferredSize(this);
			this.ClientSize = s;
			this.MinimumSize = this.Size;

			// Without an owner there is nothing to center on, so the screen is used.
			if(parent == null)
				this.StartPosition = FormStartPosition.CenterScreen;

			this.ShowDialog(parent);

			ErrorHandlerOption set = this.m_selectedOption;
			// Read the choice before disposing; the form cannot be shown again after this.
			this.Dispose();

			return set;
		}

		private Size guessSize(Control message, Control button, Bitmap image) 
		{
			Size pDim = UIUtils.getPreferredSize(message);
			Size bDim = UIUtils.getPreferredSize(button);
			int  iDim = 0;

			if(image != null)
				iDim = image.Height;

			return new Size(this.Width, pDim.Height + bDim.Height + iDim + 50);
		}

		private Bitmap getMessageImage(int type) 
		{
			// 0 warning, 1 error, 2 information, 3 question; any other value gives no icon and a
			// zero-size picture box.
			switch(type) 
			{
				case 1:
					return SystemIcons.Error.ToBitmap();
				case 2:
					return SystemIcons.Information.ToBitmap();
				case 3:
					return SystemIcons.Question.ToBitmap();
				case 0:
					return SystemIcons.Warning.ToBitmap();
				case 4:
					return null;
				default:
					return null;
			}
		}

		private Button createButton(ErrorHandlerOption option) 
		{
			Button b = new Button();
			b.Tag = option;
			b.Text = option.getActionInfo().getText();
			b.Click += new EventHandler(button_Clicked);

			// Enter and Escape trigger these buttons, which goes through button_Clicked just like
			// a mouse click.
			if(option.Equals(ErrorHandlerOption.OK))
				this.AcceptButton = b;

			if(option.Equals(ErrorHandlerOption.CANCEL))
				this.CancelButton = b;

			return b;
		}

		private void button_Clicked(System.Object source, System.EventArgs e) 
		{
			if(source is Button) 
			{
				Object tag = ((Button) source).Tag;
				if(tag is ErrorHandlerOption) 
				{
					this.m_selectedOption = (ErrorHandlerOption) tag;
					this.Close();
				}
			}
		}
	}
}
