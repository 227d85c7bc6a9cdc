using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.StarTeam.IDE.UI.Controls
{

	/// <summary>
	/// TextArea is the multi-line TextBox with ReadOnly is true
	/// </summary>
	public class TextArea : Panel
	{
		
		private TextBox labelMsg;

		private Size savedSize = Size.Empty;

		public TextArea()
		{

			// The inner TextBox is read-only, borderless and multi-line so long messages wrap and
			// scroll while still allowing text selection.
			labelMsg = new TextBox();
			labelMsg.BorderStyle = BorderStyle.None;
			labelMsg.Dock = DockStyle.Top;
			labelMsg.BackColor = System.Drawing.SystemColors.ControlLightLight; 
			labelMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			labelMsg.Location = new System.Drawing.Point(0, 0);
			labelMsg.Multiline = true;
			labelMsg.ScrollBars = ScrollBars.Vertical;
			labelMsg.ReadOnly = true;
			labelMsg.Name = "labelMsg";
			labelMsg.TabIndex = 99;
			labelMsg.TabStop = false;	
			labelMsg.WordWrap = true;			
			this.Controls.Add(labelMsg);
		}

		
		/// <summary>
		/// Gets or sets text associated with this control.
		/// </summary>
		public string Message 
		{
			get
			{
				return labelMsg.Text;
			}
			set
			{
				string message = value;
				if (message != null && message.Length > 0)
				{
					labelMsg.Text = message;
					if (this.Height == 0 && !savedSize.IsEmpty)
					{
						this.Size = savedSize;
					}
				}
				else
				{
					// An empty or null message clears the previous text and collapses the
					// panel to zero size, so the panel takes no room when there is nothing
					// to show.
					labelMsg.Text = String.Empty;
					if (this.Height != 0)
					{
						savedSize = this.Size;
					}
					this.Size = new Size(0,0);
				}
			}
		}

	}
}
