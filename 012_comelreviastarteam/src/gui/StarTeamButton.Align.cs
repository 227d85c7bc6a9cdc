using System.Drawing;

namespace com.elrevia.starteam.gui
{
	public partial class StarTeamButton
	{
		/// <summary>
		/// Where text of the given size starts inside the client area for the alignment, kept 2
		/// pixels from the edges.
		/// </summary>
		private Point GetLocationFromContentAlignment(ContentAlignment align, Size textsize)
		{
			Rectangle r = this.ClientRectangle;
			int x = r.Left + 2, y = r.Top + 2;
			// Left-aligned text stays 2 pixels in. Centred text gets no margin: a width of 100
			// with text 40 wide gives x = 30. Text wider than the area gives a negative x.
			switch (align)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					x = r.Left + (r.Width - textsize.Width) / 2;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					x = r.Right - textsize.Width - 2;
					break;
			}
			// Top alignment keeps y 2 pixels down. A height of 30 with text 12 high gives a middle
			// y of 9 and a bottom y of 16.
			switch (align)
			{
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					y = r.Top + (r.Height - textsize.Height) / 2;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					y = r.Bottom - textsize.Height - 2;
					break;
			}
			return new Point(x, y);
		}
	}
}
