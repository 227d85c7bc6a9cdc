namespace Eco.ModelLayer.Design
{
	/// <summary>The design strings looked up by key from outside their class (e.g. the text of a model constraint by its name).</summary>
	public sealed class ResourceStringsExposed
	{
		private ResourceStringsExposed() { }

		public static string GetResourcedString(string key)
		{
			return DesignStringRes.InternalGetString(key);
		}
	}
}
