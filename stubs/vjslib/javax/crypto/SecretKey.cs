// Stand-in for the `vjslib` runtime's javax.crypto.SecretKey: the namespace javax.crypto, which the code imports; a symmetric key.
namespace javax.crypto
{
	public interface SecretKey
	{
	}
}
