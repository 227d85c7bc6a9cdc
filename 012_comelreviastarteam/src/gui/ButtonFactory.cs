using System;

namespace com.elrevia.starteam.gui
{
	/* This utility class configures a bunch of common UI components of
	 * various types.
	 */
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class ButtonFactory
	{
		/// <summary>
		/// Private so the class is only used through its static helpers.
		/// </summary>
		private ButtonFactory()
		{
			// Cannot be instantiated.
		}
		
		/* Format a label's text from the given action info and keys. */
		public static void configureLabel(System.Windows.Forms.Label label, com.elrevia.starteam.gui.model.action.ActionInfo info, System.Object[] keys)
		{
			System.String str = null;
			
			// A null key array takes the text as is; otherwise the text is a MessageFormat
			// pattern, e.g. "Status: {0}" with {"changed"} gives "Status: changed".
			if (keys == null)
				str = info.getText();
			else
				str = java.text.MessageFormat.format(info.getText(), keys);
			
			label.Text = str;
		}
		
		/* Set a label's text from the given action info. */
		public static void configureLabel(System.Windows.Forms.Label label, com.elrevia.starteam.gui.model.action.ActionInfo info)
		{
			label.Text = info.getText();
		}
		
		/* Set a button's text from the given action info. */
		public static void configureButton(System.Windows.Forms.Button label, com.elrevia.starteam.gui.model.action.ActionInfo info)
		{
			label.Text = info.getText();
		}
		
		/* Set a check box's text from the given action info. */
		public static void configureButton(System.Windows.Forms.CheckBox label, com.elrevia.starteam.gui.model.action.ActionInfo info)
		{
			label.Text = info.getText();
		}
		
		/* Set a radio button's text from the given action info. */
		public static void configureRadioButton(System.Windows.Forms.RadioButton label, com.elrevia.starteam.gui.model.action.ActionInfo info)
		{
			label.Text = info.getText();
		}
		
		/* Create and return a multi-line, non-editable text box with the
		 * background color of the given control and with no border.
		 */
		public static System.Windows.Forms.TextBox createTextBoxNote(System.Windows.Forms.Control control)
		{
			System.Windows.Forms.TextBox tb = new System.Windows.Forms.TextBox();
			// Notes are skipped by Tab because they only display text.
			tb.TabStop = false;
			tb.Multiline = true;
			// The color is copied once at creation, so a later change to the control's BackColor
			// is not followed.
			tb.BackColor = control.BackColor;
			tb.BorderStyle = System.Windows.Forms.BorderStyle.None;
			tb.ReadOnly = true;
			return tb;
		}
	}
}
