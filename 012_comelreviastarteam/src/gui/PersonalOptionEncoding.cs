/*
 * Stores an encoding chooser as a personal option, keyed by the encoding's platform name. The
 * constructor takes the default StarTeam encoding's platform name as the default and passes it to
 * configure. configure records the key and default and selects that encoding at once.
 * setOptionValue falls back to the default StarTeam encoding whenever it has no encoding to
 * select.
 */
using System.Windows.Forms;

using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.elrevia.starteam.util;
namespace com.elrevia.starteam.gui
{
	//summary
	//A PersonalOptionControl that wraps a simple EncodingChooser
	//
		public class PersonalOptionEncoding : EncodingChooser, PersonalOptionControl
		{
			private string m_optionKey;
			private string m_default;

			public PersonalOptionEncoding(string controlName,string optionKey)
			{
				//initLocalVars
				m_optionKey = null;
				m_default = null;

				//
				string encName = com.elrevia.starteam.util.Encoding.getDefaultStarTeamEncoding().getPlatformName();
				configure(controlName,optionKey,encName) ;
			}
			public virtual void configure(string controlName,string optionKey,string defaultValue)
			{
				Name = controlName;
				m_optionKey = optionKey;
				m_default = defaultValue;
				// Selects the default immediately, so the chooser shows it before any stored value
				// is applied.
				setOptionValue(defaultValue);
			}
			public virtual string getOptionKey()
			{
				return m_optionKey;
			}
			public virtual string getOptionValue()
			{
				return base.getSelectedEncoding().getPlatformName()			;
			}
			public virtual void setOptionValue(string val)
			{
				Encoding encoding = null;
				if(val != null)
					encoding = Encoding.forName(val);
				// Covers both a null value and a null result from Encoding.forName. The fallback
				// comes from Encoding again, not from m_default.
				if(encoding == null)
					encoding = Encoding.getDefaultStarTeamEncoding();
				base.setSelectedEncoding(encoding);
			}
			public virtual void requestFocus()
			{
				if(CanFocus)
					Focus();
			}
	}
}
