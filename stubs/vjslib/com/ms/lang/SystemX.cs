// Stand-in for the `vjslib` runtime's com.ms.lang.SystemX: the namespace com.ms.lang, which the code imports; environment look-ups.
namespace com.ms.lang
{
	public sealed class SystemX
	{
		private SystemX() { }

		/// <summary>The value of an environment variable, or null.</summary>
		public static string getEnvironmentVariable(string name)
		{
			return global::System.Environment.GetEnvironmentVariable(name);
		}
	}
}
