namespace $rootnamespace$.Properties
{
	/// <summary>The application's settings (Settings.settings).</summary>
	internal sealed class Settings
	{
	}
}
