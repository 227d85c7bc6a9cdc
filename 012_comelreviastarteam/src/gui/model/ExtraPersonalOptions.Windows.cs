namespace com.elrevia.starteam.gui.model
{
	public partial class ExtraPersonalOptions
	{
		private static System.String getWindowKey(System.String name)
		{
			return "UIShell::" + name + "\\Window State\\";
		}

		/// <summary>
		/// Keeps where a window was, under "UIShell::NAME\Window State\" in the personal options.
		/// </summary>
		private static void saveWindowPosition(System.String name, java.awt.Rectangle rect)
		{
			com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
			System.String key = getWindowKey(name);
			options.setOption(key + "Left", System.Convert.ToString(rect.x));
			options.setOption(key + "Top", System.Convert.ToString(rect.y));
			options.setOption(key + "Width", System.Convert.ToString(rect.width));
			options.setOption(key + "Height", System.Convert.ToString(rect.height));
			options.save();
		}

		/// <summary>
		/// Where the window was kept, or the given default when nothing (or no number) is kept.
		/// </summary>
		private static java.awt.Rectangle getWindowPosition(System.String name, java.awt.Rectangle defaultRect)
		{
			com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
			options.reloadIfNeeded();
			System.String key = getWindowKey(name);
			int x, y, w, h;
			if (int.TryParse(options.getOption(key + "Left", null), out x) && int.TryParse(options.getOption(key + "Top", null), out y)
				&& int.TryParse(options.getOption(key + "Width", null), out w) && int.TryParse(options.getOption(key + "Height", null), out h))
				return new java.awt.Rectangle(x, y, w, h);
			return defaultRect;
		}
	}
}
