namespace $rootnamespace$.Properties
{
	/// <summary>The application's resources (Resources.resx).</summary>
	internal class Resources
	{
	}
}
