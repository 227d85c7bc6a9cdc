using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using StarTeamClientOptions = com.quavavio.starteam.StarTeamClientOptions;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// The file options tab: locking on check-out and check-in, read-only working files, how
	/// status is found and end-of-line conversion.
	/// </summary>
	public class PersonalOptionsFile : FormLayoutPanel
	{
		private java.util.Vector m_controls = new java.util.Vector();

		public PersonalOptionsFile() : base()
		{
			string[] keys = { StarTeamClientOptions.FILE_LOCK_FILES_EXCLUSIVELY_ON_CHECK_OUT, StarTeamClientOptions.FILE_CLEAR_LOCKS_ON_CHECK_IN,
				StarTeamClientOptions.FILE_MARK_UNLOCKED_FILES_READ_ONLY, StarTeamClientOptions.FILE_USE_MD5_TO_CALCULATE_STATUS,
				StarTeamClientOptions.FILE_PERFORM_EOL_CONVERSION, StarTeamClientOptions.FILE_OPTIMIZE_FOR_SLOW_CONNECTIONS };
			string constraints = "";
			for (int i = 0; i < keys.Length; i++)
			{
				// The box text is the part of the key after "::", so "Section::Option" gives
				// "Option".
				string text = keys[i].Substring(keys[i].IndexOf("::") + 2);
				// Named option0, option1 and so on, so the constraint string can refer to them.
				PersonalOptionCheckBox box = new PersonalOptionCheckBox("option" + i, new ActionInfo(text, null), keys[i], false);
				box.AutoSize = true;
				m_controls.addElement(box);
				this.Controls.Add(box);
				// Each box goes 6 pixels under the one before, and the first sits at the top. The
				// trailing comma remains.
				constraints += "option" + i + ".left=form.left+6,option" + i + ".top=" + (i == 0 ? "form.top+6" : "option" + (i - 1) + ".bottom+6") + ",";
			}
			setConstraints(constraints);
		}

		public virtual void setManager(PersonalOptionsManager manager)
		{
			if (manager == null)
				return;
			// The manager gets the boxes in key order.
			for (int i = 0; i < m_controls.size(); i++)
				manager.addControl((PersonalOptionControl) m_controls.elementAt(i));
		}

		public virtual void fixEnablement()
		{
		}
	}
}
