/*
 * Borderless, read-only multi-line text box that shows a message and reports a height that fits
 * it. Assigning Text runs the value through computeDisplayString, which rejoins its lines with
 * \r\n and counts them into m_lineCount. When setAlwaysWrap(true) is in force, long lines also go
 * through wrap, which adds one to the count for each break it inserts. getPreferredSize turns that
 * count into a height, so setAlwaysWrap must be called before Text is assigned.
 */
using System.Drawing;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	/// <summary> * A simple multi-line text area.  The borderstyle is set to none,
	/// the editable attribute is disabled.  The display is designed to look like
	/// a text area, however.
	/// </summary>
	public class TextArea : TextBox, SizableComponent
	{
		public TextArea() {
			m_lineCount = 1;
			m_ourWrap = false;
			InitializeComponent();
			Multiline = true;
			WordWrap = false;
			BorderStyle = System.Windows.Forms.BorderStyle.None;
			ReadOnly = true;
			AutoSize = false;
			TabStop = false;
		}
		
		public virtual void setAlwaysWrap(bool val) { 
			m_ourWrap = val;
		}

		public override string Text {
			get {
				return base.Text;
			}
			set {
				string displayString = computeDisplayString(value);
				// Text without line breaks lets the TextBox wrap it to the control's width; text
				// that has breaks keeps them as given. Our own wrapping has already inserted
				// breaks, so the TextBox's wrapping is turned off.
				bool autowrap = (displayString.IndexOf('\n') == -1);
				if (m_ourWrap) {
					autowrap = false;
				}
				Multiline = true;
				WordWrap = autowrap;
				BorderStyle = System.Windows.Forms.BorderStyle.None;
				ReadOnly = true;
				AutoSize = false;
				base.Text = displayString;
			}
		}

		private string computeDisplayString(string message) {
			try {
				// Trailing line ends yield no extra line, and an empty message leaves the count at
				// 0.
				m_lineCount = 0;
				System.IO.StringReader reader = new System.IO.StringReader(message);
				System.Text.StringBuilder buff = new System.Text.StringBuilder(message.Length);
				string line;
				line = reader.ReadLine();
				bool first = true;
				while (line != null) {
					if (!first) {
						buff.Append("\r\n");
					}
					m_lineCount++;
					if (m_ourWrap) {
						buff.Append(wrap(line));
					} else {
						buff.Append(line);
					}
					first = false;
					line = reader.ReadLine();
				}
				return buff.ToString();
			} catch (System.IO.IOException) {
				return message;
			}
		}
		
		private string wrap(string message) {
			// Words are rejoined with single spaces, and a new line starts once the running count
			// reaches 72, so a line can exceed 72 characters. With ten-letter words the count runs
			// 10, 21, …, 65, then 76, so the eighth word opens line two.
			if (message.Length > 72) {
				char[] delimeters = new char[] {' ', '\t', '\n', '\r', '\f'};
				System.Text.StringBuilder buff = new System.Text.StringBuilder(message.Length);
				int count = 0;
				foreach (string token in message.Split(delimeters)) {
					if (buff.Length == 0) {
						buff.Append(token);
						count += token.Length;
					} else if (count >= 72) {
						buff.Append("\r\n");
						m_lineCount++;
						buff.Append(token);
						count = token.Length;
					} else {
						buff.Append(" ");
						buff.Append(token);
						count += token.Length + 1;
					}
				}		
				return buff.ToString();
			} else {
				return message;
			}
		}
		
		public virtual Size getPreferredSize() {
			int h = Font.Height;
			int height = m_lineCount * h;
			// With no lines counted, one font height is still reserved. Three lines at a font
			// height of 13 give 39.
			if (height == 0) height = h;
			return new Size(Size.Width, height);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}

		private System.ComponentModel.Container components = null;
		private int m_lineCount = 1;
		private bool m_ourWrap = false;
	}
}
