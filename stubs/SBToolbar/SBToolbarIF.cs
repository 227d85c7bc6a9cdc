// Stand-in for the toolbar tray program's interop (SBToolbarIF), which keeps the user's server
// credentials in a tray application on Windows. That program cannot be had here: it reports that
// it is not installed and not running, starts nothing and holds no credentials.
namespace com.elrevia.starteam.gui.model
{
	public class SBToolbarIF
	{
		public static bool sbToolbarIsInstalled() { return false; }

		public static bool sbToolbarIsRunning() { return false; }

		public static bool startSBToolbar() { return false; }

		public static string fetchUserName(string host, string endpoint) { return null; }

		public static string fetchPassword(string host, string endpoint) { return null; }

		public static void setToolbarCredentials(string host, string endpoint, string userName, string password) { }
	}
}
