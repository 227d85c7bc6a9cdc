namespace com.elrevia.starteam.gui.model.customlayout
{
	/// <summary>
	/// Converts the dialog units a custom layout is written in to pixels of the default dialog
	/// font: a horizontal unit is a quarter of the average character width, a vertical unit an
	/// eighth of the character height.
	/// </summary>
	public class LayoutConversionUtility
	{
		private static LayoutConversionUtility m_util;
		private int m_charWidth;
		private int m_charHeight;

		private LayoutConversionUtility()
		{
			System.Drawing.Font font = System.Windows.Forms.Control.DefaultFont;
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
			{
				System.Drawing.SizeF size = g.MeasureString("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz", font);
				m_charWidth = (int) System.Math.Round(size.Width / 52);
			}
			m_charHeight = font.Height;
		}

		public static LayoutConversionUtility getUtil()
		{
			if (m_util == null)
				m_util = new LayoutConversionUtility();
			return m_util;
		}

		public virtual int toXPixels(int units)
		{
			return units * m_charWidth / 4;
		}

		public virtual int toYPixels(int units)
		{
			return units * m_charHeight / 8;
		}
	}
}
