// Stand-in for the `vjslib` runtime's java.lang.Cloneable: the marker that lets ObjectImpl.clone copy an object.
namespace java.lang
{
	public interface Cloneable
	{
	}
}
