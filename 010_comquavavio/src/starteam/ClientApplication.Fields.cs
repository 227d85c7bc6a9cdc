// Members of the partial class in ClientApplication.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class ClientApplication
	{
		/// <returns> the runtime's name and version, e.g. "Java 1.1.4" </returns>
		private static string getJavaDescription()
		{
			string version = java.lang.System.getProperty("java.version");
			return version == null ? getJavaName() : getJavaName() + " " + version;
		}

		/// <returns> the operating system's name and version </returns>
		private static string getOSName()
		{
			string name = java.lang.System.getProperty("os.name");
			string version = java.lang.System.getProperty("os.version");
			if (name == null)
			{
				name = System.Environment.OSVersion.Platform.ToString();
			}
			return version == null ? name : name + " " + version;
		}
	}
}
