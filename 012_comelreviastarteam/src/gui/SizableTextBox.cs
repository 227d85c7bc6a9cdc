using System.Drawing;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// A one-line text box that tells the layout the size it prefers: the one set, else its
	/// current width and the height its font needs.
	/// </summary>
	public class SizableTextBox : TextBox, SizableComponent
	{
		private Size m_preferred = Size.Empty;

		public virtual Size getPreferredSize()
		{
			return m_preferred.IsEmpty ? new Size(this.Width, this.PreferredHeight) : m_preferred;
		}

		public virtual void setPreferredSize(Size size)
		{
			m_preferred = size;
			this.Size = size;
		}
	}
}
