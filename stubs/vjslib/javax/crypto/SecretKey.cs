// Stand-in for the J# runtime's javax.crypto.SecretKey (vjslib): the namespace javax.crypto, which the code imports; a symmetric key.
namespace javax.crypto
{
	public interface SecretKey
	{
	}
}
