// Stand-in for the `vjslib` runtime's com.ms.com.IDispatch: the marker interface of COM automation objects.
namespace com.ms.com
{
	public interface IDispatch
	{
	}
}
