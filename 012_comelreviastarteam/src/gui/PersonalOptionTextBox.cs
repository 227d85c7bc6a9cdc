/*
 * A text box that stores one string option under a key. It reports its current text as the option
 * value, and falls back to a default when it is given a null or empty value.
 */
using System;
using System.Windows.Forms;
using java.lang;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	public class PersonalOptionTextBox : TextBox , PersonalOptionControl
	{

		private string m_optionKey = null;
		private string m_default = null;

		public PersonalOptionTextBox( string controlName , string optionKey , string defaultValue ) : base()
		{
			configure( controlName , optionKey , defaultValue );
		}

		public void configure( string controlName , string optionKey , string defaultValue )
		{
			this.Name = controlName;
			m_optionKey = optionKey;
			m_default = defaultValue;
		}

		public string getOptionKey()
		{
			return m_optionKey;
		}

		public string getOptionValue()
		{
			return this.Text;
		}

		public void setOptionValue( string val )
		{
			// Null and "" are treated alike. With default "C:/", setOptionValue("") shows "C:/".
			// With a null default, the box is cleared instead.
			if( val == null || val.Equals( "" ) )
				if( m_default != null )
					this.Text = m_default;
				else
					this.Text = "";
			else
				this.Text = val;
		}

		public void requestFocus()
		{
			if( this.CanFocus )
				this.Focus();
		}

	}
}
