// Stand-in for the grid library's appearance helpers (DevExpress.Utils): the horizontal alignment and
// the style a cell is painted with.
using System.Drawing;

namespace DevExpress.Utils
{
	public enum HorzAlignment { Default, Near, Far }

	/// <summary>Colours, font and alignment of one painted element; draws text with them.</summary>
	public class ViewStyle
	{
		private HorzAlignment hAlignment = HorzAlignment.Default;

		internal ViewStyle(Color backColor, Color foreColor)
		{
			BackColor = backColor;
			ForeColor = foreColor;
		}

		internal Color BackColor;
		internal Color ForeColor;
		internal Font Font = System.Windows.Forms.Control.DefaultFont;

		public HorzAlignment HAlignment
		{
			get { return hAlignment; }
			set { hAlignment = value; }
		}

		internal ViewStyle Copy()
		{
			ViewStyle s = new ViewStyle(BackColor, ForeColor);
			s.Font = Font;
			s.hAlignment = hAlignment;
			return s;
		}

		/// <summary>One line, vertically centred, cut with an ellipsis when it does not fit.</summary>
		public void DrawString(Graphics g, string text, Rectangle bounds)
		{
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			using (Brush brush = new SolidBrush(ForeColor))
			{
				format.Alignment = hAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				g.DrawString(text ?? "", Font, brush, bounds, format);
			}
		}
	}
}
