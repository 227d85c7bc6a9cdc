using System;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Shows a text file read-only.
	/// </summary>
	public class FileViewerComponent : UserControl
	{
		private TextBox m_text = new TextBox();

		public FileViewerComponent()
		{
			m_text.Multiline = true;
			m_text.ReadOnly = true;
			m_text.ScrollBars = ScrollBars.Both;
			m_text.WordWrap = false;
			m_text.Dock = DockStyle.Fill;
			this.Controls.Add(m_text);
			this.Size = new System.Drawing.Size(600, 400);
		}

		/// <summary>
		/// Shows the file's text read in the named encoding.
		/// </summary>
		public virtual void setFile(java.io.File file, string encoding)
		{
			m_text.Text = System.IO.File.ReadAllText(file.getAbsolutePath(), System.Text.Encoding.GetEncoding(encoding));
		}
	}
}
