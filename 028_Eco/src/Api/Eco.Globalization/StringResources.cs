namespace Eco.Globalization
{
	/// <summary>
	/// Base of the string resource classes of the framework's assemblies (PersistenceStringRes, ...):
	/// each looks its strings up in the resources named after its own type; a key that no resource
	/// holds resolves to the key itself.
	/// </summary>
	public abstract class StringResources
	{
		protected StringResources()
		{
		}

		/// <summary>The string for key in the resources of resourceType.</summary>
		protected static string GetString(System.Type resourceType, string key)
		{
			return ResManager.GetString(resourceType, key);
		}
	}
}
