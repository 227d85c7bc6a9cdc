// Stand-in for the J# runtime's java.lang.Cloneable (vjslib): the marker that lets ObjectImpl.clone copy an object.
namespace java.lang
{
	public interface Cloneable
	{
	}
}
