/*
 * Stores a checkbox as a personal option string. getOptionValue gives "1" when checked and "0"
 * otherwise. setOptionValue restores the configured default for null and checks the box for any
 * other value except "0". The constructor passes the key and default through configure.
 */
using System;
using System.Windows.Forms;

using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
namespace com.elrevia.starteam.gui
{
	//summary
	//A PersonalOptionControl that wraps a simple CheckBox
	//
	//<p>
	//The value string is 0 or 1.
	//
		public class PersonalOptionCheckBox : System.Windows.Forms.CheckBox, PersonalOptionControl
		{
			private string m_optionKey;
			private bool m_default;

			public PersonalOptionCheckBox(string controlName,ActionInfo displayInfo,
				string optionKey,bool defaultValue)
			{
				//initLocalVars
				m_optionKey = null;
				m_default = false;

				//
				configure(controlName,displayInfo,optionKey,defaultValue) ;
			}
			public virtual void configure(string controlName,ActionInfo displayInfo,string optionKey,bool defaultValue)
			{
				Name = controlName;
				Text = displayInfo.getText();
				m_optionKey = optionKey;
				// Used only when setOptionValue receives null.
				m_default = defaultValue;
			}
			public virtual string getOptionKey()
			{
				return m_optionKey;
			}
			public virtual string getOptionValue()
			{
				return Checked ? "1" : "0";
			}
			public virtual void setOptionValue(string val)
			{
				if (val == null)
				{
					Checked = m_default;
				}
				else
				{
					bool bv = true;
					// Only a trimmed "0" unchecks. For example " 0 " unchecks, while "1", "2" or
					// "yes" all check.
					Checked = (! (val.Trim().Equals("0"))) & (bv);
				}
			}
			public virtual void requestFocus()
			{
				if(CanFocus)
					Focus();
			}
		}
}
