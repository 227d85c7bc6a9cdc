/*
 * Stores one radio button as one possible value of an option key. getOptionValue returns
 * m_optionValue when checked and null otherwise. setOptionValue checks the button when the trimmed
 * stored value matches m_optionValue, ignoring case. When the stored value is null, it checks the
 * button if the default matches instead. setOptionValue never sets Checked to false itself.
 */
using System;
using System.Windows.Forms;

using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
namespace com.elrevia.starteam.gui
{
	//summary
	//A PersonalOptionControl that wraps a simple RadioButton
	//
	//<p>
	//Supports the RadioButton with key, specific value, and
	//default value settings (no relationship between the options is required).
	//
	public class PersonalOptionRadioButton : System.Windows.Forms.RadioButton, PersonalOptionControl
	{
			private string m_optionKey;
			private string m_optionValue;
			private string m_default;

			public PersonalOptionRadioButton(string controlName,ActionInfo displayInfo,
				string optionKey,string optionValue,string defaultValue)
			{
				//initLocalVars
				m_optionKey = null;
				m_optionValue = null;
				m_default = "";

				//
				configure(controlName,displayInfo,optionKey,optionValue,defaultValue) ;
			}

			public virtual void configure(string controlName,ActionInfo displayInfo,
				string optionKey,string optionValue,string defaultValue)
			{
				Name = controlName;
				Text = displayInfo.getText();
				m_optionKey = optionKey;
				m_optionValue = optionValue;
				// Compared with m_optionValue in setOptionValue, so it must not be null if a null
				// stored value can arrive.
				m_default = defaultValue;
			}
			public virtual string getOptionKey()
			{
				return m_optionKey;
			}
			public virtual string getOptionValue()
			{
				if(Checked)
					return m_optionValue;
				else
					return null;
			}
			public virtual void setOptionValue(string val)
			{
				if (val != null)
				{
					// Example: value "Auto" with stored " auto " checks the button. A stored
					// "manual" leaves the current state unchanged.
					if (val.Trim().Equals(m_optionValue, StringComparison.OrdinalIgnoreCase))
						Checked = true;
				}
				else
				{
					// Only the button whose own value equals the default is checked. The others in
					// the group keep their state.
					if (m_default.Equals(m_optionValue, StringComparison.OrdinalIgnoreCase))
						Checked = true;
				}
			}
			public virtual void requestFocus()
			{
				if(CanFocus)
					Focus();
			}
	}
}
