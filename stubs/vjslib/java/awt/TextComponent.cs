// Stand-in for the `vjslib` runtime's java.awt TextComponent, TextField and TextArea, on System.Windows.Forms.TextBox.
using System.Windows.Forms;

namespace java.awt
{
	public class TextComponent : Component
	{
		internal TextComponent(TextBox box) : base(box)
		{
		}

		public virtual void setText(string t)
		{
			control.Text = t;
		}
	}

	public class TextField : TextComponent
	{
		public TextField() : this("")
		{
		}

		public TextField(string text) : base(new TextBox())
		{
			control.Text = text;
		}
	}

	/// <summary>A multi-line text box with scroll bars; rows and columns are the size hint.</summary>
	public class TextArea : TextComponent
	{
		public TextArea() : this(0, 0)
		{
		}

		public TextArea(int rows, int columns) : base(new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false })
		{
			if (rows > 0 && columns > 0)
				control.Size = new System.Drawing.Size(columns * 8, rows * 16);
		}

		public virtual void append(string str)
		{
			((TextBox)control).AppendText(str);
		}
	}
}
