/*
 * Label that draws its own text from m_text and cuts it down with a trailing "..." when it is too
 * wide. setLabelText stores the full text and repaints. On each paint the full text is copied into
 * m_display and, if it is wider than the client area, recalcDisplayString shortens it. The result
 * is measured again so that TextAlign places the shortened string correctly. It is drawn in the
 * fore colour, or gray when disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.ms.vjsharp.util;
using com.quavavio.util;

namespace com.elrevia.starteam.gui
{
	public partial class StarTeamLabel : Label 
	{

		public StarTeamLabel(  )
		{
			m_text = "";
			m_display = "";
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
		}
    
		public virtual void setLabelText(String text)
		{
			m_text = text;
			Invalidate(  );
		}
    
		public virtual String getLabelText()
		{
			return m_text ;
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{

			base.OnPaint( e );
    
			if ( m_text != null )
			{
				m_display = m_text;

				Point location = new Point (0, 0);
				SolidBrush brush = null;
	            
				Graphics graphics = null;
				SizeF size = new SizeF(0f,0f);
				Size textsize = new Size(0,0);
	            
				graphics = e.Graphics ;
				size = graphics.MeasureString(m_display, this.Font);
				textsize.Width = (int)size.Width ;
				textsize.Height = (int)size.Height ;
				// Unlike the button, the text is compared with the full client width, with no
				// margin.
				if (textsize.Width > this.ClientRectangle.Width)
				{
					recalcDisplayString(graphics);
				}
				// Measured again because a shortened string changes the size used to position the
				// text.
				size = graphics.MeasureString(m_display, this.Font);
				textsize.Width = (int)size.Width ;
				textsize.Height = (int)size.Height ;
				location = GetLocationFromContentAlignment(this.TextAlign, textsize);

				if (this.Enabled)
				{
					brush = new SolidBrush(this.ForeColor);
				}
				else
				{
					brush = new SolidBrush(SystemColors.GrayText);
				} 

				graphics.DrawString(m_display, this.Font, brush, location.X, location.Y);
			}
		}

		/// <summary>
		/// Tries ever shorter prefixes plus "...", starting one character short of the full text,
		/// and stops at the first whose width fits. If none fits, the full text stays.
		/// </summary>
		private void recalcDisplayString(Graphics graphics)
		{
			int width = this.ClientRectangle.Width;
			for (int i = m_display.Length - 1; i > 0; i--)
			{
				String innards = m_display.Substring(0, i);
				String label = innards + ELLIPSIS;
				if ((int)graphics.MeasureString(label, this.Font).Width <= width)
				{
					m_display = label;
					break;
				}
			}
	    
		}
    
		
		#region Auto Generated Code Region

		/**
	 * @see Object#clone()
	 */
		public virtual System.Object MemberwiseClone()
		{
		    com.ms.vjsharp.lang.ObjectImpl.clone(this);
		    return base.MemberwiseClone();
		}
		
		#endregion
		private String m_text;
		
		private String m_display;

		private const String EMPTY    = "";
		private const String ELLIPSIS = "...";

	}
}
