namespace Eco.Cache
{
	/// <summary>
	/// The handle by which the cache knows an object. Each layer (cache, front side) derives its
	/// own locator; the base carries nothing, locators are compared by identity.
	/// </summary>
	public abstract class Locator
	{
		protected Locator()
		{
		}
	}
}
