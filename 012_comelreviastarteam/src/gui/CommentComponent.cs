using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	/// <summary>Permits the user to enter a comment.
	/// The&nbsp;<b>CommentComponent</b>&nbsp;class is a type of&nbsp;<b>UserControl</b>
	/// object, a public class.
	/// </summary>
	public class CommentComponent : System.Windows.Forms.UserControl
    {
		private System.Windows.Forms.TextBox m_text;
		private System.ComponentModel.Container components = null;

		/// <summary>Constructor that finally calls InitializeComponent.</summary>
		public CommentComponent()
		{
			// The text box is created here, so getText and setText are only usable after
			// construction.
			InitializeComponent();
		}

		// implements IDisposable
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>Gets the text.</summary>
        /// <returns>The comment text.</returns> 
		public virtual String getText()
		{
			return m_text.Text;
		}

		/// <summary>Sets the text</summary>
		/// <param name="text">String object</param>
		/// <returns>Nothing</returns> 
		public virtual void setText(String text)
		{
			m_text.Text = text;
		}

		/// <summary>
		/// Initialize this component.
		/// </summary>
		private void InitializeComponent()
		{
			m_text = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_text
			// 
			this.m_text.Dock = DockStyle.Fill;
			this.m_text.Location = new System.Drawing.Point(0, 0);
			this.m_text.Multiline = true;
			this.m_text.AcceptsReturn = true;
			this.m_text.Name = "m_text";
			this.m_text.ScrollBars = ScrollBars.Both;
			this.m_text.Size = new System.Drawing.Size(312, 152);
			this.m_text.TabIndex = 0;
			this.m_text.Text = "";
			// 
			// CommentComponent
			//
			this.Controls.Add(this.m_text);
			this.Name = "CommentComponent";
			this.Size = new System.Drawing.Size(312, 152);
			this.ResumeLayout(false);
		}

		#region VJ++ Header

		/// <summary>Creates a copy of this object.</summary>
		/// <returns>The new object.</returns>
		/// <exception>CloneNotSupportedException Object cannot be cloned.</exception>
		/// <exception>OutOfMemoryException If there is insufficient memory to create a new object.</exception>
		public new System.Object MemberwiseClone() // implements java.lang.Cloneable
		{
			// The runtime clone check runs before the shallow copy, and the copy shares m_text
			// with this control.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} //MemberwiseClone

		#endregion VJ++ Header
	} //CommentComponent
} //com.elrevia.starteam.gui
