// Stand-in for the J# runtime's com.ms.com.IDispatch (vjslib): the marker interface of COM automation objects.
namespace com.ms.com
{
	public interface IDispatch
	{
	}
}
