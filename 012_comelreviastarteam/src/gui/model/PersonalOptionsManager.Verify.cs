namespace com.elrevia.starteam.gui.model
{
	public partial class PersonalOptionsManager
	{
		/// <summary>
		/// While the option enabledKey is on, the number under valueKey (kept in units of
		/// scale, e.g. seconds for minutes with 60) must lie between min and max; otherwise the
		/// user is told, the field gets the focus and false is returned.
		/// </summary>
		private bool verifyNumberField(string enabledKey, string valueKey, int min, int max, int scale, ErrorHandler h)
		{
			if (!this.getEnabled(enabledKey))
				return true;
			int value;
			if (int.TryParse(this.m_options.getOption(valueKey, null), out value) && value / scale >= min && value / scale <= max)
				return true;
			h.handleMessage(null, Res.formatKey(ResIDs.INTEGER_MINUTES_RANGE_WARNING_MSG, new object[] { new java.lang.Integer(min), new java.lang.Integer(max) }), null, 0, 0, ErrorHandler.WARNING);
			PersonalOptionControl control = this.isManagingKey(valueKey);
			if (control != null)
				control.requestFocus();
			return false;
		}
	}
}
