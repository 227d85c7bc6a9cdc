using Eco.Cache;
using Eco.ObjectRepresentation;

namespace Eco.Framework
{
	/// <summary>
	/// The front side of the object space: the object (IObject) that stands for a cache locator,
	/// and the locator behind an object.
	/// </summary>
	public interface IObjectRepresentationProvider
	{
		IObjectInstance IObjectForLocator(Locator locator);
		Locator LocatorForIObject(IObject obj);
	}
}
